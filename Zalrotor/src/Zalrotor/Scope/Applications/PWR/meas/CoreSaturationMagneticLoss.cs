/*
 * Computes the magnetic core loss for a core-saturation measurement. Without cursor gating it
 * hands the work to a companion power-quality algorithm; with gating it integrates the gated
 * voltage and current and divides by the gate time. preExecute must run before execute: it reloads
 * the configuration, imports the primary voltage and current, and for multiple windings adds each
 * secondary current into the primary current waveform one chunk at a time, rescaling it so the
 * combined range fits. For prompted secondary imports, the trigger settings saved after the
 * primary import are checked before each later acquisition so that all windings share one
 * timebase.
 */
using System;
using System.Collections;
using NumberToScientificFormatter = beltara.util.NumberToScientificFormatter;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.cam;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.meas.util;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.wfm;
using beltara.api.gpib;
using beltara.api.tds;
using beltara.api.tds.waveform;

using beltara.dso.meas;
using beltara.apps.dso.proxies;
using beltara.tds.proxies;

namespace Zalrotor.Scope.Applications.PWR.meas
{
    /// <summary>
    /// execute relies on state that preExecute fills in: cursorEnabled, the source names and the
    /// imported waveforms.
    /// </summary>
    public class CoreSaturationMagneticLoss : CoreSaturationAlgo
    {
        #region Algo constructor

        /// <summary>
        /// The companion algorithm is fetched from the parent measurement. It does the non-gated
        /// calculation, the setup and the trigger setup, and it receives the gated true power.
        /// </summary>
        CoresaturationMagneticLossPWRQuality aMagLossPWRQlty = null;
        /// <summary>
        /// Assigned by initVariables at the start of each preExecute. It holds the cursor-gating
        /// and multi-winding options and the popup answers.
        /// </summary>
        private CoreSaturationConfigInterface coreInterface = null;

        #endregion

        #region Variable declaration
	        /// <summary>
	        /// Running maximum and minimum of the combined current. readMinMax seeds them from the
	        /// primary current, and each imported secondary then adds its own extremes.
	        /// </summary>
	        private double priMax = 0.0;
	        private double priMin = 0.0;
	        /// <summary>
	        /// Baseline written by saveTriggerControls and compared by checkTrigger before each
	        /// prompted secondary acquisition.
	        /// </summary>
	        private double cursorStart = 0.0;
	        private double cursorStop = 0.0;
	        private String triggerSource = "";
	        private double triggerPosition = 0.0;
	        private double triggerLevel = 0.0;
	        /// <summary>
	        /// Stays true until the first execute after setupInit. It gates the one-time cursor
	        /// confirmation message.
	        /// </summary>
	        private bool isFirstTime = true;
	        private int recordLength = 0;
	        /// <summary>
	        /// Latest chunk of the secondary waveform returned by the waveform controller.
	        /// </summary>
	        private StaticAllocatedShortWaveform aNewWfm = null;
	        /// <summary>
	        /// Encoding used when summed current is written back into the primary current waveform:
	        /// raw = (current + offset) / scale.
	        /// </summary>
	        private double multipleMainVertOffset = 0;
	        private double multipleMainVertScale = 0;
	        /// <summary>
	        /// Number of raw levels that the combined current range is spread over when the scale
	        /// is computed.
	        /// </summary>
	        private int MAX_DLS = 38400;
        #endregion

        #region Reference declaration
	        private ScopeProxyRegistry theRegistry = null;
	        private MeasurementSystemProxy aMeasProxy = null;
	        private VerticalSystemProxy aVertProxy = null;
	        private HorizontalSystemProxy aHorizProxy = null;
	        private AcquisitionSystemProxy anAcqProxy = null;
	        private CursorSystemProxy aCursorProxy = null;
	        private beltara.api.gpib.GpibDevice myDevice = null;
	        private WaveformChunkingModuleInterface WMFCMmodule = null;
	        private CommonInputsConfigInterface commInput = null;
	        private WfmController aWfmController = null;
	        private CommonControl aCommControl = null;
        #endregion

        #region Variable declaration

