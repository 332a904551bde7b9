/*
 * Keeps the switching-ripple settings (coupling, bandwidth limit, acquisition mode, switching
 * frequency) as UI strings. Each string setter maps a recognized string to an instrument value
 * plus a short remote token, raises a PWRPropertyChangedEventArgs and forwards old and new tokens
 * through sendRGPIBCommand. Text-stream and XML save/recall use one fixed key order and route
 * recalled values back through the setters, so loading announces each change. Remote writes arrive
 * in propertyChange, which turns tokens into UI strings. setupInit and preExecute drive the scope
 * through the acquisition and vertical proxies, and resultsReady publishes the peak-to-peak
 * result.
 */
using System;
using System.Collections;
using System.Text;
using System.Threading;
using Zalrotor.Scope.Applications.AILClassLibrary;
using SaveRecallDispatcher = beltara.util.SaveRecallDispatcher;
using beltara.tds.proxies;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.Util;
using beltara.dso.meas;
using beltara.util;
using Zalrotor.Scope.Applications.PWR.interfaces.results;

namespace Zalrotor.Scope.Applications.PWR.meas{
	
	/// <summary>
	/// The RippleAlgorithm class provides the algorithm for the ripple meausrements
	/// and gurus in the pwr2 appication.
	/// </summary>
	public class RippleAlgorithm:AbstractRippleAlgorithm, RippleConfigInterface, AbstractRippleConfigInterface, PropertySupport, RippleResultsInterface, SaveRecallObject, Programmable, ISaveRecall{
		/// <summary>
		/// The getter returns the stored UI string. The setter matches the value case-insensitively
		/// against three UI constants; for example "sample" in any case selects ACQMODESAMPLE and
		/// token "Sample". An unmatched string is still stored and announced, but acqMode and
		/// rgpibAcqMode keep their previous values, so the remote call gets identical old and new
		/// tokens. A null value throws at ToUpper unless the stored string is also null.
		/// </summary>
		virtual public string RippleAcquisitionMode
		{
			get
			{
				return UI_Acquistion_Type;
			}
			
			set
			{
				// This is an ordinal comparison, so "sample" replacing "Sample" counts as a change
				// and re-fires both notifications, even though both map to the same mode.
				if (UI_Acquistion_Type != value)
				{
					// Captured before the branches overwrite rgpibAcqMode, so the remote call can
					// report the token that was in effect.
					string oldRGPIBAcqMode = rgpibAcqMode;
					if (value.ToUpper().Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_ACQUISATION_MODE_HIGH_RESOLUTION.ToUpper()))
					{
						acqMode = Zalrotor.Scope.Applications.PWR.interfaces.config.AbstractRippleConfigInterface_Fields.ACQMODEHIRES;
						rgpibAcqMode = "High";
					}
					else if (value.ToUpper().Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_ACQUISATION_MODE_PEAK_TO_PEAK.ToUpper()))
					{
						acqMode = Zalrotor.Scope.Applications.PWR.interfaces.config.AbstractRippleConfigInterface_Fields.ACQMODEPKPK;
						rgpibAcqMode = "Pk-Pk";
					}
					else if (value.ToUpper().Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_ACQUISATION_MODE_SAMPLE.ToUpper()))
					{
						acqMode = Zalrotor.Scope.Applications.PWR.interfaces.config.AbstractRippleConfigInterface_Fields.ACQMODESAMPLE;
						rgpibAcqMode = "Sample";
					}

					// The UI string is stored only after mapping. The change event carries UI
					// strings, while the remote call below carries tokens.
					String old = UI_Acquistion_Type;
					UI_Acquistion_Type = value;
					
