/*
 * Holds fixed settings as static readonly fields on a struct with no instance data. The text
 * values cover coupling, bandwidth limit, acquisition mode, trigger and measurement options, and
 * the numeric values cover scale, offset, frequency and line acquisition. Callers read them
 * through the type name, and nothing here runs or changes state.
 */
using System;
using System.Windows.Forms;

namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
    public struct AbstractRippleConfigInterface_Fields
    {
        public static readonly String AC = "AC";
        public static readonly String DC = "DC";
        /// <summary>
        /// The bandwidth values mix upper and mixed case, with TWENTY beside ONEFifty and Hundred,
        /// and string == in C# is ordinal and case-sensitive, so any comparison against them must
        /// use the exact text.
        /// </summary>
        public static readonly String BWL20MHZ = "TWENTY";
        public static readonly String BWL150MHZ = "ONEFifty";
        public static readonly String BWL250MHZ = "TWOFifty";
        public static readonly String BWL100MHZ = "Hundred";
        public static readonly String BWLFULL = "FULL";
        public static readonly String ACQMODEPKPK = "PEAKDETECT";
        public static readonly String ACQMODEHIRES = "HIRES";
        public static readonly String ACQMODESAMPLE = "SAMPLE";
        public static readonly String LINETRIGGER = "LINE";
        public static readonly String TRIGHFREJ = "HFREJ";
        public static readonly String AUTOMODE = "AUTO";
        public static readonly String EDGETYPE = "EDGE";
        public static readonly String MAINTRIGGER = "MAIN";
        public static readonly String MEANVALUE = "MEAN";
        public static readonly String NORMODE = "NORMAL";
        public static readonly String PKTOPKVALUE = "PK2PK";
        public static readonly String RMSVALUE = "RMS";
        public static readonly String DEFAULTSETUP = "YES";

        /// <summary>
        /// Each offset is ten times its scale, and each level is ten times the one before: 0.1/1.0,
        /// then 1.0/10.0, then 10.0/100.0.
        /// </summary>
        public static readonly double V1_SCALE = 0.1;
        public static readonly double V1_OFFSET = 1.0;
        public static readonly double V2_SCALE = 1.0;
        public static readonly double V2_OFFSET = 10.0;
        public static readonly double V3_SCALE = 10.0;
        public static readonly double V3_OFFSET = 100.0;
        public static readonly double FREQ_FIFTY_HZ = 50;
        public static readonly double FREQ_SIXTY_HZ = 60;
        public static readonly String ONEMHOM = "MEG";
        public static readonly String FIFTYOHM = "FIFTY";
        public static readonly String MEASUREMENT1 = "MEAS1";
        public static readonly String ONSTATE = "ON";
        public static readonly int ERRORCOUNT = 20;
        /// <summary>
        /// LINERECORD / LINESAMPLERATE is 500 / 5000 = 0.1, which is ten times LINETIMEBASE;
        /// changing one of the three alone changes that ratio.
        /// </summary>
        public static readonly double LINETIMEBASE = 0.01;
        public static readonly double LINESAMPLERATE = 5000.0;
        public static readonly int LINERECORD = 500;
    }
}
