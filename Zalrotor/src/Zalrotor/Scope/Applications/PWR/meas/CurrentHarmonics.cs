/*
 * Computes line-current harmonics, total harmonic distortion and power figures from a voltage and
 * a current waveform, and exposes them as results for the current-harmonics and
 * total-power-quality measurements. setupInit picks a per-standard delegate from the parent
 * measurement, sets that delegate's signal type and builds its sine and cosine tables, then sets
 * up the scope. After that, execute, updateHarmonicResults and horizontal setup are all forwarded
 * to the delegate. The DFT, RMS and THD routines share this object's arrays and samplesInMeas, so
 * calculatePQ must set samplesInMeas before the harmonic routines run. Which config inputs and
 * which result provider are used depends on the active measurement, and export-file settings made
 * here or through remote requests are copied into that provider.
 */
using System;
using beltara.util;
using beltara.api.tds.waveform;
using beltara.dso.meas;
using Zalrotor.Scope.Applications;
using beltara.tds.proxies;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.currentharmonics;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.totalpowerquality;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.wfm;
namespace Zalrotor.Scope.Applications.PWR.meas
{
	
	/// <summary>
	/// Also the base of the IEC, amendment-14 and MIL algorithms: setSelectedAlgo casts them from
	/// the parent and stores them in a field of this type, so each one inherits these routines and
	/// fields.
	/// </summary>
	public class CurrentHarmonics : Zalrotor.Scope.Applications.PWR.meas.PWRAlgorithm, Zalrotor.Scope.Applications.PWR.interfaces.results.CurrentHarmonicsResultsInterface, beltara.util.Programmable
	{
		/// <summary>
		/// Property changes always go to the current-harmonics config inputs, even when Inputs
		/// below returns the total-power-quality copy.
		/// </summary>
		public override Zalrotor.Scope.Applications.PWR.interfaces.PWRPropertySupport ConfigListener
		{
			get
			{
				return Zalrotor.Scope.Applications.PWR.currentharmonics.CurrentHarmonicsConfigInputs.getCurrentHarmonicsConfigInputs();
			}
			
		}
		public virtual Zalrotor.Scope.Applications.PWR.currentharmonics.CurrentHarmonicsConfigInputs CurrentHarmonicsConfigInputs
		{
			get
			{
				return Zalrotor.Scope.Applications.PWR.currentharmonics.CurrentHarmonicsConfigInputs.getCurrentHarmonicsConfigInputs();
			}
			
		}
		/// <summary>
		/// Returns the equipment class of the selected limit table for the IEC or amendment-14
		/// standard. It returns the not-applicable marker when that table's status is modified, or
		/// for any other standard such as MIL.
		/// </summary>
		public virtual System.String CurrentHarmonicsEquipClassType
		{
			get
			{
				if (CurrentHarmonicsStandardType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
				{
					if (Inputs.CurrentHarmonicsSelectedHarmonicTableStructure.LimitTableStatus.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_MODIFIED))
					{
						return UIConstants_Fields.UI_NOT_APPLICABLE;
					}
					else
					{
						return Inputs.CurrentHarmonicsSelectedHarmonicTableStructure.EquipClass;
					}
				}
				else if (CurrentHarmonicsStandardType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
				{
					if (Inputs.CurrentHarmonicsAmendment14SelectedHarmonicTableStructure.LimitTableStatus.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_MODIFIED))
					{
						return UIConstants_Fields.UI_NOT_APPLICABLE;
					}
					else
					{
						return Inputs.CurrentHarmonicsAmendment14SelectedHarmonicTableStructure.EquipClass;
					}
				}
				else
					return UIConstants_Fields.UI_NOT_APPLICABLE;
			}
			
		}
		/// <summary>
		/// The result provider holds the stored name, and reading it also refreshes
		/// csvExportFileName, which the setter treats as the previous name.
		/// </summary>
		public virtual System.String CurrentHarmonicsExportCSVFileName
		{
			get
			{
				
				csvExportFileName = ResultsProvider.FileName;
				return csvExportFileName;
			}
			
			set
			{
				// The checks run in this order: drive or characters, directory creation and a
				// write test, characters of the base name, extension, and finally a 50-character
				// limit on the last path segment. Any failure puts the previous name back.
				beltaraFileValidation = BeltaraCommonFileValidation.getBeltaraCommonFileValidation();
				
				System.String oldCSVFileName = csvExportFileName;
				System.IO.FileInfo file = null;
				if (value.Length >= 3)
				{
					// Takes everything up to one character past the first colon, so "D:\a.csv"
					// gives "D:\". With no colon, IndexOf returns -1, the substring is only the
					// first character, and the drive check below is skipped.
					System.String pathName = value.Substring(0, (System.Int32) (value.IndexOf(":") + 2));
					if (pathName.IndexOf(":") != - 1)
					{
						if (!beltaraFileValidation.withinAvailableDrives(pathName))
						{
							csvExportFileName = oldCSVFileName;
							filePathName = csvExportFileName;
							validFlag = false;
							// These early exits report a change back to the old name but leave
							// ResultsProvider as it was.
							firePropertyChange(PropertyNameConstants.CURRENT_HARMONICS_RESULTS_EXPORT_CSV_FILE_NAME, oldCSVFileName, csvExportFileName);
							return ;
						}
					}
				}
				else
				{
					// A value shorter than three characters cannot hold a drive prefix, so only
					// its characters are checked.
					if (beltaraFileValidation.hasInvalidChar(value))
					{
						csvExportFileName = oldCSVFileName;
						filePathName = csvExportFileName;
						validFlag = false;
						firePropertyChange(PropertyNameConstants.CURRENT_HARMONICS_RESULTS_EXPORT_CSV_FILE_NAME, oldCSVFileName, csvExportFileName);
						return ;
					}
				}
				// The directory must exist before deviceCheck, because the write test creates a
				// probe file inside it.
				beltaraFileValidation.createDirectory(value);
				if (deviceCheck(value))
				{
					// file keeps the value exactly as given, with no extension added.
					file = new System.IO.FileInfo(value);
					if (beltaraFileValidation.hasInvalidChar(beltaraFileValidation.fileWithoutExtension(value)))
					{
						csvExportFileName = oldCSVFileName;
						filePathName = csvExportFileName;
						validFlag = false;
					}
					else
					{
						// An explicit extension must be csv. Any other extension returns here
						// without firing a change or updating ResultsProvider. A name without an
						// extension gets ".csv" appended.
						if (beltaraFileValidation.hasExtension(value))
						{
							if (beltaraFileValidation.isValidExtension(value, "csv"))
							{
								csvExportFileName = value;
								filePathName = csvExportFileName;
								validFlag = true;
							}
							else
							{
								csvExportFileName = oldCSVFileName;
								filePathName = csvExportFileName;
								validFlag = false;
								return ;
							}
						}
						else
						{
							csvExportFileName = beltaraFileValidation.fileWithExtension(value, ".csv");
							filePathName = csvExportFileName;
							validFlag = true;
						}
						// Takes the text after the last backslash, so "D:\logs\run1.csv" gives
						// "run1.csv" (8 characters), and tests it against the 50-character limit.
						System.String fileNameToDisplay = filePathName.Substring(filePathName.LastIndexOf("\\") + 1, (filePathName.Length) - (filePathName.LastIndexOf("\\") + 1));
						if (beltaraFileValidation.isFileNameLengthValid(fileNameToDisplay, 50))
						{
							if (file.ToString().EndsWith(".csv"))
							{
								fileNameToDisplay = file.ToString();
							}
							else
							{
								fileNameToDisplay = file.ToString() + ".csv";
							}
						}
						else
						{
							// If the name is too long, the previous name is restored and an error
							// dialog is shown.
							csvExportFileName = oldCSVFileName;
							filePathName = csvExportFileName;
							validFlag = true;
							SupportClass.OptionPaneSupport.ShowMessageDialog(null, "File path name should not have \nmore than 50 character(s).", "Save !", System.Windows.Forms.MessageBoxIcon.Error);
						}
					}
					// The logger destination changes only after the write test has passed. The
					// name is split into directory and file name, which go to the CH logger fields
					// or the TPQ fields depending on the active measurement; for any other
					// measurement the logger is not touched.
					System.IO.FileInfo logFile = new System.IO.FileInfo(csvExportFileName);
					TPQResultLoggerInterface resultLogger = PWR2App.Application.CHResultLogger;
					if (PWR2App.Application.Measurement.getAlgorithmName().Equals(Constants_Fields.MEAS_CURRENT_HARMONICS))
					{
						resultLogger.Directory = logFile.DirectoryName;
						resultLogger.DestinationName = logFile.Name;
					}
					else if (PWR2App.Application.Measurement.getAlgorithmName().Equals(Constants_Fields.MEAS_TOTAL_POWER_QUALITY))
					{
						resultLogger.TPQDirectory = logFile.DirectoryName;
						resultLogger.TPQDestinationName = logFile.Name;
					}
				}
				else
				{
					csvExportFileName = oldCSVFileName;
					filePathName = csvExportFileName;
					validFlag = false;
				}
				// Every path that reaches this point, whether it succeeded or failed, copies the
				// outcome into the active provider before announcing the change.
				ResultsProvider.ValidFlag = validFlag;
				ResultsProvider.FilePathName = filePathName;
				ResultsProvider.FileName = csvExportFileName;
				this.firePropertyChange(PropertyNameConstants.CURRENT_HARMONICS_RESULTS_EXPORT_CSV_FILE_NAME, oldCSVFileName, csvExportFileName);
			}
			
		}
		/// <summary>
		/// The array getters return the live arrays allocated by initDftCoef, so callers see
		/// in-place updates. After the next initDftCoef call, a fresh array is returned instead.
		/// </summary>
		public virtual double[] CurrentHarmonicsLimitValuesAsArray
		{
			get
			{
				
				return tempLimitArray;
			}
			
		}
		/// <summary>
		/// Formats the frequency last measured by findCycleFrequency with five significant digits
		/// and appends "Hz". Before the first execute the value is still zero.
		/// </summary>
		public virtual System.String CurrentHarmonicsLineFrequency
		{
			get
			{
				beltara.util.NumberToScientificFormatter formatter = new beltara.util.NumberToScientificFormatter(5); // 5 sig digits
				return formatter.stringForValue(measFrequency) + "Hz";
			}
			
		}
		public virtual double[] CurrentHarmonicsMarginValuesAsArray
		{
			get
			{
				
				return marginArray;
			}
			
		}
		public virtual double[] CurrentHarmonicsMeasuredValuesAsArray
		{
			get
			{
				
				return resultsArray;
			}
			
		}
		public virtual System.String[] CurrentHarmonicsPASSFAILStatusArray
		{
			get
			{
				
				return statusArray;
			}
			
		}
		public virtual System.String CurrentHarmonicsStandardType
		{
			get
			{
				return Inputs.CurrentHarmonicsStandard;
			}
			
		}
		/// <summary>
		/// Returns the limit-table status of the selected standard. Any standard other than IEC or
		/// amendment 14 falls back to the IEC table's status.
		/// </summary>
		public virtual System.String CurrentHarmonicsTestType
		{
			get
			{
				if (CurrentHarmonicsStandardType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
				{
					return Inputs.CurrentHarmonicsSelectedHarmonicTableStructure.LimitTableStatus;
				}
				else if (CurrentHarmonicsStandardType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
				{
					return Inputs.CurrentHarmonicsAmendment14SelectedHarmonicTableStructure.LimitTableStatus;
				}
				else
					return Inputs.CurrentHarmonicsSelectedHarmonicTableStructure.LimitTableStatus;
			}
			
		}
		/// <summary>
		/// THD in percent, written by totalHarmonicDistortion.
		/// </summary>
		public virtual double CurrentHarmonicsTotalHarmonicDistortion
		{
			get
			{
				return thd;
			}
			
		}
		/// <summary>
		/// Real power from the last calculateResults, in the product of the two channels' vertical
		/// units.
		/// </summary>
		public virtual double CurrentHarmonicsTruePower
		{
			get
			{
				
				return InputPowerAuto;
			}
			
		}
		public virtual System.String CurrentHarmonicsUnits
		{
			get
			{
				
				unitsType = ResultsProvider.Units;
				return unitsType;
			}
			
			// Always stores the new units in the provider. Only when they differ from the cached
			// field does it recompute the results through the selected delegate and fire a change,
			// so aSelectedAlgo must already be set by setupInit or by reading
			// CurrentHarmonicsSelectedAlgo.
			set
			{
				
				System.String oldUnitsType = unitsType;
				unitsType = value;
				ResultsProvider.Units = unitsType;
				if (!oldUnitsType.Equals(unitsType))
				{
					this.updateHarmonicResults();
					firePropertyChange(PropertyNameConstants.CURRENT_HARMONICS_RESULTS_UNITS, oldUnitsType, unitsType);
				}
			}
			
		}
		public virtual System.String CurrentHarmonicsViewType
		{
			get
			{
				
				viewType = ResultsProvider.ViewType;
				return viewType;
			}
			
			set
			{
				
				// Follows the same store, compare and recompute steps as the units setter, this
				// time for the view type.
				System.String oldViewType = viewType;
				viewType = value;
				ResultsProvider.ViewType = viewType;
				if (!oldViewType.Equals(viewType))
				{
					this.updateHarmonicResults();
					firePropertyChange(PropertyNameConstants.CURRENT_HARMONICS_RESULTS_VIEW, oldViewType, viewType);
				}
			}
			
		}
		public virtual System.String CurrentHarmonicsMarginType
		{
			get
			{
				
				marginType = ResultsProvider.MarginType;
				return marginType;
			}
			
			set
			{
				
				// Follows the same store, compare and recompute steps as the units setter, this
				// time for the margin type.
				System.String oldMarginType = marginType;
				marginType = value;
				ResultsProvider.MarginType = marginType;
				if (!oldMarginType.Equals(marginType))
				{
					this.updateHarmonicResults();
					firePropertyChange(PropertyNameConstants.CURRENT_HARMONICS_RESULTS_MARGIN, oldMarginType, marginType);
				}
			}
			
		}
		
		/// <summary>
		/// The current channel is always the controller's source-two waveform, which preExecute
		/// loads from the configured current source.
		/// </summary>
		public virtual StaticAllocatedShortWaveform CurrentWfm
		{
			get
			{
				return PWR2App.Application.WfmController.SourceTwoWfm;
			}
		}
		
		public virtual double InputPowerAuto
		{
			get
			{
				
				return inputPowerAuto;
			}
			
			set
			{
				
				inputPowerAuto = value;
			}
			
		}
		
		/// <summary>
		/// Returns the current-harmonics inputs when no measurement is active or when the active
		/// one is current harmonics. Any other active measurement gets the total-power-quality
		/// copy, so one algorithm serves both measurements.
		/// </summary>
		public virtual Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface Inputs
		{
			
			get
			{
				if (PWR2App.Application.Measurement == null)
				{
					return Zalrotor.Scope.Applications.PWR.currentharmonics.CurrentHarmonicsConfigInputs.getCurrentHarmonicsConfigInputs();
				}
				else
				{
					if (PWR2App.Application.Measurement.getAlgorithmName().Equals(Constants_Fields.MEAS_CURRENT_HARMONICS))
					{
						return Zalrotor.Scope.Applications.PWR.currentharmonics.CurrentHarmonicsConfigInputs.getCurrentHarmonicsConfigInputs();
					}
					else
					{
						return Zalrotor.Scope.Applications.PWR.totalpowerquality.TotalPowerQualityCurrentHarmonicsConfigInputs.getCurrentHarmonicsConfigInputs();
					}
				}
			}
		}
		/// <summary>
		/// The name stays the current-harmonics constant whichever delegate is selected.
		/// </summary>
		public override System.String Name
		{
			get
			{
				return Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_CURRENT_HARMONICS;
			}
			
		}
		public virtual double PowerFactorAuto
		{
			get
			{
				
				return powerFactorAuto;
			}
			
			set
			{
				
				powerFactorAuto = value;
			}
			
		}
		
		/// <summary>
		/// The number of samples that cover a whole number of fundamental cycles. calculatePQ sets
		/// it, and every DFT, RMS and THD loop here uses it as its bound.
		/// </summary>
		public virtual int SamplesInMeas
		{
			get
			{
				return samplesInMeas;
			}
			
			set
			{
				samplesInMeas = value;
			}
			
		}
		
		/// <summary>
		/// The voltage channel is always the controller's source-one waveform.
		/// </summary>
		protected internal virtual StaticAllocatedShortWaveform VoltageWfm
		{
			
			get
			{
				return PWR2App.Application.WfmController.SourceOneWfm;
			}
		}
		public override bool CommonConfigVoltageSourceReq
		{
			get
			{
				return true;
			}
			
		}
		/// <summary>
		/// Runs freely only with a live source; every other source type returns false.
		/// </summary>
		public override bool FreeRun
		{
			
			get
			{
				if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
				{
					return true;
				}
				return false;
			}
			
		}
		public virtual bool SignalTypeChanged
		{
			
			get
			{
				return signalTypeChanged;
			}
			
			set
			{
				signalTypeChanged = value;
			}
			
		}
		public override bool SingleNoAcq
		{
			get
			{
				return true;
			}
			
		}
		/// <summary>
		/// This and the valid-flag getter read through to the active provider, so the public fields
		/// below only mirror it.
		/// </summary>
		public virtual System.String CurrentHarmonicsCSVFilePath
		{
			get
			{
                filePathName = ResultsProvider.FilePathName;
				return filePathName;
			}
			
		}
		public virtual bool CurrentHarmonicsCSVFileValidFlag
		{
			get
			{
                validFlag = ResultsProvider.ValidFlag;
				return validFlag;
			}
			
		}
		/// <summary>
		/// Selects the delegate again from the current standard on every read, so a change of
		/// standard in Inputs takes effect here.
		/// </summary>
		public virtual PWRAlgorithm CurrentHarmonicsSelectedAlgo
		{
			get
			{
				setSelectedAlgo();
				return aSelectedAlgo;
			}
			
		}
		public virtual double CurrentHarmonicsCurrent
		{
			get
			{
				return rmsA;
			}
			
		}
		public virtual double CurrentHarmonicsVoltage
		{
			get
			{
				return rmsV;
			}
			
		}
		/// <summary>
		/// Uses the same selection rule as Inputs, so results and inputs always come from the same
		/// measurement.
		/// </summary>
		public virtual CurrentHarmonicsResultProvider ResultsProvider
		{
			get
			{
				if (PWR2App.Application.Measurement == null)
				{
					return CurrentHarmonicsResultProvider.CurrentHarmonicsResultsProvider;
				}
				else
				{
					if (PWR2App.Application.Measurement.getAlgorithmName().Equals(Constants_Fields.MEAS_CURRENT_HARMONICS))
					{
						return CurrentHarmonicsResultProvider.CurrentHarmonicsResultsProvider;
					}
					else
					{
						return TotalPowerQualityCurrentHarmonicsResultProvider.TotalPowerQualityCurrentHarmonicsResultsProvider;
					}
				}
			}
		}
		public virtual bool CurrentHarmonicsAmendment14FilterEnabled
		{
			get
			{
				return Inputs.CurrentHarmonicsAmendment14FilterEnabled;
			}
			
		}
		public virtual double[] CurrentHarmonicsPercFundamentalArray
		{
			get
			{
				
				return percFundamentalArray;
			}
			
		}
		public virtual double CurrentHarmonicsVTotalHarmonicDistortion
		{
			get
			{
				
				return vthd;
			}
			
		}
		public override bool PlotAvailable
		{
			get
			{
				return true;
			}
			
		}
		
		/// <summary>
		/// Equal to 1/ln(10), about 0.4343, so ln(x) multiplied by it gives log10(x);
		/// calculateHarmonics uses it for decibels.
		/// </summary>
		protected internal double LN_2_LOG = 1 / System.Math.Log(10);
		private int samplesInMeas = 0;
		
		/// <summary>
		/// cosCoef and sinCoef are lookup tables of length dftN built by initDftCoef. measReal and
		/// measImag hold each harmonic's averaged DFT parts, with harmonic k stored at index k-1.
		/// </summary>
		protected internal double[] cosCoef = null;
		protected internal double[] sinCoef = null;
		protected internal double[] measReal = null;
		protected internal double[] measImag = null;
		protected internal double[] harmonicArrayAmp = null;
		protected internal double[] harmonicArraydB = null;
		protected internal double[] marginArraydB = null;
		protected internal double[] marginArrayAmps = null;
		protected internal double[] limitArrayAmps = null;
		protected internal double[] limitArraydB = null;
		protected internal double[] percFundamentalArrayAmps = null;
		protected internal double[] percFundamentalArraydB = null;
		/// <summary>
		/// Set by setSignalType when the numeric type changes; setDftCoef rebuilds the tables only
		/// while this flag is true.
		/// </summary>
		protected internal bool signalTypeChanged = false;
		/// <summary>
		/// Numeric form of the signal type. It is 0 when setSignalType received a string it does
		/// not recognize.
		/// </summary>
		protected internal int signalTypeAsInt = SIGNAL_TYPE_50;
		
		protected internal System.String END_OF_RECORD = System.Environment.NewLine;
		public System.String filePathName = DefaultValues_Fields.DEFAULT_CH_FINAL_LOG_PATH;
		public bool validFlag = false;
		/// <summary>
		/// The scope settings captured by scopeHorizSetup on a first run and written back by
		/// scopeHorizReset.
		/// </summary>
		protected internal double oldHorizScale = 0;
		protected internal int oldRecordLength = 0;
		/// <summary>
		/// Set true by setupInit and by finalize. It becomes false once horizontal setup or
		/// resultsReady has run, and only then does finalize restore the scope.
		/// </summary>
		protected internal bool isFirstRun = true;
		protected internal bool isFirstFreeRun = true;
		
		private double rmsV = 0;
		private double rmsA = 0;
		
		/// <summary>
		/// Codes stored in signalTypeAsInt. calculatePQ maps each one to a fundamental frequency
		/// and a measPeriod, but initDftCoef builds tables only for the plain 50 and 60 codes.
		/// </summary>
		protected internal const int SIGNAL_TYPE_50 = 1;
		protected internal const int SIGNAL_TYPE_60 = 2;
		protected internal const int SIGNAL_TYPE_MIL_400 = 3;
		protected internal const int SIGNAL_TYPE_MIL_60 = 4;
		protected internal const int SIGNAL_TYPE_IEC_A14_50 = 5;
		protected internal const int SIGNAL_TYPE_IEC_A14_60 = 6;
		private double trueP = 0.0;
		private double apparP = 0.0;
		private double factP = 0.0;
		
		/// <summary>
		/// Length of the sine and cosine tables; the DFT phase index wraps modulo this value.
		/// </summary>
		protected internal int dftN;
		protected internal Zalrotor.Scope.Applications.PWR.util.BeltaraCommonFileValidation beltaraFileValidation;
		private double inputPowerAuto = 0;
		private double powerFactorAuto = 0;
		protected internal double rmsVoltage = 0;
		protected internal double rmsCurrent = 0;
		protected internal double apparentPower = 0;
		protected internal CurrentHarmonicsIECA14Algorithm aCHIECA14Algo;
		protected internal CurrentHarmonicsIECAlgorithm aCHIECAlgo;
		protected internal CurrentHarmonicsMILAlgorithm aCHMILAlgo;
		
		protected internal CurrentHarmonicsConfigInterface anInterface = null;
		
		/// <summary>
		/// The delegate that receives execute, horizontal setup and result updates. It stays null
		/// until setSelectedAlgo has matched a standard.
		/// </summary>
		protected internal CurrentHarmonics aSelectedAlgo;
		
		private System.String unitsType = CurrentHarmonicsResultsInterface_Fields.UNITS_dBuA;

		private System.String viewType = CurrentHarmonicsResultsInterface_Fields.VIEW_TABLE;
		
		private System.String marginType = CurrentHarmonicsResultsInterface_Fields.MARGIN_DIFFERENCE;
		
		protected internal System.String csvExportFileName = DefaultValues_Fields.DEFAULT_CH_FINAL_LOG_PATH;
		
		protected internal beltara.tds.proxies.HorizontalSystemProxy ch_horizProxy;
		protected internal beltara.tds.proxies.MeasurementSystemProxy aMeasProxy;
		protected internal beltara.tds.proxies.AcquisitionSystemProxy acqProxy;

		/// <summary>
		/// Arrays returned by the result getters. initDftCoef allocates them at TABLE_SIZE and
		/// fills statusArray with the not-applicable marker.
		/// </summary>
		protected internal double[] marginArray = null;
		protected internal double[] resultsArray = null;
		protected internal System.String[] statusArray = null;
		protected internal double[] tempLimitArray = null;
		protected internal double[] percFundamentalArray = null;
		
		/// <summary>
		/// THD values in percent for the current channel and the voltage channel.
		/// </summary>
		protected internal double thd = 0;
		protected internal double vthd = 0;
		protected internal System.String lineFrequency = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_SIGNAL_TYPE;
		protected internal System.String equipClassType = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_EQUIP_CLASS;
		protected internal System.String signalType = DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_SIGNAL_TYPE;
		protected internal System.String testType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_STANDARD;
		protected internal double measFrequency = 0;
		
		/// <summary>
		/// Registers with the remote-variable dispatcher only when the "beltaraProgrammable"
		/// property is present. It then calls initialize, which reads Inputs, so the config inputs
		/// must be reachable at construction.
		/// </summary>
		public CurrentHarmonics(AbstractMeasurement aParent) : base(aParent)
		{
			if(null != SupportClass.GetProperties().Get("beltaraProgrammable")){
				beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
			}
			initialize();
		}
		
		/// <summary>
		/// Converts each raw sample to physical units and correlates the result with the tables for
		/// harmonics 1 to tableSize. For harmonic k the table index advances k steps per sample and
		/// wraps at dftN. With the 50 Hz table (1000 entries holding one cosine cycle), harmonic k
		/// therefore completes k cycles every 1000 samples. samplesInMeas and the tables must be
		/// set for the current signal type first.
		/// </summary>
		protected internal virtual void  calculateHarmonics(StaticAllocatedShortWaveform leAmpsWfm, double tableSize)
		{
			int sample, index, dftIndex;
			
			double realVal;
			double imagVal, leVScale, leVOffset;
			double mag_sq;
			double totalCurrent = 0.0;
			double[] voltCurrent = new double[samplesInMeas];
			double logVal, denominatorVal;
			
			double magFactor = 0.0;
			
			leVScale = leAmpsWfm.VerticalScale;
			leVOffset = leAmpsWfm.VerticalOffset;
			
			totalCurrent = 0;
			
			for (index = 0; index < samplesInMeas; index++)
			{
				// Each sample is scaled first and then has the offset subtracted in physical
				// units, whereas calculateResults converts the offset to counts.
				voltCurrent[index] = leAmpsWfm.data[index] * leVScale - leVOffset;
				totalCurrent = totalCurrent + voltCurrent[index];
			}
			
			/* loop computed over a given number of harmonics */
			for (index = 1; index <= tableSize ; index++)
			{
				imagVal = 0.0;
				realVal = 0.0;
				
				dftIndex = 0;
				for (sample = 0; sample < samplesInMeas; sample++)
				{
					realVal += cosCoef[dftIndex] * voltCurrent[sample];
					imagVal += - sinCoef[dftIndex] * voltCurrent[sample];
					dftIndex += index;
					if (dftN <= dftIndex)
						dftIndex -= dftN;
				}
				
				// An optional probe-correction table supplies a gain per harmonic, read at index
				// k-1; without it the gain is 1.
				if (Inputs.CurrentHarmonicsIProbeTableEnabled)
					magFactor = Inputs.CurrentHarmonicsUpdatedIProbeTableAsDoubleArray[index - 1];
				else
					magFactor = 1.0;
				
				// Dividing by the sample count leaves half the peak: a 1 A peak cosine at harmonic
				// k over whole cycles gives a real part of 0.5.
				measReal[index - 1] = magFactor * realVal / samplesInMeas;
				measImag[index - 1] = magFactor * imagVal / samplesInMeas;
				
				mag_sq = measReal[index - 1] * measReal[index - 1] + measImag[index - 1] * measImag[index - 1];
				denominatorVal = 2.0 * mag_sq;
				
				// sqrt(2 * mag_sq) is the RMS of the harmonic: a real part of 0.5 gives sqrt(0.5)
				// = 0.7071 A, which is the RMS of a 1 A peak sine.
				logVal = System.Math.Sqrt(denominatorVal);
				
				// 10*log10(2*mag_sq)+120 equals 20*log10(RMS in amps)+120, i.e. decibels relative
				// to 1 µA. For example, 0.7071 A gives about 116.99, and anything below 1 µA is
				// clamped to 0.
				harmonicArraydB[index - 1] = System.Math.Max(0.0, (System.Math.Log(denominatorVal) * LN_2_LOG * 10 + 120));
				harmonicArrayAmp[index - 1] = logVal;
			}	/* for loop */
		}
		
		/// <summary>
		/// Runs the same DFT on the raw sample counts: no scale, offset or probe gain is applied,
		/// and no dB array is written, so harmonicArrayAmp ends up in counts. It writes the same
		/// measReal, measImag and harmonicArrayAmp arrays as calculateHarmonics, so it overwrites
		/// the current harmonics.
		/// </summary>
		protected internal virtual void  calculateVoltageHarmonics(StaticAllocatedShortWaveform leAmpsWfm, double tableSize)
		{
			int sample, index, dftIndex;
			
			double realVal;
			double imagVal, leVScale, leVOffset;
			double mag_sq;
			double totalCurrent = 0.0;
			short[] voltCurrent;
			double logVal, denominatorVal;
			
			voltCurrent = leAmpsWfm.getData();
			
			leVScale = leAmpsWfm.VerticalScale;
			leVOffset = leAmpsWfm.VerticalOffset;
			
			totalCurrent = 0;
			
			for (index = 0; index < samplesInMeas; index++)
			{
				totalCurrent = totalCurrent + voltCurrent[index] * leVScale - leVOffset;
			}
			
			/* loop computed over a given number of harmonics */
			for (index = 1; index <= tableSize ; index++)
			{
				imagVal = 0.0;
				realVal = 0.0;
				
				dftIndex = 0;
				for (sample = 0; sample < samplesInMeas; sample++)
				{
					realVal += cosCoef[dftIndex] * voltCurrent[sample];
					imagVal += - sinCoef[dftIndex] * voltCurrent[sample];
					dftIndex += index;
					if (dftN <= dftIndex)
						dftIndex -= dftN;
				}
				
				measReal[index - 1] = realVal / samplesInMeas;
				measImag[index - 1] = imagVal / samplesInMeas;
				
				mag_sq = measReal[index - 1] * measReal[index - 1] + measImag[index - 1] * measImag[index - 1];
				denominatorVal = 2.0 * mag_sq;
				
				logVal = System.Math.Sqrt(denominatorVal);
				
				harmonicArrayAmp[index - 1] = logVal;
			}	/* for loop */
		}
		
		/// <summary>
		/// Validates the record, sets samplesInMeas to a whole number of cycles, and then computes
		/// RMS and power. Any failed check throws a PWRException.
		/// </summary>
		public virtual void  calculatePQ()
		{
			int actSamples;
			double hScale, period, frequency, cycles;
			
			StaticAllocatedShortWaveform leVltsWfm = VoltageWfm;
			StaticAllocatedShortWaveform leAmpsWfm = CurrentWfm;
			actSamples = leVltsWfm.Length;
			hScale = leVltsWfm.HorizontalScale;
			
			// Both channels are processed sample by sample together, so they must share the
			// horizontal scale and the record length.
			if (leAmpsWfm.HorizontalScale != leVltsWfm.HorizontalScale)
			{
				throw new PWRException("E201");
			}
			if (leAmpsWfm.Length != leVltsWfm.Length)
			{
				throw new PWRException("E202");
			}
			
			double measPeriod = 160.0;
			
			// An unrecognized signal type (code 0) falls through to the default case and throws.
			switch (getSignalType())
			{
				
				case SIGNAL_TYPE_60: 
				case SIGNAL_TYPE_IEC_A14_60: 
					frequency = 60.0;
					measPeriod = 160.0;
					break;
				
				case SIGNAL_TYPE_50: 
				case SIGNAL_TYPE_IEC_A14_50: 
					frequency = 50.0;
					measPeriod = 160.0;
					break;
				
				case SIGNAL_TYPE_MIL_400: 
					frequency = 400.0;
					measPeriod = 125.0;
					break;
				
				case SIGNAL_TYPE_MIL_60: 
					frequency = 60.0;
					measPeriod = 125.0;
					break;
				
				default: 
					throw new PWRException("E204");
				
			}
			// The period is the largest allowed time per sample. For example, 50 Hz with a
			// measPeriod of 160 gives 125 µs, and 400 Hz with 125 gives 20 µs; a coarser
			// horizontal scale throws.
			period = 1.0 / (measPeriod * frequency);
			if (hScale > period)
			{
				throw new PWRException("E203");
			}
			
			// Counts the fundamental cycles in the record, treating hScale as seconds per sample;
			// fewer than one cycle throws.
			cycles = frequency * actSamples * hScale;
			if (cycles < 1.0)
			{
				throw new PWRException("E204");
			}
			// Trims the record to whole cycles. At 50 Hz, 10000 samples at 100 µs make exactly 50
			// cycles and all 10000 samples are kept. If the record held 50.5 cycles, round(50/50.5
			// × 10000) = 9901 samples would be kept.
			samplesInMeas = (int) System.Math.Round(System.Math.Floor(cycles) / cycles * actSamples);
			
			calculateResults(leVltsWfm, leAmpsWfm);
		}
		
		/// <summary>
		/// Works in raw counts and applies the vertical scales only at the end. RMS is scale ×
		/// sqrt(mean of squared counts), true power is the mean product times both scales, and
		/// power factor is true power divided by (rmsV × rmsA). A flat channel therefore yields a
		/// power factor of NaN.
		/// </summary>
		public virtual void  calculateResults(StaticAllocatedShortWaveform leVltsWfm, StaticAllocatedShortWaveform leAmpsWfm)
		{
			
			int voltMeasure;
			int ampMeasure;
			long sumVoltSquare;
			long sumCurrSquare;
			long sumProduct;
			short voltOffset;
			short ampOffset;
			int sample;
			
			double leVVScale = leVltsWfm.VerticalScale;
			double leAVScale = leAmpsWfm.VerticalScale;
			// Converts the offset to counts and rounds it; for example, 0.5 V at 0.1 V per count
			// gives 5.
			voltOffset = (short) System.Math.Round(leVltsWfm.VerticalOffset / leVVScale);
			ampOffset = (short) System.Math.Round(leAmpsWfm.VerticalOffset / leAVScale);
			
			sumVoltSquare = 0;
			sumCurrSquare = 0;
			sumProduct = 0;
			
			for (sample = 0; sample < samplesInMeas; sample++)
			{
				voltMeasure = leVltsWfm.data[sample] - voltOffset;
				ampMeasure = leAmpsWfm.data[sample] - ampOffset;
				
				sumVoltSquare = sumVoltSquare + voltMeasure * voltMeasure;
				sumCurrSquare = sumCurrSquare + ampMeasure * ampMeasure;
				sumProduct = sumProduct + voltMeasure * ampMeasure;
			}
			
			// Compute results
			rmsV = leVVScale * System.Math.Sqrt((double) sumVoltSquare / (double) samplesInMeas);
			rmsA = leAVScale * System.Math.Sqrt((double) sumCurrSquare / (double) samplesInMeas);
			
			trueP = (double) sumProduct / (double) samplesInMeas;
			trueP *= leVVScale * leAVScale;
			
			apparP = rmsV * rmsA;
			factP = trueP / apparP;
			
			InputPowerAuto = trueP;
			PowerFactorAuto = factP;
		}
		
		/// <summary>
		/// Supplies the content of the probe file written by deviceCheck; here it is empty.
		/// </summary>
		protected internal virtual System.String check()
		{
			return "";
		}
		
		/// <summary>
		/// TimeSpan ticks are 100 ns, so 10000 ticks per unit make delayTime a number of
		/// milliseconds; delay(1000) is one second. Exceptions are printed, not rethrown.
		/// </summary>
		protected internal virtual void  delay(int delayTime)
		{
			try
			{
				System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 10000 * delayTime));
			}
			catch (System.Exception e)
			{
                SupportClass.WriteStackTrace(e, Console.Error);
            }
		}
		
