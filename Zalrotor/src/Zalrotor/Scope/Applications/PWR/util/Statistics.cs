namespace Zalrotor.Scope.Applications.PWR.util
{
	
	
	/// <summary>
	/// Holds statistics values and per-acquisition cursor values; no calculation is done in this
	/// class.
	/// </summary>
	public sealed class Statistics
	{
		internal System.Collections.ArrayList statDisplay;
		internal bool error = false;
		
		public System.String ErrStr
		{
			get
			{
				return errStr;
			}
			
			set
			{
				errStr = value;
			}
			
		}
		public bool IsValid
		{
			get
			{
				return isValid;
			}
			
			set
			{
				isValid = value;
			}
			
		}
		public double Max
		{
			get
			{
				return max;
			}
			
			set
			{
				max = value;
			}
			
		}
		public double Mean
		{
			get
			{
				return mean;
			}
			
			set
			{
				mean = value;
			}
			
		}
		public double Min
		{
			get
			{
				return min;
			}
			
			set
			{
				min = value;
			}
			
		}
		public System.String Name
		{
			get
			{
				return name;
			}
			
			set
			{
				name = value;
			}
			
		}
		public int OldPopulation
		{
			get
			{
				return oldPopulation;
			}
			
			set
			{
				oldPopulation = value;
			}
			
		}
		/// <summary>
		/// The getter returns max - min; a value passed to the setter is stored but never read
		/// back.
		/// </summary>
		public double PeakToPeak
		{
			get
			{
				return max - min;
			}
			
			set
			{
				peakToPeak = value;
			}
			
		}
		public int Population
		{
			get
			{
				return population;
			}
			
			set
			{
				population = value;
			}
			
		}
		public double StandardDeviation
		{
			get
			{
				return standardDeviation;
			}
			
			set
			{
				standardDeviation = value;
			}
			
		}
		public System.Collections.ArrayList StatDisplay
		{
			get
			{
				return statDisplay;
			}
			
			set
			{
				statDisplay = value;
			}
			
		}
		internal double SumMeas
		{
			get
			{
				return sumMeas;
			}
			
			set
			{
				sumMeas = value;
			}
			
		}
		internal double SumMeasSqu
		{
			get
			{
				return sumMeasSqu;
			}
			
			set
			{
				sumMeasSqu = value;
			}
			
		}
		public System.String UnitString
		{
			get
			{
				return unitString;
			}
			
			set
			{
				unitString = value;
			}
			
		}
		public bool Error
		{
			get
			{
				return error;
			}
			
			set
			{
				error = value;
			}
			
		}
		
		internal double mean;
		internal double max;
		internal double min;
		
		internal double standardDeviation;
		internal int population;
		internal double peakToPeak;
		internal bool isValid;
		internal System.String name;
		internal double acqMin = 0.0;
		internal double acqMax = 0.0;
		internal double acqMinIndex = 0.0;
		internal double acqMaxIndex = 0.0;
		internal double acqNumPeak = 0.0;
		internal double sumMeas;
		internal double sumMeasSqu;
		internal double acqNum = 0.0;
		internal double acqPeakPeak = 0.0;
		internal System.String unitString;
		internal System.String errStr;
		/// <summary>
		/// Not touched by reset(), so it survives a reset.
		/// </summary>
		public int oldPopulation;
		
		/// <summary>  Constructor
		/// 
		/// </summary>
		public Statistics()
		{
			isValid = true;
			// The display list is synchronized, so it can be shared between threads.
			statDisplay = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
		}
		
		/// <summary>
		/// Calls are ignored; no statistics are added.
		/// </summary>
		public void  add(System.String name, double value_Renamed)
		{
		}
		
		/// <summary>  Returns acquisition's maximum measurement value applicable for cursor measurements. </summary>
		internal double getAcqMax()
		{
			return acqMax;
		}
		
		/// <summary>  Returns location of acquisition's maximum measurement value applicable for cursor measurements. </summary>
		internal double getAcqMaxIndex()
		{
			return acqMaxIndex;
		}
		
		/// <summary>  Returns acquisition's minimum measurement value applicable for cursor measurements. </summary>
		internal double getAcqMin()
		{
			return acqMin;
		}
		
		/// <summary>  Returns location of acquisition's minimum measurement value applicable for cursor measurements. </summary>
		internal double getAcqMinIndex()
		{
			return acqMinIndex;
		}
		
		/// <summary>  Returns number of measurements taken over an acquisition. </summary>
		internal double getAcqNum()
		{
			return acqNum;
		}
		
		/// <summary>  Returns number of peaks in measurement over an acquisition. </summary>
		internal double getAcqNumPeak()
		{
			return acqNumPeak;
		}
		
		/// <summary>  Returns peak-to-peak of peaks in measurement over an acquisition. </summary>
		internal double getAcqPeakPeak()
		{
			return acqPeakPeak;
		}
		
		/// <summary>  Resets max, min, mean, peakToPeak, population, standardDeviation to
		/// zero and set isValid to FALSE.
		/// </summary>
		public void  reset()
		{
			// Acquisition values go back to zero before the summary values.
			setAcqMax(0.0);
			setAcqMaxIndex(0.0);
			setAcqMin(0.0);
			setAcqMinIndex(0.0);
			setAcqNum(0.0);
			setAcqNumPeak(0.0);
			setAcqPeakPeak(0.0);
			// After a reset, IsValid is false, unlike a new instance where it starts as true.
			IsValid = false;
			Max = 0.0;
			Mean = 0.0;
			Min = 0.0;
			// This has no effect on PeakToPeak, which is still computed from Max and Min, both
			// zero after the reset.
			PeakToPeak = 0.0;
			Population = 0;
			StandardDeviation = 0.0;
			SumMeas = 0.0;
			SumMeasSqu = 0.0;
			resetStatDisplay();
		}
		
		/// <summary>  Clear the statistics data for display </summary>
		public void  resetStatDisplay()
		{
			statDisplay.Clear();
		}
		
		/// <summary>  Stores acquisition's maximum measurement value applicable for cursor measurements. </summary>
		public void  setAcqMax(double newValue)
		{
			acqMax = newValue;
		}
		
		/// <summary>  Stores location of acquisition's maximum measurement value applicable for cursor measurements. </summary>
		public void  setAcqMaxIndex(double newValue)
		{
			acqMaxIndex = newValue;
		}
		
		/// <summary>  Stores acquisition's minimum measurement value applicable for cursor measurements. </summary>
		public void  setAcqMin(double newValue)
		{
			acqMin = newValue;
		}
		
		/// <summary>  Stores location of acquisition's minimum measurement value applicable for cursor measurements. </summary>
		public void  setAcqMinIndex(double newValue)
		{
			acqMinIndex = newValue;
		}
		
		/// <summary>  Stores number of measurements taken over an acquisition. </summary>
		public void  setAcqNum(double newValue)
		{
			acqNum = newValue;
		}
		
		/// <summary>  Stores number of peaks in measurement over an acquisition. </summary>
		public void  setAcqNumPeak(double newValue)
		{
			acqNumPeak = newValue;
		}
		
		/// <summary>  Stores peak-to-peak of peaks in measurement over an acquisition. </summary>
		public void  setAcqPeakPeak(double newValue)
		{
			acqPeakPeak = newValue;
		}
	}
}
