/*
 * Maps each C# field to a fixed string key, grouped by measurement area: power quality, harmonics,
 * ripple, common configuration, spectral analysis, total power quality, inductance, magnetics,
 * switching loss, SOA, error status and four edge-timing groups. Every member is a static readonly
 * string on a struct with no instance fields, so code reads them through the type name and no
 * state changes. Most keys start with a short lowercase group prefix, and related groups repeat
 * the same suffixes. As a result, the key text shows how the groups line up even where the field
 * names differ.
 */
using System;

namespace Zalrotor.Scope.Applications.PWR.interfaces.constants
{
    /// <summary>
    /// The fields are static readonly, not const, so their values are read from this type at run
    /// time. They cannot serve as switch case labels or attribute arguments, and an assembly that
    /// reads them sees a changed value without being rebuilt.
    /// </summary>
    public struct RGPIBPropertyNames_Fields
    {

        //Power Quality control Commands
        public static readonly String RGPIB_PQ_POWER_WAVEFORM_DESTINATION = "pwrQualityPwrDest";
        /// <summary>
        /// The power and energy destination keys form a pair, and the TPQ group repeats that pair
        /// as tpqPwrDest and tpqEnergyDest.
        /// </summary>
        public static readonly String RGPIB_PQ_ENERGY_WAVEFORM_DESTINATION = "pwrQualityEnergyDest";

        /// <summary>
        /// Each of the eight pwrQuality value keys has a tpq counterpart with the same suffix, from
        /// tpqIRMS to tpqFreq. The TPQ set also adds tpqITHD and tpqVTHD, which have no pwrQuality
        /// form.
        /// </summary>
        public static readonly String RGPIB_PQ_IRMS = "pwrQualityIRMS";
        public static readonly String RGPIB_PQ_VRMS = "pwrQualityVRMS";
        public static readonly String RGPIB_PQ_I_CREST_FACTOR = "pwrQualityICrestFactor";
        public static readonly String RGPIB_PQ_V_CREST_FACTOR = "pwrQualityVCrestFactor";
        public static readonly String RGPIB_PQ_TRUE_POWER = "pwrQualityTruePwr";
        public static readonly String RGPIB_PQ_APP_POWER = "pwrQualityAppPwr";
        public static readonly String RGPIB_PQ_POWER_FACTOR = "pwrQualityPwrFactor";
        public static readonly String RGPIB_PQ_FREQUENCY = "pwrQualityFreq";

