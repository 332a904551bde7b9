using beltara.dso.meas;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/* 
	*	This Algorithm implements the measurement sequence for the magnetic loss
	*	power quality measurement
	*/
	public class MagneticLossPWRQuality:PWRQualityAlgo
	{
		/*
		*	Get the comments for this method from the Abstract Measurement class
		*/

		public override System.String Name
		{
			get
			{
				return interfaces.constants.Constants_Fields.MEAS_POWER_QUALITY;
			}

		}
		private string powerWaveformDestination = interfaces.constants.DefaultValues_Fields.DEFAULT_POWER_QUALITY_POWER_WAVEFORM_DESTINATION;
		private string energyWaveformDestination = interfaces.constants.DefaultValues_Fields.DEFAULT_POWER_QUALITY_ENERGY_WAVEFORM_DESTINATION;

		/*
		*	Constructor
		*	Pass the measurement instance to the constructor of the
		*	base class
		*/
		public MagneticLossPWRQuality(AbstractMeasurement aParent):base(aParent)
		{
		}
		// This method prepares the scope for the specific
		// operation the measurement is declared to do
		// Basically take care of chunking and other algorithms here

		public override void  setupInit()
		{
			// The base setup runs first; the steps below then override gating, source config and
			// chunking for this measurement.
			base.setupInit();

			//Turn off the math to ensure test is done fresh. Case :: Run 5 magnetic loss
			//measurements.Go to measurement setup and view the math waveform which will
			//show 2 math waveforms created Math1 and Math2
			string sourceCurrent =  PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
			string sourceVoltage =  PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
			//Setup the scope and call the measurement
			switchOffMath();
            PWR2App.Application.CommonConfigController.scopeGatingOff(); 
			PWR2App.Application.CommonConfigController.setSourceCommonConfigReq(true);
			PWR2App.Application.CommonConfigController.performSetup();
			Zalrotor.Scope.Applications.PWR.interfaces.WaveformChunkingModuleInterface wfm = PWR2App.Application.WfmChunkModule;
            wfm.ChunkingRequired = false;
            // Unlike the SOA run, this measurement imports waveforms but uses neither chunking nor
            // cursor gating.
            wfm.setImportRequired(true);
			wfm.CursorGatingRequired = false;
			wfm.performChunkingOperation(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource);

			//There is a new enhancement in this release to display the unscaled
			//waveforms as well along with the scaled waveforms in the power waveform
			//window...hence set the source waveforms to ON.


			//BZ 30116...motor drive measurements fail to take data when scaled in Amps
			//When the current waveform was set to ON and Scaled in Amps, clip flag
			//got set to true..If we attempt to query for clip in this state,
			//since there was a large number of clipped data points, protocol
			//error was thrown ..To avoid this, set position of the waveform before
			//performing the measurement, so that there is no clipping.

            //1. Turn ON Source waveform - Current is already turned ON
            //2. set position to any arbitrary value say 0 for both voltage and current
            //3. Restore the position at the end of the measurement

            beltara.apps.dso.proxies.VerticalSystemInterface verticalSystem;


            // The trigger proxy is fetched but not used in this method.
            beltara.apps.dso.proxies.TriggerSystemInterface triggerSystem;


            //Load the instance of the proxies
            beltara.apps.dso.proxies.ScopeProxyRegistry registry = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry;
            verticalSystem = registry.VerticalSystemProxy;
            triggerSystem = registry.TriggerSystemProxy;

            interfaces.config.CommonInputsConfigInterface commonInputs = PWR2App.Application.DataController.CommonInputsConfigInterface;
            string sourceCurrentForScope = commonInputs.CommonConfigCurrentSource;
            string sourceVoltageForScope = commonInputs.CommonConfigVoltageSource;
            // Both source waveforms are turned on so the unscaled sources appear next to the
            // scaled waveforms in the power window.
            verticalSystem.setSelectedStateForWaveform(sourceVoltageForScope, interfaces.constants.Constants_Fields.ON);
            verticalSystem.setSelectedStateForWaveform(sourceCurrentForScope, interfaces.constants.Constants_Fields.ON);



		}
	}
}
