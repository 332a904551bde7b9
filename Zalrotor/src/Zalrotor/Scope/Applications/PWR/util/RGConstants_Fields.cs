/*
 * Fixed display strings for the power analysis options: probe types, power and B-H analyses, SOA
 * modes, line signal, harmonics tables and equipment classes, ripple coupling, bandwidth and
 * acquisition mode, pulse polarity and edge, and standards. They are static readonly fields of a
 * struct that has no instance state, so every caller reads the same strings. Because they are not
 * const, they cannot be used as case labels in a switch statement and have to be compared with ==
 * or Equals.
 */
using System;

namespace Zalrotor.Scope.Applications.PWR.util
{
    /// <summary>
    /// Display labels for power analysis options. Code that compares against these strings depends
    /// on the exact spelling and spacing of each value.
    /// </summary>
    public struct RGConstants_Fields
    {
        // PNPControl - Probe Type
        public static readonly System.String PROBE_TYPE_BELTARA_PROBE = "TCP202";
        public static readonly System.String PROBE_TYPE_AM503S = "AM503S";
        /// <summary>
        /// The label has two words separated by one space, and string == is ordinal and
        /// case-sensitive. A label spelled with other spacing or case, such as "current shunt",
        /// does not match it.
        /// </summary>
        public static readonly System.String PROBE_TYPE_CURRENT_SHUNT = "Current Shunt";
        public static readonly System.String PROBE_TYPE_NON_BELTARA_CONNECT = "Non Beltara Connect";

        public static readonly System.String POWER_ENERGY_HI_POWER_FINDER = "Hi Power Finder";
        public static readonly System.String POWER_ENERGY_SWITCHING_LOSS = "Switching Loss";

        public static readonly System.String BH_ANALYSIS_IVS_INREGRAL_PLOT = "I vs Integral V Plot";
        public static readonly System.String BH_ANALYSIS_MAGNETIC_LOSS = "Magnetic Loss";

		public static readonly System.String ABSOLUTE = "Absolute";
		public static readonly System.String PERCENTAGE = "Percentage";
        
		/// <summary>
		/// Field names and labels differ here: SOA_SINGLE_SHOT holds "SOA Normal" and
		/// SOA_SCOPE_FREE_RUN holds "SOA DPO". Code that matches on text has to use these values,
		/// not words taken from the field names.
		/// </summary>
		public static readonly System.String SOA_SINGLE_SHOT = "SOA Normal";
        public static readonly System.String SOA_GATED = "SOA Gated";
        public static readonly System.String SOA_SCOPE_FREE_RUN = "SOA DPO";

        public static readonly System.String CH_SIGNAL_TYPE_50HZ = "50 Hz Line";
        public static readonly System.String CH_SIGNAL_TYPE_60HZ = "60 Hz Line";

        /// <summary>
        /// Ten separate fields, "Table 1" to "Table 10", each with a space before the number.
        /// Nothing here groups them into an array, so code that needs the n-th table has to pick
        /// the field itself.
        /// </summary>
        public static readonly System.String CH_TABLE_1 = "Table 1";
        public static readonly System.String CH_TABLE_2 = "Table 2";
        public static readonly System.String CH_TABLE_3 = "Table 3";
        public static readonly System.String CH_TABLE_4 = "Table 4";
        public static readonly System.String CH_TABLE_5 = "Table 5";
        public static readonly System.String CH_TABLE_6 = "Table 6";
        public static readonly System.String CH_TABLE_7 = "Table 7";
        public static readonly System.String CH_TABLE_8 = "Table 8";
        public static readonly System.String CH_TABLE_9 = "Table 9";
        public static readonly System.String CH_TABLE_10 = "Table 10";

        public static readonly System.String CH_EQUIP_CLASS_A = "Class A";
        public static readonly System.String CH_EQUIP_CLASS_B = "Class B";
        public static readonly System.String CH_EQUIP_CLASS_C = "Class C";
        public static readonly System.String CH_EQUIP_CLASS_D = "Class D";

        public static readonly System.String RIPPLE_COUPLING_AC = "AC Coupling";
        public static readonly System.String RIPPLE_COUPLING_DC = "DC Coupling";

        /// <summary>
        /// The bandwidth labels keep a space between the number and the unit ("20 MHz"), and "Full"
        /// has no unit at all. A value written as "20MHz" does not equal any of them.
        /// </summary>
        public static readonly System.String RIPPLE_BANDWIDTH_20MHZ = "20 MHz";
        public static readonly System.String RIPPLE_BANDWIDTH_150MHZ = "150 MHz";
        public static readonly System.String RIPPLE_BANDWIDTH_250MHZ = "250 MHz";
        public static readonly System.String RIPPLE_BANDWIDTH_FULL = "Full";

        public static readonly System.String RIPPLE_ACQ_MODE_HI_RES = "High Resolution";
        public static readonly System.String RIPPLE_ACQ_MODE_PK_PK = "Pk-Pk";
        public static readonly System.String RIPPLE_LINE_ACQUISATION_MODE_SAMPLE = "Sample";

        /// <summary>
        /// The label text is spelled "Postive", and any stored or compared value has to match that
        /// spelling exactly.
        /// </summary>
        public static readonly System.String CLO_POLARITY_POSITIVE = "Postive";
        public static readonly System.String CLO_POLARITY_NEGATIVE = "Negative";

        public static readonly System.String CLO_EDGE_RISE = "Rise";
        public static readonly System.String CLO_EDGE_FALL = "Fall";

        /// <summary>
        /// Both standard labels are compared exactly as written, digits and spacing included.
        /// </summary>
        public static readonly System.String CH_AND_TPQ_IEC = "IEC 6100-3-2";
        public static readonly System.String CH_AND_TPQ_MIL = "MIL 1399";

    }
}
