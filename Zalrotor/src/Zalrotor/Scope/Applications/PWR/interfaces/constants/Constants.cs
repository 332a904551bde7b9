using System;
using System.Drawing;
using System.IO;
namespace Zalrotor.Scope.Applications.PWR.interfaces.constants
{
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	/// 
	public struct Constants
	{
		/// <summary>
		/// Names as they appear in the measurement UI. Live channels use "Chan" here but "Ch" in
		/// Constants_Fields, so the two sets cannot be swapped when matching source names.
		/// </summary>
		public readonly static String CH1 = "Chan1";
		public readonly static String CH2 = "Chan2";
		public readonly static String CH3 = "Chan3";
		public readonly static String CH4 = "Chan4";
		public readonly static String REF1 = "Ref1";
		public readonly static String REF2 = "Ref2";
		public readonly static String REF3 = "Ref3";
		public readonly static String REF4 = "Ref4";
		public readonly static String MATH1 = "Math1";
		public readonly static String MATH2 = "Math2";
		public readonly static String MATH3 = "Math3";
		public readonly static String MATH4 = "Math4";

	    /// <summary>
	    /// Names shown for the measurement groups. Lookups compare these by exact text, so any
	    /// change to the spelling or spacing breaks the match.
	    /// </summary>
	    public readonly static String SWITCHING_LOSS = "Switching Loss";
	    public readonly static String HI_POWER_FINDER = "Hi-Power Finder"; 
						
		public readonly static String SOA = "SOA";
		public readonly static String SOA_XY = "SOA X-Y";
		public readonly static String DI_DT = "di/dt";
		public readonly static String DV_DT = "dv/dt";
		public readonly static String RDS_ON = "RDS (on)";
		public readonly static String PULSE_WIDTH = "Pulse Width";
		public readonly static String PERIOD = "Period";
		public readonly static String DUTY_CYCLE = "Duty Cycle";
		public readonly static String FREQUENCY = "Frequency";
		public readonly static String INDUCTANCE = "Inductance";
		public readonly static String MAGNETIC_LOSS = "Magnetic Loss";
		public readonly static String MAGNETIC_PROP = "Magnetic Property";
		public readonly static String IvsINTEGRALV = "I vs" + Constants_Fields.INTEGRAL_SYMBOL + " V";
		public readonly static String POWER_QUALITY = "Power Quality";
		public readonly static String CURRENT_HARMONICS = "Current Harmonics";
		public readonly static String TOTAL_POWER_QUALITY = "Total Power Quality";         
		public readonly static String LINE_RIPPLE = "Line Ripple";           
       	/// <summary>
       	/// Each of these names repeats the matching MEAS_* text in Constants_Fields. Keep each pair
       	/// identical if either one is edited.
       	/// </summary>
       	public readonly static String SWITCHING_RIPPLE = "Switching Ripple";
        public readonly static String SPECTRAL_ANALYSIS = "Spectral Analysis";
        public readonly static String TURN_ON_TIME= "Turn On Time";
        public readonly static String DESKEW= "Deskew";

        /// <summary> Error code: the cursor position of the selected peak could not be set.</summary>
        public readonly static String E805 = "E805";
	}
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	///
	public struct Constants_Fields
	{
		/// <summary>
		/// Short source names used in Constants_Fields arrays such as CHANNELS_ALL. These differ
		/// from the "ChanN" names in Constants for live channels, while Ref and Math names are the
		/// same in both.
		/// </summary>
		public readonly static String CH1 = "Ch1";
		public readonly static String CH2 = "Ch2";
		public readonly static String CH3 = "Ch3";
		public readonly static String CH4 = "Ch4";
		public readonly static String REF1 = "Ref1";
		public readonly static String REF2 = "Ref2";
		public readonly static String REF3 = "Ref3";
		public readonly static String REF4 = "Ref4";
		public readonly static String MATH1 = "Math1";
		public readonly static String MATH2 = "Math2";
		public readonly static String MATH3 = "Math3";
		public readonly static String MATH4 = "Math4";

