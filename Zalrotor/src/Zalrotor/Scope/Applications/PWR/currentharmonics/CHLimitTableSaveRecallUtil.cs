/*
 * Stores current-harmonics limit tables as binary files named LimitTable<n>.lmt under a fixed
 * directory, and reads them back into fields that the read-only "FromFile" properties expose. Each
 * file holds the limit doubles, then input power, then power factor, then one length-prefixed
 * string joining equipment class and table status with a comma. storeTable puts the table number
 * and structure into shared fields just before the parameterless saveDataToFile writes them.
 * recallDataFromFile fills the "FromFile" fields from a table's file. If that file is missing, it
 * writes class A defaults instead and leaves the fields as they were.
 */
using System;
using System.IO;

namespace Zalrotor.Scope.Applications.PWR.currentharmonics
{
    public class CHLimitTableSaveRecallUtil : Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics.CHLimitSecondaryStorageInterface
    {
        /// <summary>
        /// These values are whatever the last successful recallDataFromFile read. Before any read
        /// they hold the field initializers: empty strings, zeros and an all-zero array.
        /// </summary>
        virtual public string EquipClassFromFile
        {
	        get
	        {
		        return equipClassFromFile;
	        }
        }

        virtual public double InputPowerFromFile
        {
	        get
	        {
		        return inputPowerFromFile;
	        }
        }

        /// <summary>
        /// Returns the internal array itself, not a copy, so a caller holding it sees its contents
        /// overwritten by the next recall.
        /// </summary>
        virtual public double[] LimitDataFromFile
        {
	        get
	        {
		        return limitDataArrayFromFile;
	        }
        }

        virtual public string LimitTableStatusFromFile
        {
	        get
	        {
		        return limitTableStatusFromFile;
	        }
        }

        virtual public double PowerFactorFromFile
        {
	        get
	        {
		        return powerFactorFromFile;
	        }
        }

        private CHLimitTableStructure Table
        {
            get
            {
                return limitTableStruct;
            }
            
        }
        /// <summary>
        /// Only storeTable sets these two fields, and only the parameterless saveDataToFile reads
        /// them.
        /// </summary>
        private CHLimitTableStructure limitTableStruct = null;
        private int tableNo = 0;

        /// <summary> From file </summary>
        private string equipClassFromFile = "";

        /// <summary> From file </summary>
        private string limitTableStatusFromFile = "";

        /// <summary> From file </summary>
        private double[] limitDataArrayFromFile = new double[Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.TABLE_SIZE];

        /// <summary> From file </summary>
        private double inputPowerFromFile = 0.0d;

        /// <summary> From file </summary>
        private double powerFactorFromFile = 0.0d;

        /// <summary>
        /// Every construction writes the class A defaults for each of tables 1 through MAX_TABLES
        /// that has no file yet, so tables stored earlier are kept.
        /// </summary>
        public CHLimitTableSaveRecallUtil()
        {
            initialize();
        }

        /// <summary>
        /// Returns 0 whatever string is passed.
        /// </summary>
        public virtual long getChecksum(System.String data)
        {
            return 0;
        }

        private void initialize()
        {
            for (int i = 1; i <= Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MAX_TABLES; i++)
            {
                // The path is built the same way in every method: the directory, the separator,
                // then "LimitTable", the number and ".lmt". Table 3 gives a file ending in
                // LimitTable3.lmt.
                string fileName = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CUR_HARMONICS_DIRECTORY_PHX + Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.FILE_SEPARATOR;
                fileName += "LimitTable" + i + ".lmt";
                if (!File.Exists(fileName))
                {
                    saveDataToFile(i);
                }
            }
        }

        public virtual void recallDataFromFile(int tableNumber)
        {
            string fileName = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CUR_HARMONICS_DIRECTORY_PHX + Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.FILE_SEPARATOR;
            fileName += "LimitTable" + tableNumber + ".lmt";

            try
            {
                // When nothing exists at the path, the else branch writes class A defaults for
                // this table number, and the "FromFile" fields keep their earlier values for this
                // call.
                if (File.Exists(new FileInfo(fileName).FullName) || Directory.Exists(new FileInfo(fileName).FullName))
                {
                    FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                    BinaryReader binaryReader = new BinaryReader(new BufferedStream(fileStream));

                    System.String tmp = "";

                    // The reads must follow the write order exactly: TABLE_SIZE limit doubles,
                    // then input power, then power factor, then the string.
                    for (int i = 0; i <= Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.TABLE_SIZE - 1; i++)
                    {
                        limitDataArrayFromFile[i] = binaryReader.ReadDouble();
                        tmp += limitDataArrayFromFile[i];
                    }

                    inputPowerFromFile = binaryReader.ReadDouble();
                    tmp += inputPowerFromFile;

                    powerFactorFromFile = binaryReader.ReadDouble();
                    tmp += powerFactorFromFile;

                    // ReadString reads the length-prefixed string that BinaryWriter.Write(string)
                    // produced. The first comma-separated token becomes the equipment class and
                    // the second the status, so a class name containing a comma would shift the
                    // status.
                    System.String combinedString = binaryReader.ReadString();

                    //split the string 
                    SupportClass.Tokenizer strToken = new SupportClass.Tokenizer(combinedString, ",");
                    equipClassFromFile = strToken.NextToken();
                    limitTableStatusFromFile = strToken.NextToken();

                    binaryReader.Close();
                    fileStream.Close();
                }
                else
                {
                    saveDataToFile(tableNumber);
                }

            }
            catch (System.IO.IOException)
            {
            }
        }