        //Harmonics control Commands
        //Harmonics Parent
        public static readonly String RGPIB_CH_MEAS_TYPE = "chStdType";
        //Harmonics IEC
        public static readonly String RGPIB_CH_IEC_HARMONIC_TABLE = "chIecHarmonic";
        /// <summary>
        /// Field names and key text use different words here: SIGNAL_TYPE maps to chIecLineFreq. A
        /// search by the field wording will not find the key text, and a search by the key text
        /// will not find the field wording.
        /// </summary>
        public static readonly String RGPIB_CH_IEC_STANDARD_CLASS_TYPE = "chIecClass";
        public static readonly String RGPIB_CH_IEC_SIGNAL_TYPE = "chIecLineFreq";
        /// <summary>
        /// The long SET_TO_IEC_STD_EVENT_COMPLETE name maps to the short key chIecSet. The A14
        /// harmonics group and both TPQ standard groups each have a matching Set key under their
        /// own prefix.
        /// </summary>
        public static readonly String RGPIB_CH_IEC_SET_TO_IEC_STD_EVENT_COMPLETE = "chIecSet";
        //Harmonics AMD
        public static readonly String RGPIB_CH_A14_SIGNAL_TYPE = "chAmdLineFreq";
        /// <summary>
        /// Fields named A14 carry Amd in their key text, as in chAmdFilter and chAmdClass, so the
        /// key holds wording the field name does not.
        /// </summary>
        public static readonly String RGPIB_CH_A14_FILTER_ENABLED = "chAmdFilter";
        public static readonly String RGPIB_CH_A14_INPUT_POWER = "chAmdInputPower";
        public static readonly String RGPIB_CH_A14_POWER_FACTOR = "chAmdPowerFactor";
        public static readonly String RGPIB_CH_A14_FUNDAMENTAL_CURRENT = "chAmdFundCurr";
        public static readonly String RGPIB_CH_A14_CLASS_TYPE = "chAmdClass";
        public static readonly String RGPIB_CH_A14_HARMONIC_TABLE = "chAmdHarmonic";
        /// <summary>
        /// Although the field name says SET_TO_IEC_STD, the key is chAmdSet. It differs from
        /// chIecSet only in the Amd/Iec part, so swapping the two fields would still compile.
        /// </summary>
        public static readonly String RGPIB_CH_A14_SET_TO_IEC_STD_EVENT_COMPLETE = "chAmdSet";
        //Harmonics MIL
        public static readonly String RGPIB_CH_MIL_SIGNAL_TYPE = "chMilLineFreq";
        //Harmonics Result Export
        public static readonly String RGPIB_CH_IPROBE_TABLE_ENABLED = "chIprobeTranImped";
        /// <summary>
        /// This key is chIprobeTranImped, the key of RGPIB_CH_IPROBE_TABLE_ENABLED, with Table
        /// appended. A prefix or contains match on the shorter key also matches this one, and only
        /// an exact comparison tells them apart.
        /// </summary>
        public static readonly String RGPIB_CH_IPROBE_TABLE = "chIprobeTranImpedTable";
        public static readonly String RGPIB_CH_RESULTS_FILE_NAME = "chResultExpFileName";
        public static readonly String RGPIB_CH_RESULTS_EXPORT = "chResultExport";

        //OutPut Ripple Commands
        //Ripple Switching Commands
        public static readonly String RGPIB_RIPPLE_SWT_COUPLING_TYPE = "switchRippleCoupling";
        /// <summary>
        /// The switching and line ripple groups use the same five suffixes under the switchRipple
        /// and lineRipple prefixes: Coupling, BW, Freq, AcqMode and PKPKRipple. The two groups
        /// therefore differ only by prefix.
        /// </summary>
        public static readonly String RGPIB_RIPPLE_SWT_BANDWIDTH = "switchRippleBW";
        public static readonly String RGPIB_RIPPLE_SWT_FREQUENCY_TYPE = "switchRippleFreq";
        public static readonly String RGPIB_RIPPLE_SWT_ACQUISATION_MODE = "switchRippleAcqMode";
        /// <summary>
        /// The PK_PK field maps to a key ending in PKPKRipple, not PKPK alone.
        /// </summary>
        public static readonly String RGPIB_RIPPLE_SWT_PK_PK = "switchRipplePKPKRipple";

        //OutPut Ripple Line Control Commands
        public static readonly String RGPIB_RIPPLE_LINE_COUPLING_TYPE = "lineRippleCoupling";
        public static readonly String RGPIB_RIPPLE_LINE_BANDWIDTH = "lineRippleBW";
        public static readonly String RGPIB_RIPPLE_LINE_FREQUENCY_TYPE = "lineRippleFreq";
        public static readonly String RGPIB_RIPPLE_LINE_ACQUISATION_MODE = "lineRippleAcqMode";
        public static readonly String RGPIB_RIPPLE_LINE_PK_PK = "lineRipplePKPKRipple";
        