        /// <summary>
        /// This string is used for showing the power dissipation unit as W∫V
        /// Need to accommodate the preceding space before actual unit. 
        /// </summary>
        public readonly static String INTEGRAL_SYMBOL = " "+'∫';

        /// <summary>
        /// Run modes for the analysis, either a static capture or continuous real time.
        /// </summary>
        public readonly static String STATIC = "Static";
        public readonly static String REAL_TIME = "Real Time";
       
        /// <summary>
        /// Represents max size of the buffer for one edge type i.e treshold one , threshold two etc
		/// This buffer holds two arrays , one is for edge index and other one is time 
		/// at those edges.  
        /// </summary>
        public readonly static int MAX_EDGE_BUFFER_SIZE =  1000;

        /// <summary>
        /// Represents Pass value.
        /// </summary>
        public readonly static String PASS =  "Pass";

        /// <summary>
        /// Represents Fail value.
        /// </summary>
        public readonly static String FAIL =  "Fail";

        /// <summary>
        /// COMMON_CONFIG_IPROBE_AM503S value.
        /// </summary>
        public readonly static String COMMON_CONFIG_IPROBE_AM503S =  "CommonConfigIProbeAM503S";

        /// <summary>
        /// COMMON_CONFIG_IPROBE_TEKPROBE value.
        /// </summary>
        public readonly static String COMMON_CONFIG_IPROBE_TEKPROBE =  "CommonConfigIProbeTCP202Probe";

        /// <summary>
        /// COMMON_CONFIG_IPROBE_CURRENT_SHUNT value.
        /// </summary>
        public readonly static String COMMON_CONFIG_IPROBE_CURRENT_SHUNT =  "CommonConfigIProbeCurrentShunt";

        /// <summary>
        /// COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT value.
        /// </summary>
        public readonly static String COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT =  "CommonConfigIProbeNonBeltaraConnect";

        /// <summary>
        /// COMMON_CONFIG_IPROBE_BELTARA_VPI value.
        /// </summary>
        public readonly static String COMMON_CONFIG_IPROBE_BELTARA_VPI =  "CommonConfigIProbeBeltaraVPI";		

        /// <summary>
        /// Represents MEAS_SOA value.
        /// </summary>
        public readonly static String MEAS_SOA =  "SOA";

        /// <summary>
        /// Represents MEAS_SOA_SINGLE_SHOT value.
        /// </summary>
        public readonly static String MEAS_SOA_SINGLE_SHOT =  "SOA-Single-Shot";

        /// <summary>
        /// Represents MEAS_SOA_GATED value.
        /// </summary>
        public readonly static String MEAS_SOA_GATED =  "SOA-Gated";	

		/// <summary>
        /// Represents MEAS_SOA_FREE_RUN value.
        /// </summary>
        public readonly static String MEAS_SOA_FREE_RUN =  "SOA-Free-Run";	

        /// <summary>
        /// Represents MEAS_POWER_ENERGY value.
        /// </summary>
        public readonly static String MEAS_POWER_ENERGY =  "Power Dissipation";

        /// <summary>
        /// Represents MEAS_POWER_ENERGY_PEAKFINDR value.
        /// </summary>
        public readonly static String MEAS_POWER_ENERGY_PEAKFINDR =  "PowerEnergyHiPowerFinder";

        /// <summary>
        /// Represents MEAS_POWER_ENERGY_POWERLOSS value.
        /// </summary>
        public readonly static String MEAS_POWER_ENERGY_POWERLOSS =  "PowerEnergySwitchingLoss";

        /// <summary>
        /// Represents MEAS_POWER_DISSIPATION value.
        /// </summary>
        public readonly static String MEAS_POWER_DISSIPATION =  "Power Dissipation";

		/// <summary>
        /// Represents MEAS_POWER_ENERGY_SWITCHINGLOSS_ADVANCED value.
        /// </summary>
        public readonly static String MEAS_POWER_ENERGY_SWITCHINGLOSS_ADVANCED = "PowerEnergySwitchingLoss";

