/*
 * Keeps numbered impedance tables in binary files named ImpedanceTable<n>.imp under the
 * current-harmonics directory. Each file holds an Int32 line frequency, then the impedance
 * doubles, then a BinaryWriter length-prefixed setup name. Construction writes unity tables for
 * missing numbers, storeTable writes a given table, and recallDataFromFile reads one into the
 * fields exposed by the getters.
 */
using System.IO;
using System.Text;
using Constants=Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields;
using DefaultValues=Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields;

namespace Zalrotor.Scope.Applications.PWR.currentharmonics
{
	public class CHImpedanceTableSaveRecallUtil : Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics.CHImpedanceSecondaryStorageInterface
	{
		/// <summary>
		/// Returns the same array each recall overwrites in place, so a held reference sees later
		/// recalls.
		/// </summary>
		virtual public double[] ImpedanceDataFromFile
		{
			get
			{
				return impedanceDataFromFile;
			}
			
		}
		/// <summary>
		/// Only the text before the first comma of the stored name.
		/// </summary>
		virtual public string SetupNameFromFile
		{
			get
			{
				return setupNameFromFile;
			}
			
		}
		private CHImpedanceTableStructure Table
		{
			get
			{
				return impedanceTableStruct;
			}
			
		}
		/// <summary>
		/// Null until storeTable assigns it; the parameterless saveDataToFile reads it through
		/// Table.
		/// </summary>
		internal CHImpedanceTableStructure impedanceTableStruct = null;
		
		private int LINE_FREQ = 50;
		private double UNITY = 1.0;
		private int tableNo = 0;
		private int lineFrequencyFromFile = 0;
		private string setupNameFromFile = "";
		/// <summary>
		/// Allocated once at MIL_TABLE_SIZE; each recall fills exactly that many entries.
		/// </summary>
		private double[] impedanceDataFromFile = new double[interfaces.constants.Constants_Fields.MIL_TABLE_SIZE];
		
		private int FIVE_K = 5000;
		/// <summary>Class constructor</summary>
		public CHImpedanceTableSaveRecallUtil()
		{
			// Constructing this object creates any missing table file, 1 to MAX_TABLES, with unity
			// defaults. Previously saved tables are kept.
			initialize();
		}
		
		/// <summary> retrieve LongCheckSUm value</summary>
		public virtual long getChecksum(string data)
		{
			return (long) 0;
		}
		
		/// <summary>get Line Frequency </summary>
		public virtual int getlineFrequencyFromFile()
		{
			return lineFrequencyFromFile;
		}
		
		/// <summary>Intitializes missing tables with unity impedance data</summary>
		private void initialize()
		{
			// Table numbers start at 1 and run up to and including MAX_TABLES.
			for (int i = 1; i <= Constants.MAX_TABLES; i++)
			{
				string existingName = DefaultValues.DEFAULT_CUR_HARMONICS_DIRECTORY_PHX + Constants.FILE_SEPARATOR + "ImpedanceTable" + i + ".imp";
				if (!new System.IO.FileInfo(existingName).Exists)
				{
					saveDataToFile(i);
				}
			}
		}
		
