/*
 * Writes current harmonics results to a comma separated file, either for the standalone current
 * harmonics measurement or for the total power quality measurement, and each of these has its own
 * directory and base file name. logResults works out the target path, adds a .csv extension if it
 * is missing and deletes an existing file it may replace, then calls hasResultsLogged.
 * hasResultsLogged picks the results interface, builds a header, a column header and one row per
 * harmonic in a shared StringBuilder, and writes the text out. The header builders read the shared
 * tempInterface and aStringBuffer, so they must run inside hasResultsLogged after tempInterface is
 * set, with the header first because it creates the buffer. Result and error messages are not
 * shown in stress mode.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.UI.Error;
using Zalrotor.Scope.UI.Constants;
namespace Zalrotor.Scope.Applications.PWR.util
{

    /// <summary> Implementation of the CHResultLoggerInterface. Here results are logged to the
    /// file system as comma separated file.
    /// </summary>
    public class CHResultLogger : TPQResultLoggerInterface, interfaces.currentharmonics.CHResultLoggerInterface, PWRPropertySupport, PropertySupport, DirectoryObject
    {
        /// <summary>
        /// Base name of the current harmonics log. The setter stores it without its extension, so
        /// "CHLog.csv" is kept as "CHLog". A change notification goes out on every set, even when
        /// the value is unchanged.
        /// </summary>
        virtual public string DestinationName
        {
            get
            {
                return fieldDestinationName;
            }

            set
            {
                String tempString1 = DestinationName;
                fieldDestinationName = stripFileExtension(value);
                firePropertyChange(PropertyNameConstants.CH_LOG_DESTINATION_FILE_NAME, tempString1, DestinationName);
            }
        }
        /// <summary>
        /// A change is reported only when there was a previous value and it differs. The first
        /// assignment, made in initialize, reports nothing.
        /// </summary>
        virtual public string Directory
        {
            get
            {
                return directory;
            }

            set
            {
                String tempString = Directory;
                directory = value;
                if (tempString != null)
                {
                    if (tempString.Equals(value) == false)
                        firePropertyChange(PropertyNameConstants.CH_LOG_DIRECTORY_NAME, tempString, Directory);
                }
            }
        }
        /// <summary>
        /// Same as DestinationName but for the total power quality log: "TPQLog.csv" is stored as
        /// "TPQLog".
        /// </summary>
        virtual public string TPQDestinationName
        {
            get
            {
                return tpqDestinationName;
            }

            set
            {
                String tempString2 = TPQDestinationName;
                tpqDestinationName = stripFileExtension(value);
                firePropertyChange(PropertyNameConstants.TPQ_LOG_DESTINATION_FILE_NAME, tempString2, TPQDestinationName);
            }
        }
        /// <summary>
        /// Same notification rule as Directory: nothing is reported on the first assignment or on
        /// an equal value.
        /// </summary>
        virtual public string TPQDirectory
        {
            get
            {
                return tpqDirectory;
            }

            set
            {
                String tempString3 = TPQDirectory;
                tpqDirectory = value;
                if (tempString3 != null)
                {
                    if (tempString3.Equals(value) == false)
                        firePropertyChange(PropertyNameConstants.TPQ_LOG_DIRECTORY_NAME, tempString3, TPQDirectory);
                }
            }
        }
        /// <summary>
        /// Write-only. Unlike DestinationName it keeps the extension, so a value ending in ".csv"
        /// is later opened as given instead of getting a second ".csv". It reports under a literal
        /// property name, not a PropertyNameConstants entry.
        /// </summary>
        virtual public string DestinationNameLeaveFileExt
        {
            set
            {
                String tempString4 = fieldDestinationName;
                fieldDestinationName = value;
                firePropertyChange("loggerDestination", tempString4, fieldDestinationName);
            }
        }
        /// <summary>
        /// Record terminator is the platform newline, for example "\r\n" on Windows.
        /// </summary>
        private String END_OF_RECORD = System.Environment.NewLine;
        [NonSerialized]
        private String directory;
        private String tpqDirectory;
        /// <summary>
        /// Null until a header builder runs. Each header builder replaces it with a new buffer, so
        /// one log's text never carries over into the next.
        /// </summary>
        private System.Text.StringBuilder aStringBuffer = null;
        private String fieldDestinationName;
        private String tpqDestinationName;
        private System.IO.FileInfo chkFile;
        /// <summary>
        /// Full path that logResults checks and deletes. hasResultsLogged does not read this field.
        /// It builds its own path from the directory and name properties.
        /// </summary>
        private String fileName = "";
        /// <summary>
        /// Results source for the current log. It is set by logResults and again by
        /// hasResultsLogged, and every header and row builder reads it.
        /// </summary>
        internal interfaces.results.CurrentHarmonicsResultsInterface tempInterface = null;
        /// <summary>
        /// Measurement name of the most recent hasResultsLogged call.
        /// </summary>
        private String measName;
        public CHResultLogger()
        {
            // Defaults go through the property setters, so the default names are stored without
            // their extension.
            initialize();
        }
        public virtual void firePropertyChange(String propertyName, System.Object oldValue, System.Object newValue)
        {
            SupportClass.PropertyChangingEventArgs tempEvent = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
        }
        /// <summary>
        /// Appends the column titles, which must line up with the per-harmonic rows that
        /// hasResultsLogged writes next.
        /// </summary>
        private void getColumnHeader()
        {
            String pkPkUnits = tempInterface.CurrentHarmonicsUnits;
            String mType = tempInterface.CurrentHarmonicsMarginType;
            // Stays empty when the margin type is neither difference nor percent of fundamental,
            // which gives a "Margin()" title.
            String mTypeS = "";

            if (mType.Equals(interfaces.results.CurrentHarmonicsResultsInterface_Fields.MARGIN_DIFFERENCE))
            {
                mTypeS = pkPkUnits;
            }
            else if (mType.Equals(interfaces.results.CurrentHarmonicsResultsInterface_Fields.MARGIN_PERC_FUNDAMENTAL))
            {
                mTypeS = "%";
            }

            // With the Amendment 14 filter enabled, an extra title row labels two groups, and the
            // title row has eight columns: harmonic, average value/limit/margin, peak
            // value/limit/margin, status. That matches the filtered rows in hasResultsLogged.
            if (tempInterface.CurrentHarmonicsSelectedAlgo.Name.Equals(Constants_Fields.MEAS_CURRENT_HARMONICS_IECA14) && tempInterface.CurrentHarmonicsAmendment14FilterEnabled)
            {
                aStringBuffer.Append(
                    Constants_Fields.COMMA + "Average Filtered Harmonics " + Constants_Fields.COMMA + Constants_Fields.COMMA + Constants_Fields.COMMA + "Peak Filtered Harmonics" + END_OF_RECORD);
                aStringBuffer.Append("Harmonic#" + Constants_Fields.COMMA + "Value(" + pkPkUnits + ")" + Constants_Fields.COMMA);
                aStringBuffer.Append("Limit(" + pkPkUnits + ")" + Constants_Fields.COMMA);
                aStringBuffer.Append("Margin(" + mTypeS + ")" + Constants_Fields.COMMA);

                aStringBuffer.Append("Value(" + pkPkUnits + ")" + Constants_Fields.COMMA);
                aStringBuffer.Append("Limit(" + pkPkUnits + ")" + Constants_Fields.COMMA);
                aStringBuffer.Append("Margin(" + mTypeS + ")" + Constants_Fields.COMMA);
                aStringBuffer.Append("Status" + END_OF_RECORD);
            }
            else
            {
                // Unfiltered layout: five columns, harmonic, value, limit, margin, status.
                aStringBuffer.Append("Harmonic#" + Constants_Fields.COMMA + "Value(" + pkPkUnits + ")" + Constants_Fields.COMMA);
                aStringBuffer.Append("Limit(" + pkPkUnits + ")" + Constants_Fields.COMMA);
                aStringBuffer.Append("Margin(" + mTypeS + ")" + Constants_Fields.COMMA);
                aStringBuffer.Append("Status" + END_OF_RECORD);
            }
        }
        /// <summary>
        /// Starts a new buffer for a current harmonics log and fills the summary lines above the
        /// column header.
        /// </summary>
        private void getLoggerHeader()
        {
            aStringBuffer = new System.Text.StringBuilder();
            String scopeModel = BeltaraISWDMgr.getFeature("Performance DPO Firmware", "MODEL");
            aStringBuffer.Append(PWR2App.Application.AppName + Constants_Fields.COMMA + "Version" + Constants_Fields.COMMA + PWR2App.Application.Version + Constants_Fields.COMMA);
            // The "r" pattern puts a comma after the day name, so the timestamp spreads over two
            // CSV cells.
            aStringBuffer.Append(System.DateTime.Now.ToString("r")).Append(END_OF_RECORD);
            aStringBuffer.Append("ScopeModel").Append(Constants_Fields.COMMA).Append(scopeModel).Append(END_OF_RECORD).Append(END_OF_RECORD);
            String lineFreq = "";
            String mode = "";
            // If no algorithm matches, mode and lineFreq stay empty and the Mode and LineFrequency
            // line is still written with empty values.
            if (tempInterface.CurrentHarmonicsSelectedAlgo.Name.Equals(Constants_Fields.MEAS_CURRENT_HARMONICS_IEC))
            {
                // Line frequency comes from the result interface of the specific algorithm, not
                // from tempInterface.
                lineFreq = PWR2App.Application.ResultController.CurrentHarmonicsIECResultsInterface.CurrentHarmonicsLineFrequency;
                if (tempInterface.CurrentHarmonicsTestType.Equals(interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_STANDARD))
                {
                    mode = "IEC 61000-3-2 Standard";
                }
                else
                {
                    mode = "User Defined";
                }
            }
            else if (tempInterface.CurrentHarmonicsSelectedAlgo.Name.Equals(Constants_Fields.MEAS_CURRENT_HARMONICS_MIL))
            {
                lineFreq = PWR2App.Application.ResultController.CurrentHarmonicsMILResultsInterface.CurrentHarmonicsMILLineFrequency;
                mode = "MIL 1399 Standard";
            }
            else if (tempInterface.CurrentHarmonicsSelectedAlgo.Name.Equals(Constants_Fields.MEAS_CURRENT_HARMONICS_IECA14))
            {
                lineFreq = PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsLineFrequency;
                if (tempInterface.CurrentHarmonicsTestType.Equals(interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_STANDARD))
                {
                    mode = "IEC 61000-3-2 Amendment14 Standard";
                }
                else
                {
                    mode = "User Defined";
                }
            }
            else
            {
                Console.Out.WriteLine("Should not be here");
            }

            // Summary values are written as label,value pairs, two pairs per line.
            aStringBuffer.Append("Mode" + Constants_Fields.COMMA + mode + Constants_Fields.COMMA);
            aStringBuffer.Append("LineFrequency" + Constants_Fields.COMMA + lineFreq + END_OF_RECORD);
            aStringBuffer.Append(
                "EquipmentClass" + Constants_Fields.COMMA + tempInterface.CurrentHarmonicsEquipClassType + Constants_Fields.COMMA);
            aStringBuffer.Append("True Power(W)" + Constants_Fields.COMMA + tempInterface.CurrentHarmonicsTruePower + END_OF_RECORD);
            aStringBuffer.Append("Vrms(V)" + Constants_Fields.COMMA + tempInterface.CurrentHarmonicsVoltage + Constants_Fields.COMMA);
            aStringBuffer.Append("V-THD(%)" + Constants_Fields.COMMA + tempInterface.CurrentHarmonicsVTotalHarmonicDistortion + END_OF_RECORD);
            aStringBuffer.Append("Irms(A)" + Constants_Fields.COMMA + tempInterface.CurrentHarmonicsCurrent + Constants_Fields.COMMA);
            aStringBuffer.Append("I-THD(%)" + Constants_Fields.COMMA + tempInterface.CurrentHarmonicsTotalHarmonicDistortion + END_OF_RECORD + END_OF_RECORD);
            // The POHC lines appear only when mode holds exactly the Amendment 14 text set above,
            // so the two literals must stay identical.
            if (mode == "IEC 61000-3-2 Amendment14 Standard")
            {
                aStringBuffer.Append("POHC Value(A)" + Constants_Fields.COMMA + PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsA14PartialHarmonicCurrent + Constants_Fields.COMMA);
                aStringBuffer.Append("POHC Limit(A)" + Constants_Fields.COMMA + PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsA14PartialHarmonicLimit + Constants_Fields.COMMA);
                aStringBuffer.Append("POHC Result" + Constants_Fields.COMMA + PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsA14PartialHarmonicResult + END_OF_RECORD + END_OF_RECORD);
            }
        }

        /// <summary>
        /// Both measurements default to the same directory. Their names are stored as "CHLog" and
        /// "TPQLog" because the setters strip the extension.
        /// </summary>
        private void initialize()
        {
            Directory = DefaultValues_Fields.DEFAULT_LOG_DIRECTORY_PHX;
            DestinationName = "CHLog.csv";
            TPQDirectory = DefaultValues_Fields.DEFAULT_LOG_DIRECTORY_PHX;
            TPQDestinationName = "TPQLog.csv";
        }

        /// <summary>
        /// Returns the file name after the last separator, with a trailing ".csv" removed in any
        /// letter case. "C:\logs\run.csv": DirPosn 7, EndPosn 11, then 11-7 = 4, and Substring(8,
        /// 3) gives "run". A path with no separator also works: "run.csv" gives DirPosn -1 and
        /// Substring(0, 3). Other extensions are kept, so "run.txt" is returned whole.
        /// </summary>
        private String ExtractFileName(String p_FilePath)
        {
            String p_FileName;
            int DirPosn;
            int EndPosn;


            DirPosn = p_FilePath.LastIndexOfAny(new char[] { '\\', '/' });
            EndPosn = 0;
            if (p_FilePath.ToLower().EndsWith(".csv"))
            {
                EndPosn = p_FilePath.ToLower().LastIndexOf(".csv");
            }
            else
            {
                EndPosn = p_FilePath.Length;
            }
            EndPosn = EndPosn - DirPosn;
            p_FileName = p_FilePath.Substring(DirPosn + 1, EndPosn - 1);
            return p_FileName;
        }

        /// <summary>
        /// The length arithmetic reduces to EndPosn = DirPosn, so this returns everything before
        /// the last directory separator. "C:\logs\run.csv" gives "C:\logs". The path needs at least one
        /// separator, because an index of -1 makes Substring fail.
        /// </summary>
        private String ExtractFileDirectory(String p_FilePath)
        {
            String p_FileDir;
            int DirPosn;
            int EndPosn;
            int p_NameLength;


            DirPosn = p_FilePath.LastIndexOfAny(new char[] { '\\', '/' });
            EndPosn = 0;
            if (p_FilePath.ToLower().EndsWith(".csv"))
            {
                EndPosn = p_FilePath.ToLower().LastIndexOf(".csv");
            }
            else
            {
                EndPosn = p_FilePath.Length;
            }
            p_NameLength = EndPosn - DirPosn;
            EndPosn = EndPosn - p_NameLength;
            p_FileDir = p_FilePath.Substring(0, EndPosn);
            return p_FileDir;
        }

        /// <summary>
        /// A non-empty strFileName replaces the stored directory and name for that measurement, so
        /// later calls without a path reuse it. This overload replaces an existing writable file
        /// without asking first.
        /// </summary>
        public virtual void logResults(String measName, String strFileName, Form p_parentForm)
        {
            // The form passed in is replaced by the application's parent form, so dialogs always
            // attach to it.
            p_parentForm = PWR2App.Application.PWRAppParentForm;
            BeltaraCommonFileValidation fileValidation = BeltaraCommonFileValidation.getBeltaraCommonFileValidation();

            if (measName.Equals(Constants_Fields.MEAS_CURRENT_HARMONICS))
            {
                if (strFileName.Length == 0)
                    fileName = Directory + Constants_Fields.FILE_SEPARATOR + DestinationName;
                else
                {
                    Directory = ExtractFileDirectory(strFileName);
                    DestinationName = ExtractFileName(strFileName);
                    fileName = Directory + Constants_Fields.FILE_SEPARATOR + DestinationName;
                }
                tempInterface = PWR2App.Application.ResultController.CurrentHarmonicsResultsInterface;
            }
            else
            {
                // Any measurement name other than current harmonics takes the total power quality
                // paths.
                if (strFileName.Length == 0)
                    fileName = TPQDirectory + Constants_Fields.FILE_SEPARATOR + TPQDestinationName;
                else
                {
                    TPQDirectory = ExtractFileDirectory(strFileName);
                    TPQDestinationName = ExtractFileName(strFileName);
                    fileName = TPQDirectory + Constants_Fields.FILE_SEPARATOR + TPQDestinationName;
                }
                tempInterface = PWR2App.Application.ResultController.TotalPowerQualityCurrentHarmonicsResultsInterface;
            }

            // Stored names normally have no extension, so fileWithExtension adds one. A name set
            // through DestinationNameLeaveFileExt may still have one: "log.txt" becomes
            // "log.txt.csv", and hasResultsLogged opens that same path.
            if (fileValidation.hasExtension(fileName))
            {
                if (fileValidation.isValidExtension(fileName, ".csv"))
                {
                    fileName = fileName;
                }
                else
                {
                    fileName = fileName + ".csv";
                }
            }
            else
            {
                fileName = fileValidation.fileWithExtension(fileName, ".csv");
            }

            // An existing writable file is deleted and written again. A read-only one only
            // produces a message, and nothing is written.
            chkFile = new System.IO.FileInfo(fileName);
            if (fileValidation.isFileExists(chkFile))
            {
                if (fileValidation.canWrite(fileName))
                {
                    bool tempBool;
                    // Deleting first means hasResultsLogged writes into a fresh file, so no bytes
                    // from an older, longer log remain after the new text.
                    if (System.IO.File.Exists(chkFile.FullName))
                    {
                        System.IO.File.Delete(chkFile.FullName);
                        tempBool = true;
                    }
                    else if (System.IO.Directory.Exists(chkFile.FullName))
                    {
                        System.IO.Directory.Delete(chkFile.FullName);
                        tempBool = true;
                    }
                    else
                        tempBool = false;
                    bool tempBool2;
                    tempBool2 = tempBool;
                    // hasResultsLogged shows its own dialog on an I/O failure, so the success
                    // message appears only when it returns true.
                    if (hasResultsLogged(measName))
                    {
                        if (!PWR2App.Application.InStressMode)
                        {
                            BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
                            String Text = "Results logged successfully.";
                            notifier.ShowMessage(p_parentForm, ErrorDialogType.MWFDIALOG_OK, Text, null , ErrorIcons.MWFICON_COMPLETE, string.Empty, string.Empty, -1, null, true);
                        }
                    }
                }
                else
                {
                    if (!PWR2App.Application.InStressMode)
                    {
                        String Text = "This file exists with Read only attributes.\n Please use a different file name.";
                        BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
                        notifier.ShowMessage(p_parentForm, ErrorDialogType.MWFDIALOG_OK, Text, null, ErrorIcons.MWFICON_QUESTIONABLE, string.Empty, string.Empty, -1, null, true);
                    }
                }
            }
            else
            {
                // No file exists yet, so the log is written directly.
                if (hasResultsLogged(measName))
                {
                    if (!PWR2App.Application.InStressMode)
                    {
                        BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
                        String Text = "Results logged successfully.";
                        notifier.ShowMessage(p_parentForm, ErrorDialogType.MWFDIALOG_OK, Text, null, ErrorIcons.MWFICON_COMPLETE, string.Empty, string.Empty, -1, null, true);
                    }
                }
            }
        }

        /// <summary>
        /// Uses only the stored directory and name. Unlike the other overload, it asks canOverwrite
        /// before deleting an existing file, and it reports through informer and fatal dialogs.
        /// </summary>
        public virtual void logResults(String measName)
        {
            BeltaraCommonFileValidation fileValidation = BeltaraCommonFileValidation.getBeltaraCommonFileValidation();

            if (measName.Equals(Constants_Fields.MEAS_CURRENT_HARMONICS))
            {
                fileName = Directory + Constants_Fields.FILE_SEPARATOR + DestinationName;
                tempInterface = PWR2App.Application.ResultController.CurrentHarmonicsResultsInterface;
            }
            else
            {
                fileName = TPQDirectory + Constants_Fields.FILE_SEPARATOR + TPQDestinationName;
                tempInterface = PWR2App.Application.ResultController.TotalPowerQualityCurrentHarmonicsResultsInterface;
            }

            if (fileValidation.hasExtension(fileName))
            {
                if (fileValidation.isValidExtension(fileName, ".csv"))
                {
                    fileName = fileName;
                }
                else
                {
                    fileName = fileName + ".csv";
                }
            }
            else
            {
                fileName = fileValidation.fileWithExtension(fileName, ".csv");
            }

            chkFile = new System.IO.FileInfo(fileName);
            if (fileValidation.isFileExists(chkFile))
            {

                if (fileValidation.canWrite(fileName))
                {
                    // FileInfo.ToString returns the path as it was given to the constructor, here
                    // the same string as fileName.
                    if (fileValidation.canOverwrite(chkFile.ToString()))
                    {
                        bool tempBool;
                        if (System.IO.File.Exists(chkFile.FullName))
                        {
                            System.IO.File.Delete(chkFile.FullName);
                            tempBool = true;
                        }
                        else if (System.IO.Directory.Exists(chkFile.FullName))
                        {
                            System.IO.Directory.Delete(chkFile.FullName);
                            tempBool = true;
                        }
                        else
                            tempBool = false;
                        bool tempBool2;
                        tempBool2 = tempBool;
                        if (hasResultsLogged(measName))
                        {
                            if (!PWR2App.Application.InStressMode)
                            {
                                BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
                                notifier.ShowInformer(PWR2App.Application.PWRAppParentForm, "Results logged successfully.");
                            }
                        }
                    }
                    else
                    {
                        if (!PWR2App.Application.InStressMode)
                        {
                            BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
                            // A declined overwrite leaves the existing file untouched and writes
                            // nothing.
                            notifier.ShowInformer(PWR2App.Application.PWRAppParentForm, "Results not overwritten.");
                        }
                    }
                }
                else
                {
                    if (!PWR2App.Application.InStressMode)
                    {
                        BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
                        notifier.ShowFatal(PWR2App.Application.PWRAppParentForm, "This file exists with Read only attributes.\n Please use a different file name.");
                    }
                }
            }
            else
            {
                if (hasResultsLogged(measName))
                {
                    if (!PWR2App.Application.InStressMode)
                    {
                        BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
                        notifier.ShowInformer(PWR2App.Application.PWRAppParentForm, "Results logged successfully.");
                    }
                }
            }
        }

        /// <summary>
        /// Removes everything from the last dot onward: "a.b.csv" gives "a.b". A name with no dot,
        /// or whose only dot is its first character (position 0, such as ".csv"), is returned
        /// unchanged.
        /// </summary>
        public virtual System.String stripFileExtension(System.String fileName)
        {
            System.Text.StringBuilder tempStringBuffer = new System.Text.StringBuilder(fileName);
            int extensionPosition = tempStringBuffer.ToString().LastIndexOf(".");

            if (extensionPosition > 0)
            {
                tempStringBuffer = tempStringBuffer.Remove(extensionPosition, tempStringBuffer.Length - extensionPosition);
            }
            return tempStringBuffer.ToString();
        }
        /// <summary>
        /// Builds the whole log text and writes it. Returns true on success and false after an
        /// IOException. Exceptions of any other type pass to the caller.
        /// </summary>
        private bool hasResultsLogged(String newMeasName)
        {
            measName = newMeasName;
            try
            {
                System.IO.FileStream outputStream = null;

                if (Constants_Fields.MEAS_CURRENT_HARMONICS.Equals(measName))
                {
                    // The ".csv" appended here matches the extension logResults added when it
                    // checked and deleted the file.
                    if (!DestinationName.EndsWith(".csv"))
                    {
                        outputStream = SupportClass.RandomAccessFileSupport.CreateRandomAccessFile(Directory + Constants_Fields.FILE_SEPARATOR + DestinationName + ".csv", "rw");
                    }
                    else
                    {
                        outputStream = SupportClass.RandomAccessFileSupport.CreateRandomAccessFile(Directory + Constants_Fields.FILE_SEPARATOR + DestinationName, "rw");
                    }
                    tempInterface = PWR2App.Application.ResultController.CurrentHarmonicsResultsInterface;
                    // The header must come before getColumnHeader because it creates the buffer
                    // that getColumnHeader appends to.
                    getLoggerHeader();
                }
                else if (Constants_Fields.MEAS_TOTAL_POWER_QUALITY.Equals(measName))
                {
                    if (!TPQDestinationName.EndsWith(".csv"))
                    {
                        outputStream = SupportClass.RandomAccessFileSupport.CreateRandomAccessFile(TPQDirectory + Constants_Fields.FILE_SEPARATOR + TPQDestinationName + ".csv", "rw");
                    }
                    else
                    {
                        outputStream = SupportClass.RandomAccessFileSupport.CreateRandomAccessFile(TPQDirectory + Constants_Fields.FILE_SEPARATOR + TPQDestinationName, "rw");
                    }
                    tempInterface = PWR2App.Application.ResultController.TotalPowerQualityCurrentHarmonicsResultsInterface;
                    // The total power quality header takes its power figures from a separate power
                    // quality results interface.
                    getTPQLoggerHeader();
                }

                getColumnHeader();

                // The loop below indexes these arrays up to loopCount, so each must hold at least
                // that many entries.
                double[] measuredValues = tempInterface.CurrentHarmonicsMeasuredValuesAsArray;
                double[] limitValues = tempInterface.CurrentHarmonicsLimitValuesAsArray;
                double[] marginValues = tempInterface.CurrentHarmonicsMarginValuesAsArray;
                String[] PASSFAILStatus = tempInterface.CurrentHarmonicsPASSFAILStatusArray;

                // Zero-filled placeholders. They are replaced only for Amendment 14, and they are
                // read only when that algorithm has its filter enabled.
                double[] tempMeasuredValues = new double[Constants_Fields.TABLE_SIZE];
                double[] tempLimitValues = new double[Constants_Fields.TABLE_SIZE];
                double[] tempMarginValues = new double[Constants_Fields.TABLE_SIZE];

                // Stays 0 for an unmatched algorithm, which leaves the log with headers and no
                // rows.
                int loopCount = 0;
                if (tempInterface.CurrentHarmonicsSelectedAlgo.Name.Equals(Constants_Fields.MEAS_CURRENT_HARMONICS_MIL))
                {
                    loopCount = Constants_Fields.MIL_TABLE_SIZE;
                }
                else if (tempInterface.CurrentHarmonicsSelectedAlgo.Name.Equals(Constants_Fields.MEAS_CURRENT_HARMONICS_IEC))
                {
                    loopCount = Constants_Fields.TABLE_SIZE;
                }
                else if (tempInterface.CurrentHarmonicsSelectedAlgo.Name.Equals(Constants_Fields.MEAS_CURRENT_HARMONICS_IECA14))
                {
                    loopCount = Constants_Fields.TABLE_SIZE;
                    tempMeasuredValues = PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsA14FilValuesAsArray;
                    tempLimitValues = PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsA14FilLimitValuesAsArray;
                    tempMarginValues = PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsA14FilMarginValuesAsArray;
                }


                // Each row uses index + 1 as the harmonic number, so index 0 is written as
                // harmonic "1".
                for (int harmCount = 0; harmCount <= loopCount - 1; harmCount++)
                {
                    aStringBuffer.Append(harmCount + 1).Append(Constants_Fields.COMMA);
                    aStringBuffer.Append(measuredValues[harmCount]).Append(Constants_Fields.COMMA);
                    aStringBuffer.Append(limitValues[harmCount]).Append(Constants_Fields.COMMA);
                    aStringBuffer.Append(marginValues[harmCount]).Append(Constants_Fields.COMMA);
                    if (tempInterface.CurrentHarmonicsSelectedAlgo.Name.Equals(Constants_Fields.MEAS_CURRENT_HARMONICS_IECA14) && tempInterface.CurrentHarmonicsAmendment14FilterEnabled)
                    {
                        aStringBuffer.Append(tempMeasuredValues[harmCount]).Append(Constants_Fields.COMMA);
                        aStringBuffer.Append(tempLimitValues[harmCount]).Append(Constants_Fields.COMMA);
                        aStringBuffer.Append(tempMarginValues[harmCount]).Append(Constants_Fields.COMMA);
                    }
                    // Every row ends with a comma after the status, before the record terminator.
                    aStringBuffer.Append(PASSFAILStatus[harmCount]).Append(Constants_Fields.COMMA);

                    aStringBuffer.Append(END_OF_RECORD);
                }
                // Seeking to the current position leaves it unchanged. The whole buffer is then
                // written in one call and the stream closed.
                outputStream.Seek(outputStream.Position, System.IO.SeekOrigin.Begin);
                SupportClass.RandomAccessFileSupport.WriteBytes(aStringBuffer.ToString(), outputStream);
                outputStream.Close();

            }
            catch (System.IO.IOException e)
            {
                // The error dialog suggests the file may be open elsewhere. Returning false
                // suppresses the success message in logResults.
                if (!PWR2App.Application.InStressMode)
                {
                    SupportClass.OptionPaneSupport.ShowMessageDialog(null, "Error while writing to the file.\nPlease check if the file is open.", "Error", (System.Int32)MessageBoxButtons.OK | (System.Int32)MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }

        private void handleException(System.Exception exception)
        {
            SupportClass.WriteStackTrace(exception, Console.Out);
        }
        /// <summary>
        /// Same layout as getLoggerHeader, but apparent power, RMS values, crest factors, true
        /// power and power factor come from the power quality results as RealValue, while the THD
        /// values still come from tempInterface.
        /// </summary>
        private void getTPQLoggerHeader()
        {
            interfaces.results.PowerQualityResultsInterface tempPQInterface = PWR2App.Application.ResultController.TotalPowerQualityPowerQualityResultsInterface;
            aStringBuffer = new System.Text.StringBuilder();
            String scopeModel = BeltaraISWDMgr.getFeature("Performance DPO Firmware", "MODEL");
            aStringBuffer.Append(PWR2App.Application.AppName + Constants_Fields.COMMA + "Version" + Constants_Fields.COMMA + PWR2App.Application.Version + Constants_Fields.COMMA);
            aStringBuffer.Append(System.DateTime.Now.ToString("r")).Append(END_OF_RECORD);
            aStringBuffer.Append("ScopeModel").Append(Constants_Fields.COMMA).Append(scopeModel).Append(END_OF_RECORD).Append(END_OF_RECORD);

            String lineFreq = "";
            String mode = "";
            if (tempInterface.CurrentHarmonicsSelectedAlgo.Name.Equals(Constants_Fields.MEAS_CURRENT_HARMONICS_IEC))
            {
                lineFreq = PWR2App.Application.ResultController.CurrentHarmonicsIECResultsInterface.CurrentHarmonicsLineFrequency;
                if (tempInterface.CurrentHarmonicsTestType.Equals(interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_STANDARD))
                {
                    mode = "IEC 61000-3-2 Standard";
                }
                else
                {
                    mode = "USer";
                }
            }
            else if (tempInterface.CurrentHarmonicsSelectedAlgo.Name.Equals(Constants_Fields.MEAS_CURRENT_HARMONICS_MIL))
            {
                lineFreq = PWR2App.Application.ResultController.CurrentHarmonicsMILResultsInterface.CurrentHarmonicsMILLineFrequency;
                mode = "MIL 1399 Standard";
            }
            else if (tempInterface.CurrentHarmonicsSelectedAlgo.Name.Equals(Constants_Fields.MEAS_CURRENT_HARMONICS_IECA14))
            {
                lineFreq = PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsLineFrequency;
                if (tempInterface.CurrentHarmonicsTestType.Equals(interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_STANDARD))
                {
                    // This literal, with a space before "14", is the one compared further down in
                    // this method and must stay identical to it.
                    mode = "IEC 61000-3-2 Amendment 14 Standard";
                }
                else
                {
                    mode = "User Defined";
                }
            }
            else
            {
                Console.Out.WriteLine("Should not be here");
            }
            aStringBuffer.Append("Mode" + Constants_Fields.COMMA + mode + Constants_Fields.COMMA);
            aStringBuffer.Append("LineFrequency" + Constants_Fields.COMMA + lineFreq + END_OF_RECORD);
            aStringBuffer.Append(
                "EquipmentClass" + Constants_Fields.COMMA + tempInterface.CurrentHarmonicsEquipClassType +
                Constants_Fields.COMMA);
            aStringBuffer.Append("Apparent Power(VA)" + Constants_Fields.COMMA + tempPQInterface.PowerQualityApparentPower.RealValue + END_OF_RECORD);

            aStringBuffer.Append("Vrms (V)" + Constants_Fields.COMMA + tempPQInterface.PowerQualityVRms.RealValue + Constants_Fields.COMMA);
            aStringBuffer.Append("VCrestFactor" + Constants_Fields.COMMA + tempPQInterface.PowerQualityVoltageCrestFactor.RealValue + END_OF_RECORD);

            aStringBuffer.Append("Irms (A)" + Constants_Fields.COMMA + tempPQInterface.PowerQualityIRms.RealValue + Constants_Fields.COMMA);
            aStringBuffer.Append("ICrestFactor" + Constants_Fields.COMMA + tempPQInterface.PowerQualityCurrentCrestFactor.RealValue + END_OF_RECORD);

            aStringBuffer.Append("True Power (W)" + Constants_Fields.COMMA + tempPQInterface.PowerQualityTruePower.RealValue + Constants_Fields.COMMA);
            aStringBuffer.Append("V-THD (%)" + Constants_Fields.COMMA + tempInterface.CurrentHarmonicsVTotalHarmonicDistortion + END_OF_RECORD);

            aStringBuffer.Append("Power Factor" + Constants_Fields.COMMA + tempPQInterface.PowerQualityPowerFactor.RealValue + Constants_Fields.COMMA);
            aStringBuffer.Append("I-THD (%)" + Constants_Fields.COMMA + tempInterface.CurrentHarmonicsTotalHarmonicDistortion + END_OF_RECORD + END_OF_RECORD);

            if (mode == "IEC 61000-3-2 Amendment 14 Standard")
            {
                // The POHC value line ends the record, so the limit and result go on the next
                // line, unlike the single line in getLoggerHeader.
                aStringBuffer.Append("POHC Value (A)" + Constants_Fields.COMMA + PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsA14PartialHarmonicCurrent + END_OF_RECORD);
                aStringBuffer.Append("POHC Limit (A)" + Constants_Fields.COMMA + PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsA14PartialHarmonicLimit + Constants_Fields.COMMA);
                aStringBuffer.Append("POHC Result" + Constants_Fields.COMMA + PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsA14PartialHarmonicResult + END_OF_RECORD + END_OF_RECORD);
            }
        }
    }
}