        /// <summary>
        /// Represents NUMBER_OF_SAMPLES_PER_CYCLES value.
        /// </summary>
        public readonly static int NUMBER_OF_SAMPLES_PER_CYCLES = 20;
				
        /// <summary>
        /// Represents MEAS_POWER_ENERGY_COMMON_CONFIG_INPUTS value. 
        /// </summary>
        public readonly static String MEAS_POWER_ENERGY_COMMON_CONFIG_INPUTS = "Power Energy Common Config Inputs";
		
        /// <summary>
        /// Represents MEAS_DYNAMIC_RESISTANCE value.
        /// </summary>
        public readonly static String MEAS_DYNAMIC_RESISTANCE =  "Dynamic Resistance";

        /// <summary>
        /// Represents MEAS_CURRENT_TRANSIENT_RESPONSE value.
        /// </summary>
        public readonly static String MEAS_CURRENT_TRANSIENT_RESPONSE =  "di/dt";

        /// <summary>
        /// Represents MEAS_VOLTAGE_TRANSIENT_RESPONSE value.
        /// </summary>
        public readonly static String MEAS_VOLTAGE_TRANSIENT_RESPONSE =  "dv/dt";

        /// <summary>
        /// Represents MEAS_CORE_SATURATION value.
        /// </summary>
        public readonly static String MEAS_CORE_SATURATION =  "B-H Analysis";

        /// <summary>
        /// Represents MEAS_CORE_SATURATION_ABSTRACT value.
        /// </summary>
        public readonly static String MEAS_CORE_SATURATION_ABSTRACT =  "Abstract Core Saturation Algo";

        /// <summary>
        /// Represents MEAS_CORE_SATURATION_AVERAGE_PLOT value.
        /// </summary>
        public readonly static String MEAS_CORE_SATURATION_AVERAGE_PLOT =  "B-H Analysis - Inductance";

        /// <summary>
        /// Represents MEAS_CORE_SATURATION_DIRECT_PLOT value.
        /// </summary>
        public readonly static String MEAS_CORE_SATURATION_DIRECT_PLOT =  "B-H Analysis - I vs Integral V plot";

        /// <summary>
        /// Represents MEAS_MAGNETIC_LOSS value.
        /// </summary>
        public readonly static String MEAS_MAGNETIC_LOSS =  "B-H Analysis - Magnetic Loss";

        /// <summary>
        /// Represents MEAS_MAGNETIC_PROPERTY value.
        /// </summary>
        public readonly static String MEAS_MAGNETIC_PROPERTY =  "B-H Analysis - Magnetic Property";

        /// <summary>
        /// Represents MEAS_CORE_SATURATION_MAGNETIC_LOSS value.
        /// </summary>
        public readonly static String MEAS_CORE_SATURATION_MAGNETIC_LOSS =  "B-H Analysis - Magnetic Loss";

        /// <summary>
        /// Represents MEAS_CORE_SATURATION_MAGNETIC_LOSS_PWR_QUALITY value.
        /// </summary>
        public readonly static String MEAS_CORE_SATURATION_MAGNETIC_LOSS_PWR_QUALITY =  "B-H Analysis - Magnetic Loss Power Quality";

        /// <summary>
        /// Represents MEAS_POWER_QUALITY value.
        /// </summary>
        public readonly static String MEAS_POWER_QUALITY =  "Power Quality";

        /// <summary>
        /// Represents MEAS_CURRENT_HARMONICS value.
        /// </summary>
        public readonly static String MEAS_CURRENT_HARMONICS =  "Current Harmonics";

        /// <summary>
        /// Represents MEAS_POWER_ENERGY_WAVEFORM value.
        /// </summary>
        public readonly static String MEAS_POWER_ENERGY_WAVEFORM =  "Power-Energy Waveform";

        /// <summary>
        /// Represents MEAS_RIPPLE value.
        /// </summary>
        public readonly static String MEAS_RIPPLE =  "Ripple";

        /// <summary>
        /// Represents MEAS_RIPPLE_SWITCHING value.
        /// </summary>
        public readonly static String MEAS_RIPPLE_SWITCHING =  "Ripple-Switching";