        //Common Configuration Control Commands
        public static readonly String RGPIB_COMMON_CONFIG_SOURCE_TYPE = "commonSourceType";
        public static readonly String RGPIB_COMMON_CONFIG_VOLTAGE_SOURCE = "commonVoltSource";
        public static readonly String RGPIB_COMMON_CONFIG_CURRENT_SOURCE = "commonCurrSource";
        public static readonly String RGPIB_COMMON_CONFIG_IPROBE_TYPE = "commonProbeType";
        /// <summary>
        /// These fields drop COMMON_CONFIG from their names, but their keys keep the common prefix,
        /// which places them in the common configuration group by key text.
        /// </summary>
        public static readonly String RGPIB_AM503S_PROBE_TYPE = "commonAM503sProbeType";
        public static readonly String RGPIB_AM503S_PROBE_RANGE = "commonAM503sProbeRange";
        /// <summary>
        /// The field says SHUNT_TRANSFER_IMPEDANCE while the key is commonCurrentTransferImp.
        /// Likewise, the two custom keys below use ScaleFact and PropDelay where the field names
        /// say MUX_FACTOR and DELAY.
        /// </summary>
        public static readonly String RGPIB_CURRENT_SHUNT_TRANSFER_IMPEDANCE = "commonCurrentTransferImp";
        public static readonly String RGPIB_NON_BELTARA_CONNECT_MUX_FACTOR = "commonCustomScaleFact";
        public static readonly String RGPIB_NON_BELTARA_CONNECT_DELAY = "commonCustomPropDelay";

        //Spectral Analysis
        public static readonly String RGPIB_SA_WINDOW_TYPE = "specAnalysisWindowType";
        public static readonly String RGPIB_SA_START_FREQUENCY = "specAnalysisStartFreq";
        public static readonly String RGPIB_SA_STOP_FREQUENCY = "specAnalysisStopFreq";
        public static readonly String RGPIB_SA_DC_BLOCK_REQ = "specAnalysisDCBlock";
        public static readonly String RGPIB_SA_AUTOSETUP_REQ = "specAnalysisAutoSetup";
        public static readonly String RGPIB_SA_SOURCE = "specAnalysisSource";
        public static readonly String RGPIB_SA_RBW_UPDATE = "specAnalysisRBWUpdate";
        /// <summary>
        /// Result name and result save form a key pair, as do indPlotName/indPlotSave,
        /// magPropPlotName/magPropPlotSave and soaPlotImageName/soaPlotImageSave, and each pair
        /// shares its group prefix.
        /// </summary>
        public static readonly String RGPIB_SA_RESULT_NAME = "specAnalysisResultName";
        public static readonly String RGPIB_SA_RESULT_SAVE = "specAnalysisResultSave";

        //Total Power Quality
        public static readonly String RGPIB_TPQ_MEAS_TYPE = "tpqStdType";
        //TPQ IEC
        public static readonly String RGPIB_TPQ_IEC_HARMONIC_TABLE = "tpqIecHarmonic";
        /// <summary>
        /// The TPQ IEC keys repeat the harmonics IEC keys with tpq in place of ch: tpqIecHarmonic,
        /// tpqIecClass, tpqIecLineFreq and tpqIecSet.
        /// </summary>
        public static readonly String RGPIB_TPQ_IEC_STANDARD_CLASS_TYPE = "tpqIecClass";
        public static readonly String RGPIB_TPQ_IEC_SIGNAL_TYPE = "tpqIecLineFreq";
        public static readonly String RGPIB_TPQ_IEC_SET_TO_IEC_STD_EVENT_COMPLETE = "tpqIecSet";
        //TPQ AMD
        public static readonly String RGPIB_TPQ_A14_SIGNAL_TYPE = "tpqAmdLineFreq";
        /// <summary>
        /// As in the harmonics group, A14 fields map to Amd keys. Each of the eight tpqAmd keys
        /// matches a chAmd key once the prefix is removed.
        /// </summary>
        public static readonly String RGPIB_TPQ_A14_FILTER_ENABLED = "tpqAmdFilter";
        public static readonly String RGPIB_TPQ_A14_INPUT_POWER = "tpqAmdInputPower";
        public static readonly String RGPIB_TPQ_A14_POWER_FACTOR = "tpqAmdPowerFactor";
        public static readonly String RGPIB_TPQ_A14_FUNDAMENTAL_CURRENT = "tpqAmdFundCurr";
        public static readonly String RGPIB_TPQ_A14_CLASS_TYPE = "tpqAmdClass";
        public static readonly String RGPIB_TPQ_A14_HARMONIC_TABLE = "tpqAmdHarmonic";
        public static readonly String RGPIB_TPQ_A14_SET_TO_IEC_STD_EVENT_COMPLETE = "tpqAmdSet";
        //TPQ MIL
        public static readonly String RGPIB_TPQ_MIL_SIGNAL_TYPE = "tpqMilLineFreq";
        /// <summary>
        /// These two probe keys sit under the MIL comment but mirror chIprobeTranImped and
        /// chIprobeTranImpedTable with the tpq prefix. Here too, the shorter key is a prefix of the
        /// longer one.
        /// </summary>
        public static readonly String RGPIB_TPQ_IPROBE_TABLE_ENABLED = "tpqIprobeTranImped";
        public static readonly String RGPIB_TPQ_IPROBE_TABLE = "tpqIprobeTranImpedTable";
        //TPQ Results Export
        public static readonly String RGPIB_TPQ_PWR_DESTINATION = "tpqPwrDest";
        public static readonly String RGPIB_TPQ_ENERGY_DESTINATION = "tpqEnergyDest";
        /// <summary>
        /// The result file name and export keys mirror chResultExpFileName and chResultExport with
        /// tpq in place of ch.
        /// </summary>
        public static readonly String RGPIB_TPQ_RESULTS_FILE_NAME  = "tpqResultExpFileName";
        public static readonly String RGPIB_TPQ_RESULTS_EXPORT     = "tpqResultExport";

