/*
 * Ranks the peaks of a power waveform by power and drives the scope's cursors, zoom and area
 * measurement to show either one chosen peak or an on/off switching pair. sort takes the peak
 * powers and their sample indices and keeps the incoming index order in switchArrayValue. It then
 * sorts both arrays together by descending power into powerValues and arrayValues.
 * findPeakBetweenRanges copies the run of ranks between two power bounds into copytable, starting
 * at rank copyStart, and a chosen row of that slice is mapped back through copyStart to a sample
 * index, either to place one cursor or to find its position and type in the incoming order. The
 * switching methods step a pair of positions in switchArrayValue by two, place both cursors
 * through the CAM interfaces and read switching energy and on-time, and one shared instance is
 * handed out by the static PowerEnergyPeakFinderResultsInterface property.
 */
using System;
using System.Runtime.CompilerServices;
using beltara.util;
using Zalrotor.Scope.Applications.PWR.cam;
using Zalrotor.Scope.Applications.PWR.interfaces.cam;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR.peakfinder
{
	/// <summary>
	/// The Class PowerEnergyPeakFinderSortingAlgorithm.
	/// </summary>
	public class PowerEnergyPeakFinderSortingAlgorithm : PowerEnergyPeakFinderResultsInterface
	{
		/// <summary>
		/// Property name carried by the change event that the ZoomEnabled setter raises.
		/// </summary>
		public static String PROP_ZOOM_ENABLED = "PROP_ZOOM_ENABLED";

		/// <summary>Listeners for property events.</summary>
		private PWRPropertyChangedEventHandler ao;

		/// <summary>
		/// Handlers are combined into the single ao delegate; the accessors are marked
		/// Synchronized, so for this instance member they lock on the object while the list
		/// changes.
		/// </summary>
		public event PWRPropertyChangedEventHandler PropertyChange
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add	
			{ 
				ao = (PWRPropertyChangedEventHandler)
					System.Delegate.Combine(ao, value); 
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove	
			{ 
				ao = (PWRPropertyChangedEventHandler) 
					System.Delegate.Remove(ao, value); 
			}
		}

		/// <summary>
		/// Calls every attached handler with this object as sender; with no handler attached
		/// nothing happens.
		/// </summary>
		protected virtual void OnPropertyChange(PWRPropertyChangedEventArgs e)
		{
			if (ao != null) ao(this, e);
		}

		/// <summary>
		/// Lazily created instance returned by the static PowerEnergyPeakFinderResultsInterface
		/// property.
		/// </summary>
		private static PowerEnergyPeakFinderSortingAlgorithm thisAlgo = null;

		/// <summary>
		/// The a peak finder algorithm.
		/// </summary>
		private PeakFinderAlgorithm aPeakFinderAlgorithm = null; 
		/// <summary>
		/// The area.
		/// </summary>
		private double area = 0; 
		/// <summary>
		/// The array values.
		/// </summary>
		private int[] arrayValues = null; 
		/// <summary>
		/// The copyIndex.
		/// </summary>
		private int[] copyIndex = null;
		/// <summary>
		/// The start of copytable within powerValues and arrayValues.
		/// </summary>
		private int copyStart = 0;

		/// <summary>
		/// The copytable.
		/// </summary>
		private double[] copytable = null; 
		/// <summary>
		/// The copytableAsObjArray.
		/// </summary>
		private string[] copytableAsObjArray = null; 
		/// <summary>
		/// The even.
		/// </summary>
		private bool even = false; 
		/// <summary>
		/// The evenMovement.
		/// </summary>
		private bool evenMovement = true; 
		/// <summary>
		/// The ifFirst.
		/// </summary>
		private bool ifFirst = false; 
		/// <summary>
		/// The ifLast.
		/// </summary>
		private bool ifLast = false; 
		/// <summary>
		/// The index1.
		/// </summary>
		private static int index1 = 0; 
		/// <summary>
		/// The index2.
		/// </summary>
		private static int index2 = 0; 
		/// <summary>
		/// The lastPeak.
		/// </summary>
		private int lastPeak = 0; 
		/// <summary>
		/// The maxPower.
		/// </summary>
		private double maxPower = 0;
		/// <summary>
		/// The minPower.
		/// </summary>
		private double minPower = 0; 
		/// <summary>
		/// The numberOfOccur.
		/// </summary>
		private int numberOfOccur = 0;
		/// <summary>
		/// The onTime.
		/// </summary>
		private double onTime = 0;
		/// <summary>
		/// The powerValues.
		/// </summary>
		private double[] powerValues = null;
		/// <summary>
		/// The switchArrayValue.
		/// </summary>
		private int[] switchArrayValue = null; 
		/// <summary>
		/// The zoomFactor.
		/// </summary>
		private int zoomFactor = 0;
		/// <summary>
		/// Backing field of ZoomEnabled; when true the cursor placers compute a zoom factor and
		/// send it with the CAM inputs.
		/// </summary>
		private bool m_bZoomEnabled = false;

		/// <summary>
		/// The minlengthFlag.
		/// </summary>
		private bool minlengthFlag = false;
		/// <summary>
		/// Fraction applied to the computed zoom factor before rounding, so a raw factor of 20
		/// becomes 14.
		/// </summary>
		private double zoomMultiplicationRatio = 0.70;
		// defect 217303
		internal  CAMResultsInterface anResult = null;

		/// <summary>
		/// Set true by switchingFinderUpdate for small peak counts; inside this class only the
		/// IsDisableBoth setter can clear it.
		/// </summary>
		private bool isDisableBoth = false;
		/// <summary>
		/// Record length handed to sort, reused for the CAM inputs and as the full span in the zoom
		/// ratio.
		/// </summary>
		private int recLength=0;
		/// <summary>
		/// Cursor source, taken from the configured current source when sort runs.
		/// </summary>
		private string channel=null;

		/// <summary>
		/// Fetched once by initialize; they stay null if that fetch throws.
		/// </summary>
		private CAMExecuteInterface anExec = null;
		private CAMInputsInterface anIn = null;
		/// <summary>
		/// Cached by findZoomFactor during sort; horScale turns a distance in samples into a time
		/// span in the zoom calculations.
		/// </summary>
		private double horOffset=0;
		private double horScale = 0;
		/// <summary>
		/// Set by sort and cleared by the first CursorForPowerValue assignment after it; both
		/// branches of that setter then perform the same cursor setup.
		/// </summary>
		private bool isFirstTime = false;



		public PowerEnergyPeakFinderSortingAlgorithm()
		{
			// Fetches the CAM interfaces this object uses to place cursors and read cursor
			// results.
			initialize();
		}		

		/// <summary>
		/// Compares the to 2.
		/// </summary>
		/// <param name="p1">The p1.</param>
		/// <param name="p2">The p2.</param>
		/// <returns>Int.</returns>
		private int compareTo(double p1,double p2) 
		{
			// Ordering is reversed so search can bisect a descending array: 1 when p1 is smaller,
			// -1 when larger, 0 when equal.
			double o1 = p1;
			double o2 = p2;
			if(o1<o2) return 1;
			else if(o1>o2) return -1;
			else return 0;
		}

		/// <summary>
		/// Finding energy.
		/// </summary>
		/// <param name="index1">The index1.</param>
		/// <param name="index2">The index 2.</param>
		private void findingEnergy(int index1,int index2)
		{
			// Measures the energy and time span of the pair whose cursors switchingCursorPlacer
			// has just placed.
			PWRMeasurement aMeasurement = PWR2App.Application.Measurement; 
			aPeakFinderAlgorithm =(PeakFinderAlgorithm)aMeasurement.getAlgorithm(Constants.HI_POWER_FINDER);

			beltara.tds.proxies.MeasurementSystemProxy aMeasurementSystemProxy = beltara.tds.proxies.MeasurementSystemProxy.GetMeasurementSystemProxy();
			String scaledWaveformSource = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMathWaveformDestination;
			// Gating is switched on and an AREA measurement is taken on the math waveform
			// destination; its value becomes SwitchingEnergy.
			aMeasurementSystemProxy.GatingState = "ON";
			aMeasurementSystemProxy.ImmediateSource1 = scaledWaveformSource;
			aMeasurementSystemProxy.ImmediateType = "AREA";
			area = aMeasurementSystemProxy.ImmediateValue; 
			double horOffset=PWR2App.Application.WfmController.HorOffset;
			double horScale=PWR2App.Application.WfmController.HorScale;
			double sampleOne = (index1*horScale)+ horOffset;
			double sampleTwo = (index2*horScale)+ horOffset;
				
			// The index-based times from the lines above are replaced by the positions the CAM
			// result reports for both cursors, so onTime is the absolute distance between those
			// cursors.
			sampleOne=anResult.CursorPositionOne;
			sampleTwo= anResult.CursorPositionTwo;
			onTime = Math.Abs(sampleTwo-sampleOne);

		}

		//Defect 218026 -- Work Around because of Arrray.BinarySearch is not working Properly
		/// <summary>
		/// Finds the peak between ranges.
		/// </summary>
		/// <param name="range1">The range 1.</param>
		/// <param name="range2">The range 2.</param>
		/// <param name="peak">The peak</param>
		public virtual void findPeakBetweenRanges(double range1, double range2, double[] peak)
		{
			// range1 is searched with hl 0, giving the first rank whose power is at or below it in
			// descending powerValues; range2 with hl 1, which steps back to the last rank above
			// it. If a search throws, both indices stay 0.
			int peakindex=0;
			int peakindexTwo=0;
			try{
				peakindex=search(getPowerValues(),range1,0);
				peakindexTwo=search(getPowerValues(),range2,1);
			}catch(System.Exception e){
				SupportClass.WriteStackTrace(e, Console.Error);
			} 
			try
			{
					// An exact match on range1 is stepped over so that bound itself is left out of
					// the slice.
					if(peak[peakindex]==range1 && peakindex<peak.Length)
					{
						peakindex++;
					}					
					// Keeps the end index inside peak before it is read.
					if(peakindexTwo>peak.Length-1)
					{
						peakindexTwo=peak.Length-1;
					}
					// An exact match on range2 is likewise excluded, unless the end is already at
					// rank 0.
					if(peak[peakindexTwo]==range2 && peakindexTwo>0)
					{
						peakindexTwo--;
					}
					// When both end values lie on the same side of their bounds, both above or
					// both below, the start moves one rank further in.
					if(peak[peakindex]>range1 && peak[peakindexTwo]>range2)
					{
						peakindex++;
					}
					else if(peak[peakindex]<range1 && peak[peakindexTwo]<range2)
					{
						peakindex++;
					}
					// If the indices have crossed, len is clamped to zero, which leaves copytable
					// empty.
					int len=Math.Max(0,peakindexTwo-peakindex+1);
					// Example: powerValues {9,7,5,3}, range1 8, range2 4: the searches give 1 and
					// 2, no adjustment applies, len is 2, copyStart 1, copytable {7,5} and
					// copyIndex holds their sample indices.
					copyStart=peakindex;
					copytable=new double[len]; 
					copyIndex=new int[len];

					Array.Copy(getPowerValues(),peakindex,copytable,0,len);
					Array.Copy(getarrayValues(),peakindex, copyIndex,0,len);
			}
			catch(System.IndexOutOfRangeException ex)
			{
				// An index outside peak while adjusting is caught before copyStart is assigned, so
				// copytable, copyIndex and copyStart keep the values from the previous call.
				SupportClass.WriteStackTrace(ex, Console.Error);
			}		
		}

		/// <summary>
		/// Finds the zoom factor.
		/// </summary>
		/// <param name="recLength">The record length.</param>
		private void findZoomFactor(int recLength)
		{					
			// Caches the current horizontal offset and scale; the zoom calculations later read
			// these fields, not the live controller.
			horOffset=PWR2App.Application.WfmController.HorOffset;
			horScale=PWR2App.Application.WfmController.HorScale;
			
		}

		/// <summary>
		/// Gets the arrayValues.
		/// </summary>
		/// <returns>Int[].</returns>
		private int[] getarrayValues() 
		{
			return arrayValues;
		}

		/// <summary>
		/// Sorts the time indices of equal power values in ascending order.
		/// </summary>
		private void sortPowerIndices()
		{
			int k=0;
			// For each run of equal neighbouring powers, makes one pass of adjacent swaps that
			// moves smaller sample indices toward the run start, then jumps j to the run end.
			// Example: powers {5,5,3} with indices {40,10,7} become indices {10,40,7}.
			for(int j=0;j<powerValues.Length-1;j++)
			{
				k=j;
				while(k<powerValues.Length-1 && powerValues[k]==powerValues[k+1])
				{
					if(arrayValues[k]>arrayValues[k+1])
					{
						int temp=arrayValues[k];
						arrayValues[k]=arrayValues[k+1];
						arrayValues[k+1]=temp;
					}
					k++;
				}
				j=k;
			}
		}

		/// <summary>
		/// Gets the powerValues.
		/// </summary>
		/// <returns>Double[].</returns>
		public virtual double[] getPowerValues()
		{
			return powerValues;
		}

		/// <summary>
		/// Gets the time value at the specified index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>Int.</returns>
		public virtual int getTimeValue(int index)
		{
			// index is a rank in the sorted order; the result is the sample index paired with the
			// power at that rank.
			return arrayValues[index];
		}

		/// <summary>
		/// Initializes the CAM interfaces.
		/// </summary>
		private void initialize()
		{
			try
			{
				// If one of these reads throws, the stack trace is printed and the interfaces not
				// yet assigned remain null.
				anIn = CAMController.CAMInputsInterface;
				anExec = CAMController.CAMExecuteInterface;
				anResult = CAMController.CAMResultsInterface;
			}
			catch(Exception e)
			{
				SupportClass.WriteStackTrace(e, Console.Error);
			}
		}
		
		/// <summary>
		/// Gets the maxPowerValue.
		/// </summary>
		public virtual double MaxPowerValue
		{
			get
			{
				// Before sort has run this returns the stored maxPower, 0 at start; afterwards it
				// reads the first entry, the largest power in descending order, e.g. 9 from
				// {9,7,5,3}.
				if(!minlengthFlag)
				{
					return this.maxPower;
				}
				else
				{
					this.maxPower = this.powerValues[0];
					return this.maxPower;
				}
			}
		}

		/// <summary>
		/// Gets the minPowerValue.
		/// </summary>
		public virtual double MinPowerValue
		{
			get
			{
				// After sort the last entry is the smallest power, e.g. 3 from {9,7,5,3}; before
				// it, the stored value is returned.
				if(!minlengthFlag)
				{
					return this.minPower; 
				}
				else
				{
					this.minPower = this.powerValues[powerValues.Length-1];
					return this.minPower;
				}
			}
		}

		/// <summary>
		/// Gets the numberOfOccur.
		/// </summary>
		/// <returns>Int.</returns>
		public virtual int Numberofpeaks 
		{			
			get
			{
				// Read from the HI_POWER_FINDER algorithm on every access, so it follows the
				// current measurement.
				PWRMeasurement aMeasurement = PWR2App.Application.Measurement; 
				aPeakFinderAlgorithm=(PeakFinderAlgorithm)aMeasurement.getAlgorithm(Constants.HI_POWER_FINDER);
				numberOfOccur=aPeakFinderAlgorithm.NumberOfPeaks;			
				return numberOfOccur;
			}
		}

		/// <summary>
		/// Get For Singleton Object.
		/// </summary>
		public static PowerEnergyPeakFinderResultsInterface PowerEnergyPeakFinderResultsInterface
		{
			get
			{
				// The first access creates the instance and later accesses return that same
				// object.
				if (thisAlgo == null)
					thisAlgo = new PowerEnergyPeakFinderSortingAlgorithm ();
				return thisAlgo;
			}
		}

		/// <summary>
		/// Gets the Sorted powerValues.
		/// </summary>
		/// <returns>Double[].</returns>
		public virtual string[] SortedPowerValuesList 
		{
			get
			{ 
				// Each read formats every copytable value with five digits into a new
				// copytableAsObjArray, replacing any reordering sortIndexValue made to the
				// previous array. copytable must already exist, which findPeakBetweenRanges
				// ensures.
				NumberToScientificFormatter f = new NumberToScientificFormatter();
				f.NumberOfDigits = 5;
				long length = copytable.Length;
				copytableAsObjArray = new string[copytable.Length];
				
				for ( int i = 0; i < length; i++)
				{
					copytableAsObjArray[i] = f.stringForValue(copytable[i]); 
				}		
				return copytableAsObjArray;
			}
		}

		/// <summary>
		/// Gets the Sorted powerValues.
		/// </summary>
		/// <returns>Double[].</returns>
		public virtual double[] SortedPowerValuesListAsObjArray 
		{
			get
			{ 
				// Returns the array field itself, so changes made by the caller reach this object.
				return this.copytable;
			}
		}

		/// <summary>
		/// Gets the switchingEnergy.
		/// </summary>
		public virtual double SwitchingEnergy
		{
			get 
			{
				// Area from the last findingEnergy call; 0 until a switching pair has been placed.
				return area;
			}
		}


		/// <summary>
		/// Gets the swtchingOntime.
		/// </summary>
		public virtual double SwitchingOntime
		{
			get
			{
				// Cursor distance from the last findingEnergy call; 0 until a pair has been
				// placed.
				return onTime;
			}
		}


		/// <summary>
		/// Get the ifFirst.
		/// </summary>
		/// <returns>Boolean</returns>
		public virtual bool FirstEnabled 
		{
			get
			{
				// Set by switchingPreviousCursorPlacer when the pair reaches its lowest starting
				// position.
				return ifFirst;
			}
		}

		/// <summary>
		/// Set by switchingFinderUpdate from the parity of the chosen peak's position and the type
		/// of the first peak.
		/// </summary>
		private string peakType="ON";
		
		/// <summary>
		/// Get the PeakType.
		/// </summary>
		/// <returns>String</returns>
		public virtual String PeakType
		{
			get
			{
				return peakType;
			}
		}

		/// <summary>
		/// Position in switchArrayValue of the peak chosen by switchingFinderUpdate; keeps its
		/// previous value when the sample index is not found there.
		/// </summary>
		private int peakIndex=0;

		/// <summary>
		/// Get the peakIndex.
		/// </summary>
		/// <returns>Int</returns>
		public virtual int PeakIndex
		{
			get
			{
				return this.peakIndex;
			}
		}

		/// <summary>
		/// Get the lastPeak.
		/// </summary>
		/// <returns>integer</returns>
		public virtual int LastPeak
		{
			get
			{
				// Highest position the second cursor of a pair is meant to reach, set by
				// switchingController.
				return lastPeak;
			}
		}

		/// <summary>
		/// Gets the isDisableBoth.
		/// </summary>
		public virtual bool IsDisableBoth
		{
			get 
			{
				return isDisableBoth; 
			}
			set
			{
				this.isDisableBoth=value;
			}
		}

		/// <summary>
		/// Get the ifLast.
		/// </summary>
		/// <returns>Boolean.</returns>
		public virtual bool LastEnabled 
		{
			get
			{
				// Set when switchingNextCursorPlacer lands index2 on lastPeak, or, when the first
				// peak is OFF, when no further step is possible.
				return ifLast;
			}
		}

		public virtual bool ZoomEnabled
		{
			get
			{
				return this.m_bZoomEnabled;
			}
			set
			{
				// PropertyChange is raised with PROP_ZOOM_ENABLED only when the value actually
				// changes; assigning the current value sends no event.
				bool oldValue = this.m_bZoomEnabled;
				if(oldValue != value)
				{
					this.m_bZoomEnabled = value;
					PWRPropertyChangedEventArgs scEvent = new PWRPropertyChangedEventArgs(PROP_ZOOM_ENABLED, oldValue, value);
					this.OnPropertyChange(scEvent);
				}
			}
		}


		/// <summary>
		/// Sets the cursor to the powerValue.
		/// </summary>
		/// <value>The cursor for power value.</value>
		public virtual int CursorForPowerValue
		{
			set
			{
				// value is a row of copytable; adding copyStart gives its rank in arrayValues,
				// whose entry is the sample index for the single cursor. sort and
				// findPeakBetweenRanges must have run first.
				double refHorScale = PWR2App.Application.WfmController.getRefHorScale(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource);
				int chunkRecordLength =  PWR2App.Application.WfmChunkModule.getRecordLength(channel);
				try
				{
					if(isFirstTime)
					{
						isFirstTime = false;
						if(ZoomEnabled)
						{
							int firstDataYAxisArs=0;
							int secondFirstDataYAxisArs=0;
							int sampleOne = arrayValues[value+copyStart];
							// The zoom span runs from this sample to a neighbour in
							// switchArrayValue: the next entry when it sits at position 0,
							// otherwise the previous one. Array.BinarySearch assumes
							// switchArrayValue is in ascending order.
							int prev_idx = Array.BinarySearch(switchArrayValue,sampleOne);
							
							if(prev_idx == 0)
							{
								firstDataYAxisArs = switchArrayValue[prev_idx+1];
							}
							else
							{
								firstDataYAxisArs = switchArrayValue[prev_idx-1];
							}
				
							secondFirstDataYAxisArs = sampleOne;

							// Example: recLength 10000, sample 4500 with neighbour 4000: diff is
							// 500·horScale, the factor 10000·horScale/diff is 20, and 0.70·20
							// rounds to 14.
							double diff = Math.Abs((secondFirstDataYAxisArs - firstDataYAxisArs) * horScale);							
							zoomFactor = (int)Math.Abs(recLength * horScale / diff);
                            PWR2App.Application.CommonControl.enHanceZoomfactor(refHorScale, chunkRecordLength);
							zoomFactor = (int)Math.Round(zoomMultiplicationRatio * zoomFactor);
						}
						// Gating is switched off and anIn is reset so no earlier cursor setup
						// carries over; one vertical-bar cursor is configured in data-index units
						// on channel with the current record length.
						PWR2App.Application.CommonConfigController.scopeGatingOff();
                        int cursorValue1 = arrayValues[value+copyStart];
						anIn.reset();
                        anIn.setCursorMode(CAMConstants_Fields.CURSOR_MODE_INDEPENDENT);
						anIn.setNumberOfCursors(1);
						//LRM problems
						anIn.VerticalZoomSourceOne=PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
						anIn.VerticalZoomSourceTwo=PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
						anIn.VerticalZoomSourceThree=PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMathWaveformDestination;
                        anIn.setSource(channel);
                        anIn.setRecordLength(recLength);
                        int wfmNoOfDiv  = PWR2App.Application.WfmController.calculateNumberOfDivision(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource);
                        anIn.WfmNoOfDiv = wfmNoOfDiv;
                        anIn.setCursorPositionType(CAMConstants_Fields.CURSOR_POSITION_DATA_INDEX);  
                        anIn.setCursorType(CAMConstants_Fields.CURSOR_TYPE_VBARS);
						if(ZoomEnabled)
						{
							anIn.ZoomNeeded = true;
							anIn.ZoomFactor = zoomFactor;
						}
						else
						{
							anIn.ZoomNeeded = false;
						}
						anExec.setSelectedSourceOn();         
                        // The second argument is 0 because only one cursor is used; afterwards the
                        // source is switched back to the math waveform destination.
                        anExec.associateCursor(cursorValue1, 0);
						anIn.setSource(PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMathWaveformDestination);
					}
					else
					{
						// Repeats the steps of the first-time branch, without clearing
						// isFirstTime.
						if(ZoomEnabled)
						{
							int firstDataYAxisArs=0;
							int secondFirstDataYAxisArs=0;
							int sampleOne = arrayValues[value+copyStart];
							int prev_idx = Array.BinarySearch(switchArrayValue,sampleOne);
							
							if(prev_idx == 0)
							{
								firstDataYAxisArs = switchArrayValue[prev_idx+1];
							}
							else
							{
								firstDataYAxisArs = switchArrayValue[prev_idx-1];
							}
				
							secondFirstDataYAxisArs = sampleOne;

							double diff = Math.Abs((secondFirstDataYAxisArs - firstDataYAxisArs) * horScale);
							zoomFactor = (int)Math.Abs(recLength * horScale / diff);
                            PWR2App.Application.CommonControl.enHanceZoomfactor(refHorScale, chunkRecordLength);
                            zoomFactor = (int)Math.Round(zoomMultiplicationRatio * zoomFactor);
						}
						PWR2App.Application.CommonConfigController.scopeGatingOff();
						int cursorValue1 = arrayValues[value+copyStart];
						anIn.reset();
                        anIn.setCursorMode(CAMConstants_Fields.CURSOR_MODE_INDEPENDENT);
						anIn.setNumberOfCursors(1);
						//LRM problems
						anIn.VerticalZoomSourceOne=PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
						anIn.VerticalZoomSourceTwo=PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
						anIn.VerticalZoomSourceThree=PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMathWaveformDestination;
                        anIn.setSource(channel);
                        anIn.setRecordLength(recLength);
                        int wfmNoOfDiv  = PWR2App.Application.WfmController.calculateNumberOfDivision(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource);
                        anIn.WfmNoOfDiv = wfmNoOfDiv;
                        anIn.setCursorPositionType(CAMConstants_Fields.CURSOR_POSITION_DATA_INDEX);  
                        anIn.setCursorType(CAMConstants_Fields.CURSOR_TYPE_VBARS);
						if(ZoomEnabled)
						{
							anIn.ZoomNeeded = true;
							anIn.ZoomFactor = zoomFactor;
						}
						else
						{
							anIn.ZoomNeeded = false;
						}
						anExec.setSelectedSourceOn();         
						anExec.associateCursor(cursorValue1, 0);
						anIn.setSource(PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMathWaveformDestination);
					}
				}
				catch(Exception)
				{
					// Any failure in the cursor setup is reported as E805 instead of being thrown
					// to the caller.
					ErrorNotifier.Notifier.reportError(Constants.E805 + ""); //Error while setting Cursor Position for selected Peak
				}
			}
		}

		/// <summary>
		/// Gets the numberOfCycles.
		/// </summary>
		/// <returns>Int.</returns>
		public virtual int NumberOfCycles 
		{			
			get
			{
				// Read from the HI_POWER_FINDER algorithm on every access.
				PWRMeasurement aMeasurement = PWR2App.Application.Measurement; 
				aPeakFinderAlgorithm = (PeakFinderAlgorithm)aMeasurement.getAlgorithm(Constants.HI_POWER_FINDER);
				return aPeakFinderAlgorithm.NumberOfCycles;
			}
		}

		/// <summary>
		/// QuickSort.
		/// </summary>
		/// <param name="a">The a.</param>
		/// <param name="b">The b.</param>
		/// <param name="lo0">The lo0.</param>
		/// <param name="hi0">The hi0.</param>
		private void qSort(double[] a, int[] b, int lo0, int hi0) 
		{
			// Hoare-style quicksort that orders a descending and moves each b entry with its a
			// entry. Example: a {3,9,5}, b {10,20,30} become a {9,5,3}, b {20,30,10}.
			int lo = lo0;
			int hi = hi0;
				
			if (hi0 > lo0) 
			{
				double mid = a[(lo0 + hi0) / 2];
				while (lo <= hi) 
				{
					while(lo < hi0 && a[lo] > mid) ++lo;
					while(hi > lo0 && a[hi] < mid) --hi;					
					if (lo <= hi) 
					{
						double T = a[lo];
						int Y = b[lo];
						a[lo] = a[hi];
						b[lo] = b[hi];
						a[hi] = T;
						b[hi] = Y;
						++lo;
						--hi;
					}
				}
				if (lo0 < hi) qSort(a, b, lo0, hi);
				if (lo < hi0) qSort(a, b, lo, hi0);
			}
			// Every call, recursive ones included, copies the first NumberOfPeaks entries into
			// powerValues and arrayValues; the outermost call copies last, after its sub-sorts, so
			// the fields end with the fully sorted prefix.
			setPowerValues(a);
			setarrayValues(b);
		}

		/// <summary>
		/// User defined method to search an array.
		/// </summary>
		/// <param name="array">The array.</param>
		/// <param name="objp">The value.</param>
		/// <returns>Int.</returns>
		private int search(double[] array,double objp,int hl)
		{			
			// Bisects a descending array using compareTo and returns the index of an exact match
			// when it finds one.
			if (array == null)
				throw new ArgumentException("null arg");

			int low = 0;
			int high = array.Length-1;
				
			while (low <= high)
			{
				int mid = (low + high)/2;
				
				int d = compareTo(objp,array[mid]);
		
				if (d < 0)
					high = mid - 1;
				else if (d > 0)
					low = mid + 1;
				else
				{
					return mid;
				}
			}
			// Without a match, low is the insertion position; past the end, the last index is
			// returned. Example {9,7,5,3}, objp 6: low ends at 2, so hl 0 returns 2 (value 5) and
			// hl 1 steps back to 1 (value 7); a step that would land below 1 is undone.
			if(low>array.Length-1)
			{
				return low-1;
			}
			else
			{
				if(array[low]<objp)
				{
					if(hl==1)
					{
						low--;
						if(low<1)
						{
							low++;
						}
						return low;
					}
				}
				return low;
			}
		}

		/// <summary>
		/// Sets the arrayValues.
		/// </summary>
		/// <param name="newarrayValues">The new arrayValues value.</param>
		private void setarrayValues(int[] newarrayValues) 
		{
			// Copies the first NumberOfPeaks entries into the array sort allocated with that
			// length; Array.Copy throws if either array is shorter.
			PWRMeasurement aMeasurement = PWR2App.Application.Measurement; 
			aPeakFinderAlgorithm = (PeakFinderAlgorithm)aMeasurement.getAlgorithm(Constants.HI_POWER_FINDER);
			int numberOfOccur = aPeakFinderAlgorithm.NumberOfPeaks;
			
			Array.Copy(newarrayValues,0,arrayValues,0,numberOfOccur);
		}

		/// <summary>
		/// Sets the powerValues.
		/// </summary>
		/// <param name="newPowerValues">The new powerValues value.</param>
		private void setPowerValues(double[] newPowerValues)	
		{
			// Same copy as setarrayValues, for the power array.
			PWRMeasurement aMeasurement = PWR2App.Application.Measurement; 
			aPeakFinderAlgorithm = (PeakFinderAlgorithm)aMeasurement.getAlgorithm(Constants.HI_POWER_FINDER);
			int numberOfOccur=aPeakFinderAlgorithm.NumberOfPeaks;
			
			Array.Copy(newPowerValues,0,powerValues,0,numberOfOccur);
		}


		/// <summary>
		/// Sorts the specified powerArray, arrayIndex, recordLength.
		/// </summary>
		/// <param name="powerArray">The powerArray.</param>
		/// <param name="arrayIndex">The arrayIndex.</param>
		/// <param name="recordLength">The recordLength.</param>
		public virtual void sort(double[] powerArray,int[] arrayIndex,int recordLength) 
		{
			try
			{
				// Any failure in this block, including a peak count below one, is rethrown as
				// PWRException E805.
				PWRMeasurement aMeasurement = PWR2App.Application.Measurement;
				aPeakFinderAlgorithm = (PeakFinderAlgorithm)aMeasurement.getAlgorithm(Constants.HI_POWER_FINDER);		
				
				int numberOfOccur=aPeakFinderAlgorithm.NumberOfPeaks;

                if (numberOfOccur < 1)
                {
                    throw new IndexOutOfRangeException();
                }
				// The arrays are sized by the current peak count, so powerArray and arrayIndex
				// must hold at least that many entries.
				switchArrayValue=new int[numberOfOccur];
				powerValues=new double[numberOfOccur];
				minlengthFlag=true;					
				arrayValues=new int[numberOfOccur];
				// switchArrayValue is copied before qSort reorders arrayIndex, so it keeps the
				// incoming order that the switching and zoom code index into.
				Array.Copy(arrayIndex,0,switchArrayValue,0,numberOfOccur);
				findZoomFactor(recordLength);	
				recLength=recordLength;
				// powerArray and arrayIndex are sorted in place, so the caller's arrays change
				// too.
				qSort(powerArray,arrayIndex,0,numberOfOccur-1);
				channel=PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
				// Marks the next CursorForPowerValue assignment as the first after this sort.
				isFirstTime = true;
			}
			catch(Exception)
			{
				throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E805");
			}
		}

		/// <summary>
		/// Switching controller.
		/// </summary>
		public virtual void switchingController()
		{
			// Resets the pair to positions (0,1) and sets lastPeak from the count and first peak
			// type. Example: 6 peaks, first ON gives (0,1),(2,3),(4,5) and lastPeak 5; 5 peaks, ON
			// gives lastPeak 3; first OFF starts at (1,2), and 6 peaks give lastPeak 4.
			index1=0;
			index2=1;
			PWRMeasurement aMeasurement = PWR2App.Application.Measurement; 
			aPeakFinderAlgorithm =(PeakFinderAlgorithm)aMeasurement.getAlgorithm(Constants.HI_POWER_FINDER);		
			
			int numberOfOccur=aPeakFinderAlgorithm.NumberOfPeaks;
			if(numberOfOccur%2==0)
			{
				even=true;
			}
			else
			{
				even=false;
			}							

			if(aPeakFinderAlgorithm.FirstPeak.Equals("ON"))
			{
				if(even)
					lastPeak=numberOfOccur-1;
				else
					lastPeak=numberOfOccur-2;
				evenMovement=true;
			}
			else
			{
				if(even)
					lastPeak=numberOfOccur-2;
				else
					lastPeak=numberOfOccur-1;
				evenMovement=false;
				index1++;
				index2++;
			}
		}

		/// <summary>
		/// Switching cursor placer.
		/// </summary>
		public virtual void switchingCursorPlacer(int cursorValue1,int cursorValue2)
		{			
			try
			{
				// The zoom factor comes from the time between the two samples, with the same ratio
				// and 0.70 scaling as CursorForPowerValue but without the enHanceZoomfactor call.
				if(ZoomEnabled)
				{
					int firstDataYAxisArs = switchArrayValue[cursorValue1];
					int secondFirstDataYAxisArs = switchArrayValue[cursorValue2];
                    double diff = Math.Abs((secondFirstDataYAxisArs - firstDataYAxisArs) * horScale);
					zoomFactor = (int)Math.Abs(recLength * horScale / diff);					
					zoomFactor = (int)Math.Round(zoomMultiplicationRatio * zoomFactor);				
				}

				// The pair is stored in the static index fields so the next and previous placers
				// step from it.
				index1=cursorValue1;
				index2=cursorValue2;
				PWRMeasurement aMeasurement = PWR2App.Application.Measurement; 
				aPeakFinderAlgorithm =(PeakFinderAlgorithm)aMeasurement.getAlgorithm(Constants.HI_POWER_FINDER);
				anIn.reset();
                anIn.setCursorMode(CAMConstants_Fields.CURSOR_MODE_INDEPENDENT);
				anIn.setNumberOfCursors(2);					
				int cursorvalueOne=switchArrayValue[cursorValue1];
				int cursorvalueTwo=switchArrayValue[cursorValue2];

				//LRM problems
				anIn.VerticalZoomSourceOne=PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
				anIn.VerticalZoomSourceTwo=PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
				anIn.VerticalZoomSourceThree=PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMathWaveformDestination;
                anIn.setSource(channel);
                anIn.setRecordLength(recLength);
                int wfmNoOfDiv  = PWR2App.Application.WfmController.calculateNumberOfDivision(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource);
                anIn.WfmNoOfDiv = wfmNoOfDiv;
                anIn.setCursorPositionType(CAMConstants_Fields.CURSOR_POSITION_DATA_INDEX);  
                anIn.setCursorType(CAMConstants_Fields.CURSOR_TYPE_VBARS);
				if(ZoomEnabled)
				{
					anIn.ZoomNeeded = true;
					anIn.ZoomFactor = zoomFactor;
				}
				else
				{
					anIn.ZoomNeeded = false;
				}
				anExec.setSelectedSourceOn();         
				anExec.associateCursor(cursorvalueOne,cursorvalueTwo);
				// Once both cursors are placed, findingEnergy reads the area and the cursor span.
				findingEnergy(cursorvalueOne,cursorvalueTwo);
				anIn.setSource(PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMathWaveformDestination);
			}
			catch(Exception)
			{
				ErrorNotifier.Notifier.reportError(Constants.E805+"");
			}
		}

		public virtual  void switchingFinderUpdate(int arrayindex)
		{
			// arrayindex is a row of copytable; the method works out that peak's position in the
			// incoming order and its ON/OFF type.
			PWRMeasurement aMeasurement = PWR2App.Application.Measurement; 
			aPeakFinderAlgorithm =(PeakFinderAlgorithm)aMeasurement.getAlgorithm(Constants.HI_POWER_FINDER);
			int counttoDupValue=0;
			int counttoPower=0;
			int powerlen=0;
			double lastPowerValue=copytable[arrayindex];
			powerlen=copytable.Length;
			// Counts copies of the selected value from arrayindex back toward the start of
			// copytable, the row itself included.
			for(int i=arrayindex;i>=0;i--)
			{
				if(copytable[i]==lastPowerValue)
				{
					counttoDupValue++;						
				}       
				else
				{
					break;
				}
			}
			// The first occurrence in powerValues plus that count minus one gives the selected
			// row's rank. Example: copytable {7,5,5,5}, arrayindex 2 counts 2; powerValues
			// {9,7,5,5,5,3} has its first 5 at 2, so the rank is 3.
			for (int i=0;i<powerValues.Length;i++)
			{
				if(powerValues[i]==lastPowerValue)
				{
					counttoPower=i+(counttoDupValue-1);
					break;
				}
			}
			// The sample index at that rank is then looked up in switchArrayValue to get the
			// peak's position in the incoming order.
			int lastargValue=arrayValues[counttoPower];			

			for (int i=0;i<arrayValues.Length;i++)
			{
				if (switchArrayValue[i]==lastargValue)
				{
					this.peakIndex=i;
					break;
				}
			}	
			//defect 220116
			if(peakIndex%2==0)
			{
				even=true;
			}
			else
			{
				even=false;
			}				

			if(even)
			{
				if( aPeakFinderAlgorithm.FirstPeak.Equals("OFF"))
				{							
					peakType="OFF";
				}
				else
				{							
					peakType="ON";
				}
			}
			else
			{
				if( aPeakFinderAlgorithm.FirstPeak.Equals("ON"))
				{							
					peakType="OFF";
				}
				else
				{							
					peakType="ON";
				}
			}

			// IsDisableBoth becomes true with the first peak ON and 2 or 3 peaks, or with 3 or 4
			// peaks of either first type; otherwise it is left unchanged.
			if(aPeakFinderAlgorithm.FirstPeak.Equals("ON") &&
				(aPeakFinderAlgorithm.NumberOfPeaks==2 || aPeakFinderAlgorithm.NumberOfPeaks==3) )
			{
				this.IsDisableBoth=true;
			}
			else if(aPeakFinderAlgorithm.NumberOfPeaks==3 || aPeakFinderAlgorithm.NumberOfPeaks==4)
			{
				this.IsDisableBoth=true;
			}
		}

		/// <summary>
		/// Switching next cursor placer.
		/// </summary>
		public virtual void switchingNextCursorPlacer()
		{
			PWRMeasurement aMeasurement = PWR2App.Application.Measurement; 
			aPeakFinderAlgorithm =(PeakFinderAlgorithm)aMeasurement.getAlgorithm(Constants.HI_POWER_FINDER);
			
			// Moves the pair forward by two while index2 has not passed lastPeak and sets ifLast
			// when it lands on lastPeak. Example with 6 peaks, first ON: (0,1) to (2,3), then
			// (4,5) with ifLast.
			if(evenMovement)
			{
				if(index2<=lastPeak)
				{	
					index1+=2;
					index2+=2;
					if(index2==lastPeak)
					{
						ifLast=true;
					}
					else
					{
						ifLast=false;
					}
					try
					{
						this.switchingCursorPlacer(index1,index2);
					}
					catch(Exception e)
					{
						throw e;
					}
				}
			}
			else
			{
				// With the first peak OFF, a call that cannot step sets ifLast, and cursor errors
				// are reported as E805 instead of rethrown.
				if(index2<=lastPeak)
				{
					index1+=2;
					index2+=2;
					if(index2==lastPeak)
					{
						ifLast=true;
					}
					else
					{
						ifLast=false;
					}
					try
					{
						this.switchingCursorPlacer(index1,index2);
					}
					catch(Exception)
					{
						ErrorNotifier.Notifier.reportError(Constants.E805+"");
					}
				}
				else
				{
					ifLast=true;
				}
			}
		}

		/// <summary>
		/// Switching previous cursor placer.
		/// </summary>
		public virtual void switchingPreviousCursorPlacer()
		{			
			// With the first peak ON, pairs start at even positions, so 0 is the floor and ifFirst
			// is set on reaching it or when already there.
			if(evenMovement)
			{
				if(index1>0 )
				{
					index1-=2;
					index2-=2;
					if(index1==0)
					{ 
						ifFirst=true;
					}
					else
					{
						ifFirst=false;
					}
					try
					{
						this.switchingCursorPlacer(index1,index2);
					}
					catch(Exception e)
					{
						throw e;
					}
				}
				else
				{
					ifFirst=true;
				}
			}
			else
			{
				// With the first peak OFF, pairs start at odd positions, so the floor is 1.
				if(index1>1 )
				{
					index1-=2;
					index2-=2;
					if(index1==1)
					{ 
						ifFirst=true;
					}
					else
					{
						ifFirst=false;
					}
					try
					{
						this.switchingCursorPlacer(index1,index2);
					}
					catch(Exception e)
					{
						throw e;
					}
				}
				else
				{
					ifFirst=true;
				}
			}
		}

		/// <summary>
		/// Switching cursor placer.
		/// </summary>
		public virtual void switchingCursorPlacer()
		{			
			try
			{
				// Places the cursors at the current pair without moving it, e.g. right after
				// switchingController.
				this.switchingCursorPlacer(index1,index2);
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Sorts the index value.
		/// </summary>
		/// <param name="lo0">Lo0.</param>
		/// <param name="hi0">Hi0.</param>
		private void sortIndexValue(int lo0,int hi0)
		{			
			// Bubble-sorts rows lo0 to hi0 of the slice by sample index, repeating passes until
			// one makes no swap. Row i is p = i + copyStart in arrayValues and powerValues, and i
			// in copytableAsObjArray; all three move together while copytable and copyIndex stay
			// as they were. Example: indices {40,10,25} become {10,25,40}.
			int i;
			bool flag=true;
			int temp=0;
			double tempp=0;
			while(flag)
			{
				flag=false;
				for(i=lo0;i<hi0;i++)
				{
					int p=i+copyStart;
					if(arrayValues[p]>arrayValues[p+1])
					{
						temp=arrayValues[p];
						string temp1=copytableAsObjArray[i];
						tempp=powerValues[p];
						arrayValues[p]=arrayValues[p+1];
						copytableAsObjArray[i]=copytableAsObjArray[i+1];
						powerValues[p]=powerValues[p+1];
						arrayValues[p+1]=temp;
						copytableAsObjArray[i+1]=temp1;
						powerValues[p+1]=tempp;
						flag=true;
					}
				}
			}
		}

		/// <summary>
		/// Sorts the powerValues.
		/// </summary>
		public virtual void sortPowerStringValues()
		{		
			
			int lastind=0;
			int firstind=0;
			// Runs of equal formatted strings are reordered by time index, along with powerValues
			// and arrayValues. copytableAsObjArray is first rebuilt from the current copytable, so
			// it begins at copyStart in those arrays, by which sortIndexValue shifts.
			copytableAsObjArray = SortedPowerValuesList;
			// For a run of equal strings lastind holds its start and firstind its end, and j jumps
			// to the end. Equality is on formatted text, so values differing only beyond five
			// digits form one run. Example: {"a","b","b","b","c"} calls sortIndexValue(1,3).
			for(int j=0,k=0;j<copytableAsObjArray.Length-1;j++)
			{
				if(copytableAsObjArray[j].Equals(copytableAsObjArray[j+1]))
				{
					k=j;
					while(k<copytableAsObjArray.Length-1 && 
						copytableAsObjArray[k].Equals(copytableAsObjArray[k+1]))
					{
						lastind=j;
						k++;
					}
					firstind=k;
					j=k;
					sortIndexValue(lastind,firstind);
				}
			}
		}


		/// <summary>
		/// Searches the specified p_objArray.
		/// </summary>
		/// <param name="p_objArray">P_obj array.</param>
		/// <param name="value">The value.</param>
		/// <returns>Int.</returns>
		protected int Search(int[] p_objArray,int value)
		{
			// Linear search returning the first index holding value, or -1 when none does or the
			// array is empty.
			int indexWanted = -1;
			
			for (int i=0; i<p_objArray.Length;i++)
			{
				
				if (p_objArray[i] == value)
				{
					indexWanted = i;
					break;
				}
			}
			return indexWanted;
		}	
	}
}