        /// <summary>
        /// Represents MEAS_RIPPLE_LINE value.
        /// </summary>
        public readonly static String MEAS_RIPPLE_LINE =  "Ripple-Line";

        /// <summary>
        /// Represents MEAS_AC_TURNON_TIME value.
        /// </summary>
        public readonly static String MEAS_AC_TURNON_TIME =  "Turn-On Time";

        /// <summary>
        /// Represents MEAS_PULSE_WIDTH_MODULATION value.
        /// </summary>
        public readonly static String MEAS_PULSE_WIDTH_MODULATION =  "Pulse Width Modulation";

        /// <summary>
        /// Represents MEAS_CLOCK_PERIOD_MODULATION value.
        /// </summary>
        public readonly static String MEAS_CLOCK_PERIOD_MODULATION =  "Clock Period Modulation";

        /// <summary>
        /// Represents MEAS_DUTY_CYCLE_MODULATION value.
        /// </summary>
        public readonly static String MEAS_DUTY_CYCLE_MODULATION =  "Duty Cycle Modulation";

        /// <summary>
        /// Represents MEAS_FREQUENCY_MODULATION value.
        /// </summary>
        public readonly static String MEAS_FREQUENCY_MODULATION =  "Frequency Modulation";
		
	    /// <summary>
	    /// Identifier of the total loss measurement, with sub-modes MEAS_TOTAL_LOSS_AVERAGE_PLOT
	    /// and MEAS_TOTAL_LOSS_POWER_LOSS defined further down.
	    /// </summary>
	    public readonly static String MEAS_TOTAL_LOSS = "Total Loss";
		
		/// <summary>
		/// The two sub-measurement names below are made by appending a suffix to this base name.
		/// </summary>
		public readonly static String MEAS_TOTAL_POWER_QUALITY = "Total Power Quality";
        public readonly static String MEAS_TOTAL_POWER_QUALITY_CURRENT_HARMONICS = "Total Power Quality Current Harmonics";
        public readonly static String MEAS_TOTAL_POWER_QUALITY_POWER_QUALITY = "Total Power Quality Power Quality";

		/// <summary>
		/// Holds the same text as Constants.DESKEW.
		/// </summary>
		public readonly static String MEAS_DESKEW="Deskew";

		/// <summary>
		/// Different types for the AM503S Current probe.
		/// </summary>
		public readonly static String AM503S_PROBE_TYPE_A63X2 = "A63X2";
		/// <summary>
		/// Model names for the AM503S probe family. Each model has its own allowed range list
		/// below, and A6303/XL and A6304/XL use the same strings as the plain models with "/XL"
		/// added.
		/// </summary>
		public readonly static String AM503S_PROBE_TYPE_A6303 = "A6303";
		public readonly static String AM503S_PROBE_TYPE_A6304 = "A6304";		
		public readonly static String AM503S_PROBE_TYPE_A6303_XL = "A6303/XL";
		public readonly static String AM503S_PROBE_TYPE_A6304_XL = "A6304/XL";
		
		/// <summary>
		/// Different types of values on the UI for the AM503S probes
		/// This array holds all the allowed values in ascending order.
		/// </summary>
		public readonly static String[] A63X2UIValues = {"1mA", "2mA", "5mA", "10mA", "20mA", "50mA", "100mA",
															"200mA", "500mA", "1A", "2A","5A"};        
		/// <summary>
		/// Listed from smallest to largest value. A step up or down moves one place in the array,
		/// so entries may only be added in order.
		/// </summary>
		public readonly static String[] A6303UIValues = {"10mA", "20mA", "50mA", "100mA", "200mA", "500mA", "1A",
															"2A", "5A", "10A", "20A","50A" };

		/// <summary>
		/// Starts at 500mA, so a setting chosen for one of the other models may not exist in this
		/// list.
		/// </summary>
		public readonly static String[] A6304UIValues = { "500mA", "1A", "2A", "5A", "10A", "20A", "50A", "100A", "200A" };

