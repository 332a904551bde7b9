/*
 * Saves the application's measurement setup to an ini text file and recalls it, guarding each
 * recall with a name/version check and a checksum. Saving lets the base dispatcher write the
 * sections of the registered save/recall objects, then reads the file back and appends a
 * [Checksum] section computed over everything from [Active Measurement] onward. Recalling first
 * compares the file's [Application] name and version with default.ini, optionally rewriting an
 * older file into the current layout. It then recomputes the checksum through the Reader property
 * and hands off to the base recall only when it matches. The SaveName and RecallName setters
 * validate names, restore the previous value on rejection and report each outcome through
 * firePropertyChange with a result constant, while convertFlag and startRecall carry the check
 * results from hasSameVersion and Reader into recallState.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

using beltara.tds.util;
using beltara.util;
using beltara.apps.dso.proxies;

using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR
{
	/// <summary>
	/// Saves and recalls the application's setup files.
	/// </summary>
	public class Pwr2SaveRecallDispatcher : EnhancedSaveRecallDispatcher
    , Zalrotor.Scope.Applications.PWR.interfaces.SaveRecallInterface
    , Zalrotor.Scope.Applications.PWR.interfaces.PropertyChangeSupportInterface
	{
        public const string VALID_EXTENTION = "ini.ini";
        /// <summary>
        /// Instance handed out by getPwr2SaveRecallDispatcher; created on its first call.
        /// </summary>
        private static Pwr2SaveRecallDispatcher aPwr2SaveRecallDispatcher = null;

        /// <summary>
        /// Copy of RecallName taken at the start of recallState and used to build the path of the
        /// file being recalled.
        /// </summary>
        internal string recallName;
        
        /// <summary>
        /// Starting values only; initialize replaces both directories with the default save/recall
        /// directory, and recallState, Run and saveState pass them to setDirectory without a
        /// trailing separator.
        /// </summary>
        protected internal string recallDirectory = "c:\\";
        protected internal string saveDirectory = "c:\\";
		
        /// <summary>
        /// Decides whether recallState goes on to Run: reset to true on each recall and set to
        /// false only when the checksum check in Reader returns no reader.
        /// </summary>
        private bool startRecall = true;
        /// <summary>
        /// Result of the last hasSameVersion comparison; recallState stops before loading when it
        /// is false.
        /// </summary>
        public bool convertFlag = true;
		/// <summary>
		/// Shared validator assigned in initialize and used by the name setters, Reader, saveState
		/// and updateRecalledFile, so it must be set before any of them runs.
		/// </summary>
		private BeltaraCommonFileValidation beltaraCommonFileValidation;

        // Added to get the proper ini file version information.
        internal string currentAppName = "";
        internal string currentVersion = "";
        /// <summary>
        /// Recalled-file counterparts filled by hasSameVersion; each holds the text after the first
        /// '=' of the last matching line in the recalled file.
        /// </summary>
        internal string recalledAppName = "";
        internal string recalledVersion = "";
        
        /// <summary>
        /// Raised by saveState, recallState and recallDefaultState while they work and cleared by
        /// them again; read through SrdOperation.
        /// </summary>
        private bool srdOperation = false;

        /// <summary>
        /// Builds the [Application] section that hasSameVersion later parses, e.g.
        /// "[Application]\r\nApplication Name=X\r\nVersion=Y\r\n" with the running application's
        /// name and version.
        /// </summary>
        public override string ApplicationInfo 
        {
            get {
                return "[Application]" + "\r\n" + 
                    "Application Name=" + PWR2App.Application.AppName +
                    "\r\n" + "Version=" +
                    PWR2App.Application.Version + "\r\n";
            }
        }

        /// <summary>
        /// Returns the stream the base save writes into: on a PC a file at SaveDirectory plus
        /// separator plus getFileName(), created or truncated by FileMode.Create; otherwise an
        /// in-memory stream. IO errors propagate, while any other exception is written to the
        /// console and null is returned.
        /// </summary>
        protected internal override Stream OutputStream 
        {
            get {
                Stream outputStream = null;
                
                string name = SaveDirectory + Path.DirectorySeparatorChar + getFileName();
                // Trim removes only whitespace at the start and end of the whole path, not around
                // its parts.
                name = name.Trim();
				
                try 
                {
                    if (PcBased) 
                    {
                        outputStream = new FileStream(name, FileMode.Create);
                    } 
                    else 
                    {
                        outputStream = new MemoryStream();
                    }
                } 
                catch (System.IO.IOException ioe) 
                {
                    throw ioe;		
                }
                catch (System.Exception exception) 
                {
                    handleException(exception);
                }
				
                return outputStream;
            }
        }
        
        /// <summary>
        /// Validates a recall file's checksum before it is read. On a PC the file is read line by
        /// line into one string with CRLF after each line, the stored value is parsed from after
        /// "Checksum=", and the checksum is recomputed over the same span saveState hashed; a match
        /// returns a fresh reader on the file, a mismatch returns null. Off a PC the file comes
        /// from the scope's file system proxy without a check.
        /// </summary>
        public override StreamReader Reader 
        {
            get {
                StreamReader reader;
                try 
                {
                    if (PcBased)
                    {
                        reader = null;
                        string dirFile = (getDirectory() + Path.DirectorySeparatorChar + RecallName);
						// A name without an extension gets ".ini" appended, matching the names the
						// setters build.
						if (beltaraCommonFileValidation.hasExtension(dirFile))
						{
							dirFile = dirFile;					
						}
						else 
						{
							dirFile = dirFile + ".ini";					
						}
                        StreamReader streamReader = new StreamReader(dirFile, System.Text.Encoding.Default);
                        string temp = "";
                        string myLine = "";

                        while ((myLine = streamReader.ReadLine()) != null)
                        {
                            temp = temp + myLine + Constants_Fields.CRLF;
                        }
                        streamReader.Close();

                        // Worked example: if the text ends "Checksum=12345\r\n", the start is the
                        // index after the 9-character "Checksum=" and the length drops the final
                        // two CRLF characters, giving "12345". A file without that key or with a
                        // non-numeric value makes long.Parse throw, which recallState reports as a
                        // checksum failure.
                        long tmpChecksum = long.Parse(temp.Substring((temp.IndexOf("Checksum=") + 9),
                                                                     temp.Length - 2 - (temp.IndexOf("Checksum=") + 9)));

                        // Keeps the text from [Active Measurement] up to, not including,
                        // [Checksum]; the next step drops the CRLF just before [Checksum]. This
                        // reproduces saveState's span, which ends at the last measurement line
                        // without its line break.
                        temp = temp.Substring(temp.IndexOf("[Active Measurement]"),
                                              temp.IndexOf("[Checksum]") -
                                              temp.IndexOf("[Active Measurement]"));

                        temp = temp.Substring(temp.IndexOf("[Active Measurement]"),
                                              temp.Length - 2 - temp.IndexOf("[Active Measurement]"));

                        // Both save and recall use the validator's getChecksum, not this class's
                        // own getChecksum method.
                        long checksum = beltaraCommonFileValidation.getChecksum(temp);
                    
                        if (tmpChecksum == checksum)
                        {
                            reader = new StreamReader(dirFile, System.Text.Encoding.Default);
                        }
                        else
                        {
							// reader stays null here, which recallState reads as a failed check,
							// so Run is skipped.
							firePropertyChange(SaveRecallInterface_Fields.CHK_RESULT, null, Constants_Fields.SAVE_RECALL_INVALID_CHECKSUM);
                        }

                    }
                    else
                    {
		            	// The proxy returns the file contents as a MemoryStream, which the reader
		            	// wraps.
		            	MemoryStream scopeFile = ScopeProxyRegistry.Registry.FileSystemProxy.read(getFileName());
						reader = new StreamReader(scopeFile, System.Text.Encoding.Default);

                    }
                }
				catch(System.IO.IOException ioe) {
					throw ioe;
				}				
                return reader;
            }
        }

        /// <summary>
        /// Setting a new directory reports the old and new values under RECALL_DIRECTORY.
        /// </summary>
        public virtual string RecallDirectory 
        {
            get {
                return recallDirectory;
            }
            set {
                string tempRecallDirectory = recallDirectory;
                recallDirectory = value;
                firePropertyChange(SaveRecallInterface_Fields.RECALL_DIRECTORY, tempRecallDirectory, value);
            }
        }
		
        /// <summary>
        /// Normalizes and validates the recall file name. A trailing ".ini" is first stripped, e.g.
        /// "setup1.ini" becomes "setup1", and "Default" is then taken as is. Any other name is
        /// rejected, with the previous name restored, if it has invalid characters or an extension
        /// other than ini; a name without an extension gets ".ini" added by fileWithExtension. The
        /// final name is reported under "recallName" on every path, including after a rejection.
        /// </summary>
        public override string RecallName 
        {
            get {
                return fieldRecallName;
            }
            set {
				if (value.EndsWith(".ini"))
				{
					value = value.Substring(0, value.LastIndexOf("."));
				}				
                string prevRecallName = fieldRecallName;
				
                fieldRecallName = value;
				string temp = "";
				if (fieldRecallName.Equals("Default"))
				{
					fieldRecallName = value;
				}
				else
				{
					// check for invalid chars.
					if (beltaraCommonFileValidation.hasInvalidChar(fieldRecallName))
					{
						fieldRecallName = prevRecallName;
						firePropertyChange(SaveRecallInterface_Fields.INVALID_CHARACTERS, null, Constants_Fields.INVALID_CHARACTERS);
					}
					else 
					{
						// Reached only by names that still show an extension after the strip
						// above, such as one ending in another suffix.
						if (beltaraCommonFileValidation.hasExtension(fieldRecallName))
						{
							if (beltaraCommonFileValidation.isValidExtension(fieldRecallName, "ini"))
							{
								fieldRecallName = fieldRecallName;							
							}
							else {
								fieldRecallName = prevRecallName;
								firePropertyChange(SaveRecallInterface_Fields.INVALID_EXTENTION, null, Constants_Fields.INVALID_EXTENTION);
							}
						}
						//if the extension is not given the extension is appended 
						//to the given file name by default
						else 
						{
							fieldRecallName = beltaraCommonFileValidation.fileWithExtension(fieldRecallName, ".ini");
						}
					}
				}
                firePropertyChange("recallName", null, fieldRecallName);
            }	
        }
        
        /// <summary>
        /// Setting reports the old and new values under SAVE_DIRECTORY; saveState uses this
        /// directory with any trailing separator trimmed.
        /// </summary>
        public virtual string SaveDirectory 
        {
            get {
                return saveDirectory;
            }
            set {
                string tempSaveDirectory = saveDirectory;
                saveDirectory = value;
                firePropertyChange(SaveRecallInterface_Fields.SAVE_DIRECTORY, tempSaveDirectory, value);
            }
        }
		
        /// <summary>
        /// Validates a save file name in stages, restoring the previous name and firing a result
        /// constant on each rejection. Names of three or more characters are checked for a drive
        /// prefix, shorter ones for invalid characters. Then the extension must be ini, a missing
        /// one being added as ".ini", and the name must pass isFileNameLengthValid with a limit of
        /// 50. Last, an existing file at SaveDirectory\name must be writable.
        /// </summary>
        public override string SaveName 
        {
            get {
                return fieldSaveName;
            }
            set {
                string prevSaveName = fieldSaveName;
				
                fieldSaveName = value;
				string temp = ""; 
				if (value.Length >= 3)
				{
				// parse based on 1st ":"
					string driveName = value.Substring(0, value.IndexOf(":") + 2 );
					if (driveName.IndexOf(":") != -1)
					{
						if (!beltaraCommonFileValidation.withinAvailableDrives(driveName))
						{
							fieldSaveName = prevSaveName;
							firePropertyChange(Zalrotor.Scope.Applications.PWR.interfaces.SaveRecallInterface_Fields.INVALID_DRIVE, null, Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.INVALID_DRIVE);
							// On the early returns "saveName" is reported here, since the report
							// at the end of the setter is not reached.
							firePropertyChange("saveName", null, fieldSaveName);
							return;
						}
					}
				}
				else 
				{
					if (beltaraCommonFileValidation.hasInvalidChar(value))
					{
						fieldSaveName = prevSaveName;
						firePropertyChange(SaveRecallInterface_Fields.INVALID_CHARACTERS, null, Constants_Fields.INVALID_CHARACTERS);
						firePropertyChange("saveName", null, fieldSaveName);
						return;						
					}
				}
				
				// extension is givin for the Setup file name.
				if (beltaraCommonFileValidation.hasExtension(fieldSaveName))
				{
					// Names of three or more characters get their invalid-character check here or
					// in the no-extension branch below, since the earlier check ran only for
					// shorter names.
					if (beltaraCommonFileValidation.hasInvalidChar(value))
					{
						fieldSaveName = prevSaveName;
						firePropertyChange(SaveRecallInterface_Fields.INVALID_CHARACTERS, null, Constants_Fields.INVALID_CHARACTERS);
					}
					else 
					{
						//if extension is proper and name has no invalid chars.
						if (beltaraCommonFileValidation.isValidExtension(fieldSaveName, "ini"))
						{
							if (beltaraCommonFileValidation.isFileNameLengthValid(fieldSaveName, 50))
							{
								fieldSaveName = fieldSaveName;
							}
							else 
							{
								fieldSaveName = prevSaveName;
								firePropertyChange(SaveRecallInterface_Fields.INVALID_LENGTH, null, Constants_Fields.INVALID_LENGTH);
							}
						}
						//if extension is invalid, dispatched the INVALID_EXTENTION constant.
						else 
						{
							fieldSaveName = prevSaveName;
							firePropertyChange(SaveRecallInterface_Fields.INVALID_EXTENTION, null, Constants_Fields.INVALID_EXTENTION);
						}
					}
				}
				//if the extension is not given the extension is appended 
				//to the given file name by default
				else 
				{
					if (beltaraCommonFileValidation.hasInvalidChar(value))
					{
						fieldSaveName = prevSaveName;
						firePropertyChange(SaveRecallInterface_Fields.INVALID_CHARACTERS, null, Constants_Fields.INVALID_CHARACTERS);
						firePropertyChange("saveName", null, fieldSaveName);
						return;
					}
					// append .ini and check for length less then 50
					fieldSaveName = beltaraCommonFileValidation.fileWithExtension(fieldSaveName, ".ini");
					// Example: "setup1" has become "setup1.ini" before this length check; a
					// rejected length restores the name set before this call.
					if (beltaraCommonFileValidation.isFileNameLengthValid(fieldSaveName, 50))
					{
						fieldSaveName = fieldSaveName;
					}
					else 
					{
						fieldSaveName = prevSaveName;
						firePropertyChange(SaveRecallInterface_Fields.INVALID_LENGTH, null, Constants_Fields.INVALID_LENGTH);
					}
				}
				
				// The existence and write checks run on whatever name is current, including a
				// previous name restored by a rejection above; SaveName here reads fieldSaveName.
				string fileName = SaveDirectory + "\\" + SaveName;
				//checks if the file exists in the given directory
				if (beltaraCommonFileValidation.isFileExists(new FileInfo(fileName)))
				{
					//checks whether the file is readonly or not.
					if (beltaraCommonFileValidation.canWrite(fileName))
					{
						// FileName is valid.
						fieldSaveName = fieldSaveName;
					}
					else 
					{
						fieldSaveName = prevSaveName;
						firePropertyChange(SaveRecallInterface_Fields.ACCESS_DENIED, null, Constants_Fields.ACCESS_DENIED);
					}							
				}
				else 
				{
					fieldSaveName = fieldSaveName;
				}
                // Reported on every path that reaches the end, whether the new name was kept or
                // rolled back.
                firePropertyChange("saveName", null, fieldSaveName);
            }
        }
        
        /// <summary>
        /// Builds a new synchronized list on each call, in the order used for the sections written
        /// by defaultSettingString. It lists 25 objects; AddSaveRecallObjects registers the same
        /// ones except TotalLossCompositeAlgorithm and RGInterface.
        /// </summary>
        protected internal override ArrayList SaveRecallObjects 
        {
            get {
                ArrayList temp = ArrayList.Synchronized(new ArrayList(10));
                PWR2App app = PWR2App.Application;
                string temp2 = app.Measurement.getAlgorithmName();
                temp.Add(app.Measurement);
                temp.Add(app.PreferencesModel);
				temp.Add(app.DataController.CommonInputsConfigInterface);
				temp.Add(app.DataController.PowerDissipationAlgorithm);
				temp.Add(app.DataController.CoreSaturationConfigInterface);
				temp.Add(app.DataController.TotalLossCompositeAlgorithm);
				temp.Add(app.DataController.SOAConfigInterface);
				temp.Add(app.DataController.DynamicResistanceConfigInterface);
				temp.Add(app.DataController.CTRConfigInterface);
				temp.Add(app.DataController.VTRConfigInterface);
				temp.Add(app.DataController.PowerQualityConfigInterface);
				temp.Add(app.DataController.TotalPowerQualityConfigInterface);
				temp.Add(app.DataController.CurrentHarmonicsConfigInterface);
				temp.Add(app.DataController.RippleLineConfigInterface);
				temp.Add(app.DataController.RippleConfigInterface);
				temp.Add(app.DataController.ACturnOnConfigInterface);
				temp.Add(app.DataController.PulseWidthConfigInterface);
				temp.Add(app.DataController.ClockPeriodConfigInterface);
				temp.Add(app.DataController.DutyCycleConfigInterface);
				temp.Add(app.DataController.FrequencyConfigInterface);
				temp.Add(app.DataController.SpectralAnalysisConfigInterface);
				temp.Add(app.StaticDeskewModel);
				temp.Add(app.DataController.DeskewConfigInterface);
                temp.Add(app.Sequencer);
				temp.Add(app.DataController.RGInterface);
                return temp;
            }	
        }

        /// <summary>
        /// Exposes srdOperation so other code can tell that a save or recall is under way.
        /// </summary>
        public virtual bool SrdOperation {
            get {
                return srdOperation;
            }
            set {
                srdOperation = value;
            }
        }
		
		/// <summary>
		/// Registers with the remote variable dispatcher only when the beltaraProgrammable property
		/// exists. It then sets the validator, default names and directories in initialize, and
		/// finally registers the application's objects with the AILClassLibrary dispatcher.
		/// </summary>
		public Pwr2SaveRecallDispatcher() : base(){
			if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
            {
                // Registered for remote control only when the "beltaraProgrammable" property is
                // present.
                beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
            }           
            initialize();
            AddSaveRecallObjects();
        }
        
        /// <summary>
        /// Sets the names to setup1 through the validating setters, then concatenates
        /// ApplicationInfo and each save/recall object's default text, each followed by "\n", in
        /// SaveRecallObjects order.
        /// </summary>
        protected internal override string defaultSettingString() 
        {
            RecallName = "setup1.ini";
            SaveName = "setup1";
            StringBuilder settingString = new StringBuilder();
            settingString.Append(ApplicationInfo + "\n");
            IEnumerator enumerator = SaveRecallObjects.GetEnumerator();
            while (enumerator.MoveNext()) 
            {
                SaveRecallObject saveRecallObject = (SaveRecallObject)enumerator.Current;
                settingString.Append(saveRecallObject.defaultSettingString() + "\n");
            }
            return settingString.ToString();
        }
		
        public override void firePropertyChange(string propertyName, object oldValue, object newValue)
        {
            SupportClass.PropertyChangingEventArgs event_Renamed = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
        }
		
		public virtual long getChecksum(string data)
		{
			return 0;
		}

		/// <summary> Method to get the file contents. Here it finds where the "[Active Measurement]"
		/// token occures </summary>
		public virtual void  getFileContents(string currentVerFileName, string recalledFileName)
		{
			// Reads the current default file and the recalled file into strings, one CRLF after
			// each line, then passes both to hasSameVersion. A file that cannot be opened or read
			// leaves its string empty, so no application name or version is found in it.
			StringBuilder currentFileContent = new StringBuilder();
			StringBuilder recalledFileContent = new StringBuilder();
			
			StreamReader currentVerStream = null;
			StreamReader recalledFileStream = null;
			string tline = "";
			
			try
			{
                currentVerStream = new StreamReader(currentVerFileName.Trim(), System.Text.Encoding.Default);

                while( ( tline = currentVerStream.ReadLine() ) != null)
				{
					currentFileContent.Append(tline).Append("\r\n");
				}

                currentVerStream.Close();
			}
			catch (System.Exception ex)
			{
			}
			try
			{
                recalledFileStream = new StreamReader(recalledFileName.Trim(), System.Text.Encoding.Default);
                
                while( ( tline = recalledFileStream.ReadLine() ) != null)
				{
					recalledFileContent.Append(tline).Append("\r\n");
				}

                recalledFileStream.Close();
			}
			catch (System.Exception ex)
			{
			}
            // Closes both readers again; closing an already closed reader does nothing, and the
            // exception thrown when a reader was never opened is swallowed.
            try
            {
                currentVerStream.Close();
                recalledFileStream.Close();
            }
            catch (System.Exception ex)
            {
            }
			
			hasSameVersion(recalledFileName, currentFileContent.ToString(), recalledFileContent.ToString());
		}

		/// <summary> Method to get the  integer from stream reader object. If the content is invalid
		/// 0 will be returned </summary>
		public virtual int getIntegerFromReader(StreamReader aReader)
		{
			// Example: "invalid" from getStringFromReader gives 0 and "42" gives 42; any other
			// non-numeric text makes Int32.Parse throw.
			int retValue;
			string str = getStringFromReader(aReader);
			if (str.Equals("invalid"))
			{
				retValue = 0;
			}
			else
			{
				retValue = System.Int32.Parse(str);
			}
			return retValue;
		}
		
		/// <summary> Method to get the self reference. </summary>
		public static Pwr2SaveRecallDispatcher getPwr2SaveRecallDispatcher()
		{
			// Creates the instance on the first call and returns the same one afterwards; the
			// public constructor can still create further instances.
			if (aPwr2SaveRecallDispatcher == null)
			{
				aPwr2SaveRecallDispatcher = new Pwr2SaveRecallDispatcher();
			}
			return aPwr2SaveRecallDispatcher;
		}
        
        private void  handleException(System.Exception exception)
        {
            // Writes the stack trace to standard output; OutputStream uses this for failures other
            // than IO errors.
            SupportClass.WriteStackTrace(exception, Console.Out);
        }

		/// <summary> Method to compare the application name and version of the recalled file
		/// with the current ones. If the versions differ the user is asked whether the
		/// recalled file should be converted to the current version.</summary>
		public virtual void  hasSameVersion(string recalledFileName, string currentFileContent, string recalledFileContent)
		{
            // Each file's lines are scanned in full. A line containing "Application Name" sets the
            // name, and any other line containing "Version" sets the version, both to the text
            // after the first '='. A later matching line overwrites an earlier one, so the last
            // match in each file wins.
            SupportClass.Tokenizer currentTokenizer = new SupportClass.Tokenizer(currentFileContent, "\r\n");
			SupportClass.Tokenizer recalledTokenizer = new SupportClass.Tokenizer(recalledFileContent, "\r\n");
			string token = "";

			//get the application names and version names from CurrentContents
			while (currentTokenizer.HasMoreTokens())
			{
				//token holds the token with current.
				token = currentTokenizer.NextToken();
				
				//collect applicationName from Current
				if (!(token.IndexOf("Application Name") == - 1))
				{
					currentAppName = token.Substring(token.IndexOf("=") + 1, (token.Length) - (token.IndexOf("=") + 1));
				}
					//collect versionName from Current
				else if (!(token.IndexOf("Version") == - 1))
				{
					currentVersion = token.Substring(token.IndexOf("=") + 1, (token.Length) - (token.IndexOf("=") + 1));
				}
			}
			
			while (recalledTokenizer.HasMoreTokens())
			{
				//token holds the token with Recalled
				token = recalledTokenizer.NextToken();
				
				//collect applicationName from Recalled
				if (!(token.IndexOf("Application Name") == - 1))
				{
					recalledAppName = token.Substring(token.IndexOf("=") + 1, (token.Length) - (token.IndexOf("=") + 1));
				}
					//collect versionName from Recalled
				else if (!(token.IndexOf("Version") == - 1))
				{
					recalledVersion = token.Substring(token.IndexOf("=") + 1, (token.Length) - (token.IndexOf("=") + 1));
				}
			}
			
			//compare the version names
			if (!recalledAppName.Equals(currentAppName) || (recalledAppName.Equals("")) || (recalledAppName == null))
			{
                // A different or empty application name ends the recall: the error dialog is shown
                // unless the application is in stress mode, and convertFlag becomes false.
                if (PWR2App.Application.InStressMode == false)
                {
                    SupportClass.OptionPaneSupport.ShowMessageDialog(null, "The recalled file does not belongs \n to current application.", "Recall", (int) System.Windows.Forms.MessageBoxIcon.Error);
                }
                convertFlag = false;
			}
			else if ((recalledVersion.Equals("")) || (recalledVersion == null))
			{
                // An empty recalled version means no Version line was found, and the file is
                // treated as not being in ini format.
                if (PWR2App.Application.InStressMode == false)
                {
                    SupportClass.OptionPaneSupport.ShowMessageDialog(null, "The recalled file is not in ini format.", "Recall", (int) System.Windows.Forms.MessageBoxIcon.Error);
                }
                convertFlag = false;
			}
			else
			{
				// Equal versions recall as they are. Outside stress mode, different versions ask
				// the user: Yes rewrites the file through modifyRecalledFile before the recall, No
				// stops it, and any other answer leaves convertFlag from the previous call. In
				// stress mode the file is recalled unconverted.
				if (recalledVersion.Equals(currentVersion))
				{
					convertFlag = true;
				}
				else
				{
                    if (PWR2App.Application.InStressMode == false)
                    {
                        int resp = SupportClass.OptionPaneSupport.ShowConfirmDialog(null, "Recalled ini file is not compatible with current application.\nDo you want to convert it and recall ?", "Recall", 0);

                        if (resp == (int) System.Windows.Forms.DialogResult.Yes)
                        {
                            modifyRecalledFile(recalledFileName, currentFileContent, recalledFileContent);
                            convertFlag = true;
                        }
                        else if (resp == (int) System.Windows.Forms.DialogResult.No)
                        {
                            convertFlag = false;
                        }
                    }
                    else
                    {
                        convertFlag = true;
                    }
				}
				
				//initialized to null for the next comparison
				recalledVersion = "";
				currentVersion = "";
				recalledAppName = "";
				currentAppName = "";
			}
		}
		
        // Common code needed by subclasses when recalling state.
        protected internal override void initialize()
        {
			// Assigned first because the RecallName and SaveName setters below call into the
			// validator.
			beltaraCommonFileValidation = BeltaraCommonFileValidation.getBeltaraCommonFileValidation();
			
			// With IncludeScopeSettings on, recallState, Run and saveState pass the chosen
			// directory to setDirectory.
			IncludeScopeSettings = true;
            RecallName = DefaultValues_Fields.DEFAULT_RECALL_NAME;
            SaveName = DefaultValues_Fields.DEFAULT_SAVE_NAME;
            SaveDirectory = DefaultValues_Fields.DEFAULT_SAVE_RECALL_DIRECTORY;
            RecallDirectory = DefaultValues_Fields.DEFAULT_SAVE_RECALL_DIRECTORY;
        }
        
        /// <summary>
        /// Never reports a name as invalid.
        /// </summary>
        protected internal override bool isAppNameInvalid(string aName)
        {
            return false;
        }
		
		/// <summary> Method to compare the recalled file with the default file
		/// of the current version.</summary>
		public virtual void  isCompatible()
		{
			// Builds the recall path the same way Reader does, then compares the file with
			// default.ini, a relative name that resolves against the process's current directory.
			// The result lands in convertFlag through getFileContents and hasSameVersion.
			string dirFile = (getDirectory() + Path.DirectorySeparatorChar + RecallName);
			if (beltaraCommonFileValidation.hasExtension(dirFile))
			{
				dirFile = dirFile;					
			}
			else 
			{
				dirFile = dirFile + ".ini";					
			}
			string defaultDirFile = "default.ini";
			getFileContents(defaultDirFile, dirFile);
		}
		
		/// <summary> Method to check whether the file name has a dot at its second position </summary>
		public virtual bool isNotValid(string fileName)
		{
			// Example: "a.ini" has its first dot at index 1 and returns true; "ab.ini" and ".ini"
			// return false.
			string strPath = ".";
			if (fileName.IndexOf(strPath) == 1)
				return true;
			else
				return false;
		}
		
        /// <summary>
        /// Accepts every string; the name checks of this class sit in the SaveName and RecallName
        /// setters.
        /// </summary>
        protected internal override bool isValidFileName(string aString)
        {
            return true;
        }
		
		/// <summary> Method to modify the recalled file to current file version. </summary>
		public virtual void  modifyRecalledFile(string recalledFileName, 
			string currentFileContent, 
			string reclledFileContent)
		{
			// Rebuilds the recalled file in the layout of the current default file. For each
			// current line, the whole recalled text is scanned again for a line in the same
			// section with the same key, which is the text up to and including '=' or the whole
			// header line. A match keeps the recalled line, except for lines containing "Version",
			// which keep the current one, and no match keeps the current line. Recalled keys
			// absent from the current file are dropped.
			SupportClass.Tokenizer currentContentTokenizer = new SupportClass.Tokenizer(currentFileContent.ToString(), "\r\n");
			StringBuilder resultStr = new StringBuilder();
			
			string currentToken = "";
			string recalledToken = "";
			string key1 = "";
			string name1 = "";
			string key2 = "";
			string name2 = "";
			string currentHeader = "";
			string recalledHeader = "";
			
			bool flag = false;
			int numTokens = 0;
			
			while (currentContentTokenizer.HasMoreTokens())
			{
				SupportClass.Tokenizer recalledContentTokenizer = new SupportClass.Tokenizer(reclledFileContent.ToString(), "\r\n");
				flag = false;
				currentToken = currentContentTokenizer.NextToken();
				
				if (!(currentToken.StartsWith("[")))
				{
					// Example: "Scale=5" gives the key "Scale="; a line with no '=' gives an empty
					// key, since IndexOf returns -1.
					key1 = currentToken.Substring(0, (currentToken.IndexOf("=") + 1) - (0));
				}
				else
				{
					// Separates sections with blank lines: none before the first header, one
					// before the second and two before each later one.
					if (numTokens == 0)
					{
						numTokens++;
					}
					else if (numTokens == 1)
					{
						resultStr.Append("\r\n");
						numTokens++;
					}
					else
					{
						resultStr.Append("\r\n").Append("\r\n");
					}
					key1 = currentToken;
					currentHeader = currentToken;
				}
				
				while (recalledContentTokenizer.HasMoreTokens())
				{
					recalledToken = recalledContentTokenizer.NextToken();
					if (!(recalledToken.StartsWith("[")))
					{
						key2 = recalledToken.Substring(0, (recalledToken.IndexOf("=") + 1) - (0));
					}
					else
					{
						key2 = recalledToken;
						recalledHeader = recalledToken;
					}
					// recalledHeader tracks the last header seen in the recalled scan, so only
					// keys under the matching section are compared.
					if (currentHeader.Equals(recalledHeader))
					{
						if (key1.Equals(key2))
						{
							// Example: current "Version=2" against recalled "Version=1" keeps
							// "Version=2", so the converted file carries the current version,
							// while current "Scale=1" against recalled "Scale=5" keeps "Scale=5".
							if (recalledToken.IndexOf("Version") == - 1)
							{
								resultStr.Append(recalledToken).Append("\r\n");
								flag = true;
								break;							
							}
							else 
							{
								resultStr.Append(currentToken).Append("\r\n");
								flag = true;
								break;							
							}
						}
					}
				}
				if (!flag)
				{
					resultStr.Append(currentToken).Append("\r\n");
				}
			}
			// updateRecalledFile expects a [Checksum] header in the rebuilt text and replaces
			// everything from it onward with a freshly computed checksum.
			updateRecalledFile(recalledFileName, resultStr.ToString());
		}

        /// <summary>
        /// Handles SETUP_DIRECTORY itself: the value "Default" resets both directories to the
        /// default, other values change nothing here, and an empty SETUP_DIRECTORY change is
        /// reported either way. Other properties go to the base class. NewValue is cast to string,
        /// so a non-string value throws.
        /// </summary>
        public override void propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs evt)
        {
            string propertyName = evt.PropertyName;
            string newValue = (string) evt.NewValue;
            
            //Proxy activation.
            ScopeSystemInterface system = ScopeProxyRegistry.Registry.ScopeSystemProxy;
			if (propertyName.Equals(SaveRecallInterface_Fields.SETUP_DIRECTORY))
			{
				if (newValue.Equals("Default"))
				{
					SaveDirectory = DefaultValues_Fields.DEFAULT_SAVE_RECALL_DIRECTORY;
					RecallDirectory = DefaultValues_Fields.DEFAULT_SAVE_RECALL_DIRECTORY;
				}
				firePropertyChange(SaveRecallInterface_Fields.SETUP_DIRECTORY, null, "");
			}
			else 
				base.propertyChange(event_sender, evt);
        }
        
        /// <summary>
        /// Outside sequencing, brackets the base default recall with RECALL_DIRECTORY ON and OFF,
        /// then reports DEFAULT_SUCCEEDS, clears the event dispatcher's initial-state flag and
        /// reports "setup". A failure is written to standard error and still reports "setup".
        /// </summary>
        public override void recallDefaultState()
        {
            srdOperation = true;
            try
            {
                if (PWR2App.Application.Sequencer.isSequencing())
                {
                    return;
                }

                firePropertyChange(SaveRecallInterface_Fields.RECALL_DIRECTORY, null, Constants_Fields.ON);
                
                base.recallDefaultState();

                firePropertyChange(SaveRecallInterface_Fields.RECALL_DIRECTORY, null, Constants_Fields.OFF);
                firePropertyChange(SaveRecallInterface_Fields.DEFAULT_SUCCEEDS, null, Constants_Fields.DEFAULT_SUCCEEDS);

                ScopeProxyRegistry.Registry.EventDispatcherProxy.setInitialState(false);
                firePropertyChange("setup", null, "");
            }
            catch (System.Exception ex)
            {
                SupportClass.WriteStackTrace(ex, Console.Error);
                srdOperation = false;
                firePropertyChange("setup", null, "");
            }
            srdOperation = false;
        }
        
        /// <summary>
        /// Recalls the file named by RecallName unless a sequence is running. The default file goes
        /// straight to Run. Any other file must exist, pass the name/version check in isCompatible
        /// and pass the checksum check done by opening Reader before Run loads it. Each later stop
        /// clears srdOperation.
        /// </summary>
        public override void recallState()
		{
			if (PWR2App.Application.Sequencer.isSequencing())
            {
                return;
            }

			srdOperation = true;
			startRecall = true;
			string directory = "";
			string newFileName = "";
			// Raised here and cleared at the end of Run.
			ScopeProxyRegistry.Registry.EventDispatcherProxy.setInitialState(true);
			
			recallName = RecallName;
			if (!recallName.Equals(Constants_Fields.RECALL_DEFAULT_FILE))
			{
				if (IncludeScopeSettings)
				{
					directory = RecallDirectory;
					// Strips one trailing separator, e.g. "C:\setups\" becomes "C:\setups", so the
					// joins below don't double it. Without IncludeScopeSettings, directory stays
					// empty and the path starts with the separator.
					if (directory.EndsWith("" + Path.DirectorySeparatorChar))
					{
						directory = directory.Substring(0, directory.Length - 1);
					}
					setDirectory(directory);
					firePropertyChange("setup", null, "");
				}
				try
				{
					FileInfo tempWork = new FileInfo(directory + Path.DirectorySeparatorChar + recallName);
					if (beltaraCommonFileValidation.hasExtension(tempWork.ToString()))
					{
						newFileName = tempWork.ToString();					
					}
					else 
					{
						newFileName = tempWork.ToString() + ".ini";					
					}
					FileInfo file = new FileInfo(newFileName);
					// Accepts the name if it exists as either a file or a directory; a missing
					// name reports NOT_FOUND.
					if (!(File.Exists(file.FullName) || Directory.Exists(file.FullName)))
					{
                        firePropertyChange(SaveRecallInterface_Fields.INI_FILE, null, Constants_Fields.NOT_FOUND);
						srdOperation = false;
						return;
					}
					
					// Sets convertFlag; when the user agreed to conversion, the file has already
					// been rewritten with a new checksum by the time Reader checks it.
					isCompatible();
					if (convertFlag)
					{
						try
						{
							// Opening Reader runs the checksum check, and a null reader means a
							// mismatch, which turns startRecall off. The reader is used only for
							// this check and is closed at once.
							StreamReader checkReader = Reader;
							startRecall = checkReader != null;
							if (checkReader != null)
							{
								checkReader.Close();
							}
						}
						catch (System.Exception exception)
						{
							// Parse or IO failures inside Reader land here and are reported as a
							// checksum failure.
							startRecall = true;
							firePropertyChange(SaveRecallInterface_Fields.CHK_RESULT, null, Constants_Fields.SAVE_RECALL_INVALID_CHECKSUM);
							srdOperation = false;
							return;
						}
					}
					else
					{
						srdOperation = false;
						return;
					}
				}
				catch (System.Exception exception)
				{
					// Other failures are logged and fall through; startRecall is still true from
					// the start of this call, so Run executes.
					srdOperation = false;
					SupportClass.WriteStackTrace(exception, Console.Error);
				}
			}
			if (startRecall)
			{
				Run();
			}
            firePropertyChange("setup", null, "");
            srdOperation = false;
		}
		
		/// <summary>
		/// Performs the load: sets the recall directory again when IncludeScopeSettings is on,
		/// calls the base recall, reports RECALL_SUCCEEDS and RECALL_DIRECTORY OFF, and clears the
		/// initial-state flag raised in recallState.
		/// </summary>
		public virtual void Run()
		{
			firePropertyChange(SaveRecallInterface_Fields.RECALL_DIRECTORY, null, Constants_Fields.ON);
			if (IncludeScopeSettings)
			{
				string directory = RecallDirectory;
				if (directory.EndsWith("" + Path.DirectorySeparatorChar))
				{
					directory = directory.Substring(0, directory.Length - 1);
				}
				setDirectory(directory);
			}
			base.recallState();
			firePropertyChange(SaveRecallInterface_Fields.RECALL_SUCCEEDS, null, Constants_Fields.RECALL_SUCCEEDS);
			firePropertyChange(SaveRecallInterface_Fields.RECALL_DIRECTORY, null, Constants_Fields.OFF);
			ScopeProxyRegistry.Registry.EventDispatcherProxy.setInitialState(false);
		}
        
		/// <summary>
		/// Saves through the base dispatcher, then seals the file with a checksum. On a PC the
		/// written file is read back with CRLF after each line, and the text from [Active
		/// Measurement] to the end, minus its last CRLF, is hashed.
		/// "[Checksum]\r\nChecksum=&lt;value&gt;" is then appended with no trailing line break, and
		/// Reader later recomputes over the same span. Off a PC the saved file is only read back
		/// through the file system proxy.
		/// </summary>
		public override void  saveState()
        {
			if (PWR2App.Application.Sequencer.isSequencing())
            {
                return;
            }

			srdOperation = true;
			StreamReader dirFileReader = null;
			MemoryStream memoryStream = null;
			
			StreamReader tempReader = null;
			StreamWriter tempWriter = null;
			
			if (IncludeScopeSettings)
			{
				string directory = SaveDirectory;
				if (directory.EndsWith("" + Path.DirectorySeparatorChar))
				{
					directory = directory.Substring(0, directory.Length - 1);
				}
				setDirectory(directory);
			}
			firePropertyChange(SaveRecallInterface_Fields.SAVE_DIRECTORY, null, Constants_Fields.ON);
			// The base save gets the name without its extension, e.g. "setup1.ini" becomes
			// "setup1"; assigning base.SaveName calls the base setter and bypasses the validation
			// in this class's override.
			string tempString = SaveName;
			if (beltaraCommonFileValidation.hasExtension(tempString))
			{
				tempString = tempString.Substring(0, tempString.LastIndexOf("."));
			}
			base.SaveName = tempString;
			base.saveState();
			
			try
			{
                if (PcBased)
                {
                    dirFileReader = null;
                    StringBuilder tempReadString = new StringBuilder();
                    string strLine = "";
                    string str = (getDirectory() + Path.DirectorySeparatorChar + getFileName());
                    tempReader = new StreamReader(str.Trim(), System.Text.Encoding.Default);
                    
                    while ((strLine = tempReader.ReadLine()) != null)
                    {
                        tempReadString.Append(strLine).Append(Constants_Fields.CRLF);
                    }
                    
                    tempReader.Close();
                    
                    string checksumString = tempReadString.ToString();
                    
                    // Example: the text "...[Active Measurement]\r\nA=1\r\n" hashes "[Active
                    // Measurement]\r\nA=1", the same span Reader rebuilds from the text before
                    // [Checksum].
                    checksumString = checksumString.Substring(
                                checksumString.IndexOf("[Active Measurement]"),
                                checksumString.Length - 2
                                - checksumString.IndexOf("[Active Measurement]"));
                    
                    long checksum = 0;
                    checksum = beltaraCommonFileValidation.getChecksum(checksumString);
                    
                    // Opens in append mode, so the checksum section follows the saved content;
                    // Encoding.Default matches the encoding Reader uses.
                    tempWriter = new StreamWriter(str.Trim(), true, System.Text.Encoding.Default);
                    string firstString = "[Checksum]\r\n";
                    string secondString = "Checksum=";
                    tempWriter.Write(firstString.ToCharArray(), 0, firstString.Length);
                    tempWriter.Write(secondString.ToCharArray(), 0, secondString.Length);
                    firstString = checksum.ToString();
                    tempWriter.Write(firstString.ToCharArray(), 0, firstString.Length);
                    tempWriter.Close();
                    
                    firePropertyChange(SaveRecallInterface_Fields.SAVE_SUCCEEDS, null, Constants_Fields.SAVE_SUCCEEDS);
                }
                else
                {
					memoryStream = ScopeProxyRegistry.Registry.FileSystemProxy.read(getFileName());
					dirFileReader = new StreamReader(memoryStream, System.Text.Encoding.Default);
				}
				
				try
				{
					dirFileReader.Close();
					memoryStream.Close();
				}
				catch (System.Exception exception)
				{
					srdOperation = false;
				}
            }
            catch (System.Exception exception)
            {
                try
                {
                    tempReader.Close();
                    tempWriter.Close();
                    dirFileReader.Close();
                    memoryStream.Close();
                }
                catch (System.Exception e)
                {
                    srdOperation = false;
                }
            }
			firePropertyChange(SaveRecallInterface_Fields.SAVE_DIRECTORY, null, Constants_Fields.OFF);
			srdOperation = false;
        }
        
        /// <summary>
        /// Adds no names of its own to the base list.
        /// </summary>
        public override ArrayList submitPropertyNames()
        {
            ArrayList names = base.submitPropertyNames();
            return names;
        }

		/// <summary> Method to update the recalled file </summary>
		public virtual void  updateRecalledFile(string recalledFileName, string modifiedData)
		{
			// Recomputes the checksum over the merged text from [Active Measurement] to just
			// before [Checksum], minus the CRLF ending the last line, which is the span Reader
			// checks. It then keeps the text from [Application] up to the line before [Checksum],
			// appends a new [Checksum] section and overwrites the file; a write failure is
			// swallowed after the writer is closed.
			StreamWriter recalledStreamWriter = null;
			string checksumString = "";
			
			checksumString = modifiedData.Substring(
                        modifiedData.IndexOf("[Active Measurement]"),
                        modifiedData.IndexOf("[Checksum]") -
                        modifiedData.IndexOf("[Active Measurement]"));
			
			checksumString = checksumString.Substring(checksumString.IndexOf("[Active Measurement]"),
												checksumString.Length - 2 - checksumString.IndexOf
							("[Active Measurement]"));
			long checksum = beltaraCommonFileValidation.getChecksum(checksumString);
			// Cutting at [Application] drops anything above that header, and cutting at [Checksum]
			// drops the old checksum section.
			modifiedData = modifiedData.Substring(modifiedData.IndexOf("[Application]"),
                   modifiedData.IndexOf("[Checksum]") -
                   modifiedData.IndexOf("[Application]"));
			
			modifiedData = modifiedData.Substring(modifiedData.IndexOf("[Application]"),
												modifiedData.Length -
												2 - modifiedData.IndexOf("[Application]"));
			modifiedData = modifiedData + "\r\n[Checksum]\r\nChecksum=" + checksum.ToString();
			
			try
			{
                recalledStreamWriter = new StreamWriter(recalledFileName.Trim(), false, System.Text.Encoding.Default);
                recalledStreamWriter.Write(modifiedData);
                recalledStreamWriter.Close();
            }
			catch (System.Exception ex)
            {
                try
                {
                    recalledStreamWriter.Close();
                }
                catch (System.Exception ex1)
                {
                }
            }
		}
        
        /// <summary>
        /// Registers 23 application objects with the shared AILClassLibrary dispatcher under the
        /// application's name, each cast to ISaveRecall; the cast throws if an object doesn't
        /// implement that interface.
        /// </summary>
        private void AddSaveRecallObjects()
		{
			AILClassLibrary.SaveRecallDispatcher srd = AILClassLibrary.SaveRecallDispatcher.Instance;
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.Measurement);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.PreferencesModel);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.CommonInputsConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.PowerDissipationAlgorithm);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.SOAConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.VTRConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.CTRConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.DynamicResistanceConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.PulseWidthConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.DutyCycleConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.FrequencyConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.ClockPeriodConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.CoreSaturationConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.CurrentHarmonicsConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.TotalPowerQualityConfigInterface);
             srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.PowerQualityConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.RippleConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.RippleLineConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.ACturnOnConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.SpectralAnalysisConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.StaticDeskewModel);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)PWR2App.Application.DataController.DeskewConfigInterface);
			 srd.AddSaveRecallObject(PWR2App.Application.Name, (ISaveRecall)(PWRSequencer)PWR2App.Application.Sequencer);
		}
	}
}