	        /// <summary>
	        /// Copied from the common inputs by initVariables on each run.
	        /// </summary>
	        private string sourceType = null;
	        private string priVolSource = null;
	        private string priCurSource = null;
	        /// <summary>
	        /// Read from the configuration in preExecute. It selects cursor-gated import and
	        /// calculation instead of the companion algorithm.
	        /// </summary>
	        private bool cursorEnabled = false;

        #endregion

        public override string Name
        {
            get { return Constants.MAGNETIC_LOSS; }
        }

        /// <summary>
        /// Looks up the companion algorithm by key and casts it, then caches the instrument proxies
        /// through initialize. The cast throws if the parent returns an object of another type.
        /// </summary>
        public CoreSaturationMagneticLoss(beltara.dso.meas.AbstractMeasurement aParent) : base(aParent) 
        {
            PWRMeasurement measparent = (PWRMeasurement) Parent;
            aMagLossPWRQlty = (CoresaturationMagneticLossPWRQuality)measparent.getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_CORE_SATURATION_MAGNETIC_LOSS_PWR_QUALITY);
            initialize();
        }

        /// <summary>
        /// Queries the instrument on every read, so the value reflects the current trigger setting
        /// rather than a cached one.
        /// </summary>
        private string TriggerSource
        {
            get {
                GpibDevice devHandle = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.getGpibDevice();
                string replyForQuery = devHandle.getReplyForQuery("TRIGGER:A:EDGE:SOURCE?");
                return replyForQuery;
            }
        }

