using System;
using System.Collections.Generic;

namespace Zalrotor.Scope.Applications.PWR.interfaces.constants
{
    /// <summary>
    /// To List Property keys available in the SOA UI. These keys are used to identify the properties bind with UI components.
    /// Use these keys to bind the Manager methods or properties with SOAUI to convey and sync the data between methods/properties and UI. 
    /// Developer should ensure that only value type data is conveyed through these properties.Primitive data types are also bind with UI.
    /// Hence Primitive data type also can be used for property banding.
    /// </summary>
    public struct PropertyNameConstants
    {
        /// <summary>
        /// Get the Property key for results for Open Correction
        /// </summary>
        public readonly static string RESULTS = "results";
        /// <summary>
        /// The key is matched as exact text, so the space inside "Source Type" and its capitals are
        /// part of it. Whatever reads or writes this property must use this field rather than
        /// retyping the words. Because these are static readonly fields and not const, the value is
        /// read at run time and not copied into other assemblies when they compile. For the same
        /// reason it cannot be used as a switch case label or an attribute argument.
        /// </summary>
        public readonly static string SOURCE_TYPE = "Source Type";
        /// <summary>
        /// This key and the directory key below are written as spaced words, like the TPQ log pair
        /// further down, unlike the joined camel-case keys elsewhere. Comparison is by exact
        /// string, so a lookup with "CHLogDestinationFileName" would not match.
        /// </summary>
        public readonly static string CH_LOG_DESTINATION_FILE_NAME = "CH Log Destination File Name";
        /// <summary>
        /// This pairs with the destination file name key above. The directory and the file name are
        /// separate properties, so each is set and read under its own key.
        /// </summary>
        public readonly static string CH_LOG_DIRECTORY_NAME = "CH Log Directory Name";
        /// <summary>
        /// This key starts lower case, like "results" and "value", so a lookup spelled
        /// "TextChanged" would not match it.
        /// </summary>
        public readonly static string TEXT_CHANGED = "textChanged";
         /// <summary>
        /// Get the property key for name of currently selected Algorithm
        /// </summary>
        public readonly static string SELECTED_ALGORITHM_NAME = "SelectedAlgorithmName";

        /// <summary>
        /// Get the Property Key for changing Plot Type between B-V or C-V for SOA
        /// </summary>
        public readonly static string SOA_PLOT_TYPE = "SOAPlotType";

        /// <summary>
        /// Get the Property key for information message which has to be shown on MessageNotifier
        /// </summary>
        public readonly static string INFORMATION_MESSAGE = "InformationMessage";

        /// <summary>
        /// Get the property key to dispose Information Message.
        /// </summary>
        public readonly static string INFORMATION_MESSAGE_DISPOSE = "InformationMessageDispose";

        /// <summary>
        /// Get the property key for the SOA plot scale.
        /// </summary>
        public readonly static string SOA_PLOT_SCALE = "SOAPlotScale";

        /// <summary>
        /// Get Property Key for tha File Path locaiton for saving the Safe Operating Mask 
        /// </summary>
        public readonly static string SOA_MASK_SAVE_FILEPATH = "SOAMaskSaveFilePath";


        /// <summary>
        /// Get Property Key for tha File Path locaiton for retrieving the Safe Operating Mask 
        /// </summary>
        public readonly static string SOA_MASK_RETRIVE_FILEPATH = "SOAMaskRetriveFilePath";

        /// <summary>
        /// Get Property Key to indicate whether to display the safe Operating area
        /// </summary>
        public readonly static string SOA_MASK_ENABLE = "SOAMaskEnable";

        /// <summary>
        /// Gets Power Energy measurement type property key
        /// </summary>
        public readonly static string POWER_ENERGY_MEASUREMENT_TYPE = "PowerEnergyMeasurementType";

        /// <summary>
        /// Gets Power Energy Math waveform Destination property key
        /// </summary>
        public readonly static string POWER_ENERGY_MATH_WAVEFORM_DESTINATION = "PowerEnergyMathWaveformDestination";

        /// <summary>
        /// Get Power Energy Hysteresis level
        /// </summary>
        public readonly static string POWER_ENERGY_HYSTERESIS_LEVEL = "PowerEnergyHysteresisLevel";

        /// <summary>
        /// Get Power Energy Reflevel
        /// </summary>
        public readonly static string POWER_ENERGY_REF_LEVEL = "PowerEnergyRefLevel";

        /// <summary>
        /// Get Power Energy Power loss high level
        /// </summary>
        public readonly static string POWER_ENERGY_POWER_LOSS_HIGH_LEVEL = "PowerEnergyPowerLossHighLevel";

        /// <summary>
        /// Get Power Energy Power loss low level
        /// </summary>
        public readonly static string POWER_ENERGY_POWER_LOSS_LOW_LEVEL = "PowerEnergyPowerLossLowLevel";

        /// <summary>
        /// Get the push pull state property key.
        /// </summary>
        public readonly static string POWER_ENERGY_POWER_LOSS_PUSH_PULL_STATE = "PowerEnergyPowerLossPushPullState";

        /// <summary>
        /// Get Dynamic Resistance Real Time Math 
        /// </summary>
        public readonly static string DYNAMIC_RESISTANCE_REAL_TIME_MATH_DESTINATION = "DynamicResistanceRealTimeMathDestination";

        /// <summary>
        /// Get Dynamic Resistance average Math 
        /// </summary>
        public readonly static string DYNAMIC_RESISTANCE_AVERAGE_MATH_DESTINATION = "DynamicResistanceAverageMathDestination";

        /// <summary>
        /// Get Current Transient Response Math 
        /// </summary>
        public readonly static string CURRENT_TRANSIENT_RESPONSE_MATH_DESTINATION = "CurrentTransientResponseMathDestination";

        /// <summary>
        /// Get Voltage Transient Response Math 
        /// </summary>
        public readonly static string VOLTAGE_TRANSIENT_RESPONSE_MATH_DESTINATION = "VoltageTransientResponseMathDestination";

        /// <summary>
        /// Get CS Plot Type
        /// </summary>
        public readonly static string CORE_SATURATION_PLOT_TYPE = "CoreSaturationPlotType";
        /// <summary>
        /// Get CS Math Wavform Destinzation
        /// </summary>
        public readonly static string CORE_SATURATION_MATH_DESTINATION = "CoreSaturationMathDestination";
        /// <summary>
        /// Get Core saturation hysteresis level
        /// </summary>
        public readonly static string CORE_SATURATION_HYSTERESIS_LEVEL = "CoreSaturationHysteresisLevel";
        /// <summary>
        /// Get Direct Method /plot result
        /// </summary>
        public readonly static string CORE_SATURATION_DIRECT_PLOT_RESULTS = "CoreSaturationDirect";
        /// <summary>
        /// Get average method /plot result
        /// </summary>
        public readonly static string CORE_SATURATION_AVG_PLOT_RESULTS = "CoreSaturationAverage";
        /// <summary>
        /// Get Mag Property Unit
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_MEAS_UNIT = "CoreSaturationmagPropertyUnit";
        /// <summary>
        /// Get Mag property Turns
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_NUMBER_TURN = "CoreSaturationmagPropertyTurns";
        /// <summary>
        /// Get Mag Property crosssection to area SI
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_XSECTION_AREA_SI = "CoreSaturationmagPropertySectionAreaSI";
        /// <summary>
        /// Get Mag Property magnetic Length
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_MAGNETIC_LENGTH_SI = "CoreSaturationmagPropertyMagneticLengthSI";
        /// <summary>
        /// Get Mag Property crosssection to area CGS
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_XSECTION_AREA_CGS = "CoreSaturationmagPropertySectionAreaCGS";
        /// <summary>
        /// Get Mag Property magnetic Length CGS
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_MAGNETIC_LENGTH_CGS = "CoreSaturationmagPropertyMagneticLengthCGS";
        /// <summary>
        /// Get Mag low loss property Edge source
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_EDGE_SOURCE = "CoreSaturationmagPropertyEdgeSource";
        /// <summary>
        /// Get Mag low Loss Property Ref units
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_REF_UNITS = "CoreSaturationmagPropertyRefUnit";
        /// <summary>
        /// Get Mag Low Loss Property Hystereis
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_HYSTERISIS = "CoreSaturationmagPropertyHysterisis";
        /// <summary>
        /// Get Mag Low Loss Reflevel
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_REF_LEVEL = "CoreSaturationmagPropertyReflevel";

