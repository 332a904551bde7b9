/*
 * Defines measurement algorithms for a power-analysis application that drives an oscilloscope
 * through system proxies and raw GPIB command strings. The core-saturation class and its
 * total-loss subclass prepare the common voltage and current sources in setupInit, and in
 * preExecute they read both source waveforms through the shared WfmController. The DC-block setup
 * class works on a single channel. Its setupInit checks the record length, may zero an AC-coupled
 * offset, runs a per-channel autoset and the ripple trigger setup, and configures chunking for
 * import. Its preExecute calls importadjust, which acquires repeatedly, measures mean and
 * peak-to-peak from the waveform and rescales the channel. Waits between instrument steps poll
 * BUSY? or *OPC? every 200 ms, or sleep for a fixed time.
 */
#region Using directives

using System;
using System.Collections;

using PropertyNameConstants = Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants;
using Constants = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields;
using DefaultValues = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields;

using WfmController = Zalrotor.Scope.Applications.PWR.wfm.WfmController;
using WaveformSpan = Zalrotor.Scope.Applications.PWR.wfm.WaveformSpan;
using PWRException = Zalrotor.Scope.Applications.PWR.util.PWRException;
using WaveformChunkingModuleInterface = Zalrotor.Scope.Applications.PWR.interfaces.WaveformChunkingModuleInterface;
using CommonInputsConfigInterface = Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface;
using ErrorException = Zalrotor.Scope.Applications.PWR.util.ErrorException;
using CoreSaturationMagLossResultsInterface = Zalrotor.Scope.Applications.PWR.interfaces.results.CoreSaturationMagLossResultsInterface;

using AbstractMeasurement=beltara.dso.meas.AbstractMeasurement;

#endregion // End of using directives

namespace Zalrotor.Scope.Applications.PWR.meas
{
	
	
	#region Public Classes
	
	/// <summary>
	/// Definition of Core Saturation Magnetic Loss waveform algorithm.
    /// </summary>
	public class CoresaturationMagneticLossPWRQuality : PWRQualityAlgo,CoreSaturationMagLossResultsInterface, beltara.util.Programmable
	{
		#region Public Virtual Properties

		/// <summary>
		/// Returns a constant that identifies this algorithm. The subclass below overrides only
		/// this, so the same setup and pre-execute code also runs under its own name.
		/// </summary>
		public override string Name
		{
			get
			{
				return Constants.MEAS_CORE_SATURATION_MAGNETIC_LOSS_PWR_QUALITY;
			}
		}

		/// <summary>
		/// Store the powerWaveformDestination.
		/// </summary>
		private string powerWaveformDestination = DefaultValues.DEFAULT_POWER_QUALITY_POWER_WAVEFORM_DESTINATION;
		private string energyWaveformDestination= DefaultValues.DEFAULT_POWER_QUALITY_ENERGY_WAVEFORM_DESTINATION;
		#endregion

		#region Local Data

		/// <summary>
		/// Fetched once in the constructor. setupInit uses it to read math definitions and to
		/// switch the source waveforms on.
		/// </summary>
		private beltara.tds.proxies.VerticalSystemProxy aVerticalProxy = null;

		#endregion
		
		#region Constructor

		/// <summary>
		/// Constructor of CoresaturationMagneticLoss PPWRQuality algorithm.
        /// </summary>
        /// <param name="aParent">The abstract measurement.</param>
		public CoresaturationMagneticLossPWRQuality(AbstractMeasurement aParent): base(aParent)
		{
			aVerticalProxy = beltara.tds.proxies.VerticalSystemProxy.GetVerticalSystemProxy();
            // Registers for remote variable dispatch only when the beltaraProgrammable property is
            // present.
            if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
            {
                beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
            }
		}

		#endregion

		#region Overridden subClass methods
		/// <summary>
		/// Get all the properties for propertyNames.
		/// </summary>
		public override ArrayList submitPropertyNames()
		{
			// Returns an empty synchronized list with an initial capacity of 10, so this algorithm
			// contributes no property names of its own.
			ArrayList propertyNames = ArrayList.Synchronized(new ArrayList(10));
			return propertyNames;
		}

		public override void resultsReady()
		{
			// The event carries null for both the old and the new value, so listeners get only a
			// signal under the core-saturation results name and must read the results elsewhere.
			firePropertyChange(PropertyNameConstants.CORE_SATURATION_MAG_LOSS_RESULTS, null, null);
		}
		
