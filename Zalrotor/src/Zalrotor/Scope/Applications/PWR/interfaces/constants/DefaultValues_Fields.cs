/*
 * Collects the program's default settings as read-only static fields: deskew edge levels and
 * channels, folder and file paths under one root folder on the C: drive, channel, reference and
 * math-slot assignments for each measurement, and numeric levels, thresholds and flags. Most
 * values are copied from members of Constants_Fields and the various *ConfigInterface_Fields and
 * *ResultsInterface_Fields types, so this struct mainly records which of their values is the
 * starting one. Most path fields are chained: each is concatenated from an earlier path plus
 * FILE_SEPARATOR, so the root folder feeds almost every derived folder and file. All fields are
 * set once, when the type is first initialized, in the order they are written.
 */
namespace Zalrotor.Scope.Applications.PWR.interfaces.constants
{
    #region Using Clauses
    using Zalrotor.Scope.Applications.PWR.interfaces.config;
    using Zalrotor.Scope.Applications.PWR.interfaces.results;
    #endregion
    /// <summary>
    /// Holds only static fields, so an instance carries no data and the struct acts as a container
    /// for the defaults. Because the fields are static readonly rather than const, callers read
    /// them at run time and they cannot serve as case labels or attribute arguments. Their
    /// initializers run top to bottom on first use of the type; if any initializer throws, the type
    /// initialization fails and every later access to any field here raises
    /// TypeInitializationException.
    /// </summary>
    public struct DefaultValues_Fields
    {
        #region DESKEW INTERFACE CONSTAINTS

        /// <summary>
        /// From-side edge settings: reference level 50, one edge and hysteresis 5.
        /// DESKEW_TO_HYSTERESIS and DESKEW_TO_REFERENCE_LEVEL below, and the DEFAULT_DESKEW_*
        /// fields in the Deskew region near the end, hold the same numbers in separate fields, so
        /// editing one set leaves the others unchanged.
        /// </summary>
        public static readonly double DESKEW_FROM_REFERENCE_LEVEL = 50;
        public static readonly int DESKEW_EDGES = 1;
        public static readonly double DESKEW_FROM_HYSTERESIS = 5;
        /// <summary>
        /// The default from/to channels, CH1 and CH2, name the same two channels as the default
        /// live voltage and current sources of the common configuration further down.
        /// </summary>
        public static readonly string DEFAULT_DESKEW_FROM_SOURCE = Constants_Fields.CH1;
        public static readonly string DEFAULT_DESKEW_TO_SOURCE = Constants_Fields.CH2;
        /// <summary>
        /// The rise-slope member is cast to sbyte so this field has the same type as DESKEW_SLOPE
        /// below; DESKEW_SLOPE is a separate literal and is not derived from this value.
        /// </summary>
        public static readonly sbyte DEFAULT_DESKEW_SLOPE = (sbyte)DeskewConfigInterface_Fields.DESKEW_RISE_SLOPE;
        /// <summary>
        /// DESKEW_SOURCE_TYPE further down is initialized from the same DESKEW_EXTERNAL_SOURCE
        /// member, so the two agree only while both initializers stay as written.
        /// </summary>
        public static readonly string DEFAULT_DESKEW_SOURCE_TYPE = DeskewConfigInterface_Fields.DESKEW_EXTERNAL_SOURCE;

        /// <summary>
        /// A literal sbyte kept apart from DEFAULT_DESKEW_SLOPE; nothing in this struct ties the
        /// two values together.
        /// </summary>
        public static readonly sbyte DESKEW_SLOPE = 2;
        public static readonly double DESKEW_TO_HYSTERESIS = 5;
        public static readonly double DESKEW_TO_REFERENCE_LEVEL = 50;
        /// <summary>
        /// Same channel as DEFAULT_DESKEW_TO_SOURCE above, held in a separate field.
        /// </summary>
        public static readonly string DESKEW_TO_SOURCE = Constants_Fields.CH2;


        #endregion DESKEW INTERFACE CONSTAINTS

        #region FILTER PATHS CONSTANTS

        /// <summary>
        /// Root of almost every path below, built from the drive prefix, FILE_SEPARATOR and two
        /// folder names, so the separator is whatever Constants_Fields supplies. It must stay
        /// declared above every field that concatenates it: static initializers run in textual
        /// order, a field read before its initializer has run is still null, and string
        /// concatenation treats null as empty, so a moved field would silently lose the root and
        /// yield a relative path.
        /// </summary>
        public static readonly string INITIAL_DIRECTORY_PHX = "C:" + Constants_Fields.FILE_SEPARATOR + "BeltaraApplications" + Constants_Fields.FILE_SEPARATOR + "DPOPWR";
        /// <summary>
        /// Second step of a three-level chain: root, then CurrentHarmonics here, then Log on the
        /// next line, which the CH and TPQ log files use.
        /// </summary>
        public static readonly string DEFAULT_CUR_HARMONICS_DIRECTORY_PHX = INITIAL_DIRECTORY_PHX + Constants_Fields.FILE_SEPARATOR + "CurrentHarmonics";
        public static readonly string DEFAULT_LOG_DIRECTORY_PHX = DEFAULT_CUR_HARMONICS_DIRECTORY_PHX + Constants_Fields.FILE_SEPARATOR + "Log";
        /// <summary>
        /// Setup, Temp, Deskew, Images, Waveforms and SOA each add one level to the root with
        /// FILE_SEPARATOR. DEFAULT_SETUP_PATH further down builds its own lower-case setup folder
        /// from the root instead of reusing this field.
        /// </summary>
        public static readonly string DEFAULT_SAVE_RECALL_DIRECTORY = INITIAL_DIRECTORY_PHX + Constants_Fields.FILE_SEPARATOR + "Setup";
        public static readonly string DEFAULT_TEMP_DIRECTORY = INITIAL_DIRECTORY_PHX + Constants_Fields.FILE_SEPARATOR + "Temp";
        public static readonly string DEFAULT_DESKEW_DIRECTORY = INITIAL_DIRECTORY_PHX + Constants_Fields.FILE_SEPARATOR + "Deskew";
        public static readonly string DEFAULT_IMAGES_DIRECTORY = INITIAL_DIRECTORY_PHX + Constants_Fields.FILE_SEPARATOR + "Images";
        public static readonly string DEFAULT_WAVEFORMS_DIRECTORY = INITIAL_DIRECTORY_PHX + Constants_Fields.FILE_SEPARATOR + "Waveforms";
        /// <summary>
        /// Parent of the Masks and Data folders on the next two lines, so it has to stay declared
        /// before them for the same initialization-order reason as the root.
        /// </summary>
        public static readonly string DEFAULT_SOA_DIRECTORY = INITIAL_DIRECTORY_PHX + Constants_Fields.FILE_SEPARATOR + "SOA";
        public static readonly string DEFAULT_SOA_MASK_DIRECTORY = DEFAULT_SOA_DIRECTORY + Constants_Fields.FILE_SEPARATOR + "Masks";
        public static readonly string DEFAULT_SOA_DATA_DIRECTORY = DEFAULT_SOA_DIRECTORY + Constants_Fields.FILE_SEPARATOR + "Data";
        /// <summary>
        /// A numeric default of 1 placed among the path fields; no path depends on it.
        /// </summary>
        public static readonly double DEFAULT_CURRENT_HARMONICS_RATIO_VALUE_IN_IMPEDANCE_TABLE = 1;