		/// <summary>
		/// Tests whether the target directory accepts writes. It writes check() into a file named
		/// "check.ini" in that directory, closes it and deletes it, and returns true only if the
		/// write and flush succeeded.
		/// </summary>
		protected internal virtual bool deviceCheck(System.String filePathName)
		{
			
			System.IO.BinaryWriter testFile = null;
			System.String strBuffer = "";
			System.IO.FileInfo logFile = new System.IO.FileInfo(filePathName);
			
			System.IO.FileInfo f1 = new System.IO.FileInfo("check.ini");
			bool valid = false;
			try
			{
				testFile = new System.IO.BinaryWriter((System.IO.Stream) SupportClass.GetFileStream(logFile.DirectoryName + System.IO.Path.DirectorySeparatorChar.ToString() + f1.ToString().Trim(), true));
				
				strBuffer = this.check();
				testFile.Write(strBuffer);
				testFile.Flush();
				valid = true;
				testFile.Close();

                System.IO.FileInfo f = new System.IO.FileInfo(logFile.DirectoryName + System.IO.Path.DirectorySeparatorChar.ToString() + f1.Name);
                if (System.IO.File.Exists(f.FullName))
                {
                    System.IO.File.Delete(f.FullName);
                }
                else if (System.IO.Directory.Exists(f.FullName))
                {
                    System.IO.Directory.Delete(f.FullName);
                }
                
            }
			catch (System.IO.FileNotFoundException)
			{
				try
				{
					testFile.Close();
					System.IO.FileInfo f = new System.IO.FileInfo(logFile.DirectoryName + System.IO.Path.DirectorySeparatorChar.ToString() + f1.Name);
					if (System.IO.File.Exists(f.FullName))
					{
						System.IO.File.Delete(f.FullName);
					}
					else if (System.IO.Directory.Exists(f.FullName))
					{
						System.IO.Directory.Delete(f.FullName);
					}
				}
				catch (System.Exception)
				{
				}
				
				if (!PWR2App.Application.InStressMode)
				{
					SupportClass.OptionPaneSupport.ShowMessageDialog(null, "The device is not ready.", "Save", System.Windows.Forms.MessageBoxIcon.Error);
				}
				
				valid = false;
			}
			catch (System.Exception)
			{
				try
				{
					testFile.Close();
					System.IO.FileInfo f = new System.IO.FileInfo(logFile.DirectoryName + System.IO.Path.DirectorySeparatorChar.ToString() + f1.Name);
					if (System.IO.File.Exists(f.FullName))
					{
						System.IO.File.Delete(f.FullName);
					}
					else if (System.IO.Directory.Exists(f.FullName))
					{
						System.IO.Directory.Delete(f.FullName);
					}
				}
				catch (System.Exception)
				{
				}
				
				SupportClass.OptionPaneSupport.ShowMessageDialog(null, "There is not enough space on the disk.", "Save", System.Windows.Forms.MessageBoxIcon.Error);
				
				valid = false;
			}
			
			return valid;
		}
		
