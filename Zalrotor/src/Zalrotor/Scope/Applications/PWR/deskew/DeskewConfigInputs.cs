/*
 * Holds the settings used to generate deskew waveforms: two source names, a reference level and a
 * hysteresis level for each source, an edge count, a slope, a source type and a deskew type. Every
 * setter compares the new value with the old one and, only when they differ, stores it and raises
 * PropertyChange with the property name and both values. The settings are saved as an ini-style
 * "[Real Time Deskew]" text section by saveToStream and read back value by value by
 * recallFromReader. They are also saved as an XML section by SetProperties and read by
 * LoadProperties. The text reader takes values in a fixed order and does no key matching here, so
 * saveToStream, defaultSettingString and recallFromReader must keep the same line order.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using beltara.util;

using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.AILClassLibrary;
using System.Xml;

namespace Zalrotor.Scope.Applications.PWR.deskew
{
	/// <summary>
	/// This is an implementation class which provides an interface to set and read properties
	/// that represent the configuration for the generation of deskew waveforms using the
	/// deskew algorithm
	/// </summary>
	public class DeskewConfigInputs : SaveRecallObject, DeskewConfigInterface, PWRPropertySupport, PropertySupport, ISaveRecall
	{

		/// <summary>
		/// Each field starts at its DefaultValues_Fields value, the same constants that
		/// defaultSettingString and SetDefaultProperties write; those two methods write the slope
		/// as the literal Rise rather than from DEFAULT_DESKEW_SLOPE.
		/// </summary>
		private int numEdges = DefaultValues_Fields.DEFAULT_DESKEW_EDGES;

		/// <summary>
		/// Every save and recall path in this class encodes 1 as Rise and 2 as Fall; any other
		/// value is never written as a Slope entry and is never produced by a recall.
		/// </summary>
		private sbyte slope = DefaultValues_Fields.DEFAULT_DESKEW_SLOPE;

		private System.String fromSource = DefaultValues_Fields.DEFAULT_DESKEW_FROM_SOURCE;

		private System.String toSource = DefaultValues_Fields.DEFAULT_DESKEW_TO_SOURCE;

		private double hysterfrom = DefaultValues_Fields.DEFAULT_DESKEW_FROM_HYSTERESIS;

		private double hysterto = DefaultValues_Fields.DEFAULT_DESKEW_TO_HYSTERESIS;

		private double refLevelfrom = DefaultValues_Fields.DEFAULT_DESKEW_FROM_REFERENCE_LEVEL;

		private double refLevelto = DefaultValues_Fields.DEFAULT_DESKEW_TO_REFERENCE_LEVEL;

        /// <summary>
        /// Compared by exact, case-sensitive match with "deskew external source" when saving and
        /// recalling; only that value causes the Slope entry to be written or read.
        /// </summary>
        private System.String sourceType = DefaultValues_Fields.DEFAULT_DESKEW_SOURCE_TYPE;

        /// <summary> registered property change listeners</summary>
		private Zalrotor.Scope.Applications.PWR.PWRPropertyChangedEventHandler propertyChangeHandlers;

        private bool sourceTypeExternal = false;

        private void InitBlock()
        {
        }

        public DeskewConfigInputs()
        {
            InitBlock();
        }

        public virtual double FromHysteresisLevel
        {
            get
            {
                return hysterfrom;
            }

            set
            {
                // Every setter below follows the same pattern: the old value is kept so the event
                // carries both old and new, and the field is assigned before the event fires, so
                // listeners that read this object already see the new value.
                double tHysterFrom = this.hysterfrom;
                // Equal values raise nothing, so a recall that repeats an unchanged setting fires
                // no event for it; because NaN != NaN is true, assigning NaN while the field
                // already holds NaN still fires an event each time.
                if (tHysterFrom != value)
                {
                    this.hysterfrom = value;
                    PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(
                      PropertyNameConstants.DESKEW_FROM_HYSTERISIS_LEVEL,
                      tHysterFrom,
                      value);
                    OnPropertyChange(eventArgs);
                }
            }
        }

        public virtual double FromRefLevel
        {
            get
            {
                return refLevelfrom;
            }

            set
            {
                double tRefLeveFrom = this.refLevelfrom;
                if (tRefLeveFrom != value)
                {
                    this.refLevelfrom = value;
                    PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(
                      PropertyNameConstants.DESKEW_FROM_REF_LEVEL,
                      tRefLeveFrom,
                      value);
                    OnPropertyChange(eventArgs);
                }
            }
        }

        public virtual System.String FromSource
        {
            get
            {
                return fromSource;
            }

            set
            {
                System.String tFromSource = this.fromSource;
                // String.Equals is ordinal and case-sensitive, so changing "CH1" to "ch1" counts
                // as a change and fires an event; the call is made on the current value, so the
                // field must hold a non-null string whenever this setter runs.
                if (!tFromSource.Equals(value))
                {
                    this.fromSource = value;
                    PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(
                      PropertyNameConstants.DESKEW_FROM_SOURCE,
                      tFromSource,
                      value);
                    OnPropertyChange(eventArgs);
                }
            }
        }

        public virtual int NumEdges
        {
            get
            {
                return numEdges;
            }

            set
            {
                int tNumEdges = this.numEdges;
                if (tNumEdges != value)
                {
                    // No range check is made: zero or negative edge counts are stored and reported
                    // as given.
                    this.numEdges = value;
                    PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(
                      PropertyNameConstants.DESKEW_NUMBER_OF_EDGES,
                      tNumEdges,
                      value);
                    OnPropertyChange(eventArgs);
                }
            }
        }

        public virtual sbyte Slope
        {
            get
            {
                return slope;
            }

            set
            {
                sbyte tSlope = this.slope;
                if (tSlope != value)
                {
                    this.slope = value;
                    PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(
                      PropertyNameConstants.DESKEW_SLOPE,
                      tSlope,
                      value);
                    OnPropertyChange(eventArgs);
                }
            }
        }

        public virtual double ToHysteresisLevel
        {
            get
            {
                return hysterto;
            }

            set
            {
                double tHysterTo = this.hysterto;
                if (tHysterTo != value)
                {
                    this.hysterto = value;
                    PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(
                      PropertyNameConstants.DESKEW_TO_HYSTERISIS_LEVEL,
                      tHysterTo,
                      value);
                    OnPropertyChange(eventArgs);
                }
            }
        }

        public virtual double ToRefLevel
        {
            get
            {
                return refLevelto;
            }

            set
            {
                double tRefLevelTo = this.refLevelto;
                if (tRefLevelTo != value)
                {
                    this.refLevelto = value;
                    PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(
                      PropertyNameConstants.DESKEW_TO_REF_LEVEL,
                      tRefLevelTo,
                      value);
                    OnPropertyChange(eventArgs);
                }
            }
        }

        public virtual System.String ToSource
        {
            get
            {
                return toSource;
            }

            set
            {
                System.String tToSource = this.toSource;
                if (!tToSource.Equals(value))
                {
                    this.toSource = value;
                    PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(
                      PropertyNameConstants.DESKEW_TO_SOURCE,
                      tToSource,
                      value);
                    OnPropertyChange(eventArgs);
                }
            }
        }


        /// <summary>
        /// Returns the same field as the SourceType getter; the save methods read the source type
        /// through this method.
        /// </summary>
        public virtual System.String getSourceType()
        {
            return sourceType;
        }
        
		/// <summary>
		/// Setter method for default Source Type, Source_internal or Source_external
		/// </summary>
		public virtual System.String SourceType
        {
            get
            {
                return sourceType;
            }

            set
            {
                System.String tSourceType = this.sourceType;
                if (!tSourceType.Equals(value))
                {
                    this.sourceType = value;
                    // fire changed event
                    PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(
                      PropertyNameConstants.DESKEW_SOURCE_TYPE,
                      tSourceType,
                      value);
                    OnPropertyChange(eventArgs);

                }
            }
        }

		/// <summary>
		/// Provides the default setting for this class in a String form, meant to be
		/// set into the 'Deskew' section of an ini file.
		/// </summary>
		public virtual System.String defaultSettingString()
        {
            System.Text.StringBuilder tStringBuffer = new System.Text.StringBuilder();
            // This line order matches saveToStream and the order in which recallFromReader reads
            // values, so recalling this text fills the fields in sequence.
            tStringBuffer.Append("[Real Time Deskew]").Append(Constants_Fields.CRLF);
            tStringBuffer.Append("From Source=").Append(DefaultValues_Fields.DEFAULT_DESKEW_FROM_SOURCE).Append(Constants_Fields.CRLF);
            tStringBuffer.Append("To Source=").Append(DefaultValues_Fields.DEFAULT_DESKEW_TO_SOURCE).Append(Constants_Fields.CRLF);
            // Appending a double uses the current culture's number format, so a default of 0.5 is
            // written as 0,5 under a culture that uses a decimal comma.
            tStringBuffer.Append("From Reference Level=").Append(DefaultValues_Fields.DEFAULT_DESKEW_FROM_REFERENCE_LEVEL).Append(Constants_Fields.CRLF);
            tStringBuffer.Append("To Reference Level=").Append(DefaultValues_Fields.DEFAULT_DESKEW_TO_REFERENCE_LEVEL).Append(Constants_Fields.CRLF);
            tStringBuffer.Append("From Hyster=").Append(DefaultValues_Fields.DEFAULT_DESKEW_FROM_HYSTERESIS).Append(Constants_Fields.CRLF);
            tStringBuffer.Append("To Hyster=").Append(DefaultValues_Fields.DEFAULT_DESKEW_TO_HYSTERESIS).Append(Constants_Fields.CRLF);
            tStringBuffer.Append("Edges=").Append(DefaultValues_Fields.DEFAULT_DESKEW_EDGES).Append(Constants_Fields.CRLF);
            tStringBuffer.Append("Source=").Append(DefaultValues_Fields.DEFAULT_DESKEW_SOURCE_TYPE).Append(Constants_Fields.CRLF);
            // Unlike saveToStream, the default text always has a Slope line, whatever the default
            // source type is; the second CRLF leaves a blank line that ends the section.
            tStringBuffer.Append("Slope=").Append("Rise").Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);

			return tStringBuffer.ToString();
        }

		/// <summary>
		/// Reads the [Real Time Deskew] section of an ini file: From Source, To Source,
		/// From Reference Level, To Reference Level, From Hyster, To Hyster, Edges,
		/// Source and, for an external source, Slope, followed by a blank line.
		/// </summary>
		/// <param name="aReader">The StreamReader to read from</param>
		public virtual void recallFromReader(System.IO.StreamReader aReader)
        {
            double tDoubleRead; // used for reading in doubles
            System.String tStringRead; // used for reading in strings
            int idx = 0;
            int tNumEdgesValue;

            Pwr2SaveRecallDispatcher tPwr2SaveRecallDispatcher = PWR2App.Application.SaveRecallDispatcher;

            System.String tRealTimeDeskewSectionTag;
            try
            {
                //Expected to be [Real Time Deskew]
                tRealTimeDeskewSectionTag = aReader.ReadLine() ?? "";
            }
            catch (System.IO.IOException)
            {
                // If the first read fails, or the reader is already at the end, an empty tag makes
                // the section check below fail, so nothing is recalled.
                tRealTimeDeskewSectionTag = "";
            }
            // IndexOf finds the tag anywhere in the line, so leading spaces or trailing text still
            // match; if the tag is absent, nothing more is read and the reader stays just past
            // that one line.
            idx = tRealTimeDeskewSectionTag.IndexOf("[Real Time Deskew]");
            if (-1 != idx)
            {
                // The shared dispatcher fetches each value from the reader in turn; a result of
                // "invalid" is replaced by the matching default before assignment, so that text
                // never reaches the property.
                tStringRead = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (tStringRead.Equals("invalid"))
                {
                    tStringRead = DefaultValues_Fields.DEFAULT_DESKEW_FROM_SOURCE;
                }
                // Assigning through the property rather than the field raises a change event for
                // each recalled value that differs, one at a time, so listeners can see a mix of
                // old and recalled settings until the section is finished.
                this.FromSource = tStringRead;

                tStringRead = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (tStringRead.Equals("invalid"))
                {
                    tStringRead = DefaultValues_Fields.DEFAULT_DESKEW_TO_SOURCE;
                }
                this.ToSource = tStringRead;

                // The four levels have no "invalid" check; whatever double the dispatcher returns
                // is assigned.
                tDoubleRead = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
                this.FromRefLevel = tDoubleRead;

                tDoubleRead = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
                this.ToRefLevel = tDoubleRead;

                tDoubleRead = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
                this.FromHysteresisLevel = tDoubleRead;

                tDoubleRead = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
                this.ToHysteresisLevel = tDoubleRead;

                // Int32.Parse throws on text such as "four" or an empty string, and nothing here
                // catches it, so the exception leaves recallFromReader after the sources and
                // levels above have already changed.
                tNumEdgesValue = Int32.Parse(beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader));
                this.NumEdges = tNumEdgesValue;

                tStringRead = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (tStringRead.Equals("invalid"))
                {
                    tStringRead = DefaultValues_Fields.DEFAULT_DESKEW_SOURCE_TYPE;
                }
                this.SourceType = tStringRead;
                // The Slope line is read only for this exact source type, which matches
                // saveToStream writing it only then; for any other type, the next read is the
                // blank line.
                if (tStringRead.Equals("deskew external source"))
                {
                    tStringRead = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                    if (tStringRead.Equals("invalid"))
                    {
                        tStringRead = "Rise";
                    }
                    // Text other than Rise or Fall leaves Slope at its current value; "invalid"
                    // has already been mapped to Rise above.
                    if (tStringRead.Equals("Rise"))
                    {
                        this.Slope = System.SByte.Parse("1");
                    }
                    else if (tStringRead.Equals("Fall"))
                    {
                        this.Slope = System.SByte.Parse("2");
                    }
                }

                try
                {
                    // Consumes the blank line that ends the section, so the next section's reader
                    // starts at its tag; an IOException goes to standard error, any other
                    // exception goes to standard output, and neither is rethrown.
                    aReader.ReadLine();
                }
                catch (System.IO.IOException tIOException)
                {
                    SupportClass.WriteStackTrace(tIOException, System.Console.Error);
                }
                catch (System.Exception e)
                {
                    handleException(e);
                }
            }
        }

        #region ISaveRecall Members

        public void SetProperties(System.Xml.XmlDocument srXmlDocument)
        {
            // If CreateSection returns null, nothing is written; otherwise the keys are written in
            // the same order as in the text format.
            XmlElement xmlSectionDeskew = SaveRecallXmlUtility.CreateSection(srXmlDocument, "Real Time Deskew");
            if (null != xmlSectionDeskew)
            {
                bool setVal = true;
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "From Source", this.FromSource.ToString());
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "To Source", this.ToSource.ToString());
                // double.ToString here and double.Parse in LoadProperties both follow the current
                // culture, so the levels round-trip when they are saved and loaded under the same
                // culture.
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "From Reference Level", this.FromRefLevel.ToString());
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "To Reference Level", this.ToRefLevel.ToString());
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "From Hyster", this.FromHysteresisLevel.ToString());
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "To Hyster", this.ToHysteresisLevel.ToString());
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "Edges", this.NumEdges.ToString());
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "Source", this.getSourceType().ToString());
                // The Slope entry is written only for an external source, and only when the value
                // is 1 or 2; LoadProperties reads it back under the same condition.
                if (this.getSourceType().Equals("deskew external source"))
                {
                    if (this.Slope == 1)
                    {
                        setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "Slope", "Rise");
                    }
                    else if (this.Slope == 2)
                    {
                        setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "Slope", "Fall");
                    }
                }
            }
        }

        public void SetDefaultProperties(System.Xml.XmlDocument srXmlDocument)
        {
            // Writes the DefaultValues_Fields constants rather than the current fields, so this
            // object's own settings are left untouched; Slope is always written as Rise here.
            XmlElement xmlSectionDeskew = SaveRecallXmlUtility.CreateSection(srXmlDocument, "Real Time Deskew");
            if (null != xmlSectionDeskew)
            {
                bool setVal = true;
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "From Source", DefaultValues_Fields.DEFAULT_DESKEW_FROM_SOURCE.ToString());
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "To Source", DefaultValues_Fields.DEFAULT_DESKEW_TO_SOURCE.ToString());
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "From Reference Level", DefaultValues_Fields.DEFAULT_DESKEW_FROM_REFERENCE_LEVEL.ToString());
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "To Reference Level", DefaultValues_Fields.DEFAULT_DESKEW_TO_REFERENCE_LEVEL.ToString());
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "From Hyster", DefaultValues_Fields.DEFAULT_DESKEW_FROM_HYSTERESIS.ToString());
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "To Hyster", DefaultValues_Fields.DEFAULT_DESKEW_TO_HYSTERESIS.ToString());
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "Edges", DefaultValues_Fields.DEFAULT_DESKEW_EDGES.ToString());
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "Source", DefaultValues_Fields.DEFAULT_DESKEW_SOURCE_TYPE.ToString());
                setVal = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSectionDeskew, "Slope", "Rise");
            }
        }
        public void LoadProperties(System.Xml.XmlDocument srXmlDocument)
        {
            // If GetSection returns null, every setting stays unchanged.
            XmlElement xmlSectionDeskew = SaveRecallXmlUtility.GetSection(srXmlDocument, "Real Time Deskew");
            if (null != xmlSectionDeskew)
            {
                System.String tStringRead = SaveRecallXmlUtility.GetValue(xmlSectionDeskew, "From Source");
                this.FromSource = tStringRead;
                tStringRead = SaveRecallXmlUtility.GetValue(xmlSectionDeskew, "To Source");
                this.ToSource = tStringRead;
                tStringRead = SaveRecallXmlUtility.GetValue(xmlSectionDeskew, "From Reference Level");
                // There is no "invalid" substitution here: double.Parse and Int32.Parse throw on
                // missing or malformed text, and nothing catches the exception, so settings
                // earlier in the section stay changed when a later one fails.
                this.FromRefLevel = double.Parse(tStringRead);
                tStringRead = SaveRecallXmlUtility.GetValue(xmlSectionDeskew, "To Reference Level");
                this.ToRefLevel = double.Parse(tStringRead);
                tStringRead = SaveRecallXmlUtility.GetValue(xmlSectionDeskew, "From Hyster");
                this.FromHysteresisLevel = double.Parse(tStringRead);
                tStringRead = SaveRecallXmlUtility.GetValue(xmlSectionDeskew, "To Hyster");
                this.ToHysteresisLevel = double.Parse(tStringRead);

                tStringRead = SaveRecallXmlUtility.GetValue(xmlSectionDeskew, "Edges");
                this.NumEdges = Int32.Parse(tStringRead);
                tStringRead = SaveRecallXmlUtility.GetValue(xmlSectionDeskew, "Source");
                this.SourceType = tStringRead;
                // Slope is loaded only when the loaded source type is external; text other than
                // Rise or Fall leaves it unchanged.
                if (tStringRead.Equals("deskew external source"))
                {
                    tStringRead = SaveRecallXmlUtility.GetValue(xmlSectionDeskew, "Slope");
                    if (tStringRead.Equals("Rise"))
                    {
                        this.Slope = System.SByte.Parse("1");
                    }
                    else if (tStringRead.Equals("Fall"))
                    {
                        this.Slope = System.SByte.Parse("2");
                    }
                }
            }
        }

        #endregion

        public virtual void saveToStream(System.IO.BinaryWriter aStream)
        {
            //this makes a giant string, which VERY expensive,
            //but which seems to be the syntax we need to keep a
            //consistent ini file. And saving these rarely occurs.
            System.Text.StringBuilder tStringBuffer = new System.Text.StringBuilder();
            // Must keep the line order that recallFromReader reads; numbers pass through Append,
            // which uses current-culture formatting.
            tStringBuffer.Append("[Real Time Deskew]").Append(Constants_Fields.CRLF);
            tStringBuffer.Append("From Source=").Append(this.FromSource).Append(Constants_Fields.CRLF);
            tStringBuffer.Append("To Source=").Append(this.ToSource).Append(Constants_Fields.CRLF);
            tStringBuffer.Append("From Reference Level=").Append(this.FromRefLevel).Append(Constants_Fields.CRLF);
            tStringBuffer.Append("To Reference Level=").Append(this.ToRefLevel).Append(Constants_Fields.CRLF);
            tStringBuffer.Append("From Hyster=").Append(this.FromHysteresisLevel).Append(Constants_Fields.CRLF);
            tStringBuffer.Append("To Hyster=").Append(this.ToHysteresisLevel).Append(Constants_Fields.CRLF);
            tStringBuffer.Append("Edges=").Append(this.NumEdges).Append(Constants_Fields.CRLF);
            tStringBuffer.Append("Source=").Append(getSourceType()).Append(Constants_Fields.CRLF);
            // For an external source, the section ends with the Slope line and then a blank line;
            // otherwise it ends with just the blank line, which the final ReadLine in
            // recallFromReader consumes.
            if (getSourceType().Equals("deskew external source"))
            {
                if (this.Slope == 1)
                {
                    tStringBuffer.Append("Slope=").Append("Rise").Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
                }
                else if (this.Slope == 2)
                {
                    tStringBuffer.Append("Slope=").Append("Fall").Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
                }
            }
            else
            {
                tStringBuffer.Append(Constants_Fields.CRLF);
            }

            try
            {
                // The save dispatcher's writer puts the text in the file as plain lines.
                aStream.Write(tStringBuffer.ToString());
            }
            catch (System.IO.IOException)
            {
                // Write failures are reported and not rethrown, so a caller cannot tell from this
                // method whether the section was saved.
                System.Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
            }
            catch (System.Exception e)
            {
                System.Console.Out.WriteLine(this.GetType().FullName + ".propertyChange:");
                handleException(e);
            }
        }


        ///<summary>
        /// Handle any exceptions thrown back from application.
        /// Writes the stack trace to standard output.
        ///</summary>
        ///<param name="exception">the exception to handle</param>
        private void handleException(System.Exception exception)
        {
            SupportClass.WriteStackTrace(exception, System.Console.Out);
        }

        /// <summary>
        /// PropertyChange Event
        ///</summary>
        public event Zalrotor.Scope.Applications.PWR.PWRPropertyChangedEventHandler PropertyChange
        {
            // Synchronized locks on this instance, so concurrent add and remove calls do not lose
            // a subscriber while the delegate is recombined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                propertyChangeHandlers += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                propertyChangeHandlers -= value;
            }
        }

        /// <summary>
        /// Fires an property changed event with the arguments passed in to all its listeners
        /// </summary>
        /// <param name="e"> the PropertyChangedEvent to be fired</param>
        protected virtual void OnPropertyChange(PWRPropertyChangedEventArgs e)
        {
            if (propertyChangeHandlers != null)
            {
                // Listeners run synchronously on the setter's thread, in subscription order; an
                // exception from a listener propagates out of the setter after the field already
                // holds the new value.
                propertyChangeHandlers(this, e);
            }
        }

        /// <summary>
        /// Unlike the other settings, the deskew type is not written or read by any save, default
        /// or recall method in this class.
        /// </summary>
        private System.String m_objDeskewType = DefaultValues_Fields.DEFAULT_DESKEW_TYPE;
        public String DeskewType
        {
            get
            {
                return m_objDeskewType;
            }

            set
            {
                System.String tDeskewType = this.m_objDeskewType;
                if (!tDeskewType.Equals(value))
                {
                    this.m_objDeskewType = value;
                    // fire changed event
                    PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(
                      PropertyNameConstants.DESKEW_TYPE,
                      tDeskewType,
                      value);
                    OnPropertyChange(eventArgs);
                }
            }
        }
	}
}