        #endregion FILTER PATHS CONSTANTS

        #region LOG PATH CONSTANTS

        /// <summary>
        /// Expanded with a backslash separator this is root\CurrentHarmonics\Log\CHLog.csv. The TPQ
        /// log on the next line sits in the same folder and differs only in its file name.
        /// </summary>
        public static readonly string DEFAULT_CH_FINAL_LOG_PATH = DEFAULT_LOG_DIRECTORY_PHX + Constants_Fields.FILE_SEPARATOR + "CHLog.csv";
        public static readonly string DEFAULT_TPQ_FINAL_LOG_PATH = DEFAULT_LOG_DIRECTORY_PHX + Constants_Fields.FILE_SEPARATOR + "TPQLog.csv";

        #endregion LOG PATH CONSTANTS

        /// <summary>
        /// A file inside the Deskew folder, root\Deskew\Probe_Delays.pds with a backslash
        /// separator; DEFAULT_DESKEW_DIRECTORY is initialized first because it is declared earlier.
        /// </summary>
        public static readonly string DEFAULT_STATIC_DESKEW_PROBES_FILE_PATH = DEFAULT_DESKEW_DIRECTORY + Constants_Fields.FILE_SEPARATOR + "Probe_Delays.pds";

        /// <summary>
        /// Defaults the deskew type to the STATIC member of Constants_Fields; the probe names used
        /// with it are in the Static Deskew region near the end.
        /// </summary>
        public static readonly string DEFAULT_DESKEW_TYPE = Constants_Fields.STATIC;

        public static readonly string DESKEW_SOURCE_TYPE = DeskewConfigInterface_Fields.DESKEW_EXTERNAL_SOURCE;

        #region DEFAULT CONSTANTS

        /// <summary>
        /// Read from Constants rather than Constants_Fields, unlike the channel and slot members
        /// used elsewhere in this struct.
        /// </summary>
        public static readonly string DEFAULT_SELECTED_MEASUREMENT = Constants.SWITCHING_LOSS;

        #region COMMON CONFIG DEFAULT CONSTANTS

        /// <summary>
        /// Live sources default to CH1 for voltage and CH2 for current, reference sources to REF1
        /// and REF2. The two Total Loss regions repeat this pattern with their own fields.
        /// </summary>
        public static readonly string DEFAULT_COMMON_CONFIG_SOURCE_TYPE = Constants_Fields.SOURCE_TYPE_LIVE;
        public static readonly string DEFAULT_COMMON_CONFIG_LIVE_VOLTAGE_SOURCE = Constants_Fields.CH1;
        public static readonly string DEFAULT_COMMON_CONFIG_LIVE_CURRENT_SOURCE = Constants_Fields.CH2;
        public static readonly string DEFAULT_COMMON_CONFIG_REF_VOLTAGE_SOURCE = Constants_Fields.REF1;
        public static readonly string DEFAULT_COMMON_CONFIG_REF_CURRENT_SOURCE = Constants_Fields.REF2;

        public static readonly string DEFAULT_COMMON_CONFIG_IPROBE_TYPE = Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE;
        public static readonly string DEFAULT_COMMON_CONFIG_AM503S_PROBE_TYPE = Constants_Fields.AM503S_PROBE_TYPE_A63X2;
        /// <summary>
        /// Each range takes element 0 of a UI values array while the type initializes. The string
        /// reference is read once, so replacing an array element later does not change these
        /// fields, and an empty array would throw IndexOutOfRangeException inside the type
        /// initializer, leaving the whole struct unusable.
        /// </summary>
        public static readonly string DEFAULT_COMMON_CONFIG_A63X2_RANGE = Constants_Fields.A63X2UIValues[0];
        public static readonly string DEFAULT_COMMON_CONFIG_A6303_RANGE = Constants_Fields.A6303UIValues[0];
        public static readonly string DEFAULT_COMMON_CONFIG_A6304_RANGE = Constants_Fields.A6304UIValues[0];

        #region NON BELTARA CONNECT

        /// <summary>
        /// Shunt transfer impedance 0.5, mux factor 1.0 and propagation delay 0.0 are plain
        /// doubles; the Total Loss regions keep their own 0.5 impedance fields, independent of this
        /// one.
        /// </summary>
        public static readonly double DEFAULT_COMMON_CONFIG_CURRENT_SHUNT_TRANSFER_IMPEDANCE = 0.5;
        public static readonly double DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_MUX_FACTOR = 1.0;
        public static readonly double DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_PROPAGATION_DELAY = 0.0;

        #endregion NON BELTARA CONNECT

        #endregion COMMON CONFIG DEFAULT CONSTANTS

        #region SOA DEFAULT CONSTANTS

        public static readonly string DEFAULT_SOA_PLOT_TYPE = SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT;
        /// <summary>
        /// The file name is appended with a literal backslash instead of FILE_SEPARATOR, giving
        /// root\Images\SOA.jpg; changing FILE_SEPARATOR would not alter that last separator. The
        /// magnetics and core saturation image paths below follow the same pattern.
        /// </summary>
        public static readonly string DEFAULT_SOA_IMAGE_PATH = DEFAULT_IMAGES_DIRECTORY + @"\SOA.jpg";
        public static readonly bool DEFAULT_SOA_PLOT_SCALE = false;
        /// <summary>
        /// Points at the mask folder itself, not at a file inside it.
        /// </summary>
        public static readonly string DEFAULT_SOA_MASK_FILE_PATH = DEFAULT_SOA_MASK_DIRECTORY;
        public static readonly bool DEFAULT_SOA_MASK_ENABLED = false;

        #endregion SOA DEFAULT CONSTANTS

        /// <summary>
        /// Same literal-backslash pattern as the SOA image, giving root\Images\Mag_Prop.jpg.
        /// </summary>
        public static readonly string DEFAULT_MAG_PROPERTY_IMAGE_PATH = DEFAULT_IMAGES_DIRECTORY + @"\Mag_Prop.jpg";

        #region INDIVIDUAL MEASUREMENT DEFAULT CONSTANTS

        #region POWER ENERGY CONSTANTS

