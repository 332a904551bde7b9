using System ;
using System.Windows.Forms ;
using System.Text ;
using System.IO ;
using System.Xml ;
using beltara.util ;
using Zalrotor.Scope.Applications.AILClassLibrary ;
using Zalrotor.Scope.Applications.PWR.interfaces ;
using Zalrotor.Scope.Applications.PWR.interfaces.config ;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics ;
using Zalrotor.Scope.Applications.Util  ;


namespace Zalrotor.Scope.Applications.PWR.currentharmonics
{
	
	/// <summary> Contains the class for configuration inputs for Current Harmonics
	/// 
	/// </summary>

	public class CurrentHarmonicsConfigInputs : CurrentHarmonicsConfigInterface, PWRPropertySupport, PropertySupport, SaveRecallObject, Programmable, ISaveRecall
	{
		/// <returns> returns the autoPwrCal.
		/// </returns>
		//CHECKSTYLE:ON
		public virtual bool isAutoPwrCal()
		{
			// Plain accessor for the flag that initialize resets to true; no event or remote
			// command is tied to it.
			return autoPwrCal;
		}
		/// <param name="newAutoPwrCal">The autoPwrCAl to be set.
		/// </param>
		//CHECKSTYLE:ON
		public virtual void  setAutoPwrCal(bool newAutoPwrCal)
		{
			// Stores the flag without raising PropertyChange or dispatching a remote command,
			// unlike most setters in this class.
			autoPwrCal = newAutoPwrCal;
		}
		/// <summary>
		/// Delegate chain behind the PropertyChange event; it stays null until the first subscriber
		/// is added, which is why OnPropertyChange checks it before invoking.
		/// </summary>
		private PWRPropertyChangedEventHandler propertyChangeHandler ;
		/// <summary> Metod defines the default value string to be stored in the scope settings file.
		/// *****************************************************************************
		/// NOTE : PLEASE MAKE SURE NO VALUE REMAINS EMPTY AS THIS SHALL RESULT IN PARSE EXCEPTION.
		/// *****************************************************************************
		/// </summary>
		//CHECKSTYLE:ON
		public virtual string defaultSettingString()
		{
            // Builds the text section used when no saved settings exist: a section header, one
            // key=value line per setting, each ended by CRLF, and a closing blank line. The keys
            // and their order match saveToStream, and recallFromReader reads the values back in
            // this same order, so a line added or moved here must be added or moved in both of
            // those as well.
            StringBuilder defaultString = new StringBuilder();
		    
		    // The header must match the string recallFromReader searches for with IndexOf,
		    // otherwise the whole section is skipped on recall.
		    defaultString.Append("[CurrentHarmonicsConfigInputs]").Append(Constants_Fields.CRLF);		                 
            
            defaultString.Append("CH Standard Type=")
		                 .Append(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_STANDARD)
		                 .Append(Constants_Fields.CRLF);
            
            defaultString.Append("IEC Line Frequency=")
		                 .Append(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_SIGNAL_TYPE)
		                 .Append(Constants_Fields.CRLF);
            
            defaultString.Append("IEC Harmonic Table=")
		                 .Append(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_HARMONIC_TABLE)
		                 .Append(Constants_Fields.CRLF);

            defaultString.Append("AMD14 Line Frequency=")
		                 .Append(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_SIGNAL_TYPE)
		                 .Append(Constants_Fields.CRLF);
            
            defaultString.Append("AMD14 Harmonic Table=")
		                 .Append(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_HARMONICS_TABLE)
		                 .Append(Constants_Fields.CRLF);

            // The filter flag is written as the literal true rather than a constant, the same
            // value SetDefaultProperties writes for this key.
            defaultString.Append("AMD14 Filter Enabled=")
                         .Append("true")
		                 .Append(Constants_Fields.CRLF);

          
            defaultString.Append("MIL Line Frequency=")
		                 .Append(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_MIL_SIGNAL_TYPE)
		                 .Append(Constants_Fields.CRLF);

			// deliberately kept it false to avoid any inconsistency in PROBE table values artifact
            defaultString.Append("Current Harmonics IProbe Table Status==")
                         .Append("false")
		                 .Append(Constants_Fields.CRLF);
            
            defaultString.Append("Current Harmonics I Probe Table=")
		                 .Append(DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_IPROBE_TABLE)
		                 .Append(Constants_Fields.CRLF);
		                 
		    // The extra CRLF leaves a blank line after the last entry; recallFromReader consumes
		    // that line after reading the nine values.
		    defaultString.Append(Constants_Fields.CRLF);		                            
			return defaultString.ToString()  ;
		}
		/// <summary> This method provides the instance to be shared among various clients</summary>
        public static CurrentHarmonicsConfigInputs getCurrentHarmonicsConfigInputs()
		{
			// Lazily creates the instance on the first call; every later call returns the same
			// object, so all clients share its state, its event subscribers and its two table
			// managers. The constructor is protected internal, so code outside the assembly has to
			// obtain the instance here.
			if (null == afieldInput)
			{
				afieldInput = new CurrentHarmonicsConfigInputs();
			}
			return afieldInput;
		}
		/// <summary> Provides the standard Type</summary>
		/// <returns>Returns the EquipClass.
		/// </returns>
		public virtual string CurrentHarmonicsIECStandardClassType
		{
			get
			{
				return classType;
			}
			
			set
			{
				string oldClassType = classType;
				// Only a real change does any work, so assigning the current class again raises no
				// event and sends no remote command.
				if (oldClassType != value)
				{
					
					// The class goes to the shared limit table manager before the field is stored.
					// The Amendment-14 class setter calls the same manager, so the manager keeps
					// whichever class was set last.
					this.CHLimitTableManager.setClassType(value);
				    // The field is stored before the event is raised, so a handler reading this
				    // property during the event already sees the new class.
				    classType = value;
					//Modified for Amd14 changes
					PWRPropertyChangedEventArgs aPropertyChangeEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE, oldClassType, value);
					OnPropertyChange(aPropertyChangeEvt);

					// The old and new values go to the scope under the IEC class property name;
					// sendRGPIBCommand does nothing when PWR2App.EnableRGPIB is false.
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CH_IEC_STANDARD_CLASS_TYPE, oldClassType, value);
				}
			}
			
		}
		/// <summary> Provides the Tabel associated with a standard</summary>
		/// <returns>Returns the tableNumber.
		/// </returns>
		public virtual string CurrentHarmonicsHarmonicTable
		{
			get
			{
				return harmonicTable;
			}
			
			set
			{
				string oldHarmonicsTable = harmonicTable;
				// As with the class, assigning the same table name again does nothing at all.
				if (oldHarmonicsTable != value)
				{
					// The manager first loads the named table into its structure, then receives
					// the same name as tab name and as table number.
					this.CHLimitTableManager.HarmonicLimitTableStructure.setHarmonicLimitTable(value);
					this.CHLimitTableManager.setTabName(value);
					this.CHLimitTableManager.setLimitTableNumber(value);
					harmonicTable = value;
					// The field is used directly here; it is non-null because the
					// CHLimitTableManager getter used just above has already created it.
					aLimitTableManager.setUserDefinedLimitTable();
					// The cached limits are refreshed from the newly loaded table before listeners
					// are notified, so a listener reading
					// CurrentHarmonicsUpdatedHarmonicTableAsDoubleArray during the event sees the
					// new table's limits, not the old ones.
					ArrayOfLimits = this.CHLimitTableManager.HarmonicLimitTableStructure.LimitDataArray;
					//Modified for Amd14 changes
					PWRPropertyChangedEventArgs aPropertyChangeEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_HARMONIC_TABLE, oldHarmonicsTable, value);
					OnPropertyChange(aPropertyChangeEvt);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CH_IEC_HARMONIC_TABLE, oldHarmonicsTable, value);
				}
			}
			
		}
		/// <summary> Provides the signal type</summary>
		/// <returns>Returns the signalType.
		/// </returns>
		//CHECKSTYLE:ON
		public virtual string CurrentHarmonicsSignalType
		{
			get
			{
				return signalType;
			}
			
			set
			{
				string oldSignalType;
				// Only the field, the event and the remote command change; the limit table manager
				// is not told about the line frequency.
				if (signalType != value)
				{
					oldSignalType = signalType;
					signalType = value;
					//Modified for Amd14 changes
					PWRPropertyChangedEventArgs aPropertyChangeEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_SIGNAL_TYPE, oldSignalType, value);
					OnPropertyChange(aPropertyChangeEvt);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CH_IEC_SIGNAL_TYPE, oldSignalType, value);
				}
			}
			
		}
		/// <summary> Provides the input power</summary>
		/// <returns>Returns the CurrentHarmonicsInputPower.
		/// </returns>
		//CHECKSTYLE:ON
		public virtual double CurrentHarmonicsInputPower
		{
			get
			{
				return inputPower;
			}
			
			set
			{
				// Every assignment, even of an unchanged value, is forwarded to the limit table
				// manager; no event is raised and nothing is sent to the scope.
				this.CHLimitTableManager.setInputPwr(value);
				double oldInputPower = inputPower;
				inputPower = value;

			}
			
		}
		/// <summary> Provides the powerfactor</summary>
		/// <returns>Returns the CurrentHarmonicsPowerFactor.
		/// </returns>
		//CHECKSTYLE:ON
		public virtual double CurrentHarmonicsPowerFactor
		{
			get
			{
				return powerFactor;
			}
			
			set
			{
				// Same pattern as the input power setter: forwarded unconditionally to the manager
				// and stored, with no notification of any kind.
				this.CHLimitTableManager.setPwrFactor(value);
				double oldPowerFactor = powerFactor;
				powerFactor = value;

			}
			
		}
		/// <summary> Provides the updated harmonic table as an array of doubles.
		/// </summary>
		//CHECKSTYLE:ON
		public virtual double[] CurrentHarmonicsUpdatedHarmonicTableAsDoubleArray
		{
			get
			{
				// Reads through ArrayOfLimits, so the first read fills the cache from the
				// manager's loaded table.
				return ArrayOfLimits;
			}
		}
		/// <summary> Provides the LIMTS Arrays
		/// </summary>
		/// <returns>Returns the LimitsArray.
		/// </returns>
		public virtual double[] ArrayOfLimits
		{
			get 
			{
				// While no array is cached, the currently loaded table's LimitDataArray is taken.
				// After that the cache keeps whatever array was last assigned, until a table
				// change, a reset to the IEC standard or an ampere update assigns another.
				if (null == limitArray)
				{
					limitArray = this.CHLimitTableManager.HarmonicLimitTableStructure.LimitDataArray;
				}
				return limitArray;
			}
			
			set 
			{
				// Stores the reference given; assigning null makes the next read reload from the
				// manager.
				limitArray = value;
			}
			
		}
		/// <summary> Provides the standard Type</summary>
		/// <returns>Returns the standardType.
		/// </returns>
		public virtual string CurrentHarmonicsStandard
		{
			get
			{
				return standard ;
			}
			
			set
			{
				string oldStandard = standard;
				// Assigning the current standard again is a no-op; a change goes to the limit
				// table manager first, then to listeners, then to the scope.
				if (oldStandard != value)
				{
					this.CHLimitTableManager.setStandard(value);
					standard = value;
					
					//Modified for Amd14 changes
					PWRPropertyChangedEventArgs aPropertyChangeEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_STANDARD_TYPE, oldStandard, value);
					OnPropertyChange(aPropertyChangeEvt);
					// The standard is sent under the measurement type property name, the same name
					// propertyChange maps the remote strings IEC, Amd14 and MIL from.
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CH_MEAS_TYPE, oldStandard, value);
				}
			}
			
		}
		/// <summary> Provides the signal type</summary>
		/// <returns>Returns the signalType.
		/// </returns>
		//CHECKSTYLE:ON
		public virtual string CurrentHarmonicsMILSignalType
		{
			get
			{
				return signalTypeMIL;
			}
			
			set
			{
				string oldSignalType;
				// Like the IEC line frequency, only the field, the event and the remote command
				// change; no table manager is involved.
				if (signalTypeMIL != value)
				{
					oldSignalType = signalTypeMIL;
					signalTypeMIL = value;
					//Modified for Amd14 changes
					PWRPropertyChangedEventArgs aPropertyChangeEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_MIL_SIGNAL_TYPE, oldSignalType, value);
					OnPropertyChange(aPropertyChangeEvt);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CH_MIL_SIGNAL_TYPE, oldSignalType, value);
				}
			}
			
		}
		/// <summary> Provides the MIL voltage rating</summary>
		/// <returns>Returns the CurrentHarmonicsMILVoltageRating.
		/// </returns>
		//CHECKSTYLE:ON
		public virtual double CurrentHarmonicsMILVoltageRating
		{
			get
			{
				return voltageRatingMIL;
			}
			
			set
			{
				double oldVoltageRatingMIL = voltageRatingMIL;
				// The MIL voltage rating is only stored; no manager call, event or remote command
				// follows.
				voltageRatingMIL = value;
			}
			
		}
		/// <summary> Provides the unit kVA rating</summary>
		/// <returns>Returns the CurrentHarmonicsMILunitkVArating.
		/// </returns>
		//CHECKSTYLE:ON
		public virtual double CurrentHarmonicsMILUnitKVARating
		{
			get
			{
				// Read side of the MIL kVA rating; the value is written through the separate
				// set-only CurrentHarmonicsMILKVARating property, which targets the same field.
				return unitKVARatingMIL;
			}
		}
		/// <summary> Sets the MIL unit kVA rating</summary>
		public virtual double CurrentHarmonicsMILKVARating
		{
			set
			{
				double oldUnitKVARatingMIL = unitKVARatingMIL;
				// Writes the field that CurrentHarmonicsMILUnitKVARating returns; no event is
				// raised and nothing is sent to the scope.
				unitKVARatingMIL = value;
			}
		}
		virtual public bool CurrentHarmonicsAmendment14FilterEnabled
		{
			get
			{
				return amendment14FilterEnabled;
			}
			
			set
			{
				bool oldAmd14FilterEnabled;
				// On a change, the bool overload of sendRGPIBCommand turns both values into
				// lowercase true or false, the same spellings propertyChange accepts for this
				// property.
				if (amendment14FilterEnabled != value)
				{
					oldAmd14FilterEnabled = amendment14FilterEnabled;
					amendment14FilterEnabled = value;
					//Modified for Amd14 changes
					PWRPropertyChangedEventArgs aPropertyChangeEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_AMENDMENT14_FILTER_ENABLED, oldAmd14FilterEnabled, value);
					OnPropertyChange(aPropertyChangeEvt);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CH_A14_FILTER_ENABLED, oldAmd14FilterEnabled, value);
				}
			}
		}

		/// <summary> Provides the standard Type in AMD14</summary>
		/// <returns>Returns the A14_EquipClass.
		/// </returns>
		virtual public string CurrentHarmonicsAmendment14ClassType
		{
			get
			{
				return amendment14ClassType;
			}
			
			set
			{
				
				string oldA14ClassType = amendment14ClassType;
				if (oldA14ClassType != value)
				{
					// This goes to the same manager as the IEC class setter, so after both have
					// changed the manager holds the one set last. For example, setting the IEC
					// class to B and then the Amendment-14 class to C leaves the manager on C.
					this.CHLimitTableManager.setClassType(value);
					amendment14ClassType = value;

					PWRPropertyChangedEventArgs aPropertyChangeEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_AMENDMENT14_CLASS_TYPE, oldA14ClassType, value);
					OnPropertyChange(aPropertyChangeEvt);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CH_A14_CLASS_TYPE, oldA14ClassType, value);
				}
				
			}
			
		}
		/// <summary> Provides the Tabel associated with a standard</summary>
		/// <returns>Returns the A14_HarmonicTable.
		/// </returns>
		virtual public string CurrentHarmonicsAmendment14HarmonicTable
		{
			get
			{
				return amendment14HarmonicTable;
			}
			
			set
			{
				string oldAMD14HarmonicsTable = amendment14HarmonicTable;
				if (oldAMD14HarmonicsTable != value)
				{
					// Same sequence as the IEC table setter on the same manager, so the manager
					// and the ArrayOfLimits cache now hold the Amendment-14 table until another
					// table is selected.
					this.CHLimitTableManager.HarmonicLimitTableStructure.setHarmonicLimitTable(value);
					this.CHLimitTableManager.setTabName(value);
					this.CHLimitTableManager.setLimitTableNumber(value);
					amendment14HarmonicTable = value;
					aLimitTableManager.setUserDefinedLimitTable();
					ArrayOfLimits = this.CHLimitTableManager.HarmonicLimitTableStructure.LimitDataArray;

					PWRPropertyChangedEventArgs aPropertyChangeEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_AMENDMENT14_HARMONIC_TABLE, oldAMD14HarmonicsTable, value);
					OnPropertyChange(aPropertyChangeEvt);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CH_A14_HARMONIC_TABLE, oldAMD14HarmonicsTable, value);
				}
			}
			
		}
		/// <summary> Provides the signal type in the AMD14</summary>
		/// <returns>Returns the signalTypeAMD14.
		/// </returns>
		//CHECKSTYLE:ON
		virtual public string CurrentHarmonicsAmendment14SignalType
		{
			get
			{
				return amendment14SignalType;
			}
			
			set
			{
				string oldSignalTypeAMD14;
				// Field, event and remote command only, mirroring the IEC line frequency setter
				// under the Amendment-14 names.
				if (amendment14SignalType != value)
				{
					oldSignalTypeAMD14 = amendment14SignalType;
					amendment14SignalType = value;
					
					PWRPropertyChangedEventArgs aPropertyChangeEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_AMENDMENT14_SIGNAL_TYPE, oldSignalTypeAMD14, value);
					OnPropertyChange(aPropertyChangeEvt);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CH_A14_SIGNAL_TYPE, oldSignalTypeAMD14, value);
				}
			}
			
		}
		/// <summary> Provides the input power in the AMD14</summary>
		/// <returns>Returns the CurrentHarmonicsAmendment14InputPower.
		/// </returns>
		//CHECKSTYLE:ON
		virtual public double CurrentHarmonicsAmendment14InputPower
		{
			get
			{
				return amendment14InputPower;
			}
			
			set
			{
				double oldAMD14InputPower = amendment14InputPower;
				// Unlike the IEC input power setter, this one compares old and new, never calls
				// the table manager, and raises an event and a remote command only on a change.
				// The double overload of sendRGPIBCommand sends both values formatted with
				// ToString.
				if (oldAMD14InputPower != value)
				{
					PWRPropertyChangedEventArgs aPropertyChangeEvt;
					amendment14InputPower = value;
					aPropertyChangeEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_AMENDMENT14_INPUT_POWER, oldAMD14InputPower, value);
					OnPropertyChange(aPropertyChangeEvt);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CH_A14_INPUT_POWER, oldAMD14InputPower, value);
				}
			}
		}
		/// <summary> Provides the AMD14 power factor</summary>
		/// <returns>Returns the CurrentHarmonicsAmendment14PowerFactor.
		/// </returns>
		//CHECKSTYLE:ON
		virtual public double CurrentHarmonicsAmendment14PowerFactor
		{
			get
			{
				return amendment14PowerFactor;
			}
			
			set
			{
				double oldAMD14PowerFactor = amendment14PowerFactor;
				// Same change-only pattern as the Amendment-14 input power, with no table manager
				// call.
				if (oldAMD14PowerFactor != value)
				{
					PWRPropertyChangedEventArgs aPropertyChangeEvt;
					amendment14PowerFactor = value;
					aPropertyChangeEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_AMENDMENT14_POWER_FACTOR, oldAMD14PowerFactor, value);
					OnPropertyChange(aPropertyChangeEvt);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CH_A14_POWER_FACTOR, oldAMD14PowerFactor, value);
				}
			}
		}
		/// <summary> Provides the AMD14 fundamental Current</summary>
		/// <returns>Returns the CurrentHarmonicsAmendment14FundamentalCurrent .
		/// </returns>
		//CHECKSTYLE:ON
		virtual public double CurrentHarmonicsAmendment14FundamentalCurrent
		{
			get
			{
				return amendment14FundamentalCurrent;
			}
			
			set
			{
				double oldAMD14fundamentalCurrent = amendment14FundamentalCurrent;
				// Same change-only pattern as the other Amendment-14 numeric values; the value is
				// not checked against any range here.
				if (oldAMD14fundamentalCurrent != value)
				{
					PWRPropertyChangedEventArgs aPropertyChangeEvt;
					amendment14FundamentalCurrent = value;
					aPropertyChangeEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_AMENDMENT14_FUNDAMENTAL_CURRENT, oldAMD14fundamentalCurrent, value);
					OnPropertyChange(aPropertyChangeEvt);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CH_A14_FUNDAMENTAL_CURRENT, oldAMD14fundamentalCurrent, value);
				}
			}
		}
		/// <summary> Provides the selected Amendment-14 harmonic table structure</summary>
		/// <returns>Returns the limit table structure.
		/// </returns>
		virtual public CHLimitTableStructure CurrentHarmonicsAmendment14SelectedHarmonicTableStructure
		{
			get
			{
				// Re-selects the stored Amendment-14 table on the shared manager on every read,
				// because the IEC table setter or the IEC selected table getter may have switched
				// the manager to another table since. Reading this property therefore changes the
				// manager's state as a side effect.
				this.CHLimitTableManager.HarmonicLimitTableStructure.setHarmonicLimitTable(amendment14HarmonicTable);
				this.CHLimitTableManager.setTabName(amendment14HarmonicTable);
				this.CHLimitTableManager.setLimitTableNumber(amendment14HarmonicTable);
				aLimitTableManager.setUserDefinedLimitTable();
				return this.CHLimitTableManager.HarmonicLimitTableStructure;
			}
		}

		/// <summary> Provides the limit table manager.
		/// </summary>
		/// <returns>Returns the CHLimitTableManager.
		/// </returns>
		virtual public CHLimitTableEditorInterface CHLimitTableManager
		{
			get
			{
				// Creates the manager on first use and keeps it in aLimitTableManager; code that
				// uses that field directly relies on this getter having run first. The field has
				// the concrete type, while this property exposes only the editor interface.
				if (null == aLimitTableManager)
				{
					aLimitTableManager = new CHLimitTableManager();
				}
				return aLimitTableManager;
			}
		}
		/// <summary> Provides the updated IProbe table as an array of doubles.
		/// </summary>
		/// <returns>Returns the impedance array.
		/// </returns>
		virtual public double[] CurrentHarmonicsUpdatedIProbeTableAsDoubleArray
		{
			get
			{
				// Reads through ArrayOfImpedance, so the first read fills the impedance cache from
				// the manager.
				return ArrayOfImpedance;
			}
		}
		/// <summary> Provides the ImpedenceArray </summary>
		/// <returns>Returns the ImpedenceArray.
		/// </returns>
		virtual public double[] ArrayOfImpedance
		{
			get
			{
				// While nothing is cached, the impedance manager's current ImpedanceDataArray is
				// taken; after that the cached reference is returned until the setter replaces it.
				if (null == impedanceArray)
				{
					impedanceArray = this.CHImpedanceTableManager.ImpedanceTableStructure.ImpedanceDataArray;
				}
				return impedanceArray;
			}
			
			set
			{
				impedanceArray = value;
			}
			
		}
		/// <summary> Provides the selected harmonic table structure.
		/// </summary>
		/// <returns>Returns the Selected LimitTableStructure.
		/// </returns>
		virtual public CHLimitTableStructure CurrentHarmonicsSelectedHarmonicTableStructure
		{
			get
			{
				// Counterpart of the Amendment-14 getter for the IEC table: each read reloads
				// harmonicTable into the shared manager before returning its structure, so the
				// manager ends on the IEC table.
				this.CHLimitTableManager.HarmonicLimitTableStructure.setHarmonicLimitTable(harmonicTable);
				this.CHLimitTableManager.setTabName(harmonicTable);
				this.CHLimitTableManager.setLimitTableNumber(harmonicTable);
				aLimitTableManager.setUserDefinedLimitTable();
				return this.CHLimitTableManager.HarmonicLimitTableStructure;
			}
		}
		/// <summary> Provides the impedance table manager.
		/// </summary>
		/// <returns>Returns the CHImpedanceTableManager.
		/// </returns>
		virtual public CHImpedanceTableEditorInterface CHImpedanceTableManager
		{
			get
			{
				// Created on first use like the limit table manager; the probe table code below
				// uses the field directly only after this getter has run.
				if (null == anImpedanceTableManager)
				{
					anImpedanceTableManager = new CHImpedanceTableManager();
				}
				return anImpedanceTableManager;
			}
		}
		/// <summary> Provides the selected IProbe table structure.
		/// </summary>
		/// <returns>Returns the impedance table structure.
		/// </returns>
		virtual public CHImpedanceTableStructure CurrentHarmonicsSelectedIProbeTableStructure
		{
			get
			{
				// Loads the stored probe table into the impedance manager and marks it as user
				// defined on each read; the direct field access two steps later is non-null
				// because this getter already created the manager.
				this.CHImpedanceTableManager.ImpedanceTableStructure.setImpedanceTable(iProbeTable);
				this.CHImpedanceTableManager.setTabName(iProbeTable);
				this.CHImpedanceTableManager.setImpedanceTableNumber(iProbeTable);
				anImpedanceTableManager.setUserDefinedImpedanceTable();

				return this.CHImpedanceTableManager.ImpedanceTableStructure;
			}
		}
		virtual public bool CurrentHarmonicsIProbeTableEnabled
		{
			get
			{
				return iProbeTableEnabled ;
			}
			
			set
			{
				bool oldIProbeTableStatus;
				// This flag also gates propertyChange: remote probe table selections are ignored
				// while it is false.
				if (iProbeTableEnabled != value)
				{
					oldIProbeTableStatus = iProbeTableEnabled;
					iProbeTableEnabled = value;
					//Modified for Amd14 changes
					PWRPropertyChangedEventArgs aPropertyChangeEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_IPROBE_TABLE_ENABLED, oldIProbeTableStatus, value);
					OnPropertyChange(aPropertyChangeEvt);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CH_IPROBE_TABLE_ENABLED, oldIProbeTableStatus, value);
				}
			}
		}
		//Modified for Amd14 changes
		virtual public string CurrentHarmonicsIProbeTable
		{
			get
			{
				return iProbeTable;
			}
			
			set
			{
				string oldIProbeTable = iProbeTable;
				// The impedance manager is switched to the new table and the cached impedance
				// values are reloaded from it.
				if (oldIProbeTable != value)
				{
					// The field must be set before the structure getter runs, because that getter
					// loads iProbeTable into the manager; reversing these two steps would reload
					// the old table.
					iProbeTable = value;
					ArrayOfImpedance = this.CurrentHarmonicsSelectedIProbeTableStructure.ImpedanceDataArray;
					//Modified for Amd14 changes
					PWRPropertyChangedEventArgs aPropertyChangeEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_IPROBE_TABLE, oldIProbeTable, value);
					OnPropertyChange(aPropertyChangeEvt);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CH_IPROBE_TABLE, oldIProbeTable, value);
				}

			}
		}
		//CurrentHarmonicsConfigInputs Constructor
        protected internal CurrentHarmonicsConfigInputs()
		{
			// InitBlock has an empty body; initialize then sets every field to its default and
			// creates both table managers.
			InitBlock();
			initialize();
		}

		private void  InitBlock()
		{
		}
		/// <summary> Sets all the configuration inputs to their default values.
		/// </summary>
		public virtual void  initialize()
		{
			// Fields are assigned directly rather than through the properties, so resetting raises
			// no PropertyChange, sends nothing to the scope and passes nothing to the table
			// managers. Calling initialize on the shared instance therefore leaves listeners and
			// the scope with the values they last saw.
			classType = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_EQUIP_CLASS;
			harmonicTable = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_HARMONIC_TABLE;
			iProbeTable = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_IPROBE_TABLE;
			signalType = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_SIGNAL_TYPE;
			powerFactor = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_POWER_FACTOR;
			inputPower = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_INPUT_POWER;
			autoPwrCal = true;
			standard = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_STANDARD;
			signalTypeMIL = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_MIL_SIGNAL_TYPE;
			iProbeTableEnabled = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_IPROBE_TABLE_STATUS;
			amendment14Req = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_REQ;
			amendment14FilterEnabled = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_FILTER_ENABLED;
			amendment14InputPower = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_INPUT_POWER;
			amendment14PowerFactor = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_POWER_FACTOR;
			amendment14FundamentalCurrent = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_FUNDAMENTAL_CURRENT;
			amendment14ClassType = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_EQUIP_CLASS;
			amendment14SignalType = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_SIGNAL_TYPE;
			amendment14HarmonicTable = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_HARMONIC_TABLE;
			// create the table managers and load their tables
			string tableName = this.CHLimitTableManager.HarmonicLimitTableStructure.getHarmonicLimitTable();
			tableName = this.CHImpedanceTableManager.ImpedanceTableStructure.getImpedanceTable();
		}
		/// <summary> Updates the ampere values in the selected harmonic table.
		/// </summary>
		/// <param name="limArray">the limit array.
		/// </param>
		public virtual void  CurrentHarmonicsUpdateAmpereValuesInSelectedHarmonicTable(double[] limArray)
		{
			// The cache takes the caller's array first, whether or not the manager is updated
			// below, so CurrentHarmonicsUpdatedHarmonicTableAsDoubleArray returns these values
			// even when they match the table.
			ArrayOfLimits = limArray;
			// Dummy flag to check the user has edited the limits in the system
			bool flag = false;
			// The comparison is against the manager's loaded table, not against limitArray, which
			// now holds limArray itself. selectedLimitArray is indexed with the same counter as
			// limArray, so it needs at least limArray's length.
			double[] selectedLimitArray = this.aLimitTableManager.HarmonicLimitTableStructure.LimitDataArray;
			// The loop stops at the first entry whose difference exceeds DOUBLE_DELTA. For
			// example, with table {2.3, 1.08} and input {2.3, 1.5}, entry 0 matches and entry 1
			// differs by 0.42; if that is above DOUBLE_DELTA the flag becomes true at count 1. An
			// empty input array leaves the flag false.
			for (int count = 0; count < limArray.Length; count++)
			{
				if (System.Math.Abs(selectedLimitArray[count] - limArray[count]) > Constants_Fields.DOUBLE_DELTA)
				{
					flag = true;
					break;
				}
			}
			//Update the Selected Tables only if the user has edited the limit table
			if (flag)
			{
				// Only an edited table is written back to the manager, so submitting unchanged
				// limits leaves the stored table alone.
				this.CHLimitTableManager.updateAmpereValues(limArray);
			}
		}
		/// <summary> Updates the impedance values in the selected IProbe table.
		/// </summary>
		/// <param name="impArray">the impedance array.
		/// </param>
		public virtual void  CurrentHarmonicsUpdateImpedenceValuesInSelectedIprobeTable(double[] impArray)
		{
			// Same scheme as the ampere update: the cache takes the caller's array, then the
			// manager's loaded impedance table is compared entry by entry within DOUBLE_DELTA.
			ArrayOfImpedance = impArray;
			// Dummy flag to check the user has edited the limits in the system
			bool flag = false;
			double[] selectedimpedencearray = this.CHImpedanceTableManager.ImpedanceTableStructure.ImpedanceDataArray;
			// The manager's array is indexed with the same counter, so it must be at least as long
			// as impArray; an empty impArray never triggers an update.
			for (int count = 0; count < impArray.Length; count++)
			{
				if (System.Math.Abs(impArray[count] - selectedimpedencearray[count]) > Constants_Fields.DOUBLE_DELTA)
				{
					flag = true;
					break;
				}
			}
			if (flag)
			{
				// The impedance table is rewritten only when at least one entry differed.
				this.CHImpedanceTableManager.updateImpedanceValues(impArray);
			}
		}




		/// <summary> Metod to get rgpib commands of properties
		/// The RGPIB propert name consists of MeasurementName + PropertyHandleName
		/// The "Write" of this handle is invoked whenever the PropertyHandle is changed.
		/// **
		/// </summary>
		public virtual System.Collections.ArrayList submitPropertyNames()
		{
			
			// Each call builds a new synchronized list and replaces aList with it. The sixteen
			// names are formed as rgpib_meas_name plus a property constant, the same form
			// propertyChange compares incoming names with, and each of them has a matching branch
			// there.
			aList = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
			
			aList.Add(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_MEAS_TYPE);
			aList.Add(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IEC_HARMONIC_TABLE);
			aList.Add(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IEC_STANDARD_CLASS_TYPE);
			aList.Add(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IEC_SIGNAL_TYPE);
			
			aList.Add(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IEC_SET_TO_IEC_STD_EVENT_COMPLETE);
			
			aList.Add(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_SIGNAL_TYPE);
			aList.Add(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_FILTER_ENABLED);
			aList.Add(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_INPUT_POWER);
			aList.Add(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_POWER_FACTOR);
			aList.Add(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_FUNDAMENTAL_CURRENT);
			aList.Add(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_CLASS_TYPE);
			aList.Add(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_HARMONIC_TABLE);
			aList.Add(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_SET_TO_IEC_STD_EVENT_COMPLETE);

			aList.Add(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_MIL_SIGNAL_TYPE);

			aList.Add(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IPROBE_TABLE_ENABLED);
			aList.Add(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IPROBE_TABLE);
			
			return aList;
		}
		/// <summary> Recalls the settings of this class from the reader.
		/// **
		/// </summary>
		public virtual void  recallFromReader(StreamReader aReader)
		{
			string aTempString;
			string aString;
			int startIndex;
			Pwr2SaveRecallDispatcher aRecallDispatcher = PWR2App.Application.SaveRecallDispatcher;
			try
			{
				// If the read fails or the reader is at its end, the line becomes empty, IndexOf
				// returns -1 and the method returns without changing any setting.
				aString = aReader.ReadLine() ?? "";
			}
			catch (IOException e)
			{
				aString = "";
			}
			startIndex = aString.IndexOf("[CurrentHarmonicsConfigInputs]");
			if (- 1 == startIndex)
			{
				//as there is no section under the current harmonics
				return ;
			}
			else
			{
				// From here the values are read strictly in the order defaultSettingString and
				// saveToStream write them: standard, IEC line frequency, IEC table, Amendment-14
				// line frequency, Amendment-14 table, filter flag, MIL line frequency, probe table
				// flag and probe table. Each value goes through its setter, so a changed value
				// raises events, updates the managers and is sent to the scope.
				aTempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				// A value of invalid is replaced by the matching default before the setter runs;
				// any other text is passed to the setter as it is.
				if (aTempString.Equals("invalid"))
					aTempString = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_STANDARD;
				// The standard is set first. The text section carries no class type lines, so both
				// class types keep their current values through this recall path.
				CurrentHarmonicsStandard = aTempString;

				aTempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (aTempString.Equals("invalid"))
					aTempString = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_SIGNAL_TYPE;
				CurrentHarmonicsSignalType = aTempString;

				aTempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (aTempString.Equals("invalid"))
					aTempString = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_HARMONIC_TABLE;
				CurrentHarmonicsHarmonicTable = aTempString;

				aTempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (aTempString.Equals("invalid"))
					aTempString = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_SIGNAL_TYPE;
				CurrentHarmonicsAmendment14SignalType = aTempString;

				aTempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (aTempString.Equals("invalid"))
					aTempString = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_HARMONICS_TABLE;
				CurrentHarmonicsAmendment14HarmonicTable = aTempString;

				aTempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				// Only a case-insensitive true enables the filter; any other text, including
				// invalid, disables it.
				if (aTempString.Equals("true", StringComparison.OrdinalIgnoreCase))
					CurrentHarmonicsAmendment14FilterEnabled = true;
				else
					CurrentHarmonicsAmendment14FilterEnabled = false;

				aTempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (aTempString.Equals("invalid"))
					aTempString = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_MIL_SIGNAL_TYPE;
				CurrentHarmonicsMILSignalType = aTempString;

				aTempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				// Same rule for the probe table flag: only a case-insensitive true turns it on.
				if (aTempString.Equals("true", StringComparison.OrdinalIgnoreCase))
					CurrentHarmonicsIProbeTableEnabled = true;
				else
					CurrentHarmonicsIProbeTableEnabled = false;

				aTempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (aTempString.Equals("invalid"))
					aTempString = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_IPROBE_TABLE;
				// The probe table is set after its flag, but this setter does not look at the
				// flag, so the table is restored even when the flag is false.
				CurrentHarmonicsIProbeTable = aTempString;

				// consume the blank line
				try
				{
					// Reads the blank line that ends the section so the next reader starts at the
					// following header; an IOException here is ignored.
					aReader.ReadLine();
				}
				catch (IOException e)
				{
				}
				catch (System.Exception exc)
				{
					// handleException has an empty body, so this exception is discarded as well.
					handleException(exc);
				}
			}
		}
		/// <summary> Handles an exception raised during save and recall.
		/// **
		/// </summary>
		//CHECKSTYLE:ON
		private void  handleException(System.Exception exception)
		{
		}
		/// <summary> Stores the current properties in the save/recall document.
		/// **
		/// </summary>
		public void  SetProperties(XmlDocument srXmlDocument)
		{
			// When CreateSection returns null nothing is written. Each value is stored under a key
			// that LoadProperties reads back; unlike the text format, this section also carries
			// both class types. The two flags are written with bool.ToString, giving True or
			// False, which bool.Parse in LoadProperties accepts.
			XmlElement xmlSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "CurrentHarmonicsConfigInputs");
			if (null != xmlSection)
			{

				bool settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection,  "CH Standard Type", CurrentHarmonicsStandard.ToString());
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection  ,  "IEC Line Frequency", CurrentHarmonicsSignalType.ToString());
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection ,   "IEC Harmonic Table", CurrentHarmonicsHarmonicTable.ToString());
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection,    "IEC Class Type", CurrentHarmonicsIECStandardClassType.ToString());
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection,    "AMD14 Line Frequency", CurrentHarmonicsAmendment14SignalType.ToString());
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection,    "AMD14 Harmonic Table", CurrentHarmonicsAmendment14HarmonicTable.ToString());
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection,    "AMD14 Class Type", CurrentHarmonicsAmendment14ClassType.ToString());
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection,    "AMD14 Filter Enabled", CurrentHarmonicsAmendment14FilterEnabled.ToString());
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection,    "MIL Line Frequency", CurrentHarmonicsMILSignalType.ToString());
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection,    "Current Harmonics IProbe Table Status", CurrentHarmonicsIProbeTableEnabled.ToString());
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection,    "Current Harmonics I Probe Table"  , CurrentHarmonicsIProbeTable.ToString());
			}
		}
		/// <summary> Stores the default properties in the save/recall document.
		/// **
		/// </summary>
		//CHECKSTYLE:ON
		public void  SetDefaultProperties(XmlDocument srXmlDocument)
		{
			// Writes the same keys as SetProperties but with the default constants, plus literal
			// true for the filter and false for the probe table flag, so a document receives
			// defaults without touching the current instance.
			XmlElement xmlSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "CurrentHarmonicsConfigInputs");
			if (null != xmlSection)
			{
                bool settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "CH Standard Type", DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_STANDARD.ToString()); 
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "IEC Line Frequency", DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_SIGNAL_TYPE.ToString()); 
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "IEC Harmonic Table", DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_HARMONIC_TABLE.ToString()); 
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "IEC Class Type", DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_EQUIP_CLASS.ToString()); 
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "AMD14 Line Frequency", DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_SIGNAL_TYPE.ToString()); 
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "AMD14 Harmonic Table", DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_HARMONICS_TABLE.ToString()); 
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "AMD14 Class Type", DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_EQUIP_CLASS.ToString()); 
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "AMD14 Filter Enabled", true.ToString()); 
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "MIL Line Frequency", DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_MIL_SIGNAL_TYPE.ToString()); 
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Current Harmonics IProbe Table Status", false.ToString()); 
                settingOK = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Current Harmonics I Probe Table" , DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_IPROBE_TABLE.ToString());
			}
		}
		/// <summary> Data driving properties recall method.
		/// **
		/// </summary>
		//CHECKSTYLE:ON
		public void  LoadProperties(XmlDocument srXmlDocument)
		{
			// Values are applied through the setters in stored order: the IEC table before the
			// Amendment-14 table and the IEC class before the Amendment-14 class. Since setters
			// only touch the manager on a change, the shared limit table manager ends with the
			// last of each pair whose value actually differed.
			XmlElement xmlSection = SaveRecallXmlUtility.GetSection(srXmlDocument, "CurrentHarmonicsConfigInputs");
			if (null != xmlSection)
			{
				string aTempString = SaveRecallXmlUtility.GetValue(xmlSection, "CH Standard Type");
				CurrentHarmonicsStandard = aTempString;

				aTempString = SaveRecallXmlUtility.GetValue(xmlSection, "IEC Line Frequency");
				CurrentHarmonicsSignalType = aTempString;

				aTempString = SaveRecallXmlUtility.GetValue(xmlSection, "IEC Harmonic Table");
				CurrentHarmonicsHarmonicTable = aTempString;

				aTempString = SaveRecallXmlUtility.GetValue(xmlSection, "IEC Class Type");
				CurrentHarmonicsIECStandardClassType = aTempString;

				aTempString = SaveRecallXmlUtility.GetValue(xmlSection, "AMD14 Line Frequency");
				CurrentHarmonicsAmendment14SignalType = aTempString;

				aTempString = SaveRecallXmlUtility.GetValue(xmlSection, "AMD14 Harmonic Table");
				CurrentHarmonicsAmendment14HarmonicTable = aTempString;

				aTempString = SaveRecallXmlUtility.GetValue(xmlSection, "AMD14 Class Type");
				CurrentHarmonicsAmendment14ClassType = aTempString;


				aTempString = SaveRecallXmlUtility.GetValue(xmlSection, "AMD14 Filter Enabled");
				// bool.Parse accepts only true or false in any letter case and throws otherwise;
				// nothing in this method catches that, so an unreadable flag stops the load with
				// the later settings not applied.
				if (bool.Parse(aTempString) == true)
					CurrentHarmonicsAmendment14FilterEnabled = true;
				else
					CurrentHarmonicsAmendment14FilterEnabled = false;

				aTempString = SaveRecallXmlUtility.GetValue(xmlSection, "MIL Line Frequency");
				CurrentHarmonicsMILSignalType = aTempString;

				aTempString = SaveRecallXmlUtility.GetValue(xmlSection, "Current Harmonics IProbe Table Status");
				if (bool.Parse(aTempString) == true)
					CurrentHarmonicsIProbeTableEnabled = true;
				else
					CurrentHarmonicsIProbeTableEnabled = false;

				aTempString = SaveRecallXmlUtility.GetValue(xmlSection, "Current Harmonics I Probe Table");
				CurrentHarmonicsIProbeTable = aTempString;
			}
		}

	
		/// <summary> Provides the RGPIB measurement name
		/// **
		/// </summary>
		virtual public string Name
		{
			get
			{
                // The measurement name is the prefix of every remote property name; it starts as
                // Constants_Fields.EMPTY_STRING and no code in this class assigns it another
                // value.
                return rgpib_meas_name;
			}
			
		}
		/// <summary> Writes the settings of this class to the stream.
		/// **
		/// </summary>
		public virtual void  saveToStream(BinaryWriter aStream)
		{
			// Builds the section from the current values in the same key order as
			// defaultSettingString, which recallFromReader depends on. The two flags are appended
			// with StringBuilder.Append(bool), which writes True or False; recall compares them
			// case-insensitively.
			StringBuilder tempString = new StringBuilder();
			
			tempString.Append("[CurrentHarmonicsConfigInputs]").Append(Constants_Fields.CRLF);                 
			tempString.Append("CH Standard Type=").Append(CurrentHarmonicsStandard).Append(Constants_Fields.CRLF);                 
			tempString.Append("IEC Line Frequency=").Append(CurrentHarmonicsSignalType).Append(Constants_Fields.CRLF);                 
			tempString.Append("IEC Harmonic Table=").Append(CurrentHarmonicsHarmonicTable).Append(Constants_Fields.CRLF);                 
			tempString.Append("AMD14 Line Frequency=").Append(CurrentHarmonicsAmendment14SignalType).Append(Constants_Fields.CRLF);                 
			tempString.Append("AMD14 Harmonic Table=").Append(CurrentHarmonicsAmendment14HarmonicTable).Append(Constants_Fields.CRLF);                 
			tempString.Append("AMD14 Filter Enabled=").Append(CurrentHarmonicsAmendment14FilterEnabled).Append(Constants_Fields.CRLF);                 
			tempString.Append("MIL Line Frequency=").Append(CurrentHarmonicsMILSignalType).Append(Constants_Fields.CRLF);                 
			tempString.Append("Current Harmonics IProbe Table Status=").Append(CurrentHarmonicsIProbeTableEnabled).Append(Constants_Fields.CRLF);                 
			// The final double CRLF leaves the blank line that recallFromReader consumes after the
			// last value.
			tempString.Append("Current Harmonics I Probe Table=").Append(CurrentHarmonicsIProbeTable).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);   

			 

			try
			{
				// The save dispatcher's writer puts the text in the file as plain lines.
				aStream.Write(tempString.ToString());
			}
			catch (IOException e)
			{
				// An IOException is written to the error console and swallowed, so the method
				// returns normally either way.
				Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
			}
			catch (System.Exception exc)
			{
				//CHECKSTYLE:OFF

				Console.Out.WriteLine(GetType().FullName + ".propertyChange:");

				//CHECKSTYLE:ON
				//CHECKSTYLE:OFF
				
				handleException(exc);

				//CHECKSTYLE:ON
			}
		}
		/// <summary> Sets whether the Amendment-14 settings were accepted or canceled.
		/// </summary>
		//CHECKSTYLE:ON
		virtual public int CurrentHarmonicsAmendment14ControlsOKCancel
		{
			set
			{
				// A value of 2 is stored and the setter returns before the backup, so the temp
				// fields keep the values from the last accepted call. Any other value, such as 1,
				// copies the current Amendment-14 input power, power factor and fundamental
				// current into the temp fields.
				int oldControlsOkCancel = controlsOkCancel;
				controlsOkCancel = value;
				
				// If the user cancels the settings, do not save
				if (controlsOkCancel == 2)
				{
					return ;
				}
				
				// backup the current values
				tempamendment14InputPower = amendment14InputPower;
				tempamendment14PowerFactor = amendment14PowerFactor;
				tempamendment14FundamentalCurrent = amendment14FundamentalCurrent;
			}
			
		}
		public virtual void  setCurrentHarmonicsAmendment14SelectedHarmonicTabletoIECStandard(string p_strEquipClass)
		{
			// Resets the manager's loaded table to the standard limits for the given class,
			// refreshes the cached limits from it and raises the completion event, which carries
			// only a property name. No remote command is sent from here.
			this.CHLimitTableManager.setLimitTableToStandard(p_strEquipClass);
			ArrayOfLimits = this.CHLimitTableManager.HarmonicLimitTableStructure.LimitDataArray;
			PWRPropertyChangedEventArgs aPropertyChangeEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_AMENDMENT14_SET_TO_IEC_STD_EVENT_COMPLETE);
			OnPropertyChange(aPropertyChangeEvt);
		}
		public virtual void  setCurrentHarmonicsSelectedHarmonicTabletoIECStandard(string p_strEquipClass)
		{
			// Same steps as the Amendment-14 variant; the two differ only in the property name
			// listeners receive.
			this.CHLimitTableManager.setLimitTableToStandard(p_strEquipClass);
			ArrayOfLimits = this.CHLimitTableManager.HarmonicLimitTableStructure.LimitDataArray;
			PWRPropertyChangedEventArgs aPropertyChangeEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_SET_TO_IEC_STD_EVENT_COMPLETE);
			OnPropertyChange(aPropertyChangeEvt);
		}
		public virtual void  setSelectedHarmonicTabletoIECStandardMask()
        {
			// Refreshes the limits cache from whatever table the manager currently holds, without
			// reloading a table or raising an event.
			ArrayOfLimits = this.CHLimitTableManager.HarmonicLimitTableStructure.LimitDataArray;
		}
