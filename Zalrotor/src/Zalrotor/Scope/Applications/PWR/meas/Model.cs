/*
 * Writes and reads the text-form settings sections for the total-loss algorithm and for the active
 * measurement, and keeps the measurement object that holds and switches among all PWR algorithms.
 * Each text section is a bracketed header, then Key=value lines ended by CRLF, then a blank line.
 * The recall readers match that header and read the values back in the same order, putting a
 * default in place of the literal "invalid". They then consume the closing blank line so the next
 * section's reader starts on its own header. Algorithm changes go through selectAlgorithmNamed and
 * then setAlgorithm, which raises a measurementChanged notice and clears SOA and result state. The
 * active measurement name is also stored in an "Active Measurement" XML section.
 */
namespace Zalrotor.Scope.Applications.PWR.meas
{
	using System;

	using System.IO;

	using System.Text;

	using Zalrotor.Scope.Applications.PWR.interfaces;
	using Zalrotor.Scope.Applications.PWR.interfaces.constants;
	using beltara.apps.dso.proxies;

	using AbstractMeasurement = beltara.dso.meas.AbstractMeasurement;
	using MeasurementAlgorithm = beltara.dso.meas.MeasurementAlgorithm;
	using SaveRecallDispatcher = beltara.util.SaveRecallDispatcher;
	using SaveRecallObject = beltara.util.SaveRecallObject;

	/// <summary>
	/// Total-loss algorithm, built on the shared PWR algorithm base and readable and writable as a
	/// text settings section headed "[TotalLossAlgo]".
	/// </summary>
	public class TotalLossAlgo:PWRAlgorithm, SaveRecallObject
	{
		/// <summary>
		/// Returns the MEAS_TOTAL_LOSS constant, the name under which this algorithm is known to
		/// the owning measurement.
		/// </summary>
		public override System.String Name
		{
			get
			{
				return Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_TOTAL_LOSS;
			}
			
		}
		public TotalLossAlgo(beltara.dso.meas.AbstractMeasurement aParent):base(aParent)
		{
		}
		
		public override void  execute()
		{
		}
		
		public override void  pwrExecute()
		{
		}
		