        /// <summary>
        /// Power finder type with hysteresis 10 and reference level 50. The Power Energy Constants
        /// region further down holds separate power-loss levels with the same 50/10 pair plus high
        /// 90 and low 10.
        /// </summary>
        public static readonly string DEFAULT_POWER_ENERGY_TYPE = PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER;
        public static readonly string DEFAULT_POWER_ENERGY_MATH_DESTINATION = Constants_Fields.MATH1;
        public static readonly double DEFAULT_POWER_ENERGY_HYSTERISIS = 10;
        public static readonly double DEFAULT_POWER_ENERGY_REF_LEVEL = 50;

        #endregion POWER ENERGY CONSTANTS

        #region DYNAMIC RESISTANCE CONSTANTS

        /// <summary>
        /// Real-time and averaged results default to different math slots, MATH1 and MATH2, so the
        /// two defaults never name the same destination.
        /// </summary>
        public static readonly string DEFAULT_DYNAMIC_RESISTANCE_REAL_TIME_MATH_DESTINATION = Constants_Fields.MATH1;
        public static readonly string DEFAULT_DYNAMIC_RESISTANCE_AVG_MATH_DESTINATION = Constants_Fields.MATH2;

        #endregion DYNAMIC RESISTANCE CONSTANTS

        #region CTR CONSTANTS

        /// <summary>
        /// Most measurements here default to MATH1; where a measurement has a pair of outputs
        /// (power and energy, real-time and average) the second one goes to MATH2.
        /// </summary>
        public static readonly string DEFAULT_CURRENT_TRANSIENT_RESPONSE_MATH_DESTINATION = Constants_Fields.MATH1;

        #endregion CTR CONSTANTS

        #region VTR CONSTANTS

        public static readonly string DEFAULT_VOLTAGE_TRANSIENT_RESPONSE_MATH_DESTINATION = Constants_Fields.MATH1;

        #endregion VTR CONSTANTS

        #region CORE SATURATION CONSTANTS

        public static readonly string DEFAULT_CORE_SATURATION_MATH_DESTINATION = Constants_Fields.MATH1;
        public static readonly string DEFAULT_CORE_SATURATION_PLOT_TYPE = CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_LOSS;
        public static readonly string DEFAULT_CORE_SATURATION_IMAGE_PATH = DEFAULT_IMAGES_DIRECTORY + @"\Core_Saturation.jpg";
        public static readonly string DEFAULT_BH_INDUCTANCE_IMAGE_PATH = DEFAULT_IMAGES_DIRECTORY + @"\Magnetics_Inductance.jpg";
        public static readonly string DEFAULT_BH_IVSINTGV_IMAGE_PATH = DEFAULT_IMAGES_DIRECTORY + @"\Magnetics_I_vs_Int_V.jpg";
        /// <summary>
        /// The three image paths above end in root\Images with literal backslashes. The band level
        /// of 10.0 is independent of the inductance band levels that follow.
        /// </summary>
        public static readonly double DEFAULT_CORE_SATURATION_HYSTERISIS_BAND_LEVEL = 10.0;

        /// <summary>
        /// Inductance defaults come as a units selector set to the percentage member plus two
        /// parallel pairs: hysteresis 5 with reference 50, and absolute hysteresis 10 with absolute
        /// reference 50. The edge source is CH1.
        /// </summary>
        public static readonly double DEFAULT_CORE_SATURATION_INDUCTANCE_HYSTERISIS_BAND_LEVEL = 5.0;
        public static readonly double DEFAULT_CORE_SATURATION_INDUCTANCE_REFERENCE_LEVEL_BAND_LEVEL = 50.0;
        public static readonly string DEFAULT_CORE_SATURATION_INDUCTANCE_EDGE_SOURCE = Constants_Fields.CH1;
        public static readonly string DEFAULT_CORE_SATURATION_INDUCTANCE_REFERENCE_LEVEL_UNITS = CoreSaturationConfigInterface_Fields.CORE_SATURATION_INDUCTANCE_LEVEL_PERCENTAGE;
        public static readonly double DEFAULT_CORE_SATURATION_INDUCTANCE_ABSOLUTE_HYSTERISIS_BAND_LEVEL = 10.0;
        public static readonly double DEFAULT_CORE_SATURATION_INDUCTANCE_ABSOLUTE_REFERENCE_LEVEL_BAND_LEVEL = 50.0;

        /// <summary>
        /// Magnetic property defaults: percentage reference units, one turn, SI units and edge
        /// source CH1. The reference level and hysteresis are 50 and 10, their absolute
        /// counterparts 10 and 3, and the SI and CGS cross-section area and magnetic length all
        /// start at 1.0.
        /// </summary>
        public static readonly string DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_REF_UNITS = CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_LEVEL_PERCENTAGE;
        public static readonly int DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_NUMBER_OF_TURNS = 1;
        public static readonly string DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_UNITS = CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_SI_UNITS;
        public static readonly string DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_EDGE_SOURCE = Constants_Fields.CH1;
        public static readonly double DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_REF_LEVEL = 50.0;
        public static readonly double DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_HYSTERISIS = 10.0;
        public static readonly double DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_REF_LEVEL_ABSOLUTE = 10.0;
        public static readonly double DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_HYSTERISIS_ABSOLUTE = 3.0;
        public static readonly double DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_SI_XSECTION_AREA = 1.0;
        public static readonly double DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_CGS_XSECTION_AREA = 1.0;
        public static readonly double DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_SI_MAGNETIC_LENGTH = 1.0;
        public static readonly double DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_CGS_MAGNETIC_LENGTH = 1.0;
        /// <summary>
        /// All flags in this block start false. MW_SIM_SRC2 defaults to CH3 and MW_SIM_SRC3 to
        /// CH_NOT_USED, both TURNS fields to 1, the popup source to CH1 with one turn, and
        /// MAG_CURRENT_REF_DESTN to REF1.
        /// </summary>
        public static readonly bool DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_PFC_REQ = false;
        public static readonly bool DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_GATING_ENABLED = false;
        public static readonly bool DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_ENABLED = false;
        public static readonly bool DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_PROMPT_ENABLED = false;
        public static readonly string DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_SRC2 = Constants_Fields.CH3;
        public static readonly string DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_SRC3 = Constants_Fields.CH_NOT_USED;
        public static readonly int DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_TURNS2 = 1;
        public static readonly int DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_TURNS3 = 1;
        public static readonly string DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_POPUP_SRC = Constants_Fields.CH1;
        public static readonly int DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_POPUP_TURNS = 1;
        public static readonly string DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_MAG_CURRENT_REF_DESTN = Constants_Fields.REF1;
        /// <summary>
        /// The magnetic loss block repeats the gating and MW flags and sources of the magnetic
        /// property block in its own fields, so each plot type keeps separate defaults with the
        /// same starting values.
        /// </summary>
        public static readonly bool DEFAULT_CORE_SATURATION_MAGNETIC_LOSS_GATING_ENABLED = false;
        public static readonly bool DEFAULT_CORE_SATURATION_MAGNETIC_LOSS_MW_ENABLED = false;
        public static readonly bool DEFAULT_CORE_SATURATION_MAGNETIC_LOSS_MW_PROMPT_ENABLED = false;
        public static readonly string DEFAULT_CORE_SATURATION_MAGNETIC_LOSS_MW_SIM_SRC2 = Constants_Fields.CH3;
        public static readonly string DEFAULT_CORE_SATURATION_MAGNETIC_LOSS_MW_SIM_SRC3 = Constants_Fields.CH_NOT_USED;
        public static readonly string DEFAULT_CORE_SATURATION_MAGNETIC_LOSS_MW_POPUP_SRC = Constants_Fields.CH1;