//CHECKSTYLE:ON
	    public void intializeRGPIBCommands()
        {
             // Announces a default for every remote property to the scope, with names built as
             // rgpib_meas_name plus the property constant. String properties pass null as the old
             // value, the filter flag passes the negated default so old and new differ, and the
             // numeric ones pass 0. The values are literals and constants, not the current fields,
             // so calling this after changes still sends defaults.
             sendRGPIBCommand(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_MEAS_TYPE, null, "IEC");
			 sendRGPIBCommand(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IEC_HARMONIC_TABLE, null, DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_HARMONIC_TABLE);
			 sendRGPIBCommand(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IEC_STANDARD_CLASS_TYPE, null, Constants_Fields.CH_CLASS_A);
			 sendRGPIBCommand(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IEC_SIGNAL_TYPE, null, "50");
			 // The completion properties carry null for both values.
			 sendRGPIBCommand(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IEC_SET_TO_IEC_STD_EVENT_COMPLETE, null, null);
			
			//Modified for Amd14 changes
			 sendRGPIBCommand(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_SIGNAL_TYPE, null, "50");
			 sendRGPIBCommand(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_FILTER_ENABLED, ! (DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_FILTER_ENABLED), DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_FILTER_ENABLED);
			 sendRGPIBCommand(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_INPUT_POWER, 0d, ((double) DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_INPUT_POWER));
			 sendRGPIBCommand(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_POWER_FACTOR, 0d, ((double) DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_POWER_FACTOR));
			 sendRGPIBCommand(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_FUNDAMENTAL_CURRENT, 0d, ((double) DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_FUNDAMENTAL_CURRENT));
			 sendRGPIBCommand(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_CLASS_TYPE, null, Constants_Fields.CH_CLASS_A);
			 sendRGPIBCommand(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_HARMONIC_TABLE, null, DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_HARMONIC_TABLE);
			 sendRGPIBCommand(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_SET_TO_IEC_STD_EVENT_COMPLETE, null, null);
			
			//MIL signal type
			 sendRGPIBCommand(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_MIL_SIGNAL_TYPE, null, "400");
			
			// IPROBE TABLE SELECTION
			 sendRGPIBCommand(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IPROBE_TABLE_ENABLED, null, "false");
			 sendRGPIBCommand(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IPROBE_TABLE, null, DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_IPROBE_TABLE);
        }
		/// <summary> Handles the property changes coming from RGPIB commands.
		/// A Scopes Flexible User Interface component whose value could change due
		/// to RGPIB commands from outside the Extended Application will set the
		/// PropertyHandle on this object.
		/// **
		/// </summary>
		//CHECKSTYLE:ON
		public virtual void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{

			// A null event is ignored. Any exception thrown in the branches, such as an
			// InvalidCastException for a non-string NewValue or a FormatException from
			// Double.Parse, is caught at the end and discarded, so this handler never throws back
			// to the sender.
			try
			{
                if (null == anEvt)
                {
                    return;
                }

                string propertyName = anEvt.PropertyName;
			    string propertyValue;
			    // Each branch matches the incoming name against rgpib_meas_name plus one property
			    // constant, reads NewValue as a string and ignores null, which the branches treat
			    // as a disable message. Recognised spellings are mapped to the interface constants
			    // and passed to the setters; anything else leaves the setting unchanged. For
			    // example, Amd14 selects CURRENT_HARMONICS_STANDARD_AMD14, while amd14 matches
			    // nothing because Equals is case-sensitive.
			    if (propertyName.Equals(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_MEAS_TYPE))
				{
					propertyValue = (string) anEvt.NewValue;
                    if (null != (object) propertyValue)
					{
						if (propertyValue.Equals("IEC"))
						{
							CurrentHarmonicsStandard = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC;
						}
						else if (propertyValue.Equals("Amd14"))
						{
							CurrentHarmonicsStandard = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14;
						}
						else if (propertyValue.Equals("MIL"))
						{
							CurrentHarmonicsStandard = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL;
						}
						else
						{//ignore invalid value
						}
					}// else we dont care, its the disable message
				}
				else if (propertyName.Equals(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IPROBE_TABLE_ENABLED))
                {
					propertyValue = (string) anEvt.NewValue;
                    if (null != (object) propertyValue)
					{
						// Only the exact lowercase strings true and false are accepted, the
						// spellings the bool overload of sendRGPIBCommand sends.
						if (propertyValue.Equals("true"))
						{
							CurrentHarmonicsIProbeTableEnabled = true;
						}
						else if (propertyValue.Equals("false"))
						{
							CurrentHarmonicsIProbeTableEnabled = false;
						}
						else
						{//ignore invalid value
						}
					}
				}
				else if (propertyName.Equals(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IPROBE_TABLE))
				{
					propertyValue = (string) anEvt.NewValue;
                    if (null != (object) propertyValue)
					{
						// A probe table is only selected while the probe table flag is on; with
						// the flag off the value is dropped, not kept for later. Each remote
						// IPROBE_TABLE constant maps to the interface harmonic table constant with
						// the same number.
						if (CurrentHarmonicsIProbeTableEnabled)
						{
							if (propertyValue.Equals(Constants_Fields.IPROBE_TABLE_1))
							{
								CurrentHarmonicsIProbeTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_1;
							}
							else if (propertyValue.Equals(Constants_Fields.IPROBE_TABLE_2))
							{
								CurrentHarmonicsIProbeTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_2;
							}
							else if (propertyValue.Equals(Constants_Fields.IPROBE_TABLE_3))
							{
								CurrentHarmonicsIProbeTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_3;
							}
							else if (propertyValue.Equals(Constants_Fields.IPROBE_TABLE_4))
							{
								CurrentHarmonicsIProbeTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_4;
							}
							else if (propertyValue.Equals(Constants_Fields.IPROBE_TABLE_5))
							{
								CurrentHarmonicsIProbeTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_5;
							}
							else if (propertyValue.Equals(Constants_Fields.IPROBE_TABLE_6))
							{
								CurrentHarmonicsIProbeTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_6;
							}
							else if (propertyValue.Equals(Constants_Fields.IPROBE_TABLE_7))
							{
								CurrentHarmonicsIProbeTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_7;
							}
							else if (propertyValue.Equals(Constants_Fields.IPROBE_TABLE_8))
							{
								CurrentHarmonicsIProbeTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_8;
							}
							else if (propertyValue.Equals(Constants_Fields.IPROBE_TABLE_9))
							{
								CurrentHarmonicsIProbeTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_9;
							}
							else if (propertyValue.Equals(Constants_Fields.IPROBE_TABLE_10))
							{
								CurrentHarmonicsIProbeTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_10;
							}
							else
							{//ignore invalid value
							}
						}
						else
						{//invalid or disable, ignore
						}
					}// else we dont care, its the disable message
				}
				else if (propertyName.Equals(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IEC_SIGNAL_TYPE))
				{
					propertyValue = (string) anEvt.NewValue;
                    if (null != (object) propertyValue)
					{
						// Only the exact strings 50 and 60 are accepted; text such as 50Hz or 60.0
						// is ignored.
						if (propertyValue.Equals("50"))
						{
							CurrentHarmonicsSignalType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_50HZ_FREQUENCY;
						}
						else if (propertyValue.Equals("60"))
						{
							CurrentHarmonicsSignalType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_60HZ_FREQUENCY;
						}
						else
						{//ignore
						}
					}// else we dont care, its the disable message
					
				}
				else if (propertyName.Equals(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IEC_STANDARD_CLASS_TYPE))
				{
					propertyValue = (string) anEvt.NewValue;
                    if (null != (object) propertyValue)
					{
						// The four remote class names map to the interface class constants A to D;
						// the setter then passes the class to the shared limit table manager.
						if (propertyValue.Equals(Constants_Fields.CH_CLASS_A))
						{
							CurrentHarmonicsIECStandardClassType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A;
						}
						else if (propertyValue.Equals(Constants_Fields.CH_CLASS_B))
						{
							CurrentHarmonicsIECStandardClassType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_B;
						}
						else if (propertyValue.Equals(Constants_Fields.CH_CLASS_C))
						{
							CurrentHarmonicsIECStandardClassType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C;
						}
						else if (propertyValue.Equals(Constants_Fields.CH_CLASS_D))
						{
							CurrentHarmonicsIECStandardClassType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D;
						}
						else
						{//ignore
						}
					}// else we dont care, its the disable message

					
				}
				else if (propertyName.Equals(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IEC_HARMONIC_TABLE))
				{
					propertyValue = (string) anEvt.NewValue;
                    if (null != (object) propertyValue)
					{
						// Each remote HARMONIC_TABLE constant maps to the interface table constant
						// with the same number; the setter then loads that table into the shared
						// manager.
						if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_1))
						{
							CurrentHarmonicsHarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_1;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_2))
						{
							CurrentHarmonicsHarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_2;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_3))
						{
							CurrentHarmonicsHarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_3;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_4))
						{
							CurrentHarmonicsHarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_4;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_5))
						{
							CurrentHarmonicsHarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_5;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_6))
						{
							CurrentHarmonicsHarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_6;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_7))
						{
							CurrentHarmonicsHarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_7;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_8))
						{
							CurrentHarmonicsHarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_8;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_9))
						{
							CurrentHarmonicsHarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_9;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_10))
						{
							CurrentHarmonicsHarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_10;
						}
						else
						{//ignore
						}
					}// else we dont care, its the disable message
					
				}
				else if (propertyName.Equals(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_SIGNAL_TYPE))
				{
					propertyValue = (string) anEvt.NewValue;
                    if (null != (object) propertyValue)
					{
						// Same 50 or 60 mapping as the IEC line frequency, but onto the
						// Amendment-14 frequency constants.
						if (propertyValue.Equals("50"))
						{
							CurrentHarmonicsAmendment14SignalType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_AMD14_50HZ_FREQUENCY;
						}
						else if (propertyValue.Equals("60"))
						{
							CurrentHarmonicsAmendment14SignalType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_AMD14_60HZ_FREQUENCY;
						}
						else
						{//ignore
						}
					}// else we dont care, its the disable message
					
				}
				else if (propertyName.Equals(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_FILTER_ENABLED))
				{
					propertyValue = (string) anEvt.NewValue;
                    if (null != (object) propertyValue)
					{
						// Only lowercase true and false are accepted, matching what the bool
						// overload of sendRGPIBCommand sends for this property.
						if (propertyValue.Equals("true"))
						{
							CurrentHarmonicsAmendment14FilterEnabled = true;
						}
						else if (propertyValue.Equals("false"))
						{
							CurrentHarmonicsAmendment14FilterEnabled = false;
						}
						else
						{//ignore invalid value
						}
					}
				}
				else if (propertyName.Equals(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_CLASS_TYPE))
				{
					propertyValue = (string) anEvt.NewValue;
                    if (null != (object) propertyValue)
					{
						// Same class mapping as the IEC branch; because both class setters use one
						// manager, a remote Amendment-14 class change also changes the class the
						// manager holds for IEC.
						if (propertyValue.Equals(Constants_Fields.CH_CLASS_A))
						{
							CurrentHarmonicsAmendment14ClassType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A;
						}
						else if (propertyValue.Equals(Constants_Fields.CH_CLASS_B))
						{
							CurrentHarmonicsAmendment14ClassType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_B;
						}
						else if (propertyValue.Equals(Constants_Fields.CH_CLASS_C))
						{
							CurrentHarmonicsAmendment14ClassType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C;
						}
						else if (propertyValue.Equals(Constants_Fields.CH_CLASS_D))
						{
							CurrentHarmonicsAmendment14ClassType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D;
						}
						else
						{//ignore
						}
					}// else we dont care, its the disable message

				}
				else if (propertyName.Equals(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_HARMONIC_TABLE))
				{
					propertyValue = (string) anEvt.NewValue;
                    if (null != (object) propertyValue)
					{
						// Same table mapping as the IEC branch, applied to the Amendment-14 table.
						if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_1))
						{
							CurrentHarmonicsAmendment14HarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_1;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_2))
						{
							CurrentHarmonicsAmendment14HarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_2;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_3))
						{
							CurrentHarmonicsAmendment14HarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_3;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_4))
						{
							CurrentHarmonicsAmendment14HarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_4;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_5))
						{
							CurrentHarmonicsAmendment14HarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_5;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_6))
						{
							CurrentHarmonicsAmendment14HarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_6;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_7))
						{
							CurrentHarmonicsAmendment14HarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_7;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_8))
						{
							CurrentHarmonicsAmendment14HarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_8;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_9))
						{
							CurrentHarmonicsAmendment14HarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_9;
						}
						else if (propertyValue.Equals(Constants_Fields.HARMONIC_TABLE_10))
						{
							CurrentHarmonicsAmendment14HarmonicTable = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_10;
						}
						else
						{//ignore
						}
					}// else we dont care, its the disable message
					
				}
				else if (propertyName.Equals(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_SET_TO_IEC_STD_EVENT_COMPLETE))
				{
					propertyValue = (string) anEvt.NewValue;
                    if (null != (object) propertyValue)
					{
						// Only the value ClassType triggers the reset, which uses the current
						// Amendment-14 class as the equipment class.
						if (propertyValue.Equals("ClassType"))
						{
							setCurrentHarmonicsAmendment14SelectedHarmonicTabletoIECStandard(CurrentHarmonicsAmendment14ClassType);
						}
						else
						{//ignore invalid value
						}
					}// else we dont care, its the disable message
				}
				else if (propertyName.Equals(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_IEC_SET_TO_IEC_STD_EVENT_COMPLETE))
				{
					propertyValue = (string) anEvt.NewValue;
                    if (null != (object) propertyValue)
					{
						// Only the value ClassType triggers the reset, here with the current IEC
						// class.
						if (propertyValue.Equals("ClassType"))
						{
							setCurrentHarmonicsSelectedHarmonicTabletoIECStandard(CurrentHarmonicsIECStandardClassType);
						}
						else
						{//ignore invalid value
						}
					}// else we dont care, its the disable message
					
				}
				else if (propertyName.Equals(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_MIL_SIGNAL_TYPE))
				{
					propertyValue = (string) anEvt.NewValue;
                    if (null != (object) propertyValue)
					{
						// The MIL branch accepts only 60 and 400; 50 is ignored for this standard.
						if (propertyValue.Equals("60"))
						{
							CurrentHarmonicsMILSignalType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_60HZ_FREQUENCY;
						}
						else if (propertyValue.Equals("400"))
						{
							CurrentHarmonicsMILSignalType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_400HZ_FREQUENCY;
						}
						else
						{//ignore
						}
					}// else we dont care, its the disable message
				}
				else if (propertyName.Equals(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_INPUT_POWER))
				{
					propertyValue = (string) anEvt.NewValue;
                    if (null != (object) propertyValue)
					{
						//check if amd14 equipment class is C or D
						if (this.CHLimitTableManager.HarmonicLimitTableStructure.EquipClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C) || this.CHLimitTableManager.HarmonicLimitTableStructure.EquipClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
						{
							// Double.Parse uses the current culture; a string it cannot parse
							// throws and is discarded by the outer catch, leaving the value
							// unchanged.
							CurrentHarmonicsAmendment14InputPower = Double.Parse(propertyValue);
						}
						else
						{
							//Ignore
						}
					}// else we dont care, its the disable message
					
				}
				else if (propertyName.Equals(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_POWER_FACTOR))
				{
					propertyValue = (string) anEvt.NewValue;
                    if (null != (object) propertyValue)
					{
						//check if amd14 equipment class is C 
						if (this.CHLimitTableManager.HarmonicLimitTableStructure.EquipClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C))
						{
							CurrentHarmonicsAmendment14PowerFactor = Double.Parse(propertyValue);
						}
						else
						{
							//Ignore
						}
					}// else we dont care, its the disable message
				}
				else if (propertyName.Equals(rgpib_meas_name + RGPIBPropertyNames_Fields.RGPIB_CH_A14_FUNDAMENTAL_CURRENT))
				{
					propertyValue = (string) anEvt.NewValue;
                    if (null != (object) propertyValue)
					{
						//check if amd14 equipment class is C 
						if (this.CHLimitTableManager.HarmonicLimitTableStructure.EquipClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C))
						{
							CurrentHarmonicsAmendment14FundamentalCurrent = Double.Parse(propertyValue);
						}
						else
						{
							//Ignore
						}
					}// else we dont care, its the disable message
				}

			}
			catch (System.Exception)
			{
			}
		}
		/// <summary> Notifies all listeners that have registered interest for
		/// notification on this event type
		/// **
		/// </summary>
		//CHECKSTYLE:ON
		protected virtual void  OnPropertyChange(PWRPropertyChangedEventArgs e)
		{
			// Handlers run synchronously with this instance as sender, so a setter continues to
			// its remote command only after every listener has returned.
			if (propertyChangeHandler != null)
			{
				propertyChangeHandler(this, e);
			}
		}
		protected void  sendRGPIBCommand(string VariableName, string OldValue, string NewValue)
		{
			// Remote dispatch is skipped when PWR2App.EnableRGPIB is false; the event has already
			// been raised by then, so listeners are told either way.
			if(PWR2App.EnableRGPIB)
			{
			remoteDispatcher.DispatchEventToScope( VariableName,  OldValue,  NewValue);
			}			
		}
		protected void  sendRGPIBCommand(string VariableName, double OldValue, double NewValue)
		{	
			if(PWR2App.EnableRGPIB)
			{
			// Both numbers are turned into text with double.ToString before dispatch, so their
			// format follows the current culture.
			remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
			}
		}
		protected void  sendRGPIBCommand(string VariableName, bool OldValue, bool NewValue)
		{
			// Flags are spelled as lowercase true and false rather than bool.ToString's True and
			// False, matching the spellings propertyChange accepts.
			string oldValue = (OldValue == true)?"true":"false";
			string newValue = (NewValue == true)?"true":"false";
			if(PWR2App.EnableRGPIB)
			{
			remoteDispatcher.DispatchEventToScope(VariableName, oldValue, newValue);
			}
		}

		//*********************************************
		/// <summary> Provides the instance to be shared across among various clients</summary>
		private static CurrentHarmonicsConfigInputs afieldInput = null;
		/// <summary> Indicates whether the power values are calculated automatically.
		/// </summary>
		protected internal bool autoPwrCal = true;
		
		//CurrentHarmonics Members
		/// <summary> Provides the standard Type</summary>
		protected internal string classType;
		/// <summary> Provides the Tabel associated with a standard.
		/// 
		/// </summary>
		protected internal  string harmonicTable;
		/// <summary> Provides the RGPIB measurement name.
		/// </summary>
		protected internal  string rgpib_meas_name = Constants_Fields.EMPTY_STRING;
		/// <summary> Provides Current Iprobe Table</summary>
		protected internal  string iProbeTable;
		/// <summary>
		/// IEC line frequency as last set; propertyChange writes one of the 50 or 60 Hz interface
		/// constants here, while recall writes the stored text.
		/// </summary>
		protected internal  string signalType;
		/// <summary>
		/// IEC power factor and input power; their setters forward every value to the limit table
		/// manager without raising events.
		/// </summary>
		protected internal  double powerFactor;
		protected internal  double inputPower;
		/// <summary> Provides the IPROBE TABLE ENABLE STATUS.
		/// 
		/// </summary>
		protected internal  bool iProbeTableEnabled;
		/// <summary> Provides the list of RGPIB property names
		/// </summary>
		protected internal System.Collections.ArrayList aList = null;
		/// <summary> Provides the permanently saved CurrentHarmonicsLimits Array of doubles.
		/// </summary>
		protected internal double[] limitArray;
		/// <summary> Provides the permanently saved CurrentHarmonicsLimits array for IPROBE</summary>
		protected internal double[] impedanceArray;
		/// <summary> Provides the current limit table manager</summary>
		protected internal CHLimitTableManager aLimitTableManager;
		/// <summary> Provides the current impedance table manager</summary>
		protected internal CHImpedanceTableManager anImpedanceTableManager;
		/// <summary> Indicates whether the Amendment-14 settings were canceled for current harmonics
		/// or not.
		/// </summary>
		protected internal int controlsOkCancel = 1;
		/// <summary>
		/// Taken once from the static RemoteDispatcher when the instance is built; every
		/// sendRGPIBCommand overload dispatches through it.
		/// </summary>
		private AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;

		/// <summary>
		/// Selected standard; propertyChange maps IEC, Amd14 and MIL onto the interface standard
		/// constants stored here.
		/// </summary>
		protected internal string standard;
		//MIL Properties
		protected internal string signalTypeMIL;
		/// <summary>
		/// The MIL voltage and kVA ratings are plain stored values with no events or remote
		/// commands.
		/// </summary>
		protected internal double voltageRatingMIL;
		protected internal double unitKVARatingMIL;
		
		// Amendment 14 properties
		/// <summary> Provides the IEC Amendment-14 requirement of device as an Equipment.
		/// 
		/// </summary>
		protected internal  bool amendment14Req;
		/// <summary> Provides the Amendment-14 class type.
		/// 
		/// </summary>
		protected internal  string amendment14ClassType;
		/// <summary>
		/// Amendment-14 line frequency and table name, kept apart from the IEC ones although both
		/// tables load into the same limit table manager.
		/// </summary>
		protected internal  string amendment14SignalType;
		protected internal  string amendment14HarmonicTable;
		/// <summary> Provides the Amendment-14 filter enabling status.  * 
		/// </summary>
		protected internal  bool amendment14FilterEnabled;
	
		/// <summary> Provides the Input Power details in amendment-14 system</summary>
		protected internal  double amendment14InputPower;
		/// <summary> Provides the PowerFactor details in amendment-14 system.
		/// 
		/// </summary>
		protected internal double amendment14PowerFactor;
		/// <summary> Provides the FundamentalCurrent details in amendment-14 system.
		/// 
		/// </summary>
		protected internal double amendment14FundamentalCurrent;
		
		/// <summary> Provides the temporay inputpower details in amendment-14 system</summary>
		protected internal  double tempamendment14InputPower;
		/// <summary> Provides the temporay PowerFactor details in amendment-14 system.
		/// 
		/// </summary>
		protected internal double tempamendment14PowerFactor;
		/// <summary> Provides the temporay FundamentalCurrent details in amendment-14 system.
		/// 
		/// </summary>
		protected internal double tempamendment14FundamentalCurrent;
		/// <summary> Raised when a configuration property changes</summary>
		[System.ComponentModel.Browsable(true)]
		public event PWRPropertyChangedEventHandler PropertyChange {
			// MethodImplOptions.Synchronized makes the add and remove accessors lock on the
			// instance, so concurrent subscriptions and removals are serialized.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
					
			add {
				propertyChangeHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
					
			remove {
				propertyChangeHandler -= value;
			}
		}
	}
}