		/// <summary>
		/// aSelectedAlgo must have been chosen by setupInit. After the delegate runs, the method
		/// clears the delegate's first-free-run flag and measures the line frequency.
		/// </summary>
		public override void  execute()
		{
			aSelectedAlgo.execute();
			aSelectedAlgo.isFirstFreeRun = false;
			aSelectedAlgo.findCycleFrequency();
		}
		
		/// <summary>
		/// Restores the captured horizontal settings only when a run has cleared isFirstRun, then
		/// re-arms the flag for the next setup.
		/// </summary>
		public override void  finalize()
		{
			if (!isFirstRun)
			{
				scopeHorizReset();
			}
			isFirstRun = true;
		}
		
		public virtual int getSignalType()
		{
			return signalTypeAsInt;
		}
		
		/// <summary>
		/// Reallocates every per-harmonic array on each call, which discards earlier results. The
		/// 60 Hz table has 2500 entries with a step of 6π/2500, so it holds three cycles, one every
		/// 833⅓ entries; the 50 Hz table holds one cycle in 1000 entries. For other signal types
		/// the method returns after allocation and leaves sinCoef and cosCoef as they were.
		/// </summary>
		public virtual void  initDftCoef()
		{
			
			harmonicArraydB = new double[Constants_Fields.TABLE_SIZE];
			harmonicArrayAmp = new double[Constants_Fields.TABLE_SIZE];
			marginArraydB = new double[Constants_Fields.TABLE_SIZE];
			marginArrayAmps = new double[Constants_Fields.TABLE_SIZE];
			limitArrayAmps = new double[Constants_Fields.TABLE_SIZE];
			limitArraydB = new double[Constants_Fields.TABLE_SIZE];
			percFundamentalArrayAmps = new double[Constants_Fields.TABLE_SIZE];
			percFundamentalArraydB = new double[Constants_Fields.TABLE_SIZE];
			tempLimitArray = new double[Constants_Fields.TABLE_SIZE];
			resultsArray = new double[Constants_Fields.TABLE_SIZE];
			statusArray = new System.String[Constants_Fields.TABLE_SIZE];
			marginArray = new double[Constants_Fields.TABLE_SIZE];
			percFundamentalArray = new double[Constants_Fields.TABLE_SIZE];
			
			measReal = new double[Constants_Fields.TABLE_SIZE];
			measImag = new double[Constants_Fields.TABLE_SIZE];
			
			double freq;
			for (int index = 0; index < Constants_Fields.TABLE_SIZE; index++)
			{
				// The DFT outputs start at 1e-9 rather than zero.
				measReal[index] = 0.000000001;
				measImag[index] = 0.000000001;
				
				statusArray[index] = UIConstants_Fields.UI_NOT_APPLICABLE;
			}
			
			// Init cosine and sine table
			switch (getSignalType())
			{
				case SIGNAL_TYPE_60: 
					dftN = 2500;
					freq = 6.0 * System.Math.PI / dftN;
					break;
				
				case SIGNAL_TYPE_50: 
					dftN = 1000;
					freq = 2.0 * System.Math.PI / dftN;
					break;
				
				default: 
					return ;
				
			}
			
			sinCoef = new double[dftN];
			cosCoef = new double[dftN];
			
			for (int indexVar = 0; indexVar < dftN; indexVar++)
			{
				sinCoef[indexVar] = (System.Math.Sin((int) (indexVar) * freq));
				cosCoef[indexVar] = (System.Math.Cos((int) (indexVar) * freq));
			}
		}
		