		/// <summary>
		/// delta value used to compare Doubles.
		/// </summary>
		public readonly static double DOUBLE_DELTA = 1e-15;

		/// <summary>
		/// Uint resolution used for De-Skew value
		/// </summary>
		public readonly static double DESKEW_RESOLUTION = 1e-12;

		/// <summary>
		/// Shared empty value used for resets and comparisons.
		/// </summary>
		public readonly static string EMPTY_STRING = "";

		/// <summary>
		/// Named numeric literals. Each value is fixed and used only for comparisons and defaults.
		/// </summary>
		public readonly static double DOUBLE_ZERO = 0.0;
		public readonly static int INT_ZERO = 0;
		public readonly static int INT_ONE = 1;
		public readonly static int INT_TWO = 2;
		public readonly static int INT_EIGHT = 8;
		public readonly static int INT_THIRTY_TWO = 32;
		public readonly static int INT_NEG_1 = -1;

		/// <summary>
		/// Signal types of the current harmonics measurement (the values of its SIGNAL_TYPE_50/60 and
		/// IEC_A14_50/60 types; DC voltage apart).
		/// </summary>
		public const int SIGNAL_TYPE_CURRENT_50HZ = 1;
		public const int SIGNAL_TYPE_CURRENT_60HZ = 2;
		public const int SIGNAL_TYPE_AMD14_50HZ = 5;
		public const int SIGNAL_TYPE_AMD14_60HZ = 6;
		public const int SIGNAL_TYPE_VOLTAGE_DC = 7;

		/// <summary>
		/// Represents the formatter digit count.
		/// </summary>
		public readonly static int FORMATTER_DIGIT_COUNT = 5;

		// MAX Chunck length of the record used in QueryWaveform
		public readonly static int MAX_CHUNK_LENGTH = 2000000;  

		// MAX Chunck length of the Steady State Algo
		public readonly static int MAX_STEADY_STATE_CHUNK_LENGTH = 50000;  

		/// <summary>
		/// Source kinds: "Live" covers acquired channels and "Ref" covers stored reference
		/// waveforms, as listed in CHANNELS_LIVE and CHANNELS_REF.
		/// </summary>
		public readonly static string SOURCE_TYPE_LIVE = "Live";
		public readonly static string SOURCE_TYPE_REF = "Ref";
        /// <summary>
        /// The order is live channels 1 to 4, then references 1 to 4. Code that picks an entry by
        /// array position relies on this order.
        /// </summary>
        public readonly static string[] CHANNELS_ALL = {CH1,CH2,CH3,CH4,REF1 ,REF2 ,REF3 ,REF4};
        public readonly static string[] CHANNELS_LIVE = {CH1,CH2,CH3,CH4};
        /// <summary>
        /// Same as CHANNELS_LIVE with the four math waveforms added after them.
        /// </summary>
        public readonly static string[] CHANNELS_LIVE_MATH = {CH1,CH2,CH3,CH4, MATH1, MATH2, MATH3, MATH4};
        public readonly static string[] CHANNELS_REF = {REF1,REF2,REF3,REF4};

        // These values are used for Class A Harmonics Check
        public readonly static string CH_CLASS_A = "ClassA";
		/// <summary>
		/// Class names for the harmonics check, stored as text in settings.
		/// </summary>
		public readonly static string CH_CLASS_B = "ClassB";
		public readonly static string CH_CLASS_C = "ClassC";
		public readonly static string CH_CLASS_D = "ClassD";
		// These values are used for Limit table std and mod 
		public readonly static string CH_LIM_TAB_STATUS_STD = "Standard";
		/// <summary>
		/// Tells whether a limit table still holds its standard values or has been changed by the
		/// user.
		/// </summary>
		public readonly static string CH_LIM_TAB_STATUS_MOD = "Modified";

		// MAX no of tables
		public readonly static int MAX_TABLES = 10;
		
		/// <summary>
		/// Represents the Harmonics Table Size.
		/// </summary>
		public readonly static int TABLE_SIZE = 40;
		
