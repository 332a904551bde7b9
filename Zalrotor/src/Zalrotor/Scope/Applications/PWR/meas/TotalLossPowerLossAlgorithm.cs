/*
 * Computes the total-loss power-loss measurement from a switch voltage and a switch current
 * waveform, building on the switching-loss algorithm it extends. setAlgoSources copies the two
 * channels from the common inputs config. preExecute then reads each channel's peak through the
 * measurement proxy and imports the waveforms, either in full or between the cursors. execute then
 * prepares the buffers, finds and checks the edges, optionally filters and re-imports the data,
 * and computes turn-on and turn-off energy. During that last step it holds the channel type at
 * N-channel and sets it back afterwards.
 */
using System;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.wfm;
using System.Collections;
using beltara.util;
using beltara.dso.meas;
using beltara.apps.dso.proxies;
using Zalrotor.Scope.Applications.PWR.totalloss;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using System.Threading;
namespace Zalrotor.Scope.Applications.PWR.meas
{    
	// class to hold logic of the Total Loss application
	public class TotalLossPowerLossAlgorithm : SwitchingLossAdvancedAlgorithm, beltara.util.Programmable
	{
		// title of measurement
		public override string Name
		{
			get { return  Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS; }
		}

		/// <summary>
		/// Holds the current and voltage channels that setAlgoSources copies into CurrentSource and
		/// VoltageSource.
		/// </summary>
		internal TotalLossPowerLossCommonInputsConfig totLossPowerLossCommInputConfig = new TotalLossPowerLossCommonInputsConfig();

		
		#region Constructors

		/// <summary>
		/// Constructor that passes the parent measurement to the base
		/// </summary>
        public TotalLossPowerLossAlgorithm(AbstractMeasurement aParent)
            : base(aParent)
		{
		}
		#endregion
	
		#region Public Methods

		/// <summary>
		/// Tell the measurement system which propertes define us
		/// </summary>
		/// <returns></returns>
		public override ArrayList submitPropertyNames()
		{
			// No property names are added, so the caller gets an empty synchronized list with an
			// initial capacity of 10.
			ArrayList names = new ArrayList(10);
			ArrayList arrlist = ArrayList.Synchronized(names);
			return arrlist;
		}

		/// <summary>
		/// set the common inputs config's source variable
		/// </summary>
		public override void setAlgoSources()
		{
			// preExecute and execute read CurrentSource and VoltageSource, so they use whatever
			// channels were last copied here.
			CurrentSource = totLossPowerLossCommInputConfig.CommonConfigCurrentSource;
			VoltageSource = totLossPowerLossCommInputConfig.CommonConfigVoltageSource;
		}

		/// <summary>
		/// run we are about to start
		/// </summary>
		/// <param name="currentItem"></param>
		public override void preExecute(object currentItem)
		{
            //reset all Instantaneous front panel inputs for Total Loss Power Loss for freerun mode.
            resetAllForFreeRun();
            // Source one is used as the voltage waveform and source two as the current waveform.
            aVolWfm = aController.SourceOneWfm;
            aCurWfm = aController.SourceTwoWfm;
            MeasurementSystemInterface proxy = ScopeProxyRegistry.Registry.MeasurementSystemProxy;
			WaveformChunkingModuleInterface WfmChunkModule = PWR2App.Application.WfmChunkModule;
			string aSourceType = SourceType;
            preImportChecks(aSourceType);
            bool cursGating = SLcursorGatingEnabled;
            string powerfact = SLpowerFactorType;
            string configEdgeSrc = SLedgeSource;
            bool gateVoltageEnabled = SLgateVoltageEnabled;
			// Spans 0 to 100 percent, so the whole record is imported when cursor gating is off.
			WaveformSpan waveSpan = new WaveformSpan(0.0,100.0);
            // For N-channel, the maximum of each channel is stored as its peak. For P-channel, the
            // minimum is read and negated, so a minimum of -12 V is stored as 12.
            if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL)
            {
                try
                {
                    // Waits 5,000,000 ticks of 100 ns, that is half a second, before each
                    // immediate measurement is read.
                    System.Threading.Thread.Sleep(new System.TimeSpan(5000000));
                    proxy.ImmediateSource1 = VoltageSource;
                    proxy.ImmediateType = "MAXIMUM";
                    maxScopeSwitchVoltage = proxy.ImmediateValue;
                    System.Threading.Thread.Sleep(new System.TimeSpan(5000000));
                    proxy.ImmediateSource1 = CurrentSource;
                    proxy.ImmediateType = "MAXIMUM";
                    maxScopeSwitchCurrent = proxy.ImmediateValue;
                }
                catch (Exception e)
                {
                    // Any failure while setting up or reading the immediate measurement is
                    // reported as this PWRException code, and the original exception is not passed
                    // on.
                    throw new PWRException("E489");
                }
            }
            else
            {
                try
                {
                    System.Threading.Thread.Sleep(new System.TimeSpan(5000000));
                    proxy.ImmediateSource1 = VoltageSource;
                    proxy.ImmediateType = "MINIMUM";
                    maxScopeSwitchVoltage = proxy.ImmediateValue;
                    maxScopeSwitchVoltage = -maxScopeSwitchVoltage;
                    System.Threading.Thread.Sleep(new System.TimeSpan(5000000));
                    proxy.ImmediateSource1 = CurrentSource;
                    proxy.ImmediateType = "MINIMUM";
                    maxScopeSwitchCurrent = proxy.ImmediateValue;
                    maxScopeSwitchCurrent = -maxScopeSwitchCurrent;
                }
                catch (Exception e)
                {
                    throw new PWRException("E489");
                }
	
                }

