/*
 * Holds the fixed display strings and integer codes for current-harmonics settings. These cover
 * limit-table and probe-table labels, class labels A to D, supply-frequency labels for each
 * standard, the standard names, one settings key per class, table numbers and frequency codes. The
 * strings are static readonly and are read at run time. The integer codes are const. Several
 * strings repeat the same text across groups, so a string value alone does not show which group it
 * came from.
 */
using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	
	public struct CurrentHarmonicsConfigInterface_Fields
	{
        public static readonly System.String CURRENT_HARMONICS_HARMONIC_TABLE_1 = "Table 1";
		public static readonly System.String CURRENT_HARMONICS_HARMONIC_TABLE_2 = "Table 2";
		public static readonly System.String CURRENT_HARMONICS_HARMONIC_TABLE_3 = "Table 3";
		public static readonly System.String CURRENT_HARMONICS_HARMONIC_TABLE_4 = "Table 4";
		public static readonly System.String CURRENT_HARMONICS_HARMONIC_TABLE_5 = "Table 5";
        public static readonly System.String CURRENT_HARMONICS_HARMONIC_TABLE_6 = "Table 6";
        public static readonly System.String CURRENT_HARMONICS_HARMONIC_TABLE_7 = "Table 7";
        public static readonly System.String CURRENT_HARMONICS_HARMONIC_TABLE_8 = "Table 8";
        public static readonly System.String CURRENT_HARMONICS_HARMONIC_TABLE_9 = "Table 9";
        public static readonly System.String CURRENT_HARMONICS_HARMONIC_TABLE_10 = "Table 10";


        /// <summary>
        /// These ten labels have exactly the same text as the harmonic table labels above, so a
        /// selected value such as "Table 3" equals both CURRENT_HARMONICS_HARMONIC_TABLE_3 and
        /// CURRENT_HARMONICS_IPROBE_TABLE_3.
        /// </summary>
        public static readonly System.String CURRENT_HARMONICS_IPROBE_TABLE_1 = "Table 1";
        public static readonly System.String CURRENT_HARMONICS_IPROBE_TABLE_2 = "Table 2";
        public static readonly System.String CURRENT_HARMONICS_IPROBE_TABLE_3 = "Table 3";
        public static readonly System.String CURRENT_HARMONICS_IPROBE_TABLE_4 = "Table 4";
        public static readonly System.String CURRENT_HARMONICS_IPROBE_TABLE_5 = "Table 5";
        public static readonly System.String CURRENT_HARMONICS_IPROBE_TABLE_6 = "Table 6";
        public static readonly System.String CURRENT_HARMONICS_IPROBE_TABLE_7 = "Table 7";
        public static readonly System.String CURRENT_HARMONICS_IPROBE_TABLE_8 = "Table 8";
        public static readonly System.String CURRENT_HARMONICS_IPROBE_TABLE_9 = "Table 9";
        public static readonly System.String CURRENT_HARMONICS_IPROBE_TABLE_10 = "Table 10";
        public static readonly System.String CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A = "Class A";
		public static readonly System.String CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_B = "Class B";
		public static readonly System.String CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C = "Class C";
		public static readonly System.String CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D = "Class D";
		public static readonly System.String CURRENT_HARMONICS_50HZ_FREQUENCY = "50Hz";
		public static readonly System.String CURRENT_HARMONICS_60HZ_FREQUENCY = "60Hz";
		public static readonly System.String CURRENT_HARMONICS_HARMONIC_TABLE_STANDARD = "Standard";
		public static readonly System.String CURRENT_HARMONICS_HARMONIC_TABLE_MODIFIED = "Modified";
		/// <summary>
		/// This label ends with a space, so ordinary string comparison finds it unequal to
		/// CURRENT_HARMONICS_60HZ_FREQUENCY and CURRENT_HARMONICS_AMD14_60HZ_FREQUENCY. The AMD14
		/// labels, by contrast, equal the plain 50Hz and 60Hz labels.
		/// </summary>
		public static readonly System.String CURRENT_HARMONICS_MIL_60HZ_FREQUENCY = "60Hz ";
		public static readonly System.String CURRENT_HARMONICS_MIL_400HZ_FREQUENCY = "400Hz";
		public static readonly System.String CURRENT_HARMONICS_AMD14_50HZ_FREQUENCY = "50Hz";
		public static readonly System.String CURRENT_HARMONICS_AMD14_60HZ_FREQUENCY = "60Hz";
		public static readonly System.String CURRENT_HARMONICS_STANDARD_IEC = "61000-3-2";
		public static readonly System.String CURRENT_HARMONICS_STANDARD_MIL = "MIL 1399";
		public static readonly System.String CURRENT_HARMONICS_STANDARD_AMD14 = "AM14";


		/// <summary>
		/// There is one key name per class, and only the final class letter differs, matching the
		/// Class A to Class D labels above in order.
		/// </summary>
		public static readonly string TEMP_CH_CLASS_TYPE_A = "CurrentHarmonicsIECStandardClassA";
        public static readonly string TEMP_CH_CLASS_TYPE_B = "CurrentHarmonicsIECStandardClassB"; 
        public static readonly string TEMP_CH_CLASS_TYPE_C = "CurrentHarmonicsIECStandardClassC";
        public static readonly string TEMP_CH_CLASS_TYPE_D = "CurrentHarmonicsIECStandardClassD";

		/// <summary> The number of each harmonic limit table (CURRENT_HARMONICS_HARMONIC_TABLE_n)</summary>
		public const int CURRENT_HARMONICS_HARMONIC_TABLE_1_NUMBER = 1;
		/// <summary>
		/// Because these are const, their values are copied into calling code when it compiles, so
		/// changing one means rebuilding the code that uses it. Each value equals the number in its
		/// matching "Table n" label.
		/// </summary>
		public const int CURRENT_HARMONICS_HARMONIC_TABLE_2_NUMBER = 2;
		public const int CURRENT_HARMONICS_HARMONIC_TABLE_3_NUMBER = 3;
		public const int CURRENT_HARMONICS_HARMONIC_TABLE_4_NUMBER = 4;
		public const int CURRENT_HARMONICS_HARMONIC_TABLE_5_NUMBER = 5;
		public const int CURRENT_HARMONICS_HARMONIC_TABLE_6_NUMBER = 6;
		public const int CURRENT_HARMONICS_HARMONIC_TABLE_7_NUMBER = 7;
		public const int CURRENT_HARMONICS_HARMONIC_TABLE_8_NUMBER = 8;
		public const int CURRENT_HARMONICS_HARMONIC_TABLE_9_NUMBER = 9;
		public const int CURRENT_HARMONICS_HARMONIC_TABLE_10_NUMBER = 10;

		/// <summary> Frequency types of the MIL and AM14 standards, next to VoltageFrequencyImportance's FREQ50HZ (0), FREQ60HZ (1) and CUSTOMFREQ (2)</summary>
		public const int CURRENT_HARMONICS_MIL_60HZ_FREQUENCY_IMPORTANCE = 3;
		/// <summary>
		/// The four codes run from 3 to 6 in steps of one, MIL before AMD14 and lower frequency
		/// first, so together with codes 0 to 2 they leave no gap in 0 to 6.
		/// </summary>
		public const int CURRENT_HARMONICS_MIL_400HZ_FREQUENCY_IMPORTANCE = 4;
		public const int CURRENT_HARMONICS_AMD14_50HZ_FREQUENCY_IMPORTANCE = 5;
		public const int CURRENT_HARMONICS_AMD14_60HZ_FREQUENCY_IMPORTANCE = 6;
    }

	
}