		/// <summary>recall Data from File </summary>
		public virtual void  recallDataFromFile(int tableNumber)
		{
			System.Text.StringBuilder pathname = new System.Text.StringBuilder();
			string impedanceFileName = DefaultValues.DEFAULT_CUR_HARMONICS_DIRECTORY_PHX + Constants.FILE_SEPARATOR;
			
			// Table 3, for example, gives the directory, the separator, then ImpedanceTable3.imp.
			pathname.Append(impedanceFileName).Append("ImpedanceTable").Append(tableNumber).Append(".imp");
			
			impedanceFileName = pathname.ToString();
			bool fileExists = true;
			
			if (!new System.IO.FileInfo(impedanceFileName).Exists)
			{
				fileExists = new System.IO.DirectoryInfo(impedanceFileName).Exists;
			}
			// A missing table is written with unity defaults and is not read back, so the fields
			// keep their earlier values.
			if (fileExists == true)
			{
				try
				{
					System.IO.FileStream fis = new System.IO.FileStream(impedanceFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					System.IO.BinaryReader ois = new System.IO.BinaryReader(new System.IO.BufferedStream(fis));
					// Reads in the order both save methods write: frequency, then MIL_TABLE_SIZE
					// doubles, then the setup name.
					lineFrequencyFromFile = ois.ReadInt32();
					for (int i = 0; i <= (Constants.MIL_TABLE_SIZE - 1); i++)
					{
						impedanceDataFromFile[i] = ois.ReadDouble();
					}
					// ReadString expects the length-prefixed form BinaryWriter writes; the default
					// name has no comma, so tokenizing returns it whole.
					string setName = ois.ReadString();
					SupportClass.Tokenizer tok = new SupportClass.Tokenizer(setName, ",");
					setupNameFromFile = tok.NextToken();
					ois.Close();
					fis.Close();
				}
				catch (System.IO.IOException)
				{
				}
			}
			else
			{
				saveDataToFile(tableNumber);
			}
		}
		
		/// <summary>save Data To File </summary>
		private void  saveDataToFile()
		{
			string impedanceFileName = DefaultValues.DEFAULT_CUR_HARMONICS_DIRECTORY_PHX + Constants.FILE_SEPARATOR;
			impedanceFileName = (impedanceFileName + "ImpedanceTable" + tableNo) + ".imp";
			try
			{
				System.IO.FileInfo file = new System.IO.FileInfo(impedanceFileName);
				// Deleting first means the new file never keeps trailing bytes from an older,
				// longer one.
				if (file.Exists)
					file.Delete();
				System.IO.FileStream fos = SupportClass.GetFileStream(impedanceFileName, false);
				System.IO.BinaryWriter oos = new System.IO.BinaryWriter(new System.IO.BufferedStream(fos));
				int lineFreq = Table.LineFrequency;
				oos.Write(lineFreq);
				
				double[] impArr = Table.ImpedanceDataArray;
				// Writes ImpedanceDataArray.Length values while recall reads MIL_TABLE_SIZE, so
				// the array must have that length for the name to be read back correctly.
				for (int i = 0; i <= impArr.Length - 1; i++)
				{
					oos.Write(impArr[i]);
				}
				string setName = Table.SetUpName;
				oos.Write(setName);
				oos.Flush();
				oos.Close();
				fos.Close();
			}
			catch (System.IO.IOException)
			{
			}
		}
		
		/// <summary> Save an Unity Waveform to a file</summary>
		private void  saveDataToFile(int tableNum)
		{
			System.Text.StringBuilder pathname = new System.Text.StringBuilder();
			string impedanceFileName = DefaultValues.DEFAULT_CUR_HARMONICS_DIRECTORY_PHX + Constants.FILE_SEPARATOR;
			
			pathname.Append(impedanceFileName).Append("ImpedanceTable").Append(tableNum).Append(".imp");
			impedanceFileName = pathname.ToString();
			
			try
			{
				System.IO.FileInfo file = new System.IO.FileInfo(impedanceFileName);
				if (file.Exists)
					file.Delete();
				System.IO.FileStream fos = SupportClass.GetFileStream(impedanceFileName, false);
				System.IO.BinaryWriter oos = new System.IO.BinaryWriter(new System.IO.BufferedStream(fos));
				// Default layout: LINE_FREQ, then UNITY for each of the MIL_TABLE_SIZE entries,
				// then the placeholder name "setupName".
				oos.Write(LINE_FREQ);
				for (int i = 0; i <= (Constants.MIL_TABLE_SIZE - 1); i++)
				{
					oos.Write(UNITY);
				}
				oos.Write("setupName");
				oos.Flush();
				oos.Close();
				fos.Close();
			}
			catch (System.IO.IOException)
			{
			}
		}
		
		/// <summary>Stores current harmonic selected IEC Impedance Table</summary>
		public virtual void  storeTable(int tableNumber, CHImpedanceTableStructure table)
		{
			// Both fields must be set before saving, since the parameterless saveDataToFile builds
			// its path from tableNo and its data from impedanceTableStruct.
			tableNo = tableNumber;
			impedanceTableStruct = table;
			saveDataToFile();
		}
	}
}