            // Without cursor gating, the full span is imported and any failure becomes error E102.
            // With gating, the import is bounded by the cursors and importedBefore is set.
            if (!cursGating)
                {
            try
            {
             importVoltageandCurrent(waveSpan);
            }
            catch (Exception e)
            {
             throw new PWRException("E102");
            }
          }
          else
            {
            cursorBasedImportforVoltageandCurrent();
            importedBefore = true;
            }            
		}
		
	
		 /// <summary>
		/// This is run for each active measurment
		/// </summary>
		///
		public override void execute()
		{
			WfmController wController = PWR2App.Application.WfmController;
			CommonInputsConfigInterface sconfig = PWR2App.Application.DataController.CommonInputsConfigInterface;
			WaveformChunkingModuleInterface WfmChunkModule = PWR2App.Application.WfmChunkModule;

			WaveformSpan waveSpan=new WaveformSpan();
			waveSpan.StartPercent = 0;
			waveSpan.StopPercent = 100;

                string srcType = SourceType;

            bool powerfactorCorrectionEnabled = SLpowerFactorCorrectionEnabled;
            bool cursGating = SLcursorGatingEnabled;
            string powerfact = SLpowerFactorType;
            string configEdgeSrc = SLedgeSource;
            bool gateVoltageEnabled = SLgateVoltageEnabled;

            // Clears the buffers before this run's edge and energy work fills them.
            resetBuffers();
			// P-channel data is inverted before edge detection: the switch voltage and current
			// when gate voltage is off, otherwise the gate voltage.
			if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_PCHANNEL)
			{				
                //if gate voltage is disabled, switch voltage and switch current are inverted
				if(SLgateVoltageEnabled==false)
				{
					forPchannelInvertSwitchVoltageAndSwitchCurrent();
				}
				else // if gatevoltage is enabled, gate voltage should be inverted
				{
                    forPchannelInvertGateVoltage();
				}
                  
			}
			
            edgeCalculation();

            if(numberOfedges>1)
            {
                // For example, edges at indices 100 and 102 are only 2 samples apart, so the run
                // stops with E801.
                if (edgeIndexBuf[1] - edgeIndexBuf[0] <= 2)
                    throw new PWRException("E801"); //not enough samples to find Tturn-on
            }

            // Without gating, the cursors span the record minus its first and last sample, so a
            // 10000-sample record gives cursors 1 and 9999.
            if (SLcursorGatingEnabled==false)
            {
                cursor1=1;         
                cursor2=WfmChunkModule.getRecordLength(VoltageSource)-1;

            }

            findfirstEdgeisforTonToff();

			   // Filtering runs only without gate voltage, with at least one edge found, and with
			   // startTimeON not equal to -1.
			   if((SLgateVoltageEnabled==false) && (SLisFilterEnabled==true))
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
			   if(SLgateVoltageEnabled==true)
			   {
				   //calculate max and check rising edge value > high level 
				   //min and check falling edge is > (80% of high level)
				   double high = mathCalc.calculateMax(aCurWfm,cursor1,cursor2);
				   if(startTimeON != -1)
				   {
                       checkForedgeLevelLessThanVLevel(cursor1, cursor2, edgeIndexBuf[startTimeON], high, aCurWfm);
				   }
				   if(startTimeOFF != -1)
				   {
                       checkForGateEdgeLevelLessThanEightyPercentLevel(cursor1, cursor2, edgeIndexBuf[startTimeOFF], high, aCurWfm);
				   }
				   find5perAnd80perEdgeonGateVolt();
			   }

               // With filtering on, the voltage and current are imported again, over the full span
               // or the cursors. The re-imported data is inverted again for P-channel.
               if (cursGating == false)
               {
                   if (SLisFilterEnabled == true)
                   {
                       importVoltageandCurrent(waveSpan);
                       if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_PCHANNEL)
                       {
                           forPchannelInvertSwitchVoltageAndSwitchCurrent();
                       }
                   }
               }
               else
               {
                   if (SLisFilterEnabled == true)
                   {
                       cursorBasedImportforVoltageandCurrentFilter();
                       if (SLNPchannel == PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_PCHANNEL)
                       {
                           forPchannelInvertSwitchVoltageAndSwitchCurrent();
                       }
                   }

               }
               if (SLsignalConditionEnabled == true)
               {
               }
                // The channel type is set back to N-channel here. Any later read of SLNPchannel in
                // this run therefore sees N-channel, even for a P-channel setup; the configured
                // type is set back at the end for the next run.
                string configuredNPchannel = SLNPchannel;
                SLNPchannel = PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL;
                // Uses the vertical scale of the voltage channel.
                voltsPerDiv = verProxy.getScaleForChannel(VoltageSource);
                // Cursor gating on the chunking module is switched off for the start/stop search
                // and energy calculation that follow.
                WfmChunkModule.CursorGatingRequired = false;
                // Start and stop points are found first because the energy calculation that
                // follows depends on them.
                findStartStopFromONtoONandOFFtoOFF();
                calculateEnergyTonToff();
                SLNPchannel = configuredNPchannel;
			
		}
		#endregion
	}
}