        #endregion CORE SATURATION CONSTANTS

        #region POWER QUALITY CONSTANTS

        /// <summary>
        /// A literal string rather than a member of a config-interface type, so a comparison
        /// against such a member matches only while the text is identical.
        /// </summary>
        public static readonly string DEFAULT_POWER_QUALITY_FREQUENCY = "PowerQuality50HzFrequency";
        /// <summary>
        /// Custom frequency 400 and tolerance 2 are plain numbers; the power and energy waveforms
        /// default to MATH1 and MATH2.
        /// </summary>
        public static readonly double DEFAULT_POWER_QUALITY_CUSTOM_FREQUENCY_VALUE = 400;
        public static readonly double DEFAULT_POWER_QUALITY_CUSTOM_TOLERANCE_VALUE = 2;
        public static readonly string DEFAULT_POWER_QUALITY_POWER_WAVEFORM_DESTINATION = Constants_Fields.MATH1;
        public static readonly string DEFAULT_POWER_QUALITY_ENERGY_WAVEFORM_DESTINATION = Constants_Fields.MATH2;

        #endregion POWER QUALITY CONSTANTS

        #region CURRENT HARMONICS CONSTANTS

        /// <summary>
        /// Default harmonic table, probe table, class A equipment and 50HZ signal type. The TPQ
        /// region near the end reuses the same four CurrentHarmonicsConfigInterface_Fields members
        /// in its own fields.
        /// </summary>
        public static readonly string DEFAULT_CURRENT_HARMONICS_HARMONIC_TABLE = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_1;
        public static readonly string DEFAULT_CURRENT_HARMONICS_IPROBE_TABLE = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_1;
        public static readonly string DEFAULT_CURRENT_HARMONICS_EQUIP_CLASS = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A;
        public static readonly string DEFAULT_CURRENT_HARMONICS_SIGNAL_TYPE = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_50HZ_FREQUENCY;
        /// <summary>
        /// Power factor 0.55 and input power 100.0; the Amendment14 block below keeps its own input
        /// power, also 100.0, and a power factor of 1.0.
        /// </summary>
        public static readonly double DEFAULT_CURRENT_HARMONICS_POWER_FACTOR = 0.55;
        public static readonly double DEFAULT_CURRENT_HARMONICS_INPUT_POWER = 100.0;

        //Amendment14
        public static readonly bool DEFAULT_CURRENT_HARMONICS_AMENDMENT14_REQ = false;
        /// <summary>
        /// The requirement flag above is off while this filter flag is on, so switching only the
        /// requirement on leaves filtering already enabled. Fundamental current defaults to 16.0.
        /// </summary>
        public static readonly bool DEFAULT_CURRENT_HARMONICS_AMENDMENT14_FILTER_ENABLED = true;
        public static readonly double DEFAULT_CURRENT_HARMONICS_AMENDMENT14_INPUT_POWER = 100.0;
        public static readonly string DEFAULT_CURRENT_HARMONICS_AMENDMENT14_SIGNAL_TYPE = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_AMD14_50HZ_FREQUENCY;
        public static readonly double DEFAULT_CURRENT_HARMONICS_AMENDMENT14_FUNDAMENTAL_CURRENT = 16.0;
        public static readonly double DEFAULT_CURRENT_HARMONICS_AMENDMENT14_POWER_FACTOR = 1.0;
        public static readonly string DEFAULT_CURRENT_HARMONICS_AMENDMENT14_EQUIP_CLASS = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A;
        public static readonly string DEFAULT_CURRENT_HARMONICS_AMENDMENT14_HARMONICS_TABLE = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_1;
        public static readonly string DEFAULT_CURRENT_HARMONICS_AMENDMENT14_STANDARD = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14;

        //MIL Standard
        public static readonly string DEFAULT_CURRENT_HARMONICS_MIL_STANDARD = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL;

        #endregion CURRENT HARMONICS CONSTANTS

        #region RIPPLE CONSTANTS

        /// <summary>
        /// Ripple and the Ripple Line region further down start from the same choices, AC coupling,
        /// 20MHZ bandwidth, 50HZ frequency and high-resolution acquisition, but read them from two
        /// different interface types, so either can change alone. The custom frequency is 10000.
        /// </summary>
        public static readonly string DEFAULT_RIPPLE_COUPLING = RippleConfigInterface_Fields.RIPPLE_AC_COUPLING;
        public static readonly string DEFAULT_RIPPLE_BANDWIDTH = RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_20MHZ;
        public static readonly string DEFAULT_RIPPLE_SWITCHING_FREQUENCY = RippleConfigInterface_Fields.RIPPLE_FREQUENCY_TYPE_50HZ;
        public static readonly double DEFAULT_RIPPLE_CUSTOM_FREQUENCY_VALUE = 10000;
        public static readonly string DEFAULT_RIPPLE_ACQUISATION_MODE = RippleConfigInterface_Fields.RIPPLE_ACQUISATION_MODE_HIGH_RESOLUTION;

        #endregion RIPPLE CONSTANTS

        #region ACTOT CONSTANTS