        public static readonly String RGPIB_TPQ_IRMS = "tpqIRMS";
        public static readonly String RGPIB_TPQ_VRMS = "tpqVRMS";
        public static readonly String RGPIB_TPQ_I_CREST_FACTOR = "tpqICrestFactor";
        public static readonly String RGPIB_TPQ_V_CREST_FACTOR = "tpqVCrestFactor";
        public static readonly String RGPIB_TPQ_TRUE_POWER = "tpqTruePwr";
        public static readonly String RGPIB_TPQ_APP_POWER = "tpqAppPwr";
        public static readonly String RGPIB_TPQ_POWER_FACTOR = "tpqPwrFactor";
        public static readonly String RGPIB_TPQ_FREQUENCY = "tpqFreq";
        public static readonly String RGPIB_TPQ_ITHD = "tpqITHD";
        public static readonly String RGPIB_TPQ_VTHD = "tpqVTHD";

        // Inductance 
        public static readonly String RGPIB_INDUCTANCE_EDGE_SOURCE = "indEdgeSource";
        /// <summary>
        /// The reference and hysteresis levels each get a percentage key and an absolute key. The
        /// same four-key split recurs in the magProp, switchLoss, cp, dc, pw and fm groups, though
        /// the last four end in Hyst rather than HystLevel.
        /// </summary>
        public static readonly String RGPIB_INDUCTANCE_REF_UNITS = "indRefUnits";
        public static readonly String RGPIB_INDUCTANCE_PER_REF_LEVEL = "indPerRefLevel";
        public static readonly String RGPIB_INDUCTANCE_PER_HYS_LEVEL = "indPerHystLevel";
        public static readonly String RGPIB_INDUCTANCE_MATH_DESTINATION = "indMathDestination";
        public static readonly String RGPIB_INDUCTANCE_ABS_REF_LEVEL = "indAbsRefLevel";
        public static readonly String RGPIB_INDUCTANCE_ABS_HYS_LEVEL = "indAbsHystLevel";
        public static readonly String RGPIB_INDUCTANCE_INDUCTANCE_VALUE = "indInductance";
        public static readonly String RGPIB_INDUCTANCE_PLOT_NAME = "indPlotName";
        public static readonly String RGPIB_INDUCTANCE_PLOT_SAVE = "indPlotSave";

        //Magnetic Loss Control Commands
        public static readonly String RGPIB_MAGNETIC_LOSS_CURSOR_GATE = "magLossCursorGating";
        /// <summary>
        /// The magnetic loss group has one gating key and one result key. Its gating key differs
        /// from magPropCursorGating only by Loss in place of Prop.
        /// </summary>
        public static readonly String RGPIB_MAGNETIC_LOSS_POWER_LOSS_VALUE = "magLossPowerLoss";