		/// <summary>
		/// Definition of setup.
		/// </summary>
		public override void  setupInit()
		{
			// Setup is refused with E301 only when both sources are required and a conflict is
			// reported. Any other combination continues.
			if ((CommonConfigCurrentSourceReq && CommonConfigVoltageSourceReq) && ConflictDetected)
			{
				throw new PWRException("E301");
			}
			string tempCurrentSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
			string tempVoltageSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
			string tempSourceType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;

			// Copies the common configuration into the inherited fields that preExecute reads
			// later, so preExecute uses the sources captured here.
			CurrSource = tempCurrentSource;
			VoltSource = tempVoltageSource;
			SourceType = tempSourceType;
			
			// Math waveforms are switched off before the common setup runs.
			switchOffMath();

			// Gating is turned off and source setup is requested before performSetup, so
			// performSetup runs with both settings already in place.
			PWR2App.Application.CommonConfigController.scopeGatingOff();
			PWR2App.Application.CommonConfigController.setSourceCommonConfigReq(true);
			PWR2App.Application.CommonConfigController.performSetup();

			// Configures the chunking module for a single unchunked import without cursor gating,
			// then runs it on the current source.
			WaveformChunkingModuleInterface waveformChunkingModuleInterface = PWR2App.Application.WfmChunkModule;
			waveformChunkingModuleInterface.ChunkingRequired = false;
			waveformChunkingModuleInterface.setImportRequired(true);
			waveformChunkingModuleInterface.CursorGatingRequired = false;
			waveformChunkingModuleInterface.performChunkingOperation(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource);

			CommonInputsConfigInterface commonConfigInterface = PWR2App.Application.DataController.CommonInputsConfigInterface;				 

			 string iPowerQualityEnergyWaveformDestination = PowerQualityEnergyWaveformDestination;
			 string iPowerQualityPowerWaveformDestination = PowerQualityPowerWaveformDestination;

			string currentSource = commonConfigInterface.CommonConfigCurrentSource;
			string voltageSource = commonConfigInterface.CommonConfigVoltageSource;

			string powerQualityMath = aVerticalProxy.getDefinitionForMath(iPowerQualityPowerWaveformDestination);
			string powerQualityMicroJouleMath = aVerticalProxy.getDefinitionForMath(iPowerQualityEnergyWaveformDestination);
			
			// Switches both the voltage and current source waveforms on, so both are displayed
			// when preExecute reads them.
			aVerticalProxy.setSelectedStateForWaveform(voltageSource,Constants.ON);
			aVerticalProxy.setSelectedStateForWaveform(currentSource,Constants.ON);
		}
		
		/// <summary>
		/// Run the pre-execute stage.
		/// </summary>
		/// <param name="currentItem"></param>
		public override void  preExecute(object currentItem)				   
		{
			PWR2App anApp = PWR2App.Application;
			WfmController wfmController = anApp.WfmController;
			
			// Import checks run on the source type saved in setupInit before any waveform is read.
			preImportChecks(SourceType);
			
			try
			{
				// The same span object is passed for both sources, so voltage and current are
				// processed over identical ranges.
				WaveformSpan aSpan = new WaveformSpan(0, 100);
				// Voltage is assigned to source one and current to source two.
				wfmController.SourceOne = VoltSource;
				wfmController.SourceTwo = CurrSource;
				wfmController.processSourceOneWaveform(aSpan);
				wfmController.processSourceTwoWaveform(aSpan);
			}
			catch (ErrorException)
			{
				// Only ErrorException is converted to E102. Any other exception from the waveform
				// controller propagates unchanged.
				throw new PWRException("E102");
			}
		}
		
		#endregion
	}
	
	/// <summary>
	/// Definition of Core sturation, magnetic loss average plot and total loss average plot.
	/// </summary>
	public class TotalLossCoreSaturationAveragePlotAlgorithm : CoresaturationMagneticLossPWRQuality
	{
		/// <summary>
		/// Only the reported name differs from the base class. Setup and preExecute are inherited
		/// as they are.
		/// </summary>
		public override string Name
		{
			get
			{
				return Constants.MEAS_TOTAL_LOSS_AVERAGE_PLOT;
			}
		}
		
		#region Local Data
		
		/// <summary>
		/// Created with each instance and internal, so code in the same assembly can reach this
		/// instance's total-loss and magnetic-loss inputs.
		/// </summary>
		internal totalloss.TotalLossMagneticLossCommonInputsConfig totLossMagLossCommInputConfig = new totalloss.TotalLossMagneticLossCommonInputsConfig();
		
		#endregion
		
		#region Constructor

		/// <summary>
		/// Constructor of TotalLossCoreSaturationAveragePlotAlgorithm algorithm.
        /// </summary>
        /// <param name="aParent">The abstract measurement.</param>
		public TotalLossCoreSaturationAveragePlotAlgorithm(AbstractMeasurement aParent) : base(aParent)
		{
		}
		
		#endregion
		
	}

	#region Spectral Analysis DC Block
    /// <summary>
    /// Setup algorithm for spectral analysis of a DC blocked source channel.
    /// </summary>
    public class SpectralAnalysisDCBlockSetup : PWRAlgorithm
    {
        public const int MAX_ITER = 5;

        protected internal const double MIN_CHANGE = 0.1;

        private const string AC = "AC";
        private const string DC = "DC";
        private const string BWL20MHZ = "TWENTY";
        private const string BWL150MHZ = "ONEFifty";
        private const string BWL250MHZ = "TWOFifty";
        private const string BWL100MHZ = "Hundred";
        private const string BWLFULL = "FULL";
        private const string AUTOMODE = "AUTO";
        private const string EDGETYPE = "EDGE";
        private const string MAINTRIGGER = "MAIN";
        private const string MEANVALUE = "MEAN";
        private const string NORMODE = "NORMAL";
        private const string PKTOPKVALUE = "PK2PK";
        private const string RMSVALUE = "RMS";
        /// <summary>
        /// importvalidatescale uses these values as plain numeric thresholds, whatever their names:
        /// 0.1, 1.0, 10.0 and 100.0 mark the bands for scale and offset.
        /// </summary>
        private const double V1_SCALE = 0.1;
        private const double V1_OFFSET = 1.0;
        private const double V2_SCALE = 1.0;
        private const double V2_OFFSET = 10.0;
        private const double V3_SCALE = 10.0;
        private const double V3_OFFSET = 100.0;
        /// <summary>
        /// These match the impedance replies that the vertical proxy returns, and they are compared
        /// in ischannelfiftyOhms and importvalidatescale.
        /// </summary>
        private const string ONEMHOM = "MEG";
        private const string FIFTYOHM = "FIFTY"; 

