using System;
using System.Collections;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using ErrorNotifier = Zalrotor.Scope.Applications.PWR.util.ErrorNotifier;
namespace Zalrotor.Scope.Applications.PWR.util {
	
	/// <summary>
	/// Lazily created singleton that holds model and firmware version pairs read from a cache file,
	/// keyed by family name plus model number.
	/// </summary>
	public class ScopeModelNoFvDataForZoomCursor {

		private static ScopeModelNoFvDataForZoomCursor aHandler = null;
					  
		public static ScopeModelNoFvDataForZoomCursor ScopeModelFvDataHandler {
			get {
				// There is no lock here, so concurrent first calls could each create an instance
				// and read the file.
				if (null == aHandler)
				{
					aHandler = new ScopeModelNoFvDataForZoomCursor(); 
				}
            
				return aHandler;
			}
		}	

		private System.Collections.Hashtable aHashTable = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
		/// <summary>
		/// The file is created with defaults if it is missing and is then read on every
		/// construction.
		/// </summary>
		private System.String filePathName = DefaultValues_Fields.DEFAULT_TEMP_DIRECTORY + "\\FirmVer.txt";
				
		public virtual System.Collections.Hashtable ScopeModelHashTable {
			//The hashTable is encapsulated in the getter method
			get {
				return aHashTable;
			}
		}
		
		public ScopeModelNoFvDataForZoomCursor() {
			initialize();
		}
		
        /// <summary>Used to recall the data in the File FirmVer.txt and read it into the Hashtable.
        /// </summary>
        protected internal virtual void recallScopeModelsFromFile()
        {
            System.IO.FileStream writefile = null;
            System.IO.BinaryReader inputData = null;
            try
            {
                // FileMode.Open throws if the file is missing. The catch reports error 608 and
                // leaves the table partly filled.
                writefile = new System.IO.FileStream(filePathName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                inputData = new System.IO.BinaryReader(new System.IO.BufferedStream(writefile));
                
                System.String key = "";
                System.String value_Renamed = "";
                int nx;
                int readFileChar = 0;
                int readFileInt;
                //Check for the end of File
                long lengthToFill = inputData.BaseStream.Length - inputData.BaseStream.Position;
                while (lengthToFill != 0)
                {
                    //Reading the key set up for the file till it ends with '$'
                    readFileChar = inputData.Read();
                    // This reads one character at a time until '$'. BinaryWriter.Write(string)
                    // puts a length prefix before the text, so that prefix character is dropped
                    // from the key below.
                    key = key + (char) readFileChar;
                    if (key.EndsWith("$"))
                    {
                        //Removing the length prefix and the '$' sign character
                        key = key.Substring(1, key.Length - 2);
                        
                        // A 4-byte little-endian model number, matching BinaryWriter.Write(int) in
                        // writeModelAndFv.
                        int integerModelNo = inputData.ReadInt32(); 
                        nx = integerModelNo;
                        System.String modelNo = System.Convert.ToString(nx);
                        
                        long neededValueLength = inputData.BaseStream.Length - inputData.BaseStream.Position;
                        while (neededValueLength != 0)
                        {                        
                            //Reads the value till '&' is read
                            readFileChar = inputData.Read();
                            value_Renamed = value_Renamed + (char) readFileChar;
                            //Putting the FirmwareVersion in the collection
                            //Removing the '&' sign character
                            if (value_Renamed.EndsWith("&"))
                            {
                                value_Renamed = value_Renamed.Substring(1, value_Renamed.Length - 2);
                                // The key is the family and model joined without a separator, for
                                // example "TDS" and 7054 give a key ending in "7054". A duplicate
                                // entry overwrites the earlier one.
                                aHashTable[key + modelNo] = value_Renamed;
                                value_Renamed = "";
                                break;
                            }
                            //Check for the end of File
                            neededValueLength = inputData.BaseStream.Length - inputData.BaseStream.Position;
                        }
                        // A value with no '&' before the end of the file is dropped.
                        key = "";
                    }
                    //Check for the end of File
                    lengthToFill = inputData.BaseStream.Length - inputData.BaseStream.Position;
                } //end while lenghtToFill != 0				
                //Closing   streams		
                inputData.Close();
                writefile.Close();
            }
            catch (System.Exception)
            {
                ErrorNotifier.Notifier.reportError(608);
                
                try
                {
                    if (inputData != null)
                    {
                        inputData.Close();
                    }
                    if (writefile != null)
                        writefile.Close();
                }
                catch (System.IO.IOException)
                {
                    ErrorNotifier.Notifier.reportError(608);
                }
            }
        }

		//Accepts the Instrument ModelFamily, Instrument Model Number and FirmwareVersion
		//and appends them to the File. Uses '$' after the family name and '&' after the version
		private void  writeModelAndFv(System.String familyName, int modelNo, System.String version)
		{
			//Writing the current modelFamily, modelNo and FirmwareVersion in the file
			try
			{
				// Opens the file in append mode, so repeated calls add duplicate records. The
				// reader keeps only the last value for each key.
				System.IO.FileStream writefile = SupportClass.GetFileStream(filePathName, true);
				
				System.IO.BinaryWriter outBinData = new System.IO.BinaryWriter(new System.IO.BufferedStream(writefile));
				outBinData.Write(familyName + "$");
				outBinData.Write(modelNo);
				outBinData.Write(version + "&");
				
				outBinData.Flush();
				outBinData.Close();
				
				writefile.Close();
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine("Exception in writing a new scopeModel : " + e);
			}
		}
		
		//Initializer to initialize the HashTable instance object.
		private void  initialize()
		{
		    // A directory at this path also counts as present. Opening it to read then fails and
		    // reports error 608.
		    if (System.IO.File.Exists(new System.IO.FileInfo(filePathName).FullName) ||
		        System.IO.Directory.Exists(new System.IO.FileInfo(filePathName).FullName))
		    {
		        aHashTable.Clear();
		        recallScopeModelsFromFile();
		    }
		    else
		    {
		        // Creates the file with defaults, then reads it back so that the table and the
		        // file match.
		        saveDataToFile();
		        recallScopeModelsFromFile();
		    }
		}
		
		//Writes the default Instrument ModelFamily, Instrument Model Number and FirmwareVersion
		//entries to the File.
		//Uses '$' after the family name and '&' after the version
		public virtual void  saveDataToFile()
		{
			try
			{
				// Only the table is cleared. Records are appended to any existing file, so calling
				// this while the file exists makes it grow.
				aHashTable.Clear();
				
				writeModelAndFv("TDS", 5032, "1.0.9");
				writeModelAndFv("TDS", 5034, "1.0.9");
				writeModelAndFv("TDS", 5052, "1.0.9");
				writeModelAndFv("TDS", 5054, "1.0.9");
				writeModelAndFv("TDS", 5104, "1.0.9");
				writeModelAndFv("TDS", 6404, "2.4.0");
				writeModelAndFv("TDS", 6604, "2.4.0");
				writeModelAndFv("TDS", 7054, "2.4.0");
				writeModelAndFv("TDS", 7104, "2.4.0");
				writeModelAndFv("TDS", 7154, "2.4.0");
				writeModelAndFv("TDS", 7254, "2.4.0");
				writeModelAndFv("TDS", 7404, "2.4.0");
				writeModelAndFv("TDS", 7704, "2.4.0");
				writeModelAndFv("CSA", 7154, "2.4.0");
				writeModelAndFv("CSA", 7404, "2.4.0");
			}
			catch (System.Exception aException)
			{
				System.Console.Out.WriteLine(aException);
			}
		}
	}
}