		/// <summary>
		/// Represents the MIL Harmonics Table Size.
		/// </summary>
		public readonly static int MIL_TABLE_SIZE = 50;

		/// <summary>
		/// Created once when the class loads and shared by every user for the life of the process.
		/// They must not be disposed, or later drawing that uses them fails.
		/// </summary>
		public readonly static Font ARIAL_BOLD = new Font("Arial",12, FontStyle.Bold );

		public readonly static Font ARIAL_PLAIN = new Font("Arial",12, FontStyle.Regular );

		/// <summary>
		/// No initializer is shown for these fonts, so each stays null unless a static constructor
		/// sets it. Check for null before using them.
		/// </summary>
		public readonly static Font SERIF_BOLD;

		public readonly static Font SERIF_PLAIN;

		public readonly static Font DIALOG_BOLD;

		public readonly static Font DIALOG_PLAIN;

		public readonly static Font SANSSERIF_BOLD;

		public readonly static Font SANSSERIF_PLAIN;

        
        /// <summary>
        ///   This is the name of the standard harmonics table. 
        /// </summary>
        public readonly static String HARMONIC_TABLE_1 = "Table1";

        //Available for future use. If the user wants to add more harmonics.
        //This value depends on the MAX_TABLES value              
        public readonly static String HARMONIC_TABLE_2 = "Table2";
        /// <summary>
        /// The harmonics table names count up to Table10, matching MAX_TABLES = 10. The current
        /// probe table names below use the same strings.
        /// </summary>
        public readonly static String HARMONIC_TABLE_3 = "Table3";
        public readonly static String HARMONIC_TABLE_4 = "Table4";
        public readonly static String HARMONIC_TABLE_5 = "Table5";
        public readonly static String HARMONIC_TABLE_6 = "Table6";
        public readonly static String HARMONIC_TABLE_7 = "Table7";
        public readonly static String HARMONIC_TABLE_8 = "Table8";
        public readonly static String HARMONIC_TABLE_9 = "Table9";
        public readonly static String HARMONIC_TABLE_10 = "Table10";

        //I Probe

       
        /// <summary>
        ///   This is the name of the current probe table. 
        /// </summary>
        public readonly static String IPROBE_TABLE_1 = "Table1";

        //Available for future use. If the user wants to add more Iprobe.
        public readonly static String IPROBE_TABLE_2 = "Table2";
        /// <summary>
        /// Same strings as the HARMONIC_TABLE_* names. If both kinds of table are kept in one
        /// store, their keys can collide.
        /// </summary>
        public readonly static String IPROBE_TABLE_3 = "Table3";
        public readonly static String IPROBE_TABLE_4 = "Table4";
        public readonly static String IPROBE_TABLE_5 = "Table5";
        public readonly static String IPROBE_TABLE_6 = "Table6";
        public readonly static String IPROBE_TABLE_7 = "Table7";
        public readonly static String IPROBE_TABLE_8 = "Table8";
        public readonly static String IPROBE_TABLE_9 = "Table9";
        public readonly static String IPROBE_TABLE_10 = "Table10";
        //Iprobe

        /// <summary>
		/// Comma string.
		/// </summary>
		public readonly static String COMMA =  ",";

		/// <summary>
		/// File separator;
		/// </summary>
		public readonly static String FILE_SEPARATOR = Path.DirectorySeparatorChar.ToString();

		/// <summary>
		/// On string.
		/// </summary>
		public readonly static String ON =  "On",

		/// <summary>
		/// Off string.
		/// </summary>
		OFF =  "Off";

		/// <summary>
		/// CRLF for Appending string with .ini file.
		/// </summary>
		public readonly static String CRLF =  "\r\n";

		/// <summary>
		/// File Not Found for messages.
		/// </summary>
		public readonly static String NOT_FOUND =  ".ini file not found.";

		/// <summary>
		/// CHECKSUM system for recalling file.
		/// </summary>
		public readonly static String SAVE_RECALL_INVALID_CHECKSUM =  " CHECKSUM ERROR WHILE RECALLING FILE ! ";

