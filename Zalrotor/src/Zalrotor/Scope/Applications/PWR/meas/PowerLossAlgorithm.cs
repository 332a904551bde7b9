/*
 * Description : This class is used to find the Peak value of Power loss 
 */
using System;
using beltara.dso.meas;
using beltara.api.tds.waveform;
using beltara.apps.dso.algo.wam.interfaces;
using beltara.apps.dso.algo.wam.util;
using beltara.apps.dso.algo.wam;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.wfm;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces;
using beltara.apps.dso.proxies;
using Zalrotor.Scope.Applications.PWR.interfaces.results;


namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// Finds the switching edges of the voltage waveform and from them computes power loss per
	/// switching cycle and over the ON and OFF transitions. It keeps per-acquisition and cumulative
	/// minimum, maximum and average values. Instance state is filled in by preExecute and execute,
	/// so one instance serves one measurement at a time.
	/// </summary>
	public class PowerLossAlgorithm : PeakPowerFinder, PowerEnergyPowerLossResultsInterface
	{
				/* These handles are needed to allow the application to get to the 
		* construction, execution, and result interfaces to the WAM controller.
		*/
		public static ConstructionWAMInterface cwi;
		/// <summary>
		/// These handles are shared by every instance because they are static. initialize assigns
		/// them again on each construction.
		/// </summary>
		public static ExecuteWAMInterface ewi;
		public static ResultWAMInterface rwi;
		
		/*
		 * This crossing array is the location of 10-30-50-90 percentage points and
		 * their corresponding angles in the current channel
		 */
		[NonSerialized]
		public int[] edgeBuffer90Voltage = null;
		
		/// <summary>
		/// Edge index buffer, filled by the edge finder with the sample indices where the voltage
		/// crosses the reference level. Consecutive entries alternate between the ON and OFF
		/// transitions.
		/// </summary>
		[NonSerialized]
		public int[] edgeBuffer10Current = null;

		public int lengthControlVairable = 0;
		
		/*---------------------------Internal Variables-------------------------------*/
		bool debug = false;
		int edgeCounter = 0;
		double lastEdgeValue = 0.0;
		StaticAllocatedShortWaveform curWfm;			// This is the source two channel
		StaticAllocatedShortWaveform volWfm;			// This is the source one channel
		int waveformLength; 				// length of the waveform which is being operated
		
		// The following variables are used to hold the scales and offset
		// information for the source channel
		double currVertScale = 0.0;
		double currVertOffset = 0.0;
		double volVertScale = 0.0;
		double volVertOffset = 0.0;
		
		// The slope of the rise edge in the channel that is being operated on
		bool riseslopeFlag = false;
		
		// This holds the value of the average value of the power loss
		double averagePowerLossValue = 0.0;
		internal int counter = 0;
		
		// These are Indexes for the Period Calculations.
		int indexOFF = 0;
		int indexON = 0;
		
		// This holds the value of the Max. Power Loss 
		double maxPowerLossValue = 0.0;

		// This holds the value of the Min. Power Loss
		double minPowerLossValue = 0.0;

		// These are values of time for positive edges of current
		[NonSerialized]
		public double[] edgeBuffer10CurrentTimeValues = null;
		
		bool tempFlagForPreviousMinMaxAndAverage = true;
		
		// This holds the value of the Min. Power Loss for all cycles in aquisiotion
		double minPowerLossValueForAllAcqusitions = 0.0;

		// This holds the value of the Max. Power Loss for all cycles in aquisiotion
		double maxPowerLossValueForAllAcquisitions = 0.0;
		
		// This holds the value of the Avg. Power Loss for all cycles in aquisiotion
		double accumulatedAveragePowerLossValue = 0.0;
		
		// This flag is used to indicate whether or not we are running in Free Run
		// or in a coherency setting(Stop after acquisition or Single Mode)
		bool freenRunFlag = false;
		
		/// <summary>
		/// Running sum of averagePowerLossValue * counter over earlier free-run acquisitions. It is
		/// the numerator for the cumulative average.
		/// </summary>
		double tempAccumulatedAveragePowerLossValue = 0.0;
		
		// This gives us the total number of cycles until the previous acquisition is stopped.
		// Required for calculation of Average in Free Run operation of the
		// Scope
		int accumulatedPreviousCounter = 0;
		
		/*
			 * The variables below this point (listed as public instance variables) are all
			 * public for testing the correctness of the algorithm outside the operation of
			 * the application and is done with the assumption that the application is in
			 * line.
			 */
		bool tONandOFFflag = false;
		public int[] edgeBuffer10VoltageN = null;
		public int[] edgeBuffer90CurrentN = null;
		public double[] edgeBuffer90CurrentTimeValuesN = null;
		public double[] edgeBuffer10VoltageTimeValuesN = null;
		double timeStep = 0.0;
		int counterTON = 0;
		int counterTOFF = 0;
		public double ChannelSpecificMax = 0.0;		
		public double refLevelat90ForVoltage = 0.0;
		public double refLevelat10ForVoltage = 0.0;
		public double refLevelat10ForCurrent = 0.0;
		public double averagePowerLosstON = 0.0;
		public double averagePowerLosstOFF = 0.0;
		public double maxPowerLosstON = 0.0;
		public double maxPowerLosstOFF = 0.0;
		public double accmaxPowerLosstON = 0.0;
		public double accmaxPowerLosstOFF = 0.0;
		public double minPowerLosstON = 0.0;
		public double minPowerLosstOFF = 0.0;
		public double accminPowerLosstON = 0.0;
		public double accminPowerLosstOFF = 0.0;
		public double accuaveragePowerLosstOFF = 0.0;
		public double accuaveragePowerLosstON = 0.0;
	
		int accumulatedPreviousCounterOFF = 0;
		//gives total count of cycles for ON power and Single Mode operation
		int accumulatedPreviousCounterON = 0;
		
		double tempAccumulatedAveragePowerLossValueOFF = 0.0;
		double tempAccumulatedAveragePowerLossValueON = 0.0;
		
		/// <summary>
		/// When true, the next waveformStatistics call seeds the cumulative ON and OFF min and max
		/// from the current acquisition. It is true at construction and is set true again by
		/// resetall.
		/// </summary>
		public bool tempFlagForPreviousMinMaxAndAveragetOFF = true;
		public bool tempFlagForPreviousMinMaxAndAveragetON = true;
		
		//TO DISPLAY WARNING IF ANY DROP IS THERE IN THE WAVEFORM, WARNING DISPLAYED ONLY ONCE
		bool warningforIncreasingRL = true;
		/// <summary>
		/// Lets warning 804 be reported once, after all cycles are processed, rather than once per
		/// cycle.
		/// </summary>
		bool warningToBeDisplayedAfterCalculatingForAllCycles = false;
		
		double averagePeriod = 0.0;
		/// <summary>
		/// This flag is used for determining the first edge.The first edge indicates
		/// whether this device was operating at a high or at a medium frequency.
		/// </summary>
		double firstslope=0.0;
		
		double powerLossValue =0.0;
		
		double powerLossValueTon = 0.0;
		
		double powerLossValueToff = 0.0;
		
		double powerAreaVariable = 0.0;
		
		public PowerLossAlgorithm(AbstractMeasurement aParent):base(aParent)
		{
			InitBlock();
			initialize();
		}

		public virtual double AveragePowerLossValue
		{
			get
			{
				return averagePowerLossValue;
			}	
		}
		
		 public virtual double CumulativeAveragePowerLossValue
		{
			get
			{
				return accumulatedAveragePowerLossValue;
			}	
		}
		 public virtual double CumulativeMaxPowerLossValue 
		{
			get
			{
				return maxPowerLossValueForAllAcquisitions;
			}	
		}
		 public virtual double CumulativeMinPowerLossValue 
		{
			get
			{
				return minPowerLossValueForAllAcqusitions;
			}	
		}
		 public virtual double FrequencyOfTheVoltageSignal 
		{
			get
			{
				return 1.0/(edgeBuffer90Voltage[2]*(double)volWfm.HorizontalScale + (double)volWfm.HorizontalOffset 
				           - (edgeBuffer90Voltage[0]*(double)volWfm.HorizontalScale + (double)volWfm.HorizontalOffset));
			}	
		}
		 public virtual double MaxPowerLossValue 
		{
			get
			{
				return maxPowerLossValue;
			}	
		}
		 public virtual double MinPowerLossValue 
		{
			get
			{
				return minPowerLossValue;
			}	
		}
		 public virtual string[] Results
		{
			get
			{
				return new string[] {"abc", "bbc", "cbc", "dbc", "ebc", "fbc", "gbc",
				 	"hbc", "ibc", "jbc", "kbc", "lbc", "mbc", "nbc"};
			}
		}
		
		public override string Name
		{		
			get
			{
				return Constants_Fields.MEAS_POWER_ENERGY_POWERLOSS;
			}
		}
			
		public virtual double ToffAveragePowerLossValue 
		{
			get
			{
				return averagePowerLosstOFF;
			}	
		}
		
		public virtual double ToffCumulativeAveragePowerLossValue 
		{
			get
			{
				return accuaveragePowerLosstOFF;
			}	
		}
		
		public virtual double ToffCumulativeMaxPowerLossValue 
		{
			get
			{
				return accmaxPowerLosstOFF;
			}	
		}
		
		public virtual double ToffCumulativeMinPowerLossValue 
		{
			get
			{
				return accminPowerLosstOFF;
			}	
		}
		
		public virtual double ToffMaxPowerLossValue 
		{
			get
			{
				return maxPowerLosstOFF;
			}	
		}
		
		public virtual double ToffMinPowerLossValue 
		{
			get
			{
				return minPowerLosstOFF;
			}	
		}
		
		// Results for Ton 
		public virtual double TonAveragePowerLossValue 
		{
			get
			{
				return averagePowerLosstON;
			}	
		}
		
		public virtual double TonCumulativeAveragePowerLossValue 
		{
			get
			{
				return accuaveragePowerLosstON;
			}	
		}
		
		public virtual double TonCumulativeMaxPowerLossValue 
		{
			get
			{
				return accmaxPowerLosstON;
			}	
		}
		
		public virtual double TonCumulativeMinPowerLossValue 
		{
			get
			{
				return accminPowerLosstON;
			}	
		}
		
		public virtual double TonMaxPowerLossValue 
		{
			get
			{
				return maxPowerLosstON;
			}	
		}
		
		public virtual double TonMinPowerLossValue 
		{
			get
			{
				return minPowerLosstON;
			}	
		}
		internal PWRMeasurement aMeasurement;
		internal TotalLossCompositeAlgorithm aTotalLossAlgorithm;
		/// <summary>
		/// The total loss algorithm is looked up once through the parent measurement. Parent must
		/// be a PWRMeasurement, or the cast throws.
		/// </summary>
		private void  InitBlock()
		{
			aMeasurement = (PWRMeasurement) Parent;
			aTotalLossAlgorithm =
				(TotalLossCompositeAlgorithm)
				aMeasurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS);
		}
		
		// Calculates average of the power loss
		public virtual void  averagePowerLossArea()
		{
			averagePowerLossValue /= counter;
			averagePowerLosstON /= counterTON;
			averagePowerLosstOFF /= counterTOFF;
		}
		
		/*
		 * calculate10LForOFFVolSlopeRisingMovingBkdfrom50 starts here
		 * --------------------------------------------------------------- The
		 * calculate10LForOFFVolSlopeRisingMovingBkdfrom50 measurement is calculated over
		 * the entire waveform it accepts both movingFwd as well as movingBkd calls
		 */
		public virtual int calculate10LForOFFVolSlopeRisingMovingBkdfrom50(double[] data, int stopIndex, double refLevelvalue)
		{
			double valPrev = 0.0;
			double valNow = 0.0;
			
			int thresholdCrossingPoints = 0;
			int i = 0;
			double voltageValue = 0.0;
			
			i = stopIndex;
			voltageValue = data[i];
			do
			{
				thresholdCrossingPoints = i;
				voltageValue = data[--i];
			}
			while (voltageValue >= refLevelvalue);
			
			return thresholdCrossingPoints;
		}

        /// <summary>
        /// Same as the array overload, but each raw sample is converted with the voltage scale and
        /// offset (raw * scale - offset). volVertScale and volVertOffset must be set first, which
        /// peakPowerLoss does.
        /// </summary>
        public virtual int calculate10LForOFFVolSlopeRisingMovingBkdfrom50(StaticAllocatedShortWaveform waveform1, int stopIndex, double refLevelvalue)
		{
			double valPrev = 0.0;
			double valNow = 0.0;
			
			int thresholdCrossingPoints = 0;
			int i = 0;
			double voltageValue = 0.0;
			
			i = stopIndex;
			voltageValue = (waveform1.data[i] * volVertScale) - volVertOffset;
			
			do
			{
				thresholdCrossingPoints = i;
				voltageValue = (waveform1.data[--i] * volVertScale) - volVertOffset;
			}
			while (voltageValue >= refLevelvalue);
			
			return thresholdCrossingPoints;
		}
		
		/*
		 * calculate10LForOFFVolSlopeRisingMovingBkdfrom50 ends here
		 * --------------------------------------------------------------- The
		 * calculate10LForOFFVolSlopeRisingMovingBkdfrom50 measurement is calculated over
		 * the entire waveform it accepts both movingFwd as well as movingBkd calls
		 */
		
		/*
		 * calculate10LForONSlopeCurRisingMovingBkdfrom50 starts here
		 * --------------------------------------------------------------- The
		 * calculate10LForONSlopeCurRisingMovingBkdfrom50 measurement is calculated over
		 * the entire waveform it accepts both movingFwd as well as movingBkd calls
		 */
		public virtual int calculate10LForONSlopeCurRisingMovingBkdfrom50(double[] data, int stopIndex, double refLevelvalue)
		{
			double valPrev = 0.0;
			double valNow = 0.0;
			
			int thresholdCrossingPoints = 0;
			int i = 0;
			double voltageValue = 0.0;
			
			i = stopIndex;
			voltageValue = data[i];
			do
			{
				thresholdCrossingPoints = i;
				voltageValue = data[--i];
			}
			while (voltageValue >= refLevelvalue);
			
			return thresholdCrossingPoints;
		}

		/*
		 * calculate10LForONSlopeCurRisingMovingBkdfrom50 ends here
		 * --------------------------------------------------------------- The
		 * calculate10LForONSlopeCurRisingMovingBkdfrom50 measurement is calculated over
		 * the entire waveform it accepts both movingFwd as well as movingBkd calls
		 */
		
		/*
		 * calculate10LforONSlopeVolFallingMovingFwdfrom50 starts here
		 * --------------------------------------------------------------- The
		 * calculate10LforONSlopeVolFallingMovingFwdfrom50 measurement is calculated over
		 * the entire waveform it accepts both movingFwd as well as movingBkd calls
		 */
		public virtual int calculate10LforONSlopeVolFallingMovingFwdfrom50(double[] data, int stIndex, double refLevelValue)
		{
			double valPrev = 0.0;
			double valNow = 0.0;
			
			int thresholdCrossingPoints = 0;
			int i = 0;
			double voltageValue = 0.0;
			
			i = stIndex;
			voltageValue = data[i];
			do
			{
				if (!(i + 1 > waveformLength))
				{
					thresholdCrossingPoints = i;
					voltageValue = data[++i];
				}
				else
				{
					break;
				}
			}
			while (voltageValue >= refLevelValue);
			return thresholdCrossingPoints;
		}

        public virtual int calculate10LforONSlopeVolFallingMovingFwdfrom50(StaticAllocatedShortWaveform waveform1, int stIndex, double refLevelValue)
		{
			double valPrev = 0.0;
			double valNow = 0.0;
			
			int thresholdCrossingPoints = 0;
			int i = 0;
			double voltageValue = 0.0;
			
			i = stIndex;
			voltageValue = (waveform1.data[i] * volVertScale) - volVertOffset;
			do
			{
				if (!(i + 1 > waveformLength))
				{
					thresholdCrossingPoints = i;
					voltageValue = (waveform1.data[++i] * volVertScale) - volVertOffset;
				}
				else
				{
					break;
				}
			}
			while (voltageValue >= refLevelValue);
			
			return thresholdCrossingPoints;
		}

		/*
		 * calculate10LforONSlopeVolFallingMovingFwdfrom50 ends here
		 * --------------------------------------------------------------- The
		 * calculate10LforONSlopeVolFallingMovingFwdfrom50 measurement is calculated over
		 * the entire waveform it accepts both movingFwd as well as movingBkd calls
		 */
		
		/*
		 * calculate10LOFFCurrSlopeFallingMovingFwdfrom50 starts here
		 * --------------------------------------------------------------- The
		 * calculate10LOFFCurrSlopeFallingMovingFwdfrom50 measurement is calculated over
		 * the entire waveform it accepts both movingFwd as well as movingBkd calls
		 */
		public virtual int calculate10LOFFCurrSlopeFallingMovingFwdfrom50(double[] data, int stIndex, double refLevelValue)
		{
			double valPrev = 0.0;
			double valNow = 0.0;
			
			int thresholdCrossingPoints = 0;
			int i = 0;
			double voltageValue = 0.0;
			
			i = stIndex;
			voltageValue = data[i];
			do
			{
				if (!(i + 1 > waveformLength))
				{
					thresholdCrossingPoints = i;
					voltageValue = data[++i];
				}
				else
				{
					break;
				}
			}
			while (voltageValue >= refLevelValue);
			
			return thresholdCrossingPoints;
		}

		/*
		 * calculate10LOFFCurrSlopeFallingMovingFwdfrom50 ends here
		 * --------------------------------------------------------------- The
		 * calculate10LOFFCurrSlopeFallingMovingFwdfrom50 measurement is calculated over
		 * the entire waveform it accepts both movingFwd as well as movingBkd calls
		 */
		
		/*
		 * calculate90LForOFFVolSlopeRisingMovingFwdfrom50 starts here
		 * --------------------------------------------------------------- The
		 * calculate90LForOFFVolSlopeRisingMovingFwdfrom50 measurement is calculated over
		 * the entire waveform it accepts both movingFwd as well as movingBkd calls
		 */
		public virtual int calculate90LForOFFVolSlopeRisingMovingFwdfrom50(double[] data, int stIndex, double refLevelValue)
		{
			double valPrev = 0.0;
			double valNow = 0.0;
			
			int thresholdCrossingPoints = 0;
			int i = 0;
			double voltageValue = 0.0;
			
			i = stIndex;
			voltageValue = data[i];
			do
			{
				if (!(i + 1 > waveformLength))
				{
					thresholdCrossingPoints = i;
					voltageValue = data[++i];
				}
				else
				{
					break;
				}
			}
			while (voltageValue <= refLevelValue);
			return thresholdCrossingPoints;
		}

		/// <summary>
		/// Walks forward while samples stay at or below the level, returning the last such index.
		/// This finds where a rising edge reaches the upper level.
		/// </summary>
		public virtual int calculate90LForOFFVolSlopeRisingMovingFwdfrom50(StaticAllocatedShortWaveform waveform1, int stIndex, double refLevelValue)
		{
			double valPrev = 0.0;
			double valNow = 0.0;
			
			int thresholdCrossingPoints = 0;
			int i = 0;
			double voltageValue = 0.0;
			
			i = stIndex;
			voltageValue = (waveform1.data[i] * volVertScale) - volVertOffset;
			do
			{
				if (!(i + 1 > waveformLength))
				{
					thresholdCrossingPoints = i;
					voltageValue = (waveform1.data[++i] * volVertScale) - volVertOffset;
				}
				else
				{
					break;
				}
			}
			while (voltageValue <= refLevelValue);

			return thresholdCrossingPoints;
		}

		/*
		 * calculate90LForOFFVolSlopeRisingMovingFwdfrom50 ends here
		 * --------------------------------------------------------------- The
		 * calculate90LForOFFVolSlopeRisingMovingFwdfrom50 measurement is calculated over
		 * the entire waveform it accepts both movingFwd as well as movingBkd calls
		 */
		
		/*
		 * calculate90LforONSlopeVFallingBkdfrom50 starts here
		 * --------------------------------------------------------------- The
		 * calculate90LforONSlopeVFallingBkdfrom50 measurement is calculated over the
		 * entire waveform it accepts both movingFwd as well as movingBkd calls
		 */
		public virtual int calculate90LforONSlopeVFallingBkdfrom50(double[] data, int stIndex, double refLevelValue)
		{
			double valPrev = 0.0;
			double valNow = 0.0;
			int thresholdCrossingPoints = 0;
			int i = 0;
			double voltageValue = 0.0;
			i = stIndex;
			voltageValue = data[i];
			do
			{
				thresholdCrossingPoints = i;
				voltageValue = data[--i];
			}
			while (voltageValue >= refLevelValue);

			return thresholdCrossingPoints;
		}

        /// <summary>
        /// Unlike the array overload, this version walks backward while samples are at or below the
        /// level. From the mid-level point of a falling edge this finds where the voltage was last
        /// at the upper level. Running past index 0 throws.
        /// </summary>
        public virtual int calculate90LforONSlopeVFallingBkdfrom50(StaticAllocatedShortWaveform waveform1, int stIndex, double refLevelValue)
		{
			double valPrev = 0.0;
			double valNow = 0.0;
			int thresholdCrossingPoints = 0;
			int i = 0;
			double voltageValue = 0.0;
			i = stIndex;
			voltageValue = (waveform1.data[i] * volVertScale) - volVertOffset;
			do
			{
				thresholdCrossingPoints = i;
				voltageValue = (waveform1.data[--i] * volVertScale) - volVertOffset;
			}
			while (voltageValue <= refLevelValue);
			
			return thresholdCrossingPoints;
		}
		/*
		 * calculate90LforONSlopeVFallingBkdfrom50 ends here
		 * --------------------------------------------------------------- The
		 * calculate90LforONSlopeVFallingBkdfrom50 measurement is calculated over the
		 * entire waveform it accepts both movingFwd as well as movingBkd calls
		 */
		public virtual void  calculateMaxMinTonToff()
		{
			if (powerLossValueTon > maxPowerLosstON)
			{
				maxPowerLosstON = powerLossValueTon;
			}
			
			if (powerLossValueTon < minPowerLosstON)
			{
				minPowerLosstON = powerLossValueTon;
			}
			averagePowerLosstON += powerLossValueTon;
			
			if (powerLossValueToff > maxPowerLosstOFF)
			{
				maxPowerLosstOFF = powerLossValueToff;
			}
			
			if (powerLossValueToff < minPowerLosstOFF)
			{
				minPowerLosstOFF = powerLossValueToff;
			}
			averagePowerLosstOFF += powerLossValueToff;
		}
		
		public virtual void  calculateMinMaxPowerLoss()
		{
			if (powerLossValue > maxPowerLossValue)
			{
				maxPowerLossValue = powerLossValue;
			}
			if (powerLossValue < minPowerLossValue)
			{
				minPowerLossValue = powerLossValue;
			}
			averagePowerLossValue += powerLossValue;
		}
		
		/// <summary>
		/// Rectangle-rule integral of v * i over samples [startCount, stopCount), giving energy in
		/// joules. Indices are truncated to int and the stop sample is excluded. Example: 100
		/// samples at 200 V and 1 A with a 1 ns step give 2e-5 J.
		/// </summary>
		public virtual void  calculatePowerArea(double startCount, double stopCount, int uniqueCounter)
		{
			powerAreaVariable = 0.0;
            
			for (int jj = (int)startCount; jj < (int)stopCount; jj++)
			{				
				double volVal = ((double)volWfm.data[jj] *
							volWfm.VerticalScale) - volWfm.VerticalOffset;
				
				double curVal = ((double)curWfm.data[jj] *
							curWfm.VerticalScale) - curWfm.VerticalOffset;
				
				powerAreaVariable += volVal*curVal*timeStep;
				}
		}
		
		public virtual int calculateStartIndex(int voltageIndex, int currentIndex)
		{
			int indexNeeded = 0;
			
			if (voltageIndex < currentIndex)
				indexNeeded = voltageIndex;
			else
				indexNeeded = currentIndex;

			return indexNeeded;
		}

		public virtual int calculateStopIndex(int voltageIndex, int currentIndex)
		{
			int indexNeeded = 0;
			
			if (voltageIndex > currentIndex)
				indexNeeded = voltageIndex;
			else
				indexNeeded = currentIndex;
			return indexNeeded;
		}
		
		public virtual void  convertShortToDoubleDataValues()
		{
		}

		
		/// <summary>
		/// Needs preExecute to have run the edge finder. It requires more than two edges, and the
		/// first two edges must be more than two samples apart. Otherwise it throws E801.
		/// </summary>
		public override void  execute()
		{
			// Waveform Scale and length cant be different
			if (CurrentWfm.HorizontalScale != VoltageWfm.HorizontalScale)
			{
				// Sample-by-sample products in calculatePowerArea only line up when both waveforms
				// share time base and length.
				throw new PWRException("E201");
			}
			if (CurrentWfm.Length != VoltageWfm.Length)
			{
				throw new PWRException("E202");
			}
			
			int voltageEdgeCount = PWR2App.Application.WamController.TimeEdgeBufferLength1;
			int currentEdgeCount = PWR2App.Application.WamController.TimeEdgeBufferLength2;
			
			// Initialize local varialbes for this routine.
			lastEdgeValue = (double) edgeBuffer90Voltage[voltageEdgeCount - 1];
			edgeCounter = 0;
			edgeCounter = voltageEdgeCount;
			waveformLength = 0;
			waveformLength = WfmLength;
			
			if(edgeBuffer90Voltage[1] - edgeBuffer90Voltage[0] > 2  && edgeCounter>2)
			{
				convertShortToDoubleDataValues();
				
				peakPowerLoss();
				tONandtOFFcalculation();
				try
				{
					// This function calculates the average of the Power Loss
					averagePowerLossArea();
					waveformStatistics();
				}
				catch(Exception)
				{
					throw new PWRException("E801");
				}
				// Both extremes at essentially zero means no cycle produced a loss value, so
				// warning 905 is reported instead of an error.
				double delta = 0.0000000000000000001;
				if(Math.Abs(maxPowerLossValue) < delta && Math.Abs(minPowerLossValue) < delta)
				{
					ErrorNotifier.Notifier.reportWarning(905);			
				}
			}
			else
			{
				throw new PWRException("E801");
			} 
		}

		
		/// <summary>
		/// This method does a cleanup after Power Loss has been calculated.
		/// </summary>
		public override void finalize()
		{
			CommonConfiguration aCc = PWR2App.Application.CommonConfigController;
			aCc.resetMathChannel();
		}
		
		public virtual void  findChunkingInfo()
		{
			WaveformChunkingModuleInterface wfmchunkMod = app.WfmChunkModule;
			double rlen = wfmchunkMod.getRecordLength(VoltageSource);
			if (rlen > PWR2App.Application.ApplicationInpts.getMaxRecordlength())
			{
				throw new PWRException("E104");
			}
		}

		/// <summary>
		/// Counts edges for as long as the stored indices keep increasing. An unused tail of the
		/// buffer is assumed not to continue the increasing sequence.
		/// </summary>
		public virtual int findNumberOfEdges(int[] edgeBuf)
		{
			edgeCounter = 0;
			lastEdgeValue = 0.0;
			
			do 
			{
				edgeCounter++;
				lastEdgeValue = (double) edgeBuf[edgeCounter];
			} 
			while ((edgeBuffer90Voltage[edgeCounter] < edgeBuffer90Voltage[edgeCounter + 1]) && ((edgeCounter + 1) != 0));
			
			return edgeCounter;
		}
		
		/// <summary>
		/// Maps the first edge type to buffer offsets: 1 means the first edge falls (ON at index 1,
		/// OFF at 2), and 2 means it rises (ON at 2, OFF at 3). tONandtOFFcalculation sets its own
		/// offsets again and uses OFF = 1 for type 2.
		/// </summary>
		public virtual void  firstRiseorFallSlopeFromWAM(double firstSlope)
		{
			// "1" indicates the first edge is falling edge,"2" indicates first edge
			// is rising edge
			if (firstSlope == 1)
			{
				indexOFF = 2;
				indexON = 1;
			}
			
			if (firstSlope == 2)
			{
				indexON = 2;
				indexOFF = 3;
			}
		}

		public virtual void  initialize()
		{
			WAMException wamex;

			/* Initialize the handles needed to use the WAM */
			try
			{
				// Each handle is fetched separately. A WAMException leaves that handle at its
				// previous value and is not rethrown.
				cwi = WAMController.getConstructionWAMController(9);
			}
			catch (WAMException wamEx)
			{
				wamex = wamEx;
			}
						
			try
			{
				ewi = WAMController.ExecuteWAMController;
			}
			catch (WAMException wamEx)
			{
				wamex = wamEx;
			}
			
			try
			{
				rwi = WAMController.ResultWAMController;
			}
			catch (WAMException wamEx)
			{
				wamex = wamEx;
			}
			
			// Buffer sizing hint: the maximum record length divided by the samples per cycle.
			lengthControlVairable = PWR2App.Application.ApplicationInpts.getMaxRecordlength()/Constants_Fields.NUMBER_OF_SAMPLES_PER_CYCLES;
			edgeBuffer90Voltage = PWR2App.Application.WamController.IndexEdgeBuffer1;
			
			edgeBuffer10CurrentTimeValues = PWR2App.Application.WamController.TimeEdgeBuffer1;
		}
		
		/// <summary>
		/// Configures and runs the edge finder on the voltage waveform. It must run after the
		/// source waveforms are processed, and it throws E801 when no edge is found.
		/// </summary>
		public virtual void initializeWAMForPeakPowerLoss()
		{
			tONandOFFflag = true;
			
			String voltageSource = VoltageSource;
			String currentSource = CurrentSource;
			
			sbyte primaryWamChannel = PWR2App.Application.WamController.getWamChannelSourcebyte(voltageSource);
			sbyte secondaryWamChannel = PWR2App.Application.WamController.getWamChannelSourcebyte(currentSource);
			
			bool absFlag;
			// In percentage mode the voltage levels are computed from scope min and pk-pk
			// measurements. Otherwise the configured absolute levels are used directly.
			if (RefLevelType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_LOSS_LEVEL_PERCENTAGE))
			{
				absFlag = false;
				setChannelLevels(voltageSource, currentSource);
			}
			else
			{
				absFlag = true;
				refLevelat10ForVoltage = getlowRefLevel();
				refLevelat90ForVoltage = HighRefLevel;
			}
			
			counter = 0;
			
			WfmChunkInfo pwrLossChunkInfoVol = WfmChunkInfo.getWfmChunkInfo(primaryWamChannel);
			
			// Clearing carryover makes the edge search start fresh instead of continuing a
			// previous chunk.
			pwrLossChunkInfoVol.CarryoverFlag = false;

			WfmChunkInfo pwrLossChunkInfoCurr = WfmChunkInfo.getWfmChunkInfo(secondaryWamChannel);
			pwrLossChunkInfoCurr.CarryoverFlag = false;
			
			WAMController.resetAll();
			cwi.isEdgeIndexrequired(true);
			
			// The WAM writes straight into the arrays this class reads, so these references must
			// stay the same arrays held by the WAM controller.
			cwi.EdgeIndexBuffer = edgeBuffer90Voltage;
			cwi.setEdgeBuffer(edgeBuffer10CurrentTimeValues);
			cwi.setSlope((sbyte) 3);
			cwi.Waveform = VoltageWfm;
			cwi.isHysteresisInVolt(absFlag);
			cwi.Hysteresis = getHysterisisBandLevel();
			cwi.setRefLevelID((sbyte) 6);
			cwi.setRefLevel(RefLevel);
			cwi.setChannel(primaryWamChannel);
			try
			{
				ewi.executeEdgeFinding();
				PWR2App.Application.WamController.EdgeBufferLength1 = rwi.NumEdgesInBufferOne;	            
			}
			catch(Exception)
			{
				throw new PWRException("E801");
			}
			
			edgeCounter = PWR2App.Application.WamController.TimeEdgeBufferLength1;
			
			if (!(edgeCounter > 0))
			{
				throw new PWRException("E801");
			}
			firstslope = rwi.FirstEdgeOneType;
		}
		
		/// <summary>
		/// Computes the loss of each full switching cycle. One cycle runs from the upper-level
		/// point of an ON edge to the matching point two edges later. Energy over that span times
		/// 1/period gives average power. Example: 2e-5 J over a 10 us period gives 2 W.
		/// </summary>
		public virtual void peakPowerLoss()
		{
			// Variable to hold the value of 90 percentage when volatge is falling edge
			// (moving backward)
			double posEdgeVoltage90End = 0.0;
			
			// Variable to hold the value of 90 percentage for next rising
			// voltage(moving forward) need to calculate the period
			double posEdgeVoltage90EndNext = 0.0;

			// Variable to hold the value of 10 percentage for next falling
			// current
			int posEdgeVoltage10StartNext = 0;

			//Variable to hold the value of 10 percentage for next voltage(fallingesge current(posedgecurrent10start)
			int posEdgeCurrent10Start = 0;

			// Temporary variable
			double thisValue = 0.0;

			// Variables to hold the hscale and hoffset of the channel
			double xScale = 0.0;
			double xOff = 0.0;
			
			// This value is used for calculating the period at any time
			double realPeriodInverse = 0.0;
			
			//Temporary variables
			indexON = 0;
			indexOFF = 0;
			averagePowerLossValue = 0.0;
			powerLossValue = 0.0;
			double iii=0.0;
			
			// Go get the source channels that need to be used.
            curWfm = PWR2App.Application.WfmController.SourceTwoWfm;
            volWfm = PWR2App.Application.WfmController.SourceOneWfm;

			xScale = volWfm.HorizontalScale;
			xOff = volWfm.HorizontalOffset;
			int tempCounter = 0;
			averagePeriod = 0.0;
			
			// Channel vertical scales and offsets
			volVertOffset = volWfm.VerticalOffset;
			volVertScale = volWfm.VerticalScale;

			timeStep = PWR2App.Application.WfmController.SourceOneWfm.HorizontalScale;

			// Sets indexON, which offsets every edge lookup in the loop below.
			firstRiseorFallSlopeFromWAM(firstslope);
			
			int iCounter = 0;
			counter = 0;
			// Steps two edges at a time, so i + indexON and i + indexON + 2 are consecutive edges
			// of the same slope.
			for (int i = 0; i + indexON + 2 < edgeCounter ; i += 2)
			{
				/* Find the 90% end of the rising edge by calculating from the
				 * 50% reference level found by the WAM controller.
				 */
				try
				{
					// This routine calculates the 90% points of the wave

					tempCounter = calculate90LforONSlopeVFallingBkdfrom50(volWfm, edgeBuffer90Voltage[i + indexON],refLevelat90ForVoltage);
				}
				catch(Exception te)
				{
					throw new PWRException("E801");

				}

				posEdgeVoltage90End = (double) tempCounter;

				try
				{
					tempCounter = calculate90LforONSlopeVFallingBkdfrom50(volWfm, edgeBuffer90Voltage[i + indexON + 2],refLevelat90ForVoltage);
				}
				catch(Exception te)
				{
					throw new PWRException("E801");

				}

				posEdgeVoltage90EndNext = (double) tempCounter;
		
				// Calculate the value of the period at the particular point
				realPeriodInverse =  1.0/(posEdgeVoltage90EndNext * xScale + xOff - (posEdgeVoltage90End * xScale + xOff));
				
				// Equal indices would make the period zero, so E803 is thrown here. The division
				// above only yields Infinity and does not throw.
				if (Math.Abs(posEdgeVoltage90End - posEdgeVoltage90EndNext)== 0)
				{
					throw new PWRException("E803");
				}
				
				/* If ther are values found then calculate the periods between those
				 * values.
				 */
				// The following code ensures that - NVALUE is not returned
				if (posEdgeVoltage90End != 0 && posEdgeVoltage90EndNext != 0)
				{
					// function to calculate area
					calculatePowerArea(posEdgeVoltage90End, posEdgeVoltage90EndNext , iCounter);
					powerLossValue = powerAreaVariable;
					powerAreaVariable = 0.0;
					counter++;
					
					powerLossValue = powerLossValue * realPeriodInverse;
					// The first cycle seeds max and min. If cycle 0 is skipped, they keep whatever
					// values they held before.
					if (i == 0)
					{
						maxPowerLossValue = powerLossValue;
						minPowerLossValue = powerLossValue;
					}
					
					// Function to calculate Min, Max, and average of Power Loss
					calculateMinMaxPowerLoss();
					
					// This accumulates 1/period, so after division by counter averagePeriod holds
					// the mean switching frequency, not a period.
					averagePeriod += realPeriodInverse;
					
					iCounter++;
				}
			}
			
		}
		/// <summary>
		/// Order matters. Sources are assigned before the waveforms are processed, and the edge
		/// finder runs last on the processed waveforms. A processing failure becomes E102.
		/// </summary>
		public override void  preExecute(System.Object currentItem)
		{
			String sourcetype = SourceType;
			preImportChecks(sourcetype);
			
			findChunkingInfo();

			app.WfmController.SourceOne = VoltageSource;
			app.WfmController.SourceTwo = CurrentSource;

			WfmController wh = PWR2App.Application.WfmController;
			try
			{
				WaveformSpan wfmSpn = new WaveformSpan(0, 100);
				wh.processSourceOneWaveform(wfmSpn);
				wh.processSourceTwoWaveform(wfmSpn);
			}
			catch (ErrorException)
			{
				throw new PWRException("E102");
			}

			// Function to initialise the WAM to calculate the Peak power Loss
			initializeWAMForPeakPowerLoss();
		}
		
		public override void  pwrExecute()
		{
		}
		
		/// <summary>
		/// This is the method that does resetting variables and throws exception in
		/// case we have insufficient results for quering results.
		/// </summary>
		public virtual void  resetall()
		{
			// These variables are used for resetting the flags that are used to
			// perform chunking operations
			String voltageSourceForChunk = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
			String currentSourceForChunk = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
			
			sbyte voltageSourceForChunkSource = PWR2App.Application.WamController.getWamChannelSourcebyte(voltageSourceForChunk);
			sbyte currentSourceForChunkSource = PWR2App.Application.WamController.getWamChannelSourcebyte(currentSourceForChunk);
			
			/*  After a measurement has been done, sure that there are no carryover flags
			 *  set to true. The flags can be set if the algorithm has been cancelled,
			 *  since we must reset the carryover flags to false, if we cancel ourselves.
			 */
			counter=0;
			WfmChunkInfo wfmInfoForVoltageSourceAtReset = WfmChunkInfo.getWfmChunkInfo(voltageSourceForChunkSource);
			wfmInfoForVoltageSourceAtReset.CarryoverFlag = false;
			
			WfmChunkInfo wfmInfoForCurrentSourceAtReset = WfmChunkInfo.getWfmChunkInfo(currentSourceForChunkSource);
			wfmInfoForCurrentSourceAtReset.CarryoverFlag = false;
			
			waveformLength = 0;
			edgeCounter = 0;
			lastEdgeValue = 0.0;
			currVertScale = 0.0;
			currVertOffset = 0.0;
			volVertScale = 0.0;
			volVertOffset = 0.0;
			riseslopeFlag = false;
			averagePowerLossValue = 0.0;
			counter = 0;
			indexOFF = 0;
			indexON = 0;
			maxPowerLossValue = 0.0;
			minPowerLossValue = 0.0;
			firstslope=0.0;
			tempAccumulatedAveragePowerLossValue = 0.0;
			// resetall clears the cumulative min and max (also of ON and OFF), so the next
			// acquisition seeds them in every mode.
			tempFlagForPreviousMinMaxAndAverage = true;
			tempFlagForPreviousMinMaxAndAveragetON = true;
			tempFlagForPreviousMinMaxAndAveragetOFF = true;
			accumulatedAveragePowerLossValue = 0.0;
			accumulatedPreviousCounter = 0;
			
			// This holds the value of the Min. Power Loss for all cycles in
			// aquisiotion
			minPowerLossValueForAllAcqusitions = 0.0;

			// This holds the value of the Max. Power Loss for all cycles in
			// aquisiotion
			maxPowerLossValueForAllAcquisitions = 0.0;
			
			// These variables are used to calculate the ON/OFF period
			counterTON = 0;
			counterTOFF = 0;
			refLevelat90ForVoltage = 0.0;
			refLevelat10ForVoltage = 0.0;
			refLevelat10ForCurrent = 0.0;
			
			// These variables are used to calculate the ON/OFF Power Loss
			averagePowerLosstON = 0.0;
			averagePowerLosstOFF = 0.0;
			maxPowerLosstON = 0.0;
			maxPowerLosstOFF = 0.0;
			accmaxPowerLosstON = 0.0;
			accmaxPowerLosstOFF = 0.0;
			minPowerLosstON = 0.0;
			minPowerLosstOFF = 0.0;
			accminPowerLosstON = 0.0;
			accminPowerLosstOFF = 0.0;
			accuaveragePowerLosstON = 0.0;
			accuaveragePowerLosstOFF = 0.0;
			
			// This gives us the total number of cycles until the previous acquisition is stopped.
			// Required for calculation of Average in Free Run operation of the
			// Scope
			accumulatedPreviousCounterON = 0;
			accumulatedPreviousCounterOFF = 0;
			tempAccumulatedAveragePowerLossValueON = 0.0;
			tempAccumulatedAveragePowerLossValueOFF = 0.0;
			
			//Set the flag true after the reset
			warningforIncreasingRL = true;
		}
		
		public override void  resultsReady()
		{
			firePropertyChange(PropertyNameConstants.POWER_ENERGY_POWER_LOSS_RESULTS, null, null);
		}
		
		
		/// <summary>
		/// Level = minimum + percent/100 * pk-pk. Example: min 0 V, pk-pk 400 V and 90% give 360 V.
		/// The current level always uses 10%.
		/// </summary>
		public virtual void  setChannelLevels(String voltageSource, String currentSource)
		{
			// Front panel programming proxy.
			double hiVal = 0.0;
			double loVal = 0.0;
			int crossPoints = 0;
			int loop = 0;
			double valPrev = 0.0;
			double valNow = 0.0;
			double nowVal = 0.0;
			double isMin = 0.0;
			double sMin = 0.0;
			double localPeak = 0.0;
			
			MeasurementSystemInterface msysi = ScopeProxyRegistry.Registry.MeasurementSystemProxy;
			
			// Set the ref levels based on the amplitude of the voltage waveform
			msysi.ImmediateSource1 = voltageSource;
			msysi.ImmediateType = "MAXIMUM";
			hiVal = msysi.ImmediateValue;
			
			msysi.ImmediateSource1 = voltageSource;
			msysi.ImmediateType = "MINIMUM";
			loVal = msysi.ImmediateValue;
			
			msysi.ImmediateSource1 = voltageSource;
			msysi.ImmediateType = "PK2PK";
			localPeak = msysi.ImmediateValue;
			
			//Ref Level at 90% for voltage channel
			refLevelat90ForVoltage = loVal + (HighRefLevel / 100.0) * localPeak;
			//Ref Level at 10% for voltage channel
			refLevelat10ForVoltage = loVal + (getlowRefLevel() / 100.0) * localPeak;
			
			//Ref Level at 10% for current channel
			msysi.ImmediateSource1 = currentSource;
			msysi.ImmediateType = "MINIMUM";
			loVal = msysi.ImmediateValue;
			
			msysi.ImmediateSource1 = currentSource;
			msysi.ImmediateType = "PK2PK";
			localPeak = msysi.ImmediateValue;
			
			refLevelat10ForCurrent = loVal + (0.1) * localPeak;
		}
		
		public virtual void  setCoreAlgoSources()
		{
			CurrentSource = app.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
			VoltageSource = app.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
		}

		/// <summary>
		/// Scope setup is done first; resetall then clears state before sources and chunking are
		/// configured.
		/// </summary>
		public override void  setupInit()
		{
	        CommonConfiguration aCommonConfiguration = PWR2App.Application.CommonConfigController;
			aCommonConfiguration.scopeGatingOff();
			aCommonConfiguration.cursorModeOff();
			aCommonConfiguration.zoomModeOff();
			PWR2App.Application.CommonConfigController.setSourceCommonConfigReq(true);
			PWR2App.Application.CommonConfigController.CurrentSourceReq = true;
			PWR2App.Application.CommonConfigController.VoltageSourceReq = true;
			PWR2App.Application.CommonConfigController.performSetup();
			
			resetall();
			setAlgoSources();

			// The source Type is attained from the Device Profile
			SourceType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
			
			// The wfmchunkMod has a real-time clock that times the WaveformChunking algorithm
			WaveformChunkingModuleInterface wfmchunkMod = app.WfmChunkModule;

			/* The setImportRequired() method of the waveformchunking assures that the waveforms
			 * will be imported when the performChunkingOperation method of the wfmchunkMod object
			 * is called. */
			wfmchunkMod.ChunkingRequired = false;
			
			// This call makes the wfmmchunkmod.getImportRequired method return back true values
			wfmchunkMod.setImportRequired(true);
			
			// Assert the absence CursorGatingRequired, since there are no cursors in display
			wfmchunkMod.CursorGatingRequired = false;
			
			// This segment of code calls for a chunking operation on the entire
			// waveform requesting for the voltage source.
			wfmchunkMod.performChunkingOperation(VoltageSource);

			doPeakPowerLossScopeSetUp();
		}
		
		/*
		 * TONandtOFFcalculation starts here
		 * --------------------------------------------------------------- This
		 * function calculates the Ton and Toff and their associated Average, Min, Max,
		 * and Cumulative values
		 */
		public virtual void  tONandtOFFcalculation()
		{
			// Indexes to hold the values of the 90% for rising Edge, used for ON duration
			int index90End = 0;
			// Index to hold the values of the 10% for rising Edge
			int index90Start = 0;
			// Indexes to hold the next values of the 90% for rising Edge
			int index90EndNext = 0;
			// Index to hold the values of the 10% for falling Edge
			int index10Start = 0;
			// Index to hold the next values of the 90% for falling Edge
			int index10EndNext = 0;
			double absoluteDiff = 0.0;
			double diffThreshold = 0.05;
			int CurrentStart1 = 0;
			double loval = 0.0;
			double xScale = volWfm.HorizontalScale;
			double xOff = volWfm.HorizontalOffset;
			
			// These variable are holds the values for the power loss and their
			// calculations for Ton
			powerLossValueTon = 0.0;
			powerLossValueToff = 0.0;
			int ilow = 0;
			int ihi = 0;
			
			// Temporary variable
			averagePowerLosstON = 0.0;
			averagePowerLosstOFF = 0.0;
			counterTON = 0;
			counterTOFF = 0;
			// Relies on counter from peakPowerLoss. If it is zero, the result is NaN or Infinity.
			averagePeriod /= counter;
			
			/* Since we have already calculated the average period as for general Power loss, we
			 * use this calcuation again, for the purpose of calculating Ton(On) and Toff(OFF).
			 */
			int tempCounterForToff = 0;

			if (firstslope == 1)
			{
				indexOFF = 2;
				indexON = 1;
			}
			if (firstslope == 2)
			{
				indexON = 2;
				indexOFF = 1;
			}
			
			timeStep = PWR2App.Application.WfmController.SourceOneWfm.HorizontalScale;
			
			// Both offsets must stay inside the edge count. Each pass handles one ON and one OFF
			// transition.
			for (int i = 0; i + indexOFF < edgeCounter && i + indexON < edgeCounter; i += 2)
			{
				// Calculate the 90% falling edge backwards
				try
				{
					ilow = calculate90LforONSlopeVFallingBkdfrom50(volWfm, edgeBuffer90Voltage[i + indexON],
				                                               refLevelat90ForVoltage);
				}
				catch(Exception te)
				{
					throw new PWRException("E801");
				}

				index90Start = ilow;

				// Calculate the 10% falling edge moving forwards
				try
				{
					ilow = calculate10LforONSlopeVolFallingMovingFwdfrom50(volWfm,
				                                                       edgeBuffer90Voltage[i + indexON],
				                                                       refLevelat10ForVoltage);
				}
				catch(Exception te)
				{
					throw new PWRException("E801");
				}

				if (Math.Abs(index90Start - ilow) == 0)
				{
					throw new PWRException("E803");
				}
				
				absoluteDiff = Math.Abs(index90Start - ilow);
				
				// Inverse of the ON transition time. Only the mean frequency below is used to
				// scale the loss.
				double TTON= 1.0/(ilow * xScale + xOff - (index90Start * xScale + xOff));
				
				
				// The following code ensures that -NVALUE is not returned
				// Calculate the area of the power waveform in the duration where the device
				// is in ON.
				if (index90Start != 0 && ilow != 0)
				{
					try
					{
						calculatePowerArea(index90Start, ilow, tempCounterForToff);
						powerLossValueTon = powerAreaVariable;
						powerAreaVariable = 0.0;
					}
					catch(Exception e)
					{
						throw new PWRException("E801");
					}
					
					counterTON++;
					
					// Calculate Power Loss by multiplying it with period
					powerLossValueTon *= averagePeriod;
				}
				
				if (i == 0)
				{
					maxPowerLosstON = powerLossValueTon;
					minPowerLosstON = powerLossValueTon;
				}
				
				int index10End = 0;
				// This value when using compare is NVALUE which is lesser than
				// the threshold, hence we are writing the code to make this a
				// zero
				
				// Calculate the 10% point of a rising edge of a waveform in the
				// backward direction in the voltage channel
				try
				{
					index10End = calculate10LForOFFVolSlopeRisingMovingBkdfrom50(volWfm, edgeBuffer90Voltage[i + indexOFF],refLevelat10ForVoltage);
				}
				catch(Exception te)
				{
					throw new PWRException("E801");
				}
				
				/* Find the 90-90 values to determine if there was a change in the
				 * reference level
				 */
				try
				{
					index90EndNext = calculate90LForOFFVolSlopeRisingMovingFwdfrom50(volWfm, edgeBuffer90Voltage[i + indexOFF],refLevelat90ForVoltage);
				}
				catch(Exception te)
				{
					throw new PWRException("E801");
				}
				
				
				if (Math.Abs(index10End - index90EndNext) == 0)
				{
					throw new PWRException("E803");
				}
				
				// A transition three samples wide or less is too coarsely sampled. Warning 804 is
				// raised once per reset, after the loop.
				if (Math.Abs(index10End - index90EndNext) <= 3.0 || absoluteDiff <= 3.0)
				{
					if(warningforIncreasingRL)
					{
						warningToBeDisplayedAfterCalculatingForAllCycles = true;
					}
					warningforIncreasingRL =false;
				}
				absoluteDiff = 0;
				
				
				// Inverse of the OFF transition time, computed like the one above.
				double realPeriodInverse =  1.0/((double) index90EndNext * xScale + xOff - ((double) index10End * xScale + xOff));
				
				
				
				// The following code ensures that - NVALUE is not returned
				if (index10End != 0 && index90EndNext != 0)
				{
					try
					{
						calculatePowerArea((double)index10End, (double)index90EndNext, tempCounterForToff);
						powerLossValueToff = powerAreaVariable;
						powerAreaVariable = 0.0;
					}
					catch(Exception e)
					{
						throw new PWRException("E801");
					}
					
					counterTOFF++;
					
					// Calculate Power Loss by multiplying it with period
					powerLossValueToff *= averagePeriod;
				}
				
				if (i == 0)
				{
					maxPowerLosstOFF = powerLossValueToff;
					minPowerLosstOFF = powerLossValueToff;
				}
				
				// Function to calculate max, min and average of Power Loss
				calculateMaxMinTonToff();
				
				// Index for the power loss during both ON(Ton) and OFF(Toff)
				// duration
				tempCounterForToff++;
			}
			// Reported once after all cycles so the warning appears a single time.
			if(warningToBeDisplayedAfterCalculatingForAllCycles)
			{
				ErrorNotifier.Notifier.reportWarning(804);		
				warningToBeDisplayedAfterCalculatingForAllCycles = false;
			}
			
	}

		/*
		 * tONandtOFFcalculation ends here
		 * --------------------------------------------------------------- This
		 * function calculates the Ton and Toff and their associated Average, Min, Max,
		 * and Cumulative values
		 */
		
		public override void  triggerSetup()
		{
			String sourcetype = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
			AcquisitionSystemInterface acqsys = ScopeProxyRegistry.Registry.AcquisitionSystemProxy;
			PWR2App.Application.CommonControl.commonAcquisition();
			
			if (sourcetype.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
			{
				acqsys.AcquisitionState = "STOP";
				acqsys.StopCondition = "SEQUENCE";
				acqsys.AcquisitionState = "RUN";
				
				try
				{
					PWR2App.Application.CommonControl.waitOnbusy();
				}
				catch (Exception e)
				{
					throw new PWRException("E110");
				}
			}
			
			if (!sourcetype.Equals(Constants_Fields.SOURCE_TYPE_REF))
			{
				if (!PWR2App.Application.PWRAlgorithm.isBoxShown())
				{
					PWR2App.Application.CommonControl.singleAcquisitionCheck();
					PWR2App.Application.MMToSequencerMessageInterface.setBoxShown(true);
				}
			}
			CommonInputsConfigInterface cmInp = PWR2App.Application.DataController.CommonInputsConfigInterface;
			
		}
		
		/// <summary>
		/// Updates cumulative results. The min, max and average of all acquisitions change only in
		/// free run. Otherwise they stay at the values seeded from the first acquisition after a
		/// reset.
		/// </summary>
		public virtual void  waveformStatistics()
		{
			int tempCounter = 0;
			
			// Temporary flag to check for if the statistics need to be computed
			if (tempFlagForPreviousMinMaxAndAverage == true)
			{
				minPowerLossValueForAllAcqusitions = minPowerLossValue;

				//This sets whether the average from the previous aquisition is
				//used in the current. true signifies yes
				maxPowerLossValueForAllAcquisitions = maxPowerLossValue;
				accumulatedAveragePowerLossValue = 0.0;
				tempFlagForPreviousMinMaxAndAverage = false;
			}

             // Compute average period for for all the acquisitions in the case of free run, set
			// start  of period from max, to maximize
			if (PWR2App.Application.Sequencer.getSequencingMode().Equals(Constants_Fields.SEQ_MODE_STRING_FREE_RUN))
			{
				if (minPowerLossValue < minPowerLossValueForAllAcqusitions)
				{
					minPowerLossValueForAllAcqusitions = minPowerLossValue;
				}
				if (maxPowerLossValue > maxPowerLossValueForAllAcquisitions)
				{
					maxPowerLossValueForAllAcquisitions = maxPowerLossValue;
				}
				// Cycle-weighted mean over acquisitions. Example: earlier 10 cycles averaging 2 W
				// (sum 20) and now 5 cycles at 4 W give (20 + 20) / 15 = 2.67 W.
				accumulatedAveragePowerLossValue = (tempAccumulatedAveragePowerLossValue + averagePowerLossValue * counter) / (accumulatedPreviousCounter + counter);
                
				// Running totals are updated after the average so that it uses only the earlier
				// acquisitions plus this one.
				accumulatedPreviousCounter += counter;
				tempAccumulatedAveragePowerLossValue += averagePowerLossValue * counter;
			}
			
			//TON
			//For average of each waveform in a Single mode acquisiton
			//the average of average for each waveform is calculated 
			
			if (tempFlagForPreviousMinMaxAndAveragetON == true)
			{
				accminPowerLosstON = minPowerLosstON;
				accmaxPowerLosstON = maxPowerLosstON;
				//This sets whether the average from the previous aquisition is
				//used in the current. true signifies yes
				accuaveragePowerLosstON = 0.0;
				tempFlagForPreviousMinMaxAndAveragetON = false;
			}
			if (PWR2App.Application.Sequencer.getSequencingMode().Equals(Constants_Fields.SEQ_MODE_STRING_FREE_RUN))
			{
				
				if (minPowerLosstON < accminPowerLosstON)
				{
					accminPowerLosstON = minPowerLosstON;
				}
				if (maxPowerLosstON > accmaxPowerLosstON)
				{
					accmaxPowerLosstON = maxPowerLosstON;
				}
				accuaveragePowerLosstON = (tempAccumulatedAveragePowerLossValueON + averagePowerLosstON * counterTON) / (accumulatedPreviousCounterON + counterTON);

				accumulatedPreviousCounterON += counterTON;
				tempAccumulatedAveragePowerLossValueON += averagePowerLosstON * counterTON;
			}
			
			//TOFF
			//For average of each waveform in a Single mode acquisiton
			//the average of average for each waveform is calculated 
			if (tempFlagForPreviousMinMaxAndAveragetOFF == true)
			{
				accminPowerLosstOFF = minPowerLosstOFF;
				accmaxPowerLosstOFF = maxPowerLosstOFF;
				//This sets whether the average from the previous aquisition is
				//used in the current. true signifies yes
				accuaveragePowerLosstOFF = 0.0;
				tempFlagForPreviousMinMaxAndAveragetOFF = false;
			}
			if (PWR2App.Application.Sequencer.getSequencingMode().Equals(Constants_Fields.SEQ_MODE_STRING_FREE_RUN))
			{
				
				if (minPowerLosstOFF < accminPowerLosstOFF)
				{
					accminPowerLosstOFF = minPowerLosstOFF;
				}
				if (maxPowerLosstOFF > accmaxPowerLosstOFF)
				{
					accmaxPowerLosstOFF = maxPowerLosstOFF;
				}
				accuaveragePowerLosstOFF = (tempAccumulatedAveragePowerLossValueOFF + averagePowerLosstOFF * counterTOFF) / (accumulatedPreviousCounterOFF + counterTOFF);
				accumulatedPreviousCounterOFF += counterTOFF;
				tempAccumulatedAveragePowerLossValueOFF += averagePowerLosstOFF * counterTOFF;
			}
		}
	}
}
