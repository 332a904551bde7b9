using System;
using StaticAllocatedShortWaveform = beltara.api.tds.waveform.StaticAllocatedShortWaveform;
using ConstructionWAMInterface = beltara.apps.dso.algo.wam.interfaces.ConstructionWAMInterface;
using ExecuteWAMInterface = beltara.apps.dso.algo.wam.interfaces.ExecuteWAMInterface;
using ResultWAMInterface = beltara.apps.dso.algo.wam.interfaces.ResultWAMInterface;
using WAMController = beltara.apps.dso.algo.wam.WAMController;
using WAMException = beltara.apps.dso.algo.wam.util.WAMException;
using WfmChunkInfo = beltara.apps.dso.algo.wam.util.WfmChunkInfo;
using AreaCalculation = Zalrotor.Scope.Applications.PWR.meas.util.AreaCalculation;
using StatisticsCalculation = Zalrotor.Scope.Applications.PWR.meas.util.StatisticsCalculation;
using ErrorNotifier = Zalrotor.Scope.Applications.PWR.util.ErrorNotifier;
using PWRException = Zalrotor.Scope.Applications.PWR.util.PWRException;
using CommonInputsConfigInterface = Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface;
using PowerEnergyConfigInterface = Zalrotor.Scope.Applications.PWR.interfaces.config.PowerEnergyConfigInterface;
using PowerEnergyConfigInterface_Fields = Zalrotor.Scope.Applications.PWR.interfaces.config.PowerEnergyConfigInterface_Fields;
using CAMConstants_Fields = Zalrotor.Scope.Applications.PWR.interfaces.cam.CAMConstants_Fields;
using Constants = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants;
using Constants_Fields = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields;
using DefaultValues_Fields = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields;
using PropertyNameConstants = Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants;
using RGPIBPropertyNames_Fields = Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields;
using WaveformChunkingModuleInterface = Zalrotor.Scope.Applications.PWR.interfaces.WaveformChunkingModuleInterface;
using PowerEnergySwitchingLossResultInterface = Zalrotor.Scope.Applications.PWR.interfaces.results.PowerEnergySwitchingLossResultInterface;
using MeasurementSystemProxy = beltara.tds.proxies.MeasurementSystemProxy;
using AcquisitionSystemProxy = beltara.tds.proxies.AcquisitionSystemProxy;
using CursorSystemProxy = beltara.tds.proxies.CursorSystemProxy;
using VerticalSystemProxy = beltara.tds.proxies.VerticalSystemProxy;
using ScopeProxyRegistry = beltara.apps.dso.proxies.ScopeProxyRegistry;
using PWR2App = Zalrotor.Scope.Applications.PWR.PWR2App;
using CommonControl = Zalrotor.Scope.Applications.PWR.util.CommonControl;
using CommonConfiguration = Zalrotor.Scope.Applications.PWR.wfm.CommonConfiguration;
using NumberToScientificFormatter = beltara.util.NumberToScientificFormatter;
using beltara.dso.meas;
namespace Zalrotor.Scope.Applications.PWR.meas
{
	public class SwitchingLossAdvancedAlgorithm:PeakPowerFinder, PowerEnergySwitchingLossResultInterface
	{
		/// <summary>
		/// The new modifier hides the inherited members of the same names; InitBlock fills these
		/// four with the proxy instances, so code in this class talks to these fields and not to
		/// the base class copies.
		/// </summary>
		protected internal new VerticalSystemProxy verProxy;
		protected internal new MeasurementSystemProxy measProxy;
		protected internal new CursorSystemProxy anCursorProxy;
		protected internal new AcquisitionSystemProxy acqProxy;
		/// <summary>
		/// Fourteen formatted results filled by formatresults: 0-2 turn-on loss min, max and
		/// average, 3-5 turn-on energy min, max and average, 6-8 the same three turn-off losses,
		/// 9-11 turn-off energies, 12 total loss and 13 total energy; resultsReady sends them to
		/// RGPIB by this mapping.
		/// </summary>
		private System.String[] resultStringArray;
		/// <summary>
		/// Called first by the constructor. NUM_RESULTS is already 14 here because field
		/// initializers run before the constructor body, so the result array gets fourteen slots.
		/// </summary>
		private void  InitBlock()
		{
			resultStringArray = new System.String[NUM_RESULTS];
			verProxy = VerticalSystemProxy.GetVerticalSystemProxy();
			measProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
			anCursorProxy = CursorSystemProxy.GetCursorSystemProxy();
			acqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
		}
		public override System.String Name
		{
			get
			{
				return Constants.SWITCHING_LOSS;
			}
			
		}
		/// <summary>
		/// Returns the array itself, so a caller holding it sees every later formatresults
		/// overwrite in place.
		/// </summary>
		public virtual System.String[] Results
		{
			get
			{
				return resultStringArray;
			}
		}
		/// <summary>
		/// These write-only setters each copy one configured option into its matching SL field.
		/// setupInit calls all of them with the values from configuration; none of them checks a
		/// range or a null, so a bad value only shows up when a later search or conversion uses it.
		/// </summary>
		public virtual double SLAbsoluteHystLevel
		{
			set
			{
				SLabsoluteHystLevel = value;
			}
		}
		public virtual double SLAbsoluteILevel
		{
			set
			{
				SLabsoluteILevel = value;
			}
		}
		public virtual double SLAbsoluteRefLevel
		{
			set
			{
				SLabsoluteRefLevel = value;
			}
		}
		public virtual double SLAbsoluteVLevel
		{
			set
			{
				SLabsoluteVLevel = value;
			}
		}
		public virtual bool SLCursorGatingEnabled
		{
			set
			{
				SLcursorGatingEnabled = value;
			}
		}
		public virtual System.String SLDeviceType
		{
			set
			{
				SLdeviceType = value;
			}
		}
		public virtual System.String SLEdgeLevelType
		{
			set
			{
				SLedgeLevelType = value;
			}
		}
		public virtual System.String SLEdgeSource
		{
			set
			{
				SLedgeSource = value;
			}
		}
		public virtual bool SLFilterEnabled
		{
			set
			{
				SLisFilterEnabled = value;
			}
		}
		/// <summary>
		/// Sets SLgateVoltageEnabled, which moves edge finding and the transition searches from the
		/// switch voltage to the gate-voltage source named by SLedgeSource.
		/// </summary>
		public virtual bool SLGateVoltage
		{
			set
			{
				SLgateVoltageEnabled = value;
			}
		}
		public virtual System.String SLMathDestination
		{
			set
			{
				SLmathDestn = value;
			}
		}
		public virtual System.String SLNPChannel
		{
			set
			{
				SLNPchannel = value;
			}
		}
		public virtual double SLPercentageHystLevel
		{
			set
			{
				SLpercentageHystLevel = value;
			}
		}
		public virtual double SLPercentageILevel
		{
			set
			{
				SLpercentageILevel = value;
			}
		}
		public virtual double SLPercentageRefLevel
		{
			set
			{
				SLpercentageRefLevel = value;
			}
		}
		public virtual double SLPercentageVLevel
		{
			set
			{
				SLpercentageVLevel = value;
			}
		}
		public virtual bool SLPFCEnabled
		{
			set
			{
				SLpowerFactorCorrectionEnabled = value;
			}
		}
		public virtual System.String SLPowerFactorType
		{
			set
			{
				SLpowerFactorType = value;
			}
		}
		/// <summary>
		/// Rds(on) used by calculateConductionLoss for MOSFET devices; it takes effect only when
		/// SLrdsOnValueEnabled is set.
		/// </summary>
		public virtual double SLRdsON
		{
			set
			{
				SLrdsOnValue = value;
			}
		}
		public virtual bool SLSignalConditionEnabled
		{
			set
			{
				SLsignalConditionEnabled = value;
			}
		}
		public virtual bool SLSwitchONenabled
		{
			set
			{
				SLswitchONEnabled = value;
			}
		}
		/// <summary>
		/// Saturation voltage that calculateConductionLossUsingVceSAT multiplies by the average
		/// current for device types other than MOSFET.
		/// </summary>
		public virtual double SLVCEValue
		{
			set
			{
				SLvceValue = value;
			}
		}
		/// <summary>
		/// Supplies max, min and average over an index range; calculateAvg leaves its result in
		/// AvgData as a raw-code value that the caller converts with scale and offset.
		/// </summary>
		protected internal StatisticsCalculation mathCalc = null;
		// This is the mathematical Calculator
		private AreaCalculation areaCalculation = null;
		
		// Both these wfms are the resulted wfms of the imports.
		protected internal StaticAllocatedShortWaveform aVolWfm = null;
		/// <summary>
		/// Bound in setupInit to the controller's source-one and source-two waveforms. In
		/// gate-voltage mode preExecute loads the gate source into source two, so aCurWfm holds the
		/// gate signal during edge finding until execute imports the current again.
		/// </summary>
		protected internal StaticAllocatedShortWaveform aCurWfm = null;
		
		
		// These Are the WAM modules that need to be initialized and to be used.
		protected internal ConstructionWAMInterface aConstInterface = null;
		/// <summary>
		/// Obtained in initializeWAM: the construction interface configures waveform, channel,
		/// levels, buffers and slope, the execute interface runs the search, and the result
		/// interface reports the edge count and the type of the first edge.
		/// </summary>
		protected internal ResultWAMInterface aResultInterface = null;
		protected internal ExecuteWAMInterface anExecInterface = null;
		
		
		// These are used to store the edges that are detected by WAM, It stores the edges, Time & IndexValue of the Edges
		protected internal double[] edgeBuf = null;
		/// <summary>
		/// Buffers borrowed from the application's WAM controller in intialize, not owned here.
		/// edgeCalculation clears them and the search writes numberOfedges entries in time order,
		/// so edgeIndexBuf[k] is the sample index of edge k and every later window is built from
		/// neighbouring entries.
		/// </summary>
		protected internal int[] edgeIndexBuf = null;
		
		// Edge value's typr decides the Cycle,If a Rise edge found then ON cycle else OFF Cycle, -1 means None, 1 means Rise, 2 means Fall
		private sbyte firstEdgeType = (sbyte) 0;
		
		// This will hold the number of edges that are availabe after the findEdge function executed.
		protected internal int numberOfedges = 0;
		
		
		// This indicates the start Index From where the OFF Cycle Starts
		protected internal int startIndexOFF = 0;
		// This indicates the start Index From where the ON Cycle Starts
		protected internal int startIndexON = 0;
		
		// This indicates the Time position From where the OFF Cycle Starts
		protected internal int startTimeOFF = 0;
		// This indicates the Time position From where the ON Cycle Starts
		protected internal int startTimeON = 0;
		
		// This indicates the Number of cycles ON.
		private int integeralofCyclesON = 0;
		// This indicates the Number of cycles OFF.
		private int integeralofCyclesOFF = 0;
		
		// This holds the Power Energy Config interface.
		private PowerEnergyConfigInterface powerConfig = null;
		
		// This means the cursor1 is the start of the recordlength and the cursor2 is the end of the Record Length.
		protected internal int cursor1 = 0;
		/// <summary>
		/// Sample bounds for searches and maxima: execute sets them to 1 and Length-1 when cursor
		/// gating is off, and the cursor-gated imports set cursor2 to the gated record length minus
		/// one.
		/// </summary>
		protected internal int cursor2 = 0;
		
		private int startPhaseIndex = 0;
		private int stopPhaseIndex = 0;
		
		// The length Variable that is to be used for allocation of Starts and Stops of all the Indexes.
		
		protected internal int lengthControlVairable = 0;
		
		// The ON And OFF Cycles that are calculated.
		protected internal int cyclesON = 0;
		/// <summary>
		/// Each find* loop writes its loop counter here, so after the search these hold the index
		/// of the last cycle it stored, not a count; calculateEnergyTonToff uses cyclesON as the
		/// last valid array index.
		/// </summary>
		protected internal int cyclesOFF = 0;
		
		/// <summary>
		/// Results written by calculateEnergyTonToff and read by formatresults. Energies are
		/// printed with ENERGY_UNITS and losses with LOSS_UNITS; tONLoss and tOFFLoss are the
		/// average turn-on and turn-off losses over the measured span.
		/// </summary>
		private double totalEnergy = 0, totalLoss = 0, maxtONEnergy = 0, mintONEnergy = 0, maxtOFFEnergy = 0, mintOFFEnergy = 0, tONLoss = 0 ,tOFFLoss = 0;
		/// <summary>
		/// Set at the end of setupInit to SOURCE_TYPE_LIVE or SOURCE_TYPE_REF from the edge source
		/// name and read by cursorBasedImportforGated. Several methods declare a local of the same
		/// name that hides this field inside them.
		/// </summary>
		private System.String edgeSourceType = null;
		
		/// <summary>
		/// Suffixes appended to every numeric result by formatresults.
		/// </summary>
		private System.String ENERGY_UNITS = "J";
		private System.String LOSS_UNITS = "W";
		
		// Results variable and Numresults variable store the results. 
		protected internal int NUM_RESULTS = 14;
		
		/// <summary>
		/// Window length for mavFilter, and also the step moveBackwardToTenLevelWFilter takes back
		/// from a crossing found on filtered data.
		/// </summary>
		protected internal int MAV_NOOF_SAMPLE_TO_AVG = 4;
		/// <summary>
		/// Formats nonzero results; formatresults writes an exact zero as "0.0" without calling it.
		/// </summary>
		private NumberToScientificFormatter nsf = new NumberToScientificFormatter(4);
		
		/// <summary>
		/// Set by importSLedgeSource after a cursor-based import and cleared by resetAll; while it
		/// is set, cursorBasedImportforVoltageandCurrent skips the cursor confirmation message.
		/// </summary>
		protected internal bool importedBefore = false;
		/// <summary>
		/// Record peaks measured by the scope in preExecute and used as fallback bases for
		/// percentage levels. For P-channel devices they are the negated minima, e.g. a minimum of
		/// -12 stores 12, which matches the waveforms after they are inverted.
		/// </summary>
		protected internal double maxScopeSwitchVoltage = 0;
		protected internal double maxScopeSwitchCurrent = 0;
		/// <summary>
		/// Kept between runs by validateNextSwitchONorOFF; in gate mode the stored value is
		/// compared with the new midpoint before it is recomputed.
		/// </summary>
		private int indexOfNextON = 0;
		
		/// <summary>
		/// Absolute thresholds for current and voltage. convertPercentToAbsLevel,
		/// convertLevelsForPChannel and calculateMinandPk2pkforEachCycleforPFC each overwrite both,
		/// and the move* search that follows reads them, so each search must be preceded by the
		/// level call meant for it.
		/// </summary>
		private double lowLevelCur = 0, lowLevelVol = 0;
		/// <summary>
		/// Average energy per transition; in the multi-cycle case the energy sums are divided by
		/// integeralofCyclesON minus one.
		/// </summary>
		private double averageTONEnergy = 0, averageTOFFEnergy = 0;
		/// <summary>
		/// Lowest and highest loss implied by a single turn-on or turn-off energy, derived in
		/// calculateEnergyTonToff.
		/// </summary>
		internal double minTonLoss = 0, maxTonLoss = 0, minToffLoss = 0, maxToffLoss = 0;
		
		/// <summary>
		/// Layout flags for formatresults: oneEdgeON and oneEdgeOFF for a lone turn-on or turn-off,
		/// twoEdge for exactly two edges. calculateEnergyTonToff sets them and resetAllForFreeRun,
		/// called at the start of preExecute, clears them.
		/// </summary>
		private bool oneEdgeON = false;
		private bool oneEdgeOFF = false;
		private bool twoEdge = false;
		
		/// <summary>
		/// Per-cycle transition bounds, entry i for cycle i, allocated in intialize with
		/// lengthControlVairable entries. Being static, they are shared by every instance of the
		/// class, and each construction replaces them with new zeroed arrays.
		/// </summary>
		protected internal static int[] startIndexONarray = null;
		protected internal static int[] stopIndexONarray = null;
		protected internal static int[] startIndexOFFarray = null;
		protected internal static int[] stopIndexOFFarray = null;
		
		/// <summary>
		/// Per ON cycle, the first index where the filtered current reaches its threshold; written
		/// by calculateTenLevelIndexOnFilteredCur and read by findstartAndStopONwithSwitchV when
		/// the filter is on.
		/// </summary>
		private static int[] filteredCurrentIndex = null;
		
		// These two are found from the Gate Voltage Wfm. The edgeIndexBuf stores the Gate Voltage Edges.
		// Up Edge corresponds to 1. Down Edge corresponds to 2.
		private static int[] gateVoltageIndex = null;
		
		/// <summary>
		/// Vertical scale of the voltage channel, read in execute just before
		/// calculateEnergyTonToff, which compares it with 10 when deciding whether to warn.
		/// </summary>
		protected internal double voltsPerDiv = 0;
		/// <summary>
		/// P-channel minima and peak-to-peak values read by calculationOfLevelsForPchannel;
		/// convertLevelsForPChannel and the PFC level method build thresholds as a minimum plus a
		/// percentage.
		/// </summary>
		private double minScopeSwitchVoltagePchannel = 0, minScopeSwitchCurrentPchannel = 0, pk2pkScopeSwitchVoltagePchannel = 0, pk2pkScopeSwitchCurrentPchannel = 0, minScopeGateVoltagePchannel = 0, pk2pkScopeGateVoltagePchannel = 0;
		
		protected internal Zalrotor.Scope.Applications.PWR.wfm.WfmController aController = null;
		protected internal CommonInputsConfigInterface aCommInterface = null;
		public WaveformChunkingModuleInterface WMFCMmodule = null;
		protected internal CommonConfiguration commonConfiguration = null;
		protected internal CommonControl commonControl = null;
		/// <summary>
		/// True from setupInit until the first resultsReady, so warnings and the cursor
		/// confirmation appear only on the first run after setup.
		/// </summary>
		internal bool isFirstTime = false;
		/// <summary>
		/// Cycle count used by the multi-cycle branch of calculateEnergyTonToff; both comparisons
		/// there set it to cyclesON.
		/// </summary>
		protected internal int cyclesONOFF = 0;
		protected internal int RecordLength = 0;
		
		// This parameter is for detection of first Peak.
		protected internal System.String firstPeak = "ON";
		