		/// <summary>
		/// Default String for recalling file.
		/// </summary>
		public readonly static String RECALL_DEFAULT_FILE =  "Default";

		/// <summary>
		/// File name for saving RF Properties
		/// </summary>
		public readonly static String SAVE_RECALL_RECENT_FILE_LIST =  "RF_Properties1.txt";

		/// <summary>
		/// Save Succeeds for message
		/// </summary>
		public readonly static String SAVE_SUCCEEDS =  "saved successfully.";

		/// <summary>
		/// Recall Succeeds for message.
		/// </summary>
		public readonly static String RECALL_SUCCEEDS =  "recalled successfully.";

		/// <summary>
		/// Default State setting.
		/// </summary>
		public readonly static String DEFAULT_SUCCEEDS =  "Default state recalled successfully.";

		/// <summary>
		/// Mode of window for setting.
		/// </summary>
		public readonly static String WINDOW_MODE =  "window-mode";

		/// <summary>
		/// Shown around a file name to build a message: FIRST + name + SECOND, e.g. "Please see
		/// x.csv for post analysis."
		/// </summary>
		public readonly static String FIRST =  "Please see ";

		public readonly static String SECOND  =   " for post analysis.";

        /// <summary>
        /// SEQ_MODE_STRING_SINGLE is "Single".
        /// </summary>
        public readonly static String SEQ_MODE_STRING_SINGLE = "Single";

        /// <summary>
        /// SEQ_MODE_STRING_FREE_RUN is "Free Run".
        /// </summary>
        public readonly static String SEQ_MODE_STRING_FREE_RUN = "Free Run";

        /// <summary>
        /// SEQ_MODE_STRING_SINGLE_NO_ACQ is "Single No Acq".
        /// </summary>
        public readonly static String SEQ_MODE_STRING_SINGLE_NO_ACQ = "Single No Acq";

        /// <summary>
        /// An integer variable which skip three character as due to error code.
        /// </summary>
        public readonly static int ERROR_CODE_LENGTH = 3;

        /// <summary>
        /// CURSOR_GATING_STATE_ON is "ON". 
        /// Represents gating state on.
        /// </summary>
        public readonly static String CURSOR_GATING_STATE_ON = "ON";
 
        /// <summary>
        /// CURSOR_GATING_STATE_OFF is "OFF". 
        /// Represents gating state off.
        /// </summary>
        public readonly static String CURSOR_GATING_STATE_OFF = "OFF";

		/// <summary>
		/// Represents display mode INSTAVU.
		/// </summary>
		public readonly static String DISPLAY_MODE_INSTAVU = "INSTAVU";

		/// <summary>
		/// Represents display mode NORMAL.
		/// </summary>
		public readonly static String DISPLAY_MODE_NORMAL = "NORMAL";

		/// <summary>
		/// Represents the equivalent mode OFF for the horizontal.
		/// </summary>
		public readonly static String EQUVALENT_MODE_OFF = "OFF";

		/// <summary>
		/// Represents the equivalent mode ON for the horizontal.
		/// </summary>
		public readonly static String EQUVALENT_MODE_ON = "ON";

		/// <summary>
		/// Messages for save and recall file validation. EXTENTION is given without the leading
		/// dot.
		/// </summary>
		public readonly static String INVALID_EXTENTION = "File name has invalid extention.";

		public readonly static String INVALID_CHARACTERS = "File name has invalid char(s).";

		public readonly static String EXTENTION = "ini";

		public readonly static String INVALID_DRIVE = "File name has invalid drive.";

		/// <summary>
		/// The drive letter is written directly into the message text.
		/// </summary>
		public readonly static String DRIVE_NOT_READY = "A:\\ is not accessible.";

		/// <summary>
        /// Represents the average plot status.
        /// </summary>
        public readonly static String MEAS_TOTAL_LOSS_AVERAGE_PLOT = "Total Loss Average Plot";

		/// <summary>
        /// Represents the power loss status.
        /// </summary>
		public readonly static String MEAS_TOTAL_LOSS_POWER_LOSS = "Total Loss Power Loss";			

