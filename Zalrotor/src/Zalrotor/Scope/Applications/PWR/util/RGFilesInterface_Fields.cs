/*
 * Builds, once per run, the full paths of the report generator's template and layout files. Each
 * is kept in a static readonly string on this struct. The static constructor first derives two
 * folder paths from DefaultValues_Fields.INITIAL_DIRECTORY_PHX. It then joins each file name to
 * one of those folders with Constants_Fields.FILE_SEPARATOR. Fields ending in LAYOUT point to .rpl
 * files under layoutsPath; all other file fields point to .rgt files under templatesPath.
 */
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.util
{
	/// <summary>
	/// Used only through its static fields; no instance state is read. The fields can be assigned
	/// only in the static constructor below, so they stay fixed after it runs.
	/// </summary>
	public struct RGFilesInterface_Fields
	{
		/// <summary>
		/// Folder that every .rgt template path starts with; it is also used as a prefix by the
		/// fields below.
		/// </summary>
		public static readonly string templatesPath;
		/// <summary>
		/// Folder that every .rpl layout path starts with.
		/// </summary>
		public static readonly string layoutsPath;
		
		/* Templates */
		public static readonly string HI_POWER_FINDER_TEMPLATE;
		public static readonly string SWITCHING_LOSS_TEMPLATE;
		public static readonly string I_VS_INTEGRALV_PLOT_TEMPLATE;
		public static readonly string MAGNETIC_LOSS_TEMPLATE;
		public static readonly string MAGNETIC_PROPERTY_TEMPLATE;
		public static readonly string INDUCTANCE_PLOT_TEMPLATE;
		public static readonly string TOTAL_LOSS_TEMPLATE;
		public static readonly string SOA_TEMPLATE;
		public static readonly string SOA_DPO_TEMPLATE;
		public static readonly string DYNAMIC_RESISTANCE_TEMPLATE;
		public static readonly string CTR_TEMPLATE;
		public static readonly string VTR_TEMPLATE;
		public static readonly string POWER_QUALITY_TEMPLATE;
		/// <summary>
		/// The LAYOUT and TEMPLATE fields are interleaved in this list. Whether a path is under
		/// layoutsPath or templatesPath is decided only by its assignment in the static
		/// constructor.
		/// </summary>
		public static readonly string CURRENT_HARMONICS_LAYOUT;
		public static readonly string CURRENT_HARMONICS_AMD14_LAYOUT;
		public static readonly string TOTAL_POWER_QUALITY_LAYOUT;
		public static readonly string TOTAL_POWER_QUALITY_AMD14_LAYOUT;
		public static readonly string RIPPLE_LINE_TEMPLATE;
		public static readonly string RIPPLE_SWITCHING_TEMPLATE;
		public static readonly string TURN_ON_TIME_TEMPLATE;
		public static readonly string PULSE_WIDTH_TEMPLATE;
		public static readonly string DUTY_CYCLE_TEMPLATE;
		public static readonly string CLOCK_PERIOD_TEMPLATE;
		public static readonly string FREQUENCY_TEMPLATE;
		/// <summary>
		/// Points to a file whose name ends in _Page1. It is not the same file as
		/// CURRENT_HARMONICS_LAYOUT, which is an .rpl under layoutsPath.
		/// </summary>
		public static readonly string CURRENT_HARMONICS_TEMPLATE;
		public static readonly string TOTAL_POWER_QUALITY_TEMPLATE;
		public static readonly string POWER_DEVICE_LAYOUT;
		public static readonly string SPECTRAL_ANALYSIS_PLOT_TEMPLATE;
		public static readonly string INPUT_OUTPUT_ANALYSIS_LAYOUT;
		public static readonly string MAGNETICS_LAYOUT;

		/// <summary>
		/// Runs once, before the first access to any static member of the struct, and assigns every
		/// field declared above.
		/// </summary>
		static RGFilesInterface_Fields()
		{
			// These two assignments must stay first, because every later line reads them. If a
			// later line were moved above them, it would read null. C# concatenation treats null
			// as empty, so that field would silently become just the separator plus the file name.
			templatesPath = DefaultValues_Fields.INITIAL_DIRECTORY_PHX + "\\ReportGenerator\\Templates";
			layoutsPath = DefaultValues_Fields.INITIAL_DIRECTORY_PHX + "\\ReportGenerator\\Layouts";

			// Traced example: with a base directory of C:\App and a separator of \, this yields
			// C:\App\ReportGenerator\Templates\HiPower_finder.rgt. The folder part always uses a
			// literal backslash, while the join before the file name uses FILE_SEPARATOR.
			RGFilesInterface_Fields.HI_POWER_FINDER_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "HiPower_finder.rgt";
			RGFilesInterface_Fields.SWITCHING_LOSS_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Switching_Loss.rgt";
			RGFilesInterface_Fields.I_VS_INTEGRALV_PLOT_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "IvsIntegralV.rgt";
			RGFilesInterface_Fields.MAGNETIC_LOSS_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Magnetic_Loss.rgt";
			RGFilesInterface_Fields.MAGNETIC_PROPERTY_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Magnetic_Property.rgt";
			RGFilesInterface_Fields.INDUCTANCE_PLOT_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Inductance.rgt";
			RGFilesInterface_Fields.TOTAL_LOSS_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Total_Loss.rgt";
			RGFilesInterface_Fields.SOA_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "SOA.rgt";
			RGFilesInterface_Fields.SOA_DPO_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "SOA_DPO.rgt";
			RGFilesInterface_Fields.DYNAMIC_RESISTANCE_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Dynamic_Resistance.rgt";
			// The file names di_dt.rgt and dv_dt.rgt do not repeat the CTR and VTR field names.
			// Look up the file here rather than guessing it from the field.
			RGFilesInterface_Fields.CTR_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "di_dt.rgt";
			RGFilesInterface_Fields.VTR_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "dv_dt.rgt";
			RGFilesInterface_Fields.POWER_QUALITY_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Power_Quality.rgt";
			// The four harmonics and power quality layouts, including the Amd14 variants, are all
			// built from layoutsPath with an .rpl extension.
			RGFilesInterface_Fields.CURRENT_HARMONICS_LAYOUT = RGFilesInterface_Fields.layoutsPath + Constants_Fields.FILE_SEPARATOR + "Current_Harmonics.rpl";
			RGFilesInterface_Fields.CURRENT_HARMONICS_AMD14_LAYOUT = RGFilesInterface_Fields.layoutsPath + Constants_Fields.FILE_SEPARATOR + "Current_Harmonics_Amd14.rpl";
			RGFilesInterface_Fields.TOTAL_POWER_QUALITY_LAYOUT = RGFilesInterface_Fields.layoutsPath + Constants_Fields.FILE_SEPARATOR + "Total_Power_Quality.rpl";
			RGFilesInterface_Fields.TOTAL_POWER_QUALITY_AMD14_LAYOUT = RGFilesInterface_Fields.layoutsPath + Constants_Fields.FILE_SEPARATOR + "Total_Power_Quality_Amd14.rpl";
			RGFilesInterface_Fields.RIPPLE_LINE_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Ripple_Line.rgt";
			RGFilesInterface_Fields.RIPPLE_SWITCHING_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Ripple_Switching.rgt";
			RGFilesInterface_Fields.TURN_ON_TIME_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Turn_On_Time.rgt";
			RGFilesInterface_Fields.PULSE_WIDTH_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Pulse_Width.rgt";
			RGFilesInterface_Fields.DUTY_CYCLE_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Duty_Cycle.rgt";
			RGFilesInterface_Fields.CLOCK_PERIOD_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Clock_Period.rgt";
			RGFilesInterface_Fields.FREQUENCY_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Frequency.rgt";
			// Both this path and TOTAL_POWER_QUALITY_TEMPLATE select the _Page1 template files.
			RGFilesInterface_Fields.CURRENT_HARMONICS_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Current_Harmonics_Page1.rgt";
			RGFilesInterface_Fields.TOTAL_POWER_QUALITY_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Total_Power_Quality_Page1.rgt";
			RGFilesInterface_Fields.POWER_DEVICE_LAYOUT = RGFilesInterface_Fields.layoutsPath + Constants_Fields.FILE_SEPARATOR + "Power_Device.rpl";
			RGFilesInterface_Fields.SPECTRAL_ANALYSIS_PLOT_TEMPLATE = RGFilesInterface_Fields.templatesPath + Constants_Fields.FILE_SEPARATOR + "Spectral_Analysis.rgt";
			RGFilesInterface_Fields.INPUT_OUTPUT_ANALYSIS_LAYOUT = RGFilesInterface_Fields.layoutsPath + Constants_Fields.FILE_SEPARATOR + "Input_Output_Analysis.rpl";
			// Last assignment; any new field must also get its path here, or it stays null.
			RGFilesInterface_Fields.MAGNETICS_LAYOUT = RGFilesInterface_Fields.layoutsPath + Constants_Fields.FILE_SEPARATOR + "Magnetics.rpl";
		}	
	}
}