					//fire the property change
					PWRPropertyChangedEventArgs pce = new PWRPropertyChangedEventArgs(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.RIPPLE_ACQUISATION_MODE, old, value);
					OnPropertyChange(pce);
					// The remote side is sent the short tokens (old and new) held in rgpibAcqMode.
					sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_ACQUISATION_MODE, oldRGPIBAcqMode, rgpibAcqMode);
				}
			}
			
		}

		/// <summary>
		/// Empty override: calling it changes no state and triggers no scope activity.
		/// </summary>
		public override void  pwrExecute()
		{
		}

		/// <summary>
		/// Follows the same pattern as RippleAcquisitionMode, with four recognized constants mapped
		/// to bandWidthLimit and to the tokens "20", "Full", "150" and "250".
		/// RIPPLE_BANDWIDTH_100MHZ, which propertyChange can assign, matches none of these
		/// branches. It is stored and announced, while bandWidthLimit and rgpibBandWidth keep their
		/// old values.
		/// </summary>
		virtual public string RippleBandWidthLimit
		{
			get
			{
				return UI_Bandwidth_limit;
			}
			
			set
			{
				if (UI_Bandwidth_limit != value)
				{
					// Saved before the branches so the remote call below reports the previous
					// token.
					string oldRGPIBBandWidth = rgpibBandWidth;
					if (value.ToUpper().Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_20MHZ.ToUpper()))
					{
						bandWidthLimit = Zalrotor.Scope.Applications.PWR.interfaces.config.AbstractRippleConfigInterface_Fields.BWL20MHZ;
						rgpibBandWidth = "20";
					}
					else if (value.ToUpper().Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_FULL.ToUpper()))
					{
						bandWidthLimit = Zalrotor.Scope.Applications.PWR.interfaces.config.AbstractRippleConfigInterface_Fields.BWLFULL;
						rgpibBandWidth = "Full";
					}
					else if (value.ToUpper().Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_150MHZ.ToUpper()))
					{
						bandWidthLimit = Zalrotor.Scope.Applications.PWR.interfaces.config.AbstractRippleConfigInterface_Fields.BWL150MHZ;
						rgpibBandWidth = "150";
					}
					else if (value.ToUpper().Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_250MHZ.ToUpper()))
					{
						bandWidthLimit = Zalrotor.Scope.Applications.PWR.interfaces.config.AbstractRippleConfigInterface_Fields.BWL250MHZ;
						rgpibBandWidth = "250";
					}

					String old = UI_Bandwidth_limit;
					UI_Bandwidth_limit = value;
					
					//fire the property change
					PWRPropertyChangedEventArgs pce = new PWRPropertyChangedEventArgs(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.RIPPLE_BANDWIDTH, old, value);
					OnPropertyChange(pce);
					sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_BANDWIDTH, oldRGPIBBandWidth, rgpibBandWidth);
				}
			}
			
		}
		/// <summary>
		/// Here the remote token is the same AbstractRippleConfigInterface_Fields constant that is
		/// assigned to coupling, so the instrument value and the token stay identical. Only the DC
		/// and AC UI constants are recognized; any other string leaves both unchanged but is still
		/// stored and announced.
		/// </summary>
		virtual public string RippleCoupling
		{
			get
			{
				return UI_Ripple_ccoupling;
			}
			
			set
			{
				if (UI_Ripple_ccoupling != value)
				{
					string oldRGPIBCoupling = rgpibCoupling;
					if (value.ToUpper().Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_DC_COUPLING.ToUpper()))
					{
						coupling = Zalrotor.Scope.Applications.PWR.interfaces.config.AbstractRippleConfigInterface_Fields.DC;
						rgpibCoupling = Zalrotor.Scope.Applications.PWR.interfaces.config.AbstractRippleConfigInterface_Fields.DC;
					}
					if (value.ToUpper().Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_AC_COUPLING.ToUpper()))
					{
						coupling = Zalrotor.Scope.Applications.PWR.interfaces.config.AbstractRippleConfigInterface_Fields.AC;
						rgpibCoupling = Zalrotor.Scope.Applications.PWR.interfaces.config.AbstractRippleConfigInterface_Fields.AC;
					}

					String old = UI_Ripple_ccoupling;
					UI_Ripple_ccoupling = value;
					
					//fire the property change
					PWRPropertyChangedEventArgs pce = new PWRPropertyChangedEventArgs(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.RIPPLE_COUPLING_TYPE, old, value);
					OnPropertyChange(pce);
					sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_COUPLING_TYPE, oldRGPIBCoupling, rgpibCoupling);
				}
			}
			
		}

		/// <seealso cref="beltara.util.SaveRecallObject.saveToStream"/>
		public  virtual void  saveToStream(System.IO.BinaryWriter aStream)
		{
            // Builds an INI-style block: a section header, four key=value lines each ending in
            // CRLF, then one extra CRLF as a blank separator. recallFromReader reads the values
            // back in exactly this order (coupling, bandwidth, frequency, acquisition mode) and
            // then consumes the blank line. Reordering or adding keys therefore requires changing
            // both methods.
            StringBuilder result = new StringBuilder();
			
			//section name
			result.Append("[Ripple-Switching]").Append(Constants_Fields.CRLF);
			
			//coupling
			result.Append("Coupling Type=").Append(RippleCoupling).Append(Constants_Fields.CRLF);
			
			//bandwidth
			result.Append("Bandwidth Frequency=").Append(RippleBandWidthLimit).Append(Constants_Fields.CRLF);
			
			//custom freq
			result.Append("Switching Frequency=").Append(getRippleCustomFrequencyValue()).Append(Constants_Fields.CRLF);
			
			//acq mode
			result.Append("Acquisition Mode Type=").Append(RippleAcquisitionMode).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
			
			// Write failures are logged, not rethrown, so the caller sees no error.
			try
			{
				// The save dispatcher's writer puts the text in the file as plain lines.
				aStream.Write(result.ToString());
			}
			catch (System.IO.IOException)
			{
				System.Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine(this.GetType().FullName + ".propertyChange:");
				handleException(e);
			}
		}

		/// <summary>
		/// Reads one line and continues only if that line contains the section header somewhere in
		/// it. Otherwise it returns with that one line consumed and no setting changed; this
		/// includes end of stream (null) and a failed read (treated as ""). Each value then goes
		/// through its setter, so recall fires the same events and remote commands as a UI edit.
		/// </summary>
		public  virtual void  recallFromReader(System.IO.StreamReader aReader)
		{
			Pwr2SaveRecallDispatcher pDispatcher = PWR2App.Application.SaveRecallDispatcher;
			string s1;
            int recString;
			
			try
			{
				s1 = aReader.ReadLine();
			}
            catch (System.IO.IOException)
            {
				s1 = "";
			}
			
			// Example: "[Ripple-Switching]" gives 0 and proceeds; null or "" gives -1 and returns.
			recString = (null == s1) ? -1 : s1.IndexOf("[Ripple-Switching]");
			
			if (- 1 == recString)
				return ;
			
			// An "invalid" result from the dispatcher is replaced by the default, so a bad
			// coupling line recalls as DEFAULT_RIPPLE_COUPLING instead of failing.
			s1 = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
			if (s1.Equals("invalid"))
			{
				s1 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_RIPPLE_COUPLING;
			}
			RippleCoupling = s1;
			
			s1 = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
			if (s1.Equals("invalid"))
			{
				s1 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_RIPPLE_BANDWIDTH;
			}
			RippleBandWidthLimit = s1;

			// The frequency has no "invalid" substitution; whatever double the dispatcher returns
			// is applied as is.
			double d = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
			
			setRippleCustomFrequencyValue(d);
			
			s1 = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
			if (s1.Equals("invalid"))
			{
				s1 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_RIPPLE_ACQUISATION_MODE;
			}
			
			RippleAcquisitionMode = s1;
			
			try
			{
				// Consumes the blank separator line that saveToStream and defaultSettingString
				// append after the acquisition mode.
				aReader.ReadLine();
			}
			catch (System.IO.IOException e)
			{
				SupportClass.WriteStackTrace(e, System.Console.Error);
			}
			catch (System.Exception e)
			{
				handleException(e);
			}
		}
		
		/// <summary>
		/// Announces new results with a RIPPLE_RESULTS event that carries no values. It then sends
		/// the peak-to-peak reading to the remote side as the engineering-formatted string with "V"
		/// appended, with a null old value. RipplePKTPKResultvalue must be non-null here, or the
		/// getEnggValue call throws.
		/// </summary>
		public override void  resultsReady()
		{
			
			PWRPropertyChangedEventArgs pce = new PWRPropertyChangedEventArgs(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.RIPPLE_RESULTS);
			OnPropertyChange(pce);
			sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_PK_PK, null, getRipplePKTPKResultvalue().getEnggValue() + "V");
		}

		/// <summary>
		/// Captured once at construction; all three sendRGPIBCommand overloads dispatch through it.
		/// </summary>
		private Zalrotor.Scope.Applications.Util.AILRemoteVariableDispatcher remoteDispatcher = Zalrotor.Scope.Applications.Util.AILRemoteVariableDispatcher.RemoteDispatcher;
		/// <summary>
		/// Remote tokens that mirror the current settings. Their initial values equal what
		/// intializeRGPIBCommands announces, so the first setter call reports them as the old
		/// token.
		/// </summary>
		private System.String rgpibBandWidth = "20";
		private System.String rgpibCoupling = "AC";
		private System.String rgpibFreq = "50";
		private System.String rgpibAcqMode = "High";
		/// <summary>
		/// Public UI strings returned by the getters. Writing them directly, as defaultUISetup
		/// does, skips the mapping, the change event and the remote command.
		/// </summary>
		public string UI_Ripple_ccoupling;
		public string UI_Bandwidth_limit;
		public string UI_Acquistion_Type;
        /// <summary>
        /// Set in InitBlock from PWR2App.Application; aInput supplies the voltage source used by
        /// setupInit and preExecute.
        /// </summary>
        internal PWR2App app;
		internal CommonInputsConfigInterface aInput;
		private VerticalSystemProxy m_verticalProxy;
		private AcquisitionSystemProxy m_acquProxy;
		/// <summary>
		/// Backing value for the switching frequency. It is changed by
		/// setRippleCustomFrequencyValue or directly by defaultUISetup, and setupInit passes it to
		/// setinputfrequencyforTimebase.
		/// </summary>
		private double switchingFrequency;
		
		/// <summary>
		/// True only when the common config source type equals SOURCE_TYPE_LIVE. It reads the
		/// controller afresh on each call instead of using the aInput captured at construction.
		/// </summary>
		override public bool FreeRun
		{
			get
			{
				if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE))
				{
					return true;
				}
				else
					return false;
			}
			
		}
		
		override public string Name
		{
			get
			{
				return Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.SWITCHING_RIPPLE;
			}
			
		}
		/// <summary>
		/// Returns the inherited rippleresultvalue field; nothing in this class writes it.
		/// </summary>
		override public string RippleResult
		{
			get
			{
				return rippleresultvalue;
			}
		}

		/// <summary>
		/// Order matters. InitBlock needs PWR2App.Application and fills the proxies and input
		/// config used later. Remote registration and the initial tokens come next. defaultUISetup
		/// runs last and writes fields directly, so construction raises no PWR property-change
		/// events for the defaults.
		/// </summary>
		public RippleAlgorithm(beltara.dso.meas.AbstractMeasurement aParent):base(aParent)
		{
			InitBlock();
			// Remote control is registered only when the "beltaraProgrammable" property exists.
			// Otherwise no initial remote values are sent.
			if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
			{
				RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
				intializeRGPIBCommands();
			}
			defaultUISetup();
		}
		
        /// <summary>
        /// Caches the application, its common inputs config and the acquisition and vertical system
        /// proxies; setupInit, preExecute and finalize use these without null checks.
        /// </summary>
        private void InitBlock()
        {
	        app = PWR2App.Application;
			aInput = app.DataController.CommonInputsConfigInterface;
			m_acquProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			m_verticalProxy = VerticalSystemProxy.GetVerticalSystemProxy();
        }

		
		
		/// <summary>
		/// Produces a block in the saveToStream layout filled with defaults, so recallFromReader
		/// can parse it like a saved one.
		/// </summary>
		public  virtual string defaultSettingString()
		{
			StringBuilder result = new StringBuilder();
			result.Append("[Ripple-Switching]").Append(Constants_Fields.CRLF);
			result.Append("Coupling Type=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_RIPPLE_COUPLING).Append(Constants_Fields.CRLF);
			result.Append("Bandwidth Frequency=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_RIPPLE_BANDWIDTH).Append(Constants_Fields.CRLF);
			result.Append("Switching Frequency=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_RIPPLE_CUSTOM_FREQUENCY_VALUE).Append(Constants_Fields.CRLF);
			result.Append("Acquisition Mode Type=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_RIPPLE_ACQUISATION_MODE).Append(Constants_Fields.CRLF).
                Append(Constants_Fields.CRLF);
			return result.ToString();
		}
		
		/// <summary>
		/// Resets the UI strings and the switching frequency by direct assignment. No events or
		/// remote commands are sent, and the mapped acqMode, bandWidthLimit, coupling and tokens
		/// keep their current values.
		/// </summary>
		public virtual void  defaultUISetup()
		{
			Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface aCommonInputConfig = PWR2App.Application.DataController.CommonInputsConfigInterface;
			
			UI_Acquistion_Type = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_ACQUISATION_MODE_HIGH_RESOLUTION;
			UI_Bandwidth_limit = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_20MHZ;
			UI_Ripple_ccoupling = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_AC_COUPLING;
			switchingFrequency = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_RIPPLE_CUSTOM_FREQUENCY_VALUE;
			
		}

		public override double getRippleCustomFrequencyValue()
		{
			return switchingFrequency;
		}
		

		public virtual ResultRecord getRipplePKTPKResultvalue()
		{
			return this.RipplePKTPKResultvalue;
		}

		/// <summary>
		/// Writes the four current values under a new "Ripple-Switching" XML section, in the same
		/// key order as the text format, and ignores each SetValue result. The frequency is written
		/// with double.ToString in the current culture, which is the same culture Double.Parse uses
		/// in LoadProperties.
		/// </summary>
		public void SetProperties(System.Xml.XmlDocument srXmlDocument)
		{
		    System.Xml.XmlElement section = SaveRecallXmlUtility.CreateSection(srXmlDocument, "Ripple-Switching");
		    //return if section is already exists or not created
		    if (section == null) return;

			//coupling
            bool returnValue = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Coupling Type", RippleCoupling.ToString());
			
			returnValue = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Bandwidth Frequency", RippleBandWidthLimit.ToString());
			
			//custom freq
			returnValue = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Switching Frequency", getRippleCustomFrequencyValue().ToString());
			
			//acq mode
			returnValue = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Acquisition Mode Type", RippleAcquisitionMode.ToString());
		}

		/// <summary>
		/// Works like SetProperties but writes the DefaultValues_Fields constants, so a document
		/// can be seeded with defaults without reading or changing this object.
		/// </summary>
		public void SetDefaultProperties(System.Xml.XmlDocument srXmlDocument)
		{
            System.Xml.XmlElement section = SaveRecallXmlUtility.CreateSection(srXmlDocument, "Ripple-Switching");

		    //return if section is already exists or not created
            if (section == null) return;

			//coupling
            bool returnValue = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Coupling Type", Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_RIPPLE_COUPLING.ToString());
			
			returnValue = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Bandwidth Frequency", Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_RIPPLE_BANDWIDTH.ToString());
			
			//custom freq
			returnValue = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Switching Frequency", Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_RIPPLE_CUSTOM_FREQUENCY_VALUE.ToString());
			
			//acq mode
			returnValue = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Acquisition Mode Type", Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_RIPPLE_ACQUISATION_MODE.ToString());
		}

		/// <summary>
		/// Applies each value through its setter, so only changed values fire events and remote
		/// commands. There is no "invalid" fallback here. A frequency string that Double.Parse
		/// cannot read throws after coupling and bandwidth are applied but before the acquisition
		/// mode is.
		/// </summary>
		public void LoadProperties(System.Xml.XmlDocument srXmlDocument)
		{
		    System.Xml.XmlElement section = SaveRecallXmlUtility.GetSection(srXmlDocument, "Ripple-Switching");
    
            //return if section is no found
            if (section == null) return;
    
            //coupling
            String unparsedValue = SaveRecallXmlUtility.GetValue(section, "Coupling Type");
            RippleCoupling = unparsedValue;

            unparsedValue = SaveRecallXmlUtility.GetValue(section, "Bandwidth Frequency");
            RippleBandWidthLimit = unparsedValue;

            //custom freq
            unparsedValue = SaveRecallXmlUtility.GetValue(section, "Switching Frequency");
            setRippleCustomFrequencyValue(Double.Parse(unparsedValue));

            //acq mode
            unparsedValue = SaveRecallXmlUtility.GetValue(section, "Acquisition Mode Type");
            RippleAcquisitionMode = unparsedValue;
		}
		
		/// <summary>
		/// An exact double comparison decides whether anything happens. For example, 50 to 100 sets
		/// rgpibFreq to "100", fires the event with old 50 and new 100, and sends "50" and "100"
		/// through the double overload. Setting the current value again does nothing, but NaN never
		/// equals itself, so repeatedly setting NaN fires every time.
		/// </summary>
		public virtual void  setRippleCustomFrequencyValue(double newcustomFrequencyValue)
		{
			
			double old = switchingFrequency;
			if (old != newcustomFrequencyValue)
			{
				string oldRGPIBFreq = rgpibFreq;
				rgpibFreq = newcustomFrequencyValue.ToString();
				switchingFrequency = newcustomFrequencyValue;
				
				//fire the property change
				PWRPropertyChangedEventArgs pce = new PWRPropertyChangedEventArgs(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.RIPPLE_CUSTOM_FREQUENCY_VALUE, old, newcustomFrequencyValue);
				OnPropertyChange(pce);
				sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_FREQUENCY_TYPE, old, newcustomFrequencyValue);
			}
		}
		
		/// <summary>
		/// Starts the scope running in RUNSTOP, turns gating off and asks the common setup for a
		/// voltage source only, then takes that source as ChannelSource. After the record-length
		/// check it acquires, clears any channel offset and acquires again. It then runs the ripple
		/// setup, sets the timebase from the switching frequency, and imports the waveform with
		/// chunking and cursor gating off.
		/// </summary>
		public override void  setupInit()
		{
			m_acquProxy.StopCondition = "RUNSTOP";
			m_acquProxy.AcquisitionState = "RUN";
			WaveformChunkingModuleInterface aChunker = PWR2App.Application.WfmChunkModule;
			PWR2App.Application.CommonConfigController.scopeGatingOff();
			PWR2App.Application.CommonConfigController.setSourceCommonConfigReq(true);
			PWR2App.Application.CommonConfigController.CurrentSourceReq = false;
			PWR2App.Application.CommonConfigController.VoltageSourceReq = true;
			PWR2App.Application.CommonConfigController.performSetup();
			ChannelSource = aInput.CommonConfigVoltageSource;
			int recordLength = aChunker.getRecordLength(ChannelSource);
			ActualrecordLength = recordLength;
			// Example: a record length of 10M against a maximum of 5M throws PWRException "E104"
			// before any acquisition; a length equal to the maximum is allowed.
			if (recordLength > PWR2App.Application.ApplicationInpts.getMaxRecordlength())
			{
				throw new PWRException("E104");
			}

			PWR2App.Application.CommonControl.commonAcquisition();
			
			if (coupling.ToUpper().Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.AbstractRippleConfigInterface_Fields.AC.ToUpper()))
			{
			}
			// The offset is forced to 0.0 only when it differs, followed by checkforbusy, so the
			// second commonAcquisition below runs with the zeroed offset.
			if (m_verticalProxy.getOffsetForChannel(ChannelSource) != 0.0)
			{
				m_verticalProxy.setOffsetForChannel(ChannelSource, 0.0);
				checkforbusy();
			}
			
			PWR2App.Application.CommonControl.commonAcquisition();
			
			
			doRippleSetup();
			
			setinputfrequencyforTimebase(getRippleCustomFrequencyValue());
			checkforbusy();
			
			// Set before the call below so the operation on ChannelSource runs with chunking and
			// cursor gating off and import on.
			aChunker.ChunkingRequired = false;
			aChunker.setImportRequired(true);
			aChunker.CursorGatingRequired = false;
			
			aChunker.performChunkingOperation(ChannelSource);
		}

		/// <summary>
		/// The delay is in milliseconds: a TimeSpan tick is 100 ns, so 10000 ticks is 1 ms and
		/// preExecute's 3000 sleeps 3 s. The product is computed in Int64, so any int fits. A delay
		/// of -1 means an infinite wait, and other negative values make Thread.Sleep throw
		/// ArgumentOutOfRangeException. An interrupt ends the sleep early and is swallowed.
		/// </summary>
		public override void  timedelay(int delay)
		{
				try
				{
					Thread.Sleep(new System.TimeSpan((System.Int64) 10000 * delay));
				}
                catch (System.Threading.ThreadInterruptedException )
                {
                }
		}

		/// <summary>
		/// Logs to standard output only; callers continue after it returns.
		/// </summary>
		private void  handleException(System.Exception exception)
		{
            SupportClass.WriteStackTrace(exception, Console.Out);
		}

		/// <summary>
		/// An ordinary public method, not a C# finalizer, so it runs only when called. It sets
		/// ChannelSource to DC coupling and full bandwidth, and the acquisition to SAMPLE mode.
		/// </summary>
		public  void  finalize()
		{
			m_verticalProxy.setCouplingForChannel(ChannelSource, Zalrotor.Scope.Applications.PWR.interfaces.config.AbstractRippleConfigInterface_Fields.DC);
			m_verticalProxy.setBandwidthForChannel(ChannelSource, Zalrotor.Scope.Applications.PWR.interfaces.config.AbstractRippleConfigInterface_Fields.BWLFULL);
			m_acquProxy.AcquisitionMode = "SAMPLE";
		}

		/// <summary>
		/// Lists the five remote names this object exposes, in a synchronized ArrayList with room
		/// for ten. propertyChange acts on four of them; a write to the pk-pk name matches no
		/// branch and is ignored.
		/// </summary>
		public override ArrayList submitPropertyNames()
		{
			ArrayList names = ArrayList.Synchronized(new ArrayList(10));
			names.Add(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_COUPLING_TYPE);
			names.Add(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_BANDWIDTH);
			names.Add(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_FREQUENCY_TYPE);
			names.Add(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_ACQUISATION_MODE);
			names.Add(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_PK_PK);
			return names;
		}

		/// <summary>Method is a PropertyListener </summary>
		override public void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
			// Handles remote writes. Tokens are matched case-sensitively, unlike the UI setters. A
			// recognized token becomes the UI constant and is applied through the setter, which
			// also sends the remote command when the value changes. An unrecognized token fires a
			// change with an empty new value for that name. Every exception, including a failed
			// cast or parse, is logged and swallowed.
			try
			{
				// A null event is ignored, and so is a null NewValue in any branch below.
				if (null == anEvt)
					return ;
				
				//get the remote variable name
				System.String remVarName = anEvt.PropertyName;
				System.Object newValue;
				
				if (remVarName.Equals(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_COUPLING_TYPE))
				{
					//verify the new value
					newValue = anEvt.NewValue;
					if (null != newValue)
					{
						if ("AC".Equals((System.String) newValue))
							RippleCoupling = RippleConfigInterface_Fields.RIPPLE_AC_COUPLING;
						else if ("DC".Equals((System.String) newValue))
							RippleCoupling = RippleConfigInterface_Fields.RIPPLE_DC_COUPLING;
						else
							firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_COUPLING_TYPE, null, "");
					}
				}
				else if (remVarName.Equals(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_BANDWIDTH))
				{
					// Model-specific tokens are accepted only on their model. For example, "250"
					// selects RIPPLE_BANDWIDTH_250MHZ on TDS_7000 but matches nothing in this
					// first chain on TDS_5000. "20" and "Full" are accepted on every model by the
					// chain below.
					System.String SCOPEModel = PWR2App.Application.ApplicationInpts.getSCOPEModel();
					//verify the new value
					newValue = anEvt.NewValue;
					if (null != newValue)
					{
						
						//first check whether the bandwidth is correct for the model
						if (SCOPEModel.Equals(ApplicationInputsInterface_Fields.TDS_5000))
						{
							if ("150".Equals((System.String) newValue))
								RippleBandWidthLimit = RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_150MHZ;
						}
						else if (SCOPEModel.Equals(ApplicationInputsInterface_Fields.TDS_7000))
						{
							if ("250".Equals((System.String) newValue))
								RippleBandWidthLimit = RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_250MHZ;
						}
						else if (SCOPEModel.Equals(ApplicationInputsInterface_Fields.CSA_7000) || SCOPEModel.Equals(ApplicationInputsInterface_Fields.TDS_6000) || SCOPEModel.Equals(ApplicationInputsInterface_Fields.TDS_7000_BUFFY))
						{
							if ("100".Equals((System.String) newValue))
								RippleBandWidthLimit = RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_100MHZ;
						}
						
						
						if ("20".Equals((System.String) newValue))
							RippleBandWidthLimit = RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_20MHZ;
						else if ("Full".Equals((System.String) newValue))
							RippleBandWidthLimit = RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_FULL;
						else
							firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_BANDWIDTH, null, "");
					}
				}
				else if (remVarName.Equals(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_FREQUENCY_TYPE))
				{
					//verify the new value
					newValue = anEvt.NewValue;
					if (null != newValue)
					{
						// Parsed with the current culture; text that is not a number throws and
						// ends in the catch below, with the frequency unchanged.
						setRippleCustomFrequencyValue(System.Double.Parse((System.String) newValue));
					}
				}
				else if (remVarName.Equals(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_ACQUISATION_MODE))
				{
					//verify the new value
					newValue = anEvt.NewValue;
					if (null != newValue)
					{
						// These tokens are the same strings the RippleAcquisitionMode setter
						// stores in rgpibAcqMode.
						if ("High".Equals((System.String) newValue))
							RippleAcquisitionMode = RippleConfigInterface_Fields.RIPPLE_ACQUISATION_MODE_HIGH_RESOLUTION;
						else if ("Pk-Pk".Equals((System.String) newValue))
							RippleAcquisitionMode = RippleConfigInterface_Fields.RIPPLE_ACQUISATION_MODE_PEAK_TO_PEAK;
						else if ("Sample".Equals((System.String) newValue))
							RippleAcquisitionMode = RippleConfigInterface_Fields.RIPPLE_ACQUISATION_MODE_SAMPLE;
						else
							firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_ACQUISATION_MODE, null, "");
					}
				}
				
			}
			catch (System.Exception e)
			{
				SupportClass.WriteStackTrace(e, Console.Out);
			}
		}

		/// <summary>
		/// Announces the starting tokens with a null old value; they match the rgpib field
		/// initializers. Nothing is sent unless PWR2App.EnableRGPIB is set.
		/// </summary>
		public void  intializeRGPIBCommands()
		{
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_COUPLING_TYPE, null, "AC");
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_BANDWIDTH, null, "20");
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_FREQUENCY_TYPE, null, "50");
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_ACQUISATION_MODE, null, "High");
		}
		
		
		/// <summary>
		/// Runs an autoset and waits 3 s, then applies bandWidthLimit to the voltage source and
		/// acqMode to the acquisition system. Because they come after the autoset, any values it
		/// chose for these two settings are replaced before the acquisition and importadjust.
		/// </summary>
		public override void  preExecute(System.Object currentItem)
		{
			WaveformChunkingModuleInterface aChunker = PWR2App.Application.WfmChunkModule;
			
			scopeAutoset();
			
			timedelay(3000);
			checkforbusy();
			
			//important for ripple
			m_verticalProxy.setBandwidthForChannel(aInput.CommonConfigVoltageSource, bandWidthLimit);
			m_acquProxy.AcquisitionMode = acqMode;
			
			checkforbusy();
			PWR2App.Application.CommonControl.commonAcquisition();
			importadjust(currentItem);
		}
		
		
		
		/// <summary>
		/// Every remote notification passes through one of these overloads, and none sends anything
		/// when PWR2App.EnableRGPIB is false. OldValue may be null, as in resultsReady and
		/// intializeRGPIBCommands.
		/// </summary>
		protected  void  sendRGPIBCommand(System.String VariableName, System.String OldValue, System.String NewValue)
		{
            if (PWR2App.EnableRGPIB)
            {
			    remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
            }
		}
		
		/// <summary>
		/// Doubles are turned into text with ToString in the current culture before dispatch.
		/// </summary>
		protected  void  sendRGPIBCommand(System.String VariableName, double OldValue, double NewValue)
		{
            if (PWR2App.EnableRGPIB)
            {
			    remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
            }
		}
		
		/// <summary>
		/// Booleans are sent as lowercase "true"/"false" instead of the "True"/"False" that
		/// bool.ToString produces.
		/// </summary>
		protected  void  sendRGPIBCommand(System.String VariableName, bool OldValue, bool NewValue)
		{
			System.String theOldValue = OldValue?"true":"false";
			System.String theNewValue = NewValue?"true":"false";

            if (PWR2App.EnableRGPIB)
            {
			    remoteDispatcher.DispatchEventToScope(VariableName, theOldValue, theNewValue);
            }
		}
	}
}