        /// <summary>
        /// Get Mag Low Loss Absolute Hystereis
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_ABSOLUTE_HYSTERISIS = "CoreSaturationmagPropertyAbsoluteHysterisis";
        /// <summary>
        /// Get Mag Low Loss Absolute Reflevel
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_ABSOLUTE_REF_LEVEL = "CoreSaturationmagPropertyAbsoluteReflevel";
        /// <summary>
        /// Get Mag low Loss PFC Required /not
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_PFC_REQD = "CoreSaturationmagPropertyPFCRequired";
        /// <summary>
        /// Get Mag low Gating Enabled/not
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_GATING_ENABLED = "CoreSaturationmagPropertyGatingEnabled";
        /// <summary>
        /// Get Mag low Loss MW Enabled
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_MW_ENABLED = "CoreSaturationmagPropertyMWEnabled";

        /// <summary>
        /// Get Mag low Loss MW prompt Enabled
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_MW_PROMPT_ENABLED = "CoreSaturationmagPropertyMWPromptEnabled";
        /// <summary>
        /// Get Mag low mw sim src 2
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_MW_SIM_SRC2 = "CoreSaturationmagPropertySimSrc2";
        /// <summary>
        /// Get Mag low mw sim src 3
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_MW_SIM_SRC3 = "CoreSaturationmagPropertySimSrc3";
        /// <summary>
        /// Get Mag low mw sim src turns 2
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_MW_SIM_TURNS2 = "CoreSaturationmagPropertySimTurns2";
        /// <summary>
        /// Get Mag low mw sim src turns 3
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_MW_SIM_TURNS3 = "CoreSaturationmagPropertySimTurns3";

        /// <summary>
        /// Get Mag low loss mw popup src
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_MW_POPUP_SRC = "CoreSaturationmagPropertyPopupSrc";

        /// <summary>
        /// Get Mag low loss popup turns
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_MW_POPUP_TURNS = "CoreSaturationmagPropertyPopupTurns";
        /// <summary>
        /// Get Mag Low loss popup YNCancel
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_MW_POPUP_YNCANCEL = "CoreSaturationmagPropertyPopupYNCancel";
        /// <summary>
        /// Get CS Inductance Hysterisis
        /// </summary>
        public readonly static string CORE_SATURATION_INDUCTANCE_HYSTERISIS = "CoreSaturationInductanceHysterisis";
        /// <summary>
        /// Get CS Inductance Reflevel
        /// </summary>
        public readonly static string CORE_SATURATION_INDUCTANCE_REF_LEVEL = "CoreSaturationInductanceReflevel";
        /// <summary>
        /// Get CS Inductance  units
        /// </summary>
        public readonly static string CORE_SATURATION_INDUCTANCE_UNITS = "CoreSaturationInductanceUnits";
        /// <summary>
        /// Get CS Inductance Edge Source
        /// </summary>
        public readonly static string CORE_SATURATION_INDUCTANCE_EDGE_SOURCE = "CoreSaturationInductanceEdgeSource";
        /// <summary>
        /// Get CS Results
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_LOSS_RESULTS = "CoreSaturationMagLossResults";
        /// <summary>
        /// To get popup value
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_MW_POPUP = "CoreSaturationmagPropertyPopup";
        /// <summary>
        /// Get Mag Low Loss Property Magnetizing current destinazation;
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_PROPERTY_MW_MAG_CURRENT_DESTN = "CoreSaturationmagPropertyMagCurrentDestination";
        /// <summary>
        /// Get CS Inductance ahsolute Hysterisis
        /// </summary>
        public readonly static string CORE_SATURATION_INDUCTANCE_ABSOLUTE_HYSTERISIS = "CoreSaturationAbsoluteInductanceHysterisis";
        /// <summary>
        /// Get CS Inductance Absolute Reflevel
        /// </summary>
        public readonly static string CORE_SATURATION_INDUCTANCE_ABSOLUTE_REF_LEVEL = "CoreSaturationAbsoluteInductanceReflevel";
        /// <summary>
        /// Get Gating  enabled
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_LOSS_GATING_ENABLED = "CoreSaturationMagLossGatingEnabled";

        /// <summary>
        /// Get MW Enabled /not
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_LOSS_MW_ENABLED = "CoreSaturationMagLossMWEnabled";

        /// <summary>
        /// Get MW prompt Enabled
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_LOSS_MW_PROMPT_ENABLED = "CoreSaturationMagLossMWPromptEnabled";
        /// <summary>
        /// Get MW sim src 2
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_LOSS_MW_SIM_SRC2 = "CoreSaturationMagLossSimSrc2";
        /// <summary>
        /// Get MW Sim Src3
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_LOSS_MW_SIM_SRC3 = "CoreSaturationMagLossSimSrc3";
        /// <summary>
        /// Get MW Popup Src
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_LOSS_MW_POPUP_SRC = "CoreSaturationMagLossPopupSrc";

        /// <summary>
        /// Get MW Popup YNCancel
        /// </summary>
        public readonly static string CORE_SATURATION_MAG_LOSS_MW_POPUP_YNCANCEL = "CoreSaturationMagLossPopupYNCancel";

        /// <summary>
        /// Gets Event Frequncy type
        /// </summary>
        public readonly static string POWER_QUALITY_FREQUENCY_TYPE = "PowerQualityFrequencyType";

        /// <summary>
        /// Get Power quality custom frequency
        /// </summary>
        public readonly static string POWER_QUALITY_CUSTOM_FREQUENCY_VALUE = "PowerQualityCustomFrequencyValue";

        /// <summary>
        /// Get Power quality custom Tolerance value
        /// </summary>
        public readonly static string POWER_QUALITY_CUSTOM_TOLERANCE_VALUE = "PowerQualityCustomToleranceValue";

        /// <summary>
        /// Power quality Power Wavform destinzation
        /// </summary>
        public readonly static string POWER_QUALITY_POWER_WAVEFORM_DESTINATION = "PowerQualityPowerWaveformDestination";

        /// <summary>
        /// Power Quality Energy Wavform destinzation
        /// </summary>
        public readonly static string POWER_QUALITY_ENERGY_WAVEFORM_DESTINATION = " PowerQualityEnergyWaveformDestination";

        /// <summary>
        /// Current Harmonic table results
        /// </summary>
        public readonly static string CURRENT_HARMONICS_HARMONIC_TABLE = "CurrentHarmonicsHarmonicTable";
        /// <summary>
        /// Current Harmonic Iprobe table results
        /// </summary>
        public readonly static string CURRENT_HARMONICS_IPROBE_TABLE = "CurrentHarmonicsIprobeTable";
        /// <summary>
        /// Current Harmonic Class type
        /// </summary>
        public readonly static string CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE = "CurrentHarmonicsIECStandardClassType";
        /// <summary>
        /// Current Harmonic Power factor
        /// </summary>
        public readonly static string CURRENT_HARMONICS_POWER_FACTOR = "CurrentHarmonicsPowerFactor";
        /// <summary>
        /// Current Harmonic Input Power
        /// </summary>
        public readonly static string CURRENT_HARMONICS_INPUT_POWER = "CurrentHarmonicsInputPower";
        /// <summary>
        /// Set to IEC standard class event complete
        /// </summary>
        public readonly static string CURRENT_HARMONICS_SET_TO_IEC_STD_EVENT_COMPLETE = "CurrentHarmonicsSetToIECStdEventComplete";
        /// <summary>
        /// Current Harmonics signal type
        /// </summary>
        public readonly static string CURRENT_HARMONICS_SIGNAL_TYPE = "CurrentHarmonicsSignalType";
        /// <summary>
        /// Iprobe table enabled
        /// </summary>
        public readonly static string CURRENT_HARMONICS_IPROBE_TABLE_ENABLED = "CurrentHarmonicsIprobeTableEnabled";
        /// <summary>
        /// Set to IEC standard mask class event complete
        /// </summary>
        public readonly static string CURRENT_HARMONICS_MASK_SET_TO_IEC_STD_EVENT_COMPLETE = "CurrentHarmonicsMaskSetToIECStdEventComplete";
        /// <summary>
        /// Enable of disable amendment 14
        /// </summary>
        public readonly static string CURRENT_HARMONICS_AMENDMENT14_REQ = "CurrentHarmonicsAmendment14Req";
        /// <summary>
        /// Current harmonics signal type
        /// </summary>
        public readonly static string CURRENT_HARMONICS_AMENDMENT14_SIGNAL_TYPE = "CurrentHarmonicsAmendment14SignalType";
        /// <summary>
        /// IEC filter enabled
        /// </summary>
        public readonly static string CURRENT_HARMONICS_AMENDMENT14_FILTER_ENABLED = "CurrentHarmonicsAmendment14FilterEnabled";
        /// <summary>
        /// Current harmonic input power
        /// </summary>
        public readonly static string CURRENT_HARMONICS_AMENDMENT14_INPUT_POWER = "CurrentHarmonicsAmendment14InputPower";
        /// <summary>
        /// Current harmonics power factor
        /// </summary>
        public readonly static string CURRENT_HARMONICS_AMENDMENT14_POWER_FACTOR = "CurrentHarmonicsAmendment14PowerFactor";
        /// <summary>
        /// Current harmonics fundamental current
        /// </summary>
        public readonly static string CURRENT_HARMONICS_AMENDMENT14_FUNDAMENTAL_CURRENT = "CurrentHarmonicsAmendment14FundamentalCurrent";
        /// <summary>
        /// Current harmonics class type
        /// </summary>
        public readonly static string CURRENT_HARMONICS_AMENDMENT14_CLASS_TYPE = "CurrentHarmonicsAmendment14ClassType";
        /// <summary>
        /// Current harmonics harmonic table
        /// </summary>
        public readonly static string CURRENT_HARMONICS_AMENDMENT14_HARMONIC_TABLE = "CurrentHarmonicsAmendment14HarmonicTable";
        /// <summary>
        /// Current harmonics set to IEC event complete
        /// </summary>
        public readonly static string CURRENT_HARMONICS_AMENDMENT14_SET_TO_IEC_STD_EVENT_COMPLETE = "CurrentHarmonicsAmendment14SetToIECStdEventComplete";
        /// <summary>
        /// True when controls required, false when just reading
        /// </summary>
        public readonly static string CURRENT_HARMONICS_AMENDMENT14_CONTROLS_OK_CANCEL = "CurrentHarmonicsAmendment14ControlsOkCancel";

