/*
 * Holds the total power quality settings for current harmonics as one shared instance, adding a
 * power and an energy waveform destination to the inherited harmonics settings. The settings move
 * through two save formats. One is a text section of key=value lines, written by saveToStream and
 * read back in the same order by recallFromReader. The other is an XML section, written by
 * SetProperties or SetDefaultProperties and read by LoadProperties. Each destination setter raises
 * a property-change event and, when the remote interface is enabled, forwards the change through
 * sendRGPIBCommand. propertyChange watches the two remote destination names returned by
 * submitPropertyNames and applies a new destination only when it is a math channel that exists for
 * the current channel count.
 */
using System;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using System.Collections;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.currentharmonics;
using System.IO;
using beltara.util;
using System.Xml;
using System.Text;
using Zalrotor.Scope.Applications.Util;

namespace Zalrotor.Scope.Applications.PWR.totalpowerquality
{

	/// <summary>
	/// Summary description for TotalPowerQualityCurrentHarmonicsConfigInputs.
	/// </summary>
	public class TotalPowerQualityCurrentHarmonicsConfigInputs : CurrentHarmonicsConfigInputs, TotalPowerQualityConfigInterface,
		CurrentHarmonicsConfigInterface, SaveRecallObject, ISaveRecall
	{
		//Private Constructor to prevent multiple copies..this is singleton class
		private TotalPowerQualityCurrentHarmonicsConfigInputs()
		{
			// Assigns the fields directly rather than through the properties, so building the
			// instance raises no property-change event and sends no remote command.
			this.energyMathDestination = DefaultValues_Fields.DEFAULT_TPQ_ENERGY_MATH_DESTINATION;
			this.powerMathDestination = DefaultValues_Fields.DEFAULT_TPQ_POWER_MATH_DESTINATION;
		}

		/// <summary>
		/// Runs the base reset first and then sets this class's values, so autoPwrCal, the remote
		/// measurement name and both destinations end up with the values below whatever
		/// base.initialize left; the destinations again go to the fields, so no event or remote
		/// command follows.
		/// </summary>
		public override void initialize()
		{
			base.initialize();

			this.autoPwrCal = true;
			this.rgpib_meas_name = "tpq";

			this.energyMathDestination = DefaultValues_Fields.DEFAULT_TPQ_ENERGY_MATH_DESTINATION;
			this.powerMathDestination = DefaultValues_Fields.DEFAULT_TPQ_POWER_MATH_DESTINATION;
		}

		/// <summary>
		/// Builds the text section used when no saved settings exist: a bracketed header, one
		/// key=value line per setting joined with CRLF, and a closing blank line after the energy
		/// destination. The AMD14 filter default is the literal true, which recallFromReader turns
		/// on because it compares without regard to letter case.
		/// </summary>
		public override string defaultSettingString()
		{
			StringBuilder defaultString = new StringBuilder();
			// This bracketed header is the text recallFromReader searches for, and saveToStream
			// writes the same line, so the three must change together.
			defaultString.Append("[TotalPowerQualityCurrentHarmonicsConfigInputs]").Append(Constants_Fields.CRLF);
			defaultString.Append("TPQ Standard Type=").Append(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_STANDARD).Append(Constants_Fields.CRLF);

			defaultString.Append("TPQ IEC Line Frequency=").Append(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_SIGNAL_TYPE).Append(Constants_Fields.CRLF);
			defaultString.Append("TPQ IEC Harmonic Table=").Append(DefaultValues_Fields.DEFAULT_TPQ_HARMONIC_TABLE).Append(Constants_Fields.CRLF);

			defaultString.Append("TPQ AMD14 Line Frequency=").Append(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_SIGNAL_TYPE).Append(Constants_Fields.CRLF);
			defaultString.Append("TPQ AMD14 Harmonic Table=").Append(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_HARMONICS_TABLE).Append(Constants_Fields.CRLF);
			defaultString.Append("TPQ AMD14 Filter Enabled=").Append("true").Append(Constants_Fields.CRLF);

			defaultString.Append("TPQ MIL Line Frequency=").Append(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_MIL_SIGNAL_TYPE).Append(Constants_Fields.CRLF);
			defaultString.Append("TPQ IProbe Table Status==").Append(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_IPROBE_TABLE_STATUS).Append(Constants_Fields.CRLF);
			defaultString.Append("TPQ I Probe Table=").Append(DefaultValues_Fields.DEFAULT_TPQ_IPROBE_TABLE).Append(Constants_Fields.CRLF);
			defaultString.Append("Power Waveform Destination=").Append(DefaultValues_Fields.DEFAULT_TPQ_POWER_MATH_DESTINATION).Append(Constants_Fields.CRLF);
			defaultString.Append("Energy Waveform Destination=").Append(DefaultValues_Fields.DEFAULT_TPQ_ENERGY_MATH_DESTINATION).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
			return defaultString.ToString();
		}

		/// <summary>
		/// Restores the settings from a text stream positioned at this section's header. If the
		/// first line is missing at end of stream, cannot be read or lacks the header, nothing more
		/// is read and every setting keeps its current value. Otherwise the eleven values are taken
		/// one after another in the order saveToStream writes them, so adding, removing or moving a
		/// line in one method must be done in the other too.
		/// </summary>
		public override void recallFromReader(StreamReader aReader)
		{
			string att;
			string tempString;
			int inx = 0;
			Pwr2SaveRecallDispatcher saveRecallDispatcher = PWR2App.Application.SaveRecallDispatcher;
			try
			{
				// Find the section to read
				att = aReader.ReadLine();
			}

			catch (System.IO.IOException)
			{
				att = "";
			}
			// A null line means end of stream. IndexOf accepts the header anywhere within the
			// line, and a result of -1 in either case leaves the stored values untouched.
			inx = (null == att) ? -1 : att.IndexOf("[TotalPowerQualityCurrentHarmonicsConfigInputs]");
			if (-1 == inx)
			{
				// cannot find the section; the current values are kept
			}
			else
			{
				// Each text setting below treats the exact, case-sensitive string "invalid" from
				// the dispatcher as no value and assigns the default in its place; any other text,
				// including an empty one, is assigned as it stands.
				tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_STANDARD;
				}
				CurrentHarmonicsStandard = tempString;

				tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_SIGNAL_TYPE;
				}
				CurrentHarmonicsSignalType = tempString;

				tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_HARMONIC_TABLE;
				}
				this.CurrentHarmonicsHarmonicTable = tempString;

				tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_SIGNAL_TYPE;
				}
				this.CurrentHarmonicsAmendment14SignalType = tempString;

				tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_HARMONICS_TABLE;
				}
				this.CurrentHarmonicsAmendment14HarmonicTable = tempString;

				// The text "true" in any letter case turns the filter on. Any other text turns it
				// off.
				tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("true", StringComparison.OrdinalIgnoreCase))
					CurrentHarmonicsAmendment14FilterEnabled = true;
				else
				{
					CurrentHarmonicsAmendment14FilterEnabled = false;
				}

				tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_MIL_SIGNAL_TYPE;
				}
				this.CurrentHarmonicsMILSignalType = tempString;

				// Any text other than "true", in any letter case, turns the current-probe
				// table off.
				tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("true", StringComparison.OrdinalIgnoreCase))
				{
					CurrentHarmonicsIProbeTableEnabled = true;
				}
				else
				{
					CurrentHarmonicsIProbeTableEnabled = false;
				}

				tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_TPQ_IPROBE_TABLE;
				}
				CurrentHarmonicsIProbeTable = tempString;

				tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_TPQ_POWER_MATH_DESTINATION;
				}
				// The destinations go through their setters, so a recalled value that differs from
				// the current one raises a property-change event and, with the remote interface
				// enabled, sends a remote command; an equal value does neither.
				this.TotalPowerQuailtyPowerMathDestination = tempString;

				tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_TPQ_ENERGY_MATH_DESTINATION;
				}
				this.TotalPowerQuailtyEnergyMathDestination = tempString;

				try
				{
					// Consumes one more line after the last value; in a section written by
					// saveToStream this is the blank line that closes it, leaving the stream past
					// the end of this section.
					att = aReader.ReadLine();
				}
				catch (System.IO.IOException e)
				{
					// A read failure here is only printed; the settings already recalled stay in
					// place.
					SupportClass.WriteStackTrace(e, Console.Error);
				}
				catch (System.Exception exp)
				{
					handleException(exp);
				}
			}
		}
		#region ISaveRecall implementation

		/// <summary>
		/// Writes the current settings into an XML section; if CreateSection gives no section,
		/// nothing is written. Unlike the text format, this section also carries the IEC and AMD14
		/// class types. Each SetValue result is stored in retVal and replaced by the next, so a
		/// false result from one call does not stop the remaining writes.
		/// </summary>
		public void SetProperties(XmlDocument srXmlDocument)
		{
			XmlElement section = SaveRecallXmlUtility.CreateSection(srXmlDocument, "TotalPowerQualityCurrentHarmonicsConfigInputs");
			if (null == section)
				return;
			bool retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ Standard Type", this.CurrentHarmonicsStandard.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ IEC Line Frequency", this.CurrentHarmonicsSignalType.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ IEC Harmonic Table", this.CurrentHarmonicsHarmonicTable.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ IEC Class Type", this.CurrentHarmonicsIECStandardClassType.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ AMD14 Line Frequency", this.CurrentHarmonicsAmendment14SignalType.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ AMD14 Harmonic Table", this.CurrentHarmonicsAmendment14HarmonicTable.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ AMD14 Class Type", this.CurrentHarmonicsAmendment14ClassType.ToString());
			// bool.ToString writes True or False with a capital letter; LoadProperties reads these
			// back with bool.Parse, which ignores letter case.
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ AMD14 Filter Enabled", this.CurrentHarmonicsAmendment14FilterEnabled.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ MIL Line Frequency", this.CurrentHarmonicsMILSignalType.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ IProbe Table Status", this.CurrentHarmonicsIProbeTableEnabled.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ I Probe Table", this.CurrentHarmonicsIProbeTable.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Power Waveform Destination", this.TotalPowerQuailtyPowerMathDestination.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Energy Waveform Destination", this.TotalPowerQuailtyEnergyMathDestination.ToString());
		}

		/// <summary>
		/// Writes the same thirteen keys as SetProperties in the same order, each filled from a
		/// default constant instead of the current value, and leaves the object's own settings
		/// unchanged.
		/// </summary>
		public void SetDefaultProperties(XmlDocument srXmlDocument)
		{
			XmlElement section = SaveRecallXmlUtility.CreateSection(srXmlDocument, "TotalPowerQualityCurrentHarmonicsConfigInputs");
			if (null == section)
				return;
			bool retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ Standard Type", DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_STANDARD.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ IEC Line Frequency", DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_SIGNAL_TYPE.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ IEC Harmonic Table", DefaultValues_Fields.DEFAULT_TPQ_HARMONIC_TABLE.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ IEC Class Type", DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_EQUIP_CLASS.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ AMD14 Line Frequency", DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_SIGNAL_TYPE.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ AMD14 Harmonic Table", DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_HARMONICS_TABLE.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ AMD14 Class Type", DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_EQUIP_CLASS.ToString());
			// The filter default is the constant true, written as True, matching the literal in
			// defaultSettingString.
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ AMD14 Filter Enabled", true.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ MIL Line Frequency", DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_MIL_SIGNAL_TYPE.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ IProbe Table Status", DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_IPROBE_TABLE_STATUS.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "TPQ I Probe Table", DefaultValues_Fields.DEFAULT_TPQ_IPROBE_TABLE.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Power Waveform Destination", DefaultValues_Fields.DEFAULT_TPQ_POWER_MATH_DESTINATION.ToString());
			retVal = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Energy Waveform Destination", DefaultValues_Fields.DEFAULT_TPQ_ENERGY_MATH_DESTINATION.ToString());
		}

		/// <summary>
		/// Reads the XML section back into the settings through their properties; a missing section
		/// leaves every setting unchanged. Values are assigned in key order, so if one step throws,
		/// the settings assigned before it keep their new values and the rest keep their old ones.
		/// </summary>
		public void LoadProperties(XmlDocument srXmlDocument)
		{
			XmlElement section = SaveRecallXmlUtility.GetSection(srXmlDocument, "TotalPowerQualityCurrentHarmonicsConfigInputs");
			if (null == section)
				return;
			string val_String;
			val_String = SaveRecallXmlUtility.GetValue(section, "TPQ Standard Type");
			CurrentHarmonicsStandard = val_String;
			val_String = SaveRecallXmlUtility.GetValue(section, "TPQ IEC Line Frequency");
			CurrentHarmonicsSignalType = val_String;
			val_String = SaveRecallXmlUtility.GetValue(section, "TPQ IEC Harmonic Table");
			CurrentHarmonicsHarmonicTable = val_String;
			val_String = SaveRecallXmlUtility.GetValue(section, "TPQ IEC Class Type");
			CurrentHarmonicsIECStandardClassType = val_String;
			val_String = SaveRecallXmlUtility.GetValue(section, "TPQ AMD14 Line Frequency");
			CurrentHarmonicsAmendment14SignalType = val_String;
			val_String = SaveRecallXmlUtility.GetValue(section, "TPQ AMD14 Harmonic Table");
			CurrentHarmonicsAmendment14HarmonicTable = val_String;
			val_String = SaveRecallXmlUtility.GetValue(section, "TPQ AMD14 Class Type");
			CurrentHarmonicsAmendment14ClassType = val_String;
			val_String = SaveRecallXmlUtility.GetValue(section, "TPQ AMD14 Filter Enabled");
			// bool.Parse accepts True or False in any letter case, as SetProperties writes them;
			// null or any other text makes it throw, and this method has no handler, so the
			// exception reaches the caller.
			if (bool.Parse(val_String))
			{
				CurrentHarmonicsAmendment14FilterEnabled = true;

			}
			else
			{
				CurrentHarmonicsAmendment14FilterEnabled = false;

			}

			val_String = SaveRecallXmlUtility.GetValue(section, "TPQ MIL Line Frequency");
			CurrentHarmonicsMILSignalType = val_String;

			val_String = SaveRecallXmlUtility.GetValue(section, "TPQ IProbe Table Status");
			if (bool.Parse(val_String))
			{
				CurrentHarmonicsIProbeTableEnabled = true;

			}
			else
			{
				CurrentHarmonicsIProbeTableEnabled = false;

			}
			val_String = SaveRecallXmlUtility.GetValue(section, "TPQ I Probe Table");
			CurrentHarmonicsIProbeTable = val_String;

			val_String = SaveRecallXmlUtility.GetValue(section, "Power Waveform Destination");
			TotalPowerQuailtyPowerMathDestination = val_String;


			val_String = SaveRecallXmlUtility.GetValue(section, "Energy Waveform Destination");
			TotalPowerQuailtyEnergyMathDestination = val_String;
		}
		#endregion
		/// <summary>
		/// The save dispatcher's writer puts the text in the file as plain lines.
		/// </summary>
		public override void saveToStream(BinaryWriter aStream)
		{
			// Builds the text section in the order recallFromReader reads it. Boolean settings are
			// appended as True or False, which the recall accepts because it compares with "true"
			// while ignoring case.
			StringBuilder defaultString = new StringBuilder();
			defaultString.Append("[TotalPowerQualityCurrentHarmonicsConfigInputs]").Append(Constants_Fields.CRLF);

			defaultString.Append("TPQ Standard Type=").Append(this.CurrentHarmonicsStandard).
				Append(Constants_Fields.CRLF);
			// recallFromReader passes no key name when reading, so the key text on a line does not
			// decide which setting it fills; only the line's position does.
			defaultString.Append("TPQ Line Frequency=").Append(this.CurrentHarmonicsSignalType).
				Append(Constants_Fields.CRLF);
			defaultString.Append("TPQ Harmonic Table=").Append(this.CurrentHarmonicsHarmonicTable).
				Append(Constants_Fields.CRLF);
			defaultString.Append("TPQ AMD14 Line Frequency=").Append(this.CurrentHarmonicsAmendment14SignalType).
				Append(Constants_Fields.CRLF);
			defaultString.Append("TPQ AMD14 Harmonic Table=").Append(this.CurrentHarmonicsAmendment14HarmonicTable).
				Append(Constants_Fields.CRLF);
			defaultString.Append("TPQ AMD14 Filter Enabled=").Append(this.CurrentHarmonicsAmendment14FilterEnabled).
				Append(Constants_Fields.CRLF);
			defaultString.Append("TPQ MIL Line Frequency=").Append(this.CurrentHarmonicsMILSignalType).
				Append(Constants_Fields.CRLF);
			defaultString.Append("TPQ IProbe Table Status=").Append(this.CurrentHarmonicsIProbeTableEnabled).
				Append(Constants_Fields.CRLF);
			defaultString.Append("TPQ I Probe Table=").Append(this.CurrentHarmonicsIProbeTable).
					Append(Constants_Fields.CRLF);
			defaultString.Append("Power Waveform Destination=").Append(this.TotalPowerQuailtyPowerMathDestination).
				Append(Constants_Fields.CRLF);
			defaultString.Append("Energy Waveform Destination=").Append(this.TotalPowerQuailtyEnergyMathDestination).
				Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
			// Failures are printed and not rethrown. An IOException gets a fixed message on the
			// error stream, and any other exception gets the type name and a stack trace on
			// standard output.
			try
			{
				aStream.Write(defaultString.ToString());
			}
			catch (System.IO.IOException)
			{
				Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
			}
			catch (System.Exception aExp)
			{
				Console.Out.WriteLine(this.GetType().FullName + ".propertyChange:");
				handleException(aExp);
			}
		}
		/// <summary>
		/// Shared by the recall and save paths to print a stack trace on standard output without
		/// rethrowing.
		/// </summary>
		private void handleException(System.Exception exception)
		{

			SupportClass.WriteStackTrace(exception, Console.Out);
		}
		#region Instance Variables

		/// <summary>
		/// TPQ standard Instance variable "energyMathDestination" has the destination of the energy waveform
		/// </summary>
		private string energyMathDestination;

		/// <summary>
		/// TPQ standard Instance variable "powerMathDestination" has the destination of the power waveform
		/// </summary>
		private string powerMathDestination;


		#endregion

		/// <summary>
		/// Get the energy destination of the energy waveform
		/// </summary>
		public virtual string TotalPowerQuailtyEnergyMathDestination
		{
			get { return energyMathDestination; }
			set
			{
				// First store the old value
				string oldValue = this.energyMathDestination;
				// Strings compare by value here, so assigning the current destination again raises
				// no event and sends no remote command. The field is updated before the event is
				// raised, so listeners that read the property see the new value.
				if (oldValue != value)
				{// We have a new selection
					energyMathDestination = value;

					PWRPropertyChangedEventArgs propChangedEvtArgs = new PWRPropertyChangedEventArgs(PropertyNameConstants.TOTAL_POWER_QUALITY_ENERGY_MATH_DESTINATION, oldValue,
						value);
					// The event goes out before the remote command, so local listeners hear of the
					// change whether or not the remote interface is enabled.
					OnPropertyChange(propChangedEvtArgs);

					// Send out RGPIB Command
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_TPQ_ENERGY_DESTINATION, oldValue, value);

				}// end of if previous value IS NOT THE NEW SELECTION

			}
		}
		/// <summary>
		/// Get the power destination of the power waveform
		/// </summary>
		public virtual string TotalPowerQuailtyPowerMathDestination
		{
			get { return powerMathDestination; }
			set
			{
				// First store the old value
				string oldValue = this.powerMathDestination;
				// Same rule as the energy destination: only a different value is stored, announced
				// and sent to the remote interface, in that order.
				if (oldValue != value)
				{// We have a new selection
					powerMathDestination = value;

					PWRPropertyChangedEventArgs propChangedEvtArgs = new PWRPropertyChangedEventArgs(PropertyNameConstants.TOTAL_POWER_QUALITY_POWER_MATH_DESTINATION, oldValue,
						value);
					OnPropertyChange(propChangedEvtArgs);

					// Send out RGPIB Command
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_TPQ_PWR_DESTINATION, oldValue, value);

				}// end of if previous value IS NOT THE NEW SELECTION

			}
		}


		/// <summary>
		/// Singleton instance of this class.
		/// </summary>
		private static TotalPowerQualityCurrentHarmonicsConfigInputs afieldInput = null;

		/// <summary>
		/// Retrieves the singleton instance of this class.
		/// An instance is created if none already exists.
		/// </summary>
		/// <returns>
		/// Returns  a singleton instance(type <code>CurrentHarmonicsConfigInputs</code>) of this class.
		/// </returns>
		public static CurrentHarmonicsConfigInputs getCurrentHarmonicsConfigInputs()
		{
			// The instance is made on the first call and reused afterwards; the constructor is
			// private, so this is the only way to get one.
			if (afieldInput == null)
			{
				// a new instance is created only if the
				// instance variable is null
				afieldInput = new TotalPowerQualityCurrentHarmonicsConfigInputs();
			}// end if
			return (TotalPowerQualityCurrentHarmonicsConfigInputs)afieldInput;
		}// end method getCurrentHarmonicsConfigInputs

		/// <summary>
		/// Listens for changes of the power and energy waveform destinations and
		/// applies a new destination when it names a math channel that is
		/// available for the instrument's number of channels.
		/// </summary>
		/// <param name="event_sender">The sender of the event.</param>
		/// <param name="anEvt">
		/// This is a property change event (type <code>SupportClass.PropertyChangingEventArgs</code>).
		/// </param>
		public override void propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
			// The base class handles the event first, and then this method handles the two
			// destination names. The channel count is read before the try block, so a failure
			// there is not caught here.
			base.propertyChange(event_sender, anEvt);
			int nChan = PWR2App.Application.ApplicationInpts.getNOOFChannel();
			try
			// begin try block
			{
				// Get the property name being watched.
				if (null == anEvt) return;


				string propertyName = anEvt.PropertyName;


				//
				// Change in the <code> TPQ Destination of the Power Waveform </code>.
				//
				string waveDestPower;

				// Example: with four channels, a new value of Constants_Fields.MATH3 is stored;
				// with two channels it is ignored and the old destination stays, since only MATH1
				// and MATH2 are accepted. Any other channel count, or a null value, changes
				// nothing.
				if (propertyName.Equals(RGPIBPropertyNames_Fields.RGPIB_TPQ_PWR_DESTINATION))
				{
					// A new value that is not a string makes the cast throw; the catch below
					// prints it and no destination changes.
					waveDestPower = (String)anEvt.NewValue;
					if (null != waveDestPower)
					{
						if (nChan == 4)
						{
							if (waveDestPower.Equals(Constants_Fields.MATH1) ||
								waveDestPower.Equals(Constants_Fields.MATH2) ||
								waveDestPower.Equals(Constants_Fields.MATH3) ||
								waveDestPower.Equals(Constants_Fields.MATH4))

							{
								// Applied through the setter, so an accepted value equal to the
								// stored one raises no further event or command.
								TotalPowerQuailtyPowerMathDestination = waveDestPower;

							}
						}
						else if (nChan == 2)
						{
							if (waveDestPower.Equals(Constants_Fields.MATH1) ||
								waveDestPower.Equals(Constants_Fields.MATH2))

							{
								TotalPowerQuailtyPowerMathDestination = waveDestPower;

							}
						}
					}
				}

				//
				// Change in the <code> TPQ Destination of the energy Waveform </code>.
				//
				else if (propertyName.Equals(RGPIBPropertyNames_Fields.RGPIB_TPQ_ENERGY_DESTINATION))
				{
					// Same checks as for the power destination; the reused variable holds the
					// energy destination here.
					waveDestPower = (String)anEvt.NewValue;
					if (null != waveDestPower)
					{
						if (nChan == 4)
						{
							if (waveDestPower.Equals(Constants_Fields.MATH1) ||
								waveDestPower.Equals(Constants_Fields.MATH2) ||
								waveDestPower.Equals(Constants_Fields.MATH3) ||
								waveDestPower.Equals(Constants_Fields.MATH4))

							{
								TotalPowerQuailtyEnergyMathDestination = waveDestPower;

							}
						}
						else if (nChan == 2)
						{
							if (waveDestPower.Equals(Constants_Fields.MATH1) ||
								waveDestPower.Equals(Constants_Fields.MATH2))

							{
								TotalPowerQuailtyEnergyMathDestination = waveDestPower;

							}
						}
					}
				}

			} // end try block
			catch (Exception e)
			{
				// Any exception in handling is printed to standard output and not rethrown.
				SupportClass.WriteStackTrace(e, Console.Out);
			}
		} // end method propertyChange

		/// <summary>
		/// Adds the two remote destination names to the inherited aList after the base call and
		/// returns that list; the base call's own return value is not used.
		/// </summary>
		public override System.Collections.ArrayList submitPropertyNames()
		{
			base.submitPropertyNames();
			aList.Add(RGPIBPropertyNames_Fields.RGPIB_TPQ_PWR_DESTINATION);
			aList.Add(RGPIBPropertyNames_Fields.RGPIB_TPQ_ENERGY_DESTINATION);
			return aList;
		}

		/// <summary>
		/// This method is called after the application gets loaded, and the RGPIB
		/// interface is activated.
		/// </summary>
		public void intializeRGPIBCommands()
		{
			// Explicitly set the power and energy waveform destinations.
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_TPQ_PWR_DESTINATION, null, Constants_Fields.MATH1);
			// Both sends pass null as the old value and fixed channels, Constants_Fields.MATH1 for
			// power and MATH2 for energy, regardless of the stored destinations, and neither field
			// is changed; with the remote interface disabled nothing is sent.
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_TPQ_ENERGY_DESTINATION, null, Constants_Fields.MATH2);

		}

		/// <summary>
		/// Method that sends remote commands to the scope's remote interface
		/// </summary>
		/// <param name="VariableName">  - The Key for the remote command
		/// </param>
		/// <param name="OldValue">       - The previous configuration
		/// </param>
		/// <param name="NewValue">       - The new configuration
		/// </param>
		protected void sendRGPIBCommand(System.String VariableName, System.String OldValue,
			System.String NewValue)
		{
			// When PWR2App.EnableRGPIB is false the change is not sent, and nothing is kept to
			// send later.
			if (PWR2App.EnableRGPIB)
			{
				remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
			}
		}//end sendRGPIBCommand

		/// <summary>
		/// Method that sends remote commands to the scope's remote interface
		/// </summary>
		/// <param name="VariableName">  - The Key for the remote command
		/// </param>
		/// <param name="OldValue">       - The previous configuration
		/// </param>
		/// <param name="NewValue">       - The new configuration
		/// </param>
		protected void sendRGPIBCommand(System.String VariableName, double OldValue,
			double NewValue)
		{
			if (PWR2App.EnableRGPIB)
			{
				// Doubles become text with the current culture's default format, so a value such
				// as 0.5 may be sent as 0,5 under a culture that uses a decimal comma.
				remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
			}
		}//end sendRGPIBCommand

		/// <summary>
		/// Method that sends remote commands to the scope's remote interface
		/// </summary>
		/// <param name="VariableName">  - The Key for the remote command
		/// </param>
		/// <param name="OldValue">       - The previous configuration
		/// </param>
		/// <param name="NewValue">       - The new configuration
		/// </param>
		protected void sendRGPIBCommand(System.String VariableName, bool OldValue,
			bool NewValue)
		{
			// Uses lowercase true and false rather than bool.ToString, which would give True and
			// False. The strings are built even when the remote interface is off.
			System.String OldValueString = OldValue ? "true" : "false";
			System.String NewValueString = NewValue ? "true" : "false";
			if (PWR2App.EnableRGPIB)
			{
				remoteDispatcher.DispatchEventToScope(VariableName, OldValueString, NewValueString);
			}//if
		}//end sendRGPIBCommand
		/// <summary>
		/// Taken from the static AILRemoteVariableDispatcher.RemoteDispatcher when the instance is
		/// constructed; all three sendRGPIBCommand overloads dispatch through it.
		/// </summary>
		private AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;
	} // end class TotalPowerQualityCurrentHarmonicsConfigInputs
} // end namespace