        #region Local Data
		
        /// <summary>
        /// Backs ChannelSource. Every instrument step uses it, so it has to be set before setupInit
        /// or preExecute runs.
        /// </summary>
        public String channelSource;
        public bool autoSetReq;
        protected internal string coupling;
        protected internal string defaultRippleSetup;
        protected internal string triggerCoupling;
        protected internal string triggerMode;
        protected internal string triggerSource;

        /// <summary>
        /// Holds the source-one waveform that calculatemeanpktopk read last.
        /// </summary>
        private beltara.api.tds.waveform.StaticAllocatedShortWaveform volWfm;
        /// <summary>
        /// Captured from the chunking module in setupInit, and applied again as the horizontal
        /// record length in importadjust.
        /// </summary>
        private int actualrecordLength;

        protected internal beltara.tds.proxies.VerticalSystemProxy aVertProxy = null;
        protected internal beltara.tds.proxies.MeasurementSystemProxy aMeasProxy = null;
        protected internal beltara.tds.proxies.CursorSystemProxy anCursorProxy = null;
        protected internal beltara.tds.proxies.AcquisitionSystemProxy anAcqProxy = null;
        protected internal beltara.tds.proxies.HorizontalSystemProxy anHorizProxy = null;
        protected internal beltara.tds.proxies.EdgeTriggerProxy anEdgeTriggerProxy = null;
        protected internal beltara.tds.proxies.ScopeSystemProxy anScopeSystemProxy = null;
		
        /// <summary>
        /// The raw GPIB device that carries the command strings, the BUSY? and *OPC? polls, and the
        /// mode query.
        /// </summary>
        internal beltara.api.gpib.GpibDevice myDevice = null;
		
        /// <summary>
        /// Fetches every proxy and the GPIB device. The constructor calls it first, so later
        /// methods find them non-null.
        /// </summary>
        private void InitBlock()
        {
            aVertProxy = beltara.tds.proxies.VerticalSystemProxy.GetVerticalSystemProxy();
            aMeasProxy = beltara.tds.proxies.MeasurementSystemProxy.GetMeasurementSystemProxy();
            anCursorProxy = beltara.tds.proxies.CursorSystemProxy.GetCursorSystemProxy();
            anAcqProxy = beltara.tds.proxies.AcquisitionSystemProxy.GetAcquisitionSystemProxy();
            myDevice = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.getGpibDevice();
            anHorizProxy = beltara.tds.proxies.HorizontalSystemProxy.GetHorizontalSystemProxy();
            anEdgeTriggerProxy = beltara.tds.proxies.EdgeTriggerProxy.GetEdgeTriggerProxy();
            anScopeSystemProxy = beltara.tds.proxies.ScopeSystemProxy.GetScopeSystemProxy();
        }
        #endregion
        private int ActualrecordLength
        {
            get
            {
                return actualrecordLength;
            }

            set
            {
                actualrecordLength = value;
            }
        }

        public virtual string ChannelSource
        {
            get
            {
                return channelSource;
            }
 
            set
            {
                channelSource = value;
            }
        }

        /// <summary>
        /// calculatemeanpktopk writes these, resetall clears them, and adjustimportscaleoffset
        /// consumes them.
        /// </summary>
        private double importmeanvalue = 0.0;
        private double importpkpkvalue = 0.0;
		
        #region Constructor

        /// <summary> 
        /// SpectralAnalysisDCBlockSetup
		/// </summary>
		public SpectralAnalysisDCBlockSetup(AbstractMeasurement aParent) : base(aParent)
		{
            // Order matters: proxies first, then the virtual initialize hook, then defaultSetup.
            // Because initialize is virtual, a subclass override runs before the subclass
            // constructor body.
            InitBlock();
			initialize();
			defaultSetup();
		}
        #endregion
		
        /// <summary>
		/// Gets the name of the algorithm.
		/// </summary>
		/// <returns>string sets Name as Spectral Analysis DC Block</returns>
		public override System.String Name
		{
			get
			{
                return Constants.MEAS_SPECTRAL_ANALYSIS_DC_BLOCK;
			}
		}
		
        /// <summary>
        /// Gets the CommonConfigCurrentSourceReq value.
		/// </summary>
		/// <returns> boolean value sets CommonConfigCurrentSourceReq as false.</returns>
		public override bool CommonConfigCurrentSourceReq
		{
			get
			{
				// Always false: this algorithm works on its own ChannelSource rather than on the
				// common current source.
				return false;
			}
		}
		
        public virtual bool AutoSetReq
        {
            get
            {
                return autoSetReq;
            }
    
            set
            {
                autoSetReq = value;
            }
        }
		
