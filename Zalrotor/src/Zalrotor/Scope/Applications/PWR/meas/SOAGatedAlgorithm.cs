/*
 * Runs the gated safe-operating-area measurement on a stopped acquisition, importing only the span
 * of the voltage and current waveforms between vertical-bar cursors. setupInit turns scope gating
 * off, marks both sources as required and asks the chunking module for a cursor-gated import
 * without chunking. For a live source, triggerSetup then captures one sequence acquisition.
 * preExecute checks the mask, places the cursors, calls newWaveform to size and validate the gated
 * record, and imports both sources over the cursor percentage range. resultsReady raises the gated
 * results change, and finalize switches gating and cursor mode off again.
 */
using System;



using beltara.tds.proxies;
using Zalrotor.Scope.Applications.PWR.cam;


using Constants = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields;
using PropertyNameConstants = Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// Reuses the SOAAlgorithm measurement flow and overrides only the steps that differ for the
	/// cursor-gated variant.
	/// </summary>
	public class SOAGatedAlgorithm : SOAAlgorithm
	{
		public override string Name
		{
		    get
		    {
		        return Constants.MEAS_SOA_GATED;
		    }
		}
		public override bool SingleNoAcq
		{
		    get
		    {
		        return true;
		    }
		}
		// By default Safe Operting Area (Gated) module will run on Stop acqusition
		public override bool FreeRun
		{	 
		    get 
		    {        
			    return false;
		    }    
		}
		public SOAGatedAlgorithm(beltara.dso.meas.AbstractMeasurement aParent):base(aParent)
		{
			
		}
		
		public override void  execute()
		{
			// Only computes results; the gated waveforms it works on were already imported by
			// preExecute.
			pwrExecute();
		}
		
		public override void  finalize()
		{
			// Undoes the scope gating and cursor mode that the gated run relies on.
			wfm.CommonConfiguration controllerCommonCfg = PWR2App.Application.CommonConfigController;
			controllerCommonCfg.scopeGatingOff();
			controllerCommonCfg.cursorModeOff();
		}

        public override void finalizeSequencer()
        {
           // Sends the dispose information message, which has no payload.
           PWR2App.Application.Measurement.fireInformationMessage(PropertyNameConstants.INFORMATION_MESSAGE_DISPOSE, null);
        }

		public override void  newWaveform()
		{
			// Scope gating and measurement gating are both switched off here, so the vertical-bar
			// cursors alone mark the gated span.
			PWR2App.Application.CommonConfigController.scopeGatingOff();
			interfaces.WaveformChunkingModuleInterface wfmChunkModule = PWR2App.Application.WfmChunkModule;
			CursorSystemProxy cursorProxy = CursorSystemProxy.GetCursorSystemProxy();
			interfaces.config.CommonInputsConfigInterface commonCfgInputs = PWR2App.Application.DataController.CommonInputsConfigInterface;
			
			anMeasureProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
			anMeasureProxy.GatingState = Constants.CURSOR_GATING_STATE_OFF;
			cursorProxy.Function = interfaces.cam.CAMConstants_Fields.CURSOR_TYPE_VBARS;
			// The length comes from the voltage source only. A result below 2, such as 1 or 0,
			// aborts the run with E351.
			waveformLength = wfmChunkModule.getGatedRecordlength(commonCfgInputs.CommonConfigVoltageSource);
			if (waveformLength < 2)
			{
			    throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E351");
			}

			int startIdx = wfmChunkModule.getGatingStartIndex(commonCfgInputs.CommonConfigVoltageSource);
			// Resets the inherited counter so each new gated waveform starts counting from zero.
			count = 0;
		}

		public override void  preExecute(System.Object currentItem)
		{
		    // The mask check runs only while maskCheckDone is still false.
		    if (!maskCheckDone)
		    {
				maskCheck();
		    }

		    PWR2App app = PWR2App.Application;
		    interfaces.WaveformChunkingModuleInterface wfmChunkModule = app.WfmChunkModule; // Get the WfmChunk Module Pointer.
	    
		    interfaces.config.CommonInputsConfigInterface commonCfgInputs = app.DataController.CommonInputsConfigInterface;
            // Can do the wfm import and invoke the cursors for waveform import!
            wfmChunkModule.invokeCursorforimport(commonCfgInputs.CommonConfigVoltageSource);
            String measType = commonCfgInputs.CommonConfigSourceType;
		    // The source type read above decides which import checks apply.
		    preImportChecks(measType);	
		    // The cursor confirmation message is skipped in stress mode.
		    if (!app.InStressMode)
		    {
                ShowCursorConfirmerMessage();
		    }		    	    
            // The cursor range is fixed before newWaveform reads the gated record length and
            // rejects spans under two samples.
            wfmChunkModule.setCursorRangeforWfmImport();
            newWaveform();
            // The progress message is sent only for records longer than
            // MIN_REC_LEN_FOR_NO_MESSAGE, so short imports run without it.
            if (waveformLength> Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MIN_REC_LEN_FOR_NO_MESSAGE)
            {
                ((PWRMeasurement)Parent).fireInformationMessage(PropertyNameConstants.INFORMATION_MESSAGE, "Waveform import is in progress.");    
            }
            // performs the wfm import here!
            Zalrotor.Scope.Applications.PWR.wfm.WfmController wfmController = app.WfmController;
            try
            {
                // The voltage source is always SourceOne and the current source SourceTwo. Both
                // are imported over the same start and stop cursor percentages.
                wfmController.SourceOne = commonCfgInputs.CommonConfigVoltageSource;
                wfmController.SourceTwo = commonCfgInputs.CommonConfigCurrentSource;
                wfmController.processOne(commonCfgInputs.CommonConfigVoltageSource, wfmChunkModule.
                    getCURSOR_WFM_IMPORT_START_PERCENTAGE(),
                    wfmChunkModule.getCURSOR_WFM_IMPORT_STOP_PERCENTAGE());
                wfmController.processTwo(commonCfgInputs.CommonConfigCurrentSource, wfmChunkModule.
                        getCURSOR_WFM_IMPORT_START_PERCENTAGE(),
                    wfmChunkModule.getCURSOR_WFM_IMPORT_STOP_PERCENTAGE());
            }
            catch (System.Exception)
            {
                // Any failure in either import is reported as E102, and the original exception is
                // dropped.
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E102");
            }
		}

		// Override from SOAAlgorithm
		public override void  resultsReady()
		{
			PWRPropertyChangedEventArgs pwrChangedEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.SOA_GATED_RESULTS);
			
			// Listeners for SOA_GATED_RESULTS are notified only after results are ready.
			OnPropertyChange(pwrChangedEvent);
		}
		
		/// <summary>
		/// Loads the meas setup before configuring the pwr dependent scope setup values.
		/// In this the state variables are assigned various values
		/// </summary>
		public override void  setupInit()
		{
			wfm.CommonConfiguration controller = PWR2App.Application.CommonConfigController;
			// Gating is cleared before performSetup, so setup starts from an ungated scope with
			// both sources marked as required.
			controller.scopeGatingOff();
			controller.setSourceCommonConfigReq(true);
			controller.CurrentSourceReq = true;
			controller.VoltageSourceReq = true;
			controller.performSetup();
			interfaces.config.CommonInputsConfigInterface cfgItf = PWR2App.Application.DataController.CommonInputsConfigInterface;
			AcquisitionSystemProxy acqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			// Clears the shared static total-loss flag so this measurement is not treated as total
			// loss.
			TotalLossCompositeAlgorithm.isTotalLoss = false;
			interfaces.WaveformChunkingModuleInterface wfmChkMdle = PWR2App.Application.WfmChunkModule;
			// The chunking module is told to do a single cursor-gated import with no chunking
			// before it runs its operation on the voltage source.
			wfmChkMdle.ChunkingRequired = false;
			wfmChkMdle.setImportRequired(true);
			wfmChkMdle.CursorGatingRequired = true;
			wfmChkMdle.performChunkingOperation(cfgItf.CommonConfigVoltageSource);
		}

		public override void  triggerSetup()
		{

		    interfaces.WaveformChunkingModuleInterface wfmChnkModulePtr = PWR2App.Application.WfmChunkModule;
		    interfaces.config.CommonInputsConfigInterface commonCfgInputsPtr = PWR2App.Application.DataController.CommonInputsConfigInterface;
		    String measType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
		    AcquisitionSystemProxy acqSysProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
            PWR2App.Application.CommonControl.commonAcquisition();
		    if (measType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE))
		    {
		        // For a live source the scope is stopped, switched to a single sequence, and
		        // started again to capture one acquisition.
		        acqSysProxy.AcquisitionState = ("STOP");
		        acqSysProxy.StopCondition = ("SEQUENCE");				
		        acqSysProxy.AcquisitionState = ("RUN");

                try
                {                    
                    // prevents the msg box from popping up!                    
                    PWR2App.Application.CommonControl.waitOnbusy();
                }
                catch (System.Exception)
                {
                    // If waiting for the acquisition to finish fails, the run aborts with E110.
                    throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E110");
                }				
		    }
		    // For any source other than a reference waveform, the single-acquisition check runs
		    // only while isBoxShown reports false. setBoxShown(true) is then recorded.
		    if (!measType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_REF))
		    {
		        if (!PWR2App.Application.PWRAlgorithm.isBoxShown())
		        {
                    PWR2App.Application.CommonControl.commonAcquisition();
	                PWR2App.Application.CommonControl.singleAcquisitionCheck();
		            PWR2App.Application.MMToSequencerMessageInterface.setBoxShown(true);
		        }
		    }
		}

        protected internal override void initializePlot()
        {
            try
            {
                // The base plot setup runs first, and the XY data record length is then set to the
                // gated voltage record length.
                base.initializePlot();
                interfaces.WaveformChunkingModuleInterface wCPtr = PWR2App.Application.WfmChunkModule;
                XYplots.XYPlotController xypp = PWR2App.Application.XYPlotController;
                XYplots.XYPlotModel xypm = xypp.XYPlotModel;
                XYplots.XYData xyd = xypm.XYData;
                interfaces.config.CommonInputsConfigInterface cInPtr = PWR2App.Application.DataController.CommonInputsConfigInterface;
                xyd.RecordLength = wCPtr.getGatedRecordlength(cInPtr.CommonConfigVoltageSource);            
            }
            catch (System.Exception e)
            {
                // Plot setup failures are written to the error stream and not rethrown, so the
                // measurement goes on.
                System.Console.Error.WriteLine(e.StackTrace);
            }
        }
	}
}