		/// <summary>
		/// Represents the busy time out constant.
		/// </summary>
		public readonly static int BUSY_TIME_OUT = 60000; 

		/// <summary>
		/// The limit in this message is written as text only. The check itself has to use the same
		/// number, 50.
		/// </summary>
		public readonly static string INVALID_LENGTH = "File name should not have more than 50 char(s).";

		public readonly static string ACCESS_DENIED = "File do not have write permission.";

		/// <summary>
		/// Represents the Spectral analysis plot.
		/// </summary>
		public readonly static string MEAS_SPECTRAL_ANALYSIS = "Spectral Analysis";
		/// <summary>
		/// Names for the three harmonics standard variants of the current harmonics measurement.
		/// </summary>
		public readonly static string MEAS_CURRENT_HARMONICS_IECA14  = "Current Harmonics IEC A14";
		public readonly static string MEAS_CURRENT_HARMONICS_MIL = "Current Harmonics MIL";
		public readonly static string MEAS_CURRENT_HARMONICS_IEC = "Current Harmonics IEC";

		public readonly static string MEAS_SPECTRAL_ANALYSIS_DC_BLOCK = "Spectral Analysis DC Block";

		/// <summary>
		/// Smallest record length at which no message is shown to the user.
		/// </summary>
		public readonly static int MIN_REC_LEN_FOR_NO_MESSAGE = 200000;

		/// <summary>
		/// SI and CGS units for magnetic property results. DOUBLE_10000 and DOUBLE_100 are named
		/// scale factors used with these units.
		/// </summary>
		public readonly static string MEAS_MAGNETICPROPERTY_SI_UNIT_FLUX = "T";
		public readonly static string MEAS_MAGNETICPROPERTY_SI_UNIT_MMF = "AT/m";
		public readonly static string MEAS_MAGNETICPROPERTY_CGS_UNIT_FLUX = "Gauss";
		public readonly static string MEAS_MAGNETICPROPERTY_CGS_UNIT_MMF = "Oerstead";
		public readonly static string MEAS_MAGNETICPROPERTY_RESULTS_NA = "-NA-";		
		public readonly static string MEAS_MAGNETICPROPERTY_CGS_AXIX_MMF = "Oe";
		public readonly static double DOUBLE_10000=10000.0;
		public readonly static double DOUBLE_100=100.0;

		/// <summary>
		/// Marks a source slot that has been left unassigned.
		/// </summary>
		public readonly static String CH_NOT_USED = "Unused";
		/// <summary>
		/// Read from DefaultValues_Fields on each use, whichever of the two classes is set up first.
		/// </summary>
		public static String RGPIB_FILE_PATH { get { return DefaultValues_Fields.DEFAULT_TEMP_DIRECTORY; } }
		/// <summary>
		/// Scale factors used to resize the display.
		/// </summary>
		public readonly static double XGA_FACTOR = 1.6;
		public readonly static double XGA_RESCALED_FACTOR = 1.3;
		public readonly static double SOA_YT_ZOOM_POINTS_100 = 100.0;
		public static String HELP_FILE_PATH { get { return DefaultValues_Fields.DEFAULT_PROG_DIRECTORY + @"\DPOPWR.chm"; } }
		public readonly static string APP_NAME = "DPOPWR";
	    /// <summary>
	    /// Number of grid divisions on the display: ten across and eight down.
	    /// </summary>
	    public readonly static int TEN_DIVISION = 10;
        public readonly static int EIGHT_DIVISION = 8;
		/// <summary>
		/// Default firmware strings for each instrument series. They are kept as text, not parsed
		/// versions.
		/// </summary>
		public readonly static string DEFAULT_5K_FIRMWARE="1.0.8";
		public readonly static string DEFAULT_7K_FIRMWARE="2.4.0";
		public readonly static string DEFAULT_6K_FIRMWARE="2.4.0";
		/// <summary>
		/// Application names shown for remote access and in the help file path.
		/// </summary>
		public readonly static string RGPIB_APP_NAME = "Power Measurements 3";

	}
}
