/*
 * Holds fixed labels and limits for instrument models: bandwidth text per model family, model name
 * strings and maximum record lengths per memory option and channel count. Some lengths are
 * computed from others, so changing a base value moves the values derived from it.
 */
using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	/// <summary>
	/// used by script control dlg, qualification of measurements
	/// used by model 
	/// </summary>

    public struct ApplicationInputsInterface_Fields
    {
        public static readonly System.String BWL_LABEL_5K = "150Mhz";

        public static readonly System.String BWL_LABEL_7K = "250Mhz";

        public static readonly System.String BWL_LABEL_BUFFY = "100Mhz";

        /// <summary>
        /// The memory-option constants 2M to 5M hold twice the number in their name, e.g.
        /// MAX_RECORD_LENGTH_2M is 4000000; go by the value, not the name.
        /// </summary>
        public static readonly int MAX_RECORD_LENGTH_400K = 400000;

        public static readonly int MAX_RECORD_LENGTH_1M = 1000000;

        public static readonly int MAX_RECORD_LENGTH_7BBASE = 2000000;

        public static readonly int MAX_RECORD_LENGTH_2M = 4000000;

        public static readonly int MAX_RECORD_LENGTH_3M = 8000000;

        public static readonly int MAX_RECORD_LENGTH_4M = 16000000;

        public static readonly int MAX_RECORD_LENGTH_5M = 32000000;

        public static readonly System.String TDS_5000 = "TDS5000";

        public static readonly System.String TDS_7000 = "TDS7000";

        public static readonly System.String TDS_7000_BUFFY = "TDS7000BUFFY";

        public static readonly System.String CSA_7000 = "CSA7000";

        public static readonly System.String TDS_6000 = "TDS6000";

        /// <summary>
        /// The two-channel limit on the next line is half of this one-channel limit.
        /// </summary>
        public static readonly int MAX_RECORD_LENGTH_6K_1_CHANNEL = 250000;

        public static readonly int MAX_RECORD_LENGTH_6K_2_CHANNEL = 125000;

        /// <summary>
        /// Static readonly fields are set in declaration order, so these derived values need their
        /// base constants declared above them. GRIZZLY is 1000000 × 2 = 2000000, and GRIZZLY_2M is
        /// 4000000 × 2 = 8000000.
        /// </summary>
        public static readonly int MAX_RECORD_LENGTH_6K_GRIZZLY = MAX_RECORD_LENGTH_1M * 2;

        public static readonly int MAX_RECORD_LENGTH_6K_GRIZZLY_2M = MAX_RECORD_LENGTH_2M * 2;

        public static readonly int MAX_RECORD_LENGTH_6K_GRIZZLY_3M = MAX_RECORD_LENGTH_3M * 2;

        public static readonly int MAX_RECORD_LENGTH_6K_GRIZZLY_4M = MAX_RECORD_LENGTH_4M * 2;

        public static readonly int MAX_RECORD_LENGTH_500K = 500000;

        /// <summary>
        /// Takes the value of MAX_RECORD_LENGTH_4M, which is 16000000.
        /// </summary>
        public static readonly int MAX_RECORD_LENGTH_POWER_SUPPORT = MAX_RECORD_LENGTH_4M;
    }
}