        //Magnetic Property

        public static readonly String RGPIB_BH_MEAS_TYPE = "bhMeasType";
        /// <summary>
        /// Key wording differs from the field names here: WINDING maps to magPropNoOfWinding and
        /// DUTY to magPropFreqDuty.
        /// </summary>
        public static readonly String RGPIB_MAGNETIC_PROPERTY_WINDING = "magPropNoOfWinding";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_DUTY = "magPropFreqDuty";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_CURSOR = "magPropCursorGating";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_EDGE_SOURCE = "magPropEdgeSource";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_REF_UNITS = "magPropRefUnits";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_ABS_REF_LEVEL = "magPropAbsRefLevel";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_ABS_HYST_LEVEL = "magPropAbsHystLevel";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_PER_REF_LEVEL = "magPropPerRefLevel";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_PER_HYST_LEVEL = "magPropPerHystLevel";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_MATH_DES = "magPropMathDestination";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_UNITS = "magPropUnits";
        /// <summary>
        /// Cross-section area and magnetic length each have an SI key and a CGS key, four keys in
        /// all. The unit system is written in both the field name and the key.
        /// </summary>
        public static readonly String RGPIB_MAGNETIC_PROPERTY_SI_XSECTION_AREA = "magPropSIXSectionArea";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_NUMBER_OF_TURNS = "magPropNumberOfTurns";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_SI_MAG_LENGTH = "magPropSIMagLength";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_CGS_XSECTION_AREA = "magPropCGSXSectionArea";
        /// <summary>
        /// The field name is spelled LENGHTH while its key is magPropCGSMagLength, so a search by
        /// the key text is needed to find it.
        /// </summary>
        public static readonly String RGPIB_MAGNETIC_PROPERTY_CGS_MAG_LENGHTH = "magPropCGSMagLength";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_MUL_WINDING_TYPE = "magPropMulWindingType";
        /// <summary>
        /// The second and third current inputs each have a channel key and a turns key, and Curr2
        /// and Curr3 in the key text match the field names.
        /// </summary>
        public static readonly String RGPIB_MAGNETIC_PROPERTY_CURR2_CHANNEL = "magPropCurr2Channel";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_CURR2_TURNS = "magPropCurr2Turns";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_CURR3_CHANNEL = "magPropCurr3Channel";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_CURR3_TURNS = "magPropCurr3Turns";
        /// <summary>
        /// This key is magCurrRefDestn, without the magProp prefix the rest of the group uses, so
        /// any matching on that prefix misses it.
        /// </summary>
        public static readonly String RGPIB_MAGNETIC_PROPERTY_MAG_CURR_DESTN = "magCurrRefDestn";
        /// <summary>
        /// Several value keys are prefixes of others. magPropBr is a prefix of magPropBrPlus and
        /// magPropBrMinus, and magPropHc of magPropHcmax, magPropHcPlus and magPropHcMinus, so only
        /// an exact comparison separates them.
        /// </summary>
        public static readonly String RGPIB_MAGNETIC_PROPERTY_BPEAK = "magPropBpeak";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_BR = "magPropBr";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_HC = "magPropHc";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_HCMAX = "magPropHcmax";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_IRIPPLE = "magPropIripple";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_PLOTNAME = "magPropPlotName";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_PLOTSAVE = "magPropPlotSave";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_BR_PLUS = "magPropBrPlus";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_BR_MINUS = "magPropBrMinus";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_HC_PLUS = "magPropHcPlus";
        public static readonly String RGPIB_MAGNETIC_PROPERTY_HC_MINUS = "magPropHcMinus";

        // For IEEE Harmonics
        public static readonly String RGPIB_MEAS_SELECT = "measSelect";

        //Peak Detection
        public static readonly String RGPIB_PD_MEAS_TYPE = "pdMeasType";