        /// <summary>
        /// For AC-DC the trigger voltage equals the maximum line voltage (both 230); the DC_DC pair
        /// differs, trigger 50 against maximum 100. Output 1 is ON on CH2, outputs 2 and 3 are OFF
        /// on CH3 and CH4, and all three maximum values are 5.
        /// </summary>
        public static readonly string DEFAULT_ACTOT_LINE_VOLTAGE_SOURCE = Constants_Fields.CH1;
        public static readonly double DEFAULT_ACTOT_MAXIMUM_LINE_VOLTAGE = 230;
        public static readonly double DEFAULT_ACTOT_TRIGGER_VOLTAGE = 230;
        public static readonly double DEFAULT_ACTOT_MAXIMUM_LINE_VOLTAGE_DC_DC = 100;
        public static readonly double DEFAULT_ACTOT_TRIGGER_VOLTAGE_DC_DC = 50;
        public static readonly string DEFAULT_ACTOT_OUTPUT1_STATE = Constants_Fields.ON;
        public static readonly string DEFAULT_ACTOT_OUTPUT2_STATE = Constants_Fields.OFF;
        public static readonly string DEFAULT_ACTOT_OUTPUT3_STATE = Constants_Fields.OFF;
        public static readonly string DEFAULT_ACTOT_OUTPUT1_CHANNEL = Constants_Fields.CH2;
        public static readonly string DEFAULT_ACTOT_OUTPUT2_CHANNEL = Constants_Fields.CH3;
        public static readonly string DEFAULT_ACTOT_OUTPUT3_CHANNEL = Constants_Fields.CH4;
        public static readonly double DEFAULT_ACTOT_OUTPUT1_MAX_VALUE = 5;
        public static readonly double DEFAULT_ACTOT_OUTPUT2_MAX_VALUE = 5;
        public static readonly double DEFAULT_ACTOT_OUTPUT3_MAX_VALUE = 5;
        /// <summary>
        /// Turn-on time limit 0.2, converter type AC_DC and custom frequency 50 complete the
        /// defaults used with the line settings above.
        /// </summary>
        public static readonly double DEFAULT_ACTOT_MAXIMUM_TURN_ON_TIME = 0.2;
        public static readonly string DEFAULT_ACTOT_CONVERTER_TYPE = ACturnOnConfigInterface_Fields.AC_TURN_ON_TIME_CONVERTER_TYPE_AC_DC;
        public static readonly double DEFAULT_ACTOT_ACDC_CUSTOM_FREQUENCY_VALUE = 50;

        #endregion ACTOT CONSTANTS

        #region PULSE WIDTH CONSTANTS

        /// <summary>
        /// Pulse width, clock period, duty cycle and frequency modulation share one layout: source
        /// CH1, reference destination REF1, percentage reference-level type and gating off. They
        /// differ only in the polarity and edge members each takes from its own interface type.
        /// </summary>
        public static readonly string DEFAULT_PULSE_WIDTH_SOURCE = Constants_Fields.CH1;
        public static readonly string DEFAULT_PULSE_WIDTH_REF_DESTINATION = Constants_Fields.REF1;
        public static readonly string DEFAULT_PULSE_WIDTH_REF_LEVEL_TYPE = PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_PERCENTAGE;
        public static readonly string DEFAULT_PULSE_WIDTH_POLARITY = PulseWidthConfigInterface_Fields.PULSE_WIDTH_POLARITY_POSITIVE;
        public static readonly bool DEFAULT_PULSE_WIDTH_GATING_ENABLED = false;

        #endregion PULSE WIDTH CONSTANTS

        #region CLOCK PERIOD CONSTANTS

        public static readonly string DEFAULT_CLOCK_PERIOD_SOURCE = Constants_Fields.CH1;
        public static readonly string DEFAULT_CLOCK_PERIOD_REF_DESTINATION = Constants_Fields.REF1;
        public static readonly string DEFAULT_CLOCK_PERIOD_REF_LEVEL_TYPE = ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_PERCENTAGE;
        public static readonly string DEFAULT_CLOCK_PERIOD_EDGE = ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_EDGE_RISING;
        public static readonly bool DEFAULT_CLOCK_PERIOD_GATING_ENABLED = false;

        #endregion CLOCK PERIOD CONSTANTS

        #region DUTY CYCLE CONSTANTS

        public static readonly string DEFAULT_DUTY_CYCLE_SOURCE = Constants_Fields.CH1;
        public static readonly string DEFAULT_DUTY_CYCLE_REF_DESTINATION = Constants_Fields.REF1;
        public static readonly string DEFAULT_DUTY_CYCLE_REF_LEVEL_TYPE = DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_PERCENTAGE;
        public static readonly string DEFAULT_DUTY_CYCLE_POLARITY = DutyCycleConfigInterface_Fields.DUTY_CYCLE_POLARITY_POSITIVE;
        public static readonly string DEFAULT_DUTY_CYCLE_EDGE = DutyCycleConfigInterface_Fields.DUTY_CYCLE_EDGE_RISING;
        public static readonly bool DEFAULT_DUTY_CYCLE_GATING_ENABLED = false;

        #endregion DUTY CYCLE CONSTANTS

        #region FREEQUENCY MODULATION CONSTANTS

        public static readonly string DEFAULT_FREQUENCY_MODULATION_SOURCE = Constants_Fields.CH1;
        public static readonly string DEFAULT_FREQUENCY_MODULATION_REF_DESTINATION = Constants_Fields.REF1;
        public static readonly string DEFAULT_FREQUENCY_MODULATION_REF_LEVEL_TYPE = FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_PERCENTAGE;
        public static readonly string DEFAULT_FREQUENCY_MODULATION_EDGE = FrequencyConfigInterface_Fields.FREQUENCY_EDGE_RISING;
        public static readonly bool DEFAULT_FREQUENCY_MODULATION_GATING_ENABLED = false;

        #endregion FREEQUENCY MODULATION CONSTANTS

        #region CLO CONSTANTS

        /// <summary>
        /// Percentage levels are ordered low 10, mid 50, high 90, with hysteresis 3; the voltage
        /// set keeps the same order, -1, 0, 1, with hysteresis 6.
        /// </summary>
        public static readonly double DEFAULT_CLO_REF_LEVEL_PERCENTAGE_MID = 50;
        public static readonly double DEFAULT_CLO_REF_LEVEL_PERCENTAGE_HIGH = 90;
        public static readonly double DEFAULT_CLO_REF_LEVEL_PERCENTAGE_HYSTERESIS = 3;
        public static readonly double DEFAULT_CLO_REF_LEVEL_PERCENTAGE_LOW = 10;

        public static readonly double DEFAULT_CLO_REF_LEVEL_VOLTAGE_MID = 0;
        public static readonly double DEFAULT_CLO_REF_LEVEL_VOLTAGE_HIGH = 1;
        public static readonly double DEFAULT_CLO_REF_LEVEL_VOLTAGE_HYSTERESIS = 6;
        public static readonly double DEFAULT_CLO_REF_LEVEL_VOLTAGE_LOW = -1;

        #endregion CLO CONSTANTS

        #region TOTAL LOSS PRIMARY CONSTANTS

        /// <summary>
        /// Primary defaults use CH1/CH2, REF1/REF2 and MATH1; the secondary set below uses CH3/CH4,
        /// REF3/REF4 and MATH2, so by default the two sides never share a channel, reference or
        /// math slot.
        /// </summary>
        public static readonly string DEFAULT_TL_PL_LIVE_VOLTAGE_SOURCE = Constants_Fields.CH1;
        public static readonly string DEFAULT_TL_PL_LIVE_CURRENT_SOURCE = Constants_Fields.CH2;
        public static readonly string DEFAULT_TL_PL_REF_VOLTAGE_SOURCE = Constants_Fields.REF1;
        public static readonly string DEFAULT_TL_PL_REF_CURRENT_SOURCE = Constants_Fields.REF2;
        public static readonly string DEFAULT_TL_PL_MATH_DESTINATION = Constants_Fields.MATH1;

