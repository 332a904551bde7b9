/*
 * Measures how long each enabled output of a converter takes to reach its set voltage after the
 * line voltage rises through the trigger level, and reports each time against a limit. Settings
 * live in private fields behind setters that raise a change event only when the value differs.
 * setupInit points the main edge trigger at the line source, triggerSetup runs one sequence
 * acquisition, execute scans the imported waveforms, and resultsReady announces the results. The
 * fifteen settings are saved and recalled as text or XML through parallel arrays indexed in
 * settingNames order.
 */
using System;
using System.IO;
using System.Text;
using beltara.util;
using AbstractMeasurement = beltara.dso.meas.AbstractMeasurement;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.wfm;
using Zalrotor.Scope.Applications.AILClassLibrary;
using beltara.tds.proxies;
using beltara.api.tds.waveform;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// The turn-on time algorithm: the time from the line (input) voltage being applied, that is
	/// the line source crossing the trigger voltage, to each switched-on output reaching its set
	/// voltage, checked against the maximum turn-on time.
	/// </summary>
	public class ACTurnOnTime : PWRAlgorithm, ACturnOnConfigInterface, AcTurnOnTimeResultsInterface, SaveRecallObject, ISaveRecall
	{
		/// <summary>
		/// Used both as the text section header and as the XML section name, so renaming it stops
		/// earlier saves from being found on recall.
		/// </summary>
		private const string SECTION = "ACTurnOnTimeAlgorithm";

		/// <summary>
		/// Starting values only; the constructor reapplies every default through applySettings.
		/// </summary>
		private string converterType = DefaultValues_Fields.DEFAULT_ACTOT_CONVERTER_TYPE;
		private string lineVoltageSource = DefaultValues_Fields.DEFAULT_ACTOT_LINE_VOLTAGE_SOURCE;
		private double customFrequency = DefaultValues_Fields.DEFAULT_ACTOT_ACDC_CUSTOM_FREQUENCY_VALUE;
		private double maximumLineVoltage = DefaultValues_Fields.DEFAULT_ACTOT_MAXIMUM_LINE_VOLTAGE;
		private double triggerVoltage = DefaultValues_Fields.DEFAULT_ACTOT_TRIGGER_VOLTAGE;
		private double maximumTurnOnTime = DefaultValues_Fields.DEFAULT_ACTOT_MAXIMUM_TURN_ON_TIME;
		/// <summary>
		/// Slots 0, 1 and 2 hold outputs 1, 2 and 3; these arrays hold null until setdefaultValues
		/// runs in the constructor.
		/// </summary>
		private string[] outputState = new string[3];
		private string[] outputChannel = new string[3];
		private double[] outputVoltage = new double[3];
		/// <summary>
		/// One message per output, replaced on every execute; "0.0" is what callers read before the
		/// first run.
		/// </summary>
		private string[] resultMessage = new string[] { "0.0", "0.0", "0.0" };
		private NumberToScientificFormatter nsf = new NumberToScientificFormatter(4);
		private AcquisitionSystemProxy m_objAcqProxy;
		private EdgeTriggerProxy m_objEdgeTrigProxy;

		public ACTurnOnTime(AbstractMeasurement aParent) : base(aParent)
		{
			m_objAcqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			m_objEdgeTrigProxy = EdgeTriggerProxy.GetEdgeTriggerProxy();
			// This runs last and goes through every setter, so a change event fires for each
			// setting whose default differs from the field's start value, for example each output
			// channel going from null to its default.
			setdefaultValues();
		}

		override public string Name
		{
			get
			{
				return Constants.TURN_ON_TIME;
			}
		}

		public override bool CommonConfigRefApplicable
		{
			get
			{
				return false;
			}
		}

		/// <summary> The line source is the voltage source of the source configuration; no current source. </summary>
		public override bool CommonConfigCurrentSourceReq
		{
			get
			{
				return false;
			}
		}

		public override bool CommonConfigMathSourceReqForVoltage
		{
			get
			{
				return false;
			}
		}

		#region ACturnOnConfigInterface Members

		public virtual double ACTurnOnTimeACDCCustomFrequencyValue
		{
			get { return customFrequency; }
			set
			{
				double oldValue = customFrequency;
				// The setters compare with !=, so assigning the current value raises no event; NaN
				// never equals itself, so assigning NaN raises an event every time.
				if (oldValue != value)
				{
					customFrequency = value;
					OnPropertyChange(new PWRPropertyChangedEventArgs(PropertyNameConstants.AC_TURN_ON_TIME_AC_DC_CUSTOM_FREQUENCY_VALUE, oldValue, value));
				}
			}
		}

		/// <summary> "AC" for an AC-DC converter, "DC" for a DC-DC converter. </summary>
		public virtual string ACTurnOnTimeLineConverterType
		{
			get
			{
				// Only the DC-DC value maps to DC_ON_CONVERTOR; any other text maps to
				// AC_ON_CONVERTOR, which is what makes firstCrossing test the line's magnitude.
				return converterType.Equals(ACturnOnConfigInterface_Fields.AC_TURN_ON_TIME_CONVERTER_TYPE_DC_DC) ? ACturnOnConfigInterface_Fields.DC_ON_CONVERTOR : ACturnOnConfigInterface_Fields.AC_ON_CONVERTOR;
			}
		}

		public virtual string ACTurnOnTimeLineVoltageSource
		{
			get { return lineVoltageSource; }
			set
			{
				string oldValue = lineVoltageSource;
				if (oldValue != value)
				{
					lineVoltageSource = value;
					OnPropertyChange(new PWRPropertyChangedEventArgs(PropertyNameConstants.AC_TURN_ON_TIME_LINE_VOLTAGE_SOURCE, oldValue, value));
				}
			}
		}

		public virtual double ACTurnOnTimeMaximumLineVoltage
		{
			get { return maximumLineVoltage; }
			set
			{
				double oldValue = maximumLineVoltage;
				if (oldValue != value)
				{
					maximumLineVoltage = value;
					OnPropertyChange(new PWRPropertyChangedEventArgs(PropertyNameConstants.AC_TURN_ON_TIME_MAXIMUM_LINE_VOLTAGE, oldValue, value));
				}
			}
		}

		public virtual double ACTurnOnTimeMaximumTurnOnTime
		{
			get { return maximumTurnOnTime; }
			set
			{
				double oldValue = maximumTurnOnTime;
				if (oldValue != value)
				{
					maximumTurnOnTime = value;
					OnPropertyChange(new PWRPropertyChangedEventArgs(PropertyNameConstants.AC_TURN_ON_TIME_MAXIMUM_TURN_ON_TIME, oldValue, value));
				}
			}
		}

		/// <summary>
		/// Write-only: the raw value is read back only through ACTurnOnTimeLineConverterType's
		/// mapping and through settingValues.
		/// </summary>
		public virtual string ACTurnOnTimeConverterType
		{
			set
			{
				string oldValue = converterType;
				if (oldValue != value)
				{
					converterType = value;
					OnPropertyChange(new PWRPropertyChangedEventArgs(PropertyNameConstants.AC_TURN_ON_TIME_CONVERTER_TYPE, oldValue, value));
				}
			}
		}

		public virtual double ACTurnOnTimeTriggerVoltage
		{
			get { return triggerVoltage; }
			set
			{
				double oldValue = triggerVoltage;
				if (oldValue != value)
				{
					triggerVoltage = value;
					OnPropertyChange(new PWRPropertyChangedEventArgs(PropertyNameConstants.AC_TURN_ON_TIME_TRIGGER_VOLTAGE, oldValue, value));
				}
			}
		}

		/// <summary>
		/// Outputs 1 to 3 map to slots 0 to 2 and share one setter per array; each property passes
		/// its own property name for the event.
		/// </summary>
		public virtual string ACTurnOnTimeOutput1Channel { get { return outputChannel[0]; } set { setOutputChannel(0, value, PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT1_CHANNEL); } }
		public virtual string ACTurnOnTimeOutput2Channel { get { return outputChannel[1]; } set { setOutputChannel(1, value, PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT2_CHANNEL); } }
		public virtual string ACTurnOnTimeOutput3Channel { get { return outputChannel[2]; } set { setOutputChannel(2, value, PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT3_CHANNEL); } }
		public virtual string ACTurnOnTimeOutput1state { get { return outputState[0]; } set { setOutputState(0, value, PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT1_STATE); } }
		public virtual string ACTurnOnTimeOutput2state { get { return outputState[1]; } set { setOutputState(1, value, PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT2_STATE); } }
		public virtual string ACTurnOnTimeOutput3state { get { return outputState[2]; } set { setOutputState(2, value, PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT3_STATE); } }
		public virtual double ACTurnOnTimeOutput1Voltage { get { return outputVoltage[0]; } set { setOutputVoltage(0, value, PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT1_VOLTAGE); } }
		public virtual double ACTurnOnTimeOutput2Voltage { get { return outputVoltage[1]; } set { setOutputVoltage(1, value, PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT2_VOLTAGE); } }
		public virtual double ACTurnOnTimeOutput3Voltage { get { return outputVoltage[2]; } set { setOutputVoltage(2, value, PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT3_VOLTAGE); } }

		/// <summary> The outputs are found on their rising edge with no hysteresis. </summary>
		public virtual double HysterisisChannel1 { get { return Constants_Fields.DOUBLE_ZERO; } }
		public virtual double HysterisisChannel2 { get { return Constants_Fields.DOUBLE_ZERO; } }
		public virtual double HysterisisChannel3 { get { return Constants_Fields.DOUBLE_ZERO; } }
		public virtual sbyte SlopeChannel1 { get { return 1; } }
		public virtual sbyte SlopeChannel2 { get { return 1; } }
		public virtual sbyte SlopeChannel3 { get { return 1; } }

		/// <summary>
		/// Exact match against Constants_Fields.ON; null or any other text counts as off, the same
		/// test execute uses.
		/// </summary>
		public virtual bool isgetoutputChannel1State() { return Constants_Fields.ON.Equals(outputState[0]); }
		public virtual bool isgetoutputChannel2State() { return Constants_Fields.ON.Equals(outputState[1]); }
		public virtual bool isgetoutputChannel3State() { return Constants_Fields.ON.Equals(outputState[2]); }

		public virtual void setdefaultValues()
		{
			// Applies the defaults through the public setters, so listeners see each change.
			applySettings(defaultValues());
		}

		private void setOutputChannel(int index, string value, string propertyName)
		{
			string oldValue = outputChannel[index];
			// String != compares contents, so assigning an equal string held in another instance
			// raises no event.
			if (oldValue != value)
			{
				outputChannel[index] = value;
				OnPropertyChange(new PWRPropertyChangedEventArgs(propertyName, oldValue, value));
			}
		}

		private void setOutputState(int index, string value, string propertyName)
		{
			string oldValue = outputState[index];
			if (oldValue != value)
			{
				outputState[index] = value;
				OnPropertyChange(new PWRPropertyChangedEventArgs(propertyName, oldValue, value));
			}
		}

		private void setOutputVoltage(int index, double value, string propertyName)
		{
			double oldValue = outputVoltage[index];
			if (oldValue != value)
			{
				outputVoltage[index] = value;
				OnPropertyChange(new PWRPropertyChangedEventArgs(propertyName, oldValue, value));
			}
		}
		#endregion

		#region AcTurnOnTimeResultsInterface Members

		public virtual string ACturnonResultMessage1AsString { get { return resultMessage[0]; } }
		public virtual string ACturnonResultMessage2AsString { get { return resultMessage[1]; } }
		public virtual string ACturnonResultMessage3AsString { get { return resultMessage[2]; } }
		#endregion

		/// <summary>
		/// The line source is the voltage source chosen in the source configuration. The scope
		/// triggers once on it rising through the trigger voltage.
		/// </summary>
		public override void setupInit()
		{
			// The base setup runs first, and this algorithm's trigger settings are then applied on
			// top of it.
			base.setupInit();
			// The line source is taken from the common configuration on each setup, replacing any
			// value set or recalled earlier.
			ACTurnOnTimeLineVoltageSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
			PWR2App.Application.CommonConfigController.scopeGatingOff();
			m_objEdgeTrigProxy.setSource("MAIN", lineVoltageSource);
			m_objEdgeTrigProxy.setSlope("MAIN", "RISE");
			// The level is formatted with the invariant culture so the decimal mark is always a
			// dot: 2.5 is sent as 2.5, never 2,5.
			myDevice.send("TRIGGER:MAIN:LEVEL " + triggerVoltage.ToString(System.Globalization.CultureInfo.InvariantCulture));
			m_objAcqProxy.StopCondition = "SEQUENCE";
		}

		/// <summary>
		/// One single sequence acquisition, waited for.
		/// </summary>
		public override void triggerSetup()
		{
			// The acquisition is stopped and SEQUENCE is set before RUN, so the run begins from a
			// stopped state with the single-sequence condition in force.
			m_objAcqProxy.AcquisitionState = "STOP";
			m_objAcqProxy.StopCondition = "SEQUENCE";
			m_objAcqProxy.AcquisitionState = "RUN";
			try
			{
				// Any failure while waiting, whatever its type, becomes PWRException "E110"; the
				// original exception is not kept.
				PWR2App.Application.CommonControl.waitOnbusy();
			}
			catch (Exception)
			{
				throw new PWRException("E110");
			}
		}

		public override void pwrExecute()
		{
		}

		/// <summary>
		/// Imports the line source and every output that is on, and finds the turn-on times. The
		/// times are kept in the waveform controller's acOntimeArray: the line time first, then
		/// outputs 1 to 3 measured from it.
		/// </summary>
		public override void execute()
		{
			WfmController wfmController = PWR2App.Application.WfmController;
			// The array belongs to the waveform controller and is written in place. It needs at
			// least four slots: [0] for the line time and [1] to [3] for the outputs.
			double[] times = wfmController.getacOntimeArray();
			// The line search accepts any sample, since after is minus infinity. If no sample
			// reaches the trigger voltage, E101 is thrown before times or messages change.
			double lineTime = firstCrossing(wfmController, lineVoltageSource, triggerVoltage, Double.NegativeInfinity, true);
			if (Double.IsNaN(lineTime))
			{
				throw new PWRException("E101");
			}
			times[0] = lineTime;
			for (int i = 0; i < 3; i++)
			{
				// Each output slot is set to NaN first, so an output that is off or never reaches
				// its voltage never keeps a time from an earlier run.
				times[i + 1] = Double.NaN;
				if (!Constants_Fields.ON.Equals(outputState[i]))
				{
					resultMessage[i] = "Off";
					continue;
				}
				// The output search starts strictly after the line crossing, so a sample at the
				// same instant is not counted.
				double outputTime = firstCrossing(wfmController, outputChannel[i], outputVoltage[i], lineTime, false);
				nsf.setValueToConvert(outputVoltage[i]);
				if (Double.IsNaN(outputTime))
				{
					resultMessage[i] = outputChannel[i] + " did not reach " + nsf.stringForValue() + "V";
					continue;
				}
				// The turn-on time is relative to the line crossing: with the line at 0.002 s and
				// the output at 0.152 s, 0.150 s is stored and shown. If maximumTurnOnTime were
				// 0.1 s, the exceeds text would be added. A time exactly equal to the maximum is
				// not flagged, because the test is strictly greater than.
				times[i + 1] = outputTime - lineTime;
				nsf.setValueToConvert(times[i + 1]);
				resultMessage[i] = nsf.stringForValue() + "s";
				if (times[i + 1] > maximumTurnOnTime)
				{
					nsf.setValueToConvert(maximumTurnOnTime);
					resultMessage[i] += " exceeds the maximum turn-on time of " + nsf.stringForValue() + "s";
				}
			}
		}

		/// <summary>
		/// The time of the first sample after 'after' at which the source reaches the level (its
		/// magnitude for an AC line; a negative output falls to it), or NaN when it never does.
		/// </summary>
		private double firstCrossing(WfmController wfmController, string source, double level, double after, bool line)
		{
			// SourceOneWfm is read right after this import, so each search works on the waveform
			// just imported for the source passed in.
			wfmController.processOne(source, 0, 100);
			StaticAllocatedShortWaveform wfm = wfmController.SourceOneWfm;
			// Magnitude is tested only for the line source when the converter type maps to AC;
			// outputs and a DC line are tested by signed value.
			bool magnitude = line && ACTurnOnTimeLineConverterType.Equals(ACturnOnConfigInterface_Fields.AC_ON_CONVERTOR);
			for (int i = 0; i < wfm.Length; i++)
			{
				// Sample time is the offset plus the index times the spacing: with offset -0.01 s
				// and scale 1e-5 s, sample 1500 falls at 0.005 s.
				double time = wfm.HorizontalOffset + i * wfm.HorizontalScale;
				double value = wfm.getValueAt(i);
				// Each case compares against |level|. AC line: |value| ≥ |level|, so -120 counts
				// for level 100. Negative level: -value ≥ |level|, so level -5 needs value ≤ -5.
				// Otherwise value ≥ level, so a level of 0 is met by the first non-negative
				// sample.
				if (time > after && (magnitude ? Math.Abs(value) : (level < 0 ? -value : value)) >= Math.Abs(level))
				{
					return time;
				}
			}
			// An empty waveform also ends here.
			return Double.NaN;
		}

		public override void resultsReady()
		{
			// The event carries only the results property name, with no old or new value.
			OnPropertyChange(new PWRPropertyChangedEventArgs(PropertyNameConstants.AC_TURN_ON_TIME_RESULTS));
		}

		#region Save and recall

		public virtual string defaultSettingString()
		{
			return settingString(defaultValues());
		}

		private string settingString(string[] values)
		{
			// Text layout: the [SECTION] header line, then one name=value line per setting in
			// settingNames order, then one empty line.
			StringBuilder strBuffer = new StringBuilder();
			strBuffer.Append("[" + SECTION + "]").Append(Constants_Fields.CRLF);
			for (int i = 0; i < settingNames.Length; i++)
			{
				strBuffer.Append(settingNames[i]).Append("=").Append(values[i]).Append(Constants_Fields.CRLF);
			}
			return strBuffer.Append(Constants_Fields.CRLF).ToString();
		}

		/// <summary> Reads the section that saveToStream writes, its lines in the same order. </summary>
		public virtual void recallFromReader(StreamReader aReader)
		{
			string aLine = aReader.ReadLine();
			// Only the next line is checked for the header; if it is missing or lacks the header,
			// that one line has been consumed and nothing changes.
			if (aLine == null || aLine.IndexOf("[" + SECTION + "]") < 0)
			{
				return;
			}
			string[] values = new string[settingNames.Length];
			for (int i = 0; i < settingNames.Length; i++)
			{
				aLine = aReader.ReadLine();
				// Values are taken by position, not by name: the text after the first '=' on each
				// of the next fifteen lines. A line without '=' yields the whole line, because
				// IndexOf returns -1 and Substring starts at 0. Running out of lines leaves aLine
				// null, and the call throws.
				values[i] = aLine.Substring(aLine.IndexOf("=") + 1);
			}
			applySettings(values);
		}

		public virtual void saveToStream(BinaryWriter aStream)
		{
			// Writes the current values in the same section layout that defaultSettingString
			// builds from the defaults.
			aStream.Write(settingString(settingValues()));
		}

		/// <summary>
		/// This order defines the index used by settingValues, defaultValues and applySettings, so
		/// adding or moving a setting means changing all four together.
		/// </summary>
		private string[] settingNames = new string[] { "Converter Type", "Line Voltage Source", "Custom Frequency", "Maximum Line Voltage", "Trigger Voltage", "Maximum Turn On Time",
			"Output1 State", "Output1 Channel", "Output1 Voltage", "Output2 State", "Output2 Channel", "Output2 Voltage", "Output3 State", "Output3 Channel", "Output3 Voltage" };

		private string[] settingValues()
		{
			return new string[] { converterType, lineVoltageSource, customFrequency.ToString(), maximumLineVoltage.ToString(), triggerVoltage.ToString(), maximumTurnOnTime.ToString(),
				outputState[0], outputChannel[0], outputVoltage[0].ToString(), outputState[1], outputChannel[1], outputVoltage[1].ToString(), outputState[2], outputChannel[2], outputVoltage[2].ToString() };
		}

		private static string[] defaultValues()
		{
			// The output voltage defaults come from the *_MAX_VALUE fields.
			return new string[] { DefaultValues_Fields.DEFAULT_ACTOT_CONVERTER_TYPE, DefaultValues_Fields.DEFAULT_ACTOT_LINE_VOLTAGE_SOURCE, DefaultValues_Fields.DEFAULT_ACTOT_ACDC_CUSTOM_FREQUENCY_VALUE.ToString(),
				DefaultValues_Fields.DEFAULT_ACTOT_MAXIMUM_LINE_VOLTAGE.ToString(), DefaultValues_Fields.DEFAULT_ACTOT_TRIGGER_VOLTAGE.ToString(), DefaultValues_Fields.DEFAULT_ACTOT_MAXIMUM_TURN_ON_TIME.ToString(),
				DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT1_STATE, DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT1_CHANNEL, DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT1_MAX_VALUE.ToString(),
				DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT2_STATE, DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT2_CHANNEL, DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT2_MAX_VALUE.ToString(),
				DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT3_STATE, DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT3_CHANNEL, DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT3_MAX_VALUE.ToString() };
		}

		private void writeSettings(System.Xml.XmlDocument srXmlDocument, string[] values)
		{
			System.Xml.XmlElement targetNode = SaveRecallXmlUtility.CreateSection(srXmlDocument, SECTION);
			// If the section cannot be created, nothing is written and no error is raised.
			if (null != targetNode)
			{
				for (int i = 0; i < settingNames.Length; i++)
				{
					SaveRecallXmlUtility.SetValue(srXmlDocument, targetNode, settingNames[i], values[i]);
				}
			}
		}

		public void SetProperties(System.Xml.XmlDocument srXmlDocument)
		{
			writeSettings(srXmlDocument, settingValues());
		}

		public void SetDefaultProperties(System.Xml.XmlDocument srXmlDocument)
		{
			writeSettings(srXmlDocument, defaultValues());
		}

		public void LoadProperties(System.Xml.XmlDocument srXmlDocument)
		{
			System.Xml.XmlElement targetNode = SaveRecallXmlUtility.GetSection(srXmlDocument, SECTION);
			// A document without this section leaves every setting unchanged.
			if (null != targetNode)
			{
				string[] values = new string[settingNames.Length];
				for (int i = 0; i < settingNames.Length; i++)
				{
					values[i] = SaveRecallXmlUtility.GetValue(targetNode, settingNames[i]);
				}
				applySettings(values);
			}
		}

		private void applySettings(string[] values)
		{
			ACTurnOnTimeConverterType = values[0];
			ACTurnOnTimeLineVoltageSource = values[1];
			ACTurnOnTimeACDCCustomFrequencyValue = Convert.ToDouble(values[2]);
			ACTurnOnTimeMaximumLineVoltage = Convert.ToDouble(values[3]);
			ACTurnOnTimeTriggerVoltage = Convert.ToDouble(values[4]);
			ACTurnOnTimeMaximumTurnOnTime = Convert.ToDouble(values[5]);
			ACTurnOnTimeOutput1state = values[6];
			ACTurnOnTimeOutput1Channel = values[7];
			ACTurnOnTimeOutput1Voltage = Convert.ToDouble(values[8]);
			ACTurnOnTimeOutput2state = values[9];
			ACTurnOnTimeOutput2Channel = values[10];
			ACTurnOnTimeOutput2Voltage = Convert.ToDouble(values[11]);
			ACTurnOnTimeOutput3state = values[12];
			ACTurnOnTimeOutput3Channel = values[13];
			ACTurnOnTimeOutput3Voltage = Convert.ToDouble(values[14]);
		}
		#endregion
	}
}