        //Switching Loss Control Commands
        public static readonly String RGPIB_SWITCHING_LOSS_CURSOR_GATING = "switchLossCursorGating";
        public static readonly String RGPIB_SWITCHING_LOSS_DUTY = "switchLossDuty";
        public static readonly String RGPIB_SWITCHING_LOSS_USER = "switchLossUser";
        public static readonly String RGPIB_SWITCHING_LOSS_DEVICE_TYPE = "switchLossDeviceType";
        public static readonly String RGPIB_SWITCHING_LOSS_RDSON = "switchLossRDSOn";
        public static readonly String RGPIB_SWITCHING_LOSS_VCE = "switchLossVce";
        public static readonly String RGPIB_SWITCHING_LOSS_EDGE_SOURCE = "switchLossEdgeSource";
        public static readonly String RGPIB_SWITCHING_LOSS_SIGNAL_CONDITIONING = "switchLossSignalConditioning";
        public static readonly String RGPIB_SWITCHING_LOSS_FILTER_CURRENT = "switchLossFilterCurrent";
        public static readonly String RGPIB_SWITCHING_LOSS_VOLTAGE = "switchLossVoltage";
        public static readonly String RGPIB_SWITCHING_LOSS_REF_UNITS = "switchLossRefUnits";
        /// <summary>
        /// The reference and hysteresis levels use the Per/Abs split seen in the inductance group.
        /// The field names spell HYSTERISIS while the keys use Hyst.
        /// </summary>
        public static readonly String RGPIB_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL = "switchLossPerRefLevel";
        public static readonly String RGPIB_SWITCHING_LOSS_PERCENTAGE_HYSTERISIS = "switchLossPerHystLevel";
        public static readonly String RGPIB_SWITCHING_LOSS_ABSOLUTE_REF_LEVEL = "switchLossAbsRefLevel";
        public static readonly String RGPIB_SWITCHING_LOSS_ABSOLUTE_HYSTERISIS = "switchLossAbsHystLevel";
        public static readonly String RGPIB_SWITCHING_LOSS_DEVICE_CHANNEL = "switchLossDeviceChannel";
        public static readonly String RGPIB_SWITCHING_LOSS_VI_UNITS = "switchLossVIUnits";
        /// <summary>
        /// The voltage and current levels follow the same split, giving four keys:
        /// switchLossPerVLevel, switchLossPerILevel, switchLossAbsVLevel and switchLossAbsILevel.
        /// </summary>
        public static readonly String RGPIB_SWITCHING_LOSS_PERCENTAGE_VLEVEL = "switchLossPerVLevel";
        public static readonly String RGPIB_SWITCHING_LOSS_PERCENTAGE_ILEVEL = "switchLossPerILevel";
        public static readonly String RGPIB_SWITCHING_LOSS_ABSOLUTE_VLEVEL = "switchLossAbsVLevel";
        public static readonly String RGPIB_SWITCHING_LOSS_ABSOLUTE_ILEVEL = "switchLossAbsILevel";
        public static readonly String RGPIB_SWITCHING_LOSS_SWITCHON = "switchLossSwitchOn";
        public static readonly String RGPIB_SWITCHING_LOSS_VGLEVEL = "switchLossVgLevel";
        /// <summary>
        /// Ton and Toff results each have Min, Max and Avg keys for Loss and for Energy, twelve in
        /// all. TotalLoss and TotalEnergy follow as two more keys.
        /// </summary>
        public static readonly String RGPIB_SWITCHING_LOSS_MIN_TON_LOSS = "switchLossMinTonLoss";
        public static readonly String RGPIB_SWITCHING_LOSS_MAX_TON_LOSS = "switchLossMaxTonLoss";
        public static readonly String RGPIB_SWITCHING_LOSS_AVG_TON_LOSS = "switchLossAvgTonLoss";
        public static readonly String RGPIB_SWITCHING_LOSS_MIN_TON_ENERGY = "switchLossMinTonEnergy";
        public static readonly String RGPIB_SWITCHING_LOSS_MAX_TON_ENERGY = "switchLossMaxTonEnergy";
        public static readonly String RGPIB_SWITCHING_LOSS_AVG_TON_ENERGY = "switchLossAvgTonEnergy";
        public static readonly String RGPIB_SWITCHING_LOSS_MIN_TOFF_LOSS = "switchLossMinToffLoss";
        public static readonly String RGPIB_SWITCHING_LOSS_MAX_TOFF_LOSS = "switchLossMaxToffLoss";
        public static readonly String RGPIB_SWITCHING_LOSS_AVG_TOFF_LOSS = "switchLossAvgToffLoss";
        public static readonly String RGPIB_SWITCHING_LOSS_MIN_TOFF_ENERGY = "switchLossMinToffEnergy";
        public static readonly String RGPIB_SWITCHING_LOSS_MAX_TOFF_ENERGY = "switchLossMaxToffEnergy";
        public static readonly String RGPIB_SWITCHING_LOSS_AVG_TOFF_ENERGY = "switchLossAvgToffEnergy";
        public static readonly String RGPIB_SWITCHING_LOSS_TOTAL_LOSS = "switchLossTotalLoss";
        public static readonly String RGPIB_SWITCHING_LOSS_TOTAL_ENERGY = "switchLossTotalEnergy";


