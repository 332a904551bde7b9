using System;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using beltara.tds.proxies;
using Zalrotor.Scope.Applications.PWR.util;
using beltara.api.gpib;
using beltara.dso.meas;
using beltara.apps.dso.proxies;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/* 
	*	This Algorithm implements the measurement sequence for the SOAFreeRunMeasurement
	*	measurement
	*/
	public class SOAFreeRunAlgorithm : PWRAlgorithm
	{
		
		public override System.String Name
		{
			get
			{
				return Constants.SOA_XY;
			}
			
		}
		
		public override bool FreeRun
		{
			get
			{
				return true;
			}
			
		}
		
		public override bool Single
		{
			get
			{
				return false;
			}
			
		}
		
		public override bool SingleNoAcq
		{
			get
			{
				return false;
			}
			
		}
		
		internal AcquisitionSystemProxy m_objAcqProxy;
		internal VerticalSystemProxy m_objVertproxy;
		internal HorizontalSystemProxy m_objHoriProxy;
        internal GpibDevice myDevice;
        private int oldRecord_Length = 100000;
        private int setRecord = 100000;
		
		/*
		*	Constructor
		*	Pass the measurement instance to the constructor of the 
		*	base class
		*/
		public SOAFreeRunAlgorithm(AbstractMeasurement aParent):base(aParent)
		{
			InitBlock();
		}
		
		public void  InitBlock()
		{
			m_objVertproxy = VerticalSystemProxy.GetVerticalSystemProxy();
			m_objAcqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			m_objHoriProxy = HorizontalSystemProxy.GetHorizontalSystemProxy();
            
            myDevice = ScopeProxyRegistry.Registry.getGpibDevice(); 
		}
        public int OldRecLength
        {
            set
            {
                oldRecord_Length = value;
            }
        }
        
		public override void  execute()
		{
			pwrExecute();
		}
		
		public override void  preExecute(System.Object currentItem)
		{
			try
			{
				// TimeSpan ticks are 100 ns, so 50000000 ticks is a 5 second pause before the item
				// runs; an interrupt ends the wait early without error.
				System.Threading.Thread.Sleep(new System.TimeSpan(50000000L));
			}
			catch (System.Threading.ThreadInterruptedException)
			{
				return ;
			}
		}
        private bool removedGPIB = false;
        private void setXYmode()
        {
            myDevice.send("DISPLAY:MODE NORM");
            myDevice.send("DISPLAY:FORMAT XY");
        }
		/*
		* This method prepares the scope for the specific 
		* operation the measurement is declared to do
		*/
		private void  setupScopeForDPOXYMode()
		{
			string sourceVoltage = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
			string sourceCurrent = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
            
			// Vertical proxy is used to setup the vertical axis
            m_objVertproxy.setPositionForChannel(sourceVoltage, 0);//set position to the center
            m_objVertproxy.setPositionForChannel(sourceCurrent, 0);//set position to the center			
			
            Zalrotor.Scope.Applications.PWR.interfaces.WaveformChunkingModuleInterface wfm = PWR2App.Application.WfmChunkModule;
            Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface commInp = PWR2App.Application.DataController.CommonInputsConfigInterface;
            // The voltage source's record length is saved here so finalize can put it back after
            // the XY run.
            this.oldRecord_Length = wfm.getRecordLength(commInp.CommonConfigVoltageSource);
            // Record lengths below 100000 are raised to 100000 for the XY display; longer ones are
            // left as they are.
            if(oldRecord_Length < 100000)
                m_objHoriProxy.Resolution = 100000;
             
            // This reads the length again after any change, so finalize can tell whether the user
            // altered it during the run.
            setRecord = wfm.getRecordLength(commInp.CommonConfigVoltageSource);
            this.myDevice.send("DISplay:COLOr:PALEtte:RECORDView TEMPERATURE");
            m_objAcqProxy.StopCondition = "RUNSTOP";
            // Acquisition must already be running in RUNSTOP mode before XY format is chosen; it
            // is set to RUN again after the format change.
            m_objAcqProxy.AcquisitionState = "RUN";

            setXYmode();
            m_objAcqProxy.AcquisitionState = "RUN";
			try
			{	// Check the correct timing value, Pilot tests seems to show that 
				// IEEE 488.2 defined function does not guarantee *OPC after the 
				// wait function
				System.Threading.Thread.Sleep(new System.TimeSpan(30 * 1000000L));
			}
				
			catch (System.Exception)
			{
			}
		}
		
		public override void  pwrExecute()
		{
            //These actions will be taken care by the threesource & 2source algo
		}

		public override void  resultsReady()
		{
			PWRPropertyChangedEventArgs pwrChangedEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.SOA_FREE_RUN_RESULTS);
			
			OnPropertyChange(pwrChangedEvent);
		}
		/*
		 * Basically take care of chunking and other algorithms here
		 */
		
		public override void  setupInit()
		{
			//Validate the sources before processing
			ValidateSources();
			
            PWR2App.Application.CommonConfigController.scopeGatingOff();
            PWR2App.Application.CommonConfigController.setSourceCommonConfigReq(true);
           PWR2App.Application.CommonConfigController.CurrentSourceReq = true;
			PWR2App.Application.CommonConfigController.VoltageSourceReq = true;
			
		
			string sourceVoltage = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
            string sourceCurrent = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
			// The pair is checked in both orders, so "CH1"+"CH2" and "CH2"+"CH1" are both
			// accepted.
			string dataPairsForXYMode = sourceVoltage.ToUpper() + sourceCurrent.ToUpper();
           
            string bwStr = isw.api.ISWDService.ISWDServices.getFeature("Performance DPO Firmware", "BANDWIDTH");
            // Int32.Parse throws if the feature string is not a whole number, so setup stops
            // before anything on the scope is changed.
            int bwResult = Int32.Parse(bwStr);
            
            // Bandwidth below 40 allows only CH1/CH2 or CH3/CH4 pairs; otherwise only CH1/CH3 or
            // CH2/CH4, with a separate error code for each case.
            if (bwResult < 40)
            {// this is not BufFly
                if (!(dataPairsForXYMode.Equals("CH1" + "CH2") || dataPairsForXYMode.Equals("CH2" + "CH1") ||
                    dataPairsForXYMode.Equals("CH3" + "CH4") || dataPairsForXYMode.Equals("CH4" + "CH3")))
                {
                    throw new PWRException("E303");
                }
            }
            else
            {// this is Bufly scope
                if (!(dataPairsForXYMode.Equals("CH1" + "CH3") || dataPairsForXYMode.Equals("CH3" + "CH1") ||
                    dataPairsForXYMode.Equals("CH2" + "CH4") || dataPairsForXYMode.Equals("CH4" + "CH2")))
                {
                    throw new PWRException("E307");
                }
            }
            
            
            // On these two scope models CH3/CH4 is refused even after the pair check above has
            // accepted it.
            if (sourceVoltage.Equals(Constants_Fields.CH3) && sourceCurrent.Equals(Constants_Fields.CH4) ||
                sourceVoltage.Equals(Constants_Fields.CH4) && sourceCurrent.Equals(Constants_Fields.CH3))
            {
                if((PWR2App.Application.ApplicationInpts.getSCOPEModel()).Equals(interfaces.ApplicationInputsInterface_Fields.TDS_7000_BUFFY) ||
                    (PWR2App.Application.ApplicationInpts.getSCOPEModel()).Equals(interfaces.ApplicationInputsInterface_Fields.CSA_7000))
                {
                    ErrorNotifier.Notifier.reportError("SOA DPO is allowed for Ch1 and Ch2 combination only");
                    throw new PWRException("E000");
                }
            }

			//Setup the scope and call the measurement
			PWR2App.Application.CommonConfigController.performSetup();
            Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface commonInputs = PWR2App.Application.DataController.CommonInputsConfigInterface;
            
            // The SOA run takes no chunking or import; the chunking step is still called for the
            // current source before the XY setup.
            PWR2App.Application.WfmChunkModule.setImportRequired(false);
            PWR2App.Application.WfmChunkModule.ChunkingRequired = false;
            PWR2App.Application.WfmChunkModule.performChunkingOperation(commonInputs.CommonConfigCurrentSource);
            
            
			setupScopeForDPOXYMode();
		}
		
		public override void  finalize()
		{
            //display:mode and display:format RESET have no effect...have to re-send the command after seting the record length to 100000 in
            //finalize method
            myDevice.send("DISPLAY:MODE NORM");
            // The display is switched back to YT and the normal palette here, and sent again after
            // the record length is restored, as the comment above requires.
            myDevice.send("DISPLAY:FORMAT YT");
            this.myDevice.send("DISplay:COLOr:PALEtte:RECORDView NORMAL");
            Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface commonInputs = PWR2App.Application.DataController.CommonInputsConfigInterface;
            if (m_objVertproxy.isSelectedWaveform(commonInputs.CommonConfigVoltageSource))
            {
                //Restore the record length
                Zalrotor.Scope.Applications.PWR.interfaces.WaveformChunkingModuleInterface wfm = PWR2App.Application.WfmChunkModule;
                int recordLength = wfm.getRecordLength(commonInputs.CommonConfigVoltageSource);
                // The old length is restored only if the length still equals the value set during
                // setup; a length changed by the user in between is kept.
                if (recordLength == setRecord)
                {
                    m_objHoriProxy.Resolution = oldRecord_Length;
                }
            }
            myDevice.send("DISPLAY:MODE NORM");
            myDevice.send("DISPLAY:FORMAT YT");
            this.myDevice.send("DISplay:COLOr:PALEtte:RECORDView NORMAL");
		}
		
		public override void  finalizeSequencer()
		{
			//Clear the acquisition state
			m_objAcqProxy.AcquisitionState = "STOP";
            // Programmable access is added back only when the flag shows it was taken away, and
            // the flag is cleared so it happens once.
            if (removedGPIB)
            {
                beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable((beltara.util.Programmable) PWR2App.Application.Sequencer);
                removedGPIB = false;
            }
		}
		
		public override bool CommonConfigRefApplicable
		{
			get
			{
				return false;
			}
			
		}
	}
}