		/// <summary>
		/// These hold the defaults until setupInit copies the configured values over them.
		/// </summary>
		protected internal bool SLsignalConditionEnabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SIGNAL_CONDITION_ENABLED;
		protected internal bool SLcursorGatingEnabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_CURSOR_GATING_ENABLED;
		protected internal bool SLpowerFactorCorrectionEnabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PFC_ENABLED;
		protected internal System.String SLpowerFactorType = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_POWER_FACTOR_TYPE;
		protected internal bool SLgateVoltageEnabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_GATE_VOLTAGE_ENABLED;
		protected internal System.String SLedgeSource = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_SOURCE;
		protected internal System.String SLmathDestn = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_MATH_DESTINATION;
		protected internal System.String SLedgeLevelType = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_LEVEL_TYPE;
		protected internal double SLabsoluteRefLevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_REF_LEVEL;
		protected internal double SLabsoluteHystLevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_HYST_LEVEL;
		protected internal double SLpercentageRefLevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL;
		protected internal double SLpercentageHystLevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_HYST_LEVEL;
		protected internal bool SLisFilterEnabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_FILTER_ENABLED;
		protected internal System.String SLVnILevelType = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VNI_LEVEL_TYPE;
		protected internal double SLabsoluteVLevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_V_LEVEL;
		protected internal double SLabsoluteILevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_I_LEVEL;
		protected internal double SLpercentageVLevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_V_LEVEL;
		protected internal double SLpercentageILevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_I_LEVEL;
		protected internal double SLrdsOnValue = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_VALUE;
		/// <summary>
		/// Only when this is true does calculateEnergyTonToff start with conduction loss included.
		/// </summary>
		protected internal bool SLrdsOnValueEnabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_USER_ENABLED;
		protected internal double SLvceValue = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VCE_VALUE;
		protected internal System.String SLdeviceType = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_DEVICE_TYPE;
		protected internal System.String SLNPchannel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_NPCHANNEL;
		protected internal bool SLswitchONEnabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SWITCHON_ENABLED;
		/// <summary>
		/// Backward threshold for the gate turn-on point when SLswitchONEnabled is set; otherwise
		/// moveBackwardToTenLevelW uses the fraction of the gate maximum it is given.
		/// </summary>
		protected internal double SLVGLevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VG_LEVEL;
		
		
		/// <summary>
		/// The base constructor runs first, then InitBlock creates the result array and takes the
		/// proxies, then intialize allocates the index arrays and connects to the application
		/// objects.
		/// </summary>
		public SwitchingLossAdvancedAlgorithm(AbstractMeasurement aParent):base(aParent)
		{
			InitBlock();
			intialize();
		}
		
		/// <summary>
		/// Called at the start of preExecute so a run that finds more edges than the one before
		/// prints the full result layout again instead of a reduced one.
		/// </summary>
		public virtual void  resetAllForFreeRun()
		{
			twoEdge = false;
			oneEdgeON = false;
			oneEdgeOFF = false;
		}
		
		// This will calculate the Conduction Loss
		private double calculateConductionLoss(int startIndex, int stopIndex)
		{
			// Returns Rds(on) times the RMS current squared over the inclusive sample range. Each
			// raw sample becomes a current as raw times scale minus offset. Example: currents of 2
			// and 4 give a mean square of (4+16)/2 = 10, so with 0.05 the loss is 0.5. stopIndex
			// must not be below startIndex, or the divisor is zero or negative.
			double aCurWfmScale = aCurWfm.VerticalScale;
			double aCurWfmOffSet = aCurWfm.VerticalOffset;
			
			double result = 0.0, aRms = 0.0, rdsOn = SLrdsOnValue, vData = 0.0;
			for (int i = startIndex; i <= stopIndex; i++)
			{
				vData = aCurWfm.data[i] * aCurWfmScale - aCurWfmOffSet;
				result += (vData * vData);
			}
			// The square root and the squaring that follows cancel, so the result is Rds(on) times
			// the mean square; the count adds one because both ends of the range are included.
			result = System.Math.Sqrt((result) / (stopIndex - startIndex + 1));
			aRms = result;
			return rdsOn * aRms * aRms;
		}
		private double calculateConductionLossUsingVceSAT(int stIndex, int spIndex)
		{
			// Returns average current times SLvceValue over the range. calculateAvg leaves a
			// raw-code average in AvgData, which is converted to a current here; e.g. an average
			// of 3 with a Vce of 1.2 gives 3.6.
			double lossVal = 0.0;
			mathCalc.calculateAvg(aCurWfm, stIndex, spIndex);
			lossVal = (mathCalc.AvgData * aCurWfm.VerticalScale - aCurWfm.VerticalOffset) * SLvceValue;
			return lossVal;
		}
		
		/// <summary>
		/// Turns the transition index pairs into energies and losses. Each transition energy is
		/// areaCalculation's integral of voltage times current between a start and a stop index,
		/// and each loss divides energy by elapsed time, an index span times HorizontalScale. The
		/// branch depends on the edge count: exactly two, three with more OFF than ON cycles, one,
		/// or the multi-cycle case. It must run after findStartStopFromONtoONandOFFtoOFF has filled
		/// the arrays.
		/// </summary>
		protected internal virtual void  calculateEnergyTonToff()
		{
			int index = - 1;
			double maxEdgetonLevel = 0, minEdgetonLevel = 0;
			
			double tOFFEnergy = 0, energyLossInResistance = 0;
			
			int tempStartIndexON = 0;
			int tempStopIndexON = 0;
			int tempStartIndexOFF = 0;
			int tempStopIndexOFF = 0;
			double tempStartIndexOffArea = 0;
			double energyTemp = 0.0;
			bool conductionLossApplicableOrNot = true;
			double constantResult = 0.0, constantSum = 0.0, constant = 0.0;
			
			// Conduction loss starts enabled only when a user Rds(on) value is enabled; otherwise
			// it is off, and a voltage scale above 10 also reports a warning on the first run. The
			// two-edge branch below turns it back on.
			if (SLrdsOnValueEnabled != true)
			{
				if (voltsPerDiv > 10)
				{
					if (isFirstTime)
					{
						ErrorNotifier.Notifier.reportWarning(482);
					}
					conductionLossApplicableOrNot = false;
				}
				else
				{
					conductionLossApplicableOrNot = false;
				}
			}
			else
			{
				conductionLossApplicableOrNot = true;
			}
            // Exactly two edges give one turn-on and one turn-off but no full period, so only
            // transition energies are reported: min, max and average each equal the single energy,
            // and losses and totals are zero. twoEdge selects the matching layout in
            // formatresults.
            if (numberOfedges == 2)
            {
                // This will validate whether the left over part contains the next ON or OFF period.
                bool nextSwitchONorOFF = validateNextSwitchONorOFF();
                twoEdge = true;
                
                conductionLossApplicableOrNot = true;
                tONLoss = 0;
                tOFFLoss = 0;
                totalLoss = 0;
                maxtOFFEnergy = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexOFFarray[0], stopIndexOFFarray[0]);
                mintOFFEnergy = maxtOFFEnergy;
                maxtONEnergy = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexONarray[0], stopIndexONarray[0]);
                mintONEnergy = maxtONEnergy;
                totalEnergy = 0;
                averageTONEnergy = maxtONEnergy;
                averageTOFFEnergy = maxtOFFEnergy;
                