        // SOA 
        public static readonly String RGPIB_SOA_PLOT_TYPE = "soaPlotType";
        /// <summary>
        /// The mask has setup, file name and enable keys. The file name key adds Type, as in
        /// soaMaskTypeFileName, which the field name lacks.
        /// </summary>
        public static readonly String RGPIB_SOA_MASK_SETUP = "soaMaskSetup";
        public static readonly String RGPIB_SOA_MASK_FILENAME = "soaMaskTypeFileName";
        public static readonly String RGPIB_SOA_MASK_ENABLE = "soaMaskEnable";
        public static readonly String RGPIB_SOA_PLOT_IMAGE_NAME = "soaPlotImageName";
        public static readonly String RGPIB_SOA_PLOT_IMAGE_SAVE = "soaPlotImageSave";
        /// <summary>
        /// RGPIB_SOA_STATUS maps to soaResult. The error key below is the bare word status with no
        /// group prefix, like measSelect and pdMeasType above.
        /// </summary>
        public static readonly String RGPIB_SOA_STATUS = "soaResult";

        //Error
        public static readonly String RGPIB_ERROR_STATUS = "status";

        //Clock Period
        public static readonly String RGPIB_CLOCK_PERIOD_SOURCE = "cpSource";
        /// <summary>
        /// The clock period keys use the cp prefix, and the destination key is cpRefDest; the dc,
        /// pw and fm groups use RefDest the same way.
        /// </summary>
        public static readonly String RGPIB_CLOCK_PERIOD_DESTINATION = "cpRefDest";
        public static readonly String RGPIB_CLOCK_PERIOD_EDGE_TYPE = "cpEdgeType";
        public static readonly String RGPIB_CLOCK_PERIOD_PERCENTAGE_REF_LEVEL = "cpPerRefLevel";
        public static readonly String RGPIB_CLOCK_PERIOD_PERCENTAGE_HYSTERISIS_LEVEL = "cpPerHyst";
        public static readonly String RGPIB_CLOCK_PERIOD_ABSOLUTE_REF_LEVEL = "cpAbsRefLevel";
        public static readonly String RGPIB_CLOCK_PERIOD_ABSOLUTE_HYSTERISIS_LEVEL = "cpAbsHyst";
        /// <summary>
        /// Gating maps to cpGatingEnable, and the dc, pw and fm groups also end their gating key in
        /// GatingEnable.
        /// </summary>
        public static readonly String RGPIB_CLOCK_PERIOD_GATING = "cpGatingEnable";
        /// <summary>
        /// EdgeSlope is a separate key from EdgeType. Clock period, duty cycle and frequency
        /// modulation have both, while pulse width has only EdgeType.
        /// </summary>
        public static readonly String RGPIB_CLOCK_PERIOD_EDGE_SLOPE = "cpEdgeSlope";