        /// <summary>
        /// Ripple coupling type
        /// </summary>
        public readonly static string RIPPLE_COUPLING_TYPE = "RippleCouplingType";
        /// <summary>
        /// Ripple band width
        /// </summary>
        public readonly static string RIPPLE_BANDWIDTH = "RippleBandWidth";
        /// <summary>
        /// Ripple frequnecy type
        /// </summary>
        public readonly static string RIPPLE_FREQUENCY_TYPE = "RippleFrequencyType";
        /// <summary>
        /// Rippel custom frequncy value
        /// </summary>
        public readonly static string RIPPLE_CUSTOM_FREQUENCY_VALUE = "RippleCustomFrequencyValue";
        /// <summary>
        /// Ripple acquistaion mode
        /// </summary>
        public readonly static string RIPPLE_ACQUISATION_MODE = "RippleAcquisationMode";
        /// <summary>
        /// Ripple line coupling type
        /// </summary>
        public readonly static string RIPPLE_LINE_COUPLING_TYPE = "RippleLineCouplingType";
        /// <summary>
        /// Ripple line bandwidth
        /// </summary>
        public readonly static string RIPPLE_LINE_BANDWIDTH = "RippleLineBandWidth";
        /// <summary>
        /// Ripple line frequency type
        /// </summary>
        public readonly static string RIPPLE_LINE_FREQUENCY_TYPE = "RippleLineFrequencyType";
        /// <summary>
        /// Ripple line custom frequency value
        /// </summary>
        public readonly static string RIPPLE_LINE_CUSTOM_FREQUENCY_VALUE = "RippleLineCustomFrequencyValue";
        /// <summary>
        /// Ripple line acquisation mode
        /// </summary>
        public readonly static string RIPPLE_LINE_ACQUISATION_MODE = "RippleLineAcquisationMode";
        /// <summary>
        /// Ac turn on time Line voltage source
        /// </summary>
        public readonly static string AC_TURN_ON_TIME_LINE_VOLTAGE_SOURCE = "ACTurnOnTimeLineVoltageSource";
        /// <summary>
        /// Ac turn on maximun Line voltage
        /// </summary>
        public readonly static string AC_TURN_ON_TIME_MAXIMUM_LINE_VOLTAGE = "ACTurnOnTimeMaximumLineVoltage";
        /// <summary>
        /// Ac turn on time trigger voltage
        /// </summary>
        public readonly static string AC_TURN_ON_TIME_TRIGGER_VOLTAGE = "ACTurnOnTimeTriggerVoltage";
        /// <summary>
        /// Ac turn on time output1 state
        /// </summary>
        public readonly static string AC_TURN_ON_TIME_OUTPUT1_STATE = "ACTurnOnTimeOutput1State";
        /// <summary>
        /// Ac turn on time output 2 state
        /// </summary>
        public readonly static string AC_TURN_ON_TIME_OUTPUT2_STATE = "ACTurnOnTimeOutput2State";
        /// <summary>
        /// Ac turn on time output 3 state
        /// </summary>
        public readonly static string AC_TURN_ON_TIME_OUTPUT3_STATE = "ACTurnOnTimeOutput3State";
        /// <summary>
        /// Ac turn on time output 1 channel
        /// </summary>
        public readonly static string AC_TURN_ON_TIME_OUTPUT1_CHANNEL = "ACTurnOnTimeOutput1Channel";
        /// <summary>
        /// Ac turn on time output 2 channel
        /// </summary>
        public readonly static string AC_TURN_ON_TIME_OUTPUT2_CHANNEL = "ACTurnOnTimeOutput2Channel";
        /// <summary>
        /// Ac turn on time output 3 channel
        /// </summary>
        public readonly static string AC_TURN_ON_TIME_OUTPUT3_CHANNEL = "ACTurnOnTimeOutput3Channel";
        /// <summary>
        /// Ac turn on time output 1 voltage
        /// </summary>
        public readonly static string AC_TURN_ON_TIME_OUTPUT1_VOLTAGE = "ACTurnOnTimeOutput1Voltage";
        /// <summary>
        /// Ac turn on time output 2 voltage
        /// </summary>
        public readonly static string AC_TURN_ON_TIME_OUTPUT2_VOLTAGE = "ACTurnOnTimeOutput2Voltage";
        /// <summary>
        /// Ac turn on time output 3 voltage
        /// </summary>
        public readonly static string AC_TURN_ON_TIME_OUTPUT3_VOLTAGE = "ACTurnOnTimeOutput3Voltage";
        /// <summary>
        /// Ac turn on time maximum turn on time
        /// </summary>
        public readonly static string AC_TURN_ON_TIME_MAXIMUM_TURN_ON_TIME = "ACTurnOnTimeMaximumTurnOnTime";
        /// <summary>
        /// Ac turn on time converter type
        /// </summary>
        public readonly static string AC_TURN_ON_TIME_CONVERTER_TYPE = "ACTurnOnTimeConverterType ";
        /// <summary>
        /// Ac turn on time ac/dc customfrequency value
        /// </summary>
        public readonly static string AC_TURN_ON_TIME_AC_DC_CUSTOM_FREQUENCY_VALUE = "ACTurnOnTimeLineACDCCustomFrequencyValue";

        #region Pulse Width