                minTonLoss = 0;
                maxTonLoss = 0;
                minToffLoss = 0;
                maxToffLoss = 0;
            }
            else if (numberOfedges == 3 && (integeralofCyclesOFF > integeralofCyclesON))
            {
                // Three edges with two OFF cycles and one ON, e.g. a rising switch-voltage edge
                // first giving OFF, ON, OFF. The period runs from the first OFF start to the OFF
                // start at cyclesOFF, and every loss here divides by that span.
                maxtONEnergy = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexONarray[0], stopIndexONarray[0]);
                maxtOFFEnergy = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexOFFarray[0], stopIndexOFFarray[0]);
                mintONEnergy = maxtONEnergy;
                mintOFFEnergy = maxtOFFEnergy;
                // The single ON energy serves as the sum, the average and the basis of tONLoss.
                double localIndexVal = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexONarray[0], stopIndexONarray[0]);
                energyTemp = localIndexVal;
                double temp = 0.0;
                double tempAreaOff = 0.0;
                constantSum = localIndexVal;
                
                // Sums all OFF energies and tracks their extremes; the loop covers
                // integeralofCyclesOFF entries, two when there are three edges.
                for (int i = 0; i < integeralofCyclesOFF; i++)
                {
                    temp = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexOFFarray[i], stopIndexOFFarray[i]);
                    if (temp > maxtOFFEnergy)
                        maxtOFFEnergy = temp;
                    if (temp < mintOFFEnergy)
                        mintOFFEnergy = temp;
                    tOFFEnergy += temp;
                }
                
                tempAreaOff = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexOFFarray[0], stopIndexOFFarray[0]);
                // Period in seconds from a sample count, e.g. OFF starts at 100 and 1100 with 1e-8
                // s per sample give 1e-5 s; an ON energy of 2e-6 J then gives a tONLoss of 0.2 W.
                // tOFFLoss uses only the first OFF energy.
                tempStartIndexOffArea = (startIndexOFFarray[cyclesOFF] - startIndexOFFarray[0]) * aVolWfm.HorizontalScale;

                // The conduction window spans that period, from the first OFF start in
                // tempStartIndexOFF to the OFF start at cyclesOFF in tempStartIndexON.
                tempStartIndexON = startIndexOFFarray[cyclesOFF];
                tempStartIndexOFF = startIndexOFFarray[0];
                tONLoss = energyTemp / tempStartIndexOffArea;
                tOFFLoss = tempAreaOff / tempStartIndexOffArea;
                // With conduction loss the total is conduction plus both switching losses; without
                // it, the total is the voltage-times-current integral over the whole period
                // divided by its length, which already contains the transitions.
                if (conductionLossApplicableOrNot == true)
                {
                    if (SLdeviceType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_MOSFET))
                        energyLossInResistance = calculateConductionLoss(tempStartIndexOFF, tempStartIndexON);
                    else
                        energyLossInResistance = calculateConductionLossUsingVceSAT(tempStartIndexOFF, tempStartIndexON);
                    energyTemp = energyLossInResistance * tempStartIndexOffArea;
                    totalLoss = energyLossInResistance + tONLoss + tOFFLoss;
                }
                else
                {
                    totalLoss = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, tempStartIndexOFF, tempStartIndexON) / tempStartIndexOffArea;
                }
                // Total energy is the total loss over one period, e.g. 0.5 W times 1e-5 s gives
                // 5e-6 J.
                totalEnergy = totalLoss * tempStartIndexOffArea;
                if (mintONEnergy < 0)
                    mintONEnergy = 0;
                if (mintOFFEnergy < 0)
                    mintOFFEnergy = 0;
                averageTONEnergy = localIndexVal;
                averageTOFFEnergy = tOFFEnergy / integeralofCyclesOFF;
                minTonLoss = tONLoss;
                maxTonLoss = tONLoss;
                minToffLoss = tOFFLoss;
                maxToffLoss = tOFFLoss;
                // Consistency checks only: a total below the sum of its parts reports a warning on
                // the first run, and the computed results are kept.
                if (totalLoss < tONLoss + tOFFLoss)
                {
                    if (isFirstTime)
                        ErrorNotifier.Notifier.reportWarning(494);
                }
                else if (totalEnergy < averageTONEnergy + averageTOFFEnergy)
                {
                    if (isFirstTime)
                        ErrorNotifier.Notifier.reportWarning(494);
                }
                
                
                bool ONTemp = false;
                bool OFFTemp = false;
                if (mintONEnergy >= 0 && maxtONEnergy > 0 && averageTONEnergy > 0)
                {
                    if (minTonLoss == 0 && maxTonLoss == 0 && tONLoss == 0)
                    {
                        ONTemp = true;
                    }
                }
                if (mintOFFEnergy >= 0 && maxtOFFEnergy > 0 && averageTOFFEnergy > 0)
                {
                    if (minToffLoss == 0 && maxToffLoss == 0 && tOFFLoss == 0)
                    {
                        OFFTemp = true;
                    }
                }
            }
            else if (numberOfedges == 1)
            {
                // The startArea zero means its ON Period.
                if (startTimeON == 0)
                {
                    oneEdgeON = true;
                    tONLoss = 0;
                    tOFFLoss = 0;
                    totalLoss = 0;
                    
                    // In the Switch ON case the Switching loss min and max will be the same as it has only one cycle
                    maxtOFFEnergy = 0;
                    mintOFFEnergy = 0;
                    maxtONEnergy = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexONarray[0], stopIndexONarray[0]);
                    mintONEnergy = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexONarray[0], stopIndexONarray[0]);
                    averageTONEnergy = maxtONEnergy;
                    totalEnergy = 0;
                    minTonLoss = 0;
                    maxTonLoss = 0;
                    minToffLoss = 0;
                    maxToffLoss = 0;
                    
                }
                else if (startTimeOFF == 0)
                {
                    oneEdgeOFF = true;
                    tONLoss = 0;
                    tOFFLoss = 0;
                    totalLoss = 0;
                    maxtOFFEnergy = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexOFFarray[0], stopIndexOFFarray[0]);
                    mintOFFEnergy = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexOFFarray[0], stopIndexOFFarray[0]);
                    maxtONEnergy = 0;
                    mintONEnergy = 0;
                    totalEnergy = 0;
                    averageTOFFEnergy = maxtOFFEnergy;
                    minTonLoss = 0;
                    maxTonLoss = 0;
                    minToffLoss = 0;
                    maxToffLoss = 0;
                }
            }
            else
            {
                // Multi-cycle case: four or more edges, or three where ON cycles are not fewer
                // than OFF. cyclesONOFF takes cyclesON in both comparisons, so sums and spans
                // cover the ON cycles the search stored.
                bool totalcyclesNonZero = false;
                if (cyclesON > cyclesOFF || cyclesON == cyclesOFF)
                {
                    cyclesONOFF = cyclesON;
                }
                else if (cyclesOFF > cyclesON)
                {
                    cyclesONOFF = cyclesON;
                }
                
                // A cyclesON of at least 1 means the ON search stored at least two cycles, which
                // is enough for one full period between ON starts.
                if (cyclesON >= 1)
                {
                    totalcyclesNonZero = true;
                }
                
                
                // For SignalCondition Wfm Waveform Need to do some setting for the points.
                
                if (SLsignalConditionEnabled)
                {
                    if (startTimeOFF == 0)
                    {
                        index = 1;
                    }
                    else if (startTimeON == 0)
                    {
                        index = 0;
                    }
                }
                // Starting bounds; when a full period exists they are replaced below by the first
                // ON start and the ON start at cyclesONOFF.
                tempStopIndexON = stopIndexONarray[cyclesONOFF];
                if (startTimeON == 0)
                {
                    tempStartIndexOFF = startIndexONarray[0];
                }
                else
                {
                    tempStartIndexOFF = startIndexONarray[1];
                }
                // tempStopIndexOFF holds a cycle count here, not an index: it gates the averaging
                // path below and divides total energy to give a value per cycle.
                if ((numberOfedges > 1) && totalcyclesNonZero == true)
                {
                    tempStopIndexOFF = cyclesONOFF;
                }
                
                // With signal conditioning on, current samples in the array that aCurWfm.getData()
                // returns are set to the zero code between each OFF stop and the next ON start,
                // before any energy below is integrated.
                if (SLsignalConditionEnabled)
                    makeZeroAfterSwitchingOFF(stopIndexOFFarray, startIndexONarray, cyclesON, cyclesOFF, cursor2, index, aCurWfm);
                
                // Conduction loss covers cyclesONOFF whole periods, from the first ON start to the
                // ON start cyclesONOFF cycles later, using Rds(on) for a MOSFET and Vce(sat) for
                // other device types.
                if (tempStopIndexOFF >= 1 && conductionLossApplicableOrNot == true)
                {
                    tempStopIndexON = startIndexONarray[cyclesONOFF];
                    tempStartIndexOFF = startIndexONarray[0];
                    
                    if (SLdeviceType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_MOSFET))
                        energyLossInResistance = calculateConductionLoss(tempStartIndexOFF, tempStopIndexON);
                    else
                        energyLossInResistance = calculateConductionLossUsingVceSAT(tempStartIndexOFF, tempStopIndexON);
                }
                // Extremes start from cycle 0; the four loss fields hold energies for a moment and
                // are replaced with losses further down when a full period exists.
                maxtONEnergy = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexONarray[0], stopIndexONarray[0]);
                maxtOFFEnergy = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexOFFarray[0], stopIndexOFFarray[0]);
                mintONEnergy = maxtONEnergy;
                mintOFFEnergy = maxtOFFEnergy;
                minTonLoss = maxtONEnergy;
                maxTonLoss = maxtONEnergy;
                minToffLoss = maxtOFFEnergy;
                maxToffLoss = maxtOFFEnergy;
                
                if (tempStopIndexOFF >= 1)
                {
                    // Only positive energies can become a new min or max, but every energy,
                    // negative ones included, enters the sum used for the average and the loss.
                    for (int i = 0; i < cyclesONOFF; i++)
                    {
                        constant = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexONarray[i], stopIndexONarray[i]);
                        if (constant > 0)
                        {
                            if (constant > maxtONEnergy)
                            {
                                maxtONEnergy = constant;
                            }
                            if (constant < mintONEnergy)
                            {
                                mintONEnergy = constant;
                            }
                        }
                        constantSum += constant;
                    }
                    for (int i = 0; i < cyclesONOFF; i++)
                    {
                        constantResult = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexOFFarray[i], stopIndexOFFarray[i]);
                        if (constantResult > 0)
                        {
                            if (constantResult > maxtOFFEnergy)
                            {
                                maxtOFFEnergy = constantResult;
                            }
                            if (constantResult < mintOFFEnergy)
                            {
                                mintOFFEnergy = constantResult;
                            }
                        }
                        tOFFEnergy += constantResult;
                    }
                }
                else
                {
                    // Without a full period only the first ON and OFF energies are taken, and the
                    // loss and average block below is skipped.
                    constantSum = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexONarray[0], stopIndexONarray[0]);
                    tOFFEnergy = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, startIndexOFFarray[0], stopIndexOFFarray[0]);
                }
                if (tempStopIndexOFF >= 1)
                {
                    // Elapsed time of cyclesONOFF periods, e.g. ON starts at 0 and 3000 with 1e-8
                    // s per sample give 3e-5 s; ON energies summing to 6e-6 J then give a tONLoss
                    // of 0.2 W.
                    tempStartIndexOffArea = (startIndexONarray[cyclesONOFF] - startIndexONarray[0]) * aVolWfm.HorizontalScale;
                    tONLoss = constantSum / tempStartIndexOffArea;
                    tOFFLoss = tOFFEnergy / tempStartIndexOffArea;
                    // Each extreme loss scales one transition energy by integeralofCyclesON minus
                    // one cycles over the same time, the loss if every cycle matched that energy;
                    // e.g. 1.5e-6 J times 3 over 3e-5 s gives 0.15 W.
                    minTonLoss = mintONEnergy * (integeralofCyclesON - 1) / tempStartIndexOffArea;
                    maxTonLoss = maxtONEnergy * (integeralofCyclesON - 1) / tempStartIndexOffArea;
                    minToffLoss = mintOFFEnergy * (integeralofCyclesON - 1) / tempStartIndexOffArea;
                    maxToffLoss = maxtOFFEnergy * (integeralofCyclesON - 1) / tempStartIndexOffArea;
                    constant = 0;
                    // The swaps keep each min no larger than its max when the scale factor or the
                    // span is negative.
                    if (minTonLoss > maxTonLoss)
                    {
                        constant = maxTonLoss;
                        maxTonLoss = minTonLoss;
                        minTonLoss = constant;
                        constant = 0;
                    }
                    if (minToffLoss > maxToffLoss)
                    {
                        constant = maxToffLoss;
                        maxToffLoss = minToffLoss;
                        minToffLoss = constant;
                        constant = 0;
                    }
                    tempStopIndexON = startIndexONarray[cyclesONOFF];
                    tempStartIndexOFF = startIndexONarray[0];
                    // Negative values are clamped to zero so no negative energy or loss is shown.
                    if (mintONEnergy < 0)
                        mintONEnergy = 0;
                    if (mintOFFEnergy < 0)
                        mintOFFEnergy = 0;
                    if (maxtONEnergy < 0)
                        maxtONEnergy = 0;
                    if (maxtOFFEnergy < 0)
                        maxtOFFEnergy = 0;
                    if (minTonLoss < 0)
                        minTonLoss = 0;
                    if (minToffLoss < 0)
                        minToffLoss = 0;
                    if (maxTonLoss < 0)
                        maxTonLoss = 0;
                    if (maxToffLoss < 0)
                        maxToffLoss = 0;
                    // Averages divide by integeralofCyclesON minus one, the same cycle count used
                    // for the extreme losses above.
                    averageTONEnergy = constantSum / (integeralofCyclesON - 1);
                    averageTOFFEnergy = tOFFEnergy / (integeralofCyclesON - 1);
                    if (averageTONEnergy < 0)
                        averageTONEnergy = 0;
                    if (averageTOFFEnergy < 0)
                        averageTOFFEnergy = 0;
                    // With conduction: conduction energy is conduction power times the span, total
                    // loss sums the three powers, and total energy is all energies over
                    // tempStopIndexOFF cycles. Without it: the voltage-times-current integral over
                    // the span gives average power, and energy per cycle is that power times the
                    // span over the cycle count.
                    if (conductionLossApplicableOrNot == true)
                    {
                        energyTemp = energyLossInResistance * tempStartIndexOffArea;
                        totalLoss = energyLossInResistance + tONLoss + tOFFLoss;
                        totalEnergy = (constantSum + tOFFEnergy + energyTemp) / tempStopIndexOFF;
                    }
                    else
                    {
                        totalLoss = areaCalculation.calculateAreaofResultantWfm(aVolWfm, aCurWfm, tempStartIndexOFF, tempStopIndexON) / tempStartIndexOffArea;
                        totalEnergy = totalLoss * tempStartIndexOffArea / tempStopIndexOFF;
                    }
                    if (tONLoss < 0)
                        tONLoss = 0;
                    if (tOFFLoss < 0)
                        tOFFLoss = 0;
                    // Warnings on the first run when the total loss is below the sum of its
                    // switching parts or the total energy is below the two average energies.
                    if (totalLoss < tONLoss + tOFFLoss)
                    {
                        if (isFirstTime)
                            ErrorNotifier.Notifier.reportWarning(494);
                    }
                    else if (totalEnergy < averageTONEnergy + averageTOFFEnergy)
                    {
                        if (isFirstTime)
                            ErrorNotifier.Notifier.reportWarning(494);
                    }
                    
                    // ONTemp and OFFTemp flag energy that is present while all matching losses are
                    // zero; either one, or a span that is not positive, reports a warning on the
                    // first run.
                    bool ONTemp = false;
                    bool OFFTemp = false;
                    if (mintONEnergy >= 0 && maxtONEnergy > 0 && averageTONEnergy > 0)
                    {
                        if (minTonLoss == 0 && maxTonLoss == 0 && tONLoss == 0)
                        {
                            ONTemp = true;
                        }
                    }
                    if (mintOFFEnergy >= 0 && maxtOFFEnergy > 0 && averageTOFFEnergy > 0)
                    {
                        if (minToffLoss == 0 && maxToffLoss == 0 && tOFFLoss == 0)
                        {
                            OFFTemp = true;
                        }
                    }
                    
                    if (tempStartIndexOffArea <= 0 || ONTemp || OFFTemp)
                    {
                        
                        if (isFirstTime)
                            ErrorNotifier.Notifier.reportWarning(491);
                    }
                }
                
            }
            
            // Writes the ON and OFF energy sums and two level locals to standard output on each
            // call.
            Console.Out.WriteLine(constantSum);
            Console.Out.WriteLine(tOFFEnergy);
            Console.Out.WriteLine(maxEdgetonLevel);
            Console.Out.WriteLine(minEdgetonLevel);
        }
        /// <summary>
        /// Negates every raw sample of aCurWfm, which holds the gate source when execute calls
        /// this, and negates its offset. Since value = raw·scale − offset, the physical signal
        /// flips exactly: raw 100, scale 0.01, offset 0.2 reads 0.8 before and -0.8 after. The loop
        /// length comes from aVolWfm, so aCurWfm needs at least that many samples; in the default
        /// unchecked context raw -32768 stays -32768.
        /// </summary>
        protected internal virtual void forPchannelInvertGateVoltage()
        {
            for (int i = 0; i < aVolWfm.Length; i++)
            {
                aCurWfm.data[i] = (short) (- aCurWfm.data[i]);
            }
            double tempOffSet = 0;
            tempOffSet = aCurWfm.VerticalOffset;
            aCurWfm.VerticalOffset = -tempOffSet;
        }
        /// <summary>
        /// Same inversion for both voltage and current; execute calls it when the switch signals
        /// are the edge source and again after each re-import in P-channel mode, so the data the
        /// energy steps see are always inverted.
        /// </summary>
        protected internal virtual void forPchannelInvertSwitchVoltageAndSwitchCurrent()
        {
            for (int i = 0; i < aVolWfm.Length; i++)
            {
                aVolWfm.data[i] = (short) (- aVolWfm.data[i]);
                aCurWfm.data[i] = (short) (- aCurWfm.data[i]);
            }
            double tempOffSet = 0;
            tempOffSet = aVolWfm.VerticalOffset;
            aVolWfm.VerticalOffset = -tempOffSet;
            tempOffSet = aCurWfm.VerticalOffset;
            aCurWfm.VerticalOffset = -tempOffSet;
        }
        /// <summary>
        /// Per-cycle P-channel levels with PFC. Absolute mode uses the fixed levels. Percentage
        /// mode takes the waveform minimum over [stIndex, spIndex] and adds that percentage of it
        /// to the record minimum, e.g. a range minimum of 50 at 10 % adds 5 to a record minimum of
        /// 2, giving 7.
        /// </summary>
        private void  calculateMinandPk2pkforEachCycleforPFC(int stIndex, int spIndex)
        {
            double tenPer = 0, local = 0;
            if (SLVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_ABSOLUTE))
            {
                lowLevelCur = SLabsoluteILevel;
                lowLevelVol = SLabsoluteVLevel;
            }
            else
            {
                local = mathCalc.calculateMin(aVolWfm, stIndex, spIndex);
                tenPer = (SLpercentageVLevel / 100) * local;
                lowLevelVol = minScopeSwitchVoltagePchannel + tenPer;
                
                local = mathCalc.calculateMin(aCurWfm, stIndex, spIndex);
                tenPer = (SLpercentageILevel / 100) * local;
                lowLevelCur = minScopeSwitchCurrentPchannel + tenPer;
            }
        }
        /// <summary>
        /// Runs right after mavFilter, which wrote the filtered current into aVolWfm using the
        /// current's scale and offset; that is why the scans read aVolWfm.data with aCurWfm's
        /// scale. For each ON cycle it stores in filteredCurrentIndex the first sample in a window
        /// around the ON edge where the filtered current reaches the threshold.
        /// </summary>
        protected internal virtual void  calculateTenLevelIndexOnFilteredCur()
        {
            bool firstMetIndex = false;
            if (startTimeON == 0)
                firstMetIndex = true;
            double vigLevel = 0, currentSignalLevelPerc = 0;
            // Percentage mode starts from a fraction of maxScopeSwitchCurrent and keeps that
            // fraction for the per-cycle levels below; absolute mode uses SLabsoluteILevel for
            // every cycle.
            if (SLVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE))
            {
                // Percentages of 10 or less are replaced by a fixed 10 % of the maximum current.
                // Later per-cycle levels then use the factor 0.1, or the chosen fraction above 10.
                if (SLpercentageILevel > 10)
                {
                    vigLevel = maxScopeSwitchCurrent * (SLpercentageILevel / 100.0);
                    currentSignalLevelPerc = SLpercentageILevel / 100.0;
                }
                else
                {
                    vigLevel = maxScopeSwitchCurrent * 0.1;
                    currentSignalLevelPerc = 0.1;
                }
            }
            else
            {
                vigLevel = SLabsoluteILevel;
            }
            int marker = 0;
            double wfmScale = aCurWfm.VerticalScale;
            double wfmOffSet = aCurWfm.VerticalOffset;
            int startIndex = 0, stopIndex = 0;
            int localEdge = 0, localCount = 0;
            int i;
            // Two edges: when the ON edge is second the window runs from halfway between the edges
            // to cursor2, and when it is first from cursor1 to halfway; e.g. edges at 400 and 1000
            // with ON second start at 1000 − 600/2 = 700.
            if (numberOfedges == 2)
            {
                if (startTimeON == 1)
                {
                    startIndex = (edgeIndexBuf[startTimeON] - (edgeIndexBuf[startTimeON] - edgeIndexBuf[startTimeON - 1]) / 2);
                    stopIndex = cursor2;
                }
                else if (startTimeON == 0)
                {
                    startIndex = cursor1;
                    stopIndex = (edgeIndexBuf[startTimeON] + (edgeIndexBuf[startTimeON + 1] - edgeIndexBuf[startTimeON]) / 2);
                }
                for (i = startIndex; i < stopIndex; i++)
                {
                    if ((aVolWfm.data[i] * wfmScale - wfmOffSet) >= vigLevel)
                    {
                        filteredCurrentIndex[0] = i;
                        break;
                    }
                }
            }
            else if (numberOfedges == 1)
            {
                // One edge: both cases scan the whole cursor span.
                if (startTimeON == 1)
                {
                    startIndex = (cursor1);
                    stopIndex = (cursor2);
                }
                else if (startTimeON == 0)
                {
                    startIndex = (cursor1);
                    stopIndex = (cursor2);
                }
                for (i = startIndex; i < stopIndex; i++)
                {
                    if ((aVolWfm.data[i] * wfmScale - wfmOffSet) >= vigLevel)
                    {
                        filteredCurrentIndex[0] = i;
                        break;
                    }
                }
            }
            else
            {
                // Three or more edges: the first window runs from cursor1, or from halfway back to
                // the previous edge, up to halfway to the next edge.
                if (startTimeON == 0)
                {
                    startIndex = cursor1;
                    if (numberOfedges == 1)
                    {
                        stopIndex = cursor2;
                    }
                    else
                    {
                        stopIndex = (edgeIndexBuf[startTimeON] + (edgeIndexBuf[startTimeON + 1] - edgeIndexBuf[startTimeON]) / 2);
                    }
                }
                else
                {
                    startIndex = (edgeIndexBuf[startTimeON] - (edgeIndexBuf[startTimeON] - edgeIndexBuf[startTimeON - 1]) / 2);
                    stopIndex = (edgeIndexBuf[startTimeON] + (edgeIndexBuf[startTimeON + 1] - edgeIndexBuf[startTimeON]) / 2);
                }
                localEdge = startTimeOFF;
                for (int j = 0; j < integeralofCyclesON; j++)
                {
                    // In percentage mode the level is recomputed each cycle as the fraction of the
                    // current maximum over one period, from this edge to the one two later. The
                    // first cycle with ON first uses the ON edge; later cycles step localEdge,
                    // which starts at startTimeOFF, by two; near the last edges, or when the
                    // period end index is 0, the earlier level is kept.
                    if (SLVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE))
                    {
                        double localVig = 0;
                        int tempi = 0, tempj = 0;
                        double tempknt = vigLevel;
                        if (firstMetIndex)
                        {
                            tempi = edgeIndexBuf[startTimeON];
                            tempj = edgeIndexBuf[startTimeON + 2];
                            localVig = mathCalc.calculateMax(aCurWfm, tempi, tempj);
                            vigLevel = localVig * currentSignalLevelPerc;
                        }
                        if (!firstMetIndex)
                        {
                            if (localEdge + 2 > numberOfedges - 1)
                            {
                                vigLevel = tempknt;
                            }
                            else if (localEdge - 2 < numberOfedges)
                            {
                                tempi = edgeIndexBuf[localEdge];
                                tempj = edgeIndexBuf[localEdge + 2];
                                localVig = mathCalc.calculateMax(aCurWfm, tempi, tempj);
                                if (tempj == 0)
                                {
                                    vigLevel = tempknt;
                                }
                                else
                                {
                                    vigLevel = localVig * currentSignalLevelPerc;
                                }
                            }
                            else
                            {
                                tempj = edgeIndexBuf[localEdge];
                                tempi = edgeIndexBuf[localEdge - 2];
                                localVig = mathCalc.calculateMax(aCurWfm, tempi, tempj);
                                if (tempj == 0)
                                {
                                    vigLevel = tempknt;
                                }
                                else
                                {
                                    vigLevel = localVig * currentSignalLevelPerc;
                                }
                            }
                            localEdge += 2;
                        }
                    }
                    firstMetIndex = false;
                    for (i = startIndex; i < stopIndex; i++)
                    {
                        if ((aVolWfm.data[i] * wfmScale - wfmOffSet) >= vigLevel)
                        {
                            filteredCurrentIndex[j] = i;
                            break;
                        }
                    }
                    // Next window: ON edges are every second edge, so the start moves back a third
                    // of the gap to the preceding edge and the stop forward half the gap to the
                    // next, or to cursor2 at the end; e.g. edges 1600 and 2000 give a start of
                    // 2000 − 400/3 = 1867 with integer division.
                    localCount += 2;
                    startIndex = (edgeIndexBuf[startTimeON + localCount] - (edgeIndexBuf[startTimeON + localCount] - edgeIndexBuf[startTimeON + localCount - 1]) / 3);
                    if ((1 + startTimeON + localCount) < numberOfedges)
                        stopIndex = (edgeIndexBuf[startTimeON + localCount] + (edgeIndexBuf[1 + startTimeON + localCount] - edgeIndexBuf[startTimeON + localCount]) / 2);
                    else
                        stopIndex = cursor2;
                }
            }
        }
        /// <summary>
        /// Reads the minimum and peak-to-peak of the voltage and current sources, and of the gate
        /// source when gate voltage is enabled, from the scope's immediate measurement, pausing
        /// 5,000,000 ticks (half a second) before each. Each read sets the source, then the type,
        /// then takes the value; any failure becomes PWRException E489 and the original exception
        /// is dropped.
        /// </summary>
        protected internal virtual void  calculationOfLevelsForPchannel()
        {
            Exception ex;
            try
            {
                System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 5000000));
                measProxy.ImmediateSource1 = VoltageSource;
                measProxy.ImmediateType = "MINIMUM";
                minScopeSwitchVoltagePchannel = measProxy.ImmediateValue;
            }
            catch (System.Exception exc)
            {
                ex = exc;
                throw new PWRException("E489");
            }
            try
            {
                System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 5000000));
                measProxy.ImmediateSource1 = VoltageSource;
                measProxy.ImmediateType = "PK2PK";
                pk2pkScopeSwitchVoltagePchannel = measProxy.ImmediateValue;
            }
            catch (System.Exception exc)
            {
                ex = exc;
                throw new PWRException("E489");
            }
            
            try
            {
                System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 5000000));
                measProxy.ImmediateSource1 = CurrentSource;
                measProxy.ImmediateType = "MINIMUM";
                minScopeSwitchCurrentPchannel = measProxy.ImmediateValue;
            }
            catch (System.Exception exc)
            {
                ex = exc;
                throw new PWRException("E489");
            }
            try
            {
                System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 5000000));
                measProxy.ImmediateSource1 = CurrentSource;
                measProxy.ImmediateType = "PK2PK";
                pk2pkScopeSwitchCurrentPchannel = measProxy.ImmediateValue;
            }
            catch (System.Exception exc)
            {
                ex = exc;
                throw new PWRException("E489");
            }
            if (SLgateVoltageEnabled)
            {
                try
                {
                    System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 5000000));
                    measProxy.ImmediateSource1 = SLedgeSource;
                    measProxy.ImmediateType = "MINIMUM";
                    minScopeGateVoltagePchannel = measProxy.ImmediateValue;
                }
                catch (System.Exception exc)
                {
                    ex = exc;
                    throw new PWRException("E489");
                }
                try
                {
                    System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 5000000));
                    measProxy.ImmediateSource1 = SLedgeSource;
                    measProxy.ImmediateType = "PK2PK";
                    pk2pkScopeGateVoltagePchannel = measProxy.ImmediateValue;
                }
                catch (System.Exception exc)
                {
                    ex = exc;
                    throw new PWRException("E489");
                }
            }
        }
        private void  checkForedgeLevelLessThanILevel(int stIndex, int stopIndex, int edgeIndex, double maxValue, StaticAllocatedShortWaveform aWfm)
        {
            double minusValue = 0.0;
            if (SLVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE))
            {
                minusValue = 100.0 * ((aWfm.data[edgeIndex] * aWfm.VerticalScale) - aWfm.VerticalOffset) / maxValue;
                if (minusValue < SLpercentageILevel)
                    throw new PWRException("E486");
            }
            else
            {
                minusValue = (aWfm.data[edgeIndex] * aWfm.VerticalScale) - aWfm.VerticalOffset;
                if (minusValue < SLabsoluteILevel)
                    throw new PWRException("E486");
            }
        }
        /// <summary>
        /// Voltage version, throwing E485. execute calls it on the gate waveform at the first ON
        /// edge, so the gate there must reach the V level.
        /// </summary>
        protected internal virtual void  checkForedgeLevelLessThanVLevel(int stIndex, int stopIndex, int edgeIndex, double maxValue, StaticAllocatedShortWaveform aWfm)
        {
            double minusValue = 0.0;
            if (SLVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE))
            {
                minusValue = 100.0 * ((aWfm.data[edgeIndex] * aWfm.VerticalScale) - aWfm.VerticalOffset) / maxValue;
                if (minusValue < SLpercentageVLevel)
                {
                    throw new PWRException("E485");
                }
            }
            else
            {
                minusValue = (aWfm.data[edgeIndex] * aWfm.VerticalScale) - aWfm.VerticalOffset;
                if (minusValue < SLabsoluteVLevel)
                {
                    throw new PWRException("E485");
                }
            }
        }
        /// <summary>
        /// Throws E487 when the waveform at the given edge is above 80 % of maxValue; execute
        /// checks the gate at the first OFF edge, e.g. 9 against a maximum of 10 is 90 and fails.
        /// </summary>
        protected internal virtual void  checkForGateEdgeLevelLessThanEightyPercentLevel(int stIndex, int stopIndex, int edgeIndex, double maxValue, StaticAllocatedShortWaveform aWfm)
        {
            double minusValue = 100.0 * ((aWfm.data[edgeIndex] * aWfm.VerticalScale) - aWfm.VerticalOffset) / maxValue;
            if (minusValue > 80)
                throw new PWRException("E487");
        }
        /// <summary>
        /// Throws E488 unless the percentage ref level plus and minus half the hysteresis stays
        /// within 0 to 100; e.g. ref 50 with hysteresis 20 gives 60 and 40 and passes, while ref 95
        /// gives 105 and fails. It reads the percentage fields whatever the edge level type.
        /// </summary>
        protected internal virtual void  checkForRefPlusHysby2isLessThanPk2Pk()
        {
            double plus = SLpercentageRefLevel + (SLpercentageHystLevel / 2);
            double minus = SLpercentageRefLevel - (SLpercentageHystLevel / 2);
            if ((plus > 100) || minus < 0)
            {
                throw new PWRException("E488");
            }
        }
        
        /// <summary>
        /// P-channel levels from the whole record: absolute mode uses the fixed levels; percentage
        /// mode adds the percentage of peak-to-peak to the minimum, e.g. a minimum of −50 and
        /// peak-to-peak of 60 at 10 % give −44.
        /// </summary>
        private void  convertLevelsForPChannel()
        {
            double TenPer = 0;
            if (SLVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_ABSOLUTE))
            {
                lowLevelCur = SLabsoluteILevel;
                lowLevelVol = SLabsoluteVLevel;
            }
            else
            {
                TenPer = (SLpercentageVLevel / 100) * pk2pkScopeSwitchVoltagePchannel;
                lowLevelVol = minScopeSwitchVoltagePchannel + TenPer;
                
                TenPer = (SLpercentageILevel / 100) * pk2pkScopeSwitchCurrentPchannel;
                lowLevelCur = minScopeSwitchCurrentPchannel + TenPer;
            }
        }
        /// <summary>
        /// N-channel levels: absolute mode uses the fixed levels; percentage mode takes the
        /// percentage of the given maxima, e.g. 10 % of 400 is 40. Callers that need only one level
        /// pass 0 for the other, which makes it 0 in percentage mode.
        /// </summary>
        private void  convertPercentToAbsLevel(double maxSWC, double maxSWV)
        {
            if (SLVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_ABSOLUTE))
            {
                lowLevelCur = SLabsoluteILevel;
                lowLevelVol = SLabsoluteVLevel;
            }
            else
            {
                lowLevelCur = (SLpercentageILevel / 100) * maxSWC;
                lowLevelVol = (SLpercentageVLevel / 100) * maxSWV;
            }
        }
        /// <summary>
        /// Imports the gate source through the cursor range into source two. It places cursors on
        /// the channel, stops acquisition for a reference source, requires the channel on (E111)
        /// and not in preview (E102), confirms on the first run outside stress mode, sets the
        /// range, turns scope gating off, uses vertical-bar cursors and requires a gated length
        /// from 2 to the maximum record length (E493, E104). edgeSourceType must already be set by
        /// setupInit.
        /// </summary>
        private void  cursorBasedImportforGated(System.String channel)
        {
            WaveformChunkingModuleInterface aWMFCMmodule2App = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmChunkModule;
            CommonControl aCommonControlOf2APP = Zalrotor.Scope.Applications.PWR.PWR2App.Application.CommonControl;
            int recordLength = 0;
            aWMFCMmodule2App.invokeCursorforimport(channel);
            if (edgeSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
            {
                aCommonControlOf2APP.stopAcquisitionforReferenceWaveform();
            }
            
            if (!aCommonControlOf2APP.isChannelAvailable(channel))
            {
                throw new PWRException("E111"); // Gate Source Selected Turned Off
            }
            if (!edgeSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
            {
                if (aCommonControlOf2APP.isPreview(channel))
                {
                    throw new PWRException("E102");
                }
            }
            
            if (!Zalrotor.Scope.Applications.PWR.PWR2App.Application.InStressMode)
            {
                if (isFirstTime)
                {
                    ShowCursorConfirmerMessage();
                }
            }
            
            aWMFCMmodule2App.setCursorRangeforWfmImport();
            
            measProxy.GatingState = Constants_Fields.CURSOR_GATING_STATE_OFF;
            anCursorProxy.Function = CAMConstants_Fields.CURSOR_TYPE_VBARS;
            
            aWMFCMmodule2App.CursorGatingRequired = true;
            recordLength = aWMFCMmodule2App.getGatedRecordlength(channel);
            if (recordLength < 2)
            {
                throw new PWRException("E493");
            }
            cursor1 = aWMFCMmodule2App.getGatingStartIndex(channel);
            // cursor2 becomes the last sample of the gated record.
            cursor2 = recordLength - 1;
            cursor1 = 1;
            if (recordLength > Zalrotor.Scope.Applications.PWR.PWR2App.Application.ApplicationInpts.getMaxRecordlength())
            {
                throw new PWRException("E104");
            }
            
            //IMPORT PROCESSING
            Zalrotor.Scope.Applications.PWR.wfm.WfmController imController = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController;
            try
            {
                // Any failure inside the import is reported as E102.
                imController.processTwo(channel, aWMFCMmodule2App.getCURSOR_WFM_IMPORT_START_PERCENTAGE(), aWMFCMmodule2App
                    .getCURSOR_WFM_IMPORT_STOP_PERCENTAGE());
            }
            catch (System.Exception)
            {
                throw new PWRException("E102");
            }
        }
        /// <summary>
        /// Same cursor-based import for voltage into source one and current into source two, with
        /// the availability and preview checks made on the voltage channel. The local
        /// edgeSourceType taken from SourceType hides the field, and the confirmation is shown only
        /// until importedBefore is set.
        /// </summary>
        protected internal virtual void  cursorBasedImportforVoltageandCurrent()
        {
            ScopeProxyRegistry registry = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry;
            WaveformChunkingModuleInterface aWMFCMmodule2App = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmChunkModule;
            CommonInputsConfigInterface commonInterfaceOfAlgo = Zalrotor.Scope.Applications.PWR.PWR2App.Application.DataController.CommonInputsConfigInterface;
            System.String edgeSourceType = SourceType;
            int recordLength = 0;
            System.String gateSourceType = VoltageSource;
            aWMFCMmodule2App.invokeCursorforimport(VoltageSource);
            CommonControl aCommonControlOf2APP = Zalrotor.Scope.Applications.PWR.PWR2App.Application.CommonControl;
            
            if (edgeSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
            {
                aCommonControlOf2APP.stopAcquisitionforReferenceWaveform();
            }
            
            if (!aCommonControlOf2APP.isChannelAvailable(gateSourceType))
            {
                throw new PWRException("E111"); // Gate Source Selected Turned Off
            }
            if (!edgeSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
            {
                if (aCommonControlOf2APP.isPreview(gateSourceType))
                {
                    throw new PWRException("E102");
                }
            }
            
            if (!importedBefore)
            {
                if (!Zalrotor.Scope.Applications.PWR.PWR2App.Application.InStressMode)
                {
                    if (isFirstTime)
                    {
                        ShowCursorConfirmerMessage();
                    }
                }
            }
            
            aWMFCMmodule2App.setCursorRangeforWfmImport();
            
            measProxy.GatingState = Constants_Fields.CURSOR_GATING_STATE_OFF;
            anCursorProxy.Function = CAMConstants_Fields.CURSOR_TYPE_VBARS;
            aWMFCMmodule2App.CursorGatingRequired = true;
            recordLength = aWMFCMmodule2App.getGatedRecordlength(gateSourceType);
            if (recordLength < 2)
            {
                throw new PWRException("E493");
            }
            cursor1 = aWMFCMmodule2App.getGatingStartIndex(gateSourceType);
            cursor2 = recordLength - 1;
            cursor1 = 1;
            if (recordLength > Zalrotor.Scope.Applications.PWR.PWR2App.Application.ApplicationInpts.getMaxRecordlength())
            {
                throw new PWRException("E104");
            }
            
            //IMPORT PROCESSING
            Zalrotor.Scope.Applications.PWR.wfm.WfmController imController = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController;
            try
            {
                imController.processOne(VoltageSource, aWMFCMmodule2App.getCURSOR_WFM_IMPORT_START_PERCENTAGE(), aWMFCMmodule2App
                    .getCURSOR_WFM_IMPORT_STOP_PERCENTAGE());
                imController.processTwo(CurrentSource, aWMFCMmodule2App.getCURSOR_WFM_IMPORT_START_PERCENTAGE(), aWMFCMmodule2App
                    .getCURSOR_WFM_IMPORT_STOP_PERCENTAGE());
            }
            catch (System.Exception)
            {
                throw new PWRException("E102");
            }
        }
        
        /// <summary>
        /// Variant used after the moving-average filter: it repeats the checks and imports voltage
        /// and current again, but shows no confirmation and leaves cursor1 and cursor2 as they
        /// were.
        /// </summary>
        protected internal virtual void  cursorBasedImportforVoltageandCurrentFilter()
        {
            ScopeProxyRegistry registry = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry;
            WaveformChunkingModuleInterface aWMFCMmodule2App = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmChunkModule;
            CommonInputsConfigInterface commonInterfaceOfAlgo = Zalrotor.Scope.Applications.PWR.PWR2App.Application.DataController.CommonInputsConfigInterface;
            System.String edgeSourceType = SourceType;
            CommonControl aCommonControlOf2APP = Zalrotor.Scope.Applications.PWR.PWR2App.Application.CommonControl;
            int recordLength = 0;
            System.String gateSourceType = VoltageSource;
            aWMFCMmodule2App.invokeCursorforimport(VoltageSource);
            if (edgeSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
            {
                aCommonControlOf2APP.stopAcquisitionforReferenceWaveform();
            }
            
            if (!aCommonControlOf2APP.isChannelAvailable(gateSourceType))
            {
                throw new PWRException("E111"); // Gate Source Selected Turned Off
            }
            if (!edgeSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
            {
                if (aCommonControlOf2APP.isPreview(gateSourceType))
                {
                    throw new PWRException("E102");
                }
            }
            
            aWMFCMmodule2App.setCursorRangeforWfmImport();
            
            measProxy.GatingState = Constants_Fields.CURSOR_GATING_STATE_OFF;
            anCursorProxy.Function = CAMConstants_Fields.CURSOR_TYPE_VBARS;
            aWMFCMmodule2App.CursorGatingRequired = true;
            recordLength = aWMFCMmodule2App.getGatedRecordlength(gateSourceType);
            if (recordLength < 2)
            {
                throw new PWRException("E493");
            }
            if (recordLength > Zalrotor.Scope.Applications.PWR.PWR2App.Application.ApplicationInpts.getMaxRecordlength())
            {
                throw new PWRException("E104");
            }
            
            //IMPORT PROCESSING
            Zalrotor.Scope.Applications.PWR.wfm.WfmController imController = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController;
            try
            {
                imController.processOne(VoltageSource, aWMFCMmodule2App.getCURSOR_WFM_IMPORT_START_PERCENTAGE(), aWMFCMmodule2App
                    .getCURSOR_WFM_IMPORT_STOP_PERCENTAGE());
                imController.processTwo(CurrentSource, aWMFCMmodule2App.getCURSOR_WFM_IMPORT_START_PERCENTAGE(), aWMFCMmodule2App
                    .getCURSOR_WFM_IMPORT_STOP_PERCENTAGE());
            }
            catch (System.Exception)
            {
                throw new PWRException("E102");
            }
        }
        /// <summary>
        /// Configures and runs the WAM edge search and leaves numberOfedges, firstEdgeType and
        /// firstPeak set. In gate mode it searches aCurWfm, which then holds the gate, on the
        /// edge-source channel; otherwise it searches the switch voltage on its channel. Both
        /// slopes are searched, and no edges or any failure throws E801.
        /// </summary>
        protected internal virtual void  edgeCalculation()
        {
            System.String edgeSource = CurrentSource;
            System.String voltageSource = VoltageSource;
            System.String edgeLevelType = SLedgeLevelType;
            System.String edgeSourceOfSpecificSLgate = SLedgeSource;
            
            sbyte wamChannelSrc = (sbyte) 0;
            
            numberOfedges = 0;
            firstEdgeType = (sbyte) 0;
            // The loop runs over edgeIndexBuf's length and clears edgeBuf too, so edgeBuf must be
            // at least as long.
            for (int i = 0; i < edgeIndexBuf.Length; i++)
            {
                edgeIndexBuf[i] = 0;
                edgeBuf[i] = 0;
            }
            WAMController.resetAll();
            aResultInterface.resetForChunk();
            if (SLgateVoltageEnabled)
            {
                wamChannelSrc = app.WamController.getWamChannelSourcebyte(edgeSourceOfSpecificSLgate);
                aConstInterface.Waveform = aCurWfm;
                aConstInterface.setChannel(wamChannelSrc);
            }
            else
            {
                wamChannelSrc = app.WamController.getWamChannelSourcebyte(voltageSource);
                aConstInterface.Waveform = aVolWfm;
                aConstInterface.setChannel(wamChannelSrc);
            }
            WfmChunkInfo.getWfmChunkInfo(wamChannelSrc).CarryoverFlag = false;
            // Absolute mode passes level and hysteresis in the waveform's units and tells WAM so;
            // percentage mode passes them as percents.
            if (edgeLevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_ABSOLUTE))
            {
                aConstInterface.isHysteresisInVolt(true);
                aConstInterface.Hysteresis = SLabsoluteHystLevel;
                aConstInterface.setRefLevel(SLabsoluteRefLevel);
            }
            else
            {
                aConstInterface.isHysteresisInVolt(false);
                aConstInterface.Hysteresis = SLpercentageHystLevel;
                aConstInterface.setRefLevel(SLpercentageRefLevel);
            }
            aConstInterface.setEdgeBuffer(edgeBuf);
            aConstInterface.EdgeIndexBuffer = edgeIndexBuf;
            aConstInterface.isEdgeIndexrequired(true);
            
            // This will find the edges according to the Period of the Edge.
            aConstInterface.setSlope((sbyte) 3); // 1-rise 2-fall 3-BothEdge
            try
            {
                WAMController.ExecuteWAMController.executeEdgeFinding();
                firstEdgeType = aResultInterface.FirstEdgeOneType;
                numberOfedges = aResultInterface.NumEdgesInBufferOne;
            }
            catch (System.Exception)
            {
                throw new PWRException("E801");
            }
            if (!(numberOfedges > 0))
            {
                throw new PWRException("E801");
            }

            // A rising first edge sets firstPeak to ON and a falling one to OFF; any other type
            // leaves the previous value.
            if (aResultInterface.FirstEdgeOneType == 1)
            {
                firstPeak = "ON";
            }
            else if (aResultInterface.FirstEdgeOneType == 2)
            {
                firstPeak = "OFF";
            }
        }
        /// <summary>Method for executing the Switching Loss Module</summary>
        public override void  execute()
        {
            // Runs after preExecute has loaded the waveforms. Order: clear the index arrays,
            // invert P-channel data, find edges, set the cursor span, map edges to ON and OFF,
            // filter or gate checks, import switch voltage and current again when those steps
            // replaced them, then find transition bounds and compute energies with the device
            // treated as N-channel.
            Zalrotor.Scope.Applications.PWR.wfm.WfmController wfmController = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController;
            CommonInputsConfigInterface dcInterface = Zalrotor.Scope.Applications.PWR.PWR2App.Application.DataController.CommonInputsConfigInterface;
            WaveformChunkingModuleInterface WMCMmodule = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmChunkModule;
            // A 0-100 % span, the full record, for imports without cursor gating.
            Zalrotor.Scope.Applications.PWR.wfm.WaveformSpan tempForAlgo = new Zalrotor.Scope.Applications.PWR.wfm.WaveformSpan();
            tempForAlgo.StartPercent = 0;
            tempForAlgo.StopPercent = 100;
            System.String aCaller = dcInterface.CommonConfigSourceType;
            
            // Variable Fetching
            bool powerfactorEnabled = SLpowerFactorCorrectionEnabled;
            bool cgEnabled = SLcursorGatingEnabled;
            System.String powerfactortypekey = SLpowerFactorType;
            System.String edgeSourceType_Display = SLedgeSource;
            bool gatingpresentOrNot = SLgateVoltageEnabled;
            
            // Reset All the Buffers
            resetBuffers();
            
            if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_PCHANNEL)
            {
                if (SLgateVoltageEnabled)
                    forPchannelInvertGateVoltage();
                else
                {
                    forPchannelInvertSwitchVoltageAndSwitchCurrent();
                }
            }
            
            
            
            edgeCalculation();
            
            // The first two edges must be more than two samples apart, e.g. edges at 500 and 502
            // throw E801.
            if (numberOfedges > 1)
            {
                if (!(edgeIndexBuf[1] - edgeIndexBuf[0] > 2))
                    throw new PWRException("E801");
            }
            
            // With exactly two edges under cursor gating, the peaks used for percentage levels
            // come from the cursor window instead of preExecute's scope measurement.
            if (numberOfedges == 2)
            {
                if (SLcursorGatingEnabled)
                {
                    maxScopeSwitchCurrent = mathCalc.calculateMax(aCurWfm, cursor1, cursor2);
                    maxScopeSwitchVoltage = mathCalc.calculateMax(aVolWfm, cursor1, cursor2);
                }
            }
            // Without cursor gating the search span is samples 1 to Length-1.
            if (cgEnabled == false)
            {
                cursor1 = 1;
                cursor2 = (aVolWfm.Length - 1);
            }
            findfirstEdgeisforTonToff();
            
            // MAV FILTER
            if (!SLgateVoltageEnabled)
            {
                // The filter runs only in switch-voltage mode with an ON edge; it overwrites
                // aVolWfm with filtered current, which is why the filter case imports voltage and
                // current again below.
                if (SLisFilterEnabled)
                {
                    if (numberOfedges >= 1)
                    {
                        if (startTimeON != -1)
                        {
                            mavFilter(MAV_NOOF_SAMPLE_TO_AVG);
                            calculateTenLevelIndexOnFilteredCur();
                        }
                    }
                }
            }
            
            // Gate checks use aCurWfm, which still holds the gate: the first ON edge must reach
            // the V level and the first OFF edge must not exceed 80 % of the gate maximum.
            // find5perAnd80perEdgeonGateVolt then derives the gate transition points and needs
            // startTimeON from findfirstEdgeisforTonToff.
            if (SLgateVoltageEnabled)
            {
                double maxValLocal = mathCalc.calculateMax(aCurWfm, cursor1, cursor2);
                if (startTimeON != -1)
                    checkForedgeLevelLessThanVLevel(cursor1, cursor2, edgeIndexBuf[startTimeON], maxValLocal, aCurWfm);
                if (!(startTimeOFF == -1))
                    checkForGateEdgeLevelLessThanEightyPercentLevel(cursor1, cursor2, edgeIndexBuf[startTimeOFF], maxValLocal, aCurWfm);
                
                find5perAnd80perEdgeonGateVolt();
            }
            
                // TRANSLATE TO CHUNKING
                if (SLcursorGatingEnabled == false)
                {
                    // In gate or filter mode aVolWfm and aCurWfm no longer hold the raw switch
                    // voltage and current, so they are imported again, over the full record or the
                    // cursor range, and inverted again for P-channel; otherwise preExecute's data
                    // are used as they are.
                    if (gatingpresentOrNot)
                    {
                        try
                        {
                            importVoltageandCurrent(tempForAlgo);
                            if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_PCHANNEL)
                            {
                                forPchannelInvertSwitchVoltageAndSwitchCurrent();
                            }
                        }
                        catch (System.Exception)
                        {
                            throw new PWRException("E102");
                        }
                    }
                    else
                    {
                        if (SLisFilterEnabled)
                        {
                            importVoltageandCurrent(tempForAlgo);
                            if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_PCHANNEL)
                            {
                                forPchannelInvertSwitchVoltageAndSwitchCurrent();
                            }
                        }
                    }
                }
                else
                {
                    if (gatingpresentOrNot)
                    {
                        cursorBasedImportforVoltageandCurrent();
                        if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_PCHANNEL)
                        {
                            forPchannelInvertSwitchVoltageAndSwitchCurrent();
                        }
                    }
                    else
                    {
                        if (SLisFilterEnabled)
                        {
                            cursorBasedImportforVoltageandCurrentFilter();
                            if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_PCHANNEL)
                            {
                                forPchannelInvertSwitchVoltageAndSwitchCurrent();
                            }
                        }
                    }
                }
                
                // STATE THE TYPE OF THE HARDWARE 	
                // The data are polarity-corrected by now, so the level and energy steps below take
                // them as N-channel; the configured type is set back for the next run.
                System.String configuredNPchannel = SLNPchannel;
                SLNPchannel = PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL;
                
                // Read here so calculateEnergyTonToff sees the voltage scale of this run.
                voltsPerDiv = verProxy.getScaleForChannel(VoltageSource);
                
                WMCMmodule.CursorGatingRequired = false;
                
                /* FIND THE STARRT OF THE ON AND OFF */
                findStartStopFromONtoONandOFFtoOFF();
                
                /* FIND THE ENERGY, TON TOFF AND ETC... */
                calculateEnergyTonToff();
                SLNPchannel = configuredNPchannel;
        }
        /// <summary>
        /// Computes gate transition points in pairs in gateVoltageIndex. Levels are 5 % and 80 % of
        /// the gate maximum from sample 0 to cursor2 when gated, or to the voltage record's end,
        /// e.g. 0.5 and 8 for a maximum of 10. Walking back from a rising gate edge gives the low
        /// point, and from a falling edge the last sample above 80 %. With ON first the even
        /// entries are low points, otherwise the 80 % points; an unpaired last edge starts its
        /// partner search at cursor2.
        /// </summary>
        protected internal virtual void  find5perAnd80perEdgeonGateVolt()
        {
            int tempgv = 0;
            WaveformChunkingModuleInterface WMCM2 = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmChunkModule;
            CommonInputsConfigInterface commonInterface2 = Zalrotor.Scope.Applications.PWR.PWR2App.Application.DataController.CommonInputsConfigInterface;
            int localGateRecord = 0;
            for (int YYY = 0; YYY < gateVoltageIndex.Length; YYY++)
            {
                gateVoltageIndex[YYY] = 0;
            }
            if (SLcursorGatingEnabled)
            {
                localGateRecord = cursor2;
            }
            else
            {
                localGateRecord = WMCM2.getRecordLength(VoltageSource);
            }
            double maxForGate = 0;
            maxForGate = mathCalc.calculateMax(aCurWfm, 0, localGateRecord - 1);
            if (startTimeON == 0)
            {
                for (int i = 0; i < numberOfedges; i += 2)
                {
                    gateVoltageIndex[tempgv] = moveBackwardToTenLevelW(0.05 * maxForGate, edgeIndexBuf[i]);
                    if ((i + 1) < numberOfedges)
                        gateVoltageIndex[++tempgv] = moveBackwardToEightyLevelW(0.80 * maxForGate, edgeIndexBuf[i + 1]);
                    else
                        gateVoltageIndex[++tempgv] = moveBackwardToEightyLevelW(0.80 * maxForGate, cursor2);
                    tempgv++;
                }
            }
            else
            {
                for (int i = 0; i < numberOfedges; i += 2)
                {
                    gateVoltageIndex[tempgv] = moveBackwardToEightyLevelW(0.80 * maxForGate, edgeIndexBuf[i]);
                    if ((i + 1) < numberOfedges)
                        gateVoltageIndex[++tempgv] = moveBackwardToTenLevelW(0.05 * maxForGate, edgeIndexBuf[i + 1]);
                    else
                        gateVoltageIndex[++tempgv] = moveBackwardToTenLevelW(0.05 * maxForGate, cursor2);
                    tempgv++;
                }
            }
        }
        /// <summary>
        /// Maps edges to transitions. Without gate voltage a rising switch-voltage edge is a
        /// turn-off; with gate voltage a rising gate edge is a turn-on. The first edge's role gets
        /// ceil(n/2) cycles and the other the rest: five edges starting with a rising
        /// switch-voltage edge give 3 OFF and 2 ON. startTimeON and startTimeOFF are the edge
        /// numbers (0 or 1) of the first of each, or -1 when absent.
        /// </summary>
        protected internal virtual void  findfirstEdgeisforTonToff()
        {
            System.String sourceOfEdge = SLedgeSource;
            bool gateVoltOnOrOff = SLgateVoltageEnabled;
            startTimeON = -1;
            startTimeOFF = -1;
            if (firstEdgeType == 1)
            {
                if (gateVoltOnOrOff == false)
                {
                    if (numberOfedges > 1)
                    {
                        startIndexOFF = edgeIndexBuf[0];
                        startTimeOFF = 0;
                        
                        startIndexON = edgeIndexBuf[1];
                        startTimeON = 1;
                        if ((numberOfedges % 2) == 0)
                        {
                            integeralofCyclesOFF = numberOfedges / 2;
                        }
                        else
                        {
                            integeralofCyclesOFF = 1 + ((numberOfedges - 1) / 2);
                        }
                        integeralofCyclesON = numberOfedges - integeralofCyclesOFF;
                    }
                    else if (numberOfedges == 1)
                    {
                        startTimeOFF = 0;
                    }
                    else if (numberOfedges == 2)
                    {
                        startTimeOFF = 0;
                        startTimeON = 1;
                    }
                }
                else if (gateVoltOnOrOff == true)
                {
                    if (numberOfedges > 1)
                    {
                        startIndexON = edgeIndexBuf[0];
                        startTimeON = 0;
                        
                        startIndexOFF = edgeIndexBuf[1];
                        startTimeOFF = 1;
                        if ((numberOfedges % 2) == 0)
                        {
                            integeralofCyclesON = numberOfedges / 2;
                        }
                        else
                        {
                            integeralofCyclesON = 1 + ((numberOfedges - 1) / 2);
                        }
                        integeralofCyclesOFF = numberOfedges - integeralofCyclesON;
                    }
                    else if (numberOfedges == 1)
                    {
                        startTimeON = 0;
                    }
                    else if (numberOfedges == 2)
                    {
                        startTimeON = 0;
                        startTimeOFF = 1;
                    }
                }
            }
            else
            {
                // A falling first edge, or any type other than rising, takes the opposite mapping.
                if (gateVoltOnOrOff == false)
                {
                    if (numberOfedges > 1)
                    {
                        startIndexON = edgeIndexBuf[0];
                        startTimeON = 0;
                        
                        startIndexOFF = edgeIndexBuf[1];
                        startTimeOFF = 1;
                        if ((numberOfedges % 2) == 0)
                        {
                            integeralofCyclesON = numberOfedges / 2;
                        }
                        else
                        {
                            integeralofCyclesON = 1 + ((numberOfedges - 1) / 2);
                        }
                        integeralofCyclesOFF = numberOfedges - integeralofCyclesON;
                    }
                    else if (numberOfedges == 1)
                    {
                        startTimeON = 0;
                    }
                    else if (numberOfedges == 2)
                    {
                        startTimeON = 0;
                        startTimeOFF = 1;
                    }
                }
                else if (gateVoltOnOrOff == true)
                {
                    if (numberOfedges > 1)
                    {
                        startIndexOFF = edgeIndexBuf[0];
                        startTimeOFF = 0;
                        
                        startIndexON = edgeIndexBuf[1];
                        startTimeON = 1;
                        if ((numberOfedges % 2) == 0)
                        {
                            integeralofCyclesOFF = numberOfedges / 2;
                        }
                        else
                        {
                            integeralofCyclesOFF = 1 + ((numberOfedges - 1) / 2);
                        }
                        integeralofCyclesON = numberOfedges - integeralofCyclesOFF;
                    }
                    else if (numberOfedges == 1)
                    {
                        startTimeOFF = 0;
                    }
                    else if (numberOfedges == 2)
                    {
                        startTimeOFF = 0;
                        startTimeON = 1;
                    }
                }
            }
        }
        /// <summary>
        /// Gate-mode OFF bounds. Each OFF cycle starts where the switch voltage first rises above
        /// lowLevelVol after the gate's 80 % point and stops where the current first falls below
        /// lowLevelCur, both searched forward from that point up to cursor2−1. One or two edges
        /// give a single cycle; more edges loop over integeralofCyclesOFF, two edges at a time.
        /// </summary>
        private void  findstartAndStopOFFwithGateV()
        {
            int j = 1;
            int k = 1;
            int localStOFF = startTimeOFF;
            
            cyclesOFF = 0;
            int tempstarto = cursor1;
            int tempstop = 0;
            double maxV = 0;
            double maxC = 0;
            int tempi = 0, tempj = 0;
            if (numberOfedges == 1)
            {
                tempstop = cursor2;
                tempstarto = cursor1;
                if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
                {
                    maxV = maxScopeSwitchVoltage;
                    maxC = maxScopeSwitchCurrent;
                    convertPercentToAbsLevel(maxC, maxV);
                }
                else
                {
                    convertLevelsForPChannel();
                }
                startIndexOFFarray[0] = moveForwardToTenLevelW(gateVoltageIndex[0], lowLevelVol, 1, true, 1);
                stopIndexOFFarray[0] = moveForwardToTenLevelWCurr(gateVoltageIndex[0], lowLevelCur, 2, true, 1);
            }
            else if (numberOfedges == 2)
            {
                if (startTimeOFF == 0)
                {
                    tempstop = edgeIndexBuf[0] + ((edgeIndexBuf[1] - edgeIndexBuf[0]) / 2);
                    tempstarto = cursor1;
                    if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
                    {
                        maxV = mathCalc.calculateMax(aVolWfm, cursor1, cursor2);
                        maxC = mathCalc.calculateMax(aCurWfm, cursor1, cursor2);
                        convertPercentToAbsLevel(maxC, maxV);
                    }
                    else
                    {
                        convertLevelsForPChannel();
                    }
                    startIndexOFFarray[0] = moveForwardToTenLevelW(gateVoltageIndex[0], lowLevelVol, 1, true, 1);
                    stopIndexOFFarray[0] = moveForwardToTenLevelWCurr(gateVoltageIndex[0], lowLevelCur, 2, true, 1);
                }
                else if (startTimeOFF == 1)
                {
                    tempstop = cursor2;
                    tempstarto = edgeIndexBuf[1] - ((edgeIndexBuf[1] - edgeIndexBuf[0]) / 2);
                    if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
                    {
                        maxV = mathCalc.calculateMax(aVolWfm, cursor1, cursor2);
                        maxC = mathCalc.calculateMax(aCurWfm, cursor1, cursor2);
                        convertPercentToAbsLevel(maxC, maxV);
                    }
                    else
                    {
                        convertLevelsForPChannel();
                    }
                    startIndexOFFarray[0] = moveForwardToTenLevelW(gateVoltageIndex[1], lowLevelVol, 1, true, 1);
                    stopIndexOFFarray[0] = moveForwardToTenLevelWCurr(gateVoltageIndex[1], lowLevelCur, 2, true, 1);
                }
            }
            else
            {
                if (startIndexOFF > cursor1)
                {
                    if (startTimeOFF > 1)
                    {
                        // Check the markers.
                        int marker;
                        marker = System.Math.Abs((startIndexOFF - (startIndexOFF - 1)) / 2);
                        tempstarto = startIndexOFF - marker;
                    }
                }
                if (!(localStOFF + 1 > numberOfedges))
                    tempstop = edgeIndexBuf[localStOFF] + ((edgeIndexBuf[localStOFF + 1] - edgeIndexBuf[localStOFF]) / 2);
                else
                    tempstop = cursor2;
                int tempGate = 0;
                maxV = maxScopeSwitchVoltage;
                maxC = maxScopeSwitchCurrent;
                for (int i = 0; i < integeralofCyclesOFF; i++)
                {
                    cyclesOFF = i;
                    if (startTimeOFF == 0)
                    {
                        // N-channel levels use the maxima over one period, from the OFF edge two
                        // earlier, or for the first ones from this edge to two later; near the
                        // last edges, or when the period end index is 0, the previous maxima are
                        // kept. P-channel uses per-cycle PFC levels or the record levels.
                        if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
                        {
                            double finalTemp = maxV;
                            double finalTempCur = maxC;
                            if ((localStOFF + 2 > numberOfedges - 1))
                            {
                                maxV = finalTemp;
                                maxC = finalTempCur;
                            }
                            else
                            {
                                if ((localStOFF) > 1)
                                {
                                    tempi = edgeIndexBuf[localStOFF - 2];
                                    tempj = edgeIndexBuf[localStOFF];
                                }
                                else
                                {
                                    tempi = edgeIndexBuf[localStOFF];
                                    tempj = edgeIndexBuf[localStOFF + 2];
                                }
                                maxC = mathCalc.calculateMax(aCurWfm, tempi, tempj);
                                maxV = mathCalc.calculateMax(aVolWfm, tempi, tempj);
                                if (tempj == 0)
                                {
                                    maxV = finalTemp;
                                    maxC = finalTempCur;
                                }
                            }
                            convertPercentToAbsLevel(maxC, maxV);
                        }
                        else
                        {
                            if (SLpowerFactorCorrectionEnabled)
                            {
                                if ((localStOFF) > 1)
                                {
                                    tempi = edgeIndexBuf[localStOFF - 2];
                                    tempj = edgeIndexBuf[localStOFF];
                                }
                                else
                                {
                                    tempi = edgeIndexBuf[localStOFF];
                                    tempj = edgeIndexBuf[localStOFF + 2];
                                }
                                calculateMinandPk2pkforEachCycleforPFC(tempi, tempj);
                            }
                            else
                            {
                                
                                maxV = maxScopeSwitchVoltage;
                                maxC = maxScopeSwitchCurrent;
                                convertLevelsForPChannel();
                            }
                        }
                        
                        // With OFF first, gate entries 0, 2, 4 and so on are the 80 % points
                        // before falling gate edges.
                        startIndexOFFarray[i] = moveForwardToTenLevelW(gateVoltageIndex[tempGate], lowLevelVol, 1, true, 1);
                        stopIndexOFFarray[i] = moveForwardToTenLevelWCurr(gateVoltageIndex[tempGate], lowLevelCur, 2, true, 1);
                    }
                    else if (startTimeOFF == 1)
                    {
                        if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
                        {
                            maxV = maxScopeSwitchVoltage;
                            double finalTemp = maxV;
                            double finalTempCur = maxC;
                            if ((localStOFF + 2 > numberOfedges - 1))
                            {
                                maxV = finalTemp;
                                maxC = finalTempCur;
                            }
                            else
                            {
                                if ((localStOFF) > 1)
                                {
                                    tempi = edgeIndexBuf[localStOFF - 2];
                                    tempj = edgeIndexBuf[localStOFF];
                                }
                                else
                                {
                                    tempi = edgeIndexBuf[localStOFF];
                                    tempj = edgeIndexBuf[localStOFF + 2];
                                }
                                maxC = mathCalc.calculateMax(aCurWfm, tempi, tempj);
                                maxV = mathCalc.calculateMax(aVolWfm, tempi, tempj);
                                maxC = mathCalc.calculateMax(aCurWfm, tempstarto, tempstop);
                                if (tempj == 0)
                                {
                                    maxV = finalTemp;
                                    maxC = finalTempCur;
                                }
                            }
                            convertPercentToAbsLevel(maxC, maxV);
                        }
                        else
                        {
                            if (SLpowerFactorCorrectionEnabled)
                            {
                                // Need to calculate min and Peak 2 Peak for the pfc.
                                if ((localStOFF) > 1)
                                {
                                    tempi = edgeIndexBuf[localStOFF - 2];
                                    tempj = edgeIndexBuf[localStOFF];
                                }
                                else
                                {
                                    tempi = edgeIndexBuf[localStOFF];
                                    tempj = edgeIndexBuf[localStOFF + 2];
                                }
                                calculateMinandPk2pkforEachCycleforPFC(tempi, tempj);
                            }
                            else
                            {
                                
                                convertLevelsForPChannel();
                            }
                        }
                        
                        // With ON first the 80 % points are the odd gate entries.
                        startIndexOFFarray[i] = moveForwardToTenLevelW(gateVoltageIndex[tempGate + 1], lowLevelVol, 1, true, 1);
                        stopIndexOFFarray[i] = moveForwardToTenLevelWCurr(gateVoltageIndex[tempGate +
                            1], lowLevelCur, 2, true, 1);
                    }
                    
                    // Moves on to the next OFF edge two edges later, leaving the loop when that
                    // would pass numberOfedges.
                    tempGate += 2;
                    if (!(localStOFF + 2 > numberOfedges))
                        tempstarto = edgeIndexBuf[localStOFF + 2] - ((edgeIndexBuf[localStOFF + 2] - edgeIndexBuf[localStOFF + 1])
                            / 2);
                    else
                    {
                        break;
                    }
                    if (!(localStOFF + 2 + 1 < numberOfedges))
                        tempstop = cursor2;
                    else
                        tempstop = edgeIndexBuf[localStOFF + 2] + ((edgeIndexBuf[localStOFF + 2 + 1] - edgeIndexBuf[localStOFF +
                            2]) / 2);
                    
                    j++;
                    k += 2;
                    localStOFF += 2;
                    if (numberOfedges >= localStOFF)
                        startIndexOFF = edgeIndexBuf[localStOFF];
                }
                
            }
        }
        /// <summary>
        /// Switch-voltage OFF bounds. For each OFF edge a window runs from halfway back to the
        /// previous edge to halfway on to the next. The start walks back from the window end while
        /// voltage stays at or above lowLevelVol, landing on the last sample below it; the stop is
        /// the first sample after the window start where current drops below lowLevelCur, bounded
        /// by the window end.
        /// </summary>
        private void  findstartAndStopOFFwithSwitchV()
        {
            int j = 1;
            int k = 1;
            int localStOFF = startTimeOFF;
            cyclesOFF = 0;
            int tempstarto = cursor1;
            int tempstop = 0;
            int spI = 0;
            int stI = 0;
            double maxC = 0;
            double maxV = 0;
            if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
            {
                maxC = maxScopeSwitchCurrent;
                maxV = maxScopeSwitchVoltage;
                convertPercentToAbsLevel(maxC, maxV);
            }
            else
            {
                convertLevelsForPChannel();
            }
            if (numberOfedges == 1)
            {
                tempstop = cursor2;
                tempstarto = cursor1;
                startIndexOFFarray[0] = moveBackwardToTenLevelW(tempstarto, tempstop, lowLevelVol, aVolWfm);
                stopIndexOFFarray[0] = moveForwardToTenLevelWCurr(tempstarto, lowLevelCur, 2, false, tempstop);
            }
            else if (numberOfedges == 2)
            {
                
                if (startTimeOFF == 0)
                {
                    tempstop = edgeIndexBuf[0] + ((edgeIndexBuf[1] - edgeIndexBuf[0]) / 2);
                    tempstarto = cursor1;
                }
                else if (startTimeOFF == 1)
                {
                    tempstop = cursor2;
                    tempstarto = edgeIndexBuf[1] - ((edgeIndexBuf[1] - edgeIndexBuf[0]) / 2);
                }
                startIndexOFFarray[0] = moveBackwardToTenLevelW(tempstarto, tempstop, lowLevelVol, aVolWfm);
                stopIndexOFFarray[0] = moveForwardToTenLevelWCurr(tempstarto, lowLevelCur, 2, false, tempstop);
            }
            else
            {
                
                if (startTimeOFF > 0)
                {
                    // Halfway back to the previous edge, e.g. edges at 1600 and 2000 give a window
                    // start of 1800.
                    int marker = System.Math.Abs((edgeIndexBuf[localStOFF] - edgeIndexBuf[localStOFF - 1]) / 2);
                    tempstarto = edgeIndexBuf[localStOFF] - marker;
                }
                else
                {
                    tempstarto = cursor1;
                }
                if (!(localStOFF + 1 > numberOfedges))
                {
                    tempstop = edgeIndexBuf[localStOFF] + ((edgeIndexBuf[localStOFF + 1] - edgeIndexBuf[localStOFF]) / 2);
                }
                else
                {
                    tempstop = cursor2;
                }
                for (int i = 0; i < integeralofCyclesOFF; i++)
                {
                    cyclesOFF = i;
                    // N-channel levels come from maxima over one period, two edges apart, keeping
                    // the earlier maxima near the end or when the period end index is 0; P-channel
                    // levels are recomputed per cycle from the PFC minimum.
                    if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
                    {
                        double finalOne = maxV;
                        double finalOneCur = maxC;
                        if ((localStOFF + 2 > numberOfedges - 1))
                        {
                            maxV = finalOne;
                            maxC = finalOneCur;
                        }
                        else
                        {
                            if ((localStOFF) > 1)
                            {
                                stI = edgeIndexBuf[localStOFF - 2];
                                spI = edgeIndexBuf[localStOFF];
                            }
                            else
                            {
                                stI = edgeIndexBuf[localStOFF];
                                spI = edgeIndexBuf[localStOFF + 2];
                            }
                            if (spI == 0)
                            {
                                maxV = finalOne;
                                maxC = finalOneCur;
                            }
                            else
                            {
                                maxC = mathCalc.calculateMax(aCurWfm, stI, spI);
                                maxV = mathCalc.calculateMax(aVolWfm, stI, spI);
                            }
                        }
                        convertPercentToAbsLevel(maxC, maxV);
                    }
                    else
                    {
                        if ((localStOFF) > 1)
                        {
                            stI = edgeIndexBuf[localStOFF - 2];
                            spI = edgeIndexBuf[localStOFF];
                        }
                        else
                        {
                            stI = edgeIndexBuf[localStOFF];
                            spI = edgeIndexBuf[localStOFF + 2];
                        }
                        
                        calculateMinandPk2pkforEachCycleforPFC(stI, spI);
                    }
                    
                    // Each entry i pairs the voltage crossing found backward with the current
                    // crossing found forward inside the same window.
                    startIndexOFFarray[i] = moveBackwardToTenLevelW(tempstarto, tempstop, lowLevelVol, aVolWfm);
                    stopIndexOFFarray[i] = moveForwardToTenLevelWCurr(tempstarto, lowLevelCur, 2, false, tempstop);
                    
                    if (!(localStOFF + 2 > numberOfedges))
                        tempstarto = edgeIndexBuf[localStOFF + 2] - ((edgeIndexBuf[localStOFF + 2] - edgeIndexBuf[localStOFF + 1])
                            / 2);
                    else
                    {
                        break;
                    }
                    if (!(localStOFF + 2 + 1 < numberOfedges))
                        tempstop = cursor2;
                    else
                        tempstop = edgeIndexBuf[localStOFF + 2] + ((edgeIndexBuf[localStOFF + 2 + 1] - edgeIndexBuf[localStOFF +
                            2]) / 2);
                    j++;
                    k += 2;
                    localStOFF += 2;
                    if (numberOfedges >= localStOFF)
                        startIndexOFF = edgeIndexBuf[localStOFF];
                }
                
            }
        }
        /// <summary>
        /// Gate-mode ON bounds. Each ON cycle starts at the gate's low point before the rising gate
        /// edge and stops at the first later sample where the switch voltage drops below
        /// lowLevelVol, searched up to cursor2−1. Only the voltage level is needed, so 0 is passed
        /// as the current maximum.
        /// </summary>
        private void  findstartAndStopONwithGateV()
        {
            int j = 1;
            int k = 0;
            int localStON = startTimeON;
            cyclesON = 0;
            int tempstarto = cursor1;
            int tempstop = 0;
            double maxV = 0;
            double maxC = 0;
            int tempi = 0, tempj = 0;
            if (numberOfedges == 1)
            {
                tempstop = cursor2;
                tempstarto = cursor1;
                startIndexONarray[0] = gateVoltageIndex[0];
                if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
                {
                    maxV = maxScopeSwitchVoltage;
                    convertPercentToAbsLevel(0, maxV);
                }
                else
                {
                    convertLevelsForPChannel();
                }
                stopIndexONarray[0] = moveForwardToTenLevelW(gateVoltageIndex[0], lowLevelVol, 2, true, 1);
            }
            else if (numberOfedges == 2)
            {
                if (startTimeON == 0)
                {
                    tempstop = edgeIndexBuf[0] + ((edgeIndexBuf[1] - edgeIndexBuf[0]) / 2);
                    tempstarto = cursor1;
                    startIndexONarray[0] = gateVoltageIndex[0];
                    if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
                    {
                        maxV = mathCalc.calculateMax(aVolWfm, cursor1, cursor2);
                        convertPercentToAbsLevel(0, maxV);
                    }
                    else
                    {
                        convertLevelsForPChannel();
                    }
                    stopIndexONarray[0] = moveForwardToTenLevelW(gateVoltageIndex[0], lowLevelVol, 2, true, 1);
                }
                else if (startTimeON == 1)
                {
                    tempstop = cursor2;
                    tempstarto = edgeIndexBuf[1] - ((edgeIndexBuf[1] - edgeIndexBuf[0]) / 2);
                    startIndexONarray[0] = gateVoltageIndex[1];
                    if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
                    {
                        maxV = mathCalc.calculateMax(aVolWfm, cursor1, cursor2);
                        convertPercentToAbsLevel(0, maxV);
                    }
                    else
                    {
                        convertLevelsForPChannel();
                    }
                    stopIndexONarray[0] = moveForwardToTenLevelW(gateVoltageIndex[1], lowLevelVol, 2, true, 1);
                }
            }
            else
            {
                if (startTimeON > 0)
                {
                    int marker;
                    marker = System.Math.Abs((startIndexON - startIndexOFF) / 2);
                    tempstarto = startIndexON - marker;
                }
                if (localStON + 1 < numberOfedges)
                    tempstop = edgeIndexBuf[localStON] + ((edgeIndexBuf[localStON + 1] - edgeIndexBuf[localStON]) / 2);
                else
                    tempstop = cursor2;
                int tempGate = 0;
                maxV = maxScopeSwitchVoltage;
                for (int i = 0; i < integeralofCyclesON; i++)
                {
                    cyclesON = i;
                    if (startTimeON == 0)
                    {
                        // With ON first the low points are the even gate entries; otherwise the
                        // odd ones are used further down.
                        startIndexONarray[i] = gateVoltageIndex[tempGate];
                        
                        if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
                        {
                            
                            double finalOne = maxV;
                            double finalOneCur = maxC;
                            convertPercentToAbsLevel(0, maxV);
                            if ((localStON + 2 > numberOfedges - 1))
                            {
                                maxV = finalOne;
                                maxC = finalOneCur;
                            }
                            else
                            {
                                if ((localStON - 2 < numberOfedges))
                                {
                                    tempi = edgeIndexBuf[localStON];
                                    tempj = edgeIndexBuf[localStON + 2];
                                }
                                else
                                {
                                    tempj = edgeIndexBuf[localStON];
                                    tempi = edgeIndexBuf[localStON - 2];
                                }
                                maxV = mathCalc.calculateMax(aVolWfm, tempi, tempj);
                                if (tempj == 0)
                                {
                                    maxV = finalOne;
                                    maxC = finalOneCur;
                                }
                            }
                            convertPercentToAbsLevel(0, maxV);
                        }
                        else
                        {
                            if (SLpowerFactorCorrectionEnabled)
                            {
                                if ((localStON - 2 < numberOfedges))
                                {
                                    tempi = edgeIndexBuf[localStON];
                                    tempj = edgeIndexBuf[localStON + 2];
                                }
                                else
                                {
                                    tempj = edgeIndexBuf[localStON];
                                    tempi = edgeIndexBuf[localStON - 2];
                                }
                                calculateMinandPk2pkforEachCycleforPFC(tempi, tempj);
                            }
                            else
                            {
                                convertLevelsForPChannel();
                            }
                        }
                        stopIndexONarray[i] = moveForwardToTenLevelW(gateVoltageIndex[tempGate], lowLevelVol, 2, true, 1);
                    }
                    else
                    {
                        startIndexONarray[i] = gateVoltageIndex[tempGate + 1];
                        if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
                        {
                            maxV = mathCalc.calculateMax(aVolWfm, tempstarto, tempstop);
                            convertPercentToAbsLevel(0, maxV);
                            
                            double finalOne = maxV;
                            double finalOneCur = maxC;
                            if ((localStON + 2 > numberOfedges - 1))
                            {
                                maxV = finalOne;
                                maxC = finalOneCur;
                            }
                            else
                            {
                                if ((localStON + 2 < numberOfedges))
                                {
                                    tempi = edgeIndexBuf[localStON];
                                    tempj = edgeIndexBuf[localStON + 2];
                                }
                                else
                                {
                                    tempj = edgeIndexBuf[localStON];
                                    tempi = edgeIndexBuf[localStON - 2];
                                }
                                maxV = mathCalc.calculateMax(aVolWfm, tempi, tempj);
                                if (tempj == 0)
                                {
                                    maxV = finalOne;
                                    maxC = finalOneCur;
                                }
                            }
                            convertPercentToAbsLevel(0, maxV);
                        }
                        else
                        {
                            if (SLpowerFactorCorrectionEnabled)
                            {
                                if ((localStON + 2 < numberOfedges))
                                {
                                    tempi = edgeIndexBuf[localStON];
                                    tempj = edgeIndexBuf[localStON + 2];
                                }
                                else
                                {
                                    tempj = edgeIndexBuf[localStON];
                                    tempi = edgeIndexBuf[localStON - 2];
                                }
                                calculateMinandPk2pkforEachCycleforPFC(tempi, tempj);
                            }
                            else
                            {
                                maxV = mathCalc.calculateMax(aVolWfm, tempi, tempj);
                                convertPercentToAbsLevel(0, maxV);
                            }
                        }
                        stopIndexONarray[i] = moveForwardToTenLevelW(gateVoltageIndex[tempGate + 1], lowLevelVol, 2, true, 1);
                    }
                    
                    tempGate += 2;
                    if (!(localStON + 2 > numberOfedges))
                        tempstarto = edgeIndexBuf[localStON + 2] - ((edgeIndexBuf[localStON + 2] - edgeIndexBuf[localStON + 1])
                            / 2);
                    else
                    {
                        break;
                    }
                    if (!(localStON + 2 + 1 < numberOfedges))
                        tempstop = cursor2;
                    else
                        tempstop = edgeIndexBuf[localStON + 2] + ((edgeIndexBuf[localStON + 2 + 1] - edgeIndexBuf[localStON + 2])
                            / 2);
                    
                    j++;
                    k += 2;
                    localStON += 2;
                    if (numberOfedges >= localStON)
                        startIndexON = edgeIndexBuf[localStON];
                }
                
            }
        }
        /// <summary>
        /// Sets the current level from the current maximum between the first and third edge when
        /// PFC is true, or from the record maximum, then returns the first sample after gindex
        /// where current exceeds it, up to cursor2−1; e.g. 10 % of 20 gives a level of 2. In
        /// percentage mode the voltage level becomes 0 as a side effect.
        /// </summary>
        private int moveFwdToConfiguredLvlOnSwCurrentForstartOfTON(int gindex, bool PFC, int firstEdge, int thirdEdge)
        {
            double tempmax = 0;
            if (PFC)
            {
                tempmax = mathCalc.calculateMax(aCurWfm, firstEdge, thirdEdge);
                convertPercentToAbsLevel(tempmax, 0);
            }
            else
            {
                tempmax = maxScopeSwitchCurrent;
                convertPercentToAbsLevel(tempmax, 0);
            }
            gindex = moveForwardToTenLevelWCurr(gindex, lowLevelCur, 1, true, 1);
            return gindex;
        }
        /// <summary>
        /// Switch-voltage ON bounds. For each ON edge a window runs from partway back to the
        /// previous edge to halfway on to the next. The start walks back from the window end while
        /// current stays at or above lowLevelCur, or with the filter back from the filtered
        /// crossing; the stop is the first sample after the window start where voltage drops below
        /// lowLevelVol, bounded by the window end.
        /// </summary>
        private void  findstartAndStopONwithSwitchV()
        {
            int j = 1;
            int k = 0;
            int localStON = startTimeON;
            int localStOFF = startTimeOFF;
            bool firstTimeInCase = false;
            if (startTimeON == 0)
                firstTimeInCase = true;
            cyclesON = 0;
            int tempstarto = cursor1;
            int tempstop = 0;
            int spI = 0;
            int stI = 0;
            double maxC = 0;
            double maxV = 0;
            int spIoff1 = 0;
            if (numberOfedges == 1)
            {
                tempstop = cursor2;
                tempstarto = cursor1;
                if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
                {
                    maxC = maxScopeSwitchCurrent;
                    maxV = maxScopeSwitchVoltage;
                    convertPercentToAbsLevel(maxC, maxV);
                }
                else
                {
                    convertLevelsForPChannel();
                }
                convertPercentToAbsLevel(maxC, maxV);
                if (SLisFilterEnabled)
                {
                    startIndexONarray[0] = moveBackwardToTenLevelWFilter(filteredCurrentIndex[0], tempstarto, lowLevelCur);
                }
                else
                {
                    startIndexONarray[0] = moveBackwardToTenLevelW(tempstarto, tempstop, lowLevelCur, aCurWfm);
                }
                stopIndexONarray[0] = moveForwardToTenLevelW(tempstarto, lowLevelVol, 2, false, tempstop);
            }
            else if (numberOfedges == 2)
            {
                if (startTimeON == 0)
                {
                    tempstop = edgeIndexBuf[0] + ((edgeIndexBuf[1] - edgeIndexBuf[0]) / 2);
                    tempstarto = cursor1;
                }
                else if (startTimeON == 1)
                {
                    tempstop = cursor2;
                    tempstarto = edgeIndexBuf[1] - ((edgeIndexBuf[1] - edgeIndexBuf[0]) / 2);
                }
                if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
                {
                    maxC = mathCalc.calculateMax(aCurWfm, cursor1, cursor2);
                    maxV = mathCalc.calculateMax(aVolWfm, cursor1, cursor2);
                    convertPercentToAbsLevel(maxC, maxV);
                }
                else
                {
                    convertLevelsForPChannel();
                }
                if (SLisFilterEnabled)
                {
                    startIndexONarray[0] = moveBackwardToTenLevelWFilter(filteredCurrentIndex[0], tempstarto, lowLevelCur);
                }
                else
                {
                    startIndexONarray[0] = moveBackwardToTenLevelW(tempstarto, tempstop, lowLevelCur, aCurWfm);
                }
                stopIndexONarray[0] = moveForwardToTenLevelW(tempstarto, lowLevelVol, 2, false, tempstop);
            }
            else
            {
                // With three or more edges nothing is stored unless the first ON edge lies after
                // cursor1; in that case cyclesON stays 0.
                if (startIndexON > cursor1)
                {
                    int marker;
                    if (startTimeON > 0)
                    {
                        marker = System.Math.Abs((startIndexON - startIndexOFF) / 2);
                        tempstarto = startIndexON - marker;
                    }
                    else
                    {
                        marker = System.Math.Abs((startIndexON - cursor1) / 2);
                        tempstarto = startIndexON - marker;
                    }
                    
                    if (localStON + 1 < numberOfedges)
                    {
                        tempstop = edgeIndexBuf[localStON] + ((edgeIndexBuf[localStON + 1] - edgeIndexBuf[localStON]) / 2);
                        spIoff1 = edgeIndexBuf[localStON + 1];
                    }
                    else
                    {
                        tempstop = cursor2;
                        spIoff1 = cursor2;
                    }
                    maxC = maxScopeSwitchCurrent;
                    maxV = maxScopeSwitchVoltage;
                    for (int i = 0; i < integeralofCyclesON; i++)
                    {
                        cyclesON = i;
                        
                        if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
                        {
                            double finalOne = maxV;
                            double finalOneCur = maxC;
                            // The first cycle with ON first takes maxima from this ON edge to the
                            // one two later; later cycles use spans between OFF edges, which
                            // advance by two each cycle.
                            if (firstTimeInCase)
                            {
                                stI = edgeIndexBuf[localStON];
                                spI = edgeIndexBuf[localStON + 2];
                                maxV = mathCalc.calculateMax(aVolWfm, stI, spI);
                                maxC = mathCalc.calculateMax(aCurWfm, stI, spI);
                            }
                            else
                            {
                                if ((localStOFF + 2 > numberOfedges - 1))
                                {
                                    maxV = finalOne;
                                    maxC = finalOneCur;
                                }
                                else
                                {
                                    if ((localStOFF - 2 < numberOfedges))
                                    {
                                        stI = edgeIndexBuf[localStOFF];
                                        spI = edgeIndexBuf[localStOFF + 2];
                                    }
                                    else
                                    {
                                        spI = edgeIndexBuf[localStOFF];
                                        stI = edgeIndexBuf[localStOFF - 2];
                                    }
                                    maxV = mathCalc.calculateMax(aVolWfm, stI, spI);
                                    maxC = mathCalc.calculateMax(aCurWfm, stI, spI);
                                    if (spI == 0)
                                    {
                                        maxV = finalOne;
                                        maxC = finalOneCur;
                                    }
                                }
                                localStOFF += 2;
                            }
                            convertPercentToAbsLevel(maxC, maxV);
                            firstTimeInCase = false;
                        }
                        else
                        {
                            if ((localStON - 2 < numberOfedges))
                            {
                                stI = edgeIndexBuf[localStON];
                                spI = edgeIndexBuf[localStON + 2];
                            }
                            else
                            {
                                spI = edgeIndexBuf[localStON];
                                stI = edgeIndexBuf[localStON - 2];
                            }
                            calculateMinandPk2pkforEachCycleforPFC(stI, spI);
                        }
                        if (SLisFilterEnabled)
                        {
                            startIndexONarray[i] = moveBackwardToTenLevelWFilter(filteredCurrentIndex[i], tempstarto, lowLevelCur);
                        }
                        else
                        {
                            startIndexONarray[i] = moveBackwardToTenLevelW(tempstarto, tempstop, lowLevelCur, aCurWfm);
                        }
                        stopIndexONarray[i] = moveForwardToTenLevelW(tempstarto, lowLevelVol, 2, false, tempstop);
                        
                        if (!(localStON + 2 > numberOfedges))
                            tempstarto = edgeIndexBuf[localStON + 2] - ((edgeIndexBuf[localStON + 2] - edgeIndexBuf[localStON + 1])
                                / 2);
                        else
                        {
                            break;
                        }
                        if (!(localStON + 2 + 1 < numberOfedges))
                            tempstop = cursor2;
                        else
                            tempstop = edgeIndexBuf[localStON + 2] + ((edgeIndexBuf[localStON + 2 + 1] - edgeIndexBuf[localStON +
                                2]) / 2);
                        
                        j++;
                        k += 2;
                        localStON += 2;
                        if (numberOfedges >= localStON)
                        {
                            startIndexON = edgeIndexBuf[localStON];
                            // Keeps startIndexON on the new ON edge and startIndexOFF on the edge
                            // before it for the next window's start.
                            startIndexOFF = edgeIndexBuf[localStON - 1];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// ON bounds first, then OFF; a role whose startTime is -1 has no edges and is skipped,
        /// leaving its arrays as resetBuffers left them.
        /// </summary>
        protected internal virtual void  findStartStopFromONtoONandOFFtoOFF()
        {
            if (startTimeON != -1)
                findTONstartstopIndex();
            if (startTimeOFF != -1)
                findTOFFstartstopIndex();
        }
        private void  findTOFFstartstopIndex()
        {
            // Chooses the gate or the switch-voltage search by SLgateVoltageEnabled.
            if (SLgateVoltageEnabled)
            {
                findstartAndStopOFFwithGateV();
            }
            else
            {
                findstartAndStopOFFwithSwitchV();
            }
        }
        private void  findTONstartstopIndex()
        {
            // Chooses the gate or the switch-voltage search by SLgateVoltageEnabled.
            if (SLgateVoltageEnabled)
            {
                findstartAndStopONwithGateV();
            }
            else
            {
                findstartAndStopONwithSwitchV();
            }
        }
        /// <summary>
        /// Builds the fourteen strings. A lone turn-on, a lone turn-off and the two-edge case fill
        /// only the energy slots they measured, put "-" elsewhere and warn on the first run;
        /// otherwise all fourteen are filled. Each number is formatted by nsf unless it is exactly
        /// zero, which prints "0.0", and then gets its unit.
        /// </summary>
        protected internal virtual void  formatresults()
        {
            if (oneEdgeON)
            {
                resultStringArray[0] = "-";
                resultStringArray[1] = "-";
                resultStringArray[2] = "-";
                resultStringArray[3] = ((mintONEnergy != 0) ? nsf.stringForValue(mintONEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[4] = ((maxtONEnergy != 0) ? nsf.stringForValue(maxtONEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[5] = ((averageTONEnergy != 0) ? nsf.stringForValue(averageTONEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[6] = "-";
                resultStringArray[7] = "-";
                resultStringArray[8] = "-";
                resultStringArray[9] = "-";
                resultStringArray[10] = "-";
                resultStringArray[11] = "-";
                resultStringArray[12] = "-";
                resultStringArray[13] = "-";
                if (isFirstTime)
                    ErrorNotifier.Notifier.reportWarning(483);
            }
            else if (oneEdgeOFF)
            {
                resultStringArray[0] = "-";
                resultStringArray[1] = "-";
                resultStringArray[2] = "-";
                resultStringArray[3] = "-";
                resultStringArray[4] = "-";
                resultStringArray[5] = "-";
                resultStringArray[6] = "-";
                resultStringArray[7] = "-";
                resultStringArray[8] = "-";
                resultStringArray[9] = ((mintOFFEnergy != 0) ? nsf.stringForValue(mintOFFEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[10] = ((maxtOFFEnergy != 0) ? nsf.stringForValue(maxtOFFEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[11] = ((averageTOFFEnergy != 0) ? nsf.stringForValue(averageTOFFEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[12] = "-";
                resultStringArray[13] = "-";
                if (isFirstTime)
                    ErrorNotifier.Notifier.reportWarning(483);
            }
            else if (twoEdge)
            {
                resultStringArray[0] = "-";
                resultStringArray[1] = "-";
                resultStringArray[2] = "-";
                resultStringArray[3] = ((mintONEnergy != 0) ? nsf.stringForValue(mintONEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[4] = ((maxtONEnergy != 0) ? nsf.stringForValue(maxtONEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[5] = ((averageTONEnergy != 0) ? nsf.stringForValue(averageTONEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[6] = "-";
                resultStringArray[7] = "-";
                resultStringArray[8] = "-";
                resultStringArray[9] = ((mintOFFEnergy != 0) ? nsf.stringForValue(mintOFFEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[10] = ((maxtOFFEnergy != 0) ? nsf.stringForValue(maxtOFFEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[11] = ((averageTOFFEnergy != 0) ? nsf.stringForValue(averageTOFFEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[12] = "-";
                resultStringArray[13] = "-";
                if (isFirstTime)
                    ErrorNotifier.Notifier.reportWarning(483);
            }
            else
            {
                resultStringArray[0] = ((minTonLoss != 0) ? nsf.stringForValue(minTonLoss) : "0.0") + LOSS_UNITS;
                resultStringArray[1] = ((maxTonLoss != 0) ? nsf.stringForValue(maxTonLoss) : "0.0") + LOSS_UNITS;
                resultStringArray[2] = ((tONLoss != 0) ? nsf.stringForValue(tONLoss) : "0.0") + LOSS_UNITS;
                resultStringArray[3] = ((mintONEnergy != 0) ? nsf.stringForValue(mintONEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[4] = ((maxtONEnergy != 0) ? nsf.stringForValue(maxtONEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[5] = ((averageTONEnergy != 0) ? nsf.stringForValue(averageTONEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[6] = ((minToffLoss != 0) ? nsf.stringForValue(minToffLoss) : "0.0") + LOSS_UNITS;
                resultStringArray[7] = ((maxToffLoss != 0) ? nsf.stringForValue(maxToffLoss) : "0.0") + LOSS_UNITS;
                
                resultStringArray[8] = ((tOFFLoss != 0) ? nsf.stringForValue(tOFFLoss) : "0.0") + LOSS_UNITS;
                resultStringArray[9] = ((mintOFFEnergy != 0) ? nsf.stringForValue(mintOFFEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[10] = ((maxtOFFEnergy != 0) ? nsf.stringForValue(maxtOFFEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[11] = ((averageTOFFEnergy != 0) ? nsf.stringForValue(averageTOFFEnergy) : "0.0") + ENERGY_UNITS;
                resultStringArray[12] = ((totalLoss != 0) ? nsf.stringForValue(totalLoss) : "0.0") + LOSS_UNITS;
                resultStringArray[13] = ((totalEnergy != 0) ? nsf.stringForValue(totalEnergy) : "0.0") + ENERGY_UNITS;
            }
        }
        /// <summary>
        /// Sets voltage as source one and current as source two and imports both over currentItem,
        /// which must be a WaveformSpan or the cast throws.
        /// </summary>
        public virtual void  importVoltageandCurrent(System.Object currentItem)
        {
            aController.SourceOne = VoltageSource;
            aController.SourceTwo = CurrentSource;
            aController.processSourceOneWaveform((Zalrotor.Scope.Applications.PWR.wfm.WaveformSpan) currentItem);
            aController.processSourceTwoWaveform((Zalrotor.Scope.Applications.PWR.wfm.WaveformSpan) currentItem);
        }
        /// <summary>
        /// Takes construction controller 9 and the shared result and execute controllers; a
        /// WAMException is printed to standard error and leaves the interfaces null.
        /// </summary>
        protected internal virtual void  initializeWAM()
        {
            try
            {
                aConstInterface = beltara.apps.dso.algo.wam.WAMController.getConstructionWAMController(9);
                aResultInterface = beltara.apps.dso.algo.wam.WAMController.ResultWAMController;
                anExecInterface = beltara.apps.dso.algo.wam.WAMController.ExecuteWAMController;
            }
            catch (WAMException e)
            {
                System.Console.Error.WriteLine(e.StackTrace);
            }
        }
        /// <summary>
        /// Each index array gets the maximum record length divided by NUMBER_OF_SAMPLES_PER_CYCLES
        /// entries; e.g. were that 1000000 over 20, each would hold 50000. The edge buffers are
        /// borrowed from the application's WAM controller, and mathCalc and areaCalculation are
        /// created here.
        /// </summary>
        public virtual void  intialize()
        {
            lengthControlVairable = app.ApplicationInpts.getMaxRecordlength() / Constants_Fields.NUMBER_OF_SAMPLES_PER_CYCLES;
            edgeBuf = PWR2App.Application.WamController.TimeEdgeBuffer1;
            edgeIndexBuf = PWR2App.Application.WamController.IndexEdgeBuffer2;
            mathCalc = new StatisticsCalculation();
            areaCalculation = new AreaCalculation();
            initializeWAM();
            PWR2App pwr2app = PWR2App.Application;
            startIndexONarray = new int[lengthControlVairable];
            stopIndexONarray = new int[lengthControlVairable];
            startIndexOFFarray = new int[lengthControlVairable];
            stopIndexOFFarray = new int[lengthControlVairable];
            gateVoltageIndex = new int[lengthControlVairable];

            
            filteredCurrentIndex = new int[lengthControlVairable];
            aController = pwr2app.WfmController;
            aCommInterface = pwr2app.DataController.CommonInputsConfigInterface;
            WMFCMmodule = pwr2app.WfmChunkModule;
            commonConfiguration = pwr2app.CommonConfigController;
            commonControl = pwr2app.CommonControl;
        }
        /// <summary>
        /// Sets samples to the raw zero code between each OFF stop and the following ON start, for
        /// cycles 0 to the smaller of the two counts inclusive. firstOFF 0 pairs OFF i with ON i+1,
        /// firstOFF 1 pairs it with ON i, and any other value zeroes no pairs.
        /// </summary>
        private void  makeZeroAfterSwitchingOFF(int[] stopIndexOFF1, int[] startIndexON1, int integralOfCyclesON1, int integralOfCyclesOFF1, int cursor2, int firstOFF, StaticAllocatedShortWaveform aWfm)
        {
            
            int minStartIndex = 0;
            double waveformScale = aWfm.VerticalScale;
            double waveformOffset = aWfm.VerticalOffset;
            short[] points = aWfm.getData();
            // z solves raw·scale − offset = 0, e.g. an offset of 0.5 and a scale of 0.01 give 50.
            short z = (short) ((0 + waveformOffset) / waveformScale);
            if (integralOfCyclesON1 < integralOfCyclesOFF1)
            {
                minStartIndex = integralOfCyclesON1;
            }
            else
            {
                minStartIndex = integralOfCyclesOFF1;
            }
            int i, j;
            if (firstOFF == 0)
            {
                for (i = 0; i <= minStartIndex; i++)
                {
                    j = stopIndexOFF1[i];
                    for (; j < startIndexON1[i + 1]; j++)
                    {
                        points[j] = z;
                    }
                    int k = 0;
                }
                
                
            }
            else if (firstOFF == 1)
            {
                for (i = 0; i <= minStartIndex; i++)
                {
                    j = stopIndexOFF1[i];
                    for (; j < startIndexON1[i]; j++)
                    {
                        points[j] = z;
                    }
                }
            }
            
            
            // This test reads the instance fields integeralofCyclesON, integeralofCyclesOFF and
            // startTimeON rather than the parameters.
            if ((integeralofCyclesON == integeralofCyclesOFF) && (startTimeON == 0))
            {
                //After the last OFF cycle there is a stop Index of OFF
                //cycle, with no start Index of any On.
                if (stopIndexOFF1[minStartIndex] < cursor2)
                {
                    j = stopIndexOFF1[minStartIndex];
                    for (; j < cursor2; j++)
                    {
                        points[j] = z;
                    }
                }
            }
        }
        /// <summary>
        /// Writes into aVolWfm a trailing moving average of the current, encoded with the current's
        /// scale and offset so reading it back with those gives the averaged current. Samples from
        /// noOfSamplesToAverage−1 on average the last noOfSamplesToAverage samples; the first three
        /// use partial sums divided by a fixed 4. E.g. currents 0, 4, 8, 12 give 0, 1, 3 and 6. The
        /// voltage data are lost, so execute imports them again.
        /// </summary>
        public virtual void  mavFilter(int noOfSamplesToAverage)
        {
            double waveformScaleCurrent = aCurWfm.VerticalScale;
            double waveformOffsetCurrent = aCurWfm.VerticalOffset;
            double result = 0.0;
            short initValue = (short) ((0 + waveformOffsetCurrent) / waveformScaleCurrent);
            result = ((aCurWfm.data[0] * waveformScaleCurrent) - waveformOffsetCurrent) / 4;
            aVolWfm.data[0] = (short) ((result + waveformOffsetCurrent) / waveformScaleCurrent);
            result = ((aCurWfm.data[0] * waveformScaleCurrent) - waveformOffsetCurrent +
                ((aCurWfm.data[1] * waveformScaleCurrent) - waveformOffsetCurrent)) / 4;
            aVolWfm.data[1] = (short) ((result + waveformOffsetCurrent) / waveformScaleCurrent);
            result = ((aCurWfm.data[0] * waveformScaleCurrent) - waveformOffsetCurrent +
                ((aCurWfm.data[1] * waveformScaleCurrent) - waveformOffsetCurrent + ((aCurWfm.data[2] * waveformScaleCurrent)
                - waveformOffsetCurrent))) / 4;
            aVolWfm.data[2] = (short) ((result + waveformOffsetCurrent) / waveformScaleCurrent);
            for (int i = noOfSamplesToAverage - 1; i < aCurWfm.Length; i++)
            {
                aVolWfm.data[i] = initValue;
                result = 0;
                for (int j = 0; j < noOfSamplesToAverage; j++)
                {
                    result += ((aCurWfm.data[i - j] * waveformScaleCurrent) - waveformOffsetCurrent);
                }
                result = result / noOfSamplesToAverage;
                aVolWfm.data[i] = (short) ((result + waveformOffsetCurrent) / waveformScaleCurrent);
            }
        }
        /// <summary>
        /// Walks back on aCurWfm, the gate, from stIndex while the value is at or below the level,
        /// returning the last sample above it before the edge; passing sample 0 throws E801.
        /// </summary>
        private int moveBackwardToEightyLevelW(double tenVlevel, int stIndex)
        {
            double v_scale = aCurWfm.VerticalScale;
            double v_off = aCurWfm.VerticalOffset;
            while ((aCurWfm.data[stIndex] * v_scale - v_off) <= tenVlevel)
            {
                stIndex -= 1;
                if (stIndex < 0)
                {
                    throw new PWRException("E801");
                }
            }
            return stIndex;
        }
        /// <summary>
        /// Walks back on the gate from stIndex while it is at or above the level, returning the
        /// last sample below it. Without switch-on, a level above 1.5 makes it keep walking until
        /// the value is below 1.5 too; with switch-on, SLVGLevel replaces the level. Passing sample
        /// 0 throws E484.
        /// </summary>
        private int moveBackwardToTenLevelW(double tenVlevel, int stIndex)
        {
            double v_scale = aCurWfm.VerticalScale;
            double v_off = aCurWfm.VerticalOffset;
            if (!SLswitchONEnabled)
            {
                while ((aCurWfm.data[stIndex] * v_scale - v_off) >= tenVlevel)
                {
                    stIndex -= 1;
                    if (stIndex < 0)
                    {
                        throw new PWRException("E484"); // Invalid Edges - Not Exactly
                    }
                }
                if ((aCurWfm.data[stIndex] * v_scale - v_off) > 1.5)
                {
                    while ((aCurWfm.data[stIndex] * v_scale - v_off) >= 1.5)
                    {
                        stIndex -= 1;
                        if (stIndex < 0)
                        {
                            throw new PWRException("E484"); // Invalid Edges	- Not Exactly
                        }
                    }
                }
            }
            else
            {
                while ((aCurWfm.data[stIndex] * v_scale - v_off) >= SLVGLevel)
                {
                    stIndex -= 1;
                    if (stIndex < 0)
                    {
                        throw new PWRException("E484"); // Invalid Edges - Not Exactly
                    }
                }
            }
            return stIndex;
        }
        /// <summary>
        /// Walks back from stopIndex while the value is at or above the level and returns the first
        /// index found below it. The walk stops at stIndex−1 or at 1, whichever is reached first,
        /// and returns that index when there is no crossing; e.g. values 5, 5, 1, 5, 5 at indices 6
        /// to 10 with level 3 return 8.
        /// </summary>
        private int moveBackwardToTenLevelW(int stIndex, int stopIndex, double tenVlevel, StaticAllocatedShortWaveform aWfm)
        {
            double v_scale = aWfm.VerticalScale;
            double v_off = aWfm.VerticalOffset;
            {
                while ((aWfm.data[stopIndex] * v_scale - v_off) >= tenVlevel)
                {
                    if (stopIndex >= stIndex && stopIndex > 1)
                    {
                        stopIndex -= 1;
                        if (stopIndex < 0)
                        {
                            throw new PWRException("E484"); // Invalid Edges    - Not Exactly
                        }
                    }
                    else break;
                }
            }
            return stopIndex;
        }

        /// <summary>
        /// Same walk for values at or below the level, returning the first index from the end that
        /// is above it.
        /// </summary>
        private int moveBackwardToTenLevelWFallSlope(int stIndex, int stopIndex, double tenVlevel, StaticAllocatedShortWaveform aWfm)
        {
            double v_scale = aWfm.VerticalScale;
            double v_off = aWfm.VerticalOffset;
            while ((aWfm.data[stopIndex] * v_scale - v_off) <= tenVlevel)
            {
                if (stopIndex >= stIndex && stopIndex > 1)
                {
                    stopIndex -= 1;
                    if (stopIndex < 0)
                    {
                        throw new PWRException("E484"); // Invalid Edges    - Not Exactly
                    }
                }
                else break;
            }
            return stopIndex;
            
        }
        /// <summary>
        /// Starts from a crossing found on filtered current and walks back on the raw current to
        /// stopIndex for the first sample at or below the level; if the start is already at or
        /// below, it first steps back one window, as the trailing average lags the raw signal. A
        /// negative start becomes cursor1, and if nothing is found the start value is returned.
        /// </summary>
        private int moveBackwardToTenLevelWFilter(int stIndex, int stopIndex, double tenVlevel)
        {
            int ind = stIndex;
            double v_scale = aCurWfm.VerticalScale;
            double v_off = aCurWfm.VerticalOffset;
            int tempstarto2 = stIndex;
            if ((aCurWfm.data[tempstarto2] * v_scale - v_off) <= tenVlevel)
            {
                tempstarto2 -= MAV_NOOF_SAMPLE_TO_AVG;
            }
            if (tempstarto2 < 0)
            {
                tempstarto2 = cursor1;
            }
            for (int i = tempstarto2; i >= stopIndex; i--)
            {
                if ((aCurWfm.data[i] * v_scale - v_off) <= tenVlevel)
                {
                    tempstarto2 = i;
                    break;
                }
            }
            return tempstarto2;
        }
        /// <summary>
        /// Walks forward on the voltage from stIndex: slope 2 advances while the value is at or
        /// above the level, giving the first sample below, and any other slope gives the first
        /// sample above. The bound is cursor2 when Vg is true, ignoring stopIndex, and stopIndex
        /// otherwise; reaching it returns the bound minus one.
        /// </summary>
        private int moveForwardToTenLevelW(int stIndex, double tenVlevel, sbyte firstEdgeSlope, bool Vg, int stopIndex)
        {
            double v_scale = aVolWfm.VerticalScale;
            double v_off = aVolWfm.VerticalOffset;
            if (Vg)
            {
                if (firstEdgeSlope == 2)
                {
                    while ((aVolWfm.data[stIndex] * v_scale - v_off) >= tenVlevel)
                    {
                        if (stIndex <= cursor2 - 1)
                            stIndex++;
                        else
                        {
                            //Undesired Situation to understand
                            stIndex = cursor2 - 1;
                            break;
                        }
                    }
                }
                else
                {
                    while ((aVolWfm.data[stIndex] * v_scale - v_off) <= tenVlevel)
                    {
                        if (stIndex <= cursor2 - 1)
                            stIndex++;
                        else
                        {
                            //Undesired Situation to understand
                            stIndex = cursor2 - 1;
                            break;
                        }
                    }
                }
            }
            else
            {
                if (firstEdgeSlope == 2)
                {
                    while ((aVolWfm.data[stIndex] * v_scale - v_off) >= tenVlevel)
                    {
                        if (stIndex <= stopIndex - 1)
                            stIndex++;
                        else
                        {
                            //Undesired Situation to understand
                            stIndex = stopIndex - 1;
                            break;
                        }
                    }
                }
                else
                {
                    while ((aVolWfm.data[stIndex] * v_scale - v_off) <= tenVlevel)
                    {
                        if (stIndex <= stopIndex - 1)
                            stIndex++;
                        else
                        {
                            //Undesired Situation to understand
                            stIndex = stopIndex - 1;
                            break;
                        }
                    }
                }
            }
            return stIndex;
        }
        /// <summary>
        /// Current version of the same forward walk, with the same slopes and bounds.
        /// </summary>
        private int moveForwardToTenLevelWCurr(int stIndex, double tenVlevel, sbyte firstEdgeSlope, bool Vg, int stopIndex)
        {
            double v_scale = aCurWfm.VerticalScale;
            double v_off = aCurWfm.VerticalOffset;
            if (Vg)
            {
                if (firstEdgeSlope == 2)
                {
                    while ((aCurWfm.data[stIndex] * v_scale - v_off) >= tenVlevel)
                    {
                        if (stIndex <= cursor2 - 1)
                            stIndex++;
                        else
                        {
                            //Undesired Situation to understand
                            stIndex = cursor2 - 1;
                            break;
                        }
                    }
                }
                else
                {
                    while ((aCurWfm.data[stIndex] * v_scale - v_off) <= tenVlevel)
                    {
                        if (stIndex <= cursor2 - 1)
                            stIndex++;
                        else
                        {
                            //Undesired Situation to understand
                            stIndex = cursor2 - 1;
                            break;
                        }
                    }
                }
            }
            else
            {
                if (firstEdgeSlope == 2)
                {
                    while ((aCurWfm.data[stIndex] * v_scale - v_off) >= tenVlevel)
                    {
                        if (stIndex <= stopIndex - 1)
                            stIndex++;
                        else
                        {
                            //Undesired Situation to understand
                            stIndex = stopIndex - 1;
                            break;
                        }
                    }
                }
                else
                {
                    while ((aCurWfm.data[stIndex] * v_scale - v_off) <= tenVlevel)
                    {
                        if (stIndex <= stopIndex - 1)
                            stIndex++;
                        else
                        {
                            //Undesired Situation to understand
                            stIndex = stopIndex - 1;
                            break;
                        }
                    }
                }
            }
            return stIndex;
        }
        
        /// <summary>Switching Loss PreExecution does the import </summary>
        public override void  preExecute(System.Object currentItem)
        {
            // Clears the layout flags, validates sources, measures the record peaks, then imports:
            // cursor-based when cursor gating is on, otherwise over currentItem. Each measurement
            // is preceded by a 5,000,000-tick (half-second) pause; measurement failures become
            // E489 and failures of the span import E102.
            resetAllForFreeRun();
            WaveformChunkingModuleInterface WMCMmodule = PWR2App.Application.WfmChunkModule;
            System.String aCaller = SourceType;
            bool powerfactorEnabled = SLpowerFactorCorrectionEnabled;
            bool cgEnabled = SLcursorGatingEnabled;
            System.String powerfactortypekey = SLpowerFactorType;
            System.String edgeSourceType_Display = SLedgeSource;
            bool gatingpresentOrNot = SLgateVoltageEnabled;
            System.String voltage_Display = app.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
            
            preImportChecks(aCaller);
            
            checkIfSourceParamsEqual(aCaller, voltage_Display, edgeSourceType_Display);
            
            checkSource(aCaller, CurrentSource);
            // N-channel peaks are the scope maxima of voltage and current.
            if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
            {
                try
                {
                    System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 5000000));
                    measProxy.ImmediateSource1 = VoltageSource;
                    measProxy.ImmediateType = "MAXIMUM";
                    maxScopeSwitchVoltage = measProxy.ImmediateValue;
                    System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 5000000));
                    measProxy.ImmediateSource1 = CurrentSource;
                    measProxy.ImmediateType = "MAXIMUM";
                    maxScopeSwitchCurrent = measProxy.ImmediateValue;
                }
                catch (System.Exception exc)
                {
                    System.Exception ex = exc;
                    throw new PWRException("E489");
                }
            }
            else
            {
                try
                {
                    System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 5000000));
                    measProxy.ImmediateSource1 = VoltageSource;
                    measProxy.ImmediateType = "MINIMUM";
                    maxScopeSwitchVoltage = measProxy.ImmediateValue;
                    // P-channel peaks are the negated minima, so they are positive magnitudes
                    // matching the inverted data used later.
                    maxScopeSwitchVoltage = -maxScopeSwitchVoltage;
                    System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 5000000));
                    measProxy.ImmediateSource1 = CurrentSource;
                    measProxy.ImmediateType = "MINIMUM";
                    maxScopeSwitchCurrent = measProxy.ImmediateValue;
                    maxScopeSwitchCurrent = -maxScopeSwitchCurrent;
                }
                catch (System.Exception exc)
                {
                    System.Exception ex = exc;
                    throw new PWRException("E489");
                }
            }
            
            // With cursor gating the import goes through the cursor range and marks
            // importedBefore; otherwise it uses the span passed in.
            if (cgEnabled)
            {
                importSLedgeSource(gatingpresentOrNot);
            }
            else
            {
                try
                {
                    importEdgeSource(currentItem, edgeSourceType_Display, gatingpresentOrNot);
                }
                catch (System.Exception)
                {
                    throw new PWRException("E102");
                }
            }
        }
        
        /// <summary>
        /// In gate mode only the gate source is imported, into source two, leaving source one as it
        /// was; otherwise voltage and current are both imported.
        /// </summary>
        private void  importEdgeSource(System.Object currentItem, System.String edgeSource, bool gatedVoltage)
        {
            if (gatedVoltage)
            {
                aController.SourceTwo = edgeSource;
                aController.processSourceTwoWaveform((Zalrotor.Scope.Applications.PWR.wfm.WaveformSpan) currentItem);
            }
            else
            {
                importVoltageandCurrent(currentItem);
            }
        }
        /// <summary>
        /// Cursor-based import of the gate or of voltage and current; importedBefore then
        /// suppresses the confirmation in later voltage-and-current imports.
        /// </summary>
        private void  importSLedgeSource(bool gatedVoltage)
        {
            if (gatedVoltage)
            {
                cursorBasedImportforGated(SLedgeSource);
            }
            else
            {
                cursorBasedImportforVoltageandCurrent();
            }
            importedBefore = true;
        }
        
        /// <summary>Does nothing</summary>
        public override void  pwrExecute()
        {
        }
        
        // This fn is used to intialize all the algorithm holders to their original values.
        public virtual void  resetAll()
        {
            // Returns the edge, cycle, cursor and result state to initial values; setupInit calls
            // it after performSetup. The index arrays are cleared separately by resetBuffers at
            // the start of execute.
            firstEdgeType = (sbyte) 0;
            numberOfedges = 0;
            startIndexOFF = 0;
            startIndexON = 0;
            startTimeOFF = 0;
            startTimeON = 0;
            integeralofCyclesON = 0;
            integeralofCyclesOFF = 0;
            cursor1 = 0;
            cursor2 = 0;
            startPhaseIndex = 0;
            stopPhaseIndex = 0;
            cyclesON = 0;
            cyclesOFF = 0;
            importedBefore = false;
            totalEnergy = 0; totalLoss = 0; maxtONEnergy = 0; mintONEnergy = 0; maxtOFFEnergy = 0; mintOFFEnergy = 0; tONLoss = 0; tOFFLoss = 0;
            lowLevelCur = 0; lowLevelVol = 0; averageTONEnergy = 0; averageTOFFEnergy = 0;
            twoEdge = false;
            oneEdgeON = false;
            oneEdgeOFF = false;
            PWR2App.Application.WfmChunkModule.CursorGatingRequired = false;
            minTonLoss = 0; maxTonLoss = 0; minToffLoss = 0; maxToffLoss = 0;
        }

        /// <summary>
        /// All six arrays have the same length from intialize, so one loop clears them.
        /// </summary>
        public virtual void  resetBuffers()
        {
            for (int i = 0; i < startIndexONarray.Length; i++)
            {
                startIndexONarray[i] = 0;
                stopIndexONarray[i] = 0;
                startIndexOFFarray[i] = 0;
                stopIndexOFFarray[i] = 0;
                gateVoltageIndex[i] = 0;
                filteredCurrentIndex[i] = 0;
            }
        }
        public override void  resultsReady()
        {
            // Formats, ends the first-run period, raises the property change, then sends each
            // string to its RGPIB property, losses before energies, using the index mapping from
            // formatresults.
            formatresults();
            isFirstTime = false;
            
            PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_RESULTS);
            
            OnPropertyChange(args);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MIN_TON_LOSS, null, resultStringArray[0]);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MAX_TON_LOSS, null, resultStringArray[1]);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_AVG_TON_LOSS, null, resultStringArray[2]);
            
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MIN_TOFF_LOSS, null, resultStringArray[6]);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MAX_TOFF_LOSS, null, resultStringArray[7]);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_AVG_TOFF_LOSS, null, resultStringArray[8]);
            
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MIN_TON_ENERGY, null, resultStringArray[3]);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MAX_TON_ENERGY, null, resultStringArray[4]);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_AVG_TON_ENERGY, null, resultStringArray[5]);
            
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MIN_TOFF_ENERGY, null, resultStringArray[9]);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MAX_TOFF_ENERGY, null, resultStringArray[10]);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_AVG_TOFF_ENERGY, null, resultStringArray[11]);
            
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_TOTAL_LOSS, null, resultStringArray[12]);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_TOTAL_ENERGY, null, resultStringArray[13]);
        }
        
        public virtual void  setSLVGLevel(double newVGValue)
        {
            SLVGLevel = newVGValue;
        }
        
        public virtual void  setSLrdsOnValueEnabled(bool newrdsOnValueEnabled)
        {
            SLrdsOnValueEnabled = newrdsOnValueEnabled;
        }
        
        public virtual void  setSLVnILevelType(System.String newVnILevelType)
        {
            SLVnILevelType = newVnILevelType;
        }
        /// <summary>
        /// Prepares a run: validates sources, marks the first run, binds aVolWfm and aCurWfm to the
        /// controller's source-one and source-two waveforms, turns scope gating, cursors and zoom
        /// off, copies every switching-loss option through this object's own
        /// PowerEnergyConfigInterface, validates the sources, enables the gate channel when used,
        /// performs setup, resets state and sets up the import. It ends by classifying the edge
        /// source as live or reference.
        /// </summary>
        public override void  setupInit()
        {
            ValidateSources();
            isFirstTime = true;
            WMFCMmodule = app.WfmChunkModule;
            commonConfiguration = app.CommonConfigController;
            powerConfig = this;
            System.String edgeSourceType = powerConfig.SwitchingLossEdgeSource;
            System.String CC = commonConfiguration.getCommonInputsConfigProvider().CommonConfigCurrentSource;
            System.String VC = commonConfiguration.getCommonInputsConfigProvider().CommonConfigVoltageSource;
            
            aVolWfm = aController.SourceOneWfm;
            aCurWfm = aController.SourceTwoWfm;
            commonConfiguration.scopeGatingOff();
            
            commonConfiguration.cursorModeOff();
            commonConfiguration.zoomModeOff();
            
            PWR2App.Application.CommonConfigController.scopeGatingOff();
            
            commonConfiguration.setSourceCommonConfigReq(true);
            commonConfiguration.CurrentSourceReq = true;
            commonConfiguration.VoltageSourceReq = true;

            SLAbsoluteHystLevel = powerConfig.SwitchingLossAbsoluteHystLevel;
            SLAbsoluteILevel = powerConfig.SwitchingLossAbsoluteILevel;
            SLAbsoluteRefLevel = powerConfig.SwitchingLossAbsoluteRefLevel;
            SLAbsoluteVLevel = powerConfig.SwitchingLossAbsoluteVLevel;
            SLCursorGatingEnabled = powerConfig.SwitchingLossCursorGatingEnabled;
            SLDeviceType = powerConfig.SwitchingLossDeviceType;
            SLEdgeLevelType = powerConfig.SwitchingLossEdgeLevelType;
            SLEdgeSource = powerConfig.SwitchingLossEdgeSource;
            SLFilterEnabled = powerConfig.SwitchingLossFilterEnabled;
            SLGateVoltage = powerConfig.SwitchingLossGateVoltage;
            SLNPChannel = powerConfig.SwitchingLossNPchannel;
            SLPercentageHystLevel = powerConfig.SwitchingLossPercentageHystLevel;
            SLPercentageILevel = powerConfig.SwitchingLossPercentageILevel;
            SLPercentageRefLevel = powerConfig.SwitchingLossPercentageRefLevel;
            SLPercentageVLevel = powerConfig.SwitchingLossPercentageVLevel;
            SLPFCEnabled = powerConfig.SwitchingLossPFCEnabled;
            SLPowerFactorType = powerConfig.SwitchingLossPowerFactorType;
            SLRdsON = powerConfig.SwitchingLossRdsON;
            setSLrdsOnValueEnabled(powerConfig.SwitchingLossrdsOnValueEnabled);
            SLSignalConditionEnabled = powerConfig.SwitchingLossSignalConditionEnabled;
            SLVCEValue = powerConfig.SwitchingLossVCEValue;
            setSLVnILevelType(powerConfig.SwitchingLossVnILevelType);
            SLSwitchONenabled = powerConfig.SwitchingLossswitchOnEnabled;
            setSLVGLevel(powerConfig.SwitchingLossvgLevel);

            System.String enteredMath = powerConfig.PowerEnergyMathWaveformDestination;
            // The math destination may not be the voltage source (E301); in gate mode the gate
            // source may be neither the math destination (E306) nor the voltage or current source
            // (E301).
            if (enteredMath.Equals(VC))
            {
                throw new PWRException("E301");
            }
            if (SLgateVoltageEnabled)
            {
                if (edgeSourceType.Equals(enteredMath))
                {
                    throw new PWRException("E306");
                }
                if (edgeSourceType.Equals(VC) || edgeSourceType.Equals(CC))
                {
                    throw new PWRException("E301");
                }
            }
            
            // 2nd Step - We are configuring the gate, as we'll use it as a source of the waveform
            if (SLgateVoltageEnabled)
            {
                // Turns the gate channel on and registers it as the edge source before
                // performSetup runs.
                verProxy.setSelectedStateForWaveform(edgeSourceType, "ON");
                commonConfiguration.EdgeSourceReq = true;
                commonConfiguration.setEdgeSource(edgeSourceType);
            }
            commonConfiguration.performSetup();
            resetAll();
            // 3rd Step - Performing the Setting Up for the Import.
            setAlgoSources();
            SourceType = aCommInterface.CommonConfigSourceType;
            
            // Chunking is off and import on, cursor gating follows the configuration, and the
            // chunking operation runs on the voltage source before the peak-power scope setup.
            WMFCMmodule.ChunkingRequired = false;
            WMFCMmodule.setImportRequired(true);
            WMFCMmodule.CursorGatingRequired = powerConfig.SwitchingLossCursorGatingEnabled;
            WMFCMmodule.performChunkingOperation(VoltageSource);
            doPeakPowerLossScopeSetUp();
            
            int i;
            // Checks the first four live and reference channel names: a live channel sets
            // SOURCE_TYPE_LIVE and returns at once, a reference channel sets SOURCE_TYPE_REF and
            // returns, and a math source sets SOURCE_TYPE_LIVE but keeps looping. With no match
            // the field keeps its previous value.
            for (i = 0; i < 4; i++)
            {
                if (edgeSourceType.Equals(Constants_Fields.CHANNELS_LIVE[i]))
                {
                    this.edgeSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
                    return;
                }
                else if (edgeSourceType.Equals(Constants_Fields.MATH1) || edgeSourceType.Equals(Constants_Fields.MATH2) || edgeSourceType.Equals(Constants_Fields.MATH3) || edgeSourceType.Equals(Constants_Fields.MATH4))
                {
                    this.edgeSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
                }
                else if (edgeSourceType.Equals(Constants_Fields.CHANNELS_REF[i]))
                {
                    this.edgeSourceType = Constants_Fields.SOURCE_TYPE_REF;
                    return;
                }
            }
        }

        /// <summary>
        /// Sets current samples below 8/256 of the current channel's vertical scale to the raw zero
        /// code, e.g. below 0.03125 for a scale of 1. The loop length comes from aVolWfm.
        /// </summary>
        private void  signalConditioning()
        {
            double minC = 0, minV = 0;
            System.String voltageSource = VoltageSource;
            System.String currentSource = CurrentSource;
            double distinctVolts = verProxy.getScaleForChannel(voltageSource);
            double distincts = verProxy.getScaleForChannel(currentSource);
            minC = 8 * distincts / 256;
            minV = 8 * distinctVolts / 256;
            short z1 = (short) ((0 + aVolWfm.VerticalOffset) / aVolWfm.VerticalScale);
            short z2 = (short) ((0 + aCurWfm.VerticalOffset) / aCurWfm.VerticalScale);
            for (int i = 0; i < aVolWfm.Length; i++)
            {
                if ((aCurWfm.data[i] * aCurWfm.VerticalScale - aCurWfm.VerticalOffset) < minC)
                    aCurWfm.data[i] = z2;
            }
        }
        
        /// <summary>
        /// For a live source it stops acquisition, sets a sequence stop condition, runs and waits
        /// until the scope is done, reporting E110 on failure. Unless the source is a reference, it
        /// runs the single-acquisition check while the box has not been shown and then records it
        /// as shown.
        /// </summary>
        public override void  triggerSetup()
        {
            System.String CaseFrom = SourceType;
            commonControl.commonAcquisition();
            if (CaseFrom.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
            {
                acqProxy.AcquisitionState = "STOP";
                acqProxy.StopCondition = "SEQUENCE";
                acqProxy.AcquisitionState = "RUN";
                try
                {
                    commonControl.waitOnbusy();
                }
                catch (System.Exception)
                {
                    throw new PWRException("E110");
                }
            }
            if (!CaseFrom.Equals(Constants_Fields.SOURCE_TYPE_REF))
            {
                if (!(app.PWRAlgorithm.isBoxShown()))
                {
                    commonControl.singleAcquisitionCheck();
                    app.MMToSequencerMessageInterface.setBoxShown(true);
                }
            }
        }
        /// <summary>
        /// Checks the part of the record after the second edge. temptstart is halfway from edge 1
        /// to cursor2, e.g. edge 1000 and cursor2 1999 give 1500. In gate mode a stored
        /// indexOfNextON equal to it returns false at once. Otherwise backward searches from
        /// cursor2, voltage against 90 % of its peak and then current at 10 %, store their results
        /// in indexOfNextON, and the method returns false if either stops exactly at temptstart.
        /// </summary>
        private bool validateNextSwitchONorOFF()
        {
            int temptstart = cursor2 - ((cursor2 - edgeIndexBuf[1]) / 2);
            if (SLgateVoltageEnabled)
                if (indexOfNextON == temptstart)
                    return false;
            
            indexOfNextON = moveBackwardToTenLevelWFallSlope(temptstart, cursor2, maxScopeSwitchVoltage * 0.9, aVolWfm);

            // Handling the Scenario of the 3rd Edge detection.
            if (indexOfNextON == temptstart)
                return false;
            else
            {
                indexOfNextON = moveBackwardToTenLevelW(temptstart, cursor2, maxScopeSwitchCurrent * 0.1, aCurWfm);

                // Handling the Scenario of the 3rd Edge detection.
                if (indexOfNextON == temptstart)
                    return false;
                else
                    return true;
            }
        }
    }
}
