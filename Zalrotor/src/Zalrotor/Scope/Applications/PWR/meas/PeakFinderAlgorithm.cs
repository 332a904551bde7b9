/*
 * Finds switching power peaks from a voltage waveform and a current waveform. The constructor
 * sizes two peak buffers once; setupInit resets state, preExecute reads the scope's extreme
 * voltage and current and imports the waveforms, and execute locates and checks switching edges
 * and ON/OFF windows through inherited helpers. resultsReady then scans each ON and OFF window for
 * its largest instantaneous power, writes index and value pairs into the buffers, sorts them and
 * raises a property-change event. Instantaneous power is voltage times current, each sample
 * converted as raw value times vertical scale minus vertical offset.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.peakfinder;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.wfm;
using beltara.tds.proxies;
using beltara.api.tds.waveform;
using beltara.apps.dso.algo.wam;
using beltara.apps.dso.algo.wam.interfaces;
using beltara.apps.dso.algo.wam.util;
using beltara.dso.meas;
using beltara.api;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// Peak buffers and scan state belong to each instance, but the three WAM interfaces are static
	/// and shared by every instance.
	/// </summary>
	public class PeakFinderAlgorithm:SwitchingLossAdvancedAlgorithm
	{
		public virtual int CurrentPeakIndex
		{
			get
			{
				return (currentPeakIndex);
			}
			
		}
		public virtual string FirstPeak
		{
			get
			{
				return (firstPeak);
			}
			
		}
		public virtual double HorizontalOffset
		{
			get
			{
				return (horizontalOffset);
			}
			
		}
		public virtual double HorizontalScale
		{
			get
			{
				return (horizontalScale);
			}
			
		}
		public override string Name
		{
			get
			{
				return (interfaces.constants.Constants.HI_POWER_FINDER);
			}
			
		}
		public virtual int NumberOfPeaks
		{
			get
			{
				return (numberOfPeaks);
			}
			
			set
			{
				numberOfPeaks = value;
			}
			
		}
		public virtual double PowerTempValue
		{
			get
			{
				return (powerTempValue);
			}
			
		}
		/// <summary>
		/// Returns the sorting object that resultsReady fills from the peak buffers, not the
		/// buffers themselves.
		/// </summary>
		public override System.Object Result
		{
			get
			{
				return (peakFinderSortObject);
			}
			
		}
		
		/// <summary>
		/// Holds the smaller of the ON and OFF cycle counts, as chosen in newEfficentFindingPeaks.
		/// </summary>
		public virtual int NumberOfCycles
		{
			get
			{
				return (cyclesONOFF);
			}
		}
		/// <summary>
		/// Returns the live array, so callers see later writes and any change they make alters the
		/// stored peaks.
		/// </summary>
		public virtual double[] PeakArrayValues
		{
			get
			{
				return (switchingPeakBufferValue);
			}
		}
		public virtual int[] PeakArrayIndices
		{
			get
			{
				return (switchingPeakBuffer);
			}
		}
		
		/// <summary>
		/// Sorts the index and value buffers together in resultsReady; created once in initialize.
		/// </summary>
		private PowerEnergyPeakFinderSortingAlgorithm peakFinderSortObject;
		/// <summary>
		/// Static, so one instance's initialize replaces these for all instances.
		/// </summary>
		private static ConstructionWAMInterface cwi;
		private static ExecuteWAMInterface ewi;
		private static ResultWAMInterface rwi;
		private StaticAllocatedShortWaveform curWfm, volWfm;		
		private double currVertScale = 0, currVertOffset = 0, volVertScale = 0, volVertOffset = 0;
		private int waveformLength, lengthControlVairable = 0;
		/// <summary>
		/// Paired buffers: slot k holds a peak's sample index here and its power in
		/// switchingPeakBufferValue. Both are allocated once in initialize and later zeroed, never
		/// reallocated.
		/// </summary>
		private int[] switchingPeakBuffer = null;
		private double[] switchingPeakBufferValue = null;
		private int[] edgeBuffer = null;
		private double[] edgeBufferValue = null;
		private int edgeCounter = 0;
		private double lastEdgeValue = 0;
		private int numberOfPeaks = 0;
		private double percentage = 0.4;
		
		protected internal HorizontalSystemProxy horzProxy;
		protected internal VerticalSystemProxy verProxy;
		protected internal MeasurementSystemProxy measProxy;
		protected internal CursorSystemProxy anCursorProxy;
		protected internal AcquisitionSystemProxy acqProxy;
		
		private double horizontalScale = 0.0, horizontalOffset = 0.0;
		private int indexPeak = 0, currentPeakIndex = 0;
		
		private double powerTempValue = 0;
		private int validatingPeakCounter = 0;
		
		public PeakFinderAlgorithm(beltara.dso.meas.AbstractMeasurement aParent):base(aParent)
		{
			initialize();
		}
		
		/// <summary>
		/// Reports warning 498 at most once when any two neighbouring edges lie fewer than 10
		/// samples apart, e.g. edges at 0, 50 and 55 trigger it on the 50 to 55 pair. After the
		/// first report the next pass through the loop returns.
		/// </summary>
		public virtual void  checkForTenSamplesBtwEdges()
		{
            bool atLeastOneInstance = false;
            for (int index = 0; index < (this.numberOfedges - 1); index++)
            {
                if (!atLeastOneInstance)
                {
                    if ((this.edgeIndexBuf[index+1] - this.edgeIndexBuf[index]) < 10)
                    {
                        atLeastOneInstance = true;
						ErrorNotifier.Notifier.reportWarning(498);						
                    }
                }
                else
                {
                    return;
                }
            }
		}
		
		/// <summary>
		/// Scans newStartIndex up to but not including newStopIndex for the largest power and
		/// stores it at slot newIndex. currentPeakIndex and powerTempValue are fields, so their
		/// values carry over between calls.
		/// </summary>
		public virtual void  calculatePeak(int newStartIndex, int newStopIndex, int newIndex)
		{
            curWfm = PWR2App.Application.WfmController.SourceTwoWfm;
            volWfm = PWR2App.Application.WfmController.SourceOneWfm;

			volVertOffset = volWfm.VerticalOffset;
			volVertScale = volWfm.VerticalScale;
			
			currVertOffset = curWfm.VerticalOffset;
			currVertScale = curWfm.VerticalScale;
			
			double volCAlc = 0, currCAlc = 0;
			
			// The scan runs only when the start lies strictly between 0 and lastEdgeValue and the
			// stop does not pass lastEdgeValue; while lastEdgeValue is 0, as resetall leaves it,
			// no window qualifies.
			if (newStartIndex != lastEdgeValue && newStartIndex > 0 && newStartIndex < lastEdgeValue && newStopIndex <= lastEdgeValue)
			{
				//Obtaining first value for comparision
				volCAlc = volWfm.data[newStartIndex] * volVertScale - volVertOffset;
				currCAlc = curWfm.data[newStartIndex] * currVertScale - currVertOffset;
				powerTempValue = currCAlc * volCAlc;			
				//Obtaining other values if grater than the first

				for (int i = newStartIndex; i < newStopIndex; i++)
				{
					volCAlc = volWfm.data[i] * volVertScale - volVertOffset;
					currCAlc = curWfm.data[i] * currVertScale - currVertOffset;
					// Using >= moves the peak to the last of equal maxima: powers 2, 5, 5, 3 at
					// indices 10 to 13 give index 12 with value 5.
					if (currCAlc * volCAlc >= powerTempValue)
					{
						powerTempValue = currCAlc * volCAlc;
						currentPeakIndex = i;
					}
				}
			}
			//Storing the values in buffer
			this.switchingPeakBuffer[newIndex] = currentPeakIndex;
			this.switchingPeakBufferValue[newIndex] = powerTempValue;
		}
		
		/// <summary>
		/// Finds the largest power in the ON window and in the OFF window, both stop indices
		/// included, and writes the two peaks to slots indexPeak and indexPeak + 1 in the order the
		/// transitions occur. firstPeak must be set beforehand, since its Equals call needs a
		/// non-null string.
		/// </summary>
		public virtual void  calculatePeakFromStartStop(int newStartONIndex, int newStopONIndex, int newStartOFFIndex, int newStopOFFIndex)
		{
			curWfm = PWR2App.Application.WfmController.SourceTwoWfm;
			volWfm = PWR2App.Application.WfmController.SourceOneWfm;
			
			volVertOffset = volWfm.VerticalOffset;
			volVertScale = volWfm.VerticalScale;
			
			currVertOffset = curWfm.VerticalOffset;
			currVertScale = curWfm.VerticalScale;
			
			double volCAlc = 0, currCAlc = 0;
			
			int pkindex;
			double maxPower;
			int loopindex;

			if (firstPeak.Equals("ON"))
			{
				pkindex = newStartONIndex;
				// Seeding with the start sample's power means the first loop pass ties and keeps
				// the start index unless a later sample is at least as large.
				maxPower = (volWfm.data [ newStartONIndex ] * volVertScale - volVertOffset) * (curWfm.data [ newStartONIndex ] * currVertScale - currVertOffset);
				for (loopindex = newStartONIndex; loopindex <= newStopONIndex; loopindex++)
				{
					volCAlc = volWfm.data[loopindex] * volVertScale - volVertOffset;
					currCAlc = curWfm.data[loopindex] * currVertScale - currVertOffset;
					if (currCAlc * volCAlc >= maxPower)
					{					
						maxPower = currCAlc * volCAlc;
						pkindex = loopindex;
					}
				}
				switchingPeakBuffer[indexPeak] = pkindex;
                switchingPeakBufferValue[indexPeak] = maxPower;

				maxPower = (volWfm.data[newStartOFFIndex] * volVertScale - volVertOffset) * (curWfm.data[newStartOFFIndex] * currVertScale - currVertOffset);
				pkindex = newStartOFFIndex;
				for (loopindex = newStartOFFIndex; loopindex <= newStopOFFIndex; loopindex++)
				{
					volCAlc = volWfm.data[loopindex] * volVertScale - volVertOffset;
					currCAlc = curWfm.data[loopindex] * currVertScale - currVertOffset;
					if (currCAlc * volCAlc >= maxPower)
					{						
						maxPower = currCAlc * volCAlc;
						pkindex = loopindex;
					}
				}
				switchingPeakBuffer[indexPeak + 1] = pkindex;
				switchingPeakBufferValue[indexPeak + 1] = maxPower;
                
				// Each call consumes two slots, so n calls fill slots 0 to 2n - 1 unless resetall
				// sets indexPeak back to 0.
				indexPeak = indexPeak + 2;
			}
			else
			{
				maxPower = (volWfm.data[newStartOFFIndex] * volVertScale - volVertOffset) * (curWfm.data[newStartOFFIndex] * currVertScale - currVertOffset);
				pkindex = newStartOFFIndex;
				for (loopindex = newStartOFFIndex; loopindex <= newStopOFFIndex; loopindex++)
				{
					volCAlc = volWfm.data[loopindex] * volVertScale - volVertOffset;
					currCAlc = curWfm.data[loopindex] * currVertScale - currVertOffset;
					if (currCAlc * volCAlc >= maxPower)
					{					
						maxPower = currCAlc * volCAlc;
						pkindex = loopindex;
					}
				}
				switchingPeakBuffer[indexPeak] = pkindex;
				switchingPeakBufferValue[indexPeak] = maxPower;
                
				pkindex = newStartONIndex;
				maxPower = (volWfm.data[newStartONIndex] * volVertScale - volVertOffset) * (curWfm.data[newStartONIndex] * currVertScale - currVertOffset);
                for (loopindex = newStartONIndex; loopindex <= newStopONIndex; loopindex++)
						{
					volCAlc = volWfm.data[loopindex] * volVertScale - volVertOffset;
					currCAlc = curWfm.data[loopindex] * currVertScale - currVertOffset;
					if (currCAlc * volCAlc >= maxPower)
					{						
						maxPower = currCAlc * volCAlc;
						pkindex = loopindex;
					}
				}
				switchingPeakBuffer[indexPeak + 1] = pkindex;
				switchingPeakBufferValue[indexPeak + 1] = maxPower;
                
				indexPeak = indexPeak + 2;
				
			}
			
		}

        
        /// <summary>
        /// Steps back from the current edge by the rounded fraction of the gap to the previous
        /// edge: previous 100, current 200, fraction 0.4 gives 200 - 40 = 160. Abs keeps the step
        /// backward even if the indices are given in reverse order.
        /// </summary>
        public virtual int calculateStartIndex(int newPreviousIndex, int newCurrentIndex, int newNextIndex, double newpercentage)
        {
            double temp = System.Math.Round(newpercentage * (double)(newCurrentIndex - newPreviousIndex));
            return (int)(newCurrentIndex - System.Math.Abs(temp));
        }
        /// <summary>
        /// Steps forward by the rounded fraction of the gap to the next edge: current 200, next
        /// 300, fraction 0.4 gives 200 + 40 = 240. Math.Round rounds exact halves to the even
        /// neighbour.
        /// </summary>
        public virtual int calculateStopIndex(int newPreviousIndex, int newCurrentIndex, int newNextIndex, double newpercentage)
        {
            double temp = System.Math.Round(newpercentage * (double)(newNextIndex - newCurrentIndex));
            return (int)(newCurrentIndex + System.Math.Abs(temp));

        }
			
		/// <summary>
		/// Zeroes both peak buffers in place and restarts the edge count; the loop is bounded by
		/// the index buffer's length, which matches the value buffer because both use the same
		/// size.
		/// </summary>
		public virtual void  clearingAllClassBuffers()
		{
			int i = 0;
			this.edgeCounter = 0;
			
			for (i = 0; i < switchingPeakBuffer.Length; i++)
			{
				this.switchingPeakBuffer[i] = 0;
				this.switchingPeakBufferValue[i] = 0;
			}	
		}
		
		/// <summary>
		/// Defines the power math waveform as the product expression of the voltage and current
		/// sources, then starts a common acquisition.
		/// </summary>
		public virtual void  doPeakFInderScopeSetUp()
		{
			//Send scope commands
			string source = VoltageSource + "*" + CurrentSource;
			
			// The waveform is switched off and its definition cleared before the new definition is
			// written, and it is only switched back on after that.
			verProxy.setSelectedStateForWaveform(PowerEnergyMathWaveformDestination, "OFF");					
			verProxy.setDefinitionForMath(PowerEnergyMathWaveformDestination, "");
			verProxy.setDefinitionForMath(PowerEnergyMathWaveformDestination, source);
			verProxy.setSelectedStateForWaveform(PowerEnergyMathWaveformDestination, "ON");
			
			PWR2App.Application.CommonControl.commonAcquisition();
		}
		
		/// <summary>
		/// Runs edge detection on the imported waveforms, validates edge spacing, prepares the ON
		/// and OFF transition levels, and ends by computing the ON-to-ON and OFF-to-OFF start and
		/// stop arrays that newEfficentFindingPeaks reads later.
		/// </summary>
		public override void  execute()
		{
            isFirstTime = false;
            
            Zalrotor.Scope.Applications.PWR.wfm.WfmController waveformController = PWR2App.Application.WfmController;
            CommonInputsConfigInterface commonInputsConfigController = PWR2App.Application.DataController.CommonInputsConfigInterface;
            WaveformChunkingModuleInterface WfmChunkMod = PWR2App.Application.WfmChunkModule;

            WaveformSpan span = new WaveformSpan();
            span.StartPercent = 0.0;
            span.StopPercent = 100.0;

            string commonConfigSourceType = commonInputsConfigController.CommonConfigSourceType;

            bool powerfactorEnable = this.SLpowerFactorCorrectionEnabled;
            bool cursorGatingEnable = this.SLcursorGatingEnabled;
            string powerfactorType = this.SLpowerFactorType;

            string edgeSource = this.SLedgeSource;

            bool gateVoltageEnable = this.SLgateVoltageEnabled;

            this.resetBuffers();


            // P-channel data is inverted before edges are searched: the gate voltage when gating
            // by gate voltage, otherwise the switch voltage and current.
            if (this.SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_PCHANNEL)
            {
                if (this.SLgateVoltageEnabled)
                {
                    this.forPchannelInvertGateVoltage();
                }
                else
                {
                    this.forPchannelInvertSwitchVoltageAndSwitchCurrent();
                }
            }

            
            this.edgeCalculation();
            // With two or more edges, a gap of 2 samples or fewer between the first two is
            // rejected as E801.
            if (this.numberOfedges > 1)
            {
                if ((this.edgeIndexBuf[1] - this.edgeIndexBuf[0]) <= 2)
                {
                    throw new PWRException("E801");
                }
            }
            
            this.checkForTenSamplesBtwEdges();
            // Cursors span the whole record, from sample 1 to one less than the voltage source's
            // record length.
            this.cursor1 = 1;
            this.cursor2 = WfmChunkMod.getRecordLength(commonInputsConfigController.CommonConfigVoltageSource) - 1;
            this.findfirstEdgeisforTonToff();
            
            if (!this.SLgateVoltageEnabled)
            {
                if (this.SLisFilterEnabled == true)
                {
                    // The moving-average filter runs only without gate voltage, with filtering
                    // enabled, with at least one edge, and with an ON transition found; -1 marks a
                    // transition that was not found.
                    if (this.numberOfedges >= 1)
                    {
                        if (this.startTimeON != -1)
                        {
                            this.mavFilter(MAV_NOOF_SAMPLE_TO_AVG);
                            this.calculateTenLevelIndexOnFilteredCur();
                        }
                    }
                }
            }
            
            else if (this.SLgateVoltageEnabled)
            {
                // The current waveform's maximum between the cursors is the reference that the ON
                // and OFF edge levels are checked against.
                double y = this.mathCalc.calculateMax(this.aCurWfm, (int)this.cursor1, (int)this.cursor2);

                if (this.startTimeON != -1)
                {
                    this.checkForedgeLevelLessThanVLevel(this.cursor1, this.cursor2, this.edgeIndexBuf[this.startTimeON], y, this.aCurWfm);
                }
                if (this.startTimeOFF != -1)
                {
                    this.checkForGateEdgeLevelLessThanEightyPercentLevel(this.cursor1, this.cursor2, this.edgeIndexBuf[this.startTimeOFF], y, this.aCurWfm);
                }
                //CALLING METHOD TO FIND 5 PER AND 80 PER ON GATING EDGES
                this.find5perAnd80perEdgeonGateVolt();
            }

            // With gate voltage, or with filtering, voltage and current are imported again and the
            // P-channel inversion is repeated on that data; a gate-voltage import failure becomes
            // E102.
            if (gateVoltageEnable)
            {
                try
                {
                    this.importVoltageandCurrent(span);
                    if (this.SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_PCHANNEL)
                    {
                        this.forPchannelInvertSwitchVoltageAndSwitchCurrent();
                    }
                }
                catch (Exception)
                {
                    throw new PWRException("E102");
                }
            }
            else
            {
                if (this.SLisFilterEnabled)
                {
                    this.importVoltageandCurrent(span);
                    if (this.SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_PCHANNEL)
                    {
                        this.forPchannelInvertSwitchVoltageAndSwitchCurrent();
                    }
                }
            }

            // Overwrites the configured channel type with N-channel after all inversions are done.
            this.SLNPchannel = PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL;
            voltsPerDiv = this.verProxy.getScaleForChannel(this.VoltageSource);
            // Cursor gating is turned off before the start and stop arrays are computed.
            WfmChunkMod.CursorGatingRequired = false;
            this.findStartStopFromONtoONandOFFtoOFF();
		}
		
		/// <summary>
		/// Fetches the scope proxies, creates the sorting object, obtains the WAM interfaces and
		/// allocates the peak buffers.
		/// </summary>
		protected internal virtual void  initialize()
		{
			horzProxy = HorizontalSystemProxy.GetHorizontalSystemProxy();
			verProxy = VerticalSystemProxy.GetVerticalSystemProxy();
			measProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
			anCursorProxy = CursorSystemProxy.GetCursorSystemProxy();
			acqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			
			peakFinderSortObject = new PowerEnergyPeakFinderSortingAlgorithm();
			
			// Each WAMException is ignored, so a failed lookup leaves its static field with its
			// previous value, which is null on first use.
			try
			{
				cwi = WAMController.getConstructionWAMController((sbyte) 9);
			}
			catch (WAMException e)
			{
			}
			
			try
			{
				ewi = WAMController.ExecuteWAMController;
			}
			catch (WAMException e)
			{
			}
			
			try
			{
				rwi = WAMController.ResultWAMController;
			}
			catch (WAMException e)
			{
			}
			
            // Integer division truncates: a length of 1050 with 100 samples per cycle gives 10
            // slots in each peak buffer.
            lengthControlVairable = PWR2App.Application.CommonControl.LengthControlVariable / interfaces.constants.Constants_Fields.NUMBER_OF_SAMPLES_PER_CYCLES;

			switchingPeakBuffer = new int[lengthControlVairable];
			switchingPeakBufferValue = new double[lengthControlVairable];
		}

		/// <summary>
		/// Configures and runs WAM edge finding on the voltage waveform, records the number of
		/// edges found, and sets firstPeak from the type of the first edge.
		/// </summary>
		public virtual void  initializeWAMPeak()
		{
			string sourceOnefromconfig ;
            sourceOnefromconfig = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
			
			string sourceOnefromconfigeq ;
            sourceOnefromconfigeq = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;

			sbyte tempsource = PWR2App.Application.WamController.getWamChannelSourcebyte(sourceOnefromconfig);
            sbyte tempsource1 = PWR2App.Application.WamController.getWamChannelSourcebyte(sourceOnefromconfigeq);

			// Carry-over is cleared for both the voltage and the current source before edge
			// finding.
			beltara.apps.dso.algo.wam.util.WfmChunkInfo.getWfmChunkInfo(tempsource).CarryoverFlag = false;
            beltara.apps.dso.algo.wam.util.WfmChunkInfo.getWfmChunkInfo(tempsource1).CarryoverFlag = false;

			waveformLength = this.WfmLength;
					
			sbyte sourceOne = PWR2App.Application.WamController.getWamChannelSourcebyte(sourceOnefromconfig);
			
			edgeBuffer = PWR2App.Application.WamController.IndexEdgeBuffer1;

			edgeBufferValue = PWR2App.Application.WamController.TimeEdgeBuffer1;

			WAMController.resetAll();

			cwi.EdgeIndexBuffer = edgeBuffer;
			cwi.setEdgeBuffer(edgeBufferValue);
			cwi.setSlope((sbyte) 3);

			cwi.Waveform = VoltageWfm;

			cwi.isHysteresisInVolt(false);
			
			cwi.Hysteresis = getHysterisisBandLevel();

			cwi.setRefLevelID((sbyte) 7);
			cwi.setRefLevel(RefLevel);

			cwi.setChannel(sourceOne);

			cwi.isEdgeIndexrequired(true);

			// Any failure during edge finding is reported as E801.
			try
			{
				ewi.executeEdgeFinding();

				PWR2App.Application.WamController.EdgeBufferLength1 = rwi.NumEdgesInBufferOne;
			}
			catch (System.Exception ex)
			{
				throw new PWRException("E801");
			}
			
			// Setting the firstEdgeType
			if ((int) rwi.FirstEdgeOneType == 1)
			{
				firstPeak = "ON";
			}
			else if ((int) rwi.FirstEdgeOneType == 2)
			{
				firstPeak = "OFF";
			}

            edgeCounter = (int)PWR2App.Application.WamController.TimeEdgeBufferLength1;

            // Finding no edges in the time edge buffer is also reported as E801.
            if (edgeCounter == 0)
			{
				throw new PWRException("E801");
			}
		}
		
		
		/// <summary>
		/// Pairs each ON window with an OFF window from the inherited start and stop arrays and
		/// finds both peaks for every pair.
		/// </summary>
		private void  newEfficentFindingPeaks()
		{
            // cyclesONOFF becomes the smaller of the two counts; equal counts take cyclesOFF.
            if (cyclesON > cyclesOFF || cyclesON == cyclesOFF)
            {
                cyclesONOFF = cyclesOFF;
            }
            else if (cyclesOFF > cyclesON)
            {
                cyclesONOFF = cyclesON;
            }

            // A transition at edge 0 decides which peak comes first, OFF being checked before ON;
            // if neither is 0, firstPeak keeps its earlier value.
            if (this.startTimeOFF == 0)
            {
                this.firstPeak = "OFF";
            }
            else if (this.startTimeON == 0)
            {
                this.firstPeak = "ON";
            }

            // The bound is inclusive, so cyclesONOFF + 1 pairs are processed, each writing two
            // buffer slots.
            for (int index = 0; index <= cyclesONOFF; index++)
            {
                this.calculatePeakFromStartStop(SwitchingLossAdvancedAlgorithm.startIndexONarray[index],
                                           SwitchingLossAdvancedAlgorithm.stopIndexONarray[index],
                                           SwitchingLossAdvancedAlgorithm.startIndexOFFarray[index],
                                           SwitchingLossAdvancedAlgorithm.stopIndexOFFarray[index]);
            }
		}
		
		
		/// <summary>
		/// Validates the sources, stores the record length, reads the scope's extreme switch
		/// voltage and current, and imports the waveforms for the current span.
		/// </summary>
		public override void  preExecute(System.Object currentItem)
		{
			string tempsource = SourceType;
			bool boolean_operator = this.SLpowerFactorCorrectionEnabled;
			string temppowerfactortype = this.SLpowerFactorType;
			string tempsource2 = this.SLedgeSource;
			bool temp = this.SLgateVoltageEnabled;
			
			preImportChecks(tempsource);
			string temp_string = app.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
            
            checkIfSourceParamsEqual(tempsource, temp_string, tempsource2);
			checkSource(tempsource, CurrentSource);

            this.RecordLength = WMFCMmodule.getRecordLength(this.VoltageSource);

			if (this.SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
			{
				try
				{
                    // Each immediate measurement waits 500 ms first; any failure in this block
                    // becomes E489.
                    System.Threading.Thread.Sleep(new System.TimeSpan(0, 0, 0, 0, 500));
                    
					measProxy.ImmediateSource1 = VoltageSource;
					measProxy.ImmediateType = "MAXIMUM";
					maxScopeSwitchVoltage = measProxy.ImmediateValue;

                    System.Threading.Thread.Sleep(new System.TimeSpan(0, 0, 0, 0, 500));

					measProxy.ImmediateSource1 = CurrentSource;
					measProxy.ImmediateType = "MAXIMUM";
					maxScopeSwitchCurrent = measProxy.ImmediateValue;
				}
                catch (System.Exception e)
                {
                    throw new PWRException("E489");
                }
            }
			else
			{
				// For P-channel the MINIMUM is read and negated, so a minimum of -12 becomes a
				// maximum of 12.
				try
				{
                    System.Threading.Thread.Sleep(new System.TimeSpan(0, 0, 0, 0, 500));

					measProxy.ImmediateSource1 = VoltageSource;
					measProxy.ImmediateType = "MINIMUM";
					maxScopeSwitchVoltage = measProxy.ImmediateValue;
					// Since it is P-Channel
					maxScopeSwitchVoltage = - maxScopeSwitchVoltage;
					
                    System.Threading.Thread.Sleep(new System.TimeSpan(0, 0, 0, 0, 500));
					
					measProxy.ImmediateSource1 = CurrentSource;
					measProxy.ImmediateType = "MINIMUM";
					maxScopeSwitchCurrent = measProxy.ImmediateValue;
					// Since it is P-Channel
					maxScopeSwitchCurrent = - maxScopeSwitchCurrent;
				}
				catch (System.Exception e)
				{
					throw new PWRException("E489");
				}
			}
			
            // With gate voltage only source two is set to the edge source and processed; otherwise
            // voltage and current are imported. Any failure becomes E102.
            try
            {
                if (temp)
                {
                    aController.SourceTwo = tempsource2;
                    aController.processSourceTwoWaveform((WaveformSpan)currentItem);
                }
                else
                {
                    this.importVoltageandCurrent((WaveformSpan)currentItem);
                }
            }
            catch (System.Exception)
            {
                throw new PWRException("E102");
            }
		}
		
		public override void  pwrExecute()
		{
		} 
		
		/// <summary>
		/// Restores scan state to its initial values and sets indexPeak back to 0 so peaks are
		/// written from slot 0 again; currentPeakIndex and powerTempValue keep their values.
		/// </summary>
		public virtual void  resetall()
		{
			
			currVertScale = 0;
			currVertOffset = 0;
			volVertScale = 0;
			volVertOffset = 0;
			waveformLength = 0;
			edgeCounter = 0;
			lastEdgeValue = 0;
			numberOfPeaks = 0;
			numberOfedges = 0;
			percentage = 0.4;
			indexPeak = 0;
			
		}
		
		/// <summary>
		/// Fills the peak buffers, sorts them and announces the results; any exception is reported
		/// as E805.
		/// </summary>
		public override void  resultsReady()
		{
            try
            {
                this.newEfficentFindingPeaks();
                // The peak count is one less than the edge count, e.g. 9 edges give 8 peaks.
                NumberOfPeaks = numberOfedges - 1;

                // Values and indices are sorted together so each pair stays matched.
                peakFinderSortObject.sort(switchingPeakBufferValue, switchingPeakBuffer, RecordLength);
                PWRPropertyChangedEventArgs aChangeEvent = new PWRPropertyChangedEventArgs(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.POWER_ENERGY_PEAK_FINDER_RESULTS);
                this.OnPropertyChange(aChangeEvent);
            }
            catch (System.Exception e)
            {
                throw new PWRException("E805");
            }
		}
		
		
		/// <summary>
		/// Turns scope gating off, requires both sources, runs the common setup, then clears this
		/// class's state before the base setup runs.
		/// </summary>
		public override void  setupInit()
		{
            PWR2App.Application.CommonConfigController.scopeGatingOff();
            PWR2App.Application.CommonConfigController.setSourceCommonConfigReq(true);

            PWR2App.Application.CommonConfigController.CurrentSourceReq = true;
            PWR2App.Application.CommonConfigController.VoltageSourceReq = true;

	        PWR2App.Application.CommonConfigController.performSetup();

            resetall();
            clearingAllClassBuffers();
			base.setupInit();
		}
		
		public override void triggerSetup()
		{
			base.triggerSetup();
		}

        /// <summary>
        /// Always false for this measurement.
        /// </summary>
        public override bool FreeRun
        {
            get
            {
                return false;
            }
        }
	}
}