        /// <summary>
        /// Get Property key for pulse width source
        /// </summary>
        public readonly static string PULSE_WIDTH_SOURCE = "PulseWidthSouce";
        /// <summary>
        /// Pulse width reference destination
        /// </summary>
        public readonly static string PULSE_WIDTH_REF_DESTINATION = "PulseWidthRefDestination";
        /// <summary>
        /// Pulse Width reference level type.
        /// </summary>
        public readonly static string PULSE_WIDTH_REF_LEVEL_TYPE = "PulseWidthRefLevelType";
        /// <summary>
        /// Pulse width mid reflevel
        /// </summary>
        public readonly static string PULSE_WIDTH_MID_REF_LEVEL = "PulseWidthMidReflevel";
        /// <summary>
        /// Pulse width absolute mid reflevel
        /// </summary>
        public readonly static string PULSE_WIDTH_ABSOLUTE_MID_REF_LEVEL = "PulseWidthAbsoluteMidReflevel";
        /// <summary>
        /// Pulse width high reflevel
        /// </summary>
        public readonly static string PULSE_WIDTH_HIGH_REF_LEVEL = "PulseWidthHighReflevel";
        /// <summary>
        /// Pulse with hysteresis reflevel
        /// </summary>
        public readonly static string PULSE_WIDTH_HYSTERESIS_LEVEL = "PulseWidthHysteresisReflevel";
        /// <summary>
        /// Pulse width absolute hysteresis reflevel
        /// </summary>
        public readonly static string PULSE_WIDTH_ABSOLUTE_HYSTERESIS_LEVEL = "PulseWidthAbsoluteHysteresisReflevel";
        /// <summary>
        /// Pulse width low reflevel
        /// </summary>
        public readonly static string PULSE_WIDTH_LOW_REF_LEVEL = "PulseWidthLowReflevel";
        /// <summary>
        /// Pulse Width Polarity
        /// </summary>
        public readonly static string PULSE_WIDTH_POLARITY = "PulseWidthPolarity";
        /// <summary>
        /// Pulse width gated or not
        /// </summary>
        public readonly static string PULSE_WIDTH_GATED = "PulseWidthGated";
        #endregion
        #region Clock Period
        /// <summary>
        /// Get Property key for clock period source
        /// </summary>
        public readonly static string CLOCK_PERIOD_SOURCE = "ClockPeriodSource";
        /// <summary>
        /// Clock period reference destinaation
        /// </summary>
        public readonly static string CLOCK_PERIOD_REF_DESTINATION = "ClockPeriodRefDestination";
        /// <summary>
        /// Clock Period reference level type.
        /// </summary>
        public readonly static string CLOCK_PERIOD_REF_LEVEL_TYPE = "ClockPeriodRefLevelType";
        /// <summary>
        /// Clock period mid reflevel
        /// </summary>
        public readonly static string CLOCK_PERIOD_MID_REF_LEVEL = "ClockPeriodMidReflevel";
        /// <summary>
        /// Clock period absolute mid reflevel
        /// </summary>
        public readonly static string CLOCK_PERIOD_ABSOLUTE_MID_REF_LEVEL = "ClockPeriodAbsoluteMidReflevel";
        /// <summary>
        /// Clock period hight reflevel
        /// </summary>
        public readonly static string CLOCK_PERIOD_HIGH_REF_LEVEL = "ClockPeriodHighReflevel";
        /// <summary>
        /// Clock period absolute hysteresis reflevel
        /// </summary>
        public readonly static string CLOCK_PERIOD_ABSOLUTE_HYSTERESIS_LEVEL = "ClockPeriodAbsoluteHysteresisReflevel";
        /// <summary>
        /// Clock period hysteresis reflevel
        /// </summary>
        public readonly static string CLOCK_PERIOD_HYSTERESIS_LEVEL = "ClockPeriodHysteresisReflevel";
        /// <summary>
        /// Clock period low reflevel
        /// </summary>
        public readonly static string CLOCK_PERIOD_LOW_REF_LEVEL = "ClockPeriodLowReflevel";
        /// <summary>
        /// Clock period edge
        /// </summary>
        public readonly static string CLOCK_PERIOD_EDGE = "ClockPeriodEdge";
        /// <summary>
        /// Clock period edge gated or not
        /// </summary>
        public readonly static string CLOCK_PERIOD_GATED = "ClockPeriodGated";
        #endregion
        #region Duty Cycle Modulation
        /// <summary>
        /// Get Property key for  source
        /// </summary>
        public readonly static string DUTY_CYCLE_SOURCE = "DutyCycleSouce";
        /// <summary>
        /// Duty cycle reference destinaation
        /// </summary>
        public readonly static string DUTY_CYCLE_REF_DESTINATION = "DutyCycleRefDestination";
        /// <summary>
        /// Duty Cycle reference level type.
        /// </summary>
        public readonly static string DUTY_CYCLE_REF_LEVEL_TYPE = "DutyCycleRefLevelType";
        /// <summary>
        /// Duty cycle mid reflevel
        /// </summary>
        public readonly static string DUTY_CYCLE_MID_REF_LEVEL = "DutyCycleMidReflevel";
        /// <summary>
        /// Duty cycle absolute mid reflevel
        /// </summary>
        public readonly static string DUTY_CYCLE_ABSOLUTE_MID_REF_LEVEL = "DutyCycleAbsoluteMidReflevel";
        /// <summary>
        /// Duty cycle hight reflevel
        /// </summary>
        public readonly static string DUTY_CYCLE_HIGH_REF_LEVEL = "DutyCycleHighReflevel";
        /// <summary>
        /// Duty cycle absolute hysteresis reflevel
        /// </summary>
        public readonly static string DUTY_CYCLE_ABSOLUTE_HYSTERESIS_LEVEL = "DutyCycleAbsoluteHysteresisReflevel";
        /// <summary>
        /// Duty cycle hysteresis reflevel
        /// </summary>
        public readonly static string DUTY_CYCLE_HYSTERESIS_LEVEL = "DutyCycleHysteresisReflevel";
        /// <summary>
        /// Duty cycle low reflevel
        /// </summary>
        public readonly static string DUTY_CYCLE_LOW_REF_LEVEL = "DutyCycleLowReflevel";
        /// <summary>
        /// Duty cycle polarity
        /// </summary>
        public readonly static string DUTY_CYCLE_POLARITY = "DutyCyclePolarity";
        /// <summary>
        /// Duty cycle edge
        /// </summary>
        public readonly static string DUTY_CYCLE_EDGE = "DutyCycleEdge";
        /// <summary>
        /// Duty cycle gated or not
        /// </summary>
        public readonly static string DUTY_CYCLE_GATED = "DutyCycleGated";
        #endregion

        #region Frequency Modulation
        /// <summary>
        /// Frequency source
        /// </summary>
        public readonly static string FREQUENCY_SOURCE = "FrequencySource";
        /// <summary>
        /// Frequency Reference Destination
        /// </summary>
        public readonly static string FREQUENCY_REF_DESTINATION = "FrequencyRefDestination";
        /// <summary>
        /// Frequency refence level type
        /// </summary>
        public readonly static string FREQUENCY_REF_LEVEL_TYPE = "FrequencyRefLevelType";
        /// <summary>
        /// Frequency mid reflevel
        /// </summary>
        public readonly static string FREQUENCY_MID_REF_LEVEL = "FrequencyMidReflevel";
        /// <summary>
        /// Frequency high reflevel
        /// </summary>
        public readonly static string FREQUENCY_HIGH_REF_LEVEL = "FrequencyHighReflevel";
        /// <summary>
        /// Frequency hysteresis reflevel
        /// </summary>
        public readonly static string FREQUENCY_HYSTERESIS_LEVEL = "FrequencyHysteresisReflevel";
        /// <summary>
        /// Frequency absolute hysteresis reflevel
        /// </summary>
        public readonly static string FREQUENCY_ABSOLUTE_HYSTERESIS_LEVEL = "FrequencyAbsoluteHysteresisReflevel";
        /// <summary>
        /// Frequency absolute mid reflevel
        /// </summary>
        public readonly static string FREQUENCY_ABSOLUTE_MID_REF_LEVEL = "FrequencyAbsoluteMidReflevel";
        /// <summary>
        /// Frequency low reflevel
        /// </summary>
        public readonly static string FREQUENCY_LOW_REF_LEVEL = "FrequencyLowReflevel";
        /// <summary>
        /// Frequency edge
        /// </summary>
        public readonly static string FREQUENCY_EDGE = "FrequencyEdge";
        /// <summary>
        /// Frequency gated or not
        /// </summary>
        public readonly static string FREQUENCY_GATED = "FrequencyGated";
        #endregion
        #region Switching Loss
        /// <summary>
        /// Total loss source type
        /// </summary>
        public readonly static string TOTAL_LOSS_SOURCE_TYPE = "TotalLossSourceType";
        /// <summary>
        /// Property for to get Power loss vsource channel
        /// </summary>
        public readonly static string TOTAL_LOSS_POWER_LOSS_VOLTAGE_SOURCE = "TotalLossPowerLossVoltageSource";
        /// <summary>
        /// Property for to get Power loss current channel
        /// </summary>
        public readonly static string TOTAL_LOSS_POWER_LOSS_CURRENT_SOURCE = "TotalLossPowerLossCurrentSource";
        /// <summary>
        /// Property for to get Power loss IProbe type
        /// </summary>
        public readonly static string TOTAL_LOSS_POWER_LOSS_IPROBE_TYPE = "TotalLossPowerLossIProbeType";
        /// <summary>
        /// Property for to get Power loss AM 503 Type
        /// </summary>
        public readonly static string TOTAL_LOSS_POWER_LOSS_AM503S_TYPE = "TotalLossPowerLossAM503SType";
        /// <summary>
        /// Property for to get power loss amplifier range
        /// </summary>
        public readonly static string TOTAL_LOSS_POWER_LOSS_AM503S_RANGE = "TotalLossPowerLossAM503SRange";
        /// <summary>
        /// Property for to get Power loss IProbe transfer Impedance
        /// </summary>
        public readonly static string TOTAL_LOSS_POWER_LOSS_IPROBE_TRANSFER_IMPEDANCE = "TotalLossPowerLossIProbeTransferImpedance";
        /// <summary>
        /// Property for to get Power loss math destination
        /// </summary>
        public readonly static string TOTAL_LOSS_POWER_LOSS_MATH_DESTINATION = "TotalLossPowerLossDestination";
        /// <summary>
        /// Total loss average plot source type
        /// </summary>
        public readonly static string TOTAL_LOSS_AVERAGE_PLOT_SOURCE_TYPE = "TotalLossAveragePlotSourceType";
        /// <summary>
        /// Property for to get Average plot Vsource 
        /// </summary>
        public readonly static string TOTAL_LOSS_AVERAGE_PLOT_VOLTAGE_SOURCE = "TotalLossAveragePlotVoltageSource";
        /// <summary>
        /// Property for to get average plot current source
        /// </summary>
        public readonly static string TOTAL_LOSS_AVERAGE_PLOT_CURRENT_SOURCE = "TotalLossAveragePlotCurrentSource";
        /// <summary>
        /// Property for to get average plot Iprobe Type
        /// </summary>
        public readonly static string TOTAL_LOSS_AVERAGE_PLOT_IPROBE_TYPE = "TotalLossAveragePlotIProbeType";
        /// <summary>
        /// Property for to get avrerage plot AM503s Type
        /// </summary>
        public readonly static string TOTAL_LOSS_AVERAGE_PLOT_AM503S_TYPE = "TotalLossAveragePlotAM503SType";
        /// <summary>
        /// Property for to get average plot AM503S range
        /// </summary>
        public readonly static string TOTAL_LOSS_AVERAGE_PLOT_AM503S_RANGE = "TotalLossAveragePlotAM503SRange";
        /// <summary>
        /// Property for to get Average plot Iprobe transfer impedance
        /// </summary>
        public readonly static string TOTAL_LOSS_AVERAGE_PLOT_IPROBE_TRANSFER_IMPEDANCE = "TotalLossAveragePlotIProbeTransferImpedance";
        /// <summary>
        /// Property for to get average plot math destination
        /// </summary>
        public readonly static string TOTAL_LOSS_AVERAGE_PLOT_MATH_DESTINATION = "TotalLossMagneticLossDestination";
        #endregion
        #region Total Power Quality


