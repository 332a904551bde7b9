/*
 * Acts as the total-power-quality variant of the current-harmonics measurement, taking its name,
 * config inputs and result provider from total-power-quality sources. When the beltaraProgrammable
 * property is present it registers with the remote dispatcher and handles two "tpq"-prefixed
 * remote properties. A requested results file name is stored only if it resolves inside the remote
 * file folder, and an "Export" request makes the result logger write the results.
 */
using System.Collections;
using System;
using beltara.dso.meas;
using beltara.util;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.totalpowerquality;
using Zalrotor.Scope.Applications.PWR.currentharmonics;
using Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics;
namespace Zalrotor.Scope.Applications.PWR.meas
{
	public class TotalPowerQualityCurrentHarmonicsAlgorithm:CurrentHarmonics,Programmable
	{
		/// <summary>
		/// Returns the measurement's name
		/// </summary>
		public override string Name
		{
			get
			{
				return Constants_Fields.MEAS_TOTAL_POWER_QUALITY_CURRENT_HARMONICS;
			}
			
		}
		public override CurrentHarmonicsConfigInterface Inputs
		{
			get
			{
				return TotalPowerQualityCurrentHarmonicsConfigInputs.getCurrentHarmonicsConfigInputs();
			}
			
		}
		public override Zalrotor.Scope.Applications.PWR.currentharmonics.CurrentHarmonicsResultProvider ResultsProvider
		{
			get
			{
				return TotalPowerQualityCurrentHarmonicsResultProvider.TotalPowerQualityCurrentHarmonicsResultsProvider;
			}
		}
		public TotalPowerQualityCurrentHarmonicsAlgorithm(AbstractMeasurement aParent):base(aParent)
		{
			// The measurement only registers for remote commands when the beltaraProgrammable
			// property is set.
			if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
			{
				RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
			}
		}
		
		public override void  initialize()
		{
			// The signal type comes from the total-power-quality config and is applied before the
			// DFT coefficients are initialized.
			string signalType = Inputs.CurrentHarmonicsSignalType;
			
			setSignalType(signalType);
			
			
			initDftCoef();
		}
		
		public override ArrayList submitPropertyNames()
		{
			string ch_name = CurrentHarmonicsConfigInputs.Name;
			
			ArrayList param = ArrayList.Synchronized(new ArrayList(10));
			
			// The "tpq" prefix makes these names match the ones propertyChange compares against.
			param.Add("tpq" + RGPIBPropertyNames_Fields.RGPIB_CH_RESULTS_FILE_NAME);
			param.Add("tpq" + RGPIBPropertyNames_Fields.RGPIB_CH_RESULTS_EXPORT);
			return param;
		}
		
		public override void  propertyChange(object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
			
			try
			{
				if (null == anEvt)
					return;
				
				string name = anEvt.PropertyName;
				string val_Renamed;
				
				// A file name that resolves outside the remote file folder is ignored, and no
				// change event is fired for it.
				if (name.Equals("tpq" + RGPIBPropertyNames_Fields.RGPIB_CH_RESULTS_FILE_NAME))
				{
					val_Renamed = (string) anEvt.NewValue;
					if (null != val_Renamed && isInsideFolder(Constants_Fields.RGPIB_FILE_PATH, val_Renamed))
					{
						CurrentHarmonicsExportCSVFileName = Constants_Fields.RGPIB_FILE_PATH + val_Renamed;
						firePropertyChange("tpq" + RGPIBPropertyNames_Fields.RGPIB_CH_RESULTS_FILE_NAME, null, null);
					}
				}
				else if (name.Equals("tpq" + RGPIBPropertyNames_Fields.RGPIB_CH_RESULTS_EXPORT))
				{
					val_Renamed = (string) anEvt.NewValue;
					if (null != val_Renamed)
					{
						// Any non-null value fires the change event, but only the exact,
						// case-sensitive "Export" logs results.
						if (val_Renamed.Equals("Export"))
							((CHResultLoggerInterface) PWR2App.Application.CHResultLogger).logResults(Constants_Fields.MEAS_TOTAL_POWER_QUALITY);
						firePropertyChange("tpq" + RGPIBPropertyNames_Fields.RGPIB_CH_RESULTS_EXPORT, null, null);
					}
				}
			}
			catch (System.Exception e)
			{
				// Failures such as a non-string NewValue are printed to the console rather than
				// passed on to the caller.
				SupportClass.WriteStackTrace(e, System.Console.Out);
			}
		}
		
		private static bool isInsideFolder(string basePath, string fileName)
		{
			// Appending "_" and then taking the directory name yields the folder itself; for
			// example, "C:\data\" becomes "C:\data\_", which gives "C:\data".
			string folder = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath((basePath ?? string.Empty) + "_"));
			// The trailing separator stops a sibling folder such as "C:\data2" from passing the
			// prefix test.
			if (!folder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
				folder += System.IO.Path.DirectorySeparatorChar;
			// GetFullPath resolves ".." segments, so "..\x.csv" lands outside the folder and fails
			// the test.
			string target = System.IO.Path.GetFullPath((basePath ?? string.Empty) + fileName);
			// The length test rejects a name that resolves to the folder itself, such as an empty
			// string.
			return target.StartsWith(folder, StringComparison.OrdinalIgnoreCase) && target.Length > folder.Length;
		}
	}
}