        /// <summary>
        /// Formats the level with the invariant culture so the decimal separator is a point
        /// whatever the locale.
        /// </summary>
        public void Set_Trigger_Level(double level)
        {
            myDevice.send("TRIGGER:MAIN:LEVEL " + level.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Double.Parse throws if the reply is not a number in invariant format.
        /// </summary>
        public double Get_Trigger_Level()
        {
            string triggerlevel = myDevice.getReplyForQuery("TRIGGER:MAIN:LEVEL?");
            double retVal = Double.Parse(triggerlevel, System.Globalization.CultureInfo.InvariantCulture);
            return retVal;
        }

        #region Algo method implementations

        /// <summary>
        /// Picks the gated calculation or the companion algorithm using the flag set in preExecute.
        /// It then clears isFirstTime so the cursor confirmation is not shown again until
        /// setupInit.
        /// </summary>
        public override void execute()
        {
            if (cursorEnabled)
            {
                cursorBasedLossCalculation();
            }
            else
            {
                aMagLossPWRQlty.execute();
            }
            isFirstTime = false;
        }

        public override void finalize()
        {
        }

        /// <summary>
        /// Reads both waveforms over the same span. An instrument error surfaces as PWRException
        /// E102.
        /// </summary>
        private void importPrimaryWaveforms(object currentItem)
        {
            try
            {
                aWfmController.SourceOne = priVolSource;
                aWfmController.SourceTwo = priCurSource;

                aWfmController.processSourceOneWaveform((WaveformSpan) currentItem);
                aWfmController.processSourceTwoWaveform((WaveformSpan)currentItem);
            }
            catch (ErrorException ExML)
            {
                throw new PWRException("E102");
            }           
        }

        /// <summary>
        /// The order of steps matters. Configuration is reloaded first, and the primary pair is
        /// imported before any secondary is added to it. readMinMax seeds the combined range before
        /// importSecondaryWaveforms widens it. With prompting on, the trigger baseline is saved
        /// once, from the primary voltage source, before the popup loop.
        /// </summary>
        public override void preExecute(object currentItem)
        {
            initVariables();
            cursorEnabled = coreInterface.CoreSaturationMagneticLossCursorGatingEnabled;
            importAction(currentItem);
            if (coreInterface.CoreSaturationMagneticLossMWEnabled &&
                coreInterface.CoreSaturationMagneticLossMWPromptEnabled)
            {
                readMinMax();
                saveTriggerControls(priVolSource);
                coreInterface.showMWPopup();
                int choice = coreInterface.CoreSaturationMagneticLossMWPopupYNCANCEL;
                // The popup is shown again after each import. Its answer decides whether another
                // secondary follows, and the YES branch imports the source chosen in the popup.
                while (choice == 6) //YES
                {
                    multiTriggerSetup(coreInterface.CoreSaturationMagneticLossMWPopupSrc);
                    importSecondaryWaveforms(coreInterface.CoreSaturationMagneticLossMWPopupSrc, 1);
                    coreInterface.showMWPopup();
                    choice = coreInterface.CoreSaturationMagneticLossMWPopupYNCANCEL;
                }
                // NO still imports the source chosen in the last popup and then stops. An answer
                // other than YES, NO or CANCEL imports nothing more.
                if(choice == 7) //NO
                {
                    multiTriggerSetup(coreInterface.CoreSaturationMagneticLossMWPopupSrc);
                    importSecondaryWaveforms(coreInterface.CoreSaturationMagneticLossMWPopupSrc, 1);
                }
                else if (choice == 2) //CANCEL
                {
                    throw new PWRException("E000");
                }
            }
            else if (coreInterface.CoreSaturationMagneticLossMWEnabled &&
                     !coreInterface.CoreSaturationMagneticLossMWPromptEnabled)
            {
                // Without prompting, the second current source is always imported, and the third
                // only when it is not set to Unused. No fresh acquisition or trigger check is made
                // on this path.
                readMinMax();
                importSecondaryWaveforms(coreInterface.CoreSaturationMagneticLossMWSimCurSrc2, 1);
                if (!coreInterface.CoreSaturationMagneticLossMWSimCurSrc3.Equals("Unused"))
                {
                    importSecondaryWaveforms(coreInterface.CoreSaturationMagneticLossMWSimCurSrc3, 1);
                }
            }
        }


        /// <summary>
        /// Uses the instrument's immediate measurement on the primary current. This overwrites
        /// priMax and priMin, dropping any totals left from an earlier run.
        /// </summary>
        private void readMinMax()
        {
            aMeasProxy.ImmediateSource1 = priCurSource;
            aMeasProxy.ImmediateType = "MAXIMUM";
            priMax = aMeasProxy.ImmediateValue;
            aMeasProxy.ImmediateType = "MINIMUM";
            priMin = aMeasProxy.ImmediateValue;
        }

        /// <summary>
        /// Refreshes the collaborators and the primary source names from the application on each
        /// run, so configuration changes made between runs take effect.
        /// </summary>
        private void initVariables()
        {
            commInput = (Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface)app.DataController.CommonInputsConfigInterface;
            WMFCMmodule = app.WfmChunkModule;
            aWfmController = app.WfmController;
            aCommControl = app.CommonControl;
            coreInterface = app.DataController.CoreSaturationConfigInterface;
            sourceType = commInput.CommonConfigSourceType;
            priVolSource = commInput.CommonConfigVoltageSource;
            priCurSource = commInput.CommonConfigCurrentSource;
        }

        private void importAction(object currentItem)
        {
            if (!cursorEnabled)
            {
                importPrimaryWaveforms(currentItem);
            }
            else
            {
                cursorBasedImportforVoltageandCurrent();
            }
        }

        /// <summary>
        /// Needs an unchanged trigger and a non-reference source. It then runs one single-sequence
        /// acquisition and waits for it to finish; otherwise it throws E550. A failure while
        /// waiting becomes E110.
        /// </summary>
        private void multiTriggerSetup(string secSource)
        {
            string sourceType = commInput.CommonConfigSourceType;
            PWR2App.Application.CommonControl.commonAcquisition();
            if (checkTrigger(secSource) && !sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
            {
                // Stop, switch to single sequence, then run, so the new acquisition captures one
                // record for the secondary.
                anAcqProxy.AcquisitionState = "STOP";
                anAcqProxy.StopCondition = "SEQUENCE";
                anAcqProxy.AcquisitionState = "RUN";
                try
                {
                    PWR2App.Application.CommonControl.waitOnbusy();
                }
                catch (Exception e)
                {
                    throw new PWRException("E110");
                }
            }
            else {
			    throw new PWRException("E550");
            }
        }

        /// <summary>
        /// Records the trigger source, position and level, and the record length of the primary
        /// voltage. When cursors are on, it also records both cursor percentages. checkTrigger
        /// compares against exactly these values.
        /// </summary>
        private void saveTriggerControls(string volSource)
        {
            triggerSource = TriggerSource;
            triggerPosition = aHorizProxy.Position;
            triggerLevel = Get_Trigger_Level();
            recordLength = WMFCMmodule.getRecordLength(volSource);

            if (cursorEnabled)
            {
                cursorStart = WMFCMmodule.getCURSOR_WFM_IMPORT_START_PERCENTAGE();
                cursorStop = WMFCMmodule.getCURSOR_WFM_IMPORT_STOP_PERCENTAGE();
            }
        }

        /// <summary>
        /// Decodes each primary and secondary sample to current using that waveform's own scale and
        /// offset, adds the weighted secondary, and re-encodes the sum in place with the shared
        /// multiple-winding scale and offset.
        /// </summary>
        private void addwaveform(StaticAllocatedShortWaveform primaryCurWfm, StaticAllocatedShortWaveform secondaryCurWfm,
            int primaryTurns, int secondaryTurns, int startIndex, int stopIndex)
        {
            double primaryCurVertScale = primaryCurWfm.VerticalScale;
            double primaryCurVertOffset = primaryCurWfm.VerticalOffset;
            double secondaryCurVertScale = secondaryCurWfm.VerticalScale;
            double secondaryCurVertOffset = secondaryCurWfm.VerticalOffset;
            double primaryCurrent = 0.0;
            double secondaryCurrent = 0.0;
            double totalCurrent = 0.0;
            // Primary samples are indexed over the whole record, but secondary samples are
            // chunk-local, hence i - startIndex. The primary waveform must hold at least stopIndex
            // samples.
            for (int i = startIndex ; i < stopIndex; i++)
            {
                primaryCurrent = (primaryCurWfm.data[i] * primaryCurVertScale) - primaryCurVertOffset;
                secondaryCurrent = (secondaryCurWfm.data[i - startIndex] * secondaryCurVertScale) -
                                   secondaryCurVertOffset;
                // As called here, primaryTurns is 1, so the factor is simply the secondary turns.
                totalCurrent = primaryCurrent + ((secondaryTurns / primaryTurns) * secondaryCurrent);
                // Example: with scale 4/38400 and offset -1, a total of 3 encodes to (3 - 1) /
                // (4/38400) = 19200, and -1 encodes to -19200.
                primaryCurWfm.data[i] = (short)((totalCurrent + multipleMainVertOffset) / multipleMainVertScale);
            }
        }

        /// <summary>
        /// Measures the secondary's extremes, widens the combined range, chunks the secondary, and
        /// adds each chunk into the primary current waveform at the matching position.
        /// </summary>
        private void importSecondaryWaveforms(string source, int turns)
        {
	        double secondaryMax = 0.0;
	        double secondaryMin = 0.0;
	        aMeasProxy.ImmediateSource1 = source;
	        aMeasProxy.ImmediateType = "MAXIMUM";
	        secondaryMax = aMeasProxy.ImmediateValue;
	        aMeasProxy.ImmediateType = "MINIMUM";
	        secondaryMin = aMeasProxy.ImmediateValue;

            // Dividing by 1.0 forces floating point. The sum widens the range to cover the primary
            // plus the scaled secondary at their extremes.
            priMax += (secondaryMax * (turns / 1.0));
            priMin += (secondaryMin * (turns / 1.0));

      	    // Example: priMax 3 and priMin -1 give scale 4/38400 and offset -(3 + -1)/2 = -1, so
      	    // the combined range maps to ±19200 raw levels.
      	    multipleMainVertScale = (priMax - priMin) / MAX_DLS; 
            multipleMainVertOffset = -(priMax + priMin) / 2.0;

            // Chunking splits the secondary into spans that are processed one at a time. Gating
            // follows the cursor flag.
            WMFCMmodule.ChunkingRequired = true;
            WMFCMmodule.setImportRequired(true);
            if (!cursorEnabled) {
                WMFCMmodule.CursorGatingRequired = false;
            }
            else {
                WMFCMmodule.CursorGatingRequired = true;
            }
            WMFCMmodule.performChunkingOperation(source);

            ArrayList chunkVector = WMFCMmodule.ChuckVector;
		
		    aWfmController.SourceChunking = source;
		    aNewWfm = PWR2App.Application.WfmController.SourceChunkingWfm;
		    int startIndex = 0;
		    int stopIndex = 0;
		    // The enumerator is advanced once per chunk, so NumberOfChunks must not exceed the
		    // number of entries in the chunk vector.
		    int counter = WMFCMmodule.NumberOfChunks;
		    IEnumerator itr = chunkVector.GetEnumerator();
		    for (int i = 0; i < counter; i++)
		    {
                itr.MoveNext();
                WaveformSpan span = (WaveformSpan) itr.Current;
                try
			    {
                    aWfmController.processSourceChunkingWaveform(span, aNewWfm);
			    }
                catch (ErrorException ExML)
			    {
				    throw new PWRException("E102");
			    }
			    aNewWfm = PWR2App.Application.WfmController.SourceChunkingWfm;	
                // Chunks are placed end to end. With chunk lengths of 1000 and 500, the first
                // fills 0 to 999 and the second 1000 to 1499.
                stopIndex = startIndex + aNewWfm.Length;
                addwaveform(aWfmController.SourceTwoWfm, aNewWfm, 1, turns, startIndex, stopIndex);
                startIndex = stopIndex;
		    }
            // The header is updated only after the loop, because addwaveform decodes primary
            // samples with the header scale and offset. Updating it earlier would decode the old
            // samples with the new scale.
            aWfmController.SourceTwoWfm.VerticalScale = multipleMainVertScale;
            aWfmController.SourceTwoWfm.VerticalOffset = multipleMainVertOffset;
        }


        /// <summary>
        /// Places the cursors on the primary voltage and runs the pre-import checks. It then
        /// imports voltage and current over only the span between the cursors.
        /// </summary>
        private void cursorBasedImportforVoltageandCurrent()
        {
            int gatedRecordLength = 0;


            WMFCMmodule.invokeCursorforimport(aInput.CommonConfigVoltageSource);
            preImportChecks(sourceType);

            // The confirmation message appears only on the first run after setupInit, and never in
            // stress mode.
            if (!app.InStressMode)
            {
                if (isFirstTime)
                {
                    ShowCursorConfirmerMessage();
                }
            }
            WMFCMmodule.setCursorRangeforWfmImport();
            aMeasProxy.GatingState = Constants_Fields.CURSOR_GATING_STATE_OFF;
            aCursorProxy.Function = CAMConstants_Fields.CURSOR_TYPE_VBARS;
            WMFCMmodule.CursorGatingRequired = true;
            // Fewer than two samples between the cursors cannot give an area or a time span, so
            // the import stops with E493.
            gatedRecordLength = WMFCMmodule.getGatedRecordlength(priVolSource);
            if (gatedRecordLength < 2)
            {
                throw new PWRException("E493");
            }
            try
            {
                aWfmController.SourceOne = priVolSource;
                aWfmController.SourceTwo = priCurSource;
                // Both channels are imported over the same cursor percentages so that their
                // samples line up.
                aWfmController.processOne(priVolSource, WMFCMmodule.getCURSOR_WFM_IMPORT_START_PERCENTAGE(), WMFCMmodule.getCURSOR_WFM_IMPORT_STOP_PERCENTAGE());
                aWfmController.processTwo(priCurSource, WMFCMmodule.getCURSOR_WFM_IMPORT_START_PERCENTAGE(), WMFCMmodule.getCURSOR_WFM_IMPORT_STOP_PERCENTAGE());
            }
            catch (ErrorException ExML)
            {
                throw new PWRException("E102");
            }
        }

        public override void pwrExecute()
        {

        }

        /// <summary>
        /// Raises the results-changed event, then sends the true power, formatted in scientific
        /// notation with its units appended, over the remote interface.
        /// </summary>
        public override void resultsReady()
        {
            PWRPropertyChangedEventArgs eventArgs =
                         new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_LOSS_RESULTS); 
            OnPropertyChange(eventArgs);
            NumberToScientificFormatter numFormatter = new NumberToScientificFormatter();
            ResultRecord thePowLoss = PWR2App.Application.ResultController.CoreSaturationMagneticLossResultsInterface.PowerQualityTruePower;
            string pwrLossValue = numFormatter.stringForValue(thePowLoss.RealValue) + thePowLoss.Units;
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_LOSS_POWER_LOSS_VALUE, null, pwrLossValue);
        }

        /// <summary>
        /// Resetting isFirstTime makes the next cursor-gated import show the confirmation message
        /// again.
        /// </summary>
        public override void setupInit()
        {
            ValidateSources();
            isFirstTime = true;
            aMagLossPWRQlty.setupInit();
        }

        public override void triggerSetup()
        {
            aMagLossPWRQlty.triggerSetup();
        }


        /// <summary>
        /// Returns true only when the trigger source (compared without case), the secondary's
        /// record length, and the trigger position and level all equal the saved baseline. With
        /// cursors on, both cursor percentages must match as well.
        /// </summary>
        private bool checkTrigger (String secSource)
        {
            WaveformChunkingModuleInterface WMFCMmodule = PWR2App.Application.WfmChunkModule;
            double trigPosition = aHorizProxy.Position;
            double trigLevel = Get_Trigger_Level();
            String trigSource = TriggerSource;
            bool retVal = false;
            if (!trigSource.ToUpper().Equals(triggerSource.ToUpper()))
		    {
                return retVal;
            }
	        else if(!(WMFCMmodule.getRecordLength(secSource) == recordLength))
	        {
                return retVal;
            }
	        else if(((trigPosition - triggerPosition) == 0.0) && ((trigLevel - triggerLevel) == 0.0))
	        {
                retVal = true;
                if (cursorEnabled)
                {
                    if ((WMFCMmodule.getCURSOR_WFM_IMPORT_START_PERCENTAGE() == cursorStart) && (WMFCMmodule.getCURSOR_WFM_IMPORT_STOP_PERCENTAGE() == cursorStop))
                    {
                        retVal = true;
                    }
                    else 
                    {
					    retVal = false;
				    }
			    }
                return retVal;
            }
	        else 
            {
                return retVal;
            }
        }

        /// <summary>
        /// Caches the instrument proxies and the device handle. initVariables replaces the
        /// application collaborators on each run.
        /// </summary>
        public virtual void initialize()
        {
            aMeasProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
            aVertProxy = VerticalSystemProxy.GetVerticalSystemProxy();
            aHorizProxy = HorizontalSystemProxy.GetHorizontalSystemProxy();
            anAcqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
            aCursorProxy = CursorSystemProxy.GetCursorSystemProxy();

            myDevice = ScopeProxyRegistry.Registry.getGpibDevice();

            WMFCMmodule = PWR2App.Application.WfmChunkModule;
            aWfmController = PWR2App.Application.WfmController;
            aCommControl = PWR2App.Application.CommonControl;

        }

        /// <summary>
        /// Computes average power over the cursor gate as the area from the voltage and current
        /// waveforms divided by the gate duration, and stores it as the companion algorithm's true
        /// power.
        /// </summary>
        private void cursorBasedLossCalculation()
        {

            //AreaCalculation logic
            AreaCalculation aAreaCalc = new AreaCalculation();
            StaticAllocatedShortWaveform priVoltWfm = aWfmController.SourceOneWfm;
            StaticAllocatedShortWaveform priCurWfm = aWfmController.SourceTwoWfm;
            //iterate through wfm i.e from cursor position 1 to cursor position 2 and find area.
            //gatedrecordlength gives difference in index values between two cursors placed. 
            int gatedLength = WMFCMmodule.getGatedRecordlength(priVolSource);
            int index1 = 0;
            int index2 = gatedLength;
            // Example: a gated length of 1000 samples and a horizontal scale of 1e-6 give a
            // timeDiff of 1e-3, so an area of 0.05 yields a true power of 50.
            double timeDiff = (index2 - index1) * (priVoltWfm.HorizontalScale);
            double area = aAreaCalc.calculateAreaofResultantWfm(priVoltWfm, priCurWfm, index1, index2);
            double truePower = area / timeDiff;
            aMagLossPWRQlty.TruePower = truePower;
        }

        #endregion
        /// <summary>
        /// True only when the common source type is live. Any other source type, including
        /// reference, gives false.
        /// </summary>
        public override bool FreeRun
        {
            get
            {
                if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Mirrors FreeRun.
        /// </summary>
        public override bool SingleNoAcq
        {
            get { return FreeRun; }
        }
    } 
}
