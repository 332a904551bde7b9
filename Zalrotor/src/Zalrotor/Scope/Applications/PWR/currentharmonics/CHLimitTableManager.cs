/*
 * Keeps one harmonic limit table in memory, fills it from file storage or from standard limits,
 * and writes it back after edits. The HarmonicLimitTableStructure property holds two lazily built
 * tables and returns one of them according to the selected standard, so every read or write goes
 * to whichever table matches stdType at the time of the call. The constructor picks the default
 * table name and standard, then recalls that table's stored data into the structure.
 * setLimitTableToStandard and updateAmpereValues overwrite limit data and save it, while
 * setUserDefinedLimitTable reloads from file by the table number set earlier.
 */
using System;
using Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.currentharmonics
{
	/// <summary>
	/// CHLimitTableManager,Provider for editing and removal of limit table from a file 
	/// </summary>

	public class CHLimitTableManager : CHLimitTableEditorInterface
	{
		/// <summary>
		/// Both tables are created on first read, whatever the standard; the default standard
		/// yields harmonicLimitTable and any other value yields harmonicLimitTableAmd. stdType must
		/// not be null, because Equals is called on it. Switching the standard changes which table
		/// later calls see but copies nothing between the two.
		/// </summary>
		virtual public CHLimitTableStructure HarmonicLimitTableStructure
		{
			get
			{
				if (null == harmonicLimitTable)
				{
					harmonicLimitTable = new CHLimitTableStructure();
				}
				if (null == harmonicLimitTableAmd)
				{
					harmonicLimitTableAmd = new CHLimitTableStructure();
				}
				if (stdType.Equals(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_STANDARD))
				{
					return harmonicLimitTable;
				}
				else
				{
					return harmonicLimitTableAmd;
				}
			}
			
		}
		/// <summary>
		/// Created once on first access and then reused, so values loaded by recallDataFromFile
		/// stay on the same object for the reads of its FromFile properties that follow.
		/// </summary>
		virtual public CHLimitSecondaryStorageInterface CHLimitSaveRecallUtil
		{
			get
			{
				if (null == saveRecall)
				{
					saveRecall = new CHLimitTableSaveRecallUtil();
				}
				return saveRecall;
			}
			
		}
		private int limitTableNumber = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_1_NUMBER;
		private CHLimitTableSaveRecallUtil saveRecall = null;
		private CHLimitTableStructure harmonicLimitTable = null;
		private CHLimitTableStructure harmonicLimitTableAmd = null;
		private CHStandardLimitsProvider aStandardLimitProvider = new CHStandardLimitsProvider();
		private System.String tabName = null;
		private System.String classType = null;
		private double pwrFactor = 0;
		private double inputPwr = 0;
		/// <summary>
		/// Starting at the default lets HarmonicLimitTableStructure be read during construction
		/// before setStandard runs, as setLimitTableNumber does on the constructor's first line.
		/// </summary>
		private System.String stdType = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_STANDARD;
		/// <summary>
		/// While true, class C and D limits use the default power factor and input power rather
		/// than the values given to setPwrFactor and setInputPwr, and editing a class A or B table
		/// marks it modified.
		/// </summary>
		private bool auto = true;
		public CHLimitTableManager()
		{
			// Must run before the recall below, which reads the table number set here.
			setLimitTableNumber(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_HARMONIC_TABLE);
			setStandard(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_STANDARD);
			HarmonicLimitTableStructure.LimitTableNumber = this.getLimitTableNumber();
			tabName = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_HARMONIC_TABLE;
			classType = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_EQUIP_CLASS;
			inputPwr = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_INPUT_POWER;
			pwrFactor = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_POWER_FACTOR;
			// The recall loads one table's data into the save/recall object; the assignments that
			// follow copy it into the table of the current standard.
			CHLimitSaveRecallUtil.recallDataFromFile(getLimitTableNumber());
			HarmonicLimitTableStructure.EquipClass = CHLimitSaveRecallUtil.EquipClassFromFile;
			HarmonicLimitTableStructure.LimitTableStatus = CHLimitSaveRecallUtil.LimitTableStatusFromFile;
			HarmonicLimitTableStructure.LimitDataArray = CHLimitSaveRecallUtil.LimitDataFromFile;
			HarmonicLimitTableStructure.InputPower = CHLimitSaveRecallUtil.InputPowerFromFile;
			HarmonicLimitTableStructure.PowerFactor = CHLimitSaveRecallUtil.PowerFactorFromFile;
		}
		/// <summary>
		/// return the harmonic tabel number. 
		/// </summary>
		private int getLimitTableNumber()
		{
			return limitTableNumber;
		}
		public virtual void  setLimitTableNumber(System.String tabName)
		{
			// A name matching none of the ten table constants leaves the number at 0, and that 0
			// is still written to the field and to the structure; a null name throws on Equals.
			// For example, CURRENT_HARMONICS_HARMONIC_TABLE_3 stores
			// CURRENT_HARMONICS_HARMONIC_TABLE_3_NUMBER in both places.
			int limitTableNo = 0;
			if (tabName.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_1))
			{
				limitTableNo = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_1_NUMBER;
			}
			else if (tabName.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_2))
			{
				limitTableNo = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_2_NUMBER;
			}
			else if (tabName.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_3))
			{
				limitTableNo = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_3_NUMBER;
			}
			else if (tabName.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_4))
			{
				limitTableNo = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_4_NUMBER;
			}
			else if (tabName.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_5))
			{
				limitTableNo = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_5_NUMBER;
			}
			else if (tabName.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_6))
			{
				limitTableNo = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_6_NUMBER;
			}
			else if (tabName.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_7))
			{
				limitTableNo = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_7_NUMBER;
			}
			else if (tabName.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_8))
			{
				limitTableNo = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_8_NUMBER;
			}
			else if (tabName.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_9))
			{
				limitTableNo = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_9_NUMBER;
			}
			else if (tabName.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_10))
			{
				limitTableNo = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_10_NUMBER;
			}
			limitTableNumber = limitTableNo;
			HarmonicLimitTableStructure.LimitTableNumber = this.limitTableNumber;
		}
		/// <summary>
		/// Rebuilds the current table from the standard limits for the given equipment class and
		/// saves it. The table number is derived again from the stored tab name first, so a
		/// setTabName call takes effect here. Class A and B use fixed arrays, class C depends on
		/// power factor and class D on input power.
		/// </summary>
		public virtual void  setLimitTableToStandard(System.String p_strEquipClass)
		{
			System.String equipClass = p_strEquipClass;
			System.String tabName = getTabName();
			// Classes other than A to D keep this zero-filled array of TABLE_SIZE entries and are
			// still saved with standard status.
			double[] dataArray = new double[Constants_Fields.TABLE_SIZE];
			double pwrFactor = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_POWER_FACTOR;
			// Input power starts at its default locally; a value set earlier with setInputPwr is
			// used when auto is off.
			double inputPwr = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_INPUT_POWER;
			// Updates both the field and the structure, so limitTableNo on the next line is the
			// number for tabName.
			setLimitTableNumber(tabName);
			int limitTableNo = getLimitTableNumber();
			
			if (equipClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A) || equipClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_B))
			{
				dataArray = aStandardLimitProvider.getStandardLmitArray(equipClass);
			}
			else if (equipClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C))
			{
				if (!auto)
				{
					pwrFactor = getPwrFactor();
				}
				dataArray = aStandardLimitProvider.getStandardLimitArray(equipClass, pwrFactor);
				// Only classes C and D record the value they used; for A and B the structure keeps
				// its earlier PowerFactor and InputPower.
				HarmonicLimitTableStructure.PowerFactor = pwrFactor;
			}
			else if (equipClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
			{
				if (!auto)
				{
					inputPwr = getInputPwr();
				}
				dataArray = aStandardLimitProvider.getStandardLimitArray(equipClass, inputPwr);
				HarmonicLimitTableStructure.InputPower = inputPwr;
			}
			HarmonicLimitTableStructure.EquipClass = equipClass;
			HarmonicLimitTableStructure.LimitDataArray = dataArray;
			HarmonicLimitTableStructure.LimitTableStatus = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_STANDARD;
			
			
			// Any exception from storeTable is discarded, so the in-memory table can hold standard
			// limits that were not written to file.
			try
			{
				CHLimitSaveRecallUtil.storeTable(limitTableNo, HarmonicLimitTableStructure);
			}
			catch (System.Exception)
			{
			}
		}
		/// <summary>
		/// Reloads the current table from file by its stored number, which is not derived again
		/// from getTabName; if the tab name changed, setLimitTableNumber has to be called first for
		/// the right table to be recalled.
		/// </summary>
		public virtual void  setUserDefinedLimitTable()
		{
            string tabName = getTabName();
			int limitTableNo = getLimitTableNumber();
			CHLimitSaveRecallUtil.recallDataFromFile(limitTableNo);
			HarmonicLimitTableStructure.setHarmonicLimitTable(tabName);
			HarmonicLimitTableStructure.LimitDataArray = CHLimitSaveRecallUtil.LimitDataFromFile;
			HarmonicLimitTableStructure.EquipClass = CHLimitSaveRecallUtil.EquipClassFromFile;
			HarmonicLimitTableStructure.LimitTableStatus = CHLimitSaveRecallUtil.LimitTableStatusFromFile;
			HarmonicLimitTableStructure.PowerFactor = CHLimitSaveRecallUtil.PowerFactorFromFile;
			HarmonicLimitTableStructure.InputPower = CHLimitSaveRecallUtil.InputPowerFromFile;
		}
		/// <summary>
		/// Replaces the current table's limit data and saves it. In auto mode a class A or B table
		/// is marked modified first; other classes, and all classes when auto is off, keep their
		/// status. Save failures are ignored.
		/// </summary>
		public virtual void updateAmpereValues(double[] dataArray)
		{
			int limitTableNo = this.getLimitTableNumber();
			
			if (auto && (HarmonicLimitTableStructure.EquipClass == CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A || HarmonicLimitTableStructure.EquipClass == CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_B))
			{
				HarmonicLimitTableStructure.LimitTableStatus = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_MODIFIED;
			}
			
			HarmonicLimitTableStructure.LimitDataArray = dataArray;
			
			try
			{
				CHLimitSaveRecallUtil.storeTable(limitTableNo, HarmonicLimitTableStructure);
			}
			catch (System.Exception)
			{
			}
		}
		public virtual System.String getClassType()
		{
			return classType;
		}
		public virtual double getInputPwr()
		{
			return inputPwr;
		}
		public virtual double getPwrFactor()
		{
			return pwrFactor;
		}
		public virtual System.String getTabName()
		{
			return tabName;
		}
		public virtual System.String getStandard()
		{
			return stdType;
		}
		public virtual void setClassType(System.String newClassType)
		{
			classType = newClassType;
		}
		/// <summary>
		/// Read only by setLimitTableToStandard for class D, and only while auto is false.
		/// </summary>
		public virtual void setInputPwr(double newInputPwr)
		{
			inputPwr = newInputPwr;
		}
		/// <summary>
		/// Read only by setLimitTableToStandard for class C, and only while auto is false.
		/// </summary>
		public virtual void setPwrFactor(double newPwrFactor)
		{
			pwrFactor = newPwrFactor;
		}
		/// <summary>
		/// Stores the name only; the table number follows it at the next setLimitTableToStandard
		/// call.
		/// </summary>
		public virtual void  setTabName(System.String newTabName)
		{
			tabName = newTabName;
		}
		/// <summary>
		/// Switches which of the two tables HarmonicLimitTableStructure returns; it neither reloads
		/// data nor sets the table number on the newly selected table.
		/// </summary>
		public virtual void setStandard(System.String newStdType)
		{
			stdType = newStdType;
		}
	}
}