        /// <summary>
        /// Gets CommonConfigMathSourceReqForVoltage value.
		/// </summary>
		/// <returns> boolean value sets CommonConfigMathSourceReqForVoltage  as false.</returns>
		public override bool CommonConfigMathSourceReqForVoltage
		{
			get
			{
				return false;
			}
		}
		
        /// <summary>
        /// Gets the CommonConfigRefApplicable value.
		/// </summary>
		/// <returns> boolean value sets CommonConfigRefApplicable as false.</returns>
		public override bool CommonConfigRefApplicable
		{
			get
			{
				return false;
			}
		}
		
        /// <summary>
        /// Sets the value of coupling.
		/// </summary>
		public virtual System.String Coupling
		{
			set
			{
				// importadjust overwrites this with the channel's actual coupling on every call,
				// so a value set here lasts only until then. setupInit compares it with AC.
				coupling = value;
			}
		}
		
		
        /// <summary>
        /// ImportAdjust is the importAdjust algorithm.
		/// This algoritm takes advantage of the fact that much of the functionality
		/// provided for setup in spectral analysis needs to be utilized in import mode.
		/// Moreover, there is a need to adjust the scale and offset every
		/// time a new source wavefomr is available.  This algorithm provides
		/// the necessary functionality that needs to be run for every clock.
		/// </summary>
		/// <param name="currentItem"> Sets the currentItem spanning the record length</param>
		public  virtual void  importadjust(System.Object currentItem)
		{
            int i = 0;
			
            String channelSource = ChannelSource;
            WfmController aWfmController = PWR2App.Application.WfmController;
            // Refreshes coupling from the instrument before anything changes, then resetall clears
            // the previous mean and peak-to-peak.
            this.coupling = aVertProxy.getCouplingForChannel(ChannelSource);
            resetall();
			// Sends the commands with a space between the header and the argument.
			myDevice.send("TRIGGER:MAIN:MODE " + AUTOMODE);
            myDevice.send("TRIGGER:MAIN:TYPE " + EDGETYPE);
            // Clamps the stored record length to the instrument maximum. For example, with a
            // maximum of 1,000,000 and a stored length of 2,000,000 the record length becomes
            // 1,000,000; otherwise the stored length is used unchanged.
            if (ActualrecordLength > PWR2App.Application.ApplicationInpts.getMaxRecordlength())
            {
                anHorizProxy.RecordLength =PWR2App.Application.ApplicationInpts.getMaxRecordlength() ;
                checkforbusy();
            }
            else
            {
                anHorizProxy.RecordLength = ActualrecordLength;
                checkforbusy();
            }

            anAcqProxy.AcquisitionState = ( "ON");

            // timedelay takes milliseconds, so this pauses 2 s after acquisition starts.
            timedelay(2000);

            // Any exception from waitOnbusy or isChannelAvailable becomes E110. A channel still in
            // preview after that becomes E102. The same check follows every acquisition below.
            try
            {
                PWR2App.Application.CommonControl.waitOnbusy();
                PWR2App.Application.CommonControl.isChannelAvailable(ChannelSource);
            }
            catch (Exception e)
            {
                throw new PWRException("E110");
            }
            if (PWR2App.Application.CommonControl.isPreview(ChannelSource))
                throw new PWRException("E102");
            // Runs two passes. Each takes a single-sequence acquisition, reads the waveform, runs
            // for 3 s, stops, measures and rescales, so the second pass measures with the scale
            // that the first pass set.
            for (i = 0;i < 2;i++)
            {           
                anAcqProxy.AcquisitionState = ("ON");
                anAcqProxy.StopCondition = ("SEQUENCE");
                forceTrigger();
                checkforbusy();

                try
                {
                    PWR2App.Application.CommonControl.waitOnbusy();
                    PWR2App.Application.CommonControl.isChannelAvailable(ChannelSource);
                }
                catch (Exception e)
                {
                    throw new PWRException("E110");
                }
                if (PWR2App.Application.CommonControl.isPreview(ChannelSource))
                    throw new PWRException("E102");
                try
                {
                    aWfmController.SourceOne = channelSource;
                    // currentItem must be a WaveformSpan. A failed cast or a controller failure is
                    // caught here and reported as E102.
                    aWfmController.processSourceOneWaveform((WaveformSpan)currentItem);
                }
                catch (Exception e)
                {
                    throw new PWRException("E102");
                }
                anAcqProxy.AcquisitionState = ("RUN");
                timedelay(3000);
                forceTrigger();

                anAcqProxy.AcquisitionState = ("STOP");

                try
                {
                    PWR2App.Application.CommonControl.waitOnbusy();
                    PWR2App.Application.CommonControl.isChannelAvailable(ChannelSource);
                }
                catch (Exception e)
                {
                    throw new PWRException("E110");
                }
                if (PWR2App.Application.CommonControl.isPreview(ChannelSource))
                    throw new PWRException("E102");

                // The measurement has to come first because adjustimportscaleoffset reads the mean
                // and peak-to-peak it stores.
                calculatemeanpktopk();
                adjustimportscaleoffset();
            }
            // A final single-sequence acquisition after the last rescale captures a record at the
            // adjusted scale, followed by a 500 ms settle.
            anAcqProxy.StopCondition = ("SEQUENCE");
            anAcqProxy.AcquisitionState = ("ON");
            forceTrigger();
            checkforbusy();
            try
            {
                PWR2App.Application.CommonControl.waitOnbusy();
                PWR2App.Application.CommonControl.isChannelAvailable(ChannelSource);
            }
            catch (Exception e)
            {
                throw new PWRException("E110");
            }
            if (PWR2App.Application.CommonControl.isPreview(ChannelSource))
                throw new PWRException("E102");

            timedelay(500);
		}
		
		
        /// <summary>
        ///  This method is used to adjust the units based on the mean value and pkto
        ///  pk value.
        /// </summary>
		public virtual void  adjustimportscaleoffset()
		{
			
            string source = ChannelSource;
            aMeasProxy.ImmediateSource1 = ChannelSource;
            
			// The scale and position are read before anything changes. The old scale is the
			// fallback inside importvalidatescale, and the old position sets the number of
			// divisions.
			double in_Renamed = aVertProxy.getScaleForChannel(ChannelSource);
			double offsetValue = aVertProxy.getPositionForChannel(ChannelSource);
			
			double mean = importmeanvalue;
			double pkpk = importpkpkvalue;
			
			double sc = mean;
            // Invariant culture keeps '.' as the decimal separator whatever the locale, so a mean
            // of 1.25 is sent as "TRIGGER:MAIN:LEVEL 1.25".
            myDevice.send("TRIGGER:MAIN:LEVEL " + sc.ToString(System.Globalization.CultureInfo.InvariantCulture));
            checkforbusy();

            // Sets the channel offset to the measured mean, so the signal is centred on it.
            aVertProxy.setOffsetForChannel(source, mean);
            checkforbusy();
            timedelay(500);
            // The peak-to-peak value is halved only when isImportOffset reports true.
            if (isImportOffset(source))
            {
                pkpk = pkpk / 2;
            }

            // Worked example: with pkpk 4.0 and a position of -1.0, division is 3 + 1 = 4 and the
            // proposed scale is 4 / 4 = 1.0 per division.
            double division = 3 + System.Math.Abs(offsetValue);
            double verticalScale = pkpk / division;

            // The mean is passed as the offset argument, and the old scale is passed so the method
            // can keep it.
            double newScale = importvalidatescale(source, mean, verticalScale, division, in_Renamed);
            checkforbusy();
            aVertProxy.setScaleForChannel(source, newScale);
            // Position returns to 0 after the new scale is applied, because the offset set above
            // now carries the centring.
            aVertProxy.setPositionForChannel(source, 0.0);
            checkforbusy();

            // The trigger level is resent at the mean after the scale and position change.
            sc = mean;
            myDevice.send("TRIGGER:MAIN:LEVEL " + sc.ToString(System.Globalization.CultureInfo.InvariantCulture));
            timedelay(500);
        }
		/// <summary> 
        /// Autoset
		/// </summary>
		public virtual void  autoset()
		{
			System.String s = Constants.EMPTY_STRING;

            int previoustimeout;

            // The device timeout is saved and replaced by 16 for the duration of the autoset, then
            // restored after the completion loop ends.
            previoustimeout = myDevice.Timeout;


            myDevice.Timeout = 16;
			
			myDevice.send("AUTOSET EXECUTE");
			
			do 
			{
                try
                {
                    // A TimeSpan tick is 100 ns, so 10000 * 200 ticks is a 200 ms pause between
                    // polls.
                    System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 10000 * 200));
                }
                catch (System.Threading.ThreadInterruptedException ie)
                {
                }
                try
                {
                    // *OPC? replies 1 once pending operations are complete. The loop repeats while
                    // the reply parses to 0, and a non-numeric reply makes Int32.Parse throw
                    // outside this try.
                    s = myDevice.getReplyForQuery("*OPC?");
                }
                catch (System.Exception g)
                {
                    throw new PWRException("E101");
                }
            }
			while (System.Int32.Parse(s) == 0);

