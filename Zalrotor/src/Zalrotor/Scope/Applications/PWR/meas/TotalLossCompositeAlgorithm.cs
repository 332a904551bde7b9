/*
 * Combines a switching power-loss algorithm and a core-saturation magnetic-loss average-plot
 * algorithm into one total-loss measurement; both are fetched from the parent measurement.
 * Switching-loss settings are held in properties whose setters fire change events. setupInit
 * checks that the four channels differ, copies the settings into the power-loss algorithm,
 * prepares chunking and scope state, and defines a voltage-times-current math waveform. execute
 * then runs the power-loss algorithm before the average plot, so setupInit must come first.
 * saveToStream and recallFromReader exchange one headed block of 36 values, and their order must
 * match on both sides.
 */
using System;
using beltara.apps.dso.proxies;
using beltara.util;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.totalloss;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.wfm;
namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// The save and recall interface is met by saveToStream and recallFromReader. The common-config
	/// interface is met by the properties below. Single and SingleNoAcq report true, while FreeRun
	/// depends on the power-loss source type.
	/// </summary>
	public class TotalLossCompositeAlgorithm : PWRAlgorithm, SaveRecallObject, TotalLossCommonConfigInterface
	{
		/// <summary>
		/// Every setter in this class follows one pattern: keep the old value, store the new one,
		/// then fire a change event with old and new. Doubles and bools are boxed to object for the
		/// event. No equality test is made here before firing. This value is copied into both
		/// SwitchingLossAbsoluteHystLevel and SLAbsoluteHystLevel by setupInit.
		/// </summary>
		virtual public double AbsoluteHysterisis
		{
			get
			{
				return absoluteHysterisis;
			}
			
			set
			{
				double oldAbsoluteHysterisis = absoluteHysterisis;
				absoluteHysterisis = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_ABSOLUTE_HYSTERISIS, (System.Object) oldAbsoluteHysterisis, (System.Object) value);
			}
			
		}
		virtual public double AbsoluteIlevel
		{
			get
			{
				return absoluteIlevel;
			}
			
			set
			{
				double oldAbsoluteIlevel = absoluteIlevel;
				absoluteIlevel = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_ABSOLUTE_ILEVEL, (System.Object) oldAbsoluteIlevel, (System.Object) value);
			}
				
		}
		/// <summary>
		/// setupInit copies this to SwitchingLossAbsoluteRefLevel and SLAbsoluteRefLevel. It is
		/// distinct from ReferenceLevelForTotalLoss, which reaches the algorithm's RefLevel.
		/// </summary>
		virtual public double AbsoluteReflevel
		{
			get
			{
				return absoluteReflevel;
			}
			
			set
			{
				double oldAbsoluteReflevel = absoluteReflevel;
				absoluteReflevel = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_ABSOLUTE_REFLEVEL, (System.Object) oldAbsoluteReflevel, (System.Object) value);
			}
			
		}
		/// <summary>
		/// setupInit copies this to SwitchingLossAbsoluteVLevel and SLAbsoluteVLevel.
		/// recallFromReader sets it through this setter, so a recall fires one event per value.
		/// </summary>
		virtual public double AbsoluteVlevel
		{
			get
			{
				return absoluteVlevel;
			}
			
			set
			{
				double oldAbsoluteVlevel = absoluteVlevel;
				absoluteVlevel = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_ABSOLUTE_VLEVEL, (System.Object) oldAbsoluteVlevel, (System.Object) value);
			}
			
		}
		/// <summary>
		/// Read-only here. The field changes only through setcursorGating, which recallFromReader
		/// calls with the recalled flag.
		/// </summary>
		virtual public bool CursorGating
		{
			get
			{
				return cursorGating;
			}
			
		}
		/// <summary>
		/// Returns the average-plot algorithm looked up by the constructor. setupInit gives it the
		/// magnetic-loss channels and source type.
		/// </summary>
		virtual public CoresaturationMagneticLossPWRQuality CoreSaturationAveragePlotAlgo
		{
			get
			{
				return aAveragePlot;
			}
			
		}
		/// <summary>
		/// String settings pass the old and new text to the event directly, with no boxing.
		/// setupInit forwards the value as SwitchingLossDeviceType and SLDeviceType.
		/// </summary>
		virtual public string DeviceType
		{
			get
			{
				return deviceType;
			}
			
			set
			{
				System.String oldDeviceType = deviceType;
				deviceType = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_DEVICE_TYPE, oldDeviceType, value);
			}
			
		}
		/// <summary>
		/// setupInit does not read this field directly. It takes the hysteresis band from
		/// TotalLossConfigInputs.HysterisisForTotalLoss, so a value set here reaches the power-loss
		/// algorithm only when the data controller's interface is this object.
		/// </summary>
		virtual public double HysterisisForTotalLoss
		{
			get
			{
				return hysterisis;
			}
			
			set
			{
				double oldHysterisis = hysterisis;
				hysterisis = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_HYSTERISIS, (System.Object) oldHysterisis, (System.Object) value);
			}
			
		}
		/// <summary>
		/// Forwarded by setupInit as both SwitchingLossEdgeLevelType and SLEdgeLevelType. When the
		/// recalled text is "invalid", the edge-level-type default is used.
		/// </summary>
		virtual public string LevelTypeForTotalLoss
		{
			get
			{
				return levelType;
			}
			
			set
			{
				System.String oldLevelType = levelType;
				levelType = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_LEVEL_TYPE, oldLevelType, value);
			}
			
		}
		/// <summary>
		/// Returns the same magnetic-loss input config object as TotalLossMagLossCommInputConfig,
		/// typed for listener registration.
		/// </summary>
		virtual public PWRPropertySupport MagneticLossConfigListener
		{
			get
			{
				return totLossMagLossCommInputConfig;
			}
			
		}
		/// <summary>
		/// setupInit reads the magnetic-loss destination through TotalLossConfigInputs, not from
		/// this field.
		/// </summary>
		virtual public string MathDestinationForMagneticLoss
		{
			get
			{
				return mathDesMagneticLoss;
			}
			
			set
			{
				System.String oldMathDestinationForMagneticLoss = mathDesMagneticLoss;
				mathDesMagneticLoss = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_AVERAGE_PLOT_MATH_DESTINATION, oldMathDestinationForMagneticLoss, value);
			}
			
		}
		/// <summary>
		/// Names the math waveform that setupInit clears and redefines as voltage times current. It
		/// is also the value written under "Switching loss Math Destination" by saveToStream.
		/// </summary>
		virtual public string MathDestinationForPowerLoss
		{
			get
			{
				return mathDesPowerLoss;
			}
			
			set
			{
				System.String oldMathDestinationForPowerLoss = mathDesPowerLoss;
				mathDesPowerLoss = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_POWER_LOSS_MATH_DESTINATION, oldMathDestinationForPowerLoss, value);
			}
			
		}
		/// <summary>
		/// The fixed measurement name constant. It is independent of any instance state.
		/// </summary>
		public override string Name
		{
			get
			{
				return Constants_Fields.MEAS_TOTAL_LOSS;
			}
			
		}
		/// <summary>
		/// Forwarded by setupInit as SwitchingLossNPchannel and SLNPChannel. When recall sees
		/// "invalid", the NP channel default is used.
		/// </summary>
		virtual public string NpChannel
		{
			get
			{
				return npChannel;
			}
			
			set
			{
				System.String oldNpChannel = npChannel;
				npChannel = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_NP_CHANNEL, oldNpChannel, value);
			}
			
		}
		virtual public double PercentageHysterisis
		{
			get
			{
				return percentageHysterisis;
			}
			
			set
			{
				double oldPercentageHysterisis = percentageHysterisis;
				percentageHysterisis = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_PERCENTAGE_HYSTERISIS, (System.Object) oldPercentageHysterisis, (System.Object) value);
			}
			
		}
		virtual public double PercentageIlevel
		{
			get
			{
				return percentageIlevel;
			}
			
			set
			{
				double oldPercentageIlevel = percentageIlevel;
				percentageIlevel = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_PERCENTAGE_ILEVEL, (System.Object) oldPercentageIlevel, (System.Object) value);
			}
			
		}
		virtual public double PercentageRefLevel
		{
			get
			{
				return percentageRefLevel;
			}
			
			set
			{
				double oldPercentageRefLevel = percentageRefLevel;
				percentageRefLevel = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_PERCENTAGE_REFLEVEL, (System.Object) oldPercentageRefLevel, (System.Object) value);
			}
			
		}
		virtual public double PercentageVlevel
		{
			get
			{
				return percentageVlevel;
			}
			
			set
			{
				double oldPercentageVlevel = percentageVlevel;
				percentageVlevel = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_PERCENTAGE_VLEVEL, (System.Object) oldPercentageVlevel, (System.Object) value);
			}
			
		}
		/// <summary>
		/// Exposes the power-loss algorithm under its base type. The constructor's cast requires
		/// the parent to supply a TotalLossPowerLossAlgorithm.
		/// </summary>
		virtual public SwitchingLossAdvancedAlgorithm PowerLossAlgo
		{
			get
			{
				return aPowerLossAlgorithm;
			}
			
		}
		/// <summary>
		/// The same object as TotalLossPowerLossCommInputConfig, exposed for listener registration.
		/// </summary>
		virtual public PWRPropertySupport PowerLossConfigListener
		{
			get
			{
				return totLossPowerLossCommInputConfig;
			}
			
		}
		/// <summary>
		/// Forwarded as SwitchingLossRdsON and SLRdsON. Whether it is applied is carried separately
		/// by RdsOnValueEnabled.
		/// </summary>
		virtual public double RdsONvalue
		{
			get
			{
				return rdsONvalue;
			}
			
			set
			{
				double oldRdsONvalue = rdsONvalue;
				rdsONvalue = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_RDSON_VALUE, (System.Object) oldRdsONvalue, (System.Object) value);
			}
			
		}
		/// <summary>
		/// Like HysterisisForTotalLoss, setupInit reads the reference level through
		/// TotalLossConfigInputs, not from this field.
		/// </summary>
		virtual public double ReferenceLevelForTotalLoss
		{
			get
			{
				return referenceLevel;
			}
			
			set
			{
				double oldReferenceLevel = referenceLevel;
				referenceLevel = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_REFERENCE_LEVEL, (System.Object) oldReferenceLevel, (System.Object) value);
			}
			
		}
		/// <summary>
		/// Resolved on every get from the application's data controller, so it reflects whatever
		/// object is registered there at that moment.
		/// </summary>
		virtual public TotalLossCommonConfigInterface TotalLossConfigInputs
		{
			get
			{
				return PWR2App.Application.DataController.TotalLossCommonConfigInterface;
			}
			
		}
		/// <summary>
		/// Returns the same instance as MagneticLossConfigListener.
		/// </summary>
		virtual public TotalLossMagneticLossCommonInputsConfigValidationInterface TotalLossMagLossCommInputConfig
		{
			get
			{
				return totLossMagLossCommInputConfig;
			}
			
		}
		/// <summary>
		/// Returns the same instance as PowerLossConfigListener.
		/// </summary>
		virtual public TotalLossPowerLossCommonInputsConfig TotalLossPowerLossCommInputConfig
		{
			get
			{
				return totLossPowerLossCommInputConfig;
			}
			
		}
		/// <summary>
		/// Returns the field, which starts as the live source type and has no setter here.
		/// setupInit and triggerSetup read source types from the input configs instead.
		/// </summary>
		virtual public string TotalLossSourceType
		{
			get
			{
				return totalLosssourceType;
			}
			
		}
		/// <summary>
		/// With no initializer the field starts at 0.0 until it is set or recalled. setupInit
		/// forwards it as SwitchingLossVCEValue and SLVCEValue.
		/// </summary>
		virtual public double VceValue
		{
			get
			{
				return vceValue;
			}
			
			set
			{
				double oldVceValue = vceValue;
				vceValue = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_VCE_VALUE, (System.Object) oldVceValue, (System.Object) value);
			}
			
		}
		/// <summary>
		/// Forwarded as both SwitchingLossFilterEnabled and SLFilterEnabled. In recall only the
		/// text "true", in any case, enables it.
		/// </summary>
		virtual public bool FilterCurrent
		{
			get
			{
				return filterCurrent;
			}
			
			set
			{
				bool oldFilterCurrent = filterCurrent;
				filterCurrent = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_FILTER_CURRENT, (System.Object) oldFilterCurrent, (System.Object) value);
			}
			
		}
		/// <summary>
		/// Reads the source type from the data controller's power-loss config interface, not from
		/// this object's fields. For example, a live source type gives true and a reference source
		/// type gives false.
		/// </summary>
		override public bool FreeRun
		{
			get
			{
				if (PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
				{
					return true;
				}
				else
					return false;
			}
			
		}
		/// <summary>
		/// Forwarded by setupInit through setSLrdsOnValueEnabled and
		/// SwitchingLossrdsOnValueEnabled.
		/// </summary>
		virtual public bool RdsOnValueEnabled
		{
			get
			{
				return rdsOnValueEnabled;
			}
			
			set
			{
				bool oldRdsOnValueEnabled = rdsOnValueEnabled;
				rdsOnValueEnabled = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_RDSON_VALUE_ENABLED, (System.Object) oldRdsOnValueEnabled, (System.Object) value);
			}
			
		}
		/// <summary>
		/// Forwarded as SwitchingLossSignalConditionEnabled and SLSignalConditionEnabled.
		/// </summary>
		virtual public bool SignalConditioning
		{
			get
			{
				return signalConditioning;
			}
			
			set
			{
				bool oldSignalConditioning = signalConditioning;
				signalConditioning = value;
				firePropertyChange(PropertyNameConstants.TOTAL_LOSS_SIGNAL_CONDITIONING, (System.Object) oldSignalConditioning, (System.Object) value);
			}
			
		}
		/// <summary>
		/// Always true for this measurement, whatever the source type.
		/// </summary>
		override public bool Single
		{
			get
			{
				return true;
			}
			
		}
		/// <summary>
		/// Always true as well.
		/// </summary>
		override public bool SingleNoAcq
		{
			get
			{
				return true;
			}
			
		}
		/// <summary>
		/// Both sub-algorithm references are filled by the constructor from the parent measurement
		/// and are used by every execution and setup method.
		/// </summary>
		internal CoresaturationMagneticLossPWRQuality aAveragePlot = null;
		internal SwitchingLossAdvancedAlgorithm aPowerLossAlgorithm = null;
		/// <summary>
		/// The two input configs are created with this object. Recall, defaultSettingString and the
		/// config setters write into them, and setupInit reads the four channels from them.
		/// </summary>
		internal TotalLossMagneticLossCommonInputsConfig totLossMagLossCommInputConfig = new TotalLossMagneticLossCommonInputsConfig();
		internal TotalLossPowerLossCommonInputsConfig totLossPowerLossCommInputConfig = new TotalLossPowerLossCommonInputsConfig();
		/// <summary>
		/// The initial power-loss destination used by the math redefinition at the end of
		/// setupInit.
		/// </summary>
		internal System.String mathDesMagneticLoss = DefaultValues_Fields.DEFAULT_TL_AP_MATH_DESTINATION;
		internal System.String mathDesPowerLoss = DefaultValues_Fields.DEFAULT_TL_PL_MATH_DESTINATION;
		/// <summary>
		/// Starts as the live source type. Nothing in this class changes it.
		/// </summary>
		internal System.String totalLosssourceType = Constants_Fields.SOURCE_TYPE_LIVE;
		internal TotalLossCoreSaturationAveragePlotAlgorithm aTotalLossAvgPlotAlgo = null;
		internal TotalLossPowerLossAlgorithm aTotalLossPowerLossAlgo = null;
		/// <summary>
		/// Holds the magnetic-loss voltage channel from the previous setupInit. When the new
		/// channel differs, the previous one is set to DC coupling before this value is replaced.
		/// </summary>
		internal System.String previousVoltageSource = "";
		/// <summary>
		/// Each common configuration is linked to its input config and run through performSetup
		/// inside setupInit.
		/// </summary>
		internal TotalLossMagneticLossCommonConfiguration totLossMagLossCommConfig = new TotalLossMagneticLossCommonConfiguration();
		internal TotalLossPowerLossCommonConfiguration totLossPowerLossCommConfig = new TotalLossPowerLossCommonConfiguration();
		/// <summary>
		/// Edge level type, reference level and hysteresis defaults come from the power-energy
		/// power-loss defaults, while the remaining settings use the switching-loss defaults.
		/// </summary>
		internal System.String levelType = DefaultValues_Fields.DEFAULT_POWER_ENERGY_POWER_LOSS_LEVEL_TYPE;
		internal double referenceLevel = DefaultValues_Fields.DEFAULT_POWER_ENERGY_POWER_LOSS_REF_LEVEL;
		internal double hysterisis = DefaultValues_Fields.DEFAULT_POWER_ENERGY_POWER_LOSS_HYST_LEVEL;
		private bool signalConditioning = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SIGNAL_CONDITION_ENABLED;
		private double rdsONvalue = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_VALUE;
		private System.String deviceType = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_DEVICE_TYPE;
		private bool rdsOnValueEnabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_USER_ENABLED;
		private System.String npChannel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_NPCHANNEL;
		private bool cursorGating = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_CURSOR_GATING_ENABLED;
		/// <summary>
		/// Changed only through setVnIlevelType, which recall calls and which fires
		/// TOTAL_LOSS_VNI_LEVEL_TYPE.
		/// </summary>
		private System.String vnIlevelType = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VNI_LEVEL_TYPE;
		private double percentageVlevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_V_LEVEL;
		private double percentageIlevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_I_LEVEL;
		private double absoluteVlevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_V_LEVEL;
		private double absoluteIlevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_I_LEVEL;
		private double absoluteHysterisis = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_HYST_LEVEL;
		private double absoluteReflevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_REF_LEVEL;
		private bool filterCurrent = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_FILTER_ENABLED;
		private double percentageHysterisis = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_HYST_LEVEL;
		private double percentageRefLevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL;
		/// <summary>
		/// Static, so the flag is shared by every instance. setupInit sets it to true so that other
		/// objects can see that a total-loss setup is in progress.
		/// </summary>
		public static bool isTotalLoss = false;
		private double vceValue;
		
		/// <summary>
		/// Looks up both sub-algorithms on the parent by their measurement names. The parent must
		/// be a PWRMeasurement, and the power-loss entry must be a TotalLossPowerLossAlgorithm, or
		/// the casts throw InvalidCastException.
		/// </summary>
		public TotalLossCompositeAlgorithm(beltara.dso.meas.AbstractMeasurement aParent) : base(aParent)
		{
			PWRMeasurement pwrMeasurement = (PWRMeasurement) Parent;			
			aPowerLossAlgorithm = (TotalLossPowerLossAlgorithm) pwrMeasurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS);
			aAveragePlot = (CoresaturationMagneticLossPWRQuality) pwrMeasurement.getAlgorithm(Constants_Fields.MEAS_CORE_SATURATION_MAGNETIC_LOSS_PWR_QUALITY);
		}
		
		/// <summary>
		/// Prepares the base setup and the waveform import for the average plot. Math waveforms and
		/// scope gating are switched off before chunking runs.
		/// </summary>
		private void  avgPlotSetupinit()
		{
			// Runs the base class setup before any chunking is configured.
			base.setupInit();
			System.String currSource = totLossMagLossCommInputConfig.CommonConfigCurrentSource;
			System.String voltSource = totLossMagLossCommInputConfig.CommonConfigVoltageSource;
			switchOffMath();
			PWR2App.Application.CommonConfigController.scopeGatingOff();
			WaveformChunkingModuleInterface wfmChunkingModule = PWR2App.Application.WfmChunkModule;
			// Chunking and cursor gating are turned off and import is requested, so
			// performChunkingOperation imports whole waveforms.
			wfmChunkingModule.ChunkingRequired = false;
			wfmChunkingModule.setImportRequired(true);
			wfmChunkingModule.CursorGatingRequired = false;
			// Chunks on the data controller's common current source, not on the magnetic-loss
			// config's channel that was read above.
			wfmChunkingModule.performChunkingOperation(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource);
			VerticalSystemInterface verticalScopeProxy;
			TriggerSystemInterface triggerScopeProxy;
			{
				ScopeProxyRegistry registry = ScopeProxyRegistry.Registry;
				verticalScopeProxy = registry.VerticalSystemProxy;
				triggerScopeProxy = registry.TriggerSystemProxy;
			}
			
			CommonInputsConfigInterface commonInputsConfigInterface = PWR2App.Application.DataController.CommonInputsConfigInterface;
			System.String commonCurrentSource = commonInputsConfigInterface.CommonConfigCurrentSource;
			System.String commonVoltageSource = commonInputsConfigInterface.CommonConfigVoltageSource;
		}
		
		/// <summary>
		/// Builds the same headed block layout as saveToStream, filled with default values, and
		/// ends it with a blank line.
		/// </summary>
		public virtual System.String defaultSettingString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			sb.Append("[TotalLossCompositeAlgorithm]").Append(Constants_Fields.CRLF);
			sb.Append("Source Type=").Append(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_SOURCE_TYPE).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss Voltage Channel=").Append(DefaultValues_Fields.DEFAULT_TL_PL_LIVE_VOLTAGE_SOURCE).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss Current Channel=").Append(DefaultValues_Fields.DEFAULT_TL_PL_LIVE_CURRENT_SOURCE).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss Probe Type=").Append(DefaultValues_Fields.DEFAULT_TL_PL_IPROBE_TYPE).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss Am503S Probe Type=").Append(DefaultValues_Fields.DEFAULT_TL_PL_AM503S_PROBE_TYPE).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss AM503S Probe Range=").Append(DefaultValues_Fields.DEFAULT_TL_PL_A63X2_RANGE).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss I Probe Transfer Impedence=").Append(DefaultValues_Fields.DEFAULT_TL_PL_CURRENT_SHUNT_TRANSFER_IMPEDANCE).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss NON BELTARA MUX FACTOR=").Append(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_MUX_FACTOR).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss NON BELTARA PROPAGATION DELAY=").Append(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_PROPAGATION_DELAY).Append(Constants_Fields.CRLF);
			sb.Append("Magnetic loss Voltage Channel=").Append(DefaultValues_Fields.DEFAULT_TL_AP_LIVE_VOLTAGE_SOURCE).Append(Constants_Fields.CRLF);
			sb.Append("Magnetic loss Current Channel=").Append(DefaultValues_Fields.DEFAULT_TL_AP_LIVE_CURRENT_SOURCE).Append(Constants_Fields.CRLF);
			sb.Append("Magnetic loss Probe Type=").Append(DefaultValues_Fields.DEFAULT_TL_AP_IPROBE_TYPE).Append(Constants_Fields.CRLF);
			sb.Append("Magnetic loss Am503S Probe Type=").Append(DefaultValues_Fields.DEFAULT_TL_AP_AM503S_PROBE_TYPE).Append(Constants_Fields.CRLF);
			sb.Append("Magnetic loss AM503S Probe Range=").Append(DefaultValues_Fields.DEFAULT_TL_AP_A63X2_RANGE).Append(Constants_Fields.CRLF);
			sb.Append("Magnetic loss I Probe Transfer Impedence=").Append(DefaultValues_Fields.DEFAULT_TL_AP_CURRENT_SHUNT_TRANSFER_IMPEDANCE).Append(Constants_Fields.CRLF);
			sb.Append("Magnetic loss NON BELTARA MUX FACTOR=").Append(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_MUX_FACTOR).Append(Constants_Fields.CRLF);
			sb.Append("Magnetic loss NON BELTARA PROPAGATION DELAY=").Append(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_PROPAGATION_DELAY).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss Math Destination=").Append(DefaultValues_Fields.DEFAULT_TL_PL_MATH_DESTINATION).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Signal Condition Enabled=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SIGNAL_CONDITION_ENABLED).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Device Type=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_DEVICE_TYPE).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss RDS on Value=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_VALUE).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss RDS on User Enabled=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_USER_ENABLED).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss VCE Value=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VCE_VALUE).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Edge Level Type=").Append(DefaultValues_Fields.DEFAULT_POWER_ENERGY_POWER_LOSS_LEVEL_TYPE).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Absolute Ref Level=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_REF_LEVEL).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Absoulte Hysteresis Level=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_HYST_LEVEL).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Percentage Ref Level=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Percentage Hystersis Level=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_HYST_LEVEL).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Filter Enabled=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_FILTER_ENABLED).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss VandI Level Type=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VNI_LEVEL_TYPE).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Absolute V Level=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_V_LEVEL).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Absoulte I Level=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_I_LEVEL).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Percentage V Level=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_V_LEVEL).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Percentage I Level=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_I_LEVEL).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss NPChannel=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_NPCHANNEL).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Cursor Gating=").Append(DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_CURSOR_GATING_ENABLED).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
			
			// Besides returning the text, this resets probe type, probe range, shunt transfer
			// impedance, mux factor and propagation delay in both input configs to the
			// common-config defaults.
			totLossPowerLossCommInputConfig.setAM503SProbeType(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_AM503S_PROBE_TYPE);
			totLossPowerLossCommInputConfig.setAM503SProbeRange(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_A63X2_RANGE);
			totLossMagLossCommInputConfig.setAM503SProbeType(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_AM503S_PROBE_TYPE);
			totLossMagLossCommInputConfig.setAM503SProbeRange(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_A63X2_RANGE);
			totLossPowerLossCommInputConfig.CurrentShuntTransferImpedance = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_CURRENT_SHUNT_TRANSFER_IMPEDANCE;
			totLossMagLossCommInputConfig.CurrentShuntTransferImpedance = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_CURRENT_SHUNT_TRANSFER_IMPEDANCE;
			totLossPowerLossCommInputConfig.NonBeltaraConnectMuxFactor = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_MUX_FACTOR;
			totLossPowerLossCommInputConfig.NonBeltaraConnectPropagationDelay = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_PROPAGATION_DELAY;
			totLossMagLossCommInputConfig.NonBeltaraConnectMuxFactor = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_MUX_FACTOR;
			totLossMagLossCommInputConfig.NonBeltaraConnectPropagationDelay = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_PROPAGATION_DELAY;
			return sb.ToString();
		}
		
		/// <summary>
		/// Runs the power-loss algorithm to completion before the average-plot algorithm. Each one
		/// gets its own enumerator from the chunk module's enumeration object, because an
		/// enumerator cannot be shared between the two passes.
		/// </summary>
		public override void  execute()
		{
			aPowerLossAlgorithm.preExecute(PWR2App.Application.WfmChunkModule.EnumerationObject.GetEnumerator());
			aPowerLossAlgorithm.execute();
			// The average plot starts from a new enumerator, so it sees the chunked data from the
			// beginning.
			aAveragePlot.preExecute(PWR2App.Application.WfmChunkModule.EnumerationObject.GetEnumerator());
			aAveragePlot.execute();
		}
		
		~TotalLossCompositeAlgorithm()
		{
		}
		
		/// <summary>
		/// Read by saveToStream and setupInit, and set by setVnIlevelType.
		/// </summary>
		public virtual System.String getVnIlevelType()
		{
			return vnIlevelType;
		}
		
		/// <summary>
		/// Prints the exception's stack trace to standard output; nothing is rethrown.
		/// </summary>
		private void  handleException(System.Exception exception)
		{
			SupportClass.WriteStackTrace(exception, System.Console.Out);
		}
		
		/// <summary>
		/// Box state is kept by the power-loss algorithm, so this returns that algorithm's flag.
		/// </summary>
		protected internal override bool isBoxShown()
		{
			return aPowerLossAlgorithm.isBoxShown();
		}
		
		/// <summary>
		/// Empty virtual hook called near the end of setupInit, after the second chunking pass and
		/// before the math is redefined.
		/// </summary>
		public virtual void  plotSetupConfig()
		{
		}
		
		/// <summary>
		/// Empty, because the composite's work is driven from execute, which calls preExecute on
		/// each sub-algorithm itself.
		/// </summary>
		public override void  preExecute(System.Object currentItem)
		{
		}
		
		/// <summary>
		/// Empty, for the same reason as preExecute.
		/// </summary>
		public override void  pwrExecute()
		{
		}
		
		/// <summary>
		/// Reads back the block written by saveToStream, one value per line and strictly by
		/// position. Reordering or adding an entry in only one of the two methods shifts every
		/// later value into the wrong setting.
		/// </summary>
		public virtual void  recallFromReader(System.IO.StreamReader aReader)
		{
			System.String currLine;
			System.String tempString;
			double tempDouble;
			int index = 0;
			Pwr2SaveRecallDispatcher disp = PWR2App.Application.SaveRecallDispatcher;
			try
			{
				// This line is consumed even when it is not this block's header.
				currLine = aReader.ReadLine();
			}
			catch (System.IO.IOException ex)
			{
				currLine = ""; // This is the last object to be recalled ... see PWRMeasurement.saveRecall
			}
			// A null line at the end of the stream is turned into empty text, so the header search
			// below simply fails.
			if (currLine == null)
			{
				currLine = "";
			}
			// IndexOf matches the header anywhere in the line. With no match the method returns
			// having read only this one line.
			index = currLine.IndexOf("[TotalLossCompositeAlgorithm]");
			
			//If the order is not maintained and we do away with this check
			// then the beginning of the next object to be recalled may be lost
			// all perfecting on the order in which components are recalled.
			if (- 1 != index)
			{
				// Text fields use the dispatcher's string reader. Whenever it returns "invalid",
				// the matching default is stored instead.
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_SOURCE_TYPE;
				}
				// The single "Source Type" entry goes to the power-loss input config.
				totLossPowerLossCommInputConfig.CommonConfigSourceType = tempString;
				
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_TL_PL_LIVE_VOLTAGE_SOURCE;
				}
				totLossPowerLossCommInputConfig.CommonConfigVoltageSource = tempString;
				
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_TL_PL_LIVE_CURRENT_SOURCE;
				}
				totLossPowerLossCommInputConfig.CommonConfigCurrentSource = tempString;
				
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_TL_PL_IPROBE_TYPE;
				}
				totLossPowerLossCommInputConfig.CommonConfigIProbeType = tempString;

				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_AM503S_PROBE_TYPE;
				}
				totLossPowerLossCommInputConfig.setAM503SProbeType(tempString); 
				
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_A63X2_RANGE;
				}
				totLossPowerLossCommInputConfig.setAM503SProbeRange(tempString);
				
				// Doubles have no "invalid" fallback. Whatever getDoubleFromReader returns is
				// stored as is.
				tempDouble = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				totLossPowerLossCommInputConfig.CurrentShuntTransferImpedance = tempDouble;
			
				tempDouble = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				totLossPowerLossCommInputConfig.NonBeltaraConnectMuxFactor = tempDouble;
				
				tempDouble = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				totLossPowerLossCommInputConfig.NonBeltaraConnectPropagationDelay = tempDouble;
				
				// The magnetic-loss entries follow in the same order as the power-loss ones, but
				// start at the voltage channel.
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_TL_AP_LIVE_VOLTAGE_SOURCE;
				}
				totLossMagLossCommInputConfig.CommonConfigVoltageSource = tempString;
				
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_TL_AP_LIVE_CURRENT_SOURCE;
				}
				totLossMagLossCommInputConfig.CommonConfigCurrentSource = tempString;

				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_TL_AP_IPROBE_TYPE;
				}
				totLossMagLossCommInputConfig.CommonConfigIProbeType = tempString;
				
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_AM503S_PROBE_TYPE;
				}
				totLossMagLossCommInputConfig.setAM503SProbeType(tempString);
				
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_A63X2_RANGE;
				}
				totLossMagLossCommInputConfig.setAM503SProbeRange(tempString);
				
				tempDouble = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				totLossMagLossCommInputConfig.CurrentShuntTransferImpedance = tempDouble;

				tempDouble = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				totLossMagLossCommInputConfig.NonBeltaraConnectMuxFactor = tempDouble;
				
				tempDouble = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				totLossMagLossCommInputConfig.NonBeltaraConnectPropagationDelay = tempDouble;
				
				// From here on, values go through this object's own properties and setters, so
				// each recalled value fires a change event.
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_TL_PL_MATH_DESTINATION;
				}
				MathDestinationForPowerLoss = tempString;

				// Boolean fields are true for the text "true" in any letter case. Any other text,
				// including "invalid", gives false.
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("true", StringComparison.OrdinalIgnoreCase))
				{
					SignalConditioning = true;
				}
				else
				{
					SignalConditioning = false;
				}
				// A device type of "invalid" falls back to the switching-loss device type default.
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_DEVICE_TYPE;
				}
				DeviceType = tempString;
				
				tempDouble = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				RdsONvalue = tempDouble;
				
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("true", StringComparison.OrdinalIgnoreCase))
				{
					RdsOnValueEnabled = true;
				}
				else
				{
					RdsOnValueEnabled = false;
				}
				
				// The VCE value is taken as read, with no fallback.
				tempDouble = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				VceValue = tempDouble;
				
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_LEVEL_TYPE;
				}
				LevelTypeForTotalLoss = tempString;
				
				tempDouble = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				AbsoluteReflevel = tempDouble;
				
				tempDouble = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				AbsoluteHysterisis = tempDouble;
				
				tempDouble = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				PercentageRefLevel = tempDouble;
				
				tempDouble = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				PercentageHysterisis = tempDouble;
				
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("true", StringComparison.OrdinalIgnoreCase))
				{
					FilterCurrent = true;
				}
				else
				{
					FilterCurrent = false;
				}
				
				// Recalled through setVnIlevelType, since vnIlevelType has no property setter.
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VNI_LEVEL_TYPE;
				}
				setVnIlevelType(tempString);
				
				tempDouble = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				AbsoluteVlevel = tempDouble;
				
				tempDouble = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				AbsoluteIlevel = tempDouble;
				
				tempDouble = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				PercentageVlevel = tempDouble;
				
				tempDouble = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				PercentageIlevel = tempDouble;
				
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_NPCHANNEL;
				}
				NpChannel = tempString;
				
				// The last value. Cursor gating is applied through setcursorGating because
				// CursorGating is read-only.
				tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("true", StringComparison.OrdinalIgnoreCase))
				{
					setcursorGating(true);
				}
				else
				{
					setcursorGating(false);
				}
				// The saved block ends with a blank line. Reading it here leaves the reader at the
				// start of the next object's header. Any failure is only logged.
				try
				{
					// to eat the additional blank line
					aReader.ReadLine();
				}
				catch (System.IO.IOException ex)
				{
					SupportClass.WriteStackTrace(ex, System.Console.Error);
				}
				catch (System.Exception e)
				{
					handleException(e);
				}
			}
		}
		
		// update pwr specific results
		public override void  resultsReady()
		{
			// Formats the power-loss results and clears its first-time flag before telling
			// listeners. The event carries null values and only signals that new results are
			// ready.
			aPowerLossAlgorithm.formatresults();
			aPowerLossAlgorithm.isFirstTime = false;
			firePropertyChange(PropertyNameConstants.TOTAL_LOSS_RESULTS, null, null);
		}
		
		/// <summary>
		/// Writes the header and 36 key=value lines in the exact order recallFromReader reads them,
		/// followed by a blank line.
		/// </summary>
		public virtual void  saveToStream(System.IO.BinaryWriter aStream)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("[TotalLossCompositeAlgorithm]").Append(Constants_Fields.CRLF);
			// The source type written is the power-loss config's, matching where recall stores it.
			sb.Append("Source Type=").Append(totLossPowerLossCommInputConfig.CommonConfigSourceType).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss Voltage Channel=").Append(totLossPowerLossCommInputConfig.CommonConfigVoltageSource).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss Current Channel=").Append(totLossPowerLossCommInputConfig.CommonConfigCurrentSource).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss Probe Type=").Append(totLossPowerLossCommInputConfig.CommonConfigIProbeType).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss Am503S Probe Type=").Append(totLossPowerLossCommInputConfig.getAM503SProbeType()).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss AM503S Probe Range=").Append(totLossPowerLossCommInputConfig.AM503SProbeRangeAsString).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss I Probe Transfer Impedence=").Append(totLossPowerLossCommInputConfig.CurrentShuntTransferImpedance).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss NON BELTARA MUX FACTOR=").Append(totLossPowerLossCommInputConfig.NonBeltaraConnectMuxFactor).Append(Constants_Fields.CRLF);
			sb.Append("Switching loss NON BELTARA PROPAGATION DELAY=").Append(totLossPowerLossCommInputConfig.NonBeltaraConnectPropagationDelay).Append(Constants_Fields.CRLF);
			sb.Append("Magnetic loss Voltage Channel=").Append(totLossMagLossCommInputConfig.CommonConfigVoltageSource).Append(Constants_Fields.CRLF);
			sb.Append("Magnetic loss Current Channel=").Append(totLossMagLossCommInputConfig.CommonConfigCurrentSource).Append(Constants_Fields.CRLF);
			sb.Append("Magnetic loss Probe Type=").Append(totLossMagLossCommInputConfig.CommonConfigIProbeType).Append(Constants_Fields.CRLF);
			sb.Append("Magnetic loss Am503S Probe Type=").Append(totLossMagLossCommInputConfig.getAM503SProbeType()).Append(Constants_Fields.CRLF);
			sb.Append("Magnetic loss AM503S Probe Range=").Append(totLossMagLossCommInputConfig.AM503SProbeRangeAsString).Append(Constants_Fields.CRLF);
			sb.Append("Magnetic loss I Probe Transfer Impedence=").Append(totLossMagLossCommInputConfig.CurrentShuntTransferImpedance).Append(Constants_Fields.CRLF);
			sb.Append("Magnetic loss NON BELTARA MUX FACTOR=").Append(totLossMagLossCommInputConfig.NonBeltaraConnectMuxFactor).Append(Constants_Fields.CRLF);
			sb.Append("Magnetic loss NON BELTARA PROPAGATION DELAY=").Append(totLossMagLossCommInputConfig.NonBeltaraConnectPropagationDelay).Append(Constants_Fields.CRLF);
			// From here the values come from this object's own properties, in the order recall
			// assigns them.
			sb.Append("Switching loss Math Destination=").Append(MathDestinationForPowerLoss).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Signal Condition Enabled=").Append(SignalConditioning).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Device Type=").Append(DeviceType).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss RDS on Value=").Append(RdsONvalue).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss RDS on User Enabled=").Append(RdsOnValueEnabled).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss VCE Value=").Append(VceValue).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Edge Level Type=").Append(LevelTypeForTotalLoss).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Absolute Ref Level=").Append(AbsoluteReflevel).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Absoulte Hysteresis Level=").Append(AbsoluteHysterisis).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Percentage Ref Level=").Append(PercentageRefLevel).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Percentage Hystersis Level=").Append(PercentageHysterisis).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Filter Enabled=").Append(FilterCurrent).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss VandI Level Type=").Append(getVnIlevelType()).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Absolute V Level=").Append(AbsoluteVlevel).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Absolute I Level=").Append(AbsoluteIlevel).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Percentage V Level=").Append(PercentageVlevel).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss Percentage I Level=").Append(PercentageIlevel).Append(Constants_Fields.CRLF);
			sb.Append("Switching Loss NPChannel=").Append(NpChannel).Append(Constants_Fields.CRLF);
			// The second CRLF produces the blank line that recall consumes after the last value.
			sb.Append("Switching Loss Cursor Gating=").Append(CursorGating).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
			try
			{
				// The save dispatcher's writer puts the text in the file as plain lines.
				aStream.Write(sb.ToString());
			}
			catch (System.IO.IOException ex)
			{
				// An IOException is reported on standard error and not rethrown, so the caller
				// gets no sign that the save failed.
				System.Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
			}
			catch (System.Exception exception)
			{
				// Any other exception is printed with the class name and its stack trace, and it
				// is also not rethrown.
				System.Console.Out.WriteLine(this.GetType().FullName + ".propertyChange:");
				handleException(exception);
			}
		}
		
		/// <summary>
		/// Keeps the base flag and the power-loss algorithm's flag in step. isBoxShown reads only
		/// the power-loss copy.
		/// </summary>
		public override void  setBoxShown(bool newBoxShown)
		{
			base.setBoxShown(newBoxShown);
			aPowerLossAlgorithm.setBoxShown(newBoxShown);
		}
		
		/// <summary>
		/// The only way to change cursorGating. It fires TOTAL_LOSS_CURSOR_GATING_ENABLED with the
		/// old and new values.
		/// </summary>
		public virtual void  setcursorGating(bool newcursorGating)
		{
			bool oldCursorGating = cursorGating;
			cursorGating = newcursorGating;
			firePropertyChange(PropertyNameConstants.TOTAL_LOSS_CURSOR_GATING_ENABLED, (System.Object) oldCursorGating, (System.Object) newcursorGating);
		}
		
		/// <summary>
		/// Prepares a total-loss run. It resets power-loss state, checks the channels, copies
		/// settings into both sub-algorithms, configures scope modes and chunking, runs both common
		/// configurations and redefines the power math. A channel clash throws before any
		/// sub-algorithm settings change.
		/// </summary>
		public override void  setupInit()
		{
			isTotalLoss = true; // to pass it on to secondary objects
			// Marks the power-loss algorithm as running for the first time and not yet imported.
			// resultsReady later clears isFirstTime.
			aPowerLossAlgorithm.isFirstTime = true;
			aPowerLossAlgorithm.importedBefore = false;
			// This call already switches math off. The following call checks the math channels
			// again after the base setup.
			avgPlotSetupinit();
			switchOffMath();
			
			// The math destinations come from the data controller's TotalLossConfigInputs, not
			// from this object's fields.
			System.String mathDestinationForSL = TotalLossConfigInputs.MathDestinationForMagneticLoss;
			System.String mathDestinationForCL = TotalLossConfigInputs.MathDestinationForPowerLoss;
			System.String MLcurrSource = totLossMagLossCommInputConfig.CommonConfigCurrentSource;
			System.String MLvoltSource = totLossMagLossCommInputConfig.CommonConfigVoltageSource;
			System.String PLcurrSource = totLossPowerLossCommInputConfig.CommonConfigCurrentSource;
			System.String PLvoltSource = totLossPowerLossCommInputConfig.CommonConfigVoltageSource;
			System.String MLsourceType = totLossMagLossCommInputConfig.CommonConfigSourceType;
			System.String PLsourceType = totLossPowerLossCommInputConfig.CommonConfigSourceType;
			TotalLossCommonConfigInterface totLossCommConfigInt = PWR2App.Application.DataController.TotalLossCommonConfigInterface;
			
			//If totloss voltage sorcie changed, set coupling to dc
			if (!previousVoltageSource.Equals(MLvoltSource))
			{
				// Runs only when the magnetic-loss voltage channel changed since the last setup.
				// The channel that is no longer used is returned to DC coupling.
				VerticalSystemInterface verticalScopeProxyNew = ScopeProxyRegistry.Registry.VerticalSystemProxy;
				verticalScopeProxyNew.setCouplingForChannel(previousVoltageSource, "DC");
			}
			//set current to previous value
			previousVoltageSource = MLvoltSource;
			
			// The magnetic-loss current and voltage and the power-loss current and voltage must be
			// four different channels. Each pair is compared without regard to case.
			System.String[] soruces = new System.String[]{MLcurrSource, MLvoltSource, PLcurrSource, PLvoltSource};
			for (int i = 0; i < soruces.Length; i++)
			{
				for (int j = 0; j < soruces.Length; j++)
				{
					if (j != i)
					{
						// For example, "CH1" and "ch1" both become "CH1" and count as a clash. A
						// null source would throw NullReferenceException at ToUpper.
						if (soruces[j].ToUpper().Equals(soruces[i].ToUpper()))
						{
							// A clash aborts the setup with PWRException "E301".
							throw new PWRException("E301");
						}
					}
				}
			}
			// The average plot uses only the magnetic-loss channels and source type.
			aAveragePlot.CurrSource = MLcurrSource;
			aAveragePlot.VoltSource = MLvoltSource;
			aAveragePlot.SourceType = MLsourceType;
			
			// The power-loss algorithm uses only the power-loss channels and source type.
			aPowerLossAlgorithm.CurrentSource = PLcurrSource;
			aPowerLossAlgorithm.VoltageSource = PLvoltSource;
			aPowerLossAlgorithm.SourceType = PLsourceType;
			// The math destination given here is the one from TotalLossConfigInputs. The waveform
			// redefined at the end of this method is mathDesPowerLoss.
			aPowerLossAlgorithm.PowerEnergyMathWaveformDestination = mathDestinationForCL;
			aPowerLossAlgorithm.SwitchingLossFilterEnabled = filterCurrent;
			aPowerLossAlgorithm.SwitchingLossAbsoluteHystLevel = absoluteHysterisis;
			aPowerLossAlgorithm.SwitchingLossAbsoluteILevel = absoluteIlevel;
			aPowerLossAlgorithm.SwitchingLossAbsoluteRefLevel = absoluteReflevel;
			aPowerLossAlgorithm.SwitchingLossAbsoluteVLevel = absoluteVlevel;
			aPowerLossAlgorithm.SwitchingLossCursorGatingEnabled = cursorGating;
			aPowerLossAlgorithm.SwitchingLossDeviceType = deviceType;
			aPowerLossAlgorithm.SwitchingLossEdgeLevelType = levelType;
			aPowerLossAlgorithm.SwitchingLossFilterEnabled = filterCurrent;
			aPowerLossAlgorithm.SwitchingLossNPchannel = npChannel;
			aPowerLossAlgorithm.SwitchingLossPercentageHystLevel = percentageHysterisis;
			aPowerLossAlgorithm.SwitchingLossPercentageILevel = percentageIlevel;
			aPowerLossAlgorithm.SwitchingLossPercentageRefLevel = percentageRefLevel;
			aPowerLossAlgorithm.SwitchingLossPercentageVLevel = percentageVlevel;
			aPowerLossAlgorithm.SwitchingLossSignalConditionEnabled = signalConditioning;
			aPowerLossAlgorithm.SwitchingLossRdsON = rdsONvalue;
			aPowerLossAlgorithm.SwitchingLossrdsOnValueEnabled = rdsOnValueEnabled;
			aPowerLossAlgorithm.SwitchingLossVCEValue = vceValue;
			// Hysteresis band and reference level are read through TotalLossConfigInputs, not from
			// this object's hysterisis and referenceLevel fields.
			aPowerLossAlgorithm.setHysterisisBandLevel(TotalLossConfigInputs.HysterisisForTotalLoss);
			aPowerLossAlgorithm.RefLevel = TotalLossConfigInputs.ReferenceLevelForTotalLoss;
			// Edges are found on the power-loss voltage channel.
			aPowerLossAlgorithm.SLEdgeSource = PLvoltSource;
			
			// To ensure cache entries are valid after re-recall
			aPowerLossAlgorithm.resetAll();
			// Scope gating, cursor mode and zoom mode are switched off, and the source requirement
			// flags are set, before chunking runs.
			PWR2App thisApp = PWR2App.Application;
			WaveformChunkingModuleInterface wfmChunkModule = thisApp.WfmChunkModule;
			CommonConfiguration appCommonCongfig = thisApp.CommonConfigController;
			
			appCommonCongfig.scopeGatingOff();
			appCommonCongfig.cursorModeOff();
			appCommonCongfig.zoomModeOff();
			PWR2App.Application.CommonConfigController.scopeGatingOff();
			appCommonCongfig.setSourceCommonConfigReq(true);
			appCommonCongfig.CurrentSourceReq = true;
			appCommonCongfig.VoltageSourceReq = true;
			// The same settings are copied again into the SL* properties, this time read through
			// this object's property getters.
			aPowerLossAlgorithm.SLAbsoluteHystLevel = AbsoluteHysterisis;
			aPowerLossAlgorithm.SLAbsoluteILevel = AbsoluteIlevel;
			aPowerLossAlgorithm.SLAbsoluteRefLevel = AbsoluteReflevel;
			aPowerLossAlgorithm.SLAbsoluteVLevel = AbsoluteVlevel;
			aPowerLossAlgorithm.SLDeviceType = DeviceType;
			aPowerLossAlgorithm.SLEdgeLevelType = LevelTypeForTotalLoss;
			aPowerLossAlgorithm.SLFilterEnabled = FilterCurrent;
			aPowerLossAlgorithm.SLCursorGatingEnabled = CursorGating;
			aPowerLossAlgorithm.SLMathDestination = MathDestinationForPowerLoss;
			aPowerLossAlgorithm.SLNPChannel = NpChannel;
			aPowerLossAlgorithm.SLPercentageHystLevel = PercentageHysterisis;
			aPowerLossAlgorithm.SLPercentageILevel = PercentageIlevel;
			aPowerLossAlgorithm.SLPercentageRefLevel = PercentageRefLevel;
			aPowerLossAlgorithm.SLPercentageVLevel = PercentageVlevel;
			aPowerLossAlgorithm.SLRdsON = RdsONvalue;
			aPowerLossAlgorithm.setSLrdsOnValueEnabled(RdsOnValueEnabled);// Added For SwitchingLoss Rds On value enabled.
			aPowerLossAlgorithm.SLSignalConditionEnabled = SignalConditioning;
			aPowerLossAlgorithm.SLVCEValue = VceValue;
			aPowerLossAlgorithm.setSLVnILevelType(getVnIlevelType());
			// First chunking pass: chunking off, import on, on the power-loss voltage channel.
			wfmChunkModule.ChunkingRequired = false;
			wfmChunkModule.setImportRequired(true);
			wfmChunkModule.performChunkingOperation(PLvoltSource);
			
			// The magnetic-loss configuration is given its input config before performSetup, so
			// the setup works on those channels.
			totLossMagLossCommConfig.scopeGatingOff();
			totLossMagLossCommConfig.setSourceCommonConfigReq(true);
			totLossMagLossCommConfig.setCommonInputsConfigProvider(totLossMagLossCommInputConfig);
			totLossMagLossCommConfig.performSetup();
			
			// The power-loss configuration follows, also with its own input config.
			totLossPowerLossCommConfig.setSourceCommonConfigReq(true);
			totLossPowerLossCommConfig.setCommonInputsConfigProvider(totLossPowerLossCommInputConfig);
			totLossPowerLossCommConfig.performSetup();
			
			// added to get chunking done
			wfmChunkModule.ChunkingRequired = false;
			// Chunking runs again after both setups. This pass also turns cursor gating off in the
			// chunk module.
			wfmChunkModule.setImportRequired(true);
			wfmChunkModule.CursorGatingRequired = false;
			wfmChunkModule.performChunkingOperation(PLvoltSource);
			// The hook runs after chunking and before the math is redefined.
			plotSetupConfig();
			
			// switch on math after everything is done, as defining an existing math
			// resets the math.
			ScopeProxyRegistry registry = ScopeProxyRegistry.Registry;
			VerticalSystemInterface verticalScopeProxy = registry.VerticalSystemProxy;
			
			// The product of the power-loss voltage and current channels. For example, voltage
			// "CH1" and current "CH2" give "CH1*CH2".
			System.String equationString = totLossPowerLossCommConfig.getCommonInputsConfigProvider().CommonConfigVoltageSource + "*" + totLossPowerLossCommConfig.getCommonInputsConfigProvider().CommonConfigCurrentSource;
			// The waveform is turned off, its definition cleared and then set, and only then
			// turned on again.
			verticalScopeProxy.setSelectedStateForWaveform(mathDesPowerLoss, "OFF");
			verticalScopeProxy.setDefinitionForMath(mathDesPowerLoss, "");
			verticalScopeProxy.setDefinitionForMath(mathDesPowerLoss, equationString);
			verticalScopeProxy.setSelectedStateForWaveform(mathDesPowerLoss, "ON");
		}
		
		/// <summary>
		/// Fires TOTAL_LOSS_VNI_LEVEL_TYPE with the old and new text.
		/// </summary>
		public virtual void  setVnIlevelType(System.String newVnIlevelType)
		{
			System.String oldVnIlevelType = vnIlevelType;
			vnIlevelType = newVnIlevelType;
			firePropertyChange(PropertyNameConstants.TOTAL_LOSS_VNI_LEVEL_TYPE, oldVnIlevelType, newVnIlevelType);
		}
		
		/// <summary> switchOffMath() is called to turn off vertical waveforms math1, math2, math3, math4
		/// if they are used by the pwr scope.
		/// </summary>
		public virtual void  switchOffMath()
		{
			VerticalSystemInterface verticalScopeProxy;
			{
				ScopeProxyRegistry registry = ScopeProxyRegistry.Registry;					
				verticalScopeProxy = registry.VerticalSystemProxy;
			}
			
			
			// Only scopes that report 4 or 2 math channels are handled. Any other count returns
			// before any waveform is touched.
			int noOfmathChannel = PWR2App.Application.ApplicationInpts.NOOFmathChannel;
			System.String onStr = "1";
			System.String currentSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
			// For example, with 3 channels reported the method returns at once.
			if (noOfmathChannel != 4 && noOfmathChannel != 2)
			{
				// do nothing
				return ;
			}
			
			// With 4 channels, MATH4 and MATH3 are checked first, then MATH2 and MATH1 as in the
			// 2-channel case.
			if (noOfmathChannel == 4)
			{
				if (onStr.Equals(verticalScopeProxy.getSelectedStateForWaveform(Constants_Fields.MATH4)) && !currentSource.Equals(Constants_Fields.MATH4))
				{
					verticalScopeProxy.setSelectedStateForWaveform(Constants_Fields.MATH4, Constants_Fields.OFF);
				}
				if (onStr.Equals(verticalScopeProxy.getSelectedStateForWaveform(Constants_Fields.MATH3)) && !currentSource.Equals(Constants_Fields.MATH3))
				{
					verticalScopeProxy.setSelectedStateForWaveform(Constants_Fields.MATH3, Constants_Fields.OFF);
				}
			}
			
			// A math waveform is switched off only when its state reads "1" and it is not the
			// common voltage source held in currentSource. For example, if MATH1 is on and is that
			// source, it stays on.
			if (onStr.Equals(verticalScopeProxy.getSelectedStateForWaveform(Constants_Fields.MATH2)) && !currentSource.Equals(Constants_Fields.MATH2))
			{
				verticalScopeProxy.setSelectedStateForWaveform(Constants_Fields.MATH2, Constants_Fields.OFF);
			}
			if (onStr.Equals(verticalScopeProxy.getSelectedStateForWaveform(Constants_Fields.MATH1)) && !currentSource.Equals(Constants_Fields.MATH1))
			{
				verticalScopeProxy.setSelectedStateForWaveform(Constants_Fields.MATH1, Constants_Fields.OFF);
			}
		}
		
		
		
		/// <summary>
		/// Starts acquisition for the chosen source type, taken from the magnetic-loss input
		/// config. It then makes sure the single-acquisition check has been shown.
		/// </summary>
		public override void  triggerSetup()
		{
			System.String currentSourceType = totLossMagLossCommInputConfig.CommonConfigSourceType;
			AcquisitionSystemInterface acqScopeProxy = ScopeProxyRegistry.Registry.AcquisitionSystemProxy;
			// Common acquisition settings are applied before any source-specific handling.
			PWR2App.Application.CommonControl.commonAcquisition();
			
			// Live sources are stopped, set to stop after one sequence, then run. The method then
			// blocks until the scope is no longer busy.
			if (currentSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
			{
				acqScopeProxy.AcquisitionState = "STOP";
				acqScopeProxy.StopCondition = "SEQUENCE";
				acqScopeProxy.AcquisitionState = "RUN";
				try
				{
					PWR2App.Application.CommonControl.waitOnbusy();
				}
				catch (System.Exception ex)
				{
					// Any failure while waiting becomes PWRException "E110", and the original
					// exception is dropped.
					throw new PWRException("E110");
				}
			}
			
			// Every source type except the reference type gets the check, including live.
			if (!currentSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
			{
				// The check runs once. setBoxShown then sets the flag on both this object and the
				// power-loss algorithm, so later calls skip it.
				if (false == isBoxShown())
				{
					PWR2App.Application.CommonControl.singleAcquisitionCheck();
					setBoxShown(true);
				}
			}
			
			CommonInputsConfigInterface commonInputsConfig = PWR2App.Application.DataController.CommonInputsConfigInterface;
		}
	}
}