        /// <summary>
        /// Total power quuality harmonic table
        /// </summary>
        public readonly static string TOTAL_POWER_QUALITY_HARMONIC_TABLE = "TotalPowerQualityHarmonicTable";
        /// <summary>
        /// Total power quality impedance table
        /// </summary>
        public readonly static string TOTAL_POWER_QUALITY_IMPEDANCE_TABLE = "TotalPowerQualityIprobeTable";
        /// <summary>
        /// Class type
        /// </summary>
        public readonly static string TOTAL_POWER_QUALITY_SET_IEC_STANDARD_CLASS = "TotalPowerQualityIECStandardClass";
        /// <summary>
        /// set to iec standard complete
        /// </summary>
        public readonly static string TOTAL_POWER_QUALITY_SET_TO_IEC_STD_EVENT_COMPLETE = "TotalPowerQualitySetToIECStdEventComplete";
        /// <summary>
        /// Signal type
        /// </summary>
        public readonly static string TOTAL_POWER_QUALITY_SIGNAL_TYPE = "TotalPowerQualitySignalType";
        /// <summary>
        /// Power math destination
        /// </summary>
        public readonly static string TOTAL_POWER_QUALITY_POWER_MATH_DESTINATION = "TotalPowerQualityPowerMathDestination";
        /// <summary>
        /// energy math destination
        /// </summary>
        public readonly static string TOTAL_POWER_QUALITY_ENERGY_MATH_DESTINATION = "TotalPowerQualityEnergyMathDestination";
        /// <summary>
        /// Parameter to get waveform to Harmonic table type
        /// </summary>
        public readonly static string TOTAL_POWER_QUALITY_IPROBE_TABLE_ENABLED = "TotalPowerQualityIprobeTableEnabled";
        #endregion
        #region Power Quality

        /// <summary>
        /// TPQ log  Destination file name option.
        /// </summary>
        public readonly static string TPQ_LOG_DESTINATION_FILE_NAME = "TPQ Log Destination File Name";
        /// <summary>
        /// TPQ log	Directory name
        /// </summary>
        public readonly static string TPQ_LOG_DIRECTORY_NAME = "TPQ Log Directory Name";
        /// <summary>
        /// Current Harmonic results
        /// </summary>
        public readonly static string CURRENT_HARMONICS_RESULTS = "CurrentHarmonicsResults";
        /// <summary>
        /// Current Harmonic Results View
        /// </summary>
        public readonly static string CURRENT_HARMONICS_RESULTS_VIEW = "CurrentHarmonicsResultsView";
        /// <summary>
        /// Current Harmonic Results Units (A/S)
        /// </summary>
        public readonly static string CURRENT_HARMONICS_RESULTS_UNITS = "CurrentHarmonicsResultsUnits";
        /// <summary>
        /// Current Harmonic Results export csv file name
        /// </summary>
        public readonly static string CURRENT_HARMONICS_RESULTS_EXPORT_CSV_FILE_NAME = "CurrentHarmonicsResultsExportCSVFileName";
        /// <summary>
        /// Current Harmonic Results Margin percentage
        /// </summary>
        public readonly static string CURRENT_HARMONICS_RESULTS_MARGIN = "CurrentHarmonicsResultsMargin";
        /// <summary>
        /// SOA results
        /// </summary>
        public readonly static string SOA_RESULTS = "SOAResults";
        /// <summary>
        /// SOA Gated results
        /// </summary>
        public readonly static string SOA_GATED_RESULTS = "SOAGatedResults";
        /// <summary>
        /// SOA Free mode results
        /// </summary>
        public readonly static string SOA_FREE_RUN_RESULTS = "SOAFreeRunResults";
        /// <summary>
        /// Current Transient response results
        /// </summary>
        public readonly static string CURRENT_TRANSIENT_RESPONSE_RESULTS = "CurrentTransientResponseResults";
        /// <summary>
        /// Voltage Transient response results
        /// </summary>
        public readonly static string VOLTAGE_TRANSIENT_RESPONSE_RESULTS = "VoltageTransientResponseResults";

        /// <summary>
        /// Power energy power loss results
        /// </summary>
        public readonly static string POWER_ENERGY_POWER_LOSS_RESULTS = "PowerEnergyPowerLossResults";

        /// <summary>
        /// Power energy peak finder results
        /// </summary>
        public readonly static string POWER_ENERGY_PEAK_FINDER_RESULTS = "PowerEnergyPeakFinderResults";
        /// <summary>
        /// Dynamic resistance calculation results
        /// </summary>
        public readonly static string DYNAMIC_RESISTANCE_RESULTS = "DynamicResistanceResults";
        /// <summary>
        /// Core saturation performance results
        /// </summary>
        public readonly static string CORE_SATURATION_RESULTS = "CoreSaturationResults";

        /// <summary>
        /// Power Quality results
        /// </summary>
        public readonly static string POWER_QUALITY_RESULTS = "PowerQualityResults";
        /// <summary>
        /// Ripple results
        /// </summary>
        public readonly static string RIPPLE_RESULTS = "RippleResults";
        /// <summary>
        /// Ripple line results
        /// </summary>
        public readonly static string RIPPLE_LINE_RESULTS = "RippleLineResults";
        /// <summary>
        /// Ac turn on time results 
        /// </summary>
        public readonly static string AC_TURN_ON_TIME_RESULTS = "AcTurnOnTimeResults";