        public static readonly string DEFAULT_TL_PL_IPROBE_TYPE = Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE;
        public static readonly string DEFAULT_TL_PL_AM503S_PROBE_TYPE = Constants_Fields.AM503S_PROBE_TYPE_A63X2;
        /// <summary>
        /// Same element-0 reads as the common configuration ranges, with the same read-once and
        /// empty-array behaviour at type initialization.
        /// </summary>
        public static readonly string DEFAULT_TL_PL_A63X2_RANGE = Constants_Fields.A63X2UIValues[0];
        public static readonly string DEFAULT_TL_PL_A6303_RANGE = Constants_Fields.A6303UIValues[0];
        public static readonly string DEFAULT_TL_PL_A6304_RANGE = Constants_Fields.A6304UIValues[0];
        public static readonly double DEFAULT_TL_PL_CURRENT_SHUNT_TRANSFER_IMPEDANCE = 0.5;

        #endregion TOTAL LOSS PRIMARY CONSTANTS

        #region TOTAL LOSS SEC SOURCE CONSTANTS

        public static readonly string DEFAULT_TL_AP_LIVE_VOLTAGE_SOURCE = Constants_Fields.CH3;
        public static readonly string DEFAULT_TL_AP_LIVE_CURRENT_SOURCE = Constants_Fields.CH4;
        public static readonly string DEFAULT_TL_AP_REF_VOLTAGE_SOURCE = Constants_Fields.REF3;
        public static readonly string DEFAULT_TL_AP_REF_CURRENT_SOURCE = Constants_Fields.REF4;
        public static readonly string DEFAULT_TL_AP_MATH_DESTINATION = Constants_Fields.MATH2;

        public static readonly string DEFAULT_TL_AP_IPROBE_TYPE = Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE;
        public static readonly string DEFAULT_TL_AP_AM503S_PROBE_TYPE = Constants_Fields.AM503S_PROBE_TYPE_A63X2;
        public static readonly string DEFAULT_TL_AP_A63X2_RANGE = Constants_Fields.A63X2UIValues[0];
        public static readonly string DEFAULT_TL_AP_A6303_RANGE = Constants_Fields.A6303UIValues[0];
        public static readonly string DEFAULT_TL_AP_A6304_RANGE = Constants_Fields.A6304UIValues[0];
        public static readonly double DEFAULT_TL_AP_CURRENT_SHUNT_TRANSFER_IMPEDANCE = 0.5;

        #endregion TOTAL LOSS SEC SOURCE CONSTANTS

        #region TPQ CONSTANTS

        /// <summary>
        /// Copies the current harmonics table, probe table, class and signal type choices; power
        /// and energy results default to MATH1 and MATH2.
        /// </summary>
        public static readonly string DEFAULT_TPQ_HARMONIC_TABLE = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_1;
        public static readonly string DEFAULT_TPQ_IPROBE_TABLE = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_1;
        public static readonly string DEFAULT_TPQ_EQUIP_CLASS_TYPE = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A;
        public static readonly string DEFAULT_TPQ_SIGNAL_TYPE = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_50HZ_FREQUENCY;
        public static readonly string DEFAULT_TPQ_POWER_MATH_DESTINATION = Constants_Fields.MATH1;
        public static readonly string DEFAULT_TPQ_ENERGY_MATH_DESTINATION = Constants_Fields.MATH2;

        #endregion TPQ CONSTANTS

        #region RECALL&SAVE CONSTANTS

        /// <summary>
        /// The save name is a literal while the recall name comes from
        /// Constants_Fields.RECALL_DEFAULT_FILE, so the two need not match.
        /// </summary>
        public static readonly string DEFAULT_SAVE_NAME = @"setup1";
        public static readonly string DEFAULT_RECALL_NAME = Constants_Fields.RECALL_DEFAULT_FILE;
        /// <summary>
        /// The @ before INITIAL_DIRECTORY_PHX marks a verbatim identifier and refers to the same
        /// field; it does not make a verbatim string. With a backslash separator the result is
        /// root\setup\setup.ini, built independently of DEFAULT_SAVE_RECALL_DIRECTORY.
        /// </summary>
        public static readonly string DEFAULT_SETUP_PATH = @INITIAL_DIRECTORY_PHX + Constants_Fields.FILE_SEPARATOR + "setup" + Constants_Fields.FILE_SEPARATOR + "setup.ini";

        #endregion RECALL&SAVE CONSTANTS

        #endregion INDIVIDUAL MEASUREMENT DEFAULT CONSTANTS

        #endregion DEFAULT CONSTANTS

        #region TestRunner Paths

        /// <summary>
        /// An absolute literal under Program Files, not derived from INITIAL_DIRECTORY_PHX, so
        /// changing the root leaves it untouched.
        /// </summary>
        public static readonly string DEFAULT_PROG_DIRECTORY = @"C:\Program Files\BeltaraApplications\DPOPWR";

        #endregion TestRunner Paths

        #region Report Generator Paths

        /// <summary>
        /// Verbatim identifier again; the tail is a verbatim string with an embedded backslash,
        /// giving root\ReportGenerator\Reports, and that inner backslash stays fixed whatever
        /// FILE_SEPARATOR holds.
        /// </summary>
        public static readonly string DEFAULT_REPORT_DIRECTORY = @INITIAL_DIRECTORY_PHX + Constants_Fields.FILE_SEPARATOR + @"ReportGenerator\Reports";

        #endregion Report Generator Paths

        #region Beltara Probes

        public static readonly string DEFAULT_BELTARA_PROBE_RANGE = "Not Applicable";

        #endregion Beltara Probes

        #region Deskew

        /// <summary>
        /// Same values as DESKEW_EDGES, DESKEW_FROM_HYSTERESIS, DESKEW_FROM_REFERENCE_LEVEL,
        /// DESKEW_TO_HYSTERESIS and DESKEW_TO_REFERENCE_LEVEL at the top, set by independent
        /// initializers.
        /// </summary>
        public static readonly int DEFAULT_DESKEW_EDGES = 1;
        public static readonly double DEFAULT_DESKEW_FROM_HYSTERESIS = 5;
        public static readonly double DEFAULT_DESKEW_FROM_REFERENCE_LEVEL = 50;
        public static readonly double DEFAULT_DESKEW_TO_HYSTERESIS = 5;
        public static readonly double DEFAULT_DESKEW_TO_REFERENCE_LEVEL = 50;

        #endregion Deskew

        #region Push Pull