		/// <summary>
		/// Fetches the scope proxies and the file validator, then builds tables from
		/// CurrentHarmonicsSignalType whatever the standard is, whereas setupInit picks the
		/// standard-specific signal type.
		/// </summary>
		public virtual void  initialize()
		{
			aMeasProxy = beltara.tds.proxies.MeasurementSystemProxy.GetMeasurementSystemProxy();
			acqProxy = beltara.tds.proxies.AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			ch_horizProxy = beltara.tds.proxies.HorizontalSystemProxy.GetHorizontalSystemProxy();
			
			beltaraFileValidation = BeltaraCommonFileValidation.getBeltaraCommonFileValidation();
			
			System.String signalTypeStr = Inputs.CurrentHarmonicsSignalType;
			setSignalType(signalTypeStr);
			initDftCoef();
		}
		
		/// <summary>
		/// Loads the configured voltage source into source one and the current source into source
		/// two, both from the same waveform span. A controller ErrorException is rethrown as a
		/// PWRException.
		/// </summary>
		public override void  preExecute(System.Object currentItem)
		{
			PWR2App app = PWR2App.Application;
			WfmController wm = app.WfmController;
			
			CommonInputsConfigInterface dataController;
			
			dataController = (CommonInputsConfigInterface) app.DataController.CommonInputsConfigInterface;
			
			
			System.String sourceType = (System.String) dataController.CommonConfigSourceType;
			
			try
			{
				wm.SourceOne = (System.String) dataController.CommonConfigVoltageSource;
				wm.processSourceOneWaveform((WaveformSpan) currentItem);
				
				wm.SourceTwo = (System.String) dataController.CommonConfigCurrentSource;
				wm.processSourceTwoWaveform((WaveformSpan) currentItem);
			}
			catch (Zalrotor.Scope.Applications.PWR.util.ErrorException)
			{
				throw new PWRException("E102");
			}
		}
		