        /// <summary>
        /// Total loss results
        /// </summary>
        public readonly static string TOTAL_LOSS_RESULTS = "TotalLossResults";
        /// <summary>
        /// Total power quality results
        /// </summary>
        public readonly static string TOTAL_POWER_QUALITY_RESULTS = "TotalPowerQualityResults";
        #endregion
        #region Modulation results
        /// <summary>
        /// Clock perido results
        /// </summary>
        public readonly static string CLOCK_PERIOD_MODULATION_RESULTS = "ClockPeriodModulationResults";
        /// <summary>
        /// Duty cycle results
        /// </summary>
        public readonly static string DUTY_CYCLE_MODULATION_RESULTS = "DutyCycleModulationResults";
        /// <summary>
        /// Frequency modualtion results
        /// </summary>
        public readonly static string FREQUENCY_MODULATION_RESULTS = "FrequencyModulationResults";
        /// <summary>
        /// Pulse width modulation results
        /// </summary>
        public readonly static string PULSE_WIDTH_MODULATION_RESULTS = "PulseWidthModulationResults";
        #endregion

        /// <summary>
        /// Power energy results
        /// </summary>
        public readonly static string POWER_ENERGY_RESULTS = "PowerEnergyResults";
        /// <summary>
        /// Magnetic property results
        /// </summary>
        public readonly static string MAGNETIC_PROPERTY_RESULTS = "MagneticPropertyResults";
        /// <summary>
        /// Switching Loss results
        /// </summary>
        public readonly static string SWITCHING_LOSS_RESULTS = "SwitchingLossResults";
        /// <summary>
        /// Skew From Signal type
        /// </summary>
        public readonly static string DESKEW_FROM_SOURCE = "DeskewFromSource";
        /// <summary>
        /// Skew To Signal type
        /// </summary>
        public readonly static string DESKEW_TO_SOURCE = "DeskewToSource";
        /// <summary>
        /// Skew From Ref level
        /// </summary>
        public readonly static string DESKEW_FROM_REF_LEVEL = "DeskewFromRefLevel";
        /// <summary>
        /// Skew To Ref level
        /// </summary>
        public readonly static string DESKEW_TO_REF_LEVEL = "DeskewToRefLevel";
        /// <summary>
        /// Skew From hystersis
        /// </summary>
        public readonly static string DESKEW_FROM_HYSTERISIS_LEVEL = "DeskewFromHysterisisfLevel";
        /// <summary>
        /// Skew To hystersis
        /// </summary>
        public readonly static string DESKEW_TO_HYSTERISIS_LEVEL = "DeskewToHysterisisfLevel";
        /// <summary>
        /// Slope selector
        /// </summary>
        public readonly static string DESKEW_SLOPE = "DeskewSlope";
        /// <summary>
        /// Number of Edges
        /// </summary>
        public readonly static string DESKEW_NUMBER_OF_EDGES = "DeskewNumberOfEdges";
        /// <summary>
        /// Deskew Source type
        /// </summary>
        public readonly static string DESKEW_SOURCE_TYPE = "DeskewSourceType";
        /// <summary>
        /// Deskew type
        /// </summary>
        public readonly static string DESKEW_TYPE = "DeskewType";
        /// <summary>
        /// Deskew static source from
        /// </summary>
        public readonly static string STATIC_DESKEW_FROM_SOURCE = "StaticDeskewFromSource";
        /// <summary>
        /// Deskew static source to
        /// </summary>
        public readonly static string STATIC_DESKEW_TO_SOURCE = "StaticDeskewToSource";
        /// <summary>
        /// static deskew from probe
        /// </summary>
        public readonly static string STATIC_DESKEW_FROM_PROBE = "StaticDeskewFromProbe";
        /// <summary>
        /// Static deskew to probe
        /// </summary>
        public readonly static string STATIC_DESKEW_TO_PROBE = "StaticDeskewToProbe";
        /// <summary>
        /// Sequencer state
        /// </summary>
        public readonly static string SEQ_STATE_PROPERTY = "sequencerState";
        /// <summary>
        /// Sequencer mode
        /// </summary>
        public readonly static string SEQ_MODE = "sequencerMode";

        /// <summary>
        /// Specific measurement type
        /// </summary>
        public readonly static string SEQ_MEAS_SPECIFIC_MODE_LIST = "sequencerMeasSpecificModeList";

        /// <summary>
        /// Measurement configuration changed
        /// </summary>
        public readonly static string MEAS_CONFIG_CHANGE = "measConfigChange";

        /// <summary>
        /// SPS template file name
        /// </summary>
        public readonly static string RG_TEMPLATE_FILE_NAME = "RGTemplateFileName";

        /// <summary>
        /// SPS Layout file name
        /// </summary>
        public readonly static string RG_LAYOUT_FILE_NAME = "RGLayoutFileName";

        /// <summary>
        /// SPS Report file name
        /// </summary>
        public readonly static string RG_REPORT_FILE_NAME = "RGReportFileName";
       
        /// <summary>
        /// Nav bar property for total loss
        /// </summary>
        public readonly static string TOTAL_LOSS_HYSTERISIS = "TotalLossHysterisis";
       
        /// <summary>
        /// Nav bar property for total loss
        /// </summary>
        public readonly static string TOTAL_LOSS_REFERENCE_LEVEL = "TotalLossReferenceLevel";
       
        /// <summary>
        /// Nav bar property for total loss
        /// </summary>
        public readonly static string TOTAL_LOSS_SWITCHING_LOSS_HIGH_LEVEL = "TotalLossSwitchingLossHighLevel";
       
        /// <summary>
        /// Nav bar property for total loss
        /// </summary>
        public readonly static string TOTAL_LOSS_SWITCHING_LOSS_LOW_LEVEL = "TotalLossSwitchingLossLowLevel";
           
        /// <summary>
        /// Nav bar property for total loss
        /// </summary>
        public readonly static string TOTAL_LOSS_SWITCHING_LOSS_PUSH_PULL_STATE = "TotalLossSwitchingLossPushPullState";
       
        /// <summary>
        /// Nav bar property for total loss
        /// </summary>
        public readonly static string TOTAL_LOSS_LEVEL_TYPE = "TotalLossLevelType";
        
        /// <summary>
        /// Nav bar property for total loss
        /// </summary>
        public readonly static string TOTAL_LOSS_MAGNETIC_LOSS_HYSTERESIS = "TotalLossMagneticLossHysteresis";

        /// <summary>
        /// To ger property for resetting results
        /// </summary>
        public readonly static string RESET_RESULTS = "ResetResults";
        
        /// <summary>
        /// To get property of preferences warning message.
        /// </summary>
        public readonly static string PREFERENCES_WARNING_MESSAGE = "PreferencesWarningMessage";
        
        /// <summary>
        /// To get property of preferences SOA default frame mode.
        /// </summary>
        public readonly static string PREFERENCES_SOA_DEFAULT_FRAME_MODE = "PreferencesSoaDefaultFrameMode";

        /// <summary>
        /// To get property which controls enable or disable the Query bar Stop Button.
        /// </summary>
        public readonly static string ENABLE_STOP_BUTTON = "EnableStopButton";

        /// <summary>
        ///  To get property which controls Last Recalled Settings.
        /// </summary>
        public readonly static string LAST_RECALLED_SETTINGS = "LastRecalledSettings";
        /// <summary>
        /// High Level for voltage transient  response
        /// </summary>
        public readonly static string VOLTAGE_TRANSIENT_RESPONSE_HIGH_LEVEL = "VoltageTransientResponseHighLevel";
        /// <summary>
        /// Low Level for voltage transient  response
        /// </summary>
        public readonly static string VOLTAGE_TRANSIENT_RESPONSE_LOW_LEVEL = "VoltageTransientResponseLowLevel";
        /// <summary>
        /// Edge Number for voltage transient  response
        /// </summary>
        public readonly static string VOLTAGE_TRANSIENT_RESPONSE_EDGE_NUMBER = "VoltageTransientResponseEdgeNumber";
        /// <summary>
        /// Voltage Transient Response Level Type
        /// </summary>
        public readonly static string VOLTAGE_TRANSIENT_RESPONSE_LEVEL_TYPE = "VoltageTransientResponseLevelType";
        /// <summary>
        /// Voltage Transient Response Hysterisis
        /// </summary>
        public readonly static string VOLTAGE_TRANSIENT_RESPONSE_HYSTERISIS = "VoltageTransientResponseHysterisis";
        /// <summary>
        /// Voltage Transient Response reference Level
        /// </summary>
        public readonly static string VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL = "VoltageTransientReferenceLevel";
        /// <summary>
        /// Voltage Transient Response Ref Level type
        /// </summary>
        public readonly static string VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_TYPE = "VoltageTransientResponseRefLevelType";
        /// <summary>
        /// Voltage Transient Response Hysterisis
        /// </summary>
        public readonly static string VOLTAGE_TRANSIENT_RESPONSE_HYSTERISIS_ABSOLUTE = "VoltageTransientResponseHysterisisAbsolute";
        /// <summary>
        /// Voltage Transient Response reference Level absolute
        /// </summary>
        public readonly static string VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_ABSOLUTE = "VoltageTransientReferenceLevelAbsolute";
        /// <summary>
        /// Voltage Transient detailed view
        /// </summary>
        public readonly static string VOLTAGE_TRANSIENT_RESPONSE_ZOOM_ENABLED = "VoltageTransientResponseZoomEnabled";
        /// <summary>
        /// High Level for voltage transient  response, absolute sub panel.
        /// </summary>
        public readonly static string VOLTAGE_TRANSIENT_RESPONSE_HIGH_LEVEL_ABSOLUTE = "VoltageTransientResponseHighLevelAbsolute";
        /// <summary>
        /// Low Level for voltage transient  response, absolute sub panel.
        /// </summary>
        public readonly static string VOLTAGE_TRANSIENT_RESPONSE_LOW_LEVEL_ABSOLUTE = "VoltageTransientResponseLowLevelAbsolute";