		/// <summary>
		/// Builds the default section: the header, then twelve Key=value lines. Five are for power
		/// loss, five for the average plot and two are math destinations. recallFromReader reads
		/// them back in this order when both probe types are at their defaults.
		/// </summary>
		public virtual System.String defaultSettingString()
		{
			System.Text.StringBuilder settingString = new System.Text.StringBuilder();
			settingString.Append("[TotalLossAlgo]").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			settingString.Append("Power Source=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_TL_PL_LIVE_CURRENT_SOURCE).Append(PWR.interfaces.constants.Constants_Fields.CRLF);
			settingString.Append("Power Voltage Channel=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_TL_PL_LIVE_VOLTAGE_SOURCE).Append(PWR.interfaces.constants.Constants_Fields.CRLF);
			settingString.Append("Power Current Channel=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_TL_PL_LIVE_CURRENT_SOURCE).Append(PWR.interfaces.constants.Constants_Fields.CRLF);
			settingString.Append("Power Probe Type=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_TL_PL_IPROBE_TYPE).Append(PWR.interfaces.constants.Constants_Fields.CRLF);
			// One CRLF follows the probe range, so the section continues on the next line.
			settingString.Append("Power Probe Range=").Append("Not Applicable").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			settingString.Append("Average Plot Source=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_TL_AP_LIVE_CURRENT_SOURCE).Append(PWR.interfaces.constants.Constants_Fields.CRLF);
			settingString.Append("Average Plot Voltage Channel=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_TL_AP_LIVE_VOLTAGE_SOURCE).Append(PWR.interfaces.constants.Constants_Fields.CRLF);
			settingString.Append("Average Plot Current Channel=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_TL_AP_LIVE_CURRENT_SOURCE).Append(PWR.interfaces.constants.Constants_Fields.CRLF);
			settingString.Append("Average Plot Probe Type=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_TL_AP_IPROBE_TYPE).Append(PWR.interfaces.constants.Constants_Fields.CRLF);
			settingString.Append("Average Probe Range=").Append("Not Applicable").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			settingString.Append("Power Loss Math Destination=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_TL_PL_MATH_DESTINATION).Append(PWR.interfaces.constants.Constants_Fields.CRLF);
			// The second CRLF after the last value leaves the blank line that closes the section
			// and that recallFromReader consumes at its end.
			settingString.Append("Average Plot Math Destination=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_TL_AP_MATH_DESTINATION).Append(PWR.interfaces.constants.Constants_Fields.CRLF).Append(PWR.interfaces.constants.Constants_Fields.CRLF);
			return settingString.ToString();
		}
		
		/// <summary>
		/// Reads one "[TotalLossAlgo]" section from aReader, field by field, in the order
		/// defaultSettingString lays them out. The number of values consumed depends on the probe
		/// types read. Each probe type that is not its default adds two more reads, so the reader
		/// stays in step only if the stream was written with the same rule.
		/// </summary>
		public virtual void  recallFromReader(System.IO.StreamReader aReader)
		{
			System.String str;
			int newBufferSize = 0;
			Pwr2SaveRecallDispatcher dispatcher = PWR2App.Application.SaveRecallDispatcher;
			
			try
			{
				// ReadLine returns null at end of stream; the empty string stands in so the header
				// test below simply fails.
				str = aReader.ReadLine() ?? "";
			}
			catch (System.IO.IOException e)
			{
				// A read failure is treated like a missing header: the section is skipped and no
				// further lines are taken.
				str = "";
			}
			
			
			// Holds the header's position in the line, or -1 when the line is not this section's
			// header, in which case nothing else is read.
			newBufferSize = str.IndexOf("[TotalLossAlgo]");
			if (-1 != newBufferSize)
			{
				System.String powerSourceStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				// The literal "invalid" from getStringFromReader is replaced by the matching
				// default; any other value is kept as read.
				if (powerSourceStr.Equals("invalid"))
				{
					powerSourceStr = DefaultValues_Fields.DEFAULT_TL_PL_LIVE_CURRENT_SOURCE;
				}
				
				System.String powerVoltageChannelStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (powerVoltageChannelStr.Equals("invalid"))
				{
					powerVoltageChannelStr = DefaultValues_Fields.DEFAULT_TL_PL_LIVE_VOLTAGE_SOURCE;
				}
				
				System.String powerCurrentChannelStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (powerCurrentChannelStr.Equals("invalid"))
				{
					powerCurrentChannelStr = DefaultValues_Fields.DEFAULT_TL_PL_LIVE_CURRENT_SOURCE;
				}
				
				System.String powerProbeTypeStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (powerProbeTypeStr.Equals("invalid"))
				{
					powerProbeTypeStr = DefaultValues_Fields.DEFAULT_TL_PL_IPROBE_TYPE;
				}
				
				// This value is always read, so the default layout's single probe-range line is
				// consumed even when no extra probe fields follow.
				System.String powerProbeRangeStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				// Only a non-default probe type brings two more values. The first is matched
				// against the probe names and the second becomes the range. For example, with
				// "A6303" and then "invalid", the range falls back to DEFAULT_TL_PL_A6303_RANGE.
				if (!powerProbeTypeStr.Equals(DefaultValues_Fields.DEFAULT_TL_PL_IPROBE_TYPE))
				{
					powerProbeRangeStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
					// The matching is exact and case-sensitive; "Am503S" and "Current Shunt" both
					// fall back to the A63X2 default range.
					if (powerProbeRangeStr.Equals("Am503S"))
					{
						powerProbeRangeStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
						if (powerProbeRangeStr.Equals("invalid"))
						{
							powerProbeRangeStr = DefaultValues_Fields.DEFAULT_TL_PL_A63X2_RANGE;
						}
					}
					else if (powerProbeRangeStr.Equals("A6303"))
					{
						powerProbeRangeStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
						if (powerProbeRangeStr.Equals("invalid"))
						{
							powerProbeRangeStr = DefaultValues_Fields.DEFAULT_TL_PL_A6303_RANGE;
						}
					}
					else if (powerProbeRangeStr.Equals("A6304"))
					{
						powerProbeRangeStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
						if (powerProbeRangeStr.Equals("invalid"))
						{
							powerProbeRangeStr = DefaultValues_Fields.DEFAULT_TL_PL_A6304_RANGE;
						}
					}
					else if (powerProbeRangeStr.Equals("Current Shunt"))
					{
						powerProbeRangeStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
						if (powerProbeRangeStr.Equals("invalid"))
						{
							powerProbeRangeStr = DefaultValues_Fields.DEFAULT_TL_PL_A63X2_RANGE;
						}
					}
					else
					{
						// Any other probe name still consumes the range value, with "Not
						// Applicable" as its fallback.
						powerProbeRangeStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
						if (powerProbeRangeStr.Equals("invalid"))
						{
							powerProbeRangeStr = "Not Applicable";
						}
					}
				}
					
					// The average-plot fields are read after the power probe fields, whatever
					// the power probe type, starting with the average plot source.
					System.String averagePlotSourceStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
					if (averagePlotSourceStr.Equals("invalid"))
					{
						averagePlotSourceStr = DefaultValues_Fields.DEFAULT_TL_AP_LIVE_CURRENT_SOURCE;
					}
					
					System.String averagePlotVoltageChannelStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
					if (averagePlotVoltageChannelStr.Equals("invalid"))
					{
						averagePlotVoltageChannelStr = DefaultValues_Fields.DEFAULT_TL_AP_LIVE_VOLTAGE_SOURCE;
					}
					
					System.String averagePlotCurrentChannelStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
					if (averagePlotCurrentChannelStr.Equals("invalid"))
					{
						averagePlotCurrentChannelStr = DefaultValues_Fields.DEFAULT_TL_AP_LIVE_CURRENT_SOURCE;
					}
					
					System.String averagePlotProbeTypeStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
					if (averagePlotProbeTypeStr.Equals("invalid"))
					{
						averagePlotProbeTypeStr = DefaultValues_Fields.DEFAULT_TL_AP_IPROBE_TYPE;
					}
					
					System.String averagePlotProbeRangeStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
					// Same two extra reads and per-probe fallbacks as for the power probe, but
					// with the average-plot (AP) defaults.
					if (!averagePlotProbeTypeStr.Equals(DefaultValues_Fields.DEFAULT_TL_AP_IPROBE_TYPE))
					{
						averagePlotProbeRangeStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
						if (averagePlotProbeRangeStr.Equals("Am503S"))
						{
							averagePlotProbeRangeStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
							if (averagePlotProbeRangeStr.Equals("invalid"))
							{
								averagePlotProbeRangeStr = DefaultValues_Fields.DEFAULT_TL_AP_A63X2_RANGE;
							}
						}
						else if (averagePlotProbeRangeStr.Equals("A6303"))
						{
							averagePlotProbeRangeStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
							if (averagePlotProbeRangeStr.Equals("invalid"))
							{
								averagePlotProbeRangeStr = DefaultValues_Fields.DEFAULT_TL_AP_A6303_RANGE;
							}
						}
						else if (averagePlotProbeRangeStr.Equals("A6304"))
						{
							averagePlotProbeRangeStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
							if (averagePlotProbeRangeStr.Equals("invalid"))
							{
								averagePlotProbeRangeStr = DefaultValues_Fields.DEFAULT_TL_AP_A6304_RANGE;
							}
						}
						else if (averagePlotProbeRangeStr.Equals("Current Shunt"))
						{
							averagePlotProbeRangeStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
							if (averagePlotProbeRangeStr.Equals("invalid"))
							{
								averagePlotProbeRangeStr = DefaultValues_Fields.DEFAULT_TL_AP_A63X2_RANGE;
							}
						}
						else
						{
							averagePlotProbeRangeStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
							if (averagePlotProbeRangeStr.Equals("invalid"))
							{
								averagePlotProbeRangeStr = "Not Applicable";
							}
						}
					}
						
						// The two math destinations and the trailing blank line are always
						// consumed.
						System.String currentMathDestinationStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
						if (currentMathDestinationStr.Equals("invalid"))
						{
							currentMathDestinationStr = DefaultValues_Fields.DEFAULT_TL_PL_MATH_DESTINATION;
						}
						
						System.String voltageMathDestinationStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
						if (voltageMathDestinationStr.Equals("invalid"))
						{
							voltageMathDestinationStr = DefaultValues_Fields.DEFAULT_TL_AP_MATH_DESTINATION;
						}
						
						try
						{
							// Consumes the blank line that ends the section; a read failure here
							// is ignored, since every field has already been taken.
							aReader.ReadLine();
						}
						catch (System.IO.IOException e)
						{
						}
			}
		}
		
		/// <summary>
		/// The builder is never filled, so only an empty string is written: nothing reaches the file.
		/// </summary>
		public virtual void  saveToStream(System.IO.BinaryWriter aStream)
		{
			System.Text.StringBuilder settingString = new System.Text.StringBuilder();
			
			try
			{
				aStream.Write(settingString.ToString());
			}
			catch (System.IO.IOException e)
			{
				System.Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
			}
		}
	}
}
namespace Zalrotor.Scope.Applications.PWR.meas
{
	using System;
	using AbstractMeasurement = beltara.dso.meas.AbstractMeasurement;
	using MeasurementAlgorithm = beltara.dso.meas.MeasurementAlgorithm;

	using SaveRecallObject = beltara.util.SaveRecallObject;

	using ISaveRecall = Zalrotor.Scope.Applications.AILClassLibrary.ISaveRecall;
	using SaveRecallXmlUtility = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility;
	using MMToSequencerResetInterface = Zalrotor.Scope.Applications.PWR.interfaces.MMToSequencerResetInterface;
	using MeasurementInterface = Zalrotor.Scope.Applications.PWR.interfaces.MeasurementInterface;
	using PropertySupport = Zalrotor.Scope.Applications.PWR.interfaces.PropertySupport;
	using PWRPropertySupport = Zalrotor.Scope.Applications.PWR.interfaces.PWRPropertySupport;
	/// <summary>
	/// Measurement that owns every PWR algorithm, switches the active one by name and saves or
	/// recalls which one is active, both as text and as XML.
	/// </summary>
	public class PWRMeasurement:AbstractMeasurement, MeasurementInterface, PropertySupport, SaveRecallObject, MMToSequencerResetInterface, ISaveRecall
	{
		/// <summary>
		/// Casts the active algorithm to PWRAlgorithm; an active algorithm of any other type makes
		/// this cast throw.
		/// </summary>
		virtual public PWRAlgorithm PWRAlgorithm
		{
			get
			{
				return (PWRAlgorithm) this.getAlgorithm();
			}
			
		}
		/// <summary>
		/// Always returns the empty string; the active algorithm's name is read with
		/// getAlgorithmName where this class saves it.
		/// </summary>
		virtual public System.String AlgorithmName
		{
			get
			{
				return "";
			}
			
		}

		/// <summary>
		/// Calls finalize on the current algorithm, if any, before the base class selects the new
		/// one, so the outgoing algorithm releases its state first.
		/// </summary>
		public override void  selectAlgorithmNamed(System.String anAlgorithmName)
		{
			if (null != this.getAlgorithm())
			{
				((PWRAlgorithm) this.getAlgorithm()).finalize();
			}
			base.selectAlgorithmNamed(anAlgorithmName);
		}
		
		/// <summary>
		/// Counts resetResults calls; it increases by one on each call.
		/// </summary>
		private int count = 0;
		/// <summary>
		/// Cleared on every algorithm change in setAlgorithm, so an SOA result never carries over
		/// from one algorithm to the next.
		/// </summary>
		private bool soaResultValid = false;
		virtual public bool SoaResultValid
		{
			get
			{
				return soaResultValid;
			}
			
			set
			{
				soaResultValid = value;
			}
			
		}
		
		/// <summary>
		/// Registers with the remote-variable dispatcher only when the "beltaraProgrammable"
		/// property is present, then selects the starting algorithm.
		/// </summary>
		public PWRMeasurement()
		{
			// The measurement is registered for remote variables only when the "beltaraProgrammable"
			// property exists. Initialization then selects the starting algorithm.
			if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
			{
				beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
			}
			// Runs last, so registration, when it happens, comes before the first algorithm
			// selection and its measurementChanged notice.
			initialize();
		}
		
		/// <summary>
		/// Default "[Active Measurement]" section: one "Measurement Name=" line naming
		/// DEFAULT_SELECTED_MEASUREMENT, then the closing blank line.
		/// </summary>
		public virtual System.String defaultSettingString()
		{
			System.Text.StringBuilder settingString = new System.Text.StringBuilder();
			settingString.Append("[Active Measurement]").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			settingString.Append("Measurement Name=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_SELECTED_MEASUREMENT).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			return settingString.ToString();
		}
		
		/// <summary>
		/// Sends a one-off message as a property change with no old value, using the property name
		/// as the message key.
		/// </summary>
		public virtual void  fireInformationMessage(System.String propertyName, System.String value_Renamed)
		{
			firePropertyChange(propertyName, null, value_Renamed);
		}
		

		
		protected internal override void  firePropertyChange(System.String propertyName, System.Object oldValue, System.Object newValue)
		{
			SupportClass.PropertyChangingEventArgs event_Renamed = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
		}
		
		/// <summary>
		/// Looks the algorithm up by name in AvailableAlgorithms and casts it to PWRAlgorithm.
		/// </summary>
		public virtual PWRAlgorithm getAlgorithm(System.String key)
		{
			PWRAlgorithm thisAlgorithm = (PWRAlgorithm) (AvailableAlgorithms[key]);
			return thisAlgorithm;
		}
		/// <summary>
		/// Returns the algorithm's ConfigListener, unlike getListenerHandler, which returns the
		/// algorithm itself.
		/// </summary>
		public virtual PWRPropertySupport getAlgorithmPropertyListener(System.String key)
		{
			PWRPropertySupport ps = ((PWRAlgorithm) (AvailableAlgorithms[key])).ConfigListener;
			return ps;
		}
		/// <summary>
		/// Hands back the named algorithm as its own PWRPropertySupport handler.
		/// </summary>
		public virtual PWRPropertySupport getListenerHandler(System.String key)
		{
			
			return this.getAlgorithm(key);
		}
		
		private void  handleException(System.Exception exception)
		{
			SupportClass.WriteStackTrace(exception, System.Console.Out);
		}
		
		/// <summary>
		/// Selects the switching-loss algorithm through selectAlgorithmNamed, so the full change
		/// path, with its notice and resets, runs at construction.
		/// </summary>
		public virtual void  initialize()
		{
			selectAlgorithmNamed(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.SWITCHING_LOSS);
		}
		
		/// <summary>
		/// Registers one instance of each algorithm, each given this measurement as parent;
		/// selecting by name depends on the algorithm being added here.
		/// </summary>
		protected internal override void  initializeAvailableAlgorithms()
		{
			addAlgorithm(new CurrentHarmonics(this));
			addAlgorithm(new RippleAlgorithm(this));
			addAlgorithm(new RippleLineAlgorithm(this));
			addAlgorithm(new SOAAlgorithm(this));
			addAlgorithm(new SOAGatedAlgorithm(this));
			addAlgorithm(new SOAFreeRunAlgorithm(this));
			addAlgorithm(new SOACompositeAlgorithm(this));
			addAlgorithm(new CTRAlgorithm(this));
			addAlgorithm(new VTRAlgorithm(this));
			addAlgorithm(new ACTurnOnTime(this));
			addAlgorithm(new SpectralAnalysisAlgorithm(this));
			addAlgorithm(new DevicePowerEnergyAlgo(this));
			addAlgorithm(new CoreSaturationAveragePlotAlgorithm(this));
			addAlgorithm(new CoreSaturationDirectPlotAlgorithm(this));
			addAlgorithm(new CoresaturationMagneticLossPWRQuality(this));
			addAlgorithm(new CoreSaturationMagneticLoss(this));
			addAlgorithm(new CoreSaturationAlgorithm(this));
			addAlgorithm(new PWRQualityAlgo(this));
			addAlgorithm(new PeakPowerFinder(this));
			addAlgorithm(new PeakFinderAlgorithm(this));
			addAlgorithm(new PowerLossAlgorithm(this));
			addAlgorithm(new SwitchingLossAdvancedAlgorithm(this));
			addAlgorithm(new ClockPeriodModulationAlgo(this));
			addAlgorithm(new FrequencyModulationAlgo(this));
			addAlgorithm(new DutyCycleModulationAlgo(this));
			addAlgorithm(new PulseWidthModulationAlgo(this));
			addAlgorithm(new DynamicResistanceAlgo(this));
			addAlgorithm(new DeskewAlgorithm(this));
			addAlgorithm(new TotalPowerQualityCurrentHarmonicsAlgorithm(this));
			addAlgorithm(new TotalPowerQualityPowerQualityAlgorithm(this));
			addAlgorithm(new TotalPowerQualityAlgo(this));
			addAlgorithm(new PowerDissipationAlgorithm(this));
			addAlgorithm(new CurrentHarmonicsIECA14Algorithm(this));
			addAlgorithm(new CurrentHarmonicsIECAlgorithm(this));
			addAlgorithm(new CurrentHarmonicsMILAlgorithm(this));
			addAlgorithm(new SpectralAnalysisDCBlockSetup(this));
			addAlgorithm(new MagneticPropertyAlgorithm(this));
		}
		
		
		/// <summary>
		/// Handles only measurement-select events. "Ripple-Switching" selects the "Ripple"
		/// algorithm, and any other value must exactly match one of the listed names to be
		/// selected.
		/// </summary>
		public override void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
			// Only these names, compared case-sensitively, can be selected through this event;
			// others are answered with empty values.
			System.String[] nonImmediateComtrolnames = new System.String[]{"B-H Analysis", "Power Quality", "Spectral Analysis", "Current Harmonics", "Total Power Quality", "Power Dissipation", "Ripple-Line", "SOA", "Pulse Width Modulation", "Clock Period Modulation", "Duty Cycle Modulation", "Frequency Modulation"};
			try
			{
				
				// A null event is ignored before anything else is read from it.
				if (null == anEvt)
				{
					return ;
				}
				
				System.String event_name = anEvt.PropertyName;
				
				if (event_name.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MEAS_SELECT))
				{
					System.String changedValue = (System.String) (anEvt.NewValue);
					if (null != changedValue)
					{
						// The notice repeats the value as received, "Ripple-Switching", not the
						// algorithm name "Ripple".
						if (changedValue.Equals("Ripple-Switching"))
						{
							this.selectAlgorithmNamed("Ripple");
							firePropertyChange(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MEAS_SELECT, null, changedValue);
						}
						else
						{
							// Each entry checked before a match calls firePropertyChange with an
							// empty value. For example, "Spectral Analysis", at index 2, gives two
							// empty calls and then the selection. A name not in the list gives
							// twelve empty calls.
							for (int i = 0; i < nonImmediateComtrolnames.Length; i++)
							{
								if (changedValue.Equals(nonImmediateComtrolnames[i]))
								{
									this.selectAlgorithmNamed(changedValue);
									firePropertyChange(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MEAS_SELECT, null, changedValue);
									break;
								}
								else
								{
									firePropertyChange(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MEAS_SELECT, null, "");
								}
							}
						}
					}
				}
			}
			catch (System.Exception e)
			{
				// Any failure, such as a NewValue that is not a string, is printed to standard
				// output and the event is dropped.
				SupportClass.WriteStackTrace(e, System.Console.Out);			
			}
		}
		
		
		/// <summary>
		/// Forwards to the active algorithm's pwrExecute; this works only while a PWRAlgorithm is
		/// active.
		/// </summary>
		public virtual void  pwrExecute()
		{
			((PWRAlgorithm) this.getAlgorithm()).pwrExecute();
		}
		
		
		/// <summary>
		/// Reads the "[Active Measurement]" section: the header line, the measurement name, then
		/// the closing blank line.
		/// </summary>
		public virtual void  recallFromReader(System.IO.StreamReader aReader)
		{
			System.String str;
			System.String s;
			Pwr2SaveRecallDispatcher dispatcher = PWR2App.Application.SaveRecallDispatcher;
			
			try
			{
				str = aReader.ReadLine() ?? "";
			}
			catch (System.IO.IOException e)
			{
				str = "";
			}
			
			// A header not found, an empty stream or a failed read all leave the active algorithm
			// unchanged and consume only one line.
			if (- 1 != (str.IndexOf("[Active Measurement]")))
			{
				// "invalid" from getStringFromReader is replaced by DEFAULT_SELECTED_MEASUREMENT.
				s = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (s.Equals("invalid"))
				{
					s = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_SELECTED_MEASUREMENT;
				}
				
				// Acts on the application's shared measurement object, not necessarily on this
				// instance, so selection goes through that object's change path.
				PWR2App.Application.Measurement.selectAlgorithmNamed(s);
				
				try
				{
					// Consumes the section's closing blank line, so the next reader starts on its
					// own header.
					aReader.ReadLine();
				}
				catch (System.IO.IOException e)
				{
					SupportClass.WriteStackTrace(e, System.Console.Error);
				}
				catch (System.Exception e)
				{
					handleException(e);
				}
			}
		}
		
		public virtual void  resetAll()
		{
		}
		
		/// <summary>
		/// Raises the reset-results notice with a non-null new value, then counts the call.
		/// </summary>
		public virtual void  resetResults()
		{
			firePropertyChange(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.RESET_RESULTS, null, "aa");
			count++;
		}

		public virtual void  resetScopeParameters()
		{
			beltara.apps.dso.proxies.ScopeProxyRegistry scopeProxyRegistry = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry;
		}

        /// <summary>
        /// Writes the active measurement's name into the "Active Measurement" XML section, under
        /// "Measurement Name".
        /// </summary>
        public void SetProperties(System.Xml.XmlDocument srXmlDocument)
        {
            System.Xml.XmlElement activeMeasurementSaveRecallSection = SaveRecallXmlUtility.CreateSection(
                srXmlDocument, "Active Measurement");
            if (null != activeMeasurementSaveRecallSection)
            {
                System.String activeMeasurement = PWR2App.Application.Measurement.getAlgorithmName().ToString();
                // While deskew is active, the controller's OldSelectedMeas is saved instead, so
                // deskew itself is never written as the active measurement.
                if (activeMeasurement.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.DESKEW))
                {
                    activeMeasurement = PWR2App.Application.PWRMeasurementController.OldSelectedMeas;

                }
                bool isSet = SaveRecallXmlUtility.SetValue(srXmlDocument, activeMeasurementSaveRecallSection
                    , "Measurement Name", activeMeasurement);
            }
        }
        /// <summary>
        /// Writes DEFAULT_SELECTED_MEASUREMENT under "Measurement Name", creating the section the
        /// same way SetProperties does.
        /// </summary>
        public void SetDefaultProperties(System.Xml.XmlDocument srXmlDocument)
        {
            System.Xml.XmlElement activeMeasurementSaveRecallSection = SaveRecallXmlUtility.CreateSection(
                srXmlDocument, "Active Measurement");

            if (null != activeMeasurementSaveRecallSection)
            {
                bool isSet = SaveRecallXmlUtility.SetValue(srXmlDocument, activeMeasurementSaveRecallSection
                    , "Measurement Name", Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_SELECTED_MEASUREMENT.ToString());
            }
        }
        /// <summary>
        /// Reads "Measurement Name" from an existing "Active Measurement" section; when the section
        /// is missing, nothing changes.
        /// </summary>
        public void LoadProperties(System.Xml.XmlDocument srXmlDocument)
        {
            System.Xml.XmlElement activeMeasurementSaveRecallSection
              = SaveRecallXmlUtility.GetSection(srXmlDocument, "Active Measurement");
            if (null != activeMeasurementSaveRecallSection)
            {
                System.String activeMeasurement = SaveRecallXmlUtility.GetValue(
                     activeMeasurementSaveRecallSection, "Measurement Name");


                // The name goes to the measurement controller rather than straight to
                // selectAlgorithmNamed, so the controller carries out the switch.
                PWR2App.Application.PWRMeasurementController.MeasurementName = activeMeasurement;
            }
        }

        /// <summary>
        /// Writes the same layout as defaultSettingString, but with the active algorithm's current
        /// name.
        /// </summary>
        public virtual void saveToStream(System.IO.BinaryWriter aStream)
        {
            System.Text.StringBuilder settingString = new System.Text.StringBuilder();
            settingString.Append("[Active Measurement]").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
            settingString.Append("Measurement Name=").Append(PWR2App.Application.Measurement.getAlgorithmName()).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);

            try
            {
                // BinaryWriter.Write(string) writes the whole section as one length-prefixed
                // string.
                aStream.Write(settingString.ToString());
            }
            catch (System.IO.IOException e)
            {
                System.Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
            }
            catch (System.Exception ex)
            {
                // Failures other than I/O are printed to standard output with a stack trace and
                // are not rethrown.
                System.Console.Out.WriteLine(GetType().FullName + ".propertyChange:");
                handleException(ex);
            }
        }

        /// <summary>
        /// Replaces the active algorithm, then raises the change notice and clears SOA validity,
        /// scope parameters and results.
        /// </summary>
        protected internal override void setAlgorithm(beltara.dso.meas.MeasurementAlgorithm algorithm)
        {
            // Captured before the base call replaces it, since it is needed to tell whether deskew
            // is being left.
            PWRAlgorithm oldAlgorithm = (PWRAlgorithm)this.getAlgorithm();
            base.setAlgorithm(algorithm);
            // Leaving deskew for another algorithm sets the notice's old value to MEAS_DESKEW;
            // every other change, including a first selection, sends null.
            if (null != oldAlgorithm && oldAlgorithm.Name.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_DESKEW) && !algorithm.Name.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_DESKEW))
            {
                this.firePropertyChange(Zalrotor.Scope.Applications.PWR.interfaces.MeasurementInterface_Fields.MEAS_CHANGED, Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_DESKEW, algorithm.Name);

            }
            else
                this.firePropertyChange(Zalrotor.Scope.Applications.PWR.interfaces.MeasurementInterface_Fields.MEAS_CHANGED, null, algorithm.Name);

            // These resets run after the notice, on every change, even when the same algorithm is
            // selected again.
            this.SoaResultValid = false;
            this.resetScopeParameters();
            this.resetResults();
        }

          /// <summary>
          /// Returns a synchronized list holding only "measSelect"; the initial capacity of 10 does
          /// not limit how many names can be added.
          /// </summary>
          public override System.Collections.ArrayList submitPropertyNames()
        {
            System.Collections.ArrayList propertyNameList = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
            propertyNameList.Add("measSelect");
            return propertyNameList;
        }
        public virtual void setupInit()
        {
        }
        
        public virtual void preExecute(System.Object currentItem)
        {
        }
        public virtual void resultsReady()
        {
        }
	}
}
namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// Has no members, so an instance carries no state and offers no behaviour beyond object's.
	/// </summary>
	public class DiByDtMeasurement
	{
	}
}
namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	using System;
	/// <summary>
	/// Holds the property name used for measurement-change notices.
	/// </summary>
	public struct MeasurementInterface_Fields
	{
		/// <summary>
		/// The property name setAlgorithm uses for every algorithm change, with the new algorithm's
		/// name as the new value.
		/// </summary>
		public readonly static System.String MEAS_CHANGED = "measurementChanged";
	}
}