        //Duty Cycle
        public static readonly String RGPIB_DUTY_CYCLE_SOURCE = "dcSource";
        /// <summary>
        /// Duty cycle repeats all nine clock period suffixes with dc in place of cp and adds
        /// Polarity, ten keys in all.
        /// </summary>
        public static readonly String RGPIB_DUTY_CYCLE_DESTINATION = "dcRefDest";
        public static readonly String RGPIB_DUTY_CYCLE_EDGE_TYPE = "dcEdgeType";
        public static readonly String RGPIB_DUTY_CYCLE_PERCENTAGE_REF_LEVEL = "dcPerRefLevel";
        public static readonly String RGPIB_DUTY_CYCLE_PERCENTAGE_HYSTERISIS_LEVEL = "dcPerHyst";
        public static readonly String RGPIB_DUTY_CYCLE_ABSOLUTE_REF_LEVEL = "dcAbsRefLevel";
        public static readonly String RGPIB_DUTY_CYCLE_ABSOLUTE_HYSTERISIS_LEVEL = "dcAbsHyst";
        public static readonly String RGPIB_DUTY_CYCLE_GATING = "dcGatingEnable";
        /// <summary>
        /// Polarity appears only in the duty cycle and pulse width groups.
        /// </summary>
        public static readonly String RGPIB_DUTY_CYCLE_POLARITY = "dcPolarity";
        public static readonly String RGPIB_DUTY_CYCLE_EDGE_SLOPE = "dcEdgeSlope";

        //Pulse Width
        public static readonly String RGPIB_PULSE_WIDTH_SOURCE = "pwSource";
        /// <summary>
        /// Pulse width has the clock period suffixes except EdgeSlope, plus Polarity, nine keys in
        /// all.
        /// </summary>
        public static readonly String RGPIB_PULSE_WIDTH_DESTINATION = "pwRefDest";
        public static readonly String RGPIB_PULSE_WIDTH_EDGE_TYPE = "pwEdgeType";
        public static readonly String RGPIB_PULSE_WIDTH_PERCENTAGE_REF_LEVEL = "pwPerRefLevel";
        public static readonly String RGPIB_PULSE_WIDTH_PERCENTAGE_HYSTERISIS_LEVEL = "pwPerHyst";
        public static readonly String RGPIB_PULSE_WIDTH_ABSOLUTE_REF_LEVEL = "pwAbsRefLevel";
        public static readonly String RGPIB_PULSE_WIDTH_ABSOLUTE_HYSTERISIS_LEVEL = "pwAbsHyst";
        public static readonly String RGPIB_PULSE_WIDTH_GATING = "pwGatingEnable";
        public static readonly String RGPIB_PULSE_WIDTH_POLARITY = "pwPolarity";

        // frequency modulation
        public static readonly String RGPIB_FREQUENCY_MODULATION_SOURCE = "fmSource";
        /// <summary>
        /// Frequency modulation matches the clock period set key for key: nine keys with fm in
        /// place of cp.
        /// </summary>
        public static readonly String RGPIB_FREQUENCY_MODULATION_DESTINATION = "fmRefDest";
        public static readonly String RGPIB_FREQUENCY_MODULATION_EDGE_TYPE = "fmEdgeType";
        public static readonly String RGPIB_FREQUENCY_MODULATION_PERCENTAGE_REF_LEVEL = "fmPerRefLevel";
        public static readonly String RGPIB_FREQUENCY_MODULATION_PERCENTAGE_HYSTERISIS_LEVEL = "fmPerHyst";
        public static readonly String RGPIB_FREQUENCY_MODULATION_ABSOLUTE_REF_LEVEL = "fmAbsRefLevel";
        public static readonly String RGPIB_FREQUENCY_MODULATION_ABSOLUTE_HYSTERISIS_LEVEL = "fmAbsHyst";
        public static readonly String RGPIB_FREQUENCY_MODULATION_GATING = "fmGatingEnable";
        /// <summary>
        /// No check ties a key's text to its group, so a mistyped suffix still compiles and shows
        /// up only where the key string is used.
        /// </summary>
        public static readonly String RGPIB_FREQUENCY_MODULATION_EDGE_SLOPE = "fmEdgeSlope";
    }
}
