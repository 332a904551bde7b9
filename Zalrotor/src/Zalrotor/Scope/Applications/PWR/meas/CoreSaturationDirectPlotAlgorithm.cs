/*
 * Builds an XY plot of the current waveform (X axis) against the waveform held in
 * CoreSaturationMathDestination (Y axis). It also reports the current and integral-voltage values
 * at a chosen point on that curve. setupInit configures sources, turns gating off and imports the
 * current source without chunking, and triggerSetup runs a single sequence acquisition for live
 * sources. preExecute then loads the math destination as source one and the current source as
 * source two. pwrExecute checks that the two waveforms match, and initializePlot copies their
 * data, scales and measured extremes into the shared XYPlotModel. updateResults and
 * associateCursorToWfm read the XYData and controller that initializePlot stored, so they depend
 * on pwrExecute having run first.
 */
using System;
using System.Collections;
using beltara.api.tds.waveform;
using beltara.dso.meas;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.cam;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.util;
using beltara.util;
using Zalrotor.Scope.Applications.PWR.cam;
using Zalrotor.Scope.Applications.PWR.XYplots;
using Zalrotor.Scope.Applications.PWR.XYplots.Util;
using beltara.tds.proxies;
using Zalrotor.Scope.Applications.PWR.wfm;
namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// Title: CoreSaturationDirectPlotAlgorithm 
	/// Description: This algorithm acquires Current, Voltage waveforms and performs the
	/// calulations required for computing and plotting the I vs. Integral V curve.
	/// </summary>
	public class CoreSaturationDirectPlotAlgorithm : CoreSaturationAlgo, CoreSaturationResultsInterface, XYResultsInterface
	{
		/// <summary>
		/// These static fields are shared by every instance of the algorithm, not kept per
		/// measurement.
		/// </summary>
		public static int cnt = 0;
        public static Boolean isZoom = false;
        public static Boolean maxZoom = false;
        public static int zoomInCount = 0;
        public static Boolean lastZoomOut = false;
        public int cntOffset = 0;
        public System.Collections.ArrayList stack = new System.Collections.ArrayList();
        public string[] file = {"file1.txt","file2.txt","file3.txt","file4.txt","file5.txt"};

        /// <summary>
        /// labels and results are parallel arrays of length NUM_RESULTS, with index 0 for current
        /// and index 1 for integral voltage; InitBlock allocates them.
        /// </summary>
        private String[] labels;
		private String[] results;
		private StaticAllocatedShortWaveform curWfm;
        private StaticAllocatedShortWaveform volWfm;
        /// <summary>
        /// Set by initializePlot; updateResults and associateCursorToWfm dereference it, so it is
        /// null until pwrExecute has run.
        /// </summary>
        private XYPlotController m_objXyPlotController;
		internal static int count=0;
        internal static int smallcount = 0;
        internal int countOffset = 0;
        internal int smallcountOffset = 0;
        public double[] timingArr;
        /// <summary>
        /// Measured extremes of the math destination (voltage) and current source, filled by
        /// initializePlot and range-checked in pwrExecute.
        /// </summary>
        public double maxVoltage = 0;
        public double minVoltage = 0;
        public double maxCurrent = 0;
        public double minCurrent = 0;
        public double nxDiv = 0;
        public double nyDiv = 0;
        public double xScale = 0;
        public double yScale = 0;
        public int occurence = 0;
        internal MeasurementSystemProxy anMeasureProxy = null;
        internal ScopeSystemProxy anScopeSystemProxy = null;
        public double currVertScale=0;
        public double currVertOffset=0;
        public double volVertScale=0;
        public double volVertOffset=0;
        public double volHorScale=0;
        public double volHorOffset = 0;
        public double initialMaxVoltage=0;
        public double initialMinVoltage = 0;
        public double incrMaxVoltage=0;
        public double incrMinVoltage = 0;
        public double initialMaxCurrent=0;
        public double initialMinCurrent = 0;
        public double incrMaxCurrent=0;
        public double incrMinCurrent = 0;
        public double maxV = 0;
        public double minV = 0;
        public double maxC = 0;
        public double minC = 0;
        internal short xStart = 0;
		internal short xEnd = 0;
		internal short yStart = 0;
		internal short yEnd = 0;
        public double vscratio = 0;
        public double iscratio = 0;
        public string SOAPlotType = "";
        public System.Int16[] yArray;
        public System.Int16[] xArray;
        public int[] indexArray;
        public ArrayList[][] orginalWfmIndexArray;
        private XYPlotController xyController;
        private Statistics statistics = new Statistics();
        /// <summary>
        /// Sizes the labels and results arrays and is also handed to the plot model as its result
        /// count.
        /// </summary>
        private int NUM_RESULTS = 2;
		private string CURRENT = "  Current   :";
		private string INT_VOLTAGE = "  " + Convert.ToChar(0x222B) + "Voltage  :";
        protected internal NumberToScientificFormatter aFormatter = new NumberToScientificFormatter(5);

        private ArrayList inrStack = new ArrayList();
		public CAMInputsInterface anIn = null;
		public CAMExecuteInterface anExec = null;
        private CoreSaturationConfigInterface coreInterface = null;

		private void InitBlock()
		{
			labels = new String[NUM_RESULTS];
            results = new String[NUM_RESULTS];
		}
		
		/// <summary>
		/// These result properties return fixed placeholders; only ResultsLabels, ResultsValues and
		/// NumberOfResults carry data for this plot.
		/// </summary>
		public virtual string CoreResult
		{
			get { return null; }
		}
		
	    public virtual string CycleResult
		{
			get { return ""; }
		}

        public virtual double IndcutanceInDouble
        {
            get { return 0; }
        }

		
		public virtual string InductanceResult
		{
			get { return null; }
		}

        public override string Name
		{
			get { return Constants.IvsINTEGRALV; }
		}

        public virtual double PowerLossInDouble
        {
            get { return 0; }
        }
		
		public virtual string[] ResultsLabels
		{
			get { return labels; }
		}
		
		public virtual string[] ResultsValues
		{
			get { return results; }
		}
		
		public virtual int NumberOfResults
		{
			get { return NUM_RESULTS; }
		}

        public CoreSaturationDirectPlotAlgorithm(AbstractMeasurement aParent):base(aParent)
		{
			// InitBlock must run before initPlotArrays, because initPlotArrays writes into the
			// arrays that InitBlock allocates.
			InitBlock();
            initPlotArrays();
          
		}
		
        private ArrayList temp = null;
        private double voltageValue = 0;
        private double currentValue = 0;
        private double powerValue = 0;
		
		/// <summary>
		/// Fixes the two label strings and sets both values to "--", so the results panel has text
		/// before any cursor point is chosen.
		/// </summary>
		private void  initPlotArrays()
		{
            labels[0] = CURRENT;
            labels[1] = INT_VOLTAGE; 
			clearResults();
		}

        private void coreDirectPlotSetUp()
        {
            // Creating the proxies
            WfmpreSystemProxy aWfmpreSystemProxy = WfmpreSystemProxy.GetWfmpreSystemProxy();
            CommonInputsConfigInterface commonInputsConfigInterface = app.DataController.CommonInputsConfigInterface;

            // Resets the static counter, which affects every instance because the field is shared.
            count = 0;
        }

		public override void  execute()
		{
			pwrExecute();
		}
		
		public override void  finalize()
		{
			// Puts the voltage channel back to DC coupling and turns off the math channel, cursors
			// and zoom that the run enabled.
			VerticalSystemProxy aVertSystemProxy = VerticalSystemProxy.GetVerticalSystemProxy();
            aVertSystemProxy.setCouplingForChannel(VoltageSource, "DC");
            Zalrotor.Scope.Applications.PWR.wfm.CommonConfiguration commonConfig = PWR2App.Application.CommonConfigController;
            commonConfig.resetMathChannel();
            commonConfig.cursorModeOff();
            commonConfig.zoomModeOff();
		}
		
		public override void  finalizeSequencer()
		{
			PWR2App.Application.Measurement.fireInformationMessage(PropertyNameConstants.INFORMATION_MESSAGE_DISPOSE, null);
		}

        public virtual void initialize()
        {           
        }

		/// <summary>
		/// currentItem must be a WaveformSpan; both sources are processed over that same span.
		/// </summary>
		public override void  preExecute(System.Object currentItem)
		{

			string sourceType = getSourceType();
			preImportChecks(sourceType);           
			coreDirectPlotSetUp();
            // Source one is the math destination and source two the current channel;
            // initializePlot later maps source two to X and source one to Y.
            app.WfmController.SourceOne = CoreSaturationMathDestination;
            app.WfmController.SourceTwo = aInput.CommonConfigCurrentSource;
            minRecLengthMessage(app.WfmChunkModule.getRecordLength(aInput.CommonConfigVoltageSource));
            WfmController wc = app.WfmController;
            try
            {
                // An ErrorException from loading either waveform is rethrown as PWR error E102.
                wc.processSourceOneWaveform((WaveformSpan)currentItem);
                wc.processSourceTwoWaveform((WaveformSpan)currentItem);
            }
            catch (ErrorException)
            {
                throw new PWRException("E102");
            }         
		}

        /// <summary>
        /// Expects preExecute to have loaded both waveforms into the WfmController before this
        /// runs.
        /// </summary>
        public override void pwrExecute()
        {
            coreInterface = PWR2App.Application.DataController.CoreSaturationConfigInterface;
            // The two waveforms are plotted point for point, so a differing horizontal scale
            // raises E201 and a differing length raises E202 before any plotting.
            if (PWR2App.Application.WfmController.SourceOneWfm.HorizontalScale != PWR2App.Application.WfmController.SourceTwoWfm.HorizontalScale)
            {
                throw new PWRException("E201");
            }
            if (PWR2App.Application.WfmController.SourceOneWfm.Length != PWR2App.Application.WfmController.SourceTwoWfm.Length)
            {
                throw new PWRException("E202");
            }

            CommonInputsConfigInterface commonInputsConfigInterface = PWR2App.Application.DataController.CommonInputsConfigInterface;
            ((PWRMeasurement)Parent).fireInformationMessage(PropertyNameConstants.INFORMATION_MESSAGE, "I vs. Integral V plotting is in progress.");

            // initializePlot measures the extremes first, so the range test below sees values from
            // this run.
            initializePlot();
            bool enable = !PWR2App.Application.Sequencer.getSequencingMode().ToUpper().Equals(SequencerInterface_Fields.FREE_RUN.ToUpper());
            m_objXyPlotController.XYPlotModel.UpdateMeasurementSelection = Constants.IvsINTEGRALV;
           
            m_objXyPlotController.updatePlot(false, false, false);
            // Making sure that the selected source is LIVE.
            if (commonInputsConfigInterface.CommonConfigSourceType.ToUpper().Equals(Constants_Fields.SOURCE_TYPE_REF.ToUpper()))
            {
                // Checking to ensure the record lenghts are same 
                int currentRecordLength = PWR2App.Application.WfmChunkModule.getRecordLength(VoltageSource);
                double currHorScale = PWR2App.Application.WfmChunkModule.getRecordLength(VoltageSource);
                int volRecordLength = PWR2App.Application.WfmChunkModule.getRecordLength(VoltageSource);
                double volHorScale = PWR2App.Application.WfmChunkModule.getRecordLength(VoltageSource);

                if (currentRecordLength != volRecordLength && currHorScale != volRecordLength)
                {
                    throw new PWRException("E201");
                }
            }
            
        
            // The warning fires when any of the four extremes has a magnitude above 1e15 or below
            // 1e-15, and zero falls in the second case. For example, minCurrent = 0 triggers it,
            // but warning 806 is reported only when Warningshown is true.
            if ((System.Math.Abs(maxVoltage) > 1e15) || (System.Math.Abs(maxVoltage) < 1e-15) || (System.Math.Abs(minVoltage) > 1e15) || (System.Math.Abs(minVoltage) < 1e-15) || (System.Math.Abs(maxCurrent) > 1e15) || (System.Math.Abs(maxCurrent) <  1e-15) || (System.Math.Abs(minCurrent) > 1e15) || (System.Math.Abs(minCurrent) < 1e-15))
            {
                if (coreInterface.Warningshown == true)
                {
                    ErrorNotifier.Notifier.reportWarning(806);
                }
            }
            try
            {
            }
            catch (System.Exception)
            {
                throw new PWRException("E102");
            }
        }

        /// <summary>
        /// Clears the Warning flag that setupInit raised and then raises the direct-plot results
        /// property change so listeners can redraw.
        /// </summary>
        public override void resultsReady()
		{
            coreInterface = PWR2App.Application.DataController.CoreSaturationConfigInterface;
            coreInterface.Warning = false;
            PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_DIRECT_PLOT_RESULTS);
			OnPropertyChange(eventArgs);
		}
		
		public override void  setupInit()
		{
			// Sources are validated and assigned before the common configuration controller is
			// told which sources are required and performSetup runs.
			ValidateSources();
			PWR2App.Application.CommonConfigController.scopeGatingOff();
			setCoreAlgoSources();
			setSourceType(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType);
			PWR2App.Application.CommonConfigController.setSourceCommonConfigReq(true);
			PWR2App.Application.CommonConfigController.CurrentSourceReq = true;
			PWR2App.Application.CommonConfigController.VoltageSourceReq = true;
			PWR2App.Application.CommonConfigController.performSetup();
            coreInterface = PWR2App.Application.DataController.CoreSaturationConfigInterface;
            coreInterface.Warning = true;
			try
			{
				// A BusyTimeoutException during core saturation setup is reported as E110.
				doCoreSaturationsetup();
			}
			catch (beltara.apps.dso.proxies.BusyTimeoutException)
			{
				throw new PWRException("E110");
			}
            AcquisitionSystemProxy acqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
            CommonInputsConfigInterface commonInputsConfigInterface = PWR2App.Application.DataController.CommonInputsConfigInterface;
            
            // Chunking and cursor gating are turned off and import is forced, so the current
            // source is handled as one whole record.
            WaveformChunkingModuleInterface moduleInterface = PWR2App.Application.WfmChunkModule;
            moduleInterface.ChunkingRequired = false;
            moduleInterface.setImportRequired(true);
			moduleInterface.CursorGatingRequired = false;
			moduleInterface.performChunkingOperation(commonInputsConfigInterface.CommonConfigCurrentSource);
            int debugmode = 0;
		}
        /// <summary>
        /// For a live source, acquisition is stopped, set to stop after one sequence and restarted,
        /// and waitOnbusy blocks until it finishes; any exception while waiting becomes E110.
        /// </summary>
        public override void triggerSetup()
        {
            String sourceType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
            AcquisitionSystemProxy acqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
            PWR2App.Application.CommonControl.commonAcquisition();

            if (sourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
            {
                acqProxy.AcquisitionState = "STOP";
                acqProxy.StopCondition = "SEQUENCE";
                acqProxy.AcquisitionState = "RUN";
                try
                {
                    PWR2App.Application.CommonControl.waitOnbusy();
                }
                catch (Exception)
                {
                    throw new PWRException("E110");
                }

            }
            // For non-reference sources the single-acquisition check runs only while isBoxShown is
            // false. setBoxShown(true) then keeps it from repeating.
            if (!sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
            {

                if (!PWR2App.Application.PWRAlgorithm.isBoxShown())
                {
                    PWR2App.Application.CommonControl.commonAcquisition();
                    PWR2App.Application.CommonControl.singleAcquisitionCheck();

                    PWR2App.Application.MMToSequencerMessageInterface.setBoxShown(true);
                }
            }
        }

        /// <summary>
        /// Fills the shared XYPlotModel from the loaded waveforms. Any exception inside is caught
        /// and dropped, so a failing call leaves later settings unset and the min/max fields at
        /// their earlier values.
        /// </summary>
        private void initializePlot()
		{
            #region "Initial Configurations"
            try
            {
                m_objXyPlotController = PWR2App.Application.XYPlotController;
                XYPlotModel xyPlotModel = m_objXyPlotController.XYPlotModel;
                XYData xyData = xyPlotModel.XYData;
                xyPlotModel.resetAll();
                xyPlotModel.ResultsProvider = this;
                xyPlotModel.NumberOfResults = NUM_RESULTS;
                PWR2App.Application.CommonConfigController.scopeGatingOff();
                WfmpreSystemProxy aWfmpreSystemProxy = WfmpreSystemProxy.GetWfmpreSystemProxy();
                CommonInputsConfigInterface commonInputsConfigInterface = PWR2App.Application.DataController.CommonInputsConfigInterface;
                anMeasureProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
                // Each immediate measurement needs its source and type set before ImmediateValue
                // is read; this sequence reads maximum voltage, maximum current, minimum voltage
                // and minimum current in that order.
                anMeasureProxy.ImmediateSource1 = CoreSaturationMathDestination;
                anMeasureProxy.ImmediateType = "MAXIMUM";
                maxVoltage = anMeasureProxy.ImmediateValue;
                anMeasureProxy.ImmediateSource1 = commonInputsConfigInterface.CommonConfigCurrentSource;
                anMeasureProxy.ImmediateType = "MAXIMUM";
                maxCurrent = anMeasureProxy.ImmediateValue;
                anMeasureProxy.ImmediateSource1 = CoreSaturationMathDestination;
                anMeasureProxy.ImmediateType = "MINIMUM";
                minVoltage = anMeasureProxy.ImmediateValue;
                anMeasureProxy.ImmediateSource1 = commonInputsConfigInterface.CommonConfigCurrentSource;
                anMeasureProxy.ImmediateType = "MINIMUM";
                minCurrent = anMeasureProxy.ImmediateValue;
                HorizontalSystemProxy aHorizontalSystemProxy = HorizontalSystemProxy.GetHorizontalSystemProxy();
                xyData.RecordLength = aWfmpreSystemProxy.getRecordLength(commonInputsConfigInterface.CommonConfigVoltageSource);
                // Current (source two) supplies the X data and the math destination (source one)
                // supplies the Y data, matching the extremes assigned just below.
                xyData.XOriginalData = PWR2App.Application.WfmController.SourceTwoWfm.data;
                xyData.YOriginalData = PWR2App.Application.WfmController.SourceOneWfm.data;
                xyData.XdataMax = maxCurrent;
                xyData.XdataMin = minCurrent;
                xyData.YdataMax = maxVoltage;
                xyData.YdataMin = minVoltage;
                xyData.VertOffsetX = PWR2App.Application.WfmController.SourceTwoWfm.VerticalOffset;
                xyData.VertScaleX = PWR2App.Application.WfmController.SourceTwoWfm.VerticalScale;
                xyData.VertOffsetY = PWR2App.Application.WfmController.SourceOneWfm.VerticalOffset;
                xyData.VertScaleY = PWR2App.Application.WfmController.SourceOneWfm.VerticalScale;
                xyData.HorizOffset = PWR2App.Application.WfmController.SourceOneWfm.HorizontalOffset;
                xyData.HorizScale = PWR2App.Application.WfmController.SourceOneWfm.HorizontalScale;
                xyPlotModel.XYConfigurations.SecondCursorReqd = false;
                m_objXyPlotController.validateUI();
                // The stop button is offered only when the sequencer is in free-run mode.
                m_objXyPlotController.stopButtonRequired(PWR2App.Application.Sequencer.getSequencingMode().ToUpper().Equals(SequencerInterface_Fields.FREE_RUN.ToUpper()));
            }

            #endregion
            catch (System.Exception)
            {
            }
		}

        /// <summary>
        /// Only the last entry of wfmIndexArray is used, so size must be at least 1. Raw samples
        /// are converted as raw × scale − offset; for example, raw 200, scale 0.01 and offset 0.5
        /// give 1.5.
        /// </summary>
        public virtual void updateResults(int[] wfmIndexArray, int size)
        {
            XYData xyData = m_objXyPlotController.XYPlotModel.XYData;
            double[] arr = new double[size];
            double temp1 =  (xyData.XOriginalData[wfmIndexArray[size - 1]] * xyData.VertScaleX) - xyData.VertOffsetX;
            double temp2 =  (xyData.YOriginalData[wfmIndexArray[size - 1]] * xyData.VertScaleY) - xyData.VertOffsetY;

            // Current is reported in amperes and integral voltage in volt-seconds, each formatted
            // by aFormatter.
            results[0] = aFormatter.stringForValue(temp1) + "A";   // current is on the X-axis
            results[1] = aFormatter.stringForValue(temp2) + "Vs";
            
        }

        /// <summary>
        /// index is 1-based, like in associateCursorToWfm. When index exceeds size nothing happens;
        /// otherwise the cursor is moved only when linkToWfm is true.
        /// </summary>
        public virtual void updateCurrentResult(int[] wfmIndexArray, int size, int index, Boolean linkToWfm)
        {
            if (index > size)
            {
            }
            else if (linkToWfm)
            {
                associateCursorToWfm(wfmIndexArray, index);
            }
         
        }

        /// <summary>
        /// The "--" placeholders show that no point is selected; updateResults overwrites them.
        /// </summary>
        public virtual void clearResults()
        {
            results[0] = "--";
            results[1] = "--";
        }

        /// <summary>
        /// Sets up a single independent vertical-bar cursor on the voltage source, positioned by
        /// data index, and then moves it to the selected sample. Any exception is reported as error
        /// 456 instead of being thrown.
        /// </summary>
        public virtual void associateCursorToWfm(int[] wfmIndexArray, int index)
        {
            try
            {
                CAMInputsInterface anIn = null;
                CAMExecuteInterface anExec = null;
                anIn = CAMController.CAMInputsInterface;
                anExec = CAMController.CAMExecuteInterface;
                WaveformChunkingModuleInterface waveformChunkingModuleInterface = PWR2App.Application.WfmChunkModule;
                CommonInputsConfigInterface inrfConfig = PWR2App.Application.DataController.CommonInputsConfigInterface;
                int gatingStartIndex = waveformChunkingModuleInterface.getGatingStartIndex(inrfConfig.CommonConfigVoltageSource);
                anIn.setCursorMode(CAMConstants_Fields.CURSOR_MODE_INDEPENDENT);
                anIn.setNumberOfCursors(1);
                int noOfDiv = PWR2App.Application.WfmController.calculateNumberOfDivision(inrfConfig.CommonConfigVoltageSource);
                anIn.WfmNoOfDiv = noOfDiv;
                anIn.setSource(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource);
                anIn.setCursorPositionType(CAMConstants_Fields.CURSOR_POSITION_DATA_INDEX);
                anIn.setCursorType(CAMConstants_Fields.CURSOR_TYPE_VBARS);
                anIn.WfmStartStopReq = true;
                anIn.VerticalZoomSourceOne = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                anIn.VerticalZoomSourceTwo = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
                anIn.setRecordLength(m_objXyPlotController.XYPlotModel.XYData.RecordLength);
                // The cursor view zooms only when the XY plot's YT zoom is on.
                if (m_objXyPlotController.XYPlotModel.YTZoomOn == true)
                {
                    ((CAMInputsInterface) (object) CAMController.CAMResultsInterface).ZoomNeeded = true;
                }
                else
                {
                    ((CAMInputsInterface) (object) CAMController.CAMResultsInterface).ZoomNeeded = false;
                }
                
                MeasurementSystemProxy aMeasProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
                aMeasProxy.ImmediateSource1 = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
             
                int recordLength = m_objXyPlotController.XYPlotModel.XYData.RecordLength;
                // Integer division runs before the addition, so 10000 points give 5 + 10 = 15 and
                // 1500 points give 5 + 1 = 6.
                double zoomFactorTemp = 5 + recordLength / 1000;
                ((CAMInputsInterface) (object) CAMController.CAMResultsInterface).ZoomFactor = (int)zoomFactorTemp;
                HorizontalSystemProxy aHorizProxy = HorizontalSystemProxy.GetHorizontalSystemProxy();
                double volHorScale = PWR2App.Application.WfmController.getRefHorScale(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource);
                PWR2App.Application.CommonControl.enHanceZoomfactor(volHorScale, recordLength);
                // With cursor gating, indices are relative to the gate, so the gate start is added
                // back. For example, index 3 with wfmIndexArray[2] = 120 and gate start 500 puts
                // the cursor at 620.
                if (PWR2App.Application.WfmChunkModule.CursorGatingRequired)
                {
                    anExec.associateCursor((double)(wfmIndexArray[index - 1] + gatingStartIndex));
                }
                else
                {
                    anExec.associateCursor((double)wfmIndexArray[index - 1]);
                }
            }
            catch (System.Exception)
            {
                ErrorNotifier.Notifier.reportError(456 + "");

            }
        }
        public virtual void stopRequested()
        {
            PWR2App.Application.Sequencer.stopSequencing();
        }

        public virtual void startRequested()
        {
            PWR2App.Application.Sequencer.startSequencing();
        }

        /// <summary>
        /// Returns false here regardless of the sequencer mode.
        /// </summary>
        public override bool FreeRun
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// True only when the common source type is live.
        /// </summary>
        public override bool SingleNoAcq
        {
            get
            {
                if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
                    return true;
                else
                    return false;
            }
        }
  
    }
}
