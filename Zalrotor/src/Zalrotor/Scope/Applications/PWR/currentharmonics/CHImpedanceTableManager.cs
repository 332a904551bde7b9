/*
 * Keeps one current-harmonics impedance table in memory and moves it to and from storage through a
 * save/recall helper. A table name is turned into a number from 1 to 10, and that number picks
 * which stored table is recalled or written. The constructor loads the default table.
 * setUserDefinedImpedanceTable reloads whatever tabName holds, so setTabName must run first to
 * switch tables. updateImpedanceValues replaces the data array, raises entries below 1 in one
 * index range to 1, and stores the table under the current number.
 */
using System;
using Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
namespace Zalrotor.Scope.Applications.PWR.currentharmonics
{ 

    /// <summary>
    /// Current harmonics impedance table implementation
    /// </summary>
    public class CHImpedanceTableManager : CHImpedanceTableEditorInterface
	{

        /// <summary>
        /// Holds the impedance table.
        /// </summary>
        private CHImpedanceTableStructure impedanceTable;
        /// <summary>
        /// Created on first use by the CHImpedanceSaveRecallUtil property. After a recall it
        /// supplies the data, line frequency and setup name read for that table.
        /// </summary>
        private CHImpedanceTableSaveRecallUtil impedanceSaveRecall;
        /// <summary>
        /// Holds 1 to 10 as set by setImpedanceTableNumber, or 0 when the last name matched none of
        /// the ten table names.
        /// </summary>
        private int impedanceTableNumber;
        /// <summary>
        /// Name of the table the next setUserDefinedImpedanceTable call loads; it is public and is
        /// also set through setTabName.
        /// </summary>
        public string tabName;

        /// <summary>
        /// Builds the structure on first read, so this getter never returns null.
        /// </summary>
        public virtual CHImpedanceTableStructure ImpedanceTableStructure
        {
            get
            {
                if (null == impedanceTable)
                {
                    impedanceTable = new CHImpedanceTableStructure();
                }
                return impedanceTable;
            }

        }
        /// <summary>
        /// Returns the instance of <code>CHImpedanceSaveRecallUtil</code>.
        /// </summary>

        public virtual CHImpedanceSecondaryStorageInterface CHImpedanceSaveRecallUtil
        {
            get
            {
                if (null == impedanceSaveRecall)
                {
                    impedanceSaveRecall = new CHImpedanceTableSaveRecallUtil();
                }
                return impedanceSaveRecall;
            }

        }


        /// <summary>
        /// Compares the name with the ten table-name constants in order and keeps the number of the
        /// match, e.g. a name equal to CURRENT_HARMONICS_IPROBE_TABLE_3 gives 3. A name that
        /// matches none leaves 0, and a null name throws NullReferenceException because Equals is
        /// called on it.
        /// </summary>
        public virtual void setImpedanceTableNumber(string aTabName)
        {
            int tableNum = 0;

            if ((aTabName).Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_1))
            {
                tableNum = 1;
            }
            else if ((aTabName).Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_2))
            {
                tableNum = 2;
            }
            else if ((aTabName).Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_3))
            {
                tableNum = 3;
            }
            else if ((aTabName).Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_4))
            {
                tableNum = 4;
            }
            else if ((aTabName).Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_5))
            {
                tableNum = 5;
            }
            else if ((aTabName).Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_6))
            {
                tableNum = 6;
            }
            else if ((aTabName).Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_7))
            {
                tableNum = 7;
            }
            else if ((aTabName).Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_8))
            {
                tableNum = 8;
            }
            else if ((aTabName).Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_9))
            {
                tableNum = 9;
            }
            else if ((aTabName).Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_10))
            {
                tableNum = 10;
            }

            impedanceTableNumber = tableNum;
        }

        /// <summary>
        /// Order matters here: the number is set before the recall because recallDataFromFile is
        /// given that number, and the data array is read from the helper only after the recall.
        /// Unlike setUserDefinedImpedanceTable, this does not take line frequency or setup name
        /// from the recall.
        /// </summary>
        public CHImpedanceTableManager()
        {
            setImpedanceTableNumber(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_IPROBE_TABLE);
            ImpedanceTableStructure.ImpedanceTableNumber = getImpedanceTableNumber();
            tabName = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_IPROBE_TABLE;
            //For reading from the saved file.
            CHImpedanceSaveRecallUtil.recallDataFromFile(getImpedanceTableNumber());
            ImpedanceTableStructure.setImpedanceTable(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_IPROBE_TABLE);
            ImpedanceTableStructure.ImpedanceDataArray = CHImpedanceSaveRecallUtil.ImpedanceDataFromFile;
        }

        /// <summary>
        /// Get impedance table number (user selected this number).
        /// </summary>
        public virtual int getImpedanceTableNumber()
        {
            return impedanceTableNumber;
        }

        /// <summary>
        /// Set user defined Impedance table.
        /// </summary>
        public virtual void setUserDefinedImpedanceTable()
        {
            // Reads tabName, so the last setTabName call decides which table gets loaded.
            string aTabName = getTabName();
            setImpedanceTableNumber(aTabName);
            int aTableNumber = getImpedanceTableNumber();
            CHImpedanceSaveRecallUtil.recallDataFromFile(aTableNumber);
            ImpedanceTableStructure.setImpedanceTable(aTabName);
            ImpedanceTableStructure.ImpedanceTableNumber = aTableNumber;
            // Line frequency, setup name and data are read from the helper after the recall above,
            // so they come from the table just recalled.
            ImpedanceTableStructure.LineFrequency=CHImpedanceSaveRecallUtil.getlineFrequencyFromFile(); 
            ImpedanceTableStructure.SetUpName=CHImpedanceSaveRecallUtil.SetupNameFromFile;
            ImpedanceTableStructure.ImpedanceDataArray =  CHImpedanceSaveRecallUtil.ImpedanceDataFromFile ;
        }

        /// <summary>
        ///  Update impedance values.
        /// </summary>
        public virtual void updateImpedanceValues(double[] dataArray)
        {

            // The table is stored under the number chosen by the last load, from either the
            // constructor or setUserDefinedImpedanceTable.
            int aTableNumber = getImpedanceTableNumber();


            ImpedanceTableStructure.ImpedanceDataArray = dataArray;


            // Clamps only indices TABLE_SIZE through MIL_TABLE_SIZE - 1: any value below 1 there
            // becomes 1, e.g. 0.4 becomes 1 and 2.5 stays. Entries before TABLE_SIZE are not
            // checked, and the array must reach index MIL_TABLE_SIZE - 1.
            for (int counter = Constants_Fields.TABLE_SIZE; counter <= Constants_Fields.MIL_TABLE_SIZE - 1; counter++)
            {
                if (ImpedanceTableStructure.ImpedanceDataArray[counter] < 1)
                {
                    ImpedanceTableStructure.ImpedanceDataArray[counter] = 1;
                }
            }

            //Saving the data.
            try
            {
                // Any exception from storing is swallowed. The in-memory values stay updated even
                // when nothing was written, and the caller is not told.
                CHImpedanceSaveRecallUtil.storeTable(aTableNumber, ImpedanceTableStructure);
            }
            catch (Exception)
            {
            }
        }

        public virtual string getTabName()
        {
            return tabName;
        }

        /// <summary>
        /// Only records the name; nothing is loaded until setUserDefinedImpedanceTable runs.
        /// </summary>
        public virtual void setTabName(string newTabName)
        {
            tabName = newTabName;
        }
    }
}