        /// <summary>
        /// High Level for current transient  response
        /// </summary>
        public readonly static string CURRENT_TRANSIENT_RESPONSE_HIGH_LEVEL = "CurrentTransientResponseHighLevel";
        /// <summary>
        /// Low Level for current transient  response
        /// </summary>
        public readonly static string CURRENT_TRANSIENT_RESPONSE_LOW_LEVEL = "CurrentTransientResponseLowLevel";
        /// <summary>
        /// Edge Number for current transient  response
        /// </summary>
        public readonly static string CURRENT_TRANSIENT_RESPONSE_EDGE_NUMBER = "CurrentTranisentResponseEdgeNumber";
        /// <summary>
        /// Current Transient Response Level Type
        /// </summary>
        public readonly static string CURRENT_TRANSIENT_RESPONSE_LEVEL_TYPE = "CurrentTransientResponseLevelType";
        /// <summary>
        /// Current Transient Response Hysterisis
        /// </summary>
        public readonly static string CURRENT_TRANSIENT_RESPONSE_HYSTERISIS = "CurrentTransientResponseHysterisis";
        /// <summary>
        /// Current Transient Response reference Level
        /// </summary>
        public readonly static string CURRENT_TRANSIENT_RESPONSE_REF_LEVEL = "CurrentTransientReferenceLevel";
        /// <summary>
        /// Current Transient Response Ref Level type
        /// </summary>
        public readonly static string CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_TYPE = "CurrentTransientResponseRefLevelType";
        /// <summary>
        /// Current Transient Response Hysterisis
        /// </summary>
        public readonly static string CURRENT_TRANSIENT_RESPONSE_HYSTERISIS_ABSOLUTE = "CurrentTransientResponseHysterisisAbsolute";
        /// <summary>
        /// Current Transient Response reference Level absolute
        /// </summary>
        public readonly static string CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_ABSOLUTE = "CurrentTransientReferenceLevelAbsolute";
        /// <summary>
        /// Current Transient detailed view
        /// </summary>
        public readonly static string CURRENT_TRANSIENT_RESPONSE_ZOOM_ENABLED = "CurrentTransientResponseZoomEnabled";
        /// <summary>
        /// High Level for current transient  response, absolute sub panel.
        /// </summary>
        public readonly static string CURRENT_TRANSIENT_RESPONSE_HIGH_LEVEL_ABSOLUTE = "CurrentTransientResponseHighLevelAbsolute";
        /// <summary>
        /// Low Level for current transient  response, absolute sub panel.
        /// </summary>
        public readonly static string CURRENT_TRANSIENT_RESPONSE_LOW_LEVEL_ABSOLUTE = "CurrentTransientResponseLowLevelAbsolute";

        /// <summary>
        ///  To get standard type
        /// </summary>
        public readonly static string CURRENT_HARMONICS_STANDARD_TYPE = "CurrentHarmonicsStandardType";


        /// <summary>
        /// Current Harmonic MIL Signal Type 
        /// </summary>
        public readonly static string CURRENT_HARMONICS_MIL_SIGNAL_TYPE = "CurrentHarmonicsMILSignalType";
        /// <summary>
        /// Current Harmonic kVA Rating
        /// </summary>
        public readonly static string CURRENT_HARMONICS_MIL_UNIT_KVA_RATING = "CurrentHarmonicsMILUnitKVARating";
        /// <summary>
        /// Current Harmonic Volts Rating
        /// </summary>
        public readonly static string CURRENT_HARMONICS_MIL_UNIT_VOLTS_RATING = "CurrentHarmonicsMILUnitVoltsRating";


        /// <summary>
        /// Power Energy Power loss reference level property key.
        /// </summary>
        public readonly static string POWER_ENERGY_POWER_LOSS_REF_LEVEL = "PowerEnergyPowerLossRefLevel";

        /// <summary>
        /// Power Energy Power loss hysteresis level property key.
        /// </summary>
        public readonly static string POWER_ENERGY_POWER_LOSS_HYST_LEVEL = "PowerEnergyPowerLossHystLevel";



        /// <summary>
        /// Power Energy Power loss Level type property key.
        /// </summary>
        public readonly static string POWER_ENERGY_POWER_LOSS_LEVEL_TYPE = "PowerEnergyPowerLossLevelType";

        /// <summary>
        /// Spectral Analysis Window Type
        /// </summary>
        public readonly static string SPECTRAL_ANALYSIS_WINDOW_TYPE = "SpectralAnalysisWindowType";

        /// <summary>
        /// Spectral Analysis Start Frequency
        /// </summary>
        public readonly static string SPECTRAL_ANALYSIS_START_FREQUENCY = "SpectralAnalysisStartFrequency";

        /// <summary>
        /// Spectral Analysis Stop Frequency
        /// </summary>
        public readonly static string SPECTRAL_ANALYSIS_STOP_FREQUENCY = "SpectralAnalysisStopFrequency";

        /// <summary>
        /// Spectral Analysis RBW
        /// </summary>
        public readonly static string SPECTRAL_ANALYSIS_RBW = "SpectralAnalysisRBW";

        /// <summary>
        /// Spectral Analysis Ripple autosetup
        /// </summary>
        public readonly static string SPECTRAL_ANALYSIS_RIPPLE_AUTOSETUP_REQ = "SpectralAnalysisRippleAutosetupReq";
        
        /// <summary>
        /// Spectral Analysis autosetup
        /// </summary>
        public readonly static string SPECTRAL_ANALYSIS_AUTOSETUP_REQ = "SpectralAnalysisAutosetupReq";

        /// <summary>
        /// Spectral Analysis Results
        /// </summary>
        public readonly static string SPECTRAL_ANALYSIS_RESULTS = "SpectralAnalysisResults";

        /// <summary>
        /// Spectral Analysis Source
        /// </summary>
        public readonly static string SPECTRAL_ANALYSIS_SOURCE = "SpectralAnalysisSource";

        /// <summary>
        /// Spectral Analysis Results Scale
        /// </summary>
        public readonly static string SPECTRAL_ANALYSIS_RESULTS_SCALE = "SpectralAnalysisResultsScale";


        /// <summary>
        /// Gets the value
        /// </summary>
        public readonly static string VALUE = "value";

        /// <summary>
        /// Modulation Analysis Source
        /// </summary>
        public readonly static string MODULATION_ANALYSIS_SOURCE = "ModulationAnalysisSource";

        /// <summary>
        /// Property for signal condtioning
        /// </summary>
        public readonly static string SWITCHING_LOSS_SIGNAL_CONDITION_ENABLED = " SwitchingLossSignalConditionEnabled";

        /// <summary>
        /// Property for cursor gating enabled or not
        /// </summary>
        public readonly static string SWITCHING_LOSS_CURSOR_GATING_ENABLED = " SwitchingLossCursorGatingEnabled";


        /// <summary>
        /// Property for power factor Required or not
        /// </summary>
        public readonly static string SWITCHING_LOSS_PFC_ENABLED = " SwitchingLossPFCEnabled";

        /// <summary>
        /// Property for Power factor type (PFC-ON OR PFC-OF)
        /// </summary>
        public readonly static string SWITCHING_LOSS_POWER_FACTOR_TYPE = "SwitchingLossPowerFactorType";