            myDevice.Timeout = previoustimeout;

        }
		/// <summary> 
        /// Calculate the mean of the wfm data and calculates pktopk.
		/// </summary>
		public virtual void  calculatemeanpktopk()
		{
            WfmController aWfmController = PWR2App.Application.WfmController;
            WaveformChunkingModuleInterface waveformChunkingModuleInterface = PWR2App.Application.WfmChunkModule;

            importmeanvalue = 0.0;
			importpkpkvalue = 0.0;
            int recordlength = 0;
			double offsetValue = 0.0;
			double volScale = 0.0;
			
			
            // Uses the waveform that processSourceOneWaveform loaded into source one most
            // recently, so importadjust reads the waveform before calling this.
            volWfm = aWfmController.SourceOneWfm;

            // Raw samples are converted with value = raw * scale - offset. For example, raw 100 at
            // scale 0.01 with offset 0.5 gives 0.5.
            offsetValue = volWfm.VerticalOffset;
            volScale = volWfm.VerticalScale;

            try
            {
                // If the length lookup throws, the trace is written and recordlength stays 0. The
                // mean then divides by zero, which in double arithmetic gives NaN or infinity
                // rather than an exception.
                recordlength = waveformChunkingModuleInterface.getRecordLength(ChannelSource);
            }
            catch (System.Exception e)
            {
                SupportClass.WriteStackTrace(e, Console.Error);
            }
			
            double datum = volWfm.data[1] * volScale - offsetValue;
            double max = datum;
            double min = datum;
            double sum = datum;
            double scaledPoint;
            for (int i = 0; i < recordlength - 1; i++)
            {
                scaledPoint = volWfm.data[i] * volScale - offsetValue;
                if (scaledPoint < min)
                {
                    min = scaledPoint;
                }

                if (scaledPoint > max)
                {
                    max = scaledPoint;
                }
                sum += scaledPoint;
            }
            // The mean is the accumulated sum divided by the record length, and peak-to-peak is
            // the spread between the extremes found.
            importmeanvalue = sum / recordlength;
            importpkpkvalue = max- min;
        }


		
		/// <summary>
        ///  This method checks whether the scope is in a busy state.
		/// </summary>
		public virtual void  checkforbusy()
		{
			int cnt = 0;
			System.String result;
			
			do 
			{
                cnt++;
                try
                {
                    // Pauses 200 ms before each BUSY? poll. An interrupted sleep is reported as
                    // E110.
                    System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64)10000 * 200));
                }
                catch (System.Threading.ThreadInterruptedException ie)
                {
					throw new PWRException("E110"); 
                }
				// The loop ends only when the reply parses to 0. A non-numeric reply throws from
				// Int32.Parse.
				result = myDevice.getReplyForQuery("BUSY?");
			}
			while (System.Int32.Parse(result) != 0);
		}
		
		/// <summary>
        ///  This methods sets the default settings of the trigger.
		/// </summary>
		public virtual void  defaultSetup()
		{
			// Empty rather than null, so setupInit's ToUpper comparison works before any coupling
			// is read. Trigger mode starts as AUTO, which doRippleSetup sends.
			coupling = ("");
            triggerSource = channelSource;
			triggerMode = AUTOMODE;
		}
		

		/// <summary>
        ///  This method creates the setup for the ripple.
		/// </summary>
		public virtual void  doRippleSetup()
		{
            // A space is inserted before the mode, for example "TRIGGER:MAIN:MODE AUTO".
            myDevice.send("TRIGGER:MAIN:MODE " + triggerMode);
            // The main edge trigger uses channelSource, followed by a 2 s settle.
            anEdgeTriggerProxy.setSource(MAINTRIGGER, channelSource);
            timedelay(2000);
		}
		

		/// <summary>
        ///  Defines the execute method.
		/// </summary>
		public override void  execute()
		{
		}
		
		/// <summary>
        ///  This method forces the trigger.
		/// </summary>
		private void  forceTrigger()
		{
            bool checkPointModesBoolVal = false;
			
            System.String queryString;

            // Force commands are sent only when the queried mode equals NORMAL, ignoring case. In
            // any other mode the method returns without sending anything.
            queryString = myDevice.getReplyForQuery("TRIGGER:MAIN:MODE?"); 
            checkPointModesBoolVal = queryString.ToUpper().Equals(NORMODE.ToUpper());
            if (checkPointModesBoolVal)
			{

				timedelay(500);
				myDevice.send("TRIGGER FORCE");
                System.String cmd1 = "TRIGGER FORCE";
                System.String cmd2 = "TRIGger FORCe";
                myDevice.send(cmd1);
                myDevice.send(cmd2);
                System.String cmd3 = "TRIGger FORCe";

                myDevice.send(cmd3);
				timedelay(500);
				
			}
		}

        private double getProbefactor(System.String src)
        {
            double probefactor;
            // The query goes to the device returned by the registry, with the channel name as the
            // command prefix.
            System.String probegainstr = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.getGpibDevice().getReplyForQuery(src + ":PROBE:GAIN? ");
            probefactor = (System.Double.Parse(probegainstr, System.Globalization.CultureInfo.InvariantCulture));
            // Returns the reciprocal of the probe gain, so a gain of 0.1 gives 10. The reply is
            // parsed with invariant culture, and a gain of 0 yields infinity.
            return (1 / probefactor);  
        }
		
		/// <summary>
        ///  This method runs the import adjustment before importing.
		/// </summary>
		/// <param name="currentItem"></param>
        public override void preExecute(object currentItem)
		{
			// All the per-clock work is delegated to importadjust.
			importadjust(currentItem);
		}

		/// <summary> 
        /// Defines the pwrexecute method.
		/// </summary>
        public override void  pwrExecute()
		{
		}
		
		/// <summary>
        ///  Reinitalizes the pktopk and mean variable to 0.0
		/// </summary>
		private void  resetall()
		{
			
			importpkpkvalue = 0.0;
			importmeanvalue = 0.0;
        }
		
		/// <summary> 
        /// This method executes the autoset only on channels that were on.
		/// </summary>
        protected internal virtual void scopeAutoset()
        {
            // Only four names are listed, so the channel count from the application inputs must
            // not exceed 4, or indexing throws.
            System.String[] ch = new System.String[]{"Ch1", "Ch2", "Ch3", "Ch4"};
            bool[] chst = new bool[4];

            int chcount = PWR2App.Application.ApplicationInpts.getNOOFChannel();
            for (int i = 0; i < chcount; i++)
            {
                // A reply of "1" means the channel is displayed. Anything else is recorded as off.
                if ("1".Equals(aVertProxy.getSelectedStateForWaveform(ch[i])))
                    chst[i] = true;
                else
                    chst[i] = false;
            }

            for (int i = 0; i < chcount; i++)
            {
                if (chst[i])
                {
                    // Every channel that was on is switched off, so the optional autoset sees only
                    // ChannelSource.
                    aVertProxy.setSelectedStateForWaveform(ch[i], "OFF");
                }
            }
            // ChannelSource is switched on even if it was off, and it stays on after the restore
            // loop below.
            aVertProxy.setSelectedStateForWaveform(ChannelSource, "ON");
            checkforbusy();
            if (AutoSetReq)
            {

                autoset();
            }

            timedelay(1000);

            // Restores only the channels that were on before. Channels that were off stay off.
            for (int i = 0; i < chcount; i++)
            {
                if (chst[i])
                {
                    aVertProxy.setSelectedStateForWaveform(ch[i], "ON");
                }
            }
            // After the channels are restored, scopeRUNSTOPsetUP takes one sequence and then
            // leaves acquisition running continuously.
            scopeRUNSTOPsetUP();
        }
		
		/// <summary>
        /// This method sets up all acquisition requirements.
		/// </summary>
        private void  scopeRUNSTOPsetUP()
        {
            int previoustimeout;


            previoustimeout = myDevice.Timeout;
            // Swaps in a timeout of 16 while waiting. Every exit below, normal or E110, puts the
            // saved timeout back first.
            myDevice.Timeout = 16;
            System.String s = "";

            PWR2App.Application.CommonControl.commonAcquisition();
            // First a single sequence with a forced trigger, then a poll of *OPC? every 200 ms
            // until it completes.
            anAcqProxy.StopCondition = ("SEQUENCE");
            anAcqProxy.AcquisitionState = ("ON");
            forceTrigger();

            try
            {
                PWR2App.Application.CommonControl.waitOnbusy();
            }
            catch (Exception e)
            {
                myDevice.Timeout = previoustimeout;
                throw new PWRException("E110");
            }
            do
            {
                try
                {
                    System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64)10000 * 200));
                }
                catch (System.Threading.ThreadInterruptedException ie)
                {
                    myDevice.Timeout = previoustimeout;
                }
                try
                {
                    s = myDevice.getReplyForQuery("*OPC?");
                }
                catch (System.Exception e)
                {
                    myDevice.Timeout = previoustimeout;
                    throw new PWRException("E110");
                }
            }
            while (int.Parse(s) == 0);

            // Switches to continuous RUNSTOP acquisition and polls *OPC? again, so the method
            // returns only after the instrument reports completion.
            anAcqProxy.StopCondition = ("RUNSTOP");
            anAcqProxy.AcquisitionState = ("ON");

            do
            {
                try
                {
                    System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64)10000 * 200));
                }
                catch (System.Threading.ThreadInterruptedException ie)
                {
                    myDevice.Timeout = previoustimeout;
                }
                try
                {
                    s = myDevice.getReplyForQuery("*OPC?");
                }
                catch (System.Exception e)
                {
                    myDevice.Timeout = previoustimeout;
                    throw new PWRException("E110");
                }
            }
            while (System.Int32.Parse(s) == 0);
            myDevice.Timeout = previoustimeout;
        }

		/// <summary>
        ///  This method sets up the qunatity's (source1 and source2 for math) and the acquisition required for 
        ///  the Ripple setup.
		/// </summary>
		public override void  setupInit()
		{
			// Starts a continuous run before the record length is read.
			anAcqProxy.StopCondition = ("RUNSTOP");
			anAcqProxy.AcquisitionState = ("RUN");
			
			WaveformChunkingModuleInterface waveformChunkingModuleInterface = PWR2App.Application.WfmChunkModule;
			// Stores the chunking module's record length so importadjust can apply it later. A
			// length above the instrument maximum is rejected with E104.
			int newrecordlen=waveformChunkingModuleInterface.getRecordLength(ChannelSource);
            ActualrecordLength = newrecordlen;

			if ((newrecordlen) > PWR2App.Application.ApplicationInpts.getMaxRecordlength())
			{
				throw new PWRException("E104");
			}
			PWR2App.Application.CommonControl.commonAcquisition();

            // With AC coupling, a non-zero channel offset is set to 0, with busy checks before and
            // after the change.
            if (coupling.ToUpper().Equals(AC.ToUpper()))
            {
                if (aVertProxy.getOffsetForChannel(ChannelSource) != 0)
                {
                    checkforbusy();
                    aVertProxy.setOffsetForChannel(ChannelSource, 0);
                    checkforbusy();
                }
            }
            
			// Autoset and the 3 s settle come before the ripple setup, so the trigger is
			// configured on the autoset result.
			scopeAutoset();
			timedelay(3000);
			checkforbusy();
			
			PWR2App.Application.CommonControl.commonAcquisition();
			doRippleSetup();
            checkforbusy();

            // The same unchunked import configuration as the core-saturation setup, applied to
            // ChannelSource.
            waveformChunkingModuleInterface.ChunkingRequired = false;
            waveformChunkingModuleInterface.setImportRequired(true);
            waveformChunkingModuleInterface.CursorGatingRequired = false;
            waveformChunkingModuleInterface.performChunkingOperation(ChannelSource);
		}

        private void timedelay(int delay)
        {
            try
            {
                // The delay is in milliseconds, converted at 10000 ticks per ms. An interrupt ends
                // the wait early without an error.
                System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64)10000 * delay));
            }
            catch (System.Threading.ThreadInterruptedException e)
            {
            }
        }
		
		/// <summary>
        /// Defines the triggersetup method.
		/// </summary>
		public override void  triggerSetup()
		{
		}

        /// <summary>
        /// Method to check whether the source channel is of 50Ohms impedance.
        /// </summary>
        /// <param name="Source">contains the name of the source channel.</param>
        /// <returns>boolean value depending on the result of the comparison.</returns>
        public virtual bool ischannelfiftyOhms(System.String Source)
        {
            // This comparison is case-sensitive, unlike the upper-cased comparison in
            // importvalidatescale.
            return aVertProxy.getImpedanceForChannel(Source).Equals(FIFTYOHM);
        }
		
		/// <summary>
        ///  This method validates if the scale entered is ok. If not, then it corrects it.
		/// 
        ///  Adjusts in coinjunction with the probe setting attenuation.
        /// 
		/// This method does validate using the impedance but not the current source.
		/// 
		/// </summary>
		/// <param name="src">sets source channel</param>
		/// <param name="offsetValue">sets the present offsetValue</param>
		/// <param name="verticalScale">sets the present verticalScale</param>
		/// <param name="division">sets the present division</param>
		/// <param name="currentVerticalScale">sets the currentVerticalScale</param>
		/// <returns>double value sets newScale </returns>
		private double  importvalidatescale(System.String src, double offsetValue, double verticalScale, double division, double currentVerticalScale)
		{
			double newScale = 0.0;
			double factor = 0.0;
			double verticalOffset = 0.0;
			double realvs = 0.0;
			double newZScale = currentVerticalScale;
			bool zfact = false;
			System.String impedance;
			double inc = 0.0;
			double maxval = 0.0;
			bool choice = false;
			
			// The offset argument is the measured mean. Only its magnitude is used, so +5 and -5
			// give the same result.
			double ov = System.Math.Abs(offsetValue);
			
			newScale = verticalScale;
			newZScale = currentVerticalScale;
			
            // The factor is the external attenuation times the probe reciprocal. The scale and
            // offset are divided by it to get real values and multiplied back on return.
            factor = aVertProxy.getProbefuncExtattenForChannel(src) * getProbefactor(src); 
            
			realvs = newScale / factor;
			verticalOffset = ov / factor;
			
			impedance = aVertProxy.getImpedanceForChannel(src);
			// A fifty-ohm channel accepts a real scale up to 1.0, and a one-megohm channel accepts
			// one up to 10.0.
			if (impedance.ToUpper().Equals(FIFTYOHM.ToUpper()) && realvs <= V1_OFFSET)
			{
				zfact = true;
			}
			if (impedance.ToUpper().Equals(ONEMHOM.ToUpper()) && realvs <= V3_SCALE)
			{
				zfact = true;
			}

            // The offset band picks the minimum scale: 0.001 below 1.0, 0.101 from 1.0 to 10.0 and
            // 1.01 from 10.0 to 100.0, with the boundaries excluded.
            if (verticalOffset > 0.0 && verticalOffset < V1_OFFSET)
            {
                inc = (0.001);
            }

			if (verticalOffset > V1_OFFSET && verticalOffset < V3_SCALE)
			{
				inc = (0.101);
			}
			if (verticalOffset > V3_SCALE && verticalOffset < V3_OFFSET)
			{
				inc = (1.01);
			}
			// The real scale band picks the offset limit: up to 0.1 allows 1.0, up to 1.0 allows
			// 10.0 and up to 10.0 allows 100.0. Outside these bands the limit stays 0.
			if (realvs > 0.0 && realvs <= V1_SCALE)
			{
				maxval = V1_OFFSET;
			}
			if (realvs > V1_SCALE & realvs <= 1.0)
			{
				maxval = V3_SCALE;
			}
			if (realvs > 1.0 & realvs <= 10.0)
			{
                maxval = V3_OFFSET;
			}
			
			if (verticalOffset <= maxval)
			{
				choice = true;
			}
			else
				choice = false;
			// Example with factor 1, FIFTY, scale 0.05 and offset 0.5: zfact is true, maxval is
			// 1.0 and 0.5 ≤ 1.0, so 0.05 is returned unchanged.
			if (zfact && choice)
			{
				return realvs * factor;
			}
			
            // Keeps the proposed scale when the offset lies within realvs * division of the limit.
            // For example, offset 1.2, limit 1.0, scale 0.1 and 4 divisions give |0.2| ≤ 0.4.
            if (System.Math.Abs(verticalOffset - maxval) <= realvs * division)
            {
                return realvs * factor;
            }
            else if (zfact && (!choice))
            {
                // Example with MEG, scale 0.05, offset 5 and 4 divisions: maxval is 1.0, |5 - 1| =
                // 4 > 0.2, so it returns max(0.101, 0.05) = 0.101 times the factor. Otherwise the
                // old scale is kept.
                return (inc < realvs ? realvs : inc) * factor;
            }
            else
                return newZScale;
        }
		
		/// <summary>
        /// Initializes the algorithm.
		/// </summary>
        public virtual void initialize()
        {
        }

        private bool isImportOffset(string src)
        {
            // Always false, so adjustimportscaleoffset keeps the full peak-to-peak value.
            return false;
        }


    }
	#endregion
	#endregion
}