        /// <summary>
        /// Edge finder and push-pull both start false; the high level 45 sits above the low level
        /// 10.
        /// </summary>
        public static readonly bool DEFAULT_PREFERENCES_HIGH_LOW_EDGE_FINDER = false;
        public static readonly bool DEFAULT_PUSH_PULL_STATE = false;
        public static readonly double DEFAULT_PUSH_PULL_HIGH_LEVEL = 45;
        public static readonly double DEFAULT_PUSH_PULL_LOW_LEVEL = 10;

        #endregion Push Pull

        #region Ripple Line

        /// <summary>
        /// Parallel to the Ripple region above, read from RippleLineConfigInterface_Fields instead.
        /// </summary>
        public static readonly string DEFAULT_RIPPLE_LINE_ACQUISATION_MODE = RippleLineConfigInterface_Fields.RIPPLE_LINE_ACQUISATION_MODE_HIGH_RESOLUTION;
        public static readonly string DEFAULT_RIPPLE_LINE_BANDWIDTH = RippleLineConfigInterface_Fields.RIPPLE_LINE_BANDWIDTH_20MHZ;
        public static readonly string DEFAULT_RIPPLE_LINE_COUPLING = RippleLineConfigInterface_Fields.RIPPLE_LINE_AC_COUPLING;
        public static readonly string DEFAULT_RIPPLE_LINE_FREQUENCY = RippleLineConfigInterface_Fields.RIPPLE_LINE_FREQUENCY_50HZ;

        #endregion Ripple Line

        #region SOA Frame

        /// <summary>
        /// The SOA frame, warning, probe-table status and last-recalled-settings flags in this and
        /// the next regions all start false.
        /// </summary>
        public static readonly bool DEFAULT_PREFERENCES_SOA_FRAME_MODE = false;

        #endregion SOA Frame

        #region Show Warning Messages

        public static readonly bool DEFAULT_PREFERENCES_SHOW_WARNING = false;

        #endregion Show Warning Messages

        #region Common Configuration

        public static readonly bool DEFAULT_CURRENT_HARMONICS_IPROBE_TABLE_STATUS = false;

        public static readonly bool DEFAULT_LAST_RECALLED_SETTINGS = false;

        #endregion Common Configuration

        #region Report Generator Constants

        /// <summary>
        /// An ordinary string with escaped backslashes, so the tail contributes fixed backslashes
        /// as in DEFAULT_REPORT_DIRECTORY: root\ReportGenerator\Templates\HiPower_finder.rgt.
        /// </summary>
        public static readonly string DEFAULT_TEMPLATE_PATH = INITIAL_DIRECTORY_PHX + Constants_Fields.FILE_SEPARATOR + "ReportGenerator\\Templates\\HiPower_finder.rgt";

        public static readonly string DEFAULT_LAYOUT_PATH = INITIAL_DIRECTORY_PHX + Constants_Fields.FILE_SEPARATOR + "ReportGenerator\\Layouts\\Power_Device.rpl";

        /// <summary>
        /// Holds the same text as DEFAULT_TEMPLATE_PATH, built by a separate expression, so editing
        /// one leaves the other as it was.
        /// </summary>
        public static readonly string DEFAULT_REPORT_PATH = INITIAL_DIRECTORY_PHX + Constants_Fields.FILE_SEPARATOR + "ReportGenerator\\Templates\\HiPower_finder.rgt";

        #endregion Report Generator Constants

        #region  Static Deskew

        /// <summary>
        /// The from and to probe names used with the STATIC deskew type are plain literals, not
        /// members of another constants type.
        /// </summary>
        public static readonly string DEFAULT_STATIC_DESKEW_FROM_PROBE = "P5205";

        public static readonly string DEFAULT_STATIC_DESKEW_TO_PROBE = "TCP202";

        #endregion Static Deskew

        #region SEQUENCING CONFIGURATION

        /// <summary>
        /// Sequencing starts in the single mode taken from Constants_Fields.
        /// </summary>
        public static readonly string DEFAULT_SEQUENCING_MODE = Constants_Fields.SEQ_MODE_STRING_SINGLE;

        #endregion SEQUENCING CONFIGURATION

        #region CTR CONSTANTS

        /// <summary>
        /// The reference type comes from a results interface type, not a config one. The PERCENTAGE
        /// pair is 90/10 and the AMPERE pair 10/1; hysteresis is 10 with an absolute 0.15,
        /// reference level 50 with an absolute 5, the first edge and zoom off. The VTR region
        /// mirrors every number, with VOLTAGE fields in place of AMPERE fields.
        /// </summary>
        public static readonly string DEFAULT_CTR_REF_TYPE = CTRResultsInterface_Fields.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE;
        public static readonly double DEFAULT_CTR_REF_LEVEL_AMPERE_HIGH = 10;
        public static readonly double DEFAULT_CTR_REF_LEVEL_AMPERE_LOW = 1;
        public static readonly double DEFAULT_CTR_REF_LEVEL_PERCENTAGE_HIGH = 90;
        public static readonly double DEFAULT_CTR_REF_LEVEL_PERCENTAGE_LOW = 10;
        public static readonly int DEFAULT_CTR_EDGE_NUMBER = 1;
        public static readonly bool DEFAULT_CTR_ZOOM_ENABLED = false;
        public static readonly double DEFAULT_CTR_HYSTERISIS = 10;
        public static readonly double DEFAULT_CTR_HYSTERISIS_ABSOLUTE = 0.15;
        public static readonly double DEFAULT_CTR_REF_LEVEL = 50;
        public static readonly double DEFAULT_CTR_REF_LEVEL_ABSOLUTE = 5;

        #endregion CTR CONSTANTS

        #region VTR CONSTANTS

        public static readonly string DEFAULT_VTR_REF_TYPE = VTRResultsInterface_Fields.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE;
        public static readonly double DEFAULT_VTR_REF_LEVEL_VOLTAGE_HIGH = 10;
        public static readonly double DEFAULT_VTR_REF_LEVEL_VOLTAGE_LOW = 1;
        public static readonly double DEFAULT_VTR_REF_LEVEL_PERCENTAGE_HIGH = 90;
        public static readonly double DEFAULT_VTR_REF_LEVEL_PERCENTAGE_LOW = 10;
        public static readonly int DEFAULT_VTR_EDGE_NUMBER = 1;
        public static readonly bool DEFAULT_VTR_ZOOM_ENABLED = false;
        public static readonly double DEFAULT_VTR_HYSTERISIS = 10;
        public static readonly double DEFAULT_VTR_HYSTERISIS_ABSOLUTE = 0.15;
        public static readonly double DEFAULT_VTR_REF_LEVEL = 50;
        public static readonly double DEFAULT_VTR_REF_LEVEL_ABSOLUTE = 5;

        #endregion VTR CONSTANTS

        #region Current Harmonics Constants