        /// <summary>
        /// property for Edge type(Pos or Neg)
        /// </summary>
        public readonly static string SWITCHING_LOSS_EDGE_TYPE = "SwitchingLossEdgeType";
        /// <summary>
        /// Property for Gating source (Auto/Gate)
        /// </summary>
        public readonly static string SWITCHING_LOSS_EDGE_SOURCE = "SwitchingLossEdgeSource";

        /// <summary>
        /// Property for Switching loss math destination channel.
        /// </summary>
        public readonly static string SWITCHING_LOSS_MATH_DESTINATION = "SwitchingLossMathDestination";
        /// <summary>
        /// Property for Level Type(%,Absolute)
        /// </summary>
        public readonly static string SWITCHING_LOSS_EDGE_LEVEL_TYPE = "SwitchingLossEdgeLevelType";
        /// <summary>
        /// Property for Gate Level
        /// </summary>
        public readonly static string SWITCHING_LOSS_GATE_VOLTAGE = "SwitchingLossGateVoltage";
        /// <summary>
        /// Property for Absolute RefLevel
        /// </summary>
        public readonly static string SWITCHING_LOSS_ABSOLUTE_REF_LEVEL = "SwitchingLossAbsoluteRefLevel";
        /// <summary>
        ///Property for Absolute HystLevel 
        /// </summary>
        public readonly static string SWITCHING_LOSS_ABSOLUTE_HYST_LEVEL = "SwitchingLossAbsoluteHystLevel";

        /// <summary>
        /// Property for Percentage RefLevel
        /// </summary>
        public readonly static string SWITCHING_LOSS_PERCENTAGE_REF_LEVEL = "SwitchingPercentageRefLevel";

        /// <summary>
        ///Property for Percentage HystLevel 
        /// </summary>
        public readonly static string SWITCHING_LOSS_PERCENTAGE_HYST_LEVEL = "SwitchingPercentageHystLevel";
        /// <summary>
        /// Property for FilterEnabled  in signal conditioning sub panels
        /// </summary>
        public readonly static string SWITCHING_LOSS_FILTER_ENABLED = "SwitchingPercentageFilterEnabled";
        /// <summary>
        /// Property For VNI Level Type (%, Absolute)
        /// </summary>
        public readonly static string SWITCHING_LOSS_VNI_LEVEL_TYPE = "SwitchingLossVnILevelType";
        /// <summary>
        /// Property for Absolute V Level (V)
        /// </summary>
        public readonly static string SWITCHING_LOSS_ABSOLUTE_V_LEVEL = "SwitchingLossAbsoluteVLevel";
        /// <summary>
        /// Property for Absolute I Level (A)
        /// </summary>
        public readonly static string SWITCHING_LOSS_ABSOLUTE_I_LEVEL = "SwitchingLossAbsoluteILevel";
        /// <summary>
        /// Property for Percentage V Level (%)
        /// </summary>
        public readonly static string SWITCHING_LOSS_PERCENTAGE_V_LEVEL = "SwitchingPercentageVLevel";
        /// <summary>
        /// Property for Percentage I Level
        /// </summary>
        public readonly static string SWITCHING_LOSS_PERCENTAGE_I_LEVEL = "SwitchingPercentageILevel";
        /// <summary>
        /// Property for Switching loss RDS ON value
        /// </summary>
        public readonly static string SWITCHING_LOSS_RDSON_VALUE = "SwitchingLossRdsOnValue";
        
        /// <summary>
        /// Property for Switching loss RDS ON value enabled for using Math functions.
        /// </summary>
        public readonly static string SWITCHING_LOSS_RDSON_VALUE_ENABLED = "SwitchingLossrdsOnValueEnabled";
        
        /// <summary>
        /// Property for Switching loss Vce Value
        /// </summary>
        public readonly static string SWITCHING_LOSS_VCE_VALUE = "SwitchingLossVceValue";
        /// <summary>
        /// Property for Switching loss Device Type
        /// </summary>
        public readonly static string SWITCHING_LOSS_DEVICE_TYPE = "SwitchingLossDeviceType";
        /// <summary>
        /// Property for Switching loss NP channel
        /// </summary>
        public readonly static string SWITCHING_LOSS_NPCHANNEL = "SwitchingLossNPChannel";

        /// <summary>
        /// Get Switching Loss Vg Level Property
        /// </summary>
        public readonly static string SWITCHING_LOSS_VG_LEVEL = "SwitchingLossVGLevel";

        /// <summary>
        /// Get Switching Loss Switch On Property
        /// </summary>
        public readonly static string SWITCHING_LOSS_SWITCH_ON_ENABLED = "SwitchingLossSwitchOnEnabled";

        /// <summary>
        /// Total Loss Absolute Hyst Level Property
        /// </summary>
        public readonly static string TOTAL_LOSS_ABSOLUTE_HYSTERISIS = "TotalLossAbsoluteHysterisis";
        /// <summary>
        /// Total Loss Absolute ILevel Property
        /// </summary>
        public readonly static string TOTAL_LOSS_ABSOLUTE_ILEVEL = "TotalLossAbsoluteIlevel";
        /// <summary>
        /// Total Loss Absolute Ref Level Property
        /// </summary>
        public readonly static string TOTAL_LOSS_ABSOLUTE_REFLEVEL = "TotalLossAbsoluteReflevel";
        /// <summary>
        /// Total Loss Absolute VLevel Property
        /// </summary>
        public readonly static string TOTAL_LOSS_ABSOLUTE_VLEVEL = "TotalLossAbsoluteVlevel";
        /// <summary>
        /// Total Loss Device Type Property
        /// </summary>
        public readonly static string TOTAL_LOSS_DEVICE_TYPE = "TotalLossDeviceType";
        /// <summary>
        /// Total Loss Filter Current Property
        /// </summary>
        public readonly static string TOTAL_LOSS_FILTER_CURRENT = "TotalLossFilterCurrent";
        /// <summary>
        /// Total Loss Percentage Hyst Level Property
        /// </summary>
        public readonly static string TOTAL_LOSS_PERCENTAGE_HYSTERISIS = "TotalLossPercentageHysterisis";
        /// <summary>
        /// Total Loss Percentage Reference Level Property
        /// </summary>
        public readonly static string TOTAL_LOSS_PERCENTAGE_REFLEVEL = "TotalLossPercentageReflevel";
        /// <summary>
        /// Total Loss NP Channel Property
        /// </summary>
        public readonly static string TOTAL_LOSS_NP_CHANNEL = "TotalLossNpChannel";
        /// <summary>
        /// Total Loss Percentage ILevel Property
        /// </summary>
        public readonly static string TOTAL_LOSS_PERCENTAGE_ILEVEL = "TotalLossPercentageIlevel";
        /// <summary>
        /// Total Loss Percentage VLevel Property
        /// </summary>
        public readonly static string TOTAL_LOSS_PERCENTAGE_VLEVEL = "TotalLossPercentageVlevel";
        /// <summary>
        /// Total Loss RDSON Value Property
        /// </summary>
        public readonly static string TOTAL_LOSS_RDSON_VALUE = "TotalLossRDSonValue";
        /// <summary>
        /// Total Loss VceValue Property
        /// </summary>
        public readonly static string TOTAL_LOSS_VCE_VALUE = "TotalLossvceValue";
        /// <summary>
        /// Total Loss RDSON Value Enabled Property
        /// </summary>
        public readonly static string TOTAL_LOSS_RDSON_VALUE_ENABLED = "TotalLossRDSonValueEnabled";
        /// <summary>
        /// Total Loss Signal Condtioning Property
        /// </summary>
        public readonly static string TOTAL_LOSS_SIGNAL_CONDITIONING = "TotalLossSignalConditioning";
        /// <summary>
        /// Total Loss VNI Level Type Property
        /// </summary>
        public readonly static string TOTAL_LOSS_VNI_LEVEL_TYPE = "TotalLossVNILevelType";
        /// <summary>
        /// Total Loss Gated /FreeRun Mode
        /// </summary>
        public readonly static string TOTAL_LOSS_CURSOR_GATING_ENABLED = "TotalLossCursorGating";
        ///<summary>
        ///To get minmax edge find mode
        /// </summary>
        public readonly static string PREFERENCES_MIN_MAX_EDGE_FINDING_MODE = "PreferencesMinMaxEdgeFindingMode";
    }
}