		public override void  pwrExecute()
		{
		}
		
		/// <summary>
		/// Clearing isFirstRun here means the next finalize restores the scope's horizontal
		/// settings.
		/// </summary>
		public override void  resultsReady()
		{
			isFirstRun = false;
            PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_HARMONICS_RESULTS);
            OnPropertyChange(anEvt);
		}
		
		/// <summary>
		/// Acts only on a live source, writing back the record length and scale captured by
		/// scopeHorizSetup; if nothing was captured, those values are still zero.
		/// </summary>
		public virtual void  scopeHorizReset()
		{
			if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
			{
				ch_horizProxy =  beltara.tds.proxies.HorizontalSystemProxy.GetHorizontalSystemProxy();
				ch_horizProxy.RecordLength = oldRecordLength;
				ch_horizProxy.MainScale = oldHorizScale;
			}
		}
		
		/// <summary>
		/// On a first live run it reads the current scale and record length, pausing one second
		/// after each read, so that finalize can restore them. Sources that are not live go
		/// straight to the delegate.
		/// </summary>
		public virtual void  scopeHorizSetup()
		{
			if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
			{
                ch_horizProxy = beltara.tds.proxies.HorizontalSystemProxy.GetHorizontalSystemProxy();
				
				if (isFirstRun)
				{
					oldHorizScale = ch_horizProxy.MainScale;
					delay(1000);
					
					oldRecordLength = ch_horizProxy.RecordLength;
					delay(1000);
				}
				isFirstRun = false;
			}
			
			aSelectedAlgo.scopeHorizSetup();
		}
		
