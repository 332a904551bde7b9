using System;
using beltara.api.tds.waveform;
using beltara.apps.dso.algo.wam;
using beltara.apps.dso.algo.wam.interfaces;
using beltara.apps.dso.algo.wam.util;
using beltara.dso.meas;
using beltara.tds.proxies;
using Zalrotor.Scope.Applications.PWR.cam;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.cam;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.meas.util;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.wfm;
using beltara.apps.dso.proxies;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary> The Algorithm class
	/// 
	/// </summary>
	public abstract class TransientResponseAlgorithm:PWRAlgorithm
	{
		protected internal abstract StaticAllocatedShortWaveform Wfm { get; }
		private int noOfAcq;
		protected internal double[] timeArray = null;
		protected internal double[] wfmIndexArray = null;
		
		public abstract bool isZoomRequired();
		
		/// <summary>Getter for property FirstRun.
		/// </summary>
		/// <returns> Value of property FirstRun.
		/// </returns>
		/// <summary>Setter for property FirstRun.
		/// </summary>
		/// <param name="FirstRun">New value of property FirstRun.
		/// </param>
		virtual public bool FirstRun
		{
			get
			{
				return firstRun;
			}
			
			set
			{
				firstRun = value;
			}
			
		}
		protected internal double sumProductOfXY = Constants_Fields.DOUBLE_ZERO;
		protected internal double sumProductOfXX = Constants_Fields.DOUBLE_ZERO;
		protected internal double finalSlope = 0;
		protected internal double timeHorizScale = 0;
		protected internal double timeHorizOffset = 0;
		protected internal double vertScale = 0;
		protected internal double vertOffset = 0;
		/// <summary>
		/// CAM interface objects
		/// </summary>
		protected internal CAMInputsInterface anIn = null;
		protected internal CAMExecuteInterface anExec = null;
		protected internal CommonInputsConfigInterface aInput = null;
		protected internal WfmController aController = null;
		protected internal WaveformChunkingModuleInterface WMFCMmodule = null;
		protected internal string sourceChannel = null;
		protected internal string mathDestination = null;
		protected internal ZoomSystemProxy aZoomProxy = null;
		protected internal AcquisitionSystemProxy anAcqProxy = null;
		protected internal MeasurementSystemProxy aMeasProxy = null;
		protected internal VerticalSystemProxy aVerticalProxy = null;
		protected internal CursorSystemProxy aCursorProxy = null;
		protected internal HorizontalSystemProxy aHorizProxy = null;
		protected internal int waveformLength = 0;
		protected internal int waveformIndex = 0;
		protected internal int recLength = 0;
		protected internal double zoomFactor = 1;
		protected internal double horizPosition = 0;
		private double factor = 5;
		protected internal int error = Constants_Fields.INT_ZERO;
		
		private static beltara.apps.dso.algo.wam.interfaces.ConstructionWAMInterface cwi = null;
		private static beltara.apps.dso.algo.wam.interfaces.ExecuteWAMInterface ewi = null;
		private static beltara.apps.dso.algo.wam.interfaces.ResultWAMInterface rwi = null;
		
		
		public bool firstRun = true;
		protected internal int oldRecordLength = Constants_Fields.INT_ZERO;
		protected internal double oldhorizScale = 0;
		protected internal int edgeCounter = 0;
		protected internal int[] edgeBuffer90 = null;
		protected internal double[] edgeBuffer90TimeValues = null;
		protected internal int startIndex = 0;
		protected internal int stopIndex = 0;
		private double firstSlope = 0;
		protected internal string resultRefLevelType = null;
		protected internal int edgeNumber = 1;
		protected internal double refLevelHigh = 0;
		protected internal double refLevelLow = 0;
		protected internal double refLevelHighAbsolute = 0;
		protected internal double refLevelLowAbsolute = 0;
        protected internal double hysterisis = 0;
        protected internal double refLevel = 0;
        protected internal double hysterisisAbsolute = 0;
        protected internal double refLevelAbsolute = 0;
		protected internal string configRefLevelType = null;
		protected internal double tempRefLevelMid = 50;
		protected internal double tempRefLevelMidInV = 0;
		protected internal double tempRefLevelHighInV = 0;
		protected internal double tempRefLevelLowInV = 0;
		protected internal bool isStopIndexFound = false;
		protected internal bool isStartIndexFound = false;
		private int indexStopBk = 0;
		private int indexStopFwd = 0;

		/// <summary>0 - rising edge ; 1 - Falling Edge;
		/// 
		/// </summary>
		internal int fall = 0;
		
		/// <summary>constructor
		/// 
		/// </summary>
		/// <param name="aParent">AbstractMeasurement
		/// 
		/// </param>
		public TransientResponseAlgorithm(AbstractMeasurement aParent):base(aParent)
		{
			
			initialize();
			initializeReferenceBuffers();
		}
		
		/// <summary> This method will calculate 10% index when Volatge is in Falling edge
		/// 
		/// </summary>
		/// <param name="waveform1">gating recordlength
		/// </param>
		/// <param name="stopIndex">index of record
		/// </param>
		/// <param name="refLevelvalue">reference level
		/// </param>
		protected internal virtual int calculate10LForOFFVolSlopeRisingMovingBkdfrom50(StaticAllocatedShortWaveform waveform1, int stopIndex, double refLevelvalue)
		{
			double dataY = 0;
			double vOffset = 0;
			int temp;
			double voltage;
			
			do 
			{
				temp = stopIndex;
				// Pre-decrements before reading, so index 0 is read at most once. Returns the last
				// index still at or above the level.
				voltage = (waveform1.data[stopIndex = stopIndex - 1] * vertScale) - vertOffset;
			}
			while (voltage >= refLevelvalue && stopIndex > 0);
			return temp;
		}
		
		/// <summary> This method will calculate 10% index when Volatge is in Falling edge
		/// 
		/// </summary>
		/// <param name="waveform1">gating recordlength
		/// </param>
		/// <param name="stopIndex">index of record
		/// </param>
		/// <param name="refLevelvalue">reference level
		/// </param>
		protected internal virtual int calculate10LforONSlopeVolFallingMovingFwdfrom50(StaticAllocatedShortWaveform waveform1, int stIndex, double refLevelValue)
		{
			double dataY = 0;
			double vOffset = 0;
			int temp = 0;
			double voltage = 0;
			
			do 
			{
				temp = stIndex;
				// Pre-increments before reading. When stIndex reaches waveformLength, that index
				// is read, so the data array must hold more samples than waveformLength.
				voltage = (waveform1.data[stIndex = stIndex + 1] * vertScale) - vertOffset;
			}
			while (voltage >= refLevelValue && !(stIndex + 1 > waveformLength));
			return temp;
		}
		
		/// <summary> This method will calculate 90% index when Volatge is in Rising edge
		/// 
		/// </summary>
		/// <param name="waveform1">gating recordlength
		/// </param>
		/// <param name="stopIndex">index of record
		/// </param>
		/// <param name="refLevelvalue">reference level
		/// </param>
		protected internal virtual int calculate90LForOFFVolSlopeRisingMovingFwdfrom50(StaticAllocatedShortWaveform waveform1, int stIndex, double refLevelValue)
		{
			double dataY = 0;
			double vOffset = 0;
			int temp = 0;
			double voltage = 0;
			
			voltage = (waveform1.data[stIndex] * vertScale) - vertOffset;
			do 
			{
				// Stops before moving past waveformLength. Returns one past the last index that
				// was below the level.
				if (stIndex + 1 <= waveformLength && voltage < refLevelValue)
				{
					temp = stIndex;
					voltage = (waveform1.data[stIndex = stIndex + 1] * vertScale) - vertOffset;
				}
				else
				{
					break;
				}
			}
			while (voltage < refLevelValue);
			return temp + 1;
		}
		
		/// <summary> This method will calculate 90% index when Volatge is in Rising edge
		/// 
		/// </summary>
		/// <param name="waveform1">gating recordlength
		/// </param>
		/// <param name="stopIndex">index of record
		/// </param>
		/// <param name="refLevelvalue">reference level
		/// </param>
		protected internal virtual int calculate90LforONSlopeVFallingBkdfrom50(StaticAllocatedShortWaveform waveform1, int stIndex, double refLevelValue)
		{
			double dataY = 0;
			double vOffset = 0;
			int temp = 0;
			double voltage = 0;
			
			voltage = (waveform1.data[stIndex] * vertScale) - vertOffset;
			do 
			{
				temp = stIndex;
				// Walks backward while the samples are at or below the level, returning the last
				// index visited before a sample rose above it.
				voltage = (waveform1.data[stIndex = stIndex - 1] * vertScale) - vertOffset;
			}
			while (voltage <= refLevelValue && stIndex > 0);
			return temp;
		}
		
		/// <summary>Setter for property ChannelVoltageLevels.
		/// </summary>
		/// <param name="value">New value of property ChannelVoltageLevels.
		/// </param>
		/// <summary>Getter for property ChannelVoltageLevels.
		/// </summary>
		/// <returns> Value of property ChannelVoltageLevels.
		/// </returns>
		protected internal virtual System.String ChannelVoltageLevels
		{
			set
			{
				if (!(PWR2App.Application.CommonControl.isChannelAvailable(value)))
				{
					error = 454;
					throw new PWRException("E454");
				}
				if (PWR2App.Application.CommonControl.isPreview(value))
				{
					error = 454;
					throw new PWRException("E454");
				}
				
				double max;
				double min;
				double p2p;
				double refmid, refhigh, reflow;
				
				refmid = tempRefLevelMid / 100;
				refhigh = refLevelHigh / 100;
				reflow = refLevelLow / 100;
				MeasurementSystemProxy aMeasurement = MeasurementSystemProxy.GetMeasurementSystemProxy();
				aMeasurement.ImmediateSource1 = value;
				aMeasurement.ImmediateType = "MAXIMUM";
				max = aMeasurement.ImmediateValue;
				
				aMeasurement.ImmediateSource1 = value;
				aMeasurement.ImmediateType = "MINIMUM";
				min = aMeasurement.ImmediateValue;
				
				aMeasurement.ImmediateSource1 = value;
				aMeasurement.ImmediateType = "PK2PK";
				p2p = aMeasurement.ImmediateValue;
				
				// Percentage levels are turned into volts over the channel's whole-record range.
				// For example, min 1 V, p2p 4 V and 90% give 4.6 V.
				tempRefLevelHighInV = min + (refhigh * p2p);
				tempRefLevelLowInV = min + (reflow * p2p);
				tempRefLevelMidInV = min + (refmid * p2p);
			}
			
		}
		
		/// <summary>Getter for property HorizontalResolutionForChannel.
		/// </summary>
		/// <returns> Value of property HorizontalResolutionForChannel.
		/// </returns>
		/// <summary>Setter for property HorizontalResolutionForChannel.
		/// </summary>
		/// <param name="value">New value of property HorizontalResolutionForChannel.
		/// </param>
		virtual public double HorizontalResolutionForChannel
		{
			set
			{
				
				System.String cmd;
				
				cmd = "Horizontal:Resolution " + value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				ScopeProxyRegistry.Registry.getGpibDevice().send(cmd);
			}
			
		}
		/// <summary> This method will check the CH1 voltage levels for input reference levels
		/// in Volts
		/// 
		/// </summary>
		/// <param name="channel">CH1
		/// </param>
		protected internal virtual void  checkChannelVoltageLevels(System.String channel)
		{
			
			if (!(PWR2App.Application.CommonControl.isChannelAvailable(channel)))
			{
				error = 454;
				throw new PWRException("E454");
			}
			if (PWR2App.Application.CommonControl.isPreview(channel))
			{
				error = 454;
				throw new PWRException("E454");
			}
			
			double max;
			double min;
			MeasurementSystemProxy aMeasurement = MeasurementSystemProxy.GetMeasurementSystemProxy();
			
			aMeasurement.ImmediateSource1 = sourceChannel;
			aMeasurement.ImmediateType = "MAXIMUM";
			max = aMeasurement.ImmediateValue;
			
			aMeasurement.ImmediateSource1 = sourceChannel;
			aMeasurement.ImmediateType = "MINIMUM";
			min = aMeasurement.ImmediateValue;
			
			// Absolute levels must lie within the channel's measured min and max, otherwise E453
			// is raised.
			if (!(refLevelLowAbsolute >= min) || !(refLevelHighAbsolute <= max))
			{
				error = 453;
				throw new PWRException("E453");
			}
		}
		
		/// <summary> This method will check the CH1 voltage levels for input reference levels
		/// 
		/// </summary>
		/// <param name="channel">CH1
		/// </param>
		protected internal virtual void  compareLevels(double level, double upLevel, double lowLevel)
		{
			MeasurementSystemProxy aMeasurement = MeasurementSystemProxy.GetMeasurementSystemProxy();
			
			aMeasurement.ImmediateSource1 = sourceChannel;
			aMeasurement.ImmediateType = "MAXIMUM";
			double max, min;
			max = aMeasurement.ImmediateValue;
			
			aMeasurement.ImmediateSource1 = sourceChannel;
			aMeasurement.ImmediateType = "MINIMUM";
			min = aMeasurement.ImmediateValue;
			
			// Raises E111 when the signal does not span from below lowLevel to above upLevel, that
			// is, when either extreme falls inside the band or the range misses it entirely.
			if (max < lowLevel || min > upLevel)
			{
				error = 111;
				throw new PWRException("E111");
			}
			else if (max > upLevel)
			{
				
				if (min < upLevel && min > lowLevel)
				{
					error = 111;
					throw new PWRException("E111");
				}
			}
			else if (max > lowLevel && max < upLevel)
			{
				if (min < lowLevel)
				{
					error = 111;
					throw new PWRException("E111");
				}
				else if (min < upLevel && min > lowLevel)
				{
					error = 111;
					throw new PWRException("E111");
				}
			}
		}
		
		/// <summary> This method will compute values of mid percentage
		/// 
		/// </summary>
		protected internal virtual void  computePercentageValues()
		{
			if (!(PWR2App.Application.CommonControl.isChannelAvailable(sourceChannel)))
			{
				error = 454;
				throw new PWRException("E454");
			}
			if (PWR2App.Application.CommonControl.isPreview(sourceChannel))
			{
				error = 454;
				throw new PWRException("E454");
			}
			
			double max;
			double min;
			double p2p;
			MeasurementSystemProxy aMeasurement = MeasurementSystemProxy.GetMeasurementSystemProxy();
			
			aMeasurement.ImmediateSource1 = sourceChannel;
			aMeasurement.ImmediateType = "MAXIMUM";
			max = aMeasurement.ImmediateValue;
			
			aMeasurement.ImmediateSource1 = sourceChannel;
			aMeasurement.ImmediateType = "MINIMUM";
			min = aMeasurement.ImmediateValue;
			
			aMeasurement.ImmediateSource1 = sourceChannel;
			aMeasurement.ImmediateType = "PK2PK";
			p2p = aMeasurement.ImmediateValue;
			
			// Turns the mid level in volts back into a percentage of the channel's range. A p2p of
			// zero divides by zero.
			tempRefLevelMid = ((tempRefLevelMidInV - min) / p2p);
			tempRefLevelMid = tempRefLevelMid * 100;
			if (tempRefLevelMidInV > max || tempRefLevelMidInV < min)
			{
				throw new PWRException("E453");
			}
		}
		
		/// <summary> This method compute the required result values for Risetime and FallTime.
		/// 
		/// </summary>
		public virtual void  computeResults()
		{
			error = Constants_Fields.INT_ZERO;
			// Zoom is turned off before the immediate measurements so they read the full source
			// record.
			PWR2App.Application.CommonConfigController.zoomModeOff();
			
			try
			{
				// In percentage mode the absolute levels are first taken from the whole record and
				// then recomputed per edge in computeStartnStopIndices. In absolute mode the
				// configured levels are only checked against the channel's min and max.
				if (resultRefLevelType.Equals(VTRConfigInterface_Fields.LEVEL_PERCENTAGE))
				{
					ChannelVoltageLevels = sourceChannel;
				}
				else
				{
					checkChannelVoltageLevels(sourceChannel);
				}
				
				// The order matters. The indices must exist before the slope fit, and findMaxSlope
				// then needs both the fitted slope and the found flags.
				computeStartnStopIndices(edgeNumber);
				findSlopeForDiffLevels();
				// When a crossing was not found, a warning is reported rather than an error, and
				// the span is widened or narrowed to the window with the steepest slope.
				if (!isStartIndexFound || !isStopIndexFound)
				{
					if (Name.Equals(Constants_Fields.MEAS_CURRENT_TRANSIENT_RESPONSE))
					{
						ErrorNotifier.Notifier.reportWarning(455);
					}
					else
					{
						//Voltage Transient Response measurement
						ErrorNotifier.Notifier.reportWarning(457);
					}
					findMaxSlope();
				}
				linkCursorAtLevels();
			}
			catch (System.Exception)
			{
				if (Constants_Fields.INT_ZERO != error)
				{
					ErrorNotifier.Notifier.reportError(error + "");
				}
			}
		}
		
		/// <summary> This method will compute indices where the data is being gated.
		/// 
		/// </summary>
		protected internal virtual void  computeStartnStopIndices(int edgeNumber)
		{
			// Both flags are set before the searches run. The search methods can only clear them,
			// and computeResults reads them afterwards.
			isStartIndexFound = true;
			isStopIndexFound = true;
			if (edgeNumber > edgeCounter)
			{
				error = 801;
				throw new PWRException("E801");
			}
			// The vertical scale and offset are loaded here because the search methods use the
			// fields rather than reading them from Wfm.
			vertOffset = Wfm.VerticalOffset;
			vertScale = Wfm.VerticalScale;
			int reqDir = 0;
			// edgeNumber / 2 is compared with its rounded value to test parity. An odd edge number
			// leaves a .5 fraction, so the rounded value differs from it.
			double remainder = (System.Convert.ToDouble(edgeNumber) / 2);
			double quotient = System.Math.Round(remainder);
			double modulo = Constants_Fields.DOUBLE_ZERO;
			
			modulo = edgeNumber % 2;
			// firstSlope comes from the edge finder's first-edge type. With type 1, odd edges are
			// rising (fall = 0) and even edges are falling. Type 2 swaps these. Any other value
			// leaves fall unchanged from the previous run.
			if (firstSlope == 1)
			{
				if (System.Math.Abs(remainder - quotient) > Constants_Fields.DOUBLE_DELTA)
					fall = 0;
				else if (System.Math.Abs(remainder - quotient) < Constants_Fields.DOUBLE_DELTA)
					fall = 1;
			}
            else if (firstSlope == 2)
			{
				if (System.Math.Abs(remainder - quotient) > Constants_Fields.DOUBLE_DELTA)
					fall = 1;
				else if (System.Math.Abs(remainder - quotient) < Constants_Fields.DOUBLE_DELTA)
					fall = 0;
			}
			// reqDir is worked out from the same parity as fall, but nothing reads it afterwards.
			if (firstSlope == 1)
			{
				if (System.Math.Abs(modulo - Constants_Fields.DOUBLE_ZERO) > Constants_Fields.DOUBLE_DELTA)
					reqDir = 0;
				else if (System.Math.Abs(modulo - Constants_Fields.DOUBLE_ZERO) < Constants_Fields.DOUBLE_DELTA)
					reqDir = 1;
			}
            else if (firstSlope == 2)
			{
				if (System.Math.Abs(modulo - Constants_Fields.DOUBLE_ZERO) > Constants_Fields.DOUBLE_DELTA)
					reqDir = 1;
				else if (System.Math.Abs(modulo - Constants_Fields.DOUBLE_ZERO) < Constants_Fields.DOUBLE_DELTA)
					reqDir = 0;
			}
			indexStopBk = 0;
			indexStopFwd = 0;
			if (edgeNumber - 1 == 0)
			{
				// For the first edge the lower bound is half of that edge's index, but at least 1
				// so the backward searches can read data[bound - 1]. For example, an edge at index
				// 400 gives a bound of 200.
				indexStopBk = System.Math.Max(edgeBuffer90[edgeNumber - 1] / 2, 1);
			}
			else
			{
				// Sets the lower bound halfway between this edge and the previous one, so the
				// search cannot run into the previous edge.
				indexStopBk = (edgeBuffer90[edgeNumber - 1] + edgeBuffer90[edgeNumber - 2]) / 2;
			}
			
			if (edgeNumber == edgeCounter)
			{
				// For the last edge the upper bound is two below the record end, because the
				// forward searches read one sample past the bound.
				indexStopFwd = waveformLength - 2;
			}
			else
			{
				// Sets the upper bound halfway between this edge and the next. For example, edges
				// at 1000 and 3000 give a bound of 2000.
				indexStopFwd = (edgeBuffer90[edgeNumber] + edgeBuffer90[edgeNumber - 1]) / 2;
			}
			
			
			
			StatisticsCalculation calc = new StatisticsCalculation();
			
			calc.calculateAvg(Wfm, indexStopBk, indexStopFwd);
			double maxValue = System.Convert.ToDouble(calc.MaxValue);
			double minValue = System.Convert.ToDouble(calc.MinValue);
			if (resultRefLevelType.Equals(VTRConfigInterface_Fields.LEVEL_PERCENTAGE))
			{
				// In percentage mode the reference levels are taken again from the min and max
				// between this edge's bounds, not from the whole record. For example, min 0 V, max
				// 10 V and a 90% high level give 9 V.
				tempRefLevelHighInV = minValue + ((refLevelHigh / 100)) * (maxValue - minValue);
				tempRefLevelLowInV = minValue + ((refLevelLow / 100)) * (maxValue - minValue);
				tempRefLevelMidInV = minValue + ((tempRefLevelMid / 100)) * (maxValue - minValue);
			}
			
			if (0 == fall)
			{
				try
				{
					// When the low level lies above the mid level, the start crossing is after the
					// edge point, so the search goes forward. Otherwise it goes backward toward
					// indexStopBk.
					if (tempRefLevelLowInV > tempRefLevelMidInV)
					{
						startIndex = calculateIndexMovingFwdOnRisingEdge(Wfm, edgeBuffer90[edgeNumber - 1], indexStopFwd, tempRefLevelLowInV, true);
					}
					else
					{
						startIndex = calculateIndexMovingBkdOnRisingEdge(Wfm, edgeBuffer90[edgeNumber - 1], indexStopBk, tempRefLevelLowInV, true);
					}
					// The stop search always starts from the start index and moves forward to the
					// high level, so stopIndex is never below startIndex.
					stopIndex = calculateIndexMovingFwdOnRisingEdge(Wfm, startIndex, indexStopFwd, tempRefLevelHighInV, false);
				}
				catch (System.Exception)
				{
					error = 801;
					throw new PWRException("E801");
				}
				// The slope fit needs at least four samples between the two crossings. A shorter
				// span raises E451.
				if (!(stopIndex - startIndex > 2))
				{
					error = 451;
					throw new PWRException("E451");
				}
			}
			else if (1 == fall)
			{
				try
				{
					// On a falling edge the high level is crossed first. The direction of the
					// start search depends on whether that level sits below or above the mid
					// level.
					if (tempRefLevelHighInV < tempRefLevelMidInV)
					{
						startIndex = calculateIndexMovingFwdOnFallingEdge(Wfm, edgeBuffer90[edgeNumber - 1], indexStopFwd, tempRefLevelHighInV, true);
					}
					else
					{
						startIndex = calculateIndexMovingBkdOnFallingEdge(Wfm, edgeBuffer90[edgeNumber - 1], indexStopBk, tempRefLevelHighInV, true);
					}
					// On a falling edge the stop crossing is at the low level, searched forward
					// from the start index.
					stopIndex = calculateIndexMovingFwdOnFallingEdge(Wfm, startIndex, indexStopFwd, tempRefLevelLowInV, false);
				}
				catch (System.Exception)
				{
					error = 801;
					throw new PWRException("E801");
				}
				if (!(stopIndex - startIndex > 2))
				{
					error = 451;
					throw new PWRException("E451");
				}
			}
		}
		
		private void  delay(int delayTime)
		{
			try
			{
				// A TimeSpan tick is 100 ns, so 10000 ticks make 1 ms. delay(2000) therefore waits
				// 2 s.
				System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 10000 * delayTime));
			}
			catch (System.Exception e)
			{
				SupportClass.WriteStackTrace(e, Console.Error);
			}
		}
		
		/// <summary> This method execute a measurement and prepare to return the result to GUI.
		/// 
		/// </summary>
		public override void  execute()
		{
		}
		
		/// <summary> This method would run the destructor of WFmController, BuiltIn measurement
		/// evaluator and WAMController when the TransientResponseAlgorithm object is
		/// destroyed.
		/// 
		/// </summary>
		public override void  finalize()
		{
			
			// The horizontal settings are restored only after a run that saved them.
			// oldRecordLength stays zero when the record was 25000 samples or fewer.
			if (!FirstRun)
			{
				if (!(oldRecordLength == Constants_Fields.INT_ZERO))
				{
					aHorizProxy.RecordLength = oldRecordLength;
					aHorizProxy.MainScale = oldhorizScale;
				}
			}
			CommonConfiguration commonconfigController = PWR2App.Application.CommonConfigController;
			commonconfigController.cursorModeOff();
			commonconfigController.zoomModeOff();
			// The derivative math channel is reset on teardown, and FirstRun is set so the next
			// run starts fresh.
			commonconfigController.resetMathChannel();
			FirstRun = true;
		}
		
		
		/// <summary> This method would calculate the differentiation of the two given levels.
		/// 
		/// </summary>
		protected internal virtual void  findSlopeForDiffLevels()
		{
			double SumXi = 0;
			double SumYi = 0;
			double x = 0;
			double y = 0;
			double dx = 0;
			double dy = 0;
			sumProductOfXY = 0;
			sumProductOfXX = 0;
			
			vertScale = Wfm.VerticalScale;
			vertOffset = Wfm.VerticalOffset;
			dx = Wfm.HorizontalScale;
			dy = Wfm.HorizontalOffset;
			
			// The sample count includes both ends. stopIndex - startIndex is at least 3 by then,
			// so tempIndex is at least 4 and the variance sum is not zero.
			int tempIndex = stopIndex - startIndex + 1;
			
			// x is time (index times horizontal scale plus offset) and y is the scaled sample
			// value. The first pass gives their means.
			for (int i = 1; i <= tempIndex; i++)
			{
				x = (dx * (startIndex + i - 1)) + dy;
				y = (Wfm.data[startIndex + i - 1] * vertScale) - vertOffset;
				SumXi += x;
				SumYi += y;
			}
			
			SumXi = SumXi / tempIndex;
			SumYi = SumYi / tempIndex;
			
			for (int i = 1; i <= tempIndex; i++)
			{
				x = dx * (startIndex + i - 1) + dy;
				y = (Wfm.data[startIndex + i - 1] * vertScale) - vertOffset;
				sumProductOfXY += ((x - SumXi) * (y - SumYi));
				sumProductOfXX += ((x - SumXi) * (x - SumXi));
			}
			// This is the least-squares slope Σ(x-x̄)(y-ȳ)/Σ(x-x̄)², in volts per second. For
			// example, a rise from 1 V to 9 V over 8 µs gives 1e6, shown as 1 /us.
			finalSlope = sumProductOfXY / sumProductOfXX;
		}
		
		/// <summary> Find out the horizontal scale and position of zoom for the interval
		/// between the cursors
		/// 
		/// </summary>
		protected internal virtual void  findZoomFactor()
		{
			timeHorizOffset = Wfm.HorizontalOffset;
			timeHorizScale = Wfm.HorizontalScale;
			double t1 = (startIndex * timeHorizScale) + timeHorizOffset;
			double t2 = (stopIndex * timeHorizScale) + timeHorizOffset;
			
			// The times are ordered so the window width stays positive whichever index is larger.
			if (t1 > t2)
			{
				double temp = t2;
				t2 = t1;
				t1 = temp;
			}
			
			double zoomWindow = (t2 - t1);
			// The zoom factor is the full record time divided by the span between the cursors. For
			// example, 10000 samples over a 500-sample span gives 20, which rounds to a factor of
			// 6.
			double desiredZoomFactor = ((recLength * timeHorizScale) / zoomWindow);
			
			// Larger ratios are scaled down more, so the zoomed view keeps a margin around the
			// span: 10% above 100, 30% above 10, and 70% otherwise.
			if (desiredZoomFactor > 100)
			{
				zoomFactor = System.Math.Round(0.1 * desiredZoomFactor);
			}
			else if (desiredZoomFactor > 10)
			{
				zoomFactor = System.Math.Round(0.3 * desiredZoomFactor);
			}
			else
			{
				zoomFactor = System.Math.Round(0.7 * desiredZoomFactor);
			}
		}
		
		/// <summary> This method compute the numeric value and unit of data to be displayed on
		/// Result panel.
		/// 
		/// </summary>
		/// <param name="aValue">value to be formatted
		/// </param>
		/// <returns> ResultRecord the value and unit part of result
		/// 
		/// </returns>
		protected internal virtual ResultRecord getFormattedValue(double aValue)
		{
			double data = aValue;
			double returnData = System.Math.Abs(data);
			ResultRecord aResultRecord = new ResultRecord();
			
			// The slope is in units per second. Each range divides by a power of 1000 into a
			// per-ms, per-us and smaller unit. For example, 2.5e7 becomes 25 /us.
			if (returnData <= 1000)
			{
				aResultRecord.Units = "/s";
			}
			else if (returnData <= 100000)
			{
				returnData /= 1000;
				aResultRecord.Units = "/ms";
			}
			else if (returnData <= 1e+08)
			{
				returnData /= 1e+06;
				aResultRecord.Units = "/us";
			}
			else if (returnData <= 1e+11)
			{
				returnData /= 1e+09;
				aResultRecord.Units = "/ns";
			}
			else if (returnData <= 1e+14)
			{
				returnData /= 1e+12;
				aResultRecord.Units = "/ps";
			}
			else if (returnData <= 1e+17)
			{
				returnData /= 1e+15;
				aResultRecord.Units = "/fs";
			}
			else if (returnData <= 1e+20)
			{
				returnData /= 1e+18;
				aResultRecord.Units = "/as";
			}
			else
			{
				aResultRecord.Units = "/s";
			}
			
			SupportClass.TextNumberFormat textNumberFormat = SupportClass.TextNumberFormat.getTextNumberInstance();
			textNumberFormat.GroupingUsed = false;
			textNumberFormat.setMaximumFractionDigits(4);
			
			// Rounds to 4 fractional digits by formatting and parsing again. The sign is dropped
			// because Abs was applied above.
			double value = System.Double.Parse(textNumberFormat.FormatDouble(returnData));
			returnData = value;
			aResultRecord.RealValue = returnData;
			return aResultRecord;
		}
		
		/// <summary> This method will importing of required data between cursors from waveform
		/// 
		/// </summary>
		public virtual void  importDataBetnCursors()
		{
			WMFCMmodule = PWR2App.Application.WfmChunkModule;
			WMFCMmodule.invokeCursorforimport(sourceChannel);
			WMFCMmodule.setCursorRangeforWfmImport();
			System.String signalSource = Constants_Fields.SOURCE_TYPE_LIVE;
			if (!(PWR2App.Application.CommonControl.isChannelAvailable(sourceChannel)))
			{
				error = 111;
				throw new PWRException("E111");
			}
			if (signalSource.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
			{
				if (PWR2App.Application.CommonControl.isPreview(sourceChannel))
				{
					error = 102;
					throw new PWRException("E102");
				}
			}
			//Chunking
			WMFCMmodule.performChunkingOperation(sourceChannel);
			waveformLength = WMFCMmodule.getGatedRecordlength(sourceChannel);
			waveformIndex = WMFCMmodule.getGatingStartIndex(sourceChannel);
			if (!isZoomRequired())
			{
				// Only measurements without zoom need at least three gated samples.
				if (waveformLength < 3)
				{
					error = 451;
					throw new PWRException("E451");
				}
			}
		}
		
		/// <summary> This method will initialize the wfmController, aMeasProxy and anArea
		/// objects by accessing the respective setter method
		/// 
		/// </summary>
		public virtual void  initialize()
		{
			aInput = PWR2App.Application.DataController.CommonInputsConfigInterface;
			aController = PWR2App.Application.WfmController;
			aMeasProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
			aZoomProxy = ZoomSystemProxy.GetZoomSystemProxy();
			aCursorProxy = CursorSystemProxy.GetCursorSystemProxy();
			anAcqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			aVerticalProxy = VerticalSystemProxy.GetVerticalSystemProxy();
			aHorizProxy = HorizontalSystemProxy.GetHorizontalSystemProxy();
		}
		
		/// <summary> This Method would initialize the refLevel objects required for referring
		/// wfmController buffers.
		/// 
		/// </summary>
		protected internal virtual void  initializeReferenceBuffers()
		{
			timeArray = PWR2App.Application.WamController.TimeEdgeBuffer1;
			wfmIndexArray = PWR2App.Application.WamController.TimeEdgeBuffer2;
		}
		
		/// <summary> this method would initialize the WAM controller
		/// 
		/// </summary>
		protected internal virtual void  initializeWAM()
		{
			try
			{
				//Create the WAM controllers
				cwi = beltara.apps.dso.algo.wam.WAMController.getConstructionWAMController(9);
				rwi = beltara.apps.dso.algo.wam.WAMController.ResultWAMController;
				ewi = beltara.apps.dso.algo.wam.WAMController.ExecuteWAMController;
			}
			catch (WAMException)
			{
				throw new PWRException("E103");
			}		
			
			sbyte source = PWR2App.Application.WamController.getWamChannelSourcebyte(sourceChannel);
			WfmChunkInfo.getWfmChunkInfo(source).CarryoverFlag = false;
			bool IsRefLvlInVolts = false;
			double IDHysteresis = 0;
			double aRefLevel = 0;
			if (configRefLevelType.Equals(CTRConfigInterface_Fields.LEVEL_ABSOLUTE))
			{
				IsRefLvlInVolts = true;
				IDHysteresis = hysterisisAbsolute;
				aRefLevel = refLevelAbsolute;
			}
			else
			{
				IDHysteresis = hysterisis;
				aRefLevel = refLevel;
			}
			
			edgeBuffer90TimeValues = PWR2App.Application.WamController.TimeEdgeBuffer1;
			// edgeBuffer90 holds the sample index of each edge. edgeNumber counts from 1 into this
			// buffer.
			edgeBuffer90 = PWR2App.Application.WamController.IndexEdgeBuffer1;
			
			//Resetting initial settings to the WAM controller
			beltara.apps.dso.algo.wam.WAMController.resetAll();
			cwi.isEdgeIndexrequired(true);
			cwi.EdgeIndexBuffer = edgeBuffer90;
			//setting the left cursor, i.e,.time array from where the edgefinder will
			//start looking for edges
			cwi.setEdgeBuffer(edgeBuffer90TimeValues);
			
			//setting all the input parameters in WAMController
			cwi.setSlope((sbyte) 3);
			cwi.Waveform = Wfm;
			cwi.isHysteresisInVolt(IsRefLvlInVolts);
			cwi.Hysteresis = IDHysteresis;
			cwi.setRefLevelID((sbyte) 7);
			cwi.setRefLevel(aRefLevel);
			cwi.setChannel(source);
			try
			{
				//executing edgefinder through WAMController
				ewi.executeEdgeFinding();
				PWR2App.Application.WamController.EdgeBufferLength1 = rwi.NumEdgesInBufferOne;
			}
			catch (System.Exception)
			{
				throw new PWRException("E801");
			}		
			
			// The count of edges found is used as the upper limit for edgeNumber. Zero edges raise
			// E801.
			edgeCounter = PWR2App.Application.WamController.TimeEdgeBufferLength1;
			if (!(edgeCounter > 0))
			{
				throw new PWRException("E801");
			}

			// The first edge's type decides which edges count as rising in
			// computeStartnStopIndices.
			firstSlope = rwi.FirstEdgeOneType;
		}
		
		/// <summary> This method will link the two cursors
		/// 
		/// </summary>
		protected internal virtual void  linkCursor()
		{
			anIn = Zalrotor.Scope.Applications.PWR.cam.CAMController.CAMInputsInterface;
			anIn.reset();
			anIn.setCursorMode(CAMConstants_Fields.CURSOR_MODE_INDEPENDENT);
			anIn.setNumberOfCursors(2);
			anIn.setSource(sourceChannel);
			anIn.setCursorPositionType(CAMConstants_Fields.CURSOR_POSITION_TIME_STAMP);
			anIn.setCursorType(CAMConstants_Fields.CURSOR_TYPE_VBARS);
			
			aCursorProxy.Function = CAMConstants_Fields.CURSOR_TYPE_VBARS;
		}
		
		/// <summary> This method will link the two cursors
		/// 
		/// </summary>
		protected internal virtual void  linkCursorAtLevels()
		{
			CursorSystemProxy aCursorProxy = CursorSystemProxy.GetCursorSystemProxy();
			WMFCMmodule = PWR2App.Application.WfmChunkModule;
			
			//Cursor linking controller
			anIn = Zalrotor.Scope.Applications.PWR.cam.CAMController.CAMInputsInterface;
			//Cursor execution controller
			try
			{
				anExec = Zalrotor.Scope.Applications.PWR.cam.CAMController.CAMExecuteInterface;
			}
			catch (CAMException aException)
			{
				SupportClass.WriteStackTrace(aException, Console.Error);
			}
			
			if (isZoomRequired())
			{
				findZoomFactor();
				// The horizontal position is the midpoint of the two cursors as a percentage of
				// the record. For example, indices 4000 and 6000 in 10000 samples give 50%.
				double tempHorizposition1 = (System.Convert.ToDouble(startIndex) / System.Convert.ToDouble(recLength)) * 100;
				double tempHorizposition2 = (System.Convert.ToDouble(stopIndex) / System.Convert.ToDouble(recLength)) * 100;
				horizPosition = ((tempHorizposition1 + tempHorizposition2) / 2);
				// For small factors a close cursor pair gets a minimum zoom of 2, while a wide
				// pair is centred at 50%.
				if (System.Math.Abs(tempHorizposition1 - tempHorizposition2) <= 50 && zoomFactor < 3)
				{
					zoomFactor = 2;
				}
				else if (System.Math.Abs(tempHorizposition1 - tempHorizposition2) > 50 && zoomFactor < 3)
				{
					horizPosition = 50;
				}
			}
			anIn.reset();
			anIn.setCursorMode(CAMConstants_Fields.CURSOR_MODE_INDEPENDENT);
			anIn.setNumberOfCursors(2);
			anIn.setSource(sourceChannel);
			anIn.setRecordLength(recLength);
			anIn.setCursorPositionType(CAMConstants_Fields.CURSOR_POSITION_DATA_INDEX);
			anIn.setCursorType(CAMConstants_Fields.CURSOR_TYPE_VBARS);
			anIn.ZoomNeeded = (isZoomRequired());
			if (isZoomRequired())
			{
				anIn.VerticalZoomSourceOne = (sourceChannel);
				anIn.VerticalZoomSourceTwo = (mathDestination);
				anIn.ZoomFactor = (System.Convert.ToInt32(zoomFactor));
			}
			try
			{
				anIn.setSource(sourceChannel);
				// The cursors are placed by data index through the cursor controller. Their bar
				// positions are also written directly as times.
				anExec.associateCursor(System.Convert.ToDouble(startIndex), System.Convert.ToDouble(stopIndex));
				aCursorProxy.VbarsPosition1 = (startIndex * Wfm.HorizontalScale + Wfm.HorizontalOffset);
				aCursorProxy.VbarsPosition2 = (stopIndex * Wfm.HorizontalScale + Wfm.HorizontalOffset);
			}
			catch (CAMException aException)
			{
				SupportClass.WriteStackTrace(aException, Console.Error);
			}
		}
		
		/// <summary> This method would permit to defines the equation to place function waveform
		/// in the position below the source, visualize it and compute useful measurements on
		/// it.
		/// </summary>
		protected internal virtual void  mathSetup2()
		{
			factor = 3.5;
			aMeasProxy.ImmediateSource1 = mathDestination;
			aMeasProxy.ImmediateType = "PK2PK";
			// cmp is the derivative trace's peak-to-peak divided by 3.5, used as its volts per
			// division, so the trace spans about 3.5 divisions.
			double cmp = aMeasProxy.ImmediateValue / factor;
			
			aMeasProxy.ImmediateType = "MAXIMUM";
			double cmp2 = System.Math.Abs(aMeasProxy.ImmediateValue) / cmp;
			
			aMeasProxy.ImmediateType = "MINIMUM";
			double cmp1 = System.Math.Abs(aMeasProxy.ImmediateValue) / cmp;
			
			// The trace is positioned according to which of its max and min is larger relative to
			// cmp, to keep it below the source trace.
			if (cmp2 > cmp1)
			{
				aVerticalProxy.setPositionForChannel(mathDestination, (-3.8 + cmp1));
			}
			else
			{
				aVerticalProxy.setPositionForChannel(mathDestination, (- cmp2 - 0.2));
			}
			
			aVerticalProxy.setScaleForChannel(mathDestination, cmp);
			noOfAcq = anAcqProxy.NumAcq;
			int temp = anAcqProxy.NumAcq;
			int cnt2 = 0;
			// Waits for 100 new acquisitions, so the 100-average derivative settles, at one poll
			// per second. It fails with E101 after 50 polls if the count has not moved at all.
			while (temp < noOfAcq + 100)
			{
				temp = anAcqProxy.NumAcq;
				try
				{
					// This waits for 10000 × 1000 ticks, which is 1 s.
					System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 10000 * 1000));
				}
				catch (System.Exception e)
				{
					SupportClass.WriteStackTrace(e, Console.Error);
				}
				cnt2 = cnt2 + 1;
				if ((temp <= noOfAcq) && (cnt2 > 50))
				{
					throw new PWRException("E101");
				}
			}
			// Acquisition is stopped so later reads see a stable record. The following delay gives
			// the scope time to stop.
			anAcqProxy.AcquisitionState = "STOP";
			delay(2000);
		}
		
		/// <summary>This method defines executable commands of TransientResponseAlgorithm which
		/// to excecuted before TriggeringScope
		/// </summary>
		/// <param name="obj">to which measurement the exection attached
		/// 
		/// </param>
		public override void  preExecute(System.Object currentItem)
		{
		}
		
		/// <summary> Runs the core operation specific to Pulse measurements.
		/// 
		/// </summary>
		public override void  pwrExecute()
		{
		}
		
		/// <summary> Update common configuration of the measurement.
		/// 
		/// </summary>
		public override void  setupInit()
		{
			base.setupInit();
			error = Constants_Fields.INT_ZERO;
			switchOffMath();
			CommonConfiguration ccController = PWR2App.Application.CommonConfigController;
			
			ccController.cursorModeOff();
			ccController.zoomModeOff();
			ccController.scopeGatingOff();
			ccController.setSourceCommonConfigReq(true);
			ccController.performSetup();
			PWR2App.Application.CommonControl.commonAcquisition();
			anAcqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			
            anAcqProxy.StopCondition = "RUNSTOP";
            anAcqProxy.AcquisitionState = "RUN";

			WaveformChunkingModuleInterface aWaveformChunkingModule = PWR2App.Application.WfmChunkModule;
			//Acquire the waveform
			
			aWaveformChunkingModule.ChunkingRequired = false;
			aWaveformChunkingModule.setImportRequired(true);
			aWaveformChunkingModule.CursorGatingRequired = true;
			aWaveformChunkingModule.performChunkingOperation(sourceChannel);
			recLength = aWaveformChunkingModule.getRecordLength(sourceChannel);
			if (recLength > PWR2App.Application.ApplicationInpts.getMaxRecordlength())
			{
				throw new PWRException("E104");
			}
			else
			{
				waveformLength = recLength;
				waveformIndex = 0;
			}
			
			//The reqd record length - set to higher value will give good resolution
			if (recLength > 25000)
			{
				oldRecordLength = aHorizProxy.RecordLength;
				oldhorizScale = aHorizProxy.MainScale;
				delay(2000);
				HorizontalResolutionForChannel = 25000;
			}
			bool OFF = false;
			int commandError = 0;
			aVerticalProxy.SelectControl = sourceChannel;
			// A math source is switched off while the math destination is redefined, and switched
			// back on afterwards.
			if (sourceChannel.Equals(Constants_Fields.MATH1) || sourceChannel.Equals(Constants_Fields.MATH2) || sourceChannel.Equals(Constants_Fields.MATH3) || sourceChannel.Equals(Constants_Fields.MATH4))
			{
				aVerticalProxy.setSelectedStateForWaveform(sourceChannel, Constants_Fields.OFF);
				OFF = true;
			}
            aVerticalProxy.setSelectedStateForWaveform(mathDestination, Constants_Fields.OFF);
			// The definition is cleared first so that rewriting it does not leave the old
			// expression active.
			aVerticalProxy.setDefinitionForMath(mathDestination, Constants_Fields.EMPTY_STRING);
			
			// Drains queued instrument errors. The listed codes mean the math setup was rejected
			// and raise E114, while other codes are read and discarded.
			while (PWR2App.Application.DataController.CommonInputsConfigInterface.Error)
			{
				commandError = PWR2App.Application.DataController.CommonInputsConfigInterface.readError();
				if (2401 == commandError || 2402 == commandError || 2410 == commandError || 2411 == commandError || 2412 == commandError || 2413 == commandError)
				{
					throw new PWRException("E114");
				}
			}
			
            //Set the Definition for Math destination
			aVerticalProxy.setDefinitionForMath(mathDestination, "AVG(DIFF(" + sourceChannel + "))");
			
            aVerticalProxy.setNumavgForMath(mathDestination, 100);
			if (OFF)
				aVerticalProxy.setSelectedStateForWaveform(sourceChannel, Constants_Fields.ON);
            aVerticalProxy.setSelectedStateForWaveform(mathDestination, Constants_Fields.ON);

			while (PWR2App.Application.DataController.CommonInputsConfigInterface.Error)
			{
				commandError = PWR2App.Application.DataController.CommonInputsConfigInterface.readError();
				if (2401 == commandError || 2402 == commandError || 2410 == commandError || 2411 == commandError || 2412 == commandError || 2413 == commandError)
				{
					throw new PWRException("E114");
				}
			}
			anAcqProxy.StopCondition = "RUNSTOP";
			anAcqProxy.AcquisitionState = "RUN";
			noOfAcq = anAcqProxy.NumAcq;
			int temp = anAcqProxy.NumAcq;
			int cnt2 = 0;
			// Same wait as in mathSetup2: up to 100 new acquisitions, polled once a second, with
			// E101 after 50 polls if there is no progress.
			while (temp < noOfAcq + 100)
			{
				temp = anAcqProxy.NumAcq;
				try
				{
					System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 10000 * 1000));
				}
				catch (System.Exception e)
				{
					SupportClass.WriteStackTrace(e, Console.Error);
				}
				cnt2 = cnt2 + 1;
				if ((temp <= noOfAcq) && (cnt2 > 50))
				{
					throw new PWRException("E101");
				}
			}
			mathSetup2();
		}
		
		/// <summary> This method would permit to set the vertical zoom factor for desired
		/// channel
		/// 
		/// </summary>
		/// <param name="aChannel">given channel name
		/// </param>
		/// <param name="factor">zoom value
		/// </param>
		public virtual void  setVerticalZoomFactorForChannel(System.String aChannel, double factor)
		{
			System.String cmdString = "ZOOM:" + aChannel + ":VERTical:SCAle " + factor.ToString(System.Globalization.CultureInfo.InvariantCulture);
			ScopeProxyRegistry.Registry.getGpibDevice().send(cmdString);
		}
		
		/// <summary> This method would to set Vertical Zoom Position value which determines
		/// the vertical positioning for the chosen channel.
		/// 
		/// </summary>
		/// <param name="aChannel">channel name
		/// </param>
		/// <param name="position">position of zoom
		/// 
		/// </param>
		public virtual void  setVerticalZoomPositionForChannel(System.String aChannel, double position)
		{
			System.String cmdString = "ZOOm:" + aChannel + ":VERTical:Position " + position.ToString(System.Globalization.CultureInfo.InvariantCulture);
			ScopeProxyRegistry.Registry.getGpibDevice().send(cmdString);
		}
		
		private void  switchOffMath()
		{
			aVerticalProxy = VerticalSystemProxy.GetVerticalSystemProxy();
			int noOfMathChannels = PWR2App.Application.ApplicationInpts.NOOFmathChannel;
			System.String stateActive = "1";
			System.String sourceWfm = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
            // Only math channel counts of 2 and 4 are handled. Any other count leaves every math
            // trace as it is.
            if (noOfMathChannels != 2 && noOfMathChannels != 4)
            {
                return;
            }
            if (noOfMathChannels == 4)
            {
                // Each visible math trace is turned off unless it is the configured voltage
                // source.
                if (stateActive.Equals(aVerticalProxy.getSelectedStateForWaveform(Constants_Fields.MATH4)) && (!sourceWfm.Equals(Constants_Fields.MATH4)))
                {
                    aVerticalProxy.setSelectedStateForWaveform(Constants_Fields.MATH4, Constants_Fields.OFF);
                }
                if (stateActive.Equals(aVerticalProxy.getSelectedStateForWaveform(Constants_Fields.MATH3)) && (!sourceWfm.Equals(Constants_Fields.MATH3)))
                {
                    aVerticalProxy.setSelectedStateForWaveform(Constants_Fields.MATH3, Constants_Fields.OFF);
                }
            }
            if (stateActive.Equals(aVerticalProxy.getSelectedStateForWaveform(Constants_Fields.MATH2)) && (!sourceWfm.Equals(Constants_Fields.MATH2)))
            {
                aVerticalProxy.setSelectedStateForWaveform(Constants_Fields.MATH2, Constants_Fields.OFF);
            }
            if (stateActive.Equals(aVerticalProxy.getSelectedStateForWaveform(Constants_Fields.MATH1)) && (!sourceWfm.Equals(Constants_Fields.MATH1)))
            {
                aVerticalProxy.setSelectedStateForWaveform(Constants_Fields.MATH1, Constants_Fields.OFF);
            }
        }
		
		/// <summary> This method defines setup definitions to trigger a PWRModel
		/// and the custom signal sources/properties that this model would require
		/// 
		/// </summary>
		public override void  triggerSetup()
		{
		}
		
		/// <summary> This method would execute zoom for the data between cursors.
		/// 
		/// </summary>
		protected internal virtual void  zoomDataBetnCursors()
		{
			findZoomFactor();
			double tempHorizposition1 = (System.Convert.ToDouble(startIndex) / System.Convert.ToDouble(recLength)) * 100;
			double tempHorizposition2 = (System.Convert.ToDouble(stopIndex) / System.Convert.ToDouble(recLength)) * 100;
			
			horizPosition = ((tempHorizposition1 + tempHorizposition2) / 2);
			
			if (System.Math.Abs(tempHorizposition1 - tempHorizposition2) <= 50 && zoomFactor < 3)
			{
				zoomFactor = 2;
			}
			else if (System.Math.Abs(tempHorizposition1 - tempHorizposition2) > 50 && zoomFactor < 3)
			{
				horizPosition = 50;
			}
			aZoomProxy.HorizontalPosition = horizPosition;
			aZoomProxy.HorizontalScale = zoomFactor;
			setVerticalZoomFactorForChannel(sourceChannel, 1);
			setVerticalZoomPositionForChannel(sourceChannel, Constants_Fields.DOUBLE_ZERO);
			setVerticalZoomFactorForChannel(mathDestination, 1);
			setVerticalZoomPositionForChannel(mathDestination, Constants_Fields.DOUBLE_ZERO);
			aZoomProxy.State = "ON";
		}
		
		/// <summary> This method would execute zoom for the data between cursors.
		/// 
		/// </summary>
		public virtual void  performZoom()
		{
			if (isZoomRequired())
			{
				findZoomFactor();
				double tempHorizposition1 = (System.Convert.ToDouble(startIndex) / System.Convert.ToDouble(recLength)) * 100;
				double tempHorizposition2 = (System.Convert.ToDouble(stopIndex) / System.Convert.ToDouble(recLength)) * 100;
				horizPosition = ((tempHorizposition1 + tempHorizposition2) / 2);
				if (System.Math.Abs(tempHorizposition1 - tempHorizposition2) <= 50 && zoomFactor < 3)
				{
					zoomFactor = 2;
				}
				else if (System.Math.Abs(tempHorizposition1 - tempHorizposition2) > 50 && zoomFactor < 3)
				{
					horizPosition = 50;
				}
				// Only Zoom1 is used. The other zooms are turned off first so they do not stay on
				// the display.
				setZoomZoomXState("Zoom2", CAMConstants_Fields.CURSOR_STATE_OFF);
				setZoomZoomXState("Zoom3", CAMConstants_Fields.CURSOR_STATE_OFF);
				setZoomZoomXState("Zoom4", CAMConstants_Fields.CURSOR_STATE_OFF);
				setZoomZoomXState("Zoom1", CAMConstants_Fields.CURSOR_STATE_ON);
				aZoomProxy.HorizontalPosition = horizPosition;
				aZoomProxy.HorizontalScale = zoomFactor;
				setVerticalZoomFactorForChannel(sourceChannel, 1);
				setVerticalZoomPositionForChannel(sourceChannel, 0);
				setVerticalZoomFactorForChannel(mathDestination, 1);
				setVerticalZoomPositionForChannel(mathDestination, 0);
				aZoomProxy.State = "ON";
			}
			else
			{
				aZoomProxy.State = "OFF";
			}
		}
		
		/// <summary> This method would over-ride the zoom no to turn off when cursor is turned off.
		/// 
		/// Semantics of Zoom:X:State Command
		/// <1> State <1>
		/// OFF -> Zoom is turned off, but there is no effect on Zoom mode.
		/// ON -> Zoom is turned on, but there is no effect on Zoom mod
		/// <2> State <2>
		/// OFF -> Zoom Mode is turned off, but there is no effect on Zoom state
		/// ON -> Zoom Mode is turned ON, but there is no effect on Zoom state.
		/// 
		/// </summary>
		/// <param name="aZoom">zoom name string
		/// </param>
		/// <param name="state">state string
		/// 
		/// </param>
		protected internal virtual void  setZoomZoomXState(System.String aZoom, System.String state)
		{
			System.String cmdString = "ZOOM:" + aZoom + ":State " + state;
			ScopeProxyRegistry.Registry.getGpibDevice().send(cmdString);
		}
		
		/// <summary> This method would calculate index of the time value which is when the
		/// wfm voltage level is greater than the given reference LEVELS; (Moving forwards until-
		/// falls below)
		/// 
		/// </summary>
		/// <param name="waveform1">acquired waveform
		/// </param>
		/// <param name="indexRef">start time
		/// </param>
		/// <param name="stopIndex">end time
		/// </param>
		/// <param name="refLevelValue">voltage at which edge is calculated
		/// </param>
		/// <param name="isStart">for catching exceptions during calculation of start point
		/// </param>
		protected internal virtual int calculateIndexMovingFwdOnRisingEdge(StaticAllocatedShortWaveform waveform1, int indexRef, int indexStop, double refLevelValue, bool isStart)
		{
			int tempIndexREt = 0;
			double dataY = 0;
			double tempY = 0;
			
			do 
			{
				tempIndexREt = indexRef;
				if (indexRef + 1 <= indexStop)
				{
					dataY = (waveform1.data[indexRef = indexRef + 1] * vertScale) - vertOffset;
					// Reads one sample ahead of indexRef. When indexRef equals indexStop this
					// reads data[indexStop + 1], so indexStop must stay below the array length.
					// computeStartnStopIndices caps it at waveformLength - 2.
					tempY = (waveform1.data[indexRef + 1] * vertScale) - vertOffset;
				}
				else
				{
					break;
				}
			}
			while (dataY < refLevelValue && (refLevelValue - dataY > Constants_Fields.DOUBLE_DELTA) && indexRef + 1 <= indexStop && (tempY > dataY || tempY - dataY < Constants_Fields.DOUBLE_DELTA));
			// Only a walk that reaches indexStop while still short of the level counts as not
			// found. A walk that stops on a dip counts as found.
			if (dataY < refLevelValue && (refLevelValue - dataY > Constants_Fields.DOUBLE_DELTA) && indexRef == indexStop)
			{
				if (isStart)
				{
					isStartIndexFound = false;
				}
				else
				{
					isStopIndexFound = false;
				}
			}
			// Returns one past the last index that was still below the level. For example,
			// starting at 10 with samples 11 and 12 below the level and 13 above it, the result is
			// 13.
			return tempIndexREt + 1; //for last occurance add one
		}
		
		/// <summary> This method would calculate index of the time value which is when the
		/// wfm voltage level is greater than the given reference LEVELS in Volts.
		/// (Moving Backward until the voltage remains less than given reference level.)
		/// 
		/// </summary>
		/// <param name="waveform1">acquired waveform
		/// </param>
		/// <param name="indexRef">start time
		/// </param>
		/// <param name="stopIndex">end time
		/// </param>
		/// <param name="refLevelvalue">voltage at which edge is calculated
		/// </param>
		/// <param name="isStart">for catching exceptions during calculation of start point
		/// </param>
		protected internal virtual int calculateIndexMovingBkdOnRisingEdge(StaticAllocatedShortWaveform waveform1, int indexRef, int indexStop, double refLevelvalue, bool isStart)
		{
			int tempRetVal = 0;
			double dataY = 0;
			double tempY = 0;
			
			do 
			{
				tempRetVal = indexRef;
				if (indexRef - 1 >= indexStop)
				{
					dataY = (waveform1.data[indexRef = indexRef - 1] * vertScale) - vertOffset;
					tempY = (waveform1.data[indexRef - 1] * vertScale) - vertOffset;
				}
				else
				{
					break;
				}
			}
			while (dataY > refLevelvalue && ((dataY - refLevelvalue) > Constants_Fields.DOUBLE_DELTA) && indexRef - 1 >= indexStop && (dataY > tempY || dataY - tempY < Constants_Fields.DOUBLE_DELTA));
			if (dataY > refLevelvalue && ((dataY - refLevelvalue) > Constants_Fields.DOUBLE_DELTA) && indexRef == indexStop)
			{
				if (isStart)
				{
					isStartIndexFound = false;
				}
				else
				{
					isStopIndexFound = false;
				}
			}
			// Returns one below the last index still above the level, which is the first sample at
			// or under the level when read backward.
			return tempRetVal - 1; //for last occurance minus one
		}
		
		/// <summary> This method would calculate index of the time value which is when the
		/// wfm voltage falls below than given reference levels in Volts
		/// (Moving Forward)
		/// 
		/// </summary>
		/// <param name="waveform1">acquired waveform
		/// </param>
		/// <param name="timeArray">measure time of edge buffer
		/// </param>
		/// <param name="indexRef">start time
		/// </param>
		/// <param name="stopIndex">end time
		/// </param>
		/// <param name="refLevelvalue">voltage at which edge is calculated
		/// </param>
		/// <param name="tRef">for catching exceptions during calculation of start point
		/// </param>
		protected internal virtual int calculateIndexMovingFwdOnFallingEdge(StaticAllocatedShortWaveform waveform1, int indexRef, int indexStop, double refLevelValue, bool isStart)
		{
			int tempRetVal = 0;
			double dataY = 0;
			double tempY = 0;
			
			do 
			{
				tempRetVal = indexRef;
				if (indexRef + 1 <= indexStop)
				{
					dataY = (waveform1.data[indexRef = indexRef + 1] * vertScale) - vertOffset;
					tempY = (waveform1.data[indexRef + 1] * vertScale) - vertOffset;
				}
				else
				{
					break;
				}
			}
			while (dataY > refLevelValue && (dataY - refLevelValue > Constants_Fields.DOUBLE_DELTA) && indexRef + 1 <= indexStop && (dataY > tempY || dataY - tempY < Constants_Fields.DOUBLE_DELTA));
			if (dataY > refLevelValue && (dataY - refLevelValue > Constants_Fields.DOUBLE_DELTA) && indexRef == indexStop)
			{
				if (isStart)
				{
					isStartIndexFound = false;
				}
				else
				{
					isStopIndexFound = false;
				}
			}
			// Returns one past the last index whose sample was still on the near side of the
			// level. That is the first sample at or beyond the crossing.
			return tempRetVal + 1;
		}
		
		/// <summary> This method would calculate index of the time value which is when the
		/// wfm voltage falls below than given reference levels in Volts
		/// (Moving Backward)
		/// 
		/// </summary>
		/// <param name="waveform1">acquired waveform
		/// </param>
		/// <param name="timeArray">measured time of edge buffer
		/// </param>
		/// <param name="indexRef">start time
		/// </param>
		/// <param name="stopIndex">end time
		/// </param>
		/// <param name="refLevelvalue">voltage at which edge is calculated
		/// </param>
		/// <param name="isStart">for catching exceptions during calculation of start point
		/// </param>
		
		protected internal virtual int calculateIndexMovingBkdOnFallingEdge(StaticAllocatedShortWaveform waveform1, int indexRef, int indexStop, double refLevelValue, bool isStart)
		{
			int tempRetVal = 0;
			double dataY = 0;
			double tempY = 0;
			
			do 
			{
				tempRetVal = indexRef;
				
				if (indexRef - 1 >= indexStop)
				{
					dataY = (waveform1.data[indexRef = indexRef - 1] * vertScale) - vertOffset;
					tempY = (waveform1.data[indexRef - 1] * vertScale) - vertOffset;
				}
				else
				{
					break;
				}
			}
			while (dataY < refLevelValue && (refLevelValue - dataY > Constants_Fields.DOUBLE_DELTA) && indexRef - 1 >= indexStop && (dataY < tempY || tempY - dataY < Constants_Fields.DOUBLE_DELTA));
			if (dataY < refLevelValue && (refLevelValue - dataY > Constants_Fields.DOUBLE_DELTA) && indexRef == indexStop)
			{
				if (isStart)
				{
					isStartIndexFound = false;
				}
				else
				{
					isStopIndexFound = false;
				}
			}
			return tempRetVal - 1;
		}
		
		/// <summary> This method would calculate the differentiation of the two given levels.
		/// 
		/// </summary>
		protected internal virtual double findSlopeForDiffLevels(int start, int stop)
		{
			double SumXi = 0;
			double SumYi = 0;
			double x = 0;
			double y = 0;
			double dx = 0;
			double dy = 0;
			sumProductOfXY = 0;
			sumProductOfXX = 0;
			
			vertScale = Wfm.VerticalScale;
			vertOffset = Wfm.VerticalOffset;
			dx = Wfm.HorizontalScale;
			dy = Wfm.HorizontalOffset;
			
			int tempIndex = stop - start + 1;
			
			for (int i = 1; i <= tempIndex; i++)
			{
				x = (dx * (start + i - 1)) + dy;
				y = (Wfm.data[start + i - 1] * vertScale) - vertOffset;
				SumXi += x;
				SumYi += y;
			}
			
			SumXi = SumXi / tempIndex;
			SumYi = SumYi / tempIndex;
			
			for (int i = 1; i <= tempIndex; i++)
			{
				x = dx * (start + i - 1) + dy;
				y = (Wfm.data[start + i - 1] * vertScale) - vertOffset;
				sumProductOfXY += ((x - SumXi) * (y - SumYi));
				sumProductOfXX += ((x - SumXi) * (x - SumXi));
			}
			// Same fit as findSlopeForDiffLevels() but for any range. It still overwrites the
			// shared sum fields, and a range with one sample divides 0 by 0.
			return sumProductOfXY / sumProductOfXX;
		}
		
		/// <summary> This method would find the slope in which the input waveform is more
		/// in between the given reference levels.
		/// 
		/// </summary>
		protected internal virtual void  findMaxSlope()
		{
			double tempSlope = 0;
			if (!isStartIndexFound)
			{
				// Tries each start from the current start up to the edge point, keeping stopIndex
				// fixed. It runs only when the start crossing was not found.
				for (int i = startIndex; i < edgeBuffer90[edgeNumber - 1]; i++)
				{
					tempSlope = findSlopeForDiffLevels(i, stopIndex);
					if (fall == 0)
					{
						if (tempSlope > finalSlope)
						{
							finalSlope = tempSlope;
							startIndex = i;
						}
					}
					else 
					{
						if (tempSlope < finalSlope)
						{
							finalSlope = tempSlope;
							startIndex = i;
						}
					}
				}
			}
			if (!isStopIndexFound)
			{
				// Tries each stop from the current stop back to just after the edge point, using
				// the startIndex that may have just changed above.
				for (int i = stopIndex; i > edgeBuffer90[edgeNumber - 1]; --i)
				{
					tempSlope = findSlopeForDiffLevels(startIndex, i);
					if (fall == 0)
					{
						if (tempSlope > finalSlope)
						{
							finalSlope = tempSlope;
							stopIndex = i;
						}
					}
					else
					{
						if (tempSlope < finalSlope)
						{
							finalSlope = tempSlope;
							stopIndex = i;
						}
					}
				}
			}
		}
	}
}