        /// <summary>
        /// Writes the structure given to storeTable, deleting any existing file first. All of
        /// LimitDataArray is written, whatever its length.
        /// </summary>
        private void saveDataToFile()
        {

            System.String fileName = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CUR_HARMONICS_DIRECTORY_PHX + Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.FILE_SEPARATOR;
            fileName += "LimitTable" + tableNo + ".lmt";
            try
            {

                FileInfo fileInfo = new FileInfo(fileName);

                if (fileInfo.Exists)
                {
                    fileInfo.Delete();
                }

                FileStream fileStream = SupportClass.GetFileStream(fileName, false);
                BinaryWriter binaryWriter = new BinaryWriter(new BufferedStream(fileStream));

                double[] tmp;
                tmp = Table.LimitDataArray;
                for (int i = 0; i <= tmp.Length - 1; i++)
                {
                    binaryWriter.Write(tmp[i]);
                }
                double d;
                d = Table.InputPower;
                binaryWriter.Write(d);

                d = Table.PowerFactor;
                binaryWriter.Write(d);

                System.String nonDoubleVals;
                nonDoubleVals = new System.Text.StringBuilder().ToString();
                // The class and status are joined with the COMMA constant. Recall splits this
                // string on ",".
                nonDoubleVals = nonDoubleVals +  Table.EquipClass + Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.COMMA + Table.LimitTableStatus ;
                binaryWriter.Write(nonDoubleVals);
                binaryWriter.Flush();
                binaryWriter.Close();
                fileStream.Close();
            }
            catch (System.IO.IOException)
            {
            }
        }

        /// <summary>
        /// Writes the default content for one table: the IEC class A standard limit array from
        /// CHStandardLimitsProvider, zero input power, zero power factor, and the class A and
        /// standard-table labels.
        /// </summary>
        private void saveDataToFile(int tableNum)
        {
            try
            {
                System.String fileName = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CUR_HARMONICS_DIRECTORY_PHX + Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.FILE_SEPARATOR;
                fileName+= "LimitTable" + tableNum + ".lmt";

                FileInfo fileInfo = new FileInfo(fileName);

                if (fileInfo.Exists)
                {
                    fileInfo.Delete();
                }
              
                FileStream fileStream = SupportClass.GetFileStream(fileName, false);
                BinaryWriter binaryWriter = new BinaryWriter(new BufferedStream(fileStream));

                CHStandardLimitsProvider chProv = new CHStandardLimitsProvider();
                double[] tmp;
                
                tmp = chProv.getStandardLmitArray(Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A);

                for (int i = 0; i <= tmp.Length - 1; i++)
                {
                    binaryWriter.Write(tmp[i]);
                }

                // These two zeros fill the input-power and power-factor slots, so the layout
                // matches what recallDataFromFile reads.
                binaryWriter.Write(0d);
                binaryWriter.Write(0d);

                System.String sTmp;
               
                sTmp = new System.Text.StringBuilder().ToString();
                sTmp +=  Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A + Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.COMMA + Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_STANDARD;

                binaryWriter.Write(sTmp);

                binaryWriter.Flush();
                binaryWriter.Close();
                fileStream.Close();
            }
            catch (System.IO.IOException)
            {
            }

        }

        /// <summary>
        /// The fields must be set before the save, because saveDataToFile reads them. A null table
        /// makes Table.LimitDataArray throw NullReferenceException, which only IOException handlers
        /// would not catch, so it reaches the caller.
        /// </summary>
        public virtual void storeTable(int tableNumber, CHLimitTableStructure table)
        {
            this.tableNo = tableNumber;
            this.limitTableStruct = table;

            saveDataToFile();
        }
    } //end of class
} //end of namespace
