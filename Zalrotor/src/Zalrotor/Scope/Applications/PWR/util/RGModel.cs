/*
 * Keeps three report-generation paths (template, layout and report file) and persists them in two
 * formats. Each setter stores the new value and then raises PropertyChange with the old and new
 * values under its own property-name constant. The text format is a "[ReportGeneration]" header
 * followed by "Key=value" lines and a blank line. saveToStream writes it from the current values,
 * defaultSettingString writes it from the defaults, and recallFromReader reads it back in the same
 * fixed order. The XML format stores the same three keys in a "ReportGeneration" section through
 * SaveRecallXmlUtility.
 */
using System;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.XYplots;

using Zalrotor.Scope.Applications.AILClassLibrary;
using System.Xml;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.util
{
    /// <summary> This class defines the Preferece(Report Generation) Model of TDS.  This has view
    /// properties like  Report File, Report Template File, Report Layout File.
    /// </summary>

    public class RGModel : RGInterface, PropertySupport, beltara.util.SaveRecallObject, ISaveRecall
    {
        private void InitBlock()
        {
        }

        /// <summary>
        /// Raised by every setter, including during recall and XML loading, and also when the new
        /// value equals the old one, since no comparison is made.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event SupportClass.PropertyChangeEventHandler PropertyChange;

        /// <summary>
        /// Field initializers start all three paths at their defaults, so a new model matches the
        /// text from defaultSettingString until a setter or a recall changes them.
        /// </summary>
        public String ReportTemplatePath = DefaultValues_Fields.DEFAULT_TEMPLATE_PATH;
        public String ReportLayoutPath = DefaultValues_Fields.DEFAULT_LAYOUT_PATH;
        public String ReportFilePath = DefaultValues_Fields.DEFAULT_REPORT_PATH;

        public RGModel()
        {
            InitBlock();
        }

        public virtual String getReportFilePath()
        {
            return ReportFilePath;
        }

        public virtual String getReportLayoutPath()
        {
            return ReportLayoutPath;
        }

        public virtual String getReportTemplatePath()
        {
            return ReportTemplatePath;
        }

        public virtual void setReportFilePath(String newReportFilePath)
        {
            // The field is assigned before the event is raised, so handlers that call the getter
            // already see the new value; with no subscribers the event is skipped.
            String oldReportFilePath = ReportFilePath;
            ReportFilePath = newReportFilePath;
            SupportClass.PropertyChangingEventArgs changingEvent = new SupportClass.PropertyChangingEventArgs(PropertyNameConstants.RG_REPORT_FILE_NAME, oldReportFilePath, newReportFilePath);
            if (null != PropertyChange)
                PropertyChange(this, changingEvent);
        }

        public virtual void setReportLayoutPath(String newReportLayoutPath)
        {
            String oldReportLayoutPath = ReportLayoutPath;
            ReportLayoutPath = newReportLayoutPath;
            SupportClass.PropertyChangingEventArgs changingEvent = new SupportClass.PropertyChangingEventArgs(PropertyNameConstants.RG_LAYOUT_FILE_NAME, oldReportLayoutPath, newReportLayoutPath);
            if (null != PropertyChange)
                PropertyChange(this, changingEvent);
        }

        public virtual void setReportTemplatePath(String newReportTemplatePath)
        {
            String oldReportTemplatePath = ReportTemplatePath;
            ReportTemplatePath = newReportTemplatePath;
            SupportClass.PropertyChangingEventArgs changingEvent = new SupportClass.PropertyChangingEventArgs(PropertyNameConstants.RG_TEMPLATE_FILE_NAME, oldReportTemplatePath, newReportTemplatePath);
            if (null != PropertyChange)
                PropertyChange(this, changingEvent);
        }

        /// <summary>
        /// Produces the same layout that saveToStream writes, but with the default values, ending
        /// with a blank line after the report path; the key order must match the order
        /// recallFromReader reads.
        /// </summary>
        public virtual String defaultSettingString()
        {
            System.Text.StringBuilder aSettingText = new System.Text.StringBuilder();
            aSettingText.Append("[ReportGeneration]" ).Append(Constants_Fields.CRLF);
            aSettingText.Append("Template File Path=" ).Append(DefaultValues_Fields.DEFAULT_TEMPLATE_PATH ).Append(Constants_Fields.CRLF);
            aSettingText.Append("Layout File Path=" ).Append(DefaultValues_Fields.DEFAULT_LAYOUT_PATH ).Append(Constants_Fields.CRLF);
            aSettingText.Append("Report File Path=" ).Append(DefaultValues_Fields.DEFAULT_REPORT_PATH ).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
            return aSettingText.ToString();
        }

        public virtual void recallFromReader(System.IO.StreamReader aReader)
        {
            String aSubSectionHeader;
            String aProp;
            int offsetN=0;
            Pwr2SaveRecallDispatcher aSRDispatcher = PWR2App.Application.SaveRecallDispatcher;

            // A read failure or end of stream (null) becomes an empty header, which fails the
            // section check below, so no property changes.
            try
            {
                aSubSectionHeader = aReader.ReadLine();
            }
            catch (System.IO.IOException)
            {
                aSubSectionHeader = "";
            }
            if (null == aSubSectionHeader)
            {
                aSubSectionHeader = "";
            }
            // The header may appear anywhere in the line, not only at its start; any other line
            // leaves all three paths untouched.
            offsetN = aSubSectionHeader.IndexOf("[ReportGeneration]");
            if (-1 != offsetN)
            {
                // Values are read by position in the order template, layout, report file, so the
                // writer must emit them in that order; a value equal to "invalid" is replaced by
                // that path's default before the setter runs.
                aProp = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (aProp.Equals("invalid"))
                {
                    aProp = DefaultValues_Fields.DEFAULT_TEMPLATE_PATH;
                }
                this.setReportTemplatePath(aProp);
                aProp = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (aProp.Equals("invalid"))
                {
                    aProp = DefaultValues_Fields.DEFAULT_LAYOUT_PATH;
                }
                this.setReportLayoutPath(aProp);
                aProp = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (aProp.Equals("invalid"))
                {
                    aProp = DefaultValues_Fields.DEFAULT_REPORT_PATH;
                }
                this.setReportFilePath(aProp);
                // Consumes the blank line that ends the section after the report path, leaving the
                // reader positioned just past this section.
                try
                {
                    aReader.ReadLine();
                }
                catch (System.IO.IOException e)
                {
                    SupportClass.WriteStackTrace(e, Console.Error);
                }
                catch (Exception exe)
                {
                    handleException(exe);
                }
            }
        }
        /// <summary>
        /// saves the model state to xml document
        /// </summary>
        /// <param name="srXmlDocument">
        /// </param>
        public void SetProperties(XmlDocument srXmlDocument)
        {
            // Writes the current values under the same three keys that LoadProperties reads back;
            // if CreateSection returns null, nothing is written.
            XmlElement subSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "ReportGeneration");
            if (null != subSection)
            {
                Boolean tOK = SaveRecallXmlUtility.SetValue(srXmlDocument, subSection, "Template File Path", this.getReportTemplatePath().ToString());
                tOK = SaveRecallXmlUtility.SetValue(srXmlDocument, subSection, "Layout File Path", this.getReportLayoutPath().ToString());
                tOK = SaveRecallXmlUtility.SetValue(srXmlDocument, subSection, "Report File Path", this.getReportFilePath().ToString());
            }
        }
        /// <summary>
        /// Sets teh default state
        /// </summary>
        /// <param name="srXmlDocument">
        /// </param>
        public void SetDefaultProperties(XmlDocument srXmlDocument)
        {
            // Uses the same keys as SetProperties but with the default paths, so a document built
            // here loads back to a new model's state.
            XmlElement subSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "ReportGeneration");
            if (null != subSection)
            {
                Boolean tOK = SaveRecallXmlUtility.SetValue(srXmlDocument, subSection, "Template File Path", DefaultValues_Fields.DEFAULT_TEMPLATE_PATH.ToString());
                tOK = SaveRecallXmlUtility.SetValue(srXmlDocument, subSection, "Layout File Path", DefaultValues_Fields.DEFAULT_LAYOUT_PATH.ToString());
                tOK = SaveRecallXmlUtility.SetValue(srXmlDocument, subSection, "Report File Path", DefaultValues_Fields.DEFAULT_REPORT_PATH.ToString());
            }
        }
        /// <summary>
        /// Restores the saved values
        /// </summary>
        /// <param name="srXmlDocument">
        /// </param>
        public void LoadProperties(XmlDocument srXmlDocument)
        {
            // A missing section leaves the model unchanged; unlike the text recall, values go to
            // the setters with no "invalid" fallback, and each one still raises PropertyChange.
            XmlElement subSection = SaveRecallXmlUtility.GetSection(srXmlDocument, "ReportGeneration");

            if (null != subSection)
            {
                string aProp = SaveRecallXmlUtility.GetValue(subSection, "Template File Path");
                this.setReportTemplatePath(aProp);
                aProp = SaveRecallXmlUtility.GetValue(subSection, "Layout File Path");
                this.setReportLayoutPath(aProp);
                aProp = SaveRecallXmlUtility.GetValue(subSection, "Report File Path");
                this.setReportFilePath(aProp);
            }
        }

        /// <summary>
        /// Builds the text section from the current values in the layout that defaultSettingString
        /// uses and recallFromReader expects, ending with a blank line.
        /// </summary>
        virtual public void saveToStream(System.IO.BinaryWriter aStream)
        {
            System.Text.StringBuilder aSettingText = new System.Text.StringBuilder();
            aSettingText.Append("[ReportGeneration]").Append(Constants_Fields.CRLF);
            aSettingText.Append("Template File Path=").Append(this.getReportTemplatePath()).Append(Constants_Fields.CRLF);
            aSettingText.Append("Layout File Path=").Append(this.getReportLayoutPath()).Append(Constants_Fields.CRLF);
            aSettingText.Append("Report File Path=").Append(this.getReportFilePath()).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
            try
            {
                // The save dispatcher's writer puts the text in the file as plain lines.
                aStream.Write(aSettingText.ToString());
            }
            catch (System.IO.IOException)
            {
                // Write failures are only logged to standard error and not rethrown, so the caller
                // does not learn of them.
                Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
            }
            catch (Exception exe)
            {
                Console.Out.WriteLine(GetType().FullName + ".propertyChange:");
                handleException(exe);
            }
        }

        /// <summary>
        /// Prints the stack trace to standard output rather than standard error, and does not
        /// rethrow.
        /// </summary>
        private void handleException(Exception exception)
        {
            SupportClass.WriteStackTrace(exception, Console.Out);
        }
    }
}