        /// <summary>
        /// The overall standard defaults to IEC; the AMD14 and MIL standard members sit in
        /// DEFAULT_CURRENT_HARMONICS_AMENDMENT14_STANDARD and
        /// DEFAULT_CURRENT_HARMONICS_MIL_STANDARD above. MIL defaults are a 400HZ signal type, kVA
        /// rating 1 and volts rating 115.
        /// </summary>
        public static readonly string DEFAULT_CURRENT_HARMONICS_STANDARD = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC;
        public static readonly string DEFAULT_CURRENT_HARMONICS_MIL_SIGNAL_TYPE = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_400HZ_FREQUENCY;
        public static readonly double DEFAULT_CURRENT_HARMONICS_MIL_UNIT_KVA_RATING = 1;
        public static readonly double DEFAULT_CURRENT_HARMONICS_MIL_UNIT_VOLTS_RATING = 115;

        #endregion Current Harmonics Constants

        #region Power Energy Constants

        /// <summary>
        /// Power-loss levels use the percentage type: reference 50, hysteresis 10, high 90, low 10.
        /// The total loss magnetic hysteresis of 10 is a separate field.
        /// </summary>
        public static readonly string DEFAULT_POWER_ENERGY_POWER_LOSS_LEVEL_TYPE = PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_LOSS_LEVEL_PERCENTAGE;
        public static readonly double DEFAULT_POWER_ENERGY_POWER_LOSS_REF_LEVEL = 50;
        public static readonly double DEFAULT_POWER_ENERGY_POWER_LOSS_HYST_LEVEL = 10;
        public static readonly double DEFAULT_POWER_ENERGY_POWER_LOSS_HIGH_LEVEL = 90;
        public static readonly double DEFAULT_POWER_ENERGY_POWER_LOSS_LOW_LEVEL = 10;
        public static readonly double DEFAULT_TOTAL_LOSS_MAGNETIC_LOSS_HYSTERESIS = 10;

        #endregion Power Energy Constants

        #region Spectral Analysis Constants

        /// <summary>
        /// Rectangular window, start frequency 50 below stop 10000, RBW 100, autosetup on but
        /// ripple autosetup off, and source CH1.
        /// </summary>
        public static readonly string DEFAULT_SPECTRAL_ANALYSIS_WINDOW_TYPE = SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_RECTANGULAR;
        public static readonly double DEFAULT_SPECTRAL_ANALYSIS_START_FREQUENCY = 50;
        public static readonly double DEFAULT_SPECTRAL_ANALYSIS_STOP_FREQUENCY = 10000;
        public static readonly double DEFAULT_SPECTRAL_ANALYSIS_RBW = 100;
        public static readonly bool DEFAULT_SPECTRAL_ANALYSIS_RIPPLE_AUTOSETUP_REQ = false;
        public static readonly bool DEFAULT_SPECTRAL_ANALYSIS_AUTOSETUP_REQ = true;
        public static readonly string DEFAULT_SPECTRAL_ANALYSIS_SOURCE = Constants_Fields.CH1;
        /// <summary>
        /// A single double of -1, unlike the positive RBW above, despite the ARRAY in its name.
        /// </summary>
        public static readonly double DEFAULT_SPECTRAL_ANALYSIS_RBW_ARRAY = -1;

        #endregion Spectral Analysis Constants

        #region Switching Loss Constants

        /// <summary>
        /// Signal conditioning and filtering start on; cursor gating, PFC, gate voltage, user RDSON
        /// and switch-on start off. The power factor type is automatic.
        /// </summary>
        public static readonly bool DEFAULT_SWITCHING_LOSS_SIGNAL_CONDITION_ENABLED = true;
        public static readonly bool DEFAULT_SWITCHING_LOSS_CURSOR_GATING_ENABLED = false;
        public static readonly bool DEFAULT_SWITCHING_LOSS_PFC_ENABLED = false;
        public static readonly string DEFAULT_SWITCHING_LOSS_POWER_FACTOR_TYPE = PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_POWER_FACTOR_TYPE_AUTOMATIC;
        public static readonly bool DEFAULT_SWITCHING_LOSS_GATE_VOLTAGE_ENABLED = false;
        /// <summary>
        /// The edge source is CH3, outside the CH1/CH2 voltage and current pair of the common
        /// configuration.
        /// </summary>
        public static readonly string DEFAULT_SWITCHING_LOSS_EDGE_SOURCE = Constants_Fields.CH3;
        public static readonly string DEFAULT_SWITCHING_LOSS_MATH_DESTINATION = Constants_Fields.MATH1;
        /// <summary>
        /// Edge levels come as an absolute pair (reference 50, hysteresis 5) and a percentage pair
        /// (reference 50, hysteresis 10); the level type defaults to the percentage member.
        /// </summary>
        public static readonly string DEFAULT_SWITCHING_LOSS_EDGE_LEVEL_TYPE = PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_PERCENTAGE;
        public static readonly double DEFAULT_SWITCHING_LOSS_ABSOLUTE_REF_LEVEL = 50;
        public static readonly double DEFAULT_SWITCHING_LOSS_ABSOLUTE_HYST_LEVEL = 5;
        public static readonly double DEFAULT_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL = 50;
        public static readonly double DEFAULT_SWITCHING_LOSS_PERCENTAGE_HYST_LEVEL = 10;
        public static readonly bool DEFAULT_SWITCHING_LOSS_FILTER_ENABLED = true;
        public static readonly string DEFAULT_SWITCHING_LOSS_VNI_LEVEL_TYPE = PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE;
        public static readonly double DEFAULT_SWITCHING_LOSS_ABSOLUTE_V_LEVEL = 5;
        public static readonly double DEFAULT_SWITCHING_LOSS_ABSOLUTE_I_LEVEL = 1;
        public static readonly double DEFAULT_SWITCHING_LOSS_PERCENTAGE_V_LEVEL = 5;
        public static readonly double DEFAULT_SWITCHING_LOSS_PERCENTAGE_I_LEVEL = 5;
        /// <summary>
        /// An RDSON value of 0.02 sits alongside RDSON_USER_ENABLED false; the device defaults to
        /// an N-channel MOSFET with VCE 2 and VG level 1.5.
        /// </summary>
        public static readonly double DEFAULT_SWITCHING_LOSS_RDSON_VALUE = 0.02;
        public static readonly bool DEFAULT_SWITCHING_LOSS_RDSON_USER_ENABLED = false;
        public static readonly string DEFAULT_SWITCHING_LOSS_NPCHANNEL = PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL;
        public static readonly string DEFAULT_SWITCHING_LOSS_DEVICE_TYPE = PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_MOSFET;
        public static readonly double DEFAULT_SWITCHING_LOSS_VCE_VALUE = 2;
        public static readonly double DEFAULT_SWITCHING_LOSS_VG_LEVEL = 1.5;
        public static readonly bool DEFAULT_SWITCHING_LOSS_SWITCHON_ENABLED = false;

        #endregion Switching Loss Constants
    }
}
