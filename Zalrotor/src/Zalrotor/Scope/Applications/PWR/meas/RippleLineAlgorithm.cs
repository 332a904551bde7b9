/*
 * Configures and runs a line-ripple measurement on a voltage channel of an oscilloscope, using
 * four string settings: coupling, bandwidth limit, acquisition mode and ripple frequency. Each
 * setting exists in three forms: a UI label, a scope-side value held in an inherited field, and a
 * short remote token. Each of the four setters maps a new label to the other two forms, raises a
 * property-change event and forwards the token through sendRGPIBCommand, while propertyChange maps
 * incoming tokens back through the same setters. setupInit prepares acquisition and timebase,
 * preExecute applies bandwidth and acquisition mode before each run, resultsReady publishes the
 * peak-to-peak value, and finalize returns the channel to DC coupling, full bandwidth and sample
 * mode.
 */
using System;
using System.IO;
using AbstractMeasurement = beltara.dso.meas.AbstractMeasurement;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.Util;
using Zalrotor.Scope.Applications.AILClassLibrary;
using beltara.tds.proxies;
namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// Fields and helpers used below but not declared here, such as coupling, bandWidthLimit,
	/// acqMode, ChannelSource, aInput, myDevice, checkforbusy and doRippleSetup, are inherited.
	/// </summary>
	public class RippleLineAlgorithm : AbstractRippleAlgorithm, RippleLineConfigInterface, AbstractRippleConfigInterface, PropertySupport, RippleLineResultsInterface, beltara.util.SaveRecallObject, beltara.util.Programmable, ISaveRecall
	{
		/// <summary>
		/// The name is a fixed constant, the same for every instance.
		/// </summary>
		override public System.String Name
		{
			get
			{
				return Constants.LINE_RIPPLE;
			}
			
		}
		
		//RGPIB SETUP COMMANDS
		private AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;
		
		private double inputFrequency;
		/// <summary>
		/// The three UI fields hold the labels the getters return, and they are public.
		/// defaultUISetup writes them directly, which bypasses the setters, so those writes raise
		/// no event and send no remote command.
		/// </summary>
		public string UI_Ripple_ccoupling;
		public string UI_Bandwidth_limit;
		public string UI_Acquistion_Type;
		/// <summary>
		/// Starts at the 50 Hz label, which matches the initial rgpibFreq token "50".
		/// </summary>
		private string rippleFreq = RippleLineConfigInterface_Fields.RIPPLE_LINE_FREQUENCY_50HZ;
		/// <summary>
		/// The rgpib fields hold the remote tokens last sent and serve as the old values in
		/// sendRGPIBCommand. Their initial values equal the tokens that intializeRGPIBCommands
		/// sends.
		/// </summary>
		private string rgpibBandWidth = "20";
		private string rgpibCoupling = "AC";
		private string rgpibFreq = "50";
		private string rgpibAcqMode = "High";
		
		/// <summary>
		/// Both proxies are fetched here and fetched again in finalize, and setupInit fetches the
		/// vertical proxy again.
		/// </summary>
		private VerticalSystemProxy m_verticalProxy = null;
		private AcquisitionSystemProxy m_acquProxy = null;
		
		public RippleLineAlgorithm(AbstractMeasurement aParent):base(aParent)
		{
			// Remote registration happens only when the "beltaraProgrammable" property is set; the
			// proxies are looked up in every case.
			if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
			{
				beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
				intializeRGPIBCommands();
			}
			m_verticalProxy = VerticalSystemProxy.GetVerticalSystemProxy();
			m_acquProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			// This sets only the UI labels (high resolution, 20 MHz, AC). The inherited acqMode,
			// bandWidthLimit and coupling keep whatever values they already had until a setter
			// runs.
			defaultUISetup();
		}
		
		public override void  pwrExecute()
		{
		}
		
		/// <summary>
		/// Produces the same text layout as saveToStream, filled with defaults. recallFromReader
		/// reads the values in this exact order, so the four lines must not be reordered.
		/// </summary>
		public virtual System.String defaultSettingString()
		{
			System.Text.StringBuilder tempStringBuffer = new System.Text.StringBuilder();
			tempStringBuffer.Append("[Ripple-Line]").Append(Constants_Fields.CRLF);
			tempStringBuffer.Append("Coupling Type=").Append(DefaultValues_Fields.DEFAULT_RIPPLE_LINE_COUPLING).Append(Constants_Fields.CRLF);
			tempStringBuffer.Append("Bandwidth Frequency=").Append(DefaultValues_Fields.DEFAULT_RIPPLE_LINE_BANDWIDTH).Append(Constants_Fields.CRLF);
			tempStringBuffer.Append("Acquisition Mode Type=").Append(DefaultValues_Fields.DEFAULT_RIPPLE_LINE_ACQUISATION_MODE).Append(Constants_Fields.CRLF);
			// The extra CRLF ends the section with an empty line.
			tempStringBuffer.Append("Ripple Frequency=").Append(DefaultValues_Fields.DEFAULT_RIPPLE_LINE_FREQUENCY).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
			
			return tempStringBuffer.ToString();
		}
		
		public virtual void  defaultUISetup()
		{
			CommonInputsConfigInterface common = PWR2App.Application.DataController.CommonInputsConfigInterface;
			UI_Acquistion_Type = RippleLineConfigInterface_Fields.RIPPLE_LINE_ACQUISATION_MODE_HIGH_RESOLUTION;
			UI_Bandwidth_limit = RippleLineConfigInterface_Fields.RIPPLE_LINE_BANDWIDTH_20MHZ;
			UI_Ripple_ccoupling = RippleLineConfigInterface_Fields.RIPPLE_LINE_AC_COUPLING;
			// switchingFrequency is inherited. It is set to 150 * 1000 = 150000 here and is not
			// read anywhere else in this class.
			switchingFrequency = 150 * 1000;
		}
		
		public override void  finalize()
		{
			// The proxies are fetched again before the channel is restored.
			m_verticalProxy = VerticalSystemProxy.GetVerticalSystemProxy();
			m_acquProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			// ChannelSource is whatever setupInit last assigned. If setupInit never ran, it is the
			// inherited initial value.
			m_verticalProxy.setCouplingForChannel(ChannelSource, AbstractRippleConfigInterface_Fields.DC);
			m_verticalProxy.setBandwidthForChannel(ChannelSource, AbstractRippleConfigInterface_Fields.BWLFULL);
			m_acquProxy.AcquisitionMode = "SAMPLE";
		}
		
		/// <summary>
		/// Logs the stack trace to standard output and does not rethrow. recallFromReader and
		/// saveToStream use it to keep going after a failure.
		/// </summary>
		private void  handleException(System.Exception exception)
		{
			SupportClass.WriteStackTrace(exception, Console.Out);
		}
		
		public virtual System.String RippleFreq
		{
			
			get
			{
				return rippleFreq;
			}
			
			set
			{
				System.String oldValue = rippleFreq;
				// The == and != operators on strings compare content. Setting the same text again
				// raises no event and sends no remote command. A null value passes this test when
				// the old value is not null.
				if (oldValue != value)
				{
					// The old token is captured before the mapping below overwrites rgpibFreq, so
					// the remote command reports the real transition.
					string oldRGPIBFreq = rgpibFreq;
					rippleFreq = value;
					
					// A null value reaches this Equals call and throws here.
					if (rippleFreq.Equals(RippleLineConfigInterface_Fields.RIPPLE_LINE_FREQUENCY_50HZ))
					{
						rgpibFreq = "50";
					}
					else if (rippleFreq.Equals(RippleLineConfigInterface_Fields.RIPPLE_LINE_FREQUENCY_60HZ))
					{
						rgpibFreq = "60";
					}
					else
					{
						// Any label that is neither the 50 Hz nor the 60 Hz label maps to "400",
						// including labels that are not valid frequencies. For example, an unknown
						// string sends the token "400".
						rgpibFreq = "400";
					}
					
					// The event carries UI labels, while the remote command on the next lines
					// carries tokens.
					PWRPropertyChangedEventArgs event_Renamed = new PWRPropertyChangedEventArgs(PropertyNameConstants.RIPPLE_LINE_FREQUENCY_TYPE, oldValue, value);
					OnPropertyChange(event_Renamed);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_FREQUENCY_TYPE, oldRGPIBFreq, rgpibFreq);
				}
			}
			
		}
		
		public virtual System.String RippleLineAcquisitionMode
		{
			
			get
			{
				return UI_Acquistion_Type;
			}
			
			set
			{
				System.String oldValue = UI_Acquistion_Type;
				if (oldValue != value)
				{
					string oldRGPIBAcqMode = rgpibAcqMode;
					// Matching ignores case. A value that matches no mode still becomes
					// UI_Acquistion_Type, but acqMode and rgpibAcqMode keep their previous values.
					if (value.ToUpper().Equals(RippleLineConfigInterface_Fields.RIPPLE_LINE_ACQUISATION_MODE_HIGH_RESOLUTION.ToUpper()))
					{
						acqMode = AbstractRippleConfigInterface_Fields.ACQMODEHIRES;
						rgpibAcqMode = "High";
					}
					else if (value.ToUpper().Equals(RippleLineConfigInterface_Fields.RIPPLE_LINE_ACQUISATION_MODE_PEAK_TO_PEAK.ToUpper()))
					{
						acqMode = AbstractRippleConfigInterface_Fields.ACQMODEPKPK;
						rgpibAcqMode = "Pk-Pk";
					}
					else if (value.ToUpper().Equals(RippleLineConfigInterface_Fields.RIPPLE_LINE_ACQUISATION_MODE_SAMPLE.ToUpper()))
					{
						acqMode = AbstractRippleConfigInterface_Fields.ACQMODESAMPLE;
						rgpibAcqMode = "Sample";
					}
					// The caller's spelling is stored as given, so the getter may return text that
					// differs in case from the canonical label.
					UI_Acquistion_Type = value;
					PWRPropertyChangedEventArgs event_Renamed = new PWRPropertyChangedEventArgs(PropertyNameConstants.RIPPLE_LINE_ACQUISATION_MODE, oldValue, value);
					OnPropertyChange(event_Renamed);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_ACQUISATION_MODE, oldRGPIBAcqMode, rgpibAcqMode);
				}
			}
			
		}
		
		public virtual System.String RippleLineBandWidthLimit
		{
			
			get
			{
				return UI_Bandwidth_limit;
			}
			
			set
			{
				System.String oldValue = UI_Bandwidth_limit;
				if (oldValue != value)
				{
					string oldRGPIBBandWidth = rgpibBandWidth;
					// This follows the same case-insensitive pattern as the acquisition mode. A
					// value that matches none of the four labels is still stored as the label, but
					// bandWidthLimit and rgpibBandWidth keep their previous values.
					if (value.ToUpper().Equals(RippleLineConfigInterface_Fields.RIPPLE_LINE_BANDWIDTH_20MHZ.ToUpper()))
					{
						bandWidthLimit = AbstractRippleConfigInterface_Fields.BWL20MHZ;
						rgpibBandWidth = "20";
					}
					else if (value.ToUpper().Equals(RippleLineConfigInterface_Fields.RIPPLE_LINE_BANDWIDTH_FULL.ToUpper()))
					{
						bandWidthLimit = AbstractRippleConfigInterface_Fields.BWLFULL;
						rgpibBandWidth = "Full";
					}
					else if (value.ToUpper().Equals(RippleLineConfigInterface_Fields.RIPPLE_LINE_BANDWIDTH_150MHZ.ToUpper()))
					{
						bandWidthLimit = AbstractRippleConfigInterface_Fields.BWL150MHZ;
						rgpibBandWidth = "150";
					}
					else if (value.ToUpper().Equals(RippleLineConfigInterface_Fields.RIPPLE_LINE_BANDWIDTH_250MHZ.ToUpper()))
					{
						bandWidthLimit = AbstractRippleConfigInterface_Fields.BWL250MHZ;
						rgpibBandWidth = "250";
					}
					UI_Bandwidth_limit = value;
					PWRPropertyChangedEventArgs event_Renamed = new PWRPropertyChangedEventArgs(PropertyNameConstants.RIPPLE_LINE_BANDWIDTH, oldValue, value);
					OnPropertyChange(event_Renamed);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_BANDWIDTH, oldRGPIBBandWidth, rgpibBandWidth);
				}
			}
			
		}
		
		public virtual System.String RippleLineCoupling
		{
			
			get
			{
				return UI_Ripple_ccoupling;
			}
			
			set
			{
				System.String oldValue = UI_Ripple_ccoupling;
				if (oldValue != value)
				{
					string oldRGPIBCoupling = rgpibCoupling;
					// For coupling, the token and the scope-side value are the same DC or AC
					// constant, unlike the other settings, which use separate token text.
					if (value.ToUpper().Equals(RippleLineConfigInterface_Fields.RIPPLE_LINE_DC_COUPLING.ToUpper()))
					{
						coupling = AbstractRippleConfigInterface_Fields.DC;
						rgpibCoupling = AbstractRippleConfigInterface_Fields.DC;
					}
					if (value.ToUpper().Equals(RippleLineConfigInterface_Fields.RIPPLE_LINE_AC_COUPLING.ToUpper()))
					{
						coupling = AbstractRippleConfigInterface_Fields.AC;
						rgpibCoupling = AbstractRippleConfigInterface_Fields.AC;
					}
					UI_Ripple_ccoupling = value;
					PWRPropertyChangedEventArgs event_Renamed = new PWRPropertyChangedEventArgs(PropertyNameConstants.RIPPLE_LINE_COUPLING_TYPE, oldValue, value);
					OnPropertyChange(event_Renamed);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_COUPLING_TYPE, oldRGPIBCoupling, rgpibCoupling);
				}
			}
			
		}
		
		/// <summary>
		/// This is a read-only alias for the inherited peak-to-peak result record.
		/// </summary>
		public virtual ResultRecord RippleLinePKTPKResultvalue
		{
			get
			{
				return RipplePKTPKResultvalue;
			}
			
		}
		
		override public bool FreeRun
		{
			get
			{
				// The result is true only when the common source type equals SOURCE_TYPE_LIVE. Any
				// other source type gives false.
				if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
				{
					return true;
				}
				else
					return false;
			}
			
		}

        public virtual void  recallFromReader(StreamReader aReader)
        {
			int index = 0;
			System.String readString, tempString;
			Pwr2SaveRecallDispatcher dispatcher = PWR2App.Application.SaveRecallDispatcher;
			
			try
			{
				readString = aReader.ReadLine() ?? "";
			}
			catch (IOException)
			{
				readString = "";
			}
			// A null readString, at end of stream, counts as empty. The section header
			// must appear on the first line read, or nothing is recalled.
			index = readString.IndexOf(("[Ripple-Line]"));
			
			if (index == (- 1))
			{
				return ;
			}
			
			// Values are read in the order coupling, bandwidth, acquisition mode, ripple
			// frequency. The literal "invalid" is replaced by the matching default before the
			// value is applied.
			tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
			if (tempString.Equals("invalid"))
			{
				tempString = DefaultValues_Fields.DEFAULT_RIPPLE_LINE_COUPLING;
			}
			// Assigning through the setters means each recalled value that differs from the
			// current one raises its event and sends its remote token.
			RippleLineCoupling = tempString;
			
			tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
			if (tempString.Equals("invalid"))
			{
				tempString = DefaultValues_Fields.DEFAULT_RIPPLE_LINE_BANDWIDTH;
			}
			RippleLineBandWidthLimit = tempString;
			
			tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
			if (tempString.Equals("invalid"))
			{
				tempString = DefaultValues_Fields.DEFAULT_RIPPLE_LINE_ACQUISATION_MODE;
			}
			RippleLineAcquisitionMode = tempString;
			
			tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
			if (tempString.Equals("invalid"))
			{
				tempString = DefaultValues_Fields.DEFAULT_RIPPLE_LINE_FREQUENCY;
			}
			RippleFreq = tempString;
			
			try
			{
				// One more line is read after the four values. The text writers in this class end
				// the section with an empty line.
				readString = aReader.ReadLine();
			}
			catch (IOException e)
			{
				SupportClass.WriteStackTrace(e, Console.Error);
			}
			catch (System.Exception e)
			{
				handleException(e);
			}
		}
		
		public override void  resultsReady()
		{
			// The results event carries only a name, with no old or new value.
			PWRPropertyChangedEventArgs event_Renamed = new PWRPropertyChangedEventArgs(PropertyNameConstants.RIPPLE_LINE_RESULTS);
			OnPropertyChange(event_Renamed);
			// Sends the engineering-value text of the peak-to-peak result with "V" appended. The
			// old value is passed as null.
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_PK_PK, null, RippleLinePKTPKResultvalue.getEnggValue() + "V");
		}
		
		public void  SetProperties(System.Xml.XmlDocument srXmlDocument)
		{
			// Uses the section name "Ripple-Line" and the same four keys as the text format, so
			// both save paths describe the same settings.
			System.Xml.XmlElement rippleline = SaveRecallXmlUtility.CreateSection(srXmlDocument, "Ripple-Line");
			
			// If CreateSection returns null, nothing is written.
			if (null != rippleline)
			{
				bool success = SaveRecallXmlUtility.SetValue(srXmlDocument, rippleline, "Coupling Type", RippleLineCoupling.ToString());
				
				success = SaveRecallXmlUtility.SetValue(srXmlDocument, rippleline, "Bandwidth Frequency", RippleLineBandWidthLimit.ToString());
				
				success = SaveRecallXmlUtility.SetValue(srXmlDocument, rippleline, "Acquisition Mode Type", RippleLineAcquisitionMode.ToString());
				
				success = SaveRecallXmlUtility.SetValue(srXmlDocument, rippleline, "Ripple Frequency", RippleFreq.ToString());
			}
		}
		
		/// <summary>
		/// This is the XML counterpart of defaultSettingString. It writes the default values under
		/// the same section and keys.
		/// </summary>
		public void  SetDefaultProperties(System.Xml.XmlDocument srXmlDocument)
		{
			System.Xml.XmlElement rippleline = SaveRecallXmlUtility.CreateSection(srXmlDocument, "Ripple-Line");
			
			if (null != rippleline)
			{
				bool success = SaveRecallXmlUtility.SetValue(srXmlDocument, rippleline, "Coupling Type", DefaultValues_Fields.DEFAULT_RIPPLE_LINE_COUPLING.ToString());
				
				success = SaveRecallXmlUtility.SetValue(srXmlDocument, rippleline, "Bandwidth Frequency", DefaultValues_Fields.DEFAULT_RIPPLE_LINE_BANDWIDTH.ToString());
				
				success = SaveRecallXmlUtility.SetValue(srXmlDocument, rippleline, "Acquisition Mode Type", DefaultValues_Fields.DEFAULT_RIPPLE_LINE_ACQUISATION_MODE.ToString());
				
				success = SaveRecallXmlUtility.SetValue(srXmlDocument, rippleline, "Ripple Frequency", DefaultValues_Fields.DEFAULT_RIPPLE_LINE_FREQUENCY.ToString());
			}
		}
		
		public void  LoadProperties(System.Xml.XmlDocument srXmlDocument)
		{
			// If the section is missing, the current settings are left unchanged.
			System.Xml.XmlElement rippleline = SaveRecallXmlUtility.GetSection(srXmlDocument, "Ripple-Line");
			
			if (null != rippleline)
			{
				// Unlike recallFromReader, this path does no "invalid" substitution. Whatever
				// GetValue returns goes straight into each setter, in the same order as the text
				// recall.
				System.String tempString = SaveRecallXmlUtility.GetValue(rippleline, "Coupling Type");
				RippleLineCoupling = tempString;
				
				tempString = SaveRecallXmlUtility.GetValue(rippleline, "Bandwidth Frequency");
				RippleLineBandWidthLimit = tempString;
				
				tempString = SaveRecallXmlUtility.GetValue(rippleline, "Acquisition Mode Type");
				RippleLineAcquisitionMode = tempString;
				
				tempString = SaveRecallXmlUtility.GetValue(rippleline, "Ripple Frequency");
				RippleFreq = tempString;
			}
		}
		
		public virtual void  saveToStream(BinaryWriter aStream)
		{
			System.Text.StringBuilder tempStringBuffer = new System.Text.StringBuilder();
			// The layout must match defaultSettingString and the read order in recallFromReader.
			tempStringBuffer.Append("[Ripple-Line]").Append(Constants_Fields.CRLF);
			tempStringBuffer.Append("Coupling Type=").Append(RippleLineCoupling).Append(Constants_Fields.CRLF);
			tempStringBuffer.Append("Bandwidth Frequency=").Append(RippleLineBandWidthLimit).Append(Constants_Fields.CRLF);
			tempStringBuffer.Append("Acquisition Mode Type=").Append(RippleLineAcquisitionMode).Append(Constants_Fields.CRLF);
			tempStringBuffer.Append("Ripple Frequency=").Append(RippleFreq).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
			
			try
			{
				// The save dispatcher's writer puts the text in the file as plain lines.
				aStream.Write(tempStringBuffer.ToString());
			}
			catch (IOException)
			{
				System.Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
			}
			catch (System.Exception ex)
			{
				// Other failures are logged and swallowed, so a failed save does not stop the
				// caller.
				Console.Out.WriteLine(GetType().FullName + ".propertyChange:");
				handleException(ex);
			}
		}
		
		//PWR2 Version
		public override void  setupInit()
		{
			// The scope is put into run/stop mode and started before the sources are configured.
			m_acquProxy.StopCondition = "RUNSTOP";
			m_acquProxy.AcquisitionState = "RUN";
			
			WaveformChunkingModuleInterface wfmChunk = PWR2App.Application.WfmChunkModule;
			PWR2App.Application.CommonConfigController.scopeGatingOff();
			// Only a voltage source is requested, not a current source. performSetup applies these
			// requests.
			PWR2App.Application.CommonConfigController.setSourceCommonConfigReq(true);
			PWR2App.Application.CommonConfigController.CurrentSourceReq = false;
			PWR2App.Application.CommonConfigController.VoltageSourceReq = true;
			PWR2App.Application.CommonConfigController.performSetup();
			// The channel is taken from the common inputs after performSetup, so it reflects the
			// source just configured.
			ChannelSource = aInput.CommonConfigVoltageSource;
			
			int recordLength = wfmChunk.getRecordLength(ChannelSource);
			// ActualrecordLength is set to 500 whatever recordLength is.
			ActualrecordLength = 500;
			// A record length above the application maximum aborts setup by throwing PWRException
			// "E104".
			if (recordLength > PWR2App.Application.ApplicationInpts.getMaxRecordlength())
			{
				throw new PWRException("E104");
			}
			
			//Get the verticalproxy not from base calss itself because we have only one instance it self is enough.
			m_verticalProxy = VerticalSystemProxy.GetVerticalSystemProxy();
			PWR2App.Application.CommonControl.commonAcquisition();
			if (coupling.ToUpper().Equals(AbstractRippleConfigInterface_Fields.AC.ToUpper()))
			{
			}
			// A non-zero offset is cleared. checkforbusy runs before and after the change so that
			// the change is not issued while the scope is busy.
			if (m_verticalProxy.getOffsetForChannel(ChannelSource) != 0)
			{
				this.checkforbusy();
				m_verticalProxy.setOffsetForChannel(ChannelSource, 0);
				this.checkforbusy();
			}
			// Roll mode is turned off with a raw command, and commonAcquisition runs again after
			// that.
			myDevice.send("HORizontal:ROLL OFF");
			PWR2App.Application.CommonControl.commonAcquisition();
			doRippleSetup();
			
			// The timebase is set from the ripple label. A label that matches none of the three
			// frequencies leaves the timebase untouched here, even though the RippleFreq setter
			// maps such a label to the "400" token.
			if (RippleFreq.Equals(RippleLineConfigInterface_Fields.RIPPLE_LINE_FREQUENCY_50HZ))
			{
				setinputfrequencyforTimebase(50);
			}
			else if (RippleFreq.Equals(RippleLineConfigInterface_Fields.RIPPLE_LINE_FREQUENCY_60HZ))
			{
				setinputfrequencyforTimebase(60);
			}
			else if (RippleFreq.Equals(RippleLineConfigInterface_Fields.RIPPLE_LINE_FREQUENCY_400HZ))
			{
				setinputfrequencyforTimebase(400);
			}
			this.checkforbusy();
			// The waveform is imported whole: chunking and cursor gating are off. The operation
			// then runs on the channel chosen above.
			wfmChunk.ChunkingRequired = false;
			wfmChunk.setImportRequired(true);
			wfmChunk.CursorGatingRequired = false;
			wfmChunk.performChunkingOperation(ChannelSource);
		}
		
		/*
		* Make the list of properties that are to be used in AIL
		* @return - A vector of property names
		*/
		public override System.Collections.ArrayList submitPropertyNames()
		{
			// Lists the five remote names this class uses, including the peak-to-peak output that
			// resultsReady sends. The list is a synchronized ArrayList.
			System.Collections.ArrayList propertyNames = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
			
			propertyNames.Add(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_COUPLING_TYPE);
			propertyNames.Add(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_BANDWIDTH);
			propertyNames.Add(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_FREQUENCY_TYPE);
			propertyNames.Add(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_ACQUISATION_MODE);
			propertyNames.Add(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_PK_PK);
			return propertyNames;
		}
		
		public override void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
			try
			{
				// A null event, and a null new value under any name below, are ignored. Exceptions
				// are logged to standard output and not rethrown.
				if (null == anEvt)
					return ;
				
				System.String name = anEvt.PropertyName;
				System.String newValue;
				// Tokens must match exactly, including case. An unrecognised token fires a
				// property change on the same name with "" as the new value, and the current
				// setting is not changed.
				if (name.Equals(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_COUPLING_TYPE))
				{
					newValue = (System.String) anEvt.NewValue;
					if (null != newValue)
					{
						// A recognised token is translated to its UI label and assigned through
						// the setter. The setter then sends the canonical token back out and
						// raises the UI event.
						if (newValue.Equals("AC"))
						{
							RippleLineCoupling = RippleLineConfigInterface_Fields.RIPPLE_LINE_AC_COUPLING;
						}
						else if (newValue.Equals("DC"))
						{
							RippleLineCoupling = RippleLineConfigInterface_Fields.RIPPLE_LINE_DC_COUPLING;
						}
						else
							firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_COUPLING_TYPE, null, "");
					}
				}
				else if (name.Equals(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_BANDWIDTH))
				{
					// Which extra bandwidth token is accepted depends on the scope model. For
					// example, on TDS_5000 the token "250" is not the model token, and it is
					// neither "20" nor "Full", so it ends in the "" property change.
					System.String applicationModel = PWR2App.Application.ApplicationInpts.getSCOPEModel();
					newValue = (System.String) anEvt.NewValue;
					if (null != newValue)
					{
						// Model-specific bandwidth tokens are applied first and end handling, so
						// the generic check below runs only for other values.
						if (applicationModel.Equals(ApplicationInputsInterface_Fields.TDS_5000))
						{
							if (newValue.Equals("150"))
							{
								RippleLineBandWidthLimit = RippleLineConfigInterface_Fields.RIPPLE_LINE_BANDWIDTH_150MHZ;
								return ;
							}
						}
						else if (applicationModel.Equals(ApplicationInputsInterface_Fields.TDS_7000))
						{
							if (newValue.Equals("250"))
							{
								RippleLineBandWidthLimit = RippleLineConfigInterface_Fields.RIPPLE_LINE_BANDWIDTH_250MHZ;
								return ;
							}
						}
						else if (applicationModel.Equals(ApplicationInputsInterface_Fields.CSA_7000) || applicationModel.Equals(ApplicationInputsInterface_Fields.TDS_6000) || applicationModel.Equals(ApplicationInputsInterface_Fields.TDS_7000_BUFFY))
						{
							if (newValue.Equals("100"))
							{
								RippleLineBandWidthLimit = RippleLineConfigInterface_Fields.RIPPLE_LINE_BANDWIDTH_100MHZ;
								return ;
							}
						}
						if (newValue.Equals("20"))
							RippleLineBandWidthLimit = RippleLineConfigInterface_Fields.RIPPLE_LINE_BANDWIDTH_20MHZ;
						else if (newValue.Equals("Full"))
							RippleLineBandWidthLimit = RippleLineConfigInterface_Fields.RIPPLE_LINE_BANDWIDTH_FULL;
						else
							firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_BANDWIDTH, null, "");
					}
				}
				else if (name.Equals(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_FREQUENCY_TYPE))
				{
					newValue = (System.String) anEvt.NewValue;
					if (null != newValue)
					{
						// The frequency tokens "50", "60" and "400" map to the three frequency
						// labels.
						if (newValue.Equals("50"))
							RippleFreq = RippleLineConfigInterface_Fields.RIPPLE_LINE_FREQUENCY_50HZ;
						else if (newValue.Equals("60"))
							RippleFreq = RippleLineConfigInterface_Fields.RIPPLE_LINE_FREQUENCY_60HZ;
						else if (newValue.Equals("400"))
							RippleFreq = RippleLineConfigInterface_Fields.RIPPLE_LINE_FREQUENCY_400HZ;
						else
							firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_FREQUENCY_TYPE, null, "");
					}
				}
				else if (name.Equals(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_ACQUISATION_MODE))
				{
					newValue = (System.String) anEvt.NewValue;
					if (null != newValue)
					{
						// The acquisition-mode tokens are "High", "Pk-Pk" and "Sample", the same
						// text the acquisition-mode setter sends.
						if (newValue.Equals("High"))
							RippleLineAcquisitionMode = RippleLineConfigInterface_Fields.RIPPLE_LINE_ACQUISATION_MODE_HIGH_RESOLUTION;
						else if (newValue.Equals("Pk-Pk"))
							RippleLineAcquisitionMode = RippleLineConfigInterface_Fields.RIPPLE_LINE_ACQUISATION_MODE_PEAK_TO_PEAK;
						else if (newValue.Equals("Sample"))
							RippleLineAcquisitionMode = RippleLineConfigInterface_Fields.RIPPLE_LINE_ACQUISATION_MODE_SAMPLE;
						else
							firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_ACQUISATION_MODE, null, "");
					}
				}
			}
			catch (System.Exception e)
			{
				SupportClass.WriteStackTrace(e, Console.Out);
			}
		}
		
		/// <summary>
		/// Announces the initial tokens with a null old value. The constructor calls this only when
		/// the programmable property is set.
		/// </summary>
		public void  intializeRGPIBCommands()
		{
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_COUPLING_TYPE, null, "AC");
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_BANDWIDTH, null, "20");
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_FREQUENCY_TYPE, null, "50");
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_ACQUISATION_MODE, null, "High");
		}
		
		/*
		* Called before each meas execute.
		*/
		public override void  preExecute(System.Object currentItem)
		{
			WaveformChunkingModuleInterface wfmChunk = PWR2App.Application.WfmChunkModule;
			// Autoset and the delay come first, so the bandwidth and acquisition mode written
			// afterwards are the last values applied before importadjust.
			scopeAutoset();
			timedelay(3000);
			this.checkforbusy();
			// The voltage source is read from aInput here rather than from ChannelSource, although
			// setupInit assigns the same source to ChannelSource.
			m_verticalProxy.setBandwidthForChannel(aInput.CommonConfigVoltageSource, bandWidthLimit);
			// A fresh acquisition proxy is fetched here instead of using m_acquProxy.
			AcquisitionSystemProxy m_acquSystemProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			m_acquSystemProxy.AcquisitionMode = acqMode;
			this.checkforbusy();
			importadjust(currentItem);
		}
		
		protected void  sendRGPIBCommand(System.String VariableName, System.String OldValue, System.String NewValue)
		{
			// When PWR2App.EnableRGPIB is false, the command is dropped without any notice.
			if (PWR2App.EnableRGPIB)
			{
				remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
			}
		}
		
		protected void  sendRGPIBCommand(System.String VariableName, double OldValue, double NewValue)
		{
			if (PWR2App.EnableRGPIB)
			{
				// Doubles are converted with ToString before being dispatched, like the string
				// overload.
				remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
			}
		}
		protected void  sendRGPIBCommand(System.String VariableName, bool OldValue, bool NewValue)
		{
			System.String OldString, NewString;
			// Booleans are sent as lower-case "true" or "false". Both strings are built before the
			// EnableRGPIB check.
			OldString = (OldValue == true) ? "true" : "false";
			NewString = (NewValue == true) ? "true" : "false";
			if (PWR2App.EnableRGPIB)
			{
				remoteDispatcher.DispatchEventToScope(VariableName, OldString, NewString);
			}
		}
	}
}
