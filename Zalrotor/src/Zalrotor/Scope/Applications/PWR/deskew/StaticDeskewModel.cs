/*
 * Holds the two channels and the two probe choices for a static deskew, and turns them into
 * per-channel deskew values on the instrument. At construction it writes a binary table of probe
 * names and propagation delays (on PC only). It then loads that file into a synchronized
 * name-to-delay table and an ordered name list; if the file is absent the application is
 * terminated. performStaticDeskew looks up or configures the two delays, takes their difference
 * and passes it to setSkewAuto, which picks the 5000 or 7000 range routine by scope model. The
 * four selections persist both as a text section and as an XML section, and each setter raises
 * PropertyChange when its value changes.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using beltara.util;
using Zalrotor.Scope.Applications.AILClassLibrary;
using SaveRecallDispatcher = beltara.util.SaveRecallDispatcher;
using beltara.tds.proxies;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.UI.Error;

namespace Zalrotor.Scope.Applications.PWR.deskew
{
    /// <summary>
    /// Implements both the stream-based save-recall pair (saveToStream/recallFromReader) and the
    /// XML-based one (SetProperties/LoadProperties) over the same four selections and the same
    /// section and key names.
    /// </summary>
    public class StaticDeskewModel : StaticDeskewInterface, PropertySupport, SaveRecallObject, ISaveRecall
    {
        /// <summary>
        /// Backing multicast delegate for PropertyChange; it is null until a handler is added,
        /// which OnPropertyChange checks before invoking.
        /// </summary>
        private PWRPropertyChangedEventHandler m_PWRPropertyChangedEventHandlerDelegate;
        /// <summary>
        /// Maps a probe name to its delay, stored as a boxed double and filled by
        /// recallProbesFromFile; performStaticDeskew parses entries back through ToString and
        /// treats an empty table as an error.
        /// </summary>
        private Hashtable aHashTable = Hashtable.Synchronized(new Hashtable());
        /// <summary>
        /// Channel names for the two sides of the deskew; performStaticDeskew refuses to run when
        /// the two are equal.
        /// </summary>
        private string fromSource = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_DESKEW_FROM_SOURCE;
        private string toSource = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_DESKEW_TO_SOURCE;
        /// <summary>
        /// Probe names used as keys into aHashTable, or the literal "Custom", for which the delay
        /// comes from the measurement configuration instead of the table.
        /// </summary>
        private string fromProbe = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_STATIC_DESKEW_FROM_PROBE;
        private string toProbe = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_STATIC_DESKEW_TO_PROBE;
        /// <summary>
        /// Path shared by saveDataToFile, which writes the delay file, and recallProbesFromFile,
        /// which reads it.
        /// </summary>
        private string filePathName = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_STATIC_DESKEW_PROBES_FILE_PATH;
        /// <summary>
        /// Probe names in file order, exposed through ProbeTypeList; it stays null until a load
        /// gets as far as allocating the array.
        /// </summary>
        private string[] probeList = null;

        public StaticDeskewModel()
        {
            // Loading happens here, so when the constructor returns, the probe table is filled or
            // the application has been told to terminate.
            Initialize();
        }

        /// <summary>
        /// Produces the same text layout as saveToStream (a header, four key=value lines and a
        /// blank line), but with the compiled-in defaults instead of the current selections.
        /// </summary>
        public virtual string defaultSettingString()
        {
            var builder = new StringBuilder();
            builder.Append("[Static Deskew Model]").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
            builder.Append("Static Deskew From Source=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_DESKEW_FROM_SOURCE).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
            builder.Append("Static Deskew To Source=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_DESKEW_TO_SOURCE).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
            builder.Append("Static Deskew From Probe=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_STATIC_DESKEW_FROM_PROBE).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
            builder.Append("Static Deskew To Probe=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_STATIC_DESKEW_TO_PROBE).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
            return builder.ToString();
        }

        /// <summary>
        /// Prints the stack trace to standard output only; callers carry on after it returns.
        /// </summary>
        private void handleException(Exception exception)
        {
            SupportClass.WriteStackTrace(exception, Console.Out);
        }

        private void Initialize()
        {
            // Writing first means that on a PC the file always holds the built-in table before it
            // is read back; off PC the existing file is read as it is.
            this.saveDataToFile();
            // The path is resolved to a full path before the check, and a directory with that name
            // also satisfies it.
            if (System.IO.File.Exists(new System.IO.FileInfo(this.filePathName).FullName) || System.IO.Directory.Exists(new System.IO.FileInfo(this.filePathName).FullName))
            {
                // Cleared before reading so entries from an earlier load are not mixed with the
                // file's contents.
                this.aHashTable.Clear();
                this.probeList = this.recallProbesFromFile();
            }
            else
            {
                string info = "Error in copying the Probe_Delays.pds file.\nReinstall DPOPWR application.";
                // In stress mode the dialog is skipped, but termination still follows below.
                if (!PWR2App.Application.InStressMode)
                {
                    BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
                    // The dialog needs an owner form, so a new Form is created for it when the
                    // application has no parent form.
                    if (PWR2App.Application.PWRAppParentForm != null)
                    {
                        notifier.ShowMessage(PWR2App.Application.PWRAppParentForm, ErrorDialogType.ERROR_DIALOG, info, null, ErrorIcons.WARNING_ICON, string.Empty, string.Empty, -1, null, true);
                    }
                    else
                    {
                        notifier.ShowMessage(new Form(), ErrorDialogType.ERROR_DIALOG, info, null, ErrorIcons.WARNING_ICON, string.Empty, string.Empty, -1, null, true);
                    }
                }
                // Reached in stress mode as well, so a missing delay file always ends the
                // application.
                PWR2App.Application.terminateApplication();
            }
        }

        /// <summary>
        /// Computes and applies the skew between the two selected channels from their probes'
        /// propagation delays. Both channels are zeroed before any delay is resolved, so the
        /// setSkew routines, which write one or two channels, start from zero. An error reported
        /// after that point leaves both channels at zero.
        /// </summary>
        public virtual void performStaticDeskew()
        {
            if (this.fromSource.Equals(this.toSource))
            {
                // Same channel on both sides: a code is reported and nothing on the instrument is
                // touched.
                ErrorNotifier.Notifier.reportError("" + Convert.ToString(0x12d));
            }
            else if (0 == this.aHashTable.Count)
            {
                // Reached when the probe table is empty, for example after a failed load of the
                // delay file; no channel has been changed yet.
                ErrorNotifier.Notifier.reportError("" + Convert.ToString(0x25e));
            }
            else
            {
                VerticalSystemProxy systemProxy = VerticalSystemProxy.GetVerticalSystemProxy();
                // Zeroing both channels first is what lets setSkew5000 and setSkew7000 write only
                // the channels their branch needs.
                systemProxy.setDeskewForChannel(this.fromSource, 0.0);
                systemProxy.setDeskewForChannel(this.toSource, 0.0);
                string selectedFromProbeType = this.SelectedFromProbeType;
                string selectedToProbeType = this.SelectedToProbeType;
                double propDelayTo = 0.0;
                double propDelayFrom = 0.0;
                // Current source and current-probe type from the common inputs configuration; they
                // decide a Custom probe on either side when the measurement is not total loss.
                string tertiaryTertiaryCheck = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
                string tertiaryTertiaryCheck1 = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                // A Custom probe has no table delay. Its delay is accepted only when this channel
                // is the configured current source with the
                // COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT probe type, and it is then read from
                // that configuration.
                if (selectedFromProbeType.Equals("Custom"))
                {
                    // For a total-loss measurement the channel may match either the power-loss or
                    // the magnetic-loss configuration; the power-loss one is checked first, so its
                    // delay wins if both match.
                    if (PWR2App.Application.Measurement.getAlgorithmName().Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_TOTAL_LOSS))
                    {
                        string tertiaryTertiaryCheck2 = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.CommonConfigCurrentSource;
                        string tertiaryTertiaryCheck3 = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.CommonConfigCurrentSource;
                        string tertiaryTertiaryCheck4 = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.CommonConfigIProbeType;
                        string tertiaryTertiaryCheck5 = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.CommonConfigIProbeType;
                        if (this.fromSource.Equals(tertiaryTertiaryCheck2) && tertiaryTertiaryCheck4.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                        {
                            propDelayFrom = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.NonBeltaraConnectPropagationDelay;
                        }
                        else if (this.fromSource.Equals(tertiaryTertiaryCheck3) && tertiaryTertiaryCheck5.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                        {
                            propDelayFrom = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.NonBeltaraConnectPropagationDelay;
                        }
                        else
                        {
                            // Neither configuration claims this channel with that probe type; the
                            // code is reported and both channels stay at zero.
                            ErrorNotifier.Notifier.reportError("" + Convert.ToString(0x25f));
                            return;
                        }
                    }
                    else if (!this.fromSource.Equals(tertiaryTertiaryCheck) || !tertiaryTertiaryCheck1.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                    {
                        // Either the channel is not the configured current source or its probe
                        // type is not the non-connect type, so no delay can be taken.
                        ErrorNotifier.Notifier.reportError("" + Convert.ToString(0x25f));
                        return;
                    }
                    else
                    {
                        propDelayFrom = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectPropagationDelay;
                    }
                }
                else
                {
                    // The selected name is expected to be a key loaded from the file; its boxed
                    // double is read back through its string form.
                    propDelayFrom = double.Parse(this.aHashTable[selectedFromProbeType].ToString());
                }
                // The to-side follows the same rules as the from-side, with the same error code
                // and the same preference for the power-loss configuration.
                if (!selectedToProbeType.Equals("Custom"))
                {
                    propDelayTo = double.Parse(this.aHashTable[selectedToProbeType].ToString());
                }
                else if (PWR2App.Application.Measurement.getAlgorithmName().Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_TOTAL_LOSS))
                {
                    string ternaryTernaryCheck = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.CommonConfigCurrentSource;
                    string ternaryTernaryCheck1 = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.CommonConfigCurrentSource;
                    string ternaryTernaryCheck2 = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.CommonConfigIProbeType;
                    string ternaryTernaryCheck3 = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.CommonConfigIProbeType;
                    if (this.toSource.Equals(ternaryTernaryCheck) && ternaryTernaryCheck2.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                    {
                        propDelayTo = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.NonBeltaraConnectPropagationDelay;
                    }
                    else if (this.toSource.Equals(ternaryTernaryCheck1) && ternaryTernaryCheck3.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                    {
                        propDelayTo = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.NonBeltaraConnectPropagationDelay;
                    }
                    else
                    {
                        ErrorNotifier.Notifier.reportError("" + Convert.ToString(0x25f));
                        return;
                    }
                }
                else if (!this.toSource.Equals(tertiaryTertiaryCheck) || !tertiaryTertiaryCheck1.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                {
                    // Outside total loss, the to-channel is checked against the same common-inputs
                    // values read above.
                    ErrorNotifier.Notifier.reportError("" + Convert.ToString(0x25f));
                    return;
                }
                else
                {
                    propDelayTo = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectPropagationDelay;
                }
                // A positive skew means the to-probe has the larger delay. Example: a from delay
                // of 6.3 and a to delay of 14.9 give skew 8.6 and absMean 8.6e-9.
                double skew = propDelayTo - propDelayFrom;
                double absMean = Math.Abs(skew);
                // Only absMean is scaled by 1e-9, so table delays are read as nanoseconds and
                // absMean as seconds; skew keeps table units, and downstream only its sign is
                // used.
                absMean *= 1E-09;
                this.setSkewAuto(skew, absMean);
                // Shown outside stress mode after setSkewAuto returns, including for a scope model
                // that matches neither of its branches and so leaves both channels at zero.
                if (!PWR2App.Application.InStressMode)
                {
                    ErrorNotifier.Notifier.ShowDeskewMessage();
                }
            }
        }

        /// <summary>
        /// Restores the four selections from the text layout written by saveToStream. Values are
        /// read only when the first line read contains the section header, and then in the fixed
        /// order from source, to source, from probe, to probe. Each "invalid" value is replaced by
        /// the matching default, and setting through the properties notifies listeners of each
        /// change.
        /// </summary>
        public virtual void recallFromReader(StreamReader aReader)
        {
            string data;
            int num = 0;
            Pwr2SaveRecallDispatcher saveRecallDispatcher = PWR2App.Application.SaveRecallDispatcher;
            try
            {
                // A null at end of stream and an IOException are both treated as an empty line,
                // which cannot contain the header, so nothing is restored.
                data = aReader.ReadLine() ?? "";
            }
            catch (IOException)
            {
                data = "";
            }
            num = data.IndexOf("[Static Deskew Model]");
            if (-1 != num)
            {
                // The four reads must stay in the order saveToStream writes the lines, since each
                // call takes the next value from the same reader.
                string stringFromReader = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (stringFromReader.Equals("invalid"))
                {
                    stringFromReader = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_DESKEW_FROM_SOURCE;
                }
                this.SelectedFromSource = stringFromReader;
                stringFromReader = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (stringFromReader.Equals("invalid"))
                {
                    stringFromReader = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_DESKEW_TO_SOURCE;
                }
                this.SelectedToSource = stringFromReader;
                stringFromReader = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (stringFromReader.Equals("invalid"))
                {
                    stringFromReader = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_STATIC_DESKEW_FROM_PROBE;
                }
                this.SelectedFromProbeType = stringFromReader;
                stringFromReader = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (stringFromReader.Equals("invalid"))
                {
                    stringFromReader = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_STATIC_DESKEW_TO_PROBE;
                }
                this.SelectedToProbeType = stringFromReader;
                try
                {
                    // Consumes the blank line that ends the section in saveToStream and
                    // defaultSettingString, so the next section's reader starts at its own header.
                    aReader.ReadLine();
                }
                catch (IOException exception2)
                {
                    SupportClass.WriteStackTrace(exception2, Console.Error);
                }
                catch (Exception exception)
                {
                    this.handleException(exception);
                }
            }
        }

        /// <summary>
        /// Reads the layout written by saveDataToFile: a double giving the entry count, then for
        /// each entry a string name and a double delay. Entries go into aHashTable and into
        /// probeList in file order; a repeated name keeps its last delay in the table but appears
        /// twice in the list. Any exception is swallowed, and whatever probeList holds at that
        /// point is returned, possibly null.
        /// </summary>
        protected internal virtual string[] recallProbesFromFile()
        {
            try
            {
                FileStream input = new FileStream(this.filePathName, FileMode.Open, FileAccess.Read);
                BinaryReader reader = new BinaryReader(new BufferedStream(input));
                // The count is stored as a double and truncated to int; the header 27.0 gives 27
                // iterations.
                int num = (int) reader.ReadDouble();
                this.probeList = new string[num];
                for (int i = 0; i < num; i++)
                {
                    string str = reader.ReadString();
                    double num2 = reader.ReadDouble();
                    this.aHashTable[str] = num2;
                    this.probeList[i] = str;
                }
                reader.Close();
                input.Close();
            }
            catch (Exception)
            {
            }
            return this.probeList;
        }

        /// <summary>
        /// Rewrites the delay file from the built-in table, only when running on PC; elsewhere the
        /// existing file is left as it is. Exceptions are printed and not rethrown, and Initialize
        /// then goes by whether the file exists.
        /// </summary>
        private void saveDataToFile()
        {
            if (PWR2App.RunningOnPC)
            {
                try
                {
                    // Cleared here because the table is refilled from the file by Initialize, not
                    // from the entries written below.
                    this.aHashTable.Clear();
                    if (File.Exists(this.filePathName))
                    {
                        File.Delete(this.filePathName);
                    }
                    FileStream output = SupportClass.GetFileStream(this.filePathName, true);
                    BinaryWriter writer = new BinaryWriter(new BufferedStream(output));
                    // Entry-count header read by recallProbesFromFile; it must equal the number of
                    // writeProbeAndDelay calls below, currently 27, so adding or removing a probe
                    // means changing this value too.
                    writer.Write(27.0);
                    this.writeProbeAndDelay(writer, "P6139A", 6.3);
                    this.writeProbeAndDelay(writer, "P6131(1.3mts)", 6.3);
                    this.writeProbeAndDelay(writer, "P6131(2mts)", 9.0);
                    this.writeProbeAndDelay(writer, "P6138A", 6.3);
                    this.writeProbeAndDelay(writer, "P5100", 14.9);
                    this.writeProbeAndDelay(writer, "P5050", 6.3);
                    this.writeProbeAndDelay(writer, "P6158", 5.0);
                    this.writeProbeAndDelay(writer, "P6015A(10 ft)", 14.7);
                    this.writeProbeAndDelay(writer, "P6015A(25 ft)", 33.3);
                    this.writeProbeAndDelay(writer, "AM503 w/ A6312", 30.0);
                    this.writeProbeAndDelay(writer, "AM503 w/ A6303", 55.0);
                    this.writeProbeAndDelay(writer, "AM503 w/ A6302", 30.0);
                    this.writeProbeAndDelay(writer, "AM503B w/ A6302XL", 60.0);
                    this.writeProbeAndDelay(writer, "AM503B w/ A6303XL", 105.0);
                    this.writeProbeAndDelay(writer, "AM503B w/ A6304XL", 105.0);
                    this.writeProbeAndDelay(writer, "TCPA300 w/ TCP305", 6.3);
                    this.writeProbeAndDelay(writer, "TCPA300 w/ TCP303", 53.0);
                    this.writeProbeAndDelay(writer, "TCPA300 w/ TCP312", 17.0);
                    this.writeProbeAndDelay(writer, "TCPA400 w/ TCP404XL", 103.0);
                    this.writeProbeAndDelay(writer, "P5205", 17.25);
                    this.writeProbeAndDelay(writer, "P5210", 20.25);
                    this.writeProbeAndDelay(writer, "TCP202", 17.25);
                    this.writeProbeAndDelay(writer, "TCP0030", 17.0);
                    this.writeProbeAndDelay(writer, "P6246", 7.65);
                    this.writeProbeAndDelay(writer, "P6247", 7.25);
                    this.writeProbeAndDelay(writer, "P6248", 6.75);
                    // The 0.0 delay of Custom is never used for a deskew, since
                    // performStaticDeskew handles "Custom" before any table lookup; the entry
                    // still counts toward the header and appears in ProbeTypeList.
                    this.writeProbeAndDelay(writer, "Custom", 0.0);
                    writer.Flush();
                    writer.Close();
                    output.Close();
                }
                catch (Exception exception)
                {
                    Console.Out.WriteLine(exception);
                }
            }
        }

        /// <summary>
        /// Writes the current four selections under the "Static Deskew Model" XML section, with the
        /// same key names that SetDefaultProperties writes and LoadProperties reads; nothing is
        /// written when CreateSection returns null.
        /// </summary>
        public void SetProperties(XmlDocument srXmlDocument)
        {
            XmlElement currentSectionNode = SaveRecallXmlUtility.CreateSection(srXmlDocument, "Static Deskew Model");
            if (null != currentSectionNode)
            {
                bool flag = SaveRecallXmlUtility.SetValue(srXmlDocument, currentSectionNode, "Static Deskew From Source", this.SelectedFromSource.ToString());
                flag = SaveRecallXmlUtility.SetValue(srXmlDocument, currentSectionNode, "Static Deskew To Source", this.SelectedToSource.ToString());
                flag = SaveRecallXmlUtility.SetValue(srXmlDocument, currentSectionNode, "Static Deskew From Probe", this.SelectedFromProbeType.ToString());
                flag = SaveRecallXmlUtility.SetValue(srXmlDocument, currentSectionNode, "Static Deskew To Probe", this.SelectedToProbeType.ToString());
            }
        }

        /// <summary>
        /// Same section and keys as SetProperties, filled with the compiled-in defaults instead of
        /// the current selections.
        /// </summary>
        public void SetDefaultProperties(XmlDocument srXmlDocument)
        {
            XmlElement currentSectionNode = SaveRecallXmlUtility.CreateSection(srXmlDocument, "Static Deskew Model");
            if (null != currentSectionNode)
            {
                bool flag = SaveRecallXmlUtility.SetValue(srXmlDocument, currentSectionNode, "Static Deskew From Source", Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_DESKEW_FROM_SOURCE.ToString());
                flag = SaveRecallXmlUtility.SetValue(srXmlDocument, currentSectionNode, "Static Deskew To Source", Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_DESKEW_TO_SOURCE.ToString());
                flag = SaveRecallXmlUtility.SetValue(srXmlDocument, currentSectionNode, "Static Deskew From Probe", Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_STATIC_DESKEW_FROM_PROBE.ToString());
                flag = SaveRecallXmlUtility.SetValue(srXmlDocument, currentSectionNode, "Static Deskew To Probe", Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_STATIC_DESKEW_TO_PROBE.ToString());
            }
        }

        /// <summary>
        /// Reads the four keys back through the property setters, so listeners hear of each changed
        /// value; if the section is absent, the selections are left as they are. Unlike
        /// recallFromReader, no "invalid" replacement is made here.
        /// </summary>
        public void LoadProperties(XmlDocument srXmlDocument)
        {
            XmlElement sectionNode = SaveRecallXmlUtility.GetSection(srXmlDocument, "Static Deskew Model");
            if (null != sectionNode)
            {
                string str2;
                str2 = SaveRecallXmlUtility.GetValue(sectionNode, "Static Deskew From Source");
                this.SelectedFromSource = str2;
                str2 = SaveRecallXmlUtility.GetValue(sectionNode, "Static Deskew To Source");
                this.SelectedToSource = str2;
                str2 = SaveRecallXmlUtility.GetValue(sectionNode, "Static Deskew From Probe");
                this.SelectedFromProbeType = str2;
                str2 = SaveRecallXmlUtility.GetValue(sectionNode, "Static Deskew To Probe");
                this.SelectedToProbeType = str2;
            }
        }

        /// <summary>
        /// Built in the same order that recallFromReader expects, and written as plain text lines.
        /// </summary>
        public virtual void saveToStream(BinaryWriter aStream)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[Static Deskew Model]").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
            builder.Append("Static Deskew From Source=").Append(this.SelectedFromSource).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
            builder.Append("Static Deskew To Source=").Append(this.SelectedToSource).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
            builder.Append("Static Deskew From Probe=").Append(this.SelectedFromProbeType).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
            // The second CRLF leaves the blank line that recallFromReader consumes after reading
            // the four values.
            builder.Append("Static Deskew To Probe=").Append(this.SelectedToProbeType).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
            // IO failures are reported to standard error and other exceptions go through
            // handleException; neither is rethrown to the caller.
            try
            {
                aStream.Write(builder.ToString());
            }
            catch (IOException)
            {
                Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
            }
            catch (Exception exception2)
            {
                Console.Out.WriteLine(this.GetType().FullName + ".propertyChange:");
                this.handleException(exception2);
            }
        }

        /// <summary>
        /// Splits the deskew for the 5000 model between the two channels. An absMean up to
        /// ONE_SIDE_RANGE_FOR_5000 goes entirely on one channel; above that, one channel takes the
        /// full one-side range and the other the remainder; above TOTAL_SIDE_RANGE_5000 both are
        /// set to the one-side range with opposite signs. Only the channels named in the chosen
        /// branch are written, so the other keeps its value, which is zero when called from
        /// performStaticDeskew.
        /// </summary>
        public virtual void setSkew5000(double skew, double absMean)
        {
            // Negative skew means the to-delay is smaller, so the to-channel takes the negative
            // part; a zero skew matches neither branch and writes no channel.
            if (skew < 0.0)
            {
                if (absMean > DeskewConstants_Fields.TOTAL_SIDE_RANGE_5000)
                {
                    VerticalSystemProxy systemProxy = VerticalSystemProxy.GetVerticalSystemProxy();
                    systemProxy.setDeskewForChannel(this.toSource, -DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000);
                    systemProxy.setDeskewForChannel(this.fromSource, DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000);
                }
                else if ((absMean <= DeskewConstants_Fields.TOTAL_SIDE_RANGE_5000) && (absMean > DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000))
                {
                    VerticalSystemProxy proxy2 = VerticalSystemProxy.GetVerticalSystemProxy();
                    proxy2.setDeskewForChannel(this.toSource, -DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000);
                    // Example with a one-side range R and an absMean of 1.5R: to gets -R and from
                    // gets 0.5R, so their magnitudes add up to absMean.
                    proxy2.setDeskewForChannel(this.fromSource, (double)(absMean - DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000));
                }
                else if (absMean <= DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000)
                {
                    VerticalSystemProxy proxy3 = VerticalSystemProxy.GetVerticalSystemProxy();
                    proxy3.setDeskewForChannel(this.toSource, -absMean);
                }
            }
            else if (skew > 0.0)
            {
                // Positive skew is the negative case with the roles of from and to swapped in
                // every branch.
                if (absMean > DeskewConstants_Fields.TOTAL_SIDE_RANGE_5000)
                {
                    VerticalSystemProxy proxy4 = VerticalSystemProxy.GetVerticalSystemProxy();
                    proxy4.setDeskewForChannel(this.toSource, DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000);
                    proxy4.setDeskewForChannel(this.fromSource, -DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000);
                }
                else if ((absMean <= DeskewConstants_Fields.TOTAL_SIDE_RANGE_5000) && (absMean > DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000))
                {
                    VerticalSystemProxy proxy5 = VerticalSystemProxy.GetVerticalSystemProxy();
                    proxy5.setDeskewForChannel(this.fromSource, -DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000);
                    proxy5.setDeskewForChannel(this.toSource, (double)(absMean - DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000));
                }
                else if (absMean <= DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000)
                {
                    VerticalSystemProxy proxy6 = VerticalSystemProxy.GetVerticalSystemProxy();
                    proxy6.setDeskewForChannel(this.fromSource, -absMean);
                }
            }
            // The applied deskews are read back from the instrument, and their magnitudes are
            // summed and compared with absMean. When the clamped outer branch leaves them short by
            // more than DESKEW_RESOLUTION, warning 602 is reported. Example: with both channels at
            // R and an absMean of 3R, only 2R is applied.
            double applyAbsMean = Math.Abs(VerticalSystemProxy.GetVerticalSystemProxy().getDeskewForChannel(this.toSource)) + Math.Abs(VerticalSystemProxy.GetVerticalSystemProxy().getDeskewForChannel(this.fromSource));
            if ((absMean - applyAbsMean) > Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.DESKEW_RESOLUTION)
            {
                ErrorNotifier.Notifier.reportWarning(602);
            }
        }

        /// <summary>
        /// Same splitting and read-back check as setSkew5000, using the 7000 range constants.
        /// </summary>
        public virtual void setSkew7000(double skew, double absMean)
        {
            if (skew < 0.0)
            {
                if (absMean > DeskewConstants_Fields.TOTAL_SIDE_RANGE_7000)
                {
                    VerticalSystemProxy systemProxy = VerticalSystemProxy.GetVerticalSystemProxy();
                    systemProxy.setDeskewForChannel(this.toSource, -DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000);
                    systemProxy.setDeskewForChannel(this.fromSource, DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000);
                }
                else if ((absMean <= DeskewConstants_Fields.TOTAL_SIDE_RANGE_7000) && (absMean > DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000))
                {
                    VerticalSystemProxy proxy2 = VerticalSystemProxy.GetVerticalSystemProxy();
                    proxy2.setDeskewForChannel(this.toSource, -DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000);
                    proxy2.setDeskewForChannel(this.fromSource, absMean - DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000);
                }
                else if (absMean <= DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000)
                {
                    VerticalSystemProxy proxy3 = VerticalSystemProxy.GetVerticalSystemProxy();
                    proxy3.setDeskewForChannel(this.toSource, -absMean);
                }
            }
            else if (skew > 0.0)
            {
                if (absMean > DeskewConstants_Fields.TOTAL_SIDE_RANGE_7000)
                {
                    VerticalSystemProxy proxy4 = VerticalSystemProxy.GetVerticalSystemProxy();
                    proxy4.setDeskewForChannel(this.toSource, DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000);
                    proxy4.setDeskewForChannel(this.fromSource, -DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000);
                }
                else if ((absMean <= DeskewConstants_Fields.TOTAL_SIDE_RANGE_7000) && (absMean > DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000))
                {
                    VerticalSystemProxy proxy5 = VerticalSystemProxy.GetVerticalSystemProxy();
                    proxy5.setDeskewForChannel(this.fromSource, -DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000);
                    proxy5.setDeskewForChannel(this.toSource, absMean - DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000);
                }
                else if (absMean <= DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000)
                {
                    VerticalSystemProxy proxy6 = VerticalSystemProxy.GetVerticalSystemProxy();
                    proxy6.setDeskewForChannel(this.fromSource, -absMean);
                }
            }
            double applyAbsMean = Math.Abs(VerticalSystemProxy.GetVerticalSystemProxy().getDeskewForChannel(this.toSource)) + Math.Abs(VerticalSystemProxy.GetVerticalSystemProxy().getDeskewForChannel(this.fromSource));
            if ((absMean - applyAbsMean) > Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.DESKEW_RESOLUTION)
            {
                ErrorNotifier.Notifier.reportWarning(602);
            }
        }

        /// <summary>
        /// Chooses the range routine by the model string from the application inputs. The 7000
        /// variants, the CSA 7000 and the 6000 use setSkew7000, and the 5000 uses setSkew5000. For
        /// any other model neither is called, and the channels stay at the zeros set by
        /// performStaticDeskew.
        /// </summary>
        private void setSkewAuto(double skew, double absMean)
        {
            string sCOPEModel = PWR2App.Application.ApplicationInpts.getSCOPEModel();
            if (((sCOPEModel == ApplicationInputsInterface_Fields.TDS_7000) || (sCOPEModel == ApplicationInputsInterface_Fields.TDS_7000_BUFFY)) || ((sCOPEModel == ApplicationInputsInterface_Fields.CSA_7000) || (sCOPEModel == ApplicationInputsInterface_Fields.TDS_6000)))
            {
                // 5e-8 seconds is the 50 ns the message refers to; the dialog only warns, and
                // setSkew7000 still runs afterwards with its own range constants.
                if ((absMean > 5E-08) || (absMean < -5E-08))
                {
                    SupportClass.OptionPaneSupport.ShowMessageDialog(null, "The skew calculated is more than the Oscilloscope permissible range.So it will be set to the maximum ie,50 ns", "Deskew Warning", 1);
                }
                this.setSkew7000(skew, absMean);
            }
            if (sCOPEModel == ApplicationInputsInterface_Fields.TDS_5000)
            {
                this.setSkew5000(skew, absMean);
            }
        }

        /// <summary>
        /// Writes one entry in the layout recallProbesFromFile reads: BinaryWriter's
        /// length-prefixed string followed by an eight-byte double. Write errors are printed and
        /// not rethrown.
        /// </summary>
        private void writeProbeAndDelay(BinaryWriter aDataOutputStream, string probeName, double delay)
        {
            try
            {
                aDataOutputStream.Write(probeName);
                aDataOutputStream.Write(delay);
            }
            catch (Exception exception)
            {
                Console.Out.WriteLine("Exception in writing a new probe : " + exception);
            }
        }

        public event PWRPropertyChangedEventHandler PropertyChange
        {
            // Synchronized on the instance, so concurrent adds and removes cannot lose a handler
            // in the combine-then-assign step.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_PWRPropertyChangedEventHandlerDelegate = (PWRPropertyChangedEventHandler) Delegate.Combine(this.m_PWRPropertyChangedEventHandlerDelegate, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_PWRPropertyChangedEventHandlerDelegate = (PWRPropertyChangedEventHandler) Delegate.Remove(this.m_PWRPropertyChangedEventHandlerDelegate, value);
            }
        }

        /// <summary>
        /// Handlers run synchronously on the calling thread, in the order they were added, before
        /// the setter that raised the event returns.
        /// </summary>
        protected virtual void OnPropertyChange(PWRPropertyChangedEventArgs e)
        {
            if (this.m_PWRPropertyChangedEventHandlerDelegate != null)
            {
                this.m_PWRPropertyChangedEventHandlerDelegate(this, e);
            }
        }

        /// <summary>
        /// Returns the live synchronized table itself, so changes made through it are seen by
        /// performStaticDeskew.
        /// </summary>
        protected internal virtual Hashtable ProbeHashTable
        {
            get
            {
                return this.aHashTable;
            }
        }

        /// <summary>
        /// Returns the array itself, in file order, or null if no load reached the allocation.
        /// </summary>
        public virtual string[] ProbeTypeList
        {
            get
            {
                return this.probeList;
            }
        }

        /// <summary>
        /// Each setter compares with string.Equals, which is ordinal and case-sensitive; only a
        /// real change updates the field and raises PropertyChange with the old and new values. The
        /// stored value is the receiver of Equals, so it must not be null when a new value is
        /// assigned.
        /// </summary>
        public virtual string SelectedFromProbeType
        {
            get
            {
                return this.fromProbe;
            }
            set
            {
                string fromVal = this.fromProbe;
                if (!fromVal.Equals(value))
                {
                    this.fromProbe = value;
                    PWRPropertyChangedEventArgs e = new PWRPropertyChangedEventArgs(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.STATIC_DESKEW_FROM_PROBE, fromVal, value);
                    this.OnPropertyChange(e);
                }
            }
        }

        /// <summary>
        /// Same change-only pattern as SelectedFromProbeType; performStaticDeskew compares this
        /// channel with SelectedToSource and rejects equal names.
        /// </summary>
        public virtual string SelectedFromSource
        {
            get
            {
                return this.fromSource;
            }
            set
            {
                string fromVal = this.fromSource;
                if (!fromVal.Equals(value))
                {
                    this.fromSource = value;
                    PWRPropertyChangedEventArgs e = new PWRPropertyChangedEventArgs(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.STATIC_DESKEW_FROM_SOURCE, fromVal, value);
                    this.OnPropertyChange(e);
                }
            }
        }

        /// <summary>
        /// Same change-only pattern; "Custom" selects a delay from the configuration instead of
        /// aHashTable.
        /// </summary>
        public virtual string SelectedToProbeType
        {
            get
            {
                return this.toProbe;
            }
            set
            {
                string fromVal = this.toProbe;
                if (!fromVal.Equals(value))
                {
                    this.toProbe = value;
                    PWRPropertyChangedEventArgs e = new PWRPropertyChangedEventArgs(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.STATIC_DESKEW_TO_PROBE, fromVal, value);
                    this.OnPropertyChange(e);
                }
            }
        }

        /// <summary>
        /// Same change-only pattern, raising the event under the STATIC_DESKEW_TO_SOURCE property
        /// name.
        /// </summary>
        public virtual string SelectedToSource
        {
            get
            {
                return this.toSource;
            }
            set
            {
                string fromVal = this.toSource;
                if (!fromVal.Equals(value))
                {
                    this.toSource = value;
                    PWRPropertyChangedEventArgs e = new PWRPropertyChangedEventArgs(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.STATIC_DESKEW_TO_SOURCE, fromVal, value);
                    this.OnPropertyChange(e);
                }
            }
        }
    }
}