		/// <summary>
		/// Reads the signal type again from Inputs and rebuilds the tables only when
		/// SignalTypeChanged is set.
		/// </summary>
		public virtual void  setDftCoef()
		{
			System.String signalTypeStr = Inputs.CurrentHarmonicsSignalType;
			setSignalType(signalTypeStr);
			if (SignalTypeChanged)
			{
				initDftCoef();
			}
		}
		
		/// <summary>
		/// Maps the signal-type string to its numeric code. An unrecognized string prints a message
		/// and stores 0. SignalTypeChanged is raised only when the code differs from the previous
		/// one, and nothing here clears it.
		/// </summary>
		public virtual void  setSignalType(System.String newSignalType)
		{
			
			signalType = newSignalType;
			int oldSignal = signalTypeAsInt;
			
			int signalTypeValue = 0;

            if (signalType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_50HZ_FREQUENCY))
            {
                signalTypeValue = SIGNAL_TYPE_50;
            }
            else if (signalType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_60HZ_FREQUENCY))
            {
                signalTypeValue = SIGNAL_TYPE_60;
            }
            else if (signalType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_60HZ_FREQUENCY))
            {
                signalTypeValue = SIGNAL_TYPE_MIL_60;
            }
            else if (signalType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_400HZ_FREQUENCY))
                signalTypeValue = SIGNAL_TYPE_MIL_400;
            else if (signalType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_AMD14_50HZ_FREQUENCY))
                signalTypeValue = SIGNAL_TYPE_IEC_A14_50;
            else if (signalType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_AMD14_60HZ_FREQUENCY))
                signalTypeValue = SIGNAL_TYPE_IEC_A14_60;
            else
                System.Console.Out.WriteLine("Should not be here");

			signalTypeAsInt = signalTypeValue;
			if (oldSignal != signalTypeValue)
			{
				SignalTypeChanged = true;
			}
		}
		
		public override void  setupInit()
		{
			isFirstRun = true;
			
			base.setupInit();    // do not remove!!!
			
			WaveformChunkingModuleInterface chunkModule = PWR2App.Application.WfmChunkModule;
			CommonConfiguration commonConfig = PWR2App.Application.CommonConfigController;
			
			// The delegate is chosen before it is configured, because the signal type and tables
			// below are set on the delegate rather than on this object.
			setSelectedAlgo();
			commonConfig.scopeGatingOff();
			commonConfig.setSourceCommonConfigReq(true);
			
			System.String selectedSignalType = "";
			// Picks the signal-type string from the input that matches the standard. An unknown
			// standard leaves the string empty, which setSignalType turns into code 0.
			System.String standardString = Inputs.CurrentHarmonicsStandard;
			if (standardString == CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC)
			{
				selectedSignalType = Inputs.CurrentHarmonicsSignalType;
			}
			else if (standardString == CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14)
			{
				selectedSignalType = Inputs.CurrentHarmonicsAmendment14SignalType;
			}
			else if (standardString == CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL)
			{
				selectedSignalType = Inputs.CurrentHarmonicsMILSignalType;
			}
			aSelectedAlgo.setSignalType(selectedSignalType);
			aSelectedAlgo.initDftCoef();
			
			// The common scope setup runs after the delegate's tables are ready, and horizontal
			// capture follows so that the pre-run settings are saved before chunking runs on the
			// current source.
			commonConfig.performSetup();
			scopeHorizSetup();
			
			chunkModule.ChunkingRequired = false;
			chunkModule.setImportRequired(true);
			chunkModule.CursorGatingRequired = false;
			chunkModule.performChunkingOperation(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource);
			aSelectedAlgo.isFirstFreeRun = true;
		}
		/// <summary>
		/// Uses harmonicArrayAmp, so calculateHarmonics must have filled the first tableSize
		/// entries. THD = sqrt(sum of squares of harmonics 2..tableSize) / fundamental × 100. For
		/// example, a 1.0 fundamental with 0.3 and 0.4 harmonics gives sqrt(0.25) = 0.5, i.e. 50%.
		/// A zero fundamental gives an infinite or NaN result.
		/// </summary>
		public virtual void  totalHarmonicDistortion(int tableSize)
		{
			
			double harmonicsSquareSum = 0.0;
			double currentAmpSq = 0.0, currentRMS = 0.0;
			
			int ampMeasure;
			long sumCurrSquare = 0;
			int ampOffset;
			
			StaticAllocatedShortWaveform leVltsWfm = PWR2App.Application.WfmController.SourceTwoWfm;
			double leAVScale = leVltsWfm.VerticalScale;

			double ampOffset1 = leVltsWfm.VerticalOffset;
			ampOffset = (int) System.Math.Round(ampOffset1 / leAVScale);
			
			for (int sample = 0; sample < samplesInMeas; sample++)
			{
				ampMeasure = leVltsWfm.data[sample] - ampOffset;
				
				sumCurrSquare += (ampMeasure * ampMeasure);
			}
			currentRMS = leAVScale * System.Math.Sqrt((double) sumCurrSquare / (double) samplesInMeas);
			
			for (int index = 2; index <= tableSize; index++)
			{
				currentAmpSq = harmonicArrayAmp[index - 1] * harmonicArrayAmp[index - 1];
				harmonicsSquareSum += currentAmpSq;
			}
			
			thd = System.Math.Sqrt(harmonicsSquareSum) / harmonicArrayAmp[0];
			thd = thd * 100;
			
		}
		
		/// <summary>
		/// Uses the same formula as totalHarmonicDistortion, applied to whatever harmonicArrayAmp
		/// currently holds, normally the output of calculateVoltageHarmonics. Because both
		/// quantities are ratios of the same units, raw counts give the same percentage. The result
		/// is stored in vthd and also returned.
		/// </summary>
		public virtual double voltageTotalHarmonicDistortion(StaticAllocatedShortWaveform aWfm, int tableSize)
		{
			
			double harmonicsSquareSum = 0.0;
			
			double currentAmpSq = 0.0;
			
			int ampMeasure;
			
			long sumCurrSquare = 0;
			int ampOffset;
			
			StaticAllocatedShortWaveform voltWfm = aWfm;

			double leAVScale = voltWfm.VerticalScale;
			ampOffset = (int) System.Math.Round(voltWfm.VerticalOffset / leAVScale);
			for (int sample = 0; sample < samplesInMeas; sample++)
			{
				ampMeasure = voltWfm.data[sample] - ampOffset;
				
				sumCurrSquare += (ampMeasure * ampMeasure);
			}
			
			for (int index = 2; index <= tableSize; index++)
			{
				currentAmpSq = harmonicArrayAmp[index - 1] * harmonicArrayAmp[index - 1];
				
				harmonicsSquareSum += currentAmpSq;
			}
			
			vthd = System.Math.Sqrt(harmonicsSquareSum) / harmonicArrayAmp[0];
			vthd = vthd * 100;
			
			
			return vthd;
		}
		
		/// <summary>
		/// Starts the common acquisition. For a live source it stops acquisition, sets a
		/// single-sequence stop condition, waits one second, starts again and waits until the scope
		/// is no longer busy; a failure while waiting becomes a PWRException.
		/// </summary>
		public override void  triggerSetup()
		{
			
			System.String sourceType = (System.String) PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
			
			PWR2App.Application.CommonControl.commonAcquisition();

			if (sourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
			{
				acqProxy.AcquisitionState = "STOP";
				
				acqProxy.StopCondition = "SEQUENCE";
				
				delay(1000);
				acqProxy.AcquisitionState = "RUN";
				
				try
				{
					PWR2App.Application.CommonControl.waitOnbusy();
				}
				catch (System.Exception)
				{
					throw new PWRException("E110");
				}
			}
			  
           // For any source other than a reference, the single-acquisition check runs once, and
           // the sequencer is then told that the box has been shown.
           if(!(sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF)))
            {
				if (! PWR2App.Application.PWRAlgorithm.isBoxShown())
				{
					PWR2App.Application.CommonControl.singleAcquisitionCheck();
					PWR2App.Application.MMToSequencerMessageInterface.setBoxShown(true);
				}
            }
		}
		
		/// <summary>
		/// Results are recomputed by the selected delegate, so aSelectedAlgo must be set.
		/// </summary>
		public virtual void  updateHarmonicResults()
		{
			aSelectedAlgo.updateHarmonicResults();
		}
		
		/// <summary>
		/// Fetches the delegate for the current standard from the parent measurement. An unknown
		/// standard prints a message and leaves aSelectedAlgo as it was.
		/// </summary>
		public virtual void  setSelectedAlgo()
		{
			System.String standardString = Inputs.CurrentHarmonicsStandard;
			if (standardString.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
			{
				aCHIECAlgo = (CurrentHarmonicsIECAlgorithm) ((PWRMeasurement) Parent).getAlgorithm(Constants_Fields.MEAS_CURRENT_HARMONICS_IEC);
				aSelectedAlgo = aCHIECAlgo;
			}
			else if (standardString.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
			{
				
				aCHIECA14Algo = (CurrentHarmonicsIECA14Algorithm) ((PWRMeasurement) Parent).getAlgorithm(Constants_Fields.MEAS_CURRENT_HARMONICS_IECA14);
				
				aSelectedAlgo = aCHIECA14Algo;
			}
			else if (standardString.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
			{
				aCHMILAlgo = (CurrentHarmonicsMILAlgorithm) ((PWRMeasurement) Parent).getAlgorithm(Constants_Fields.MEAS_CURRENT_HARMONICS_MIL);
				aSelectedAlgo = aCHMILAlgo;
			}
			else
			{
				System.Console.Out.WriteLine("Should not be here");
			}
		}

        /// <summary>
        /// Asks the measurement proxy for an immediate frequency reading on the voltage source,
        /// stores it in measFrequency for the line-frequency getter, and returns it.
        /// </summary>
        protected internal virtual double findCycleFrequency()
        {

            System.String voltageSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
            aMeasProxy.ImmediateSource1 = voltageSource;
            aMeasProxy.ImmediateType = "FREQUENCY";

            double s = aMeasProxy.ImmediateValue;

            measFrequency = s;
            return s;

        }

        /// <summary>
        /// Handles the two remote property names registered in submitPropertyNames, each prefixed
        /// with the config inputs' name. Any exception is printed and not propagated.
        /// </summary>
        public override void propertyChange(object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
        {
            System.String measName = CurrentHarmonicsConfigInputs.Name;

            try
            {
                if (null == anEvt)
                {
                    return;
                }

                System.String threadrg_eventName = anEvt.PropertyName;
                System.String threadrg_eventObject;

                if (threadrg_eventName.Equals(measName + RGPIBPropertyNames_Fields.RGPIB_CH_RESULTS_FILE_NAME))
                {
                    threadrg_eventObject = (System.String)anEvt.NewValue;
                    if (null != (System.Object)threadrg_eventObject)
                    {
                        // The requested name is placed under RGPIB_FILE_PATH and accepted only if
                        // isInsideFolder agrees. The acknowledgement with an empty string is fired
                        // either way.
                        System.String requestedPath = Constants_Fields.RGPIB_FILE_PATH + threadrg_eventObject;
                        if (isInsideFolder(Constants_Fields.RGPIB_FILE_PATH, requestedPath))
                        {
                            CurrentHarmonicsExportCSVFileName = requestedPath;
                        }
                        firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_CH_RESULTS_FILE_NAME, null, Constants_Fields.EMPTY_STRING);
                    }
                }
                else if (threadrg_eventName.Equals(measName + RGPIBPropertyNames_Fields.RGPIB_CH_RESULTS_EXPORT))
                {
                    threadrg_eventObject = (System.String)anEvt.NewValue;
                    if (null != (System.Object)threadrg_eventObject)
                    {
                        // Only the value "Export" triggers logging: an empty config-input name
                        // logs as current harmonics, any other name logs as total power quality.
                        // The reset event with null fires for any non-null value.
                        if (threadrg_eventObject.Equals("Export"))
                            if (measName.Equals(Constants_Fields.EMPTY_STRING))
                                ((Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics.CHResultLoggerInterface)PWR2App.Application.CHResultLogger).logResults(Constants_Fields.MEAS_CURRENT_HARMONICS);
                            else
                                ((Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics.CHResultLoggerInterface)PWR2App.Application.CHResultLogger).logResults(Constants_Fields.MEAS_TOTAL_POWER_QUALITY);
                        firePropertyChange(measName + RGPIBPropertyNames_Fields.RGPIB_CH_RESULTS_EXPORT, null, null);
                    }
                }
            }
            catch (System.Exception e)
            {
                SupportClass.WriteStackTrace(e, System.Console.Out);
            }
        }

        /// <summary>
        /// The root is the parent directory of the full base path, or the working directory when
        /// the base is empty, with a trailing separator added. For example, base "C:\A\B" gives
        /// root "C:\A\", so "C:\A\B\x.csv" and "C:\A\y.csv" pass and "C:\Z\x.csv" fails. A base
        /// ending in a separator, such as "C:\A\B\", gives root "C:\A\B\". GetFullPath resolves
        /// ".." before the case-insensitive prefix test, and any exception returns false.
        /// </summary>
        private static bool isInsideFolder(System.String baseFolder, System.String path)
        {
            try
            {
                System.String root;
                if (System.String.IsNullOrEmpty(baseFolder))
                {
                    root = System.Environment.CurrentDirectory;
                }
                else
                {
                    System.String fullBase = System.IO.Path.GetFullPath(baseFolder);
                    root = System.IO.Path.GetDirectoryName(fullBase) ?? fullBase;
                }
                if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    root += System.IO.Path.DirectorySeparatorChar;
                }
                System.String fullPath = System.IO.Path.GetFullPath(path);
                return fullPath.StartsWith(root, System.StringComparison.OrdinalIgnoreCase);
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Lists the two remote property names that propertyChange handles, prefixed with the
        /// config inputs' name, in a synchronized list.
        /// </summary>
        public override System.Collections.ArrayList submitPropertyNames()
        {
            System.String measName = CurrentHarmonicsConfigInputs.Name;
            System.Collections.ArrayList names = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
            names.Add(measName + RGPIBPropertyNames_Fields.RGPIB_CH_RESULTS_FILE_NAME);
            names.Add(measName + RGPIBPropertyNames_Fields.RGPIB_CH_RESULTS_EXPORT);
            return names;
        }
	}
}
