/*
 * Builds the report tables for power quality, pulse width, line ripple, switching ripple and safe
 * operating area, with one method per table. Each method allocates a fresh string array with three
 * columns and one row per entry of its own id list. It then walks that list in order and, for each
 * id it recognises, writes the value text, an "A" or "N" flag and the id, moving a row cursor
 * forward from the caller's index. Settings are read through PWR2App.Application.DataController
 * and measured values through its ResultController, while the shared members ht, nsf and
 * aVerticalProxy supply display text, number formatting and math definitions. No method calls
 * another, so they can run in any order, and only the safe-operating-area plot path row also
 * raises a save-image request through bc.
 */
using System;

using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;


namespace Zalrotor.Scope.Applications.PWR.util
{
    public partial class ArziiDataProvider
    {
        /// <summary>
        /// Builds the power-quality report table, one row per entry of PowerQualityFidList. Column
        /// 0 holds the value text, column 1 holds "A" (available) or "N" (not applicable), and
        /// column 2 holds the field id as a decimal string. The array passed in is discarded, and a
        /// new array sized to the list is returned. Rows are written from index upward, so index
        /// plus the number of matched ids must not exceed PowerQualityFidList.Length, or the write
        /// goes out of range. An id with no matching case writes no row and leaves trailing rows
        /// null.
        /// </summary>
        public virtual string[,] fillPQDataforRG(string[,] p_arrayRGData, int index)
        {
            // The table is sized by the list length, not by the incoming array. With index 0 and
            // all ids matched, every row is filled exactly once.
            p_arrayRGData = new string[PowerQualityFidList.Length, 3];
            // result is declared once for the whole switch and assigned again in each
            // measured-result case. Each case reads it right after assigning it, so a record from
            // an earlier row is never formatted into a later one.
            ResultRecord result;

            // The source type is read once and used for every probe-related row. A reference
            // source marks all probe rows unavailable, because no live probe is attached.
            string sourceTypeValue = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;

            // j walks the id list and index points at the next free row; they move together only
            // while every id matches a case. For example, with five ids, index 0 and an unmatched
            // second id, rows 0 to 3 are filled and row 4 stays null.
            for (int j = 0; j < PowerQualityFidList.Length; ++j)
            {
                // Each list element is matched against the enum values cast to short. If an id
                // appears twice in the list, it yields two identical rows. An id with no case
                // falls out of the switch without consuming a row.
                switch (PowerQualityFidList[j])
                {
                    // Every branch of this case writes all three cells of one row and moves index
                    // forward once, in the post-increment on the column-2 write. That single
                    // increment keeps the value, flag and id on the same row.
                    case (short)RGInterface_Fid.powerQualityCurrentProbeRating:
                        // sourceTypeValue must be non-null, because the instance Equals call would
                        // throw on null before this row is written. Only an exact match with the
                        // reference constant selects the empty "N" row.
                        if (sourceTypeValue.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        }
                        else
                        {
                            // The same probe-type setting also decides the AM503S, shunt and
                            // non-BeltaraConnect rows below. Here it serves as the key for the
                            // display-text lookup.
                            string aProbeRatingValue = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            // The probe type is mapped through ht to its report text. A probe type
                            // with no entry in ht fails at ToString instead of producing an empty
                            // cell.
                            p_arrayRGData[index, 0] = ht[aProbeRatingValue].ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        }
                        break;

                    // The type row passes two gates in turn: the source must not be a reference,
                    // and the probe must be an AM503S. It is available only if both hold.
                    case (short)RGInterface_Fid.powerQualityAM503SProbeType:
                        if (sourceTypeValue.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        }
                        else
                        {
                            // The probe type is read again inside this case instead of once before
                            // the loop, so the row reflects the setting at the moment this case
                            // runs.
                            string iProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            // The AM503S type and range rows apply only when the current probe is
                            // an AM503S. Every other probe type gets an empty, unavailable row, so
                            // the row count stays fixed.
                            if (iProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                            {
                                // fill AM503S Probe Type also
                                string am503sProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.getAM503SProbeType();
                                // The AM503S probe type text is stored as the getter returns it,
                                // with no ht lookup, unlike the probe rating row above.
                                p_arrayRGData[index, 0] = am503sProbeType;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                            }

                        }

                        break;

                    // The range row is gated exactly like the AM503S type row above. For an AM503S
                    // probe on a live source both rows are available, and in every other case both
                    // are empty "N" rows.
                    case (short)RGInterface_Fid.powerQualityAM503SProbeRange:
                        if (sourceTypeValue.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        }
                        else
                        {
                            string iProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (iProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                            {
                                // The range is read as a string property, so it goes into the
                                // value cell as is, with no nsf or double formatting.
                                string amProbeRangeValue = PWR2App.Application.DataController.CommonInputsConfigInterface.AM503SProbeRangeAsString;
                                p_arrayRGData[index, 0] = amProbeRangeValue;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                            }
                        }

                        break;

                    // The shunt row uses the same reference-source gate as the other probe rows.
                    // Only the inner probe-type test differs, and here it checks for the
                    // current-shunt type.
                    case (short)RGInterface_Fid.powerQualityCurrentShunt:
                        if (sourceTypeValue.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        }
                        else
                        {
                            string iProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            // The shunt transfer impedance applies only when the probe is a
                            // current shunt. It is written with the current culture's default
                            // double formatting.
                            if (iProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
                            {
                                // fill Current shunt also
                                double currentShunt = PWR2App.Application.DataController.CommonInputsConfigInterface.CurrentShuntTransferImpedance;
                                // With a point as decimal separator an impedance of 0.5 becomes
                                // "0.5", and with a comma separator it becomes "0,5", because
                                // double.ToString() follows the current culture.
                                p_arrayRGData[index, 0] = currentShunt.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                            }
                        }

                        break;


                    // The AM503S, current-shunt and non-BeltaraConnect probe types each own their
                    // rows. For any one live probe type, only that type's rows carry values, and
                    // the rows for the other types are written as empty "N" rows.
                    case (short)RGInterface_Fid.powerQualityNonBeltaraConnectPropagationDelay:
                        if (sourceTypeValue.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        }
                        else
                        {
                            string iProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            // Propagation delay and mux factor apply only to a probe of the
                            // non-BeltaraConnect type. They are written with default double
                            // formatting, not through nsf.
                            if (iProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                            {
                           
                                double delay = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectPropagationDelay;
                                // double.ToString() uses its general format, so a very small delay
                                // such as 1E-08 is written in exponent form as "1E-08" rather than
                                // as a fixed decimal.
                                p_arrayRGData[index, 0] = delay.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                            }
                        }
                        break;

                    // The mux factor row has the same two gates as the propagation delay row
                    // above, so the two rows are either both available or both unavailable.
                    case (short)RGInterface_Fid.powerQualityNonBeltaraConnectMuxFactor:
                        if (sourceTypeValue.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        }
                        else
                        {
                            string iProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (iProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                            {

                                // A mux factor of 2 is written as "2", because the general double
                                // format drops a zero fraction.
                                double muxFactor = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectMuxFactor;
                                p_arrayRGData[index, 0] = muxFactor.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                            }
                        }
                        break;


                    // The source and waveform destination rows are always available, whatever the
                    // source type.
                    case (short)RGInterface_Fid.powerQualityCurrentSource:
                        // The source and destination settings are copied as stored. If a setting
                        // were null, the value cell would be null while the row is still flagged
                        // "A".
                        string aCurrentSourceValue = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
                        p_arrayRGData[index, 0] = aCurrentSourceValue;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        break;

                    case (short)RGInterface_Fid.powerQualityPowerWaveformDestination:
                        // The two waveform destinations come from PowerQualityConfigInterface,
                        // while the voltage and current sources come from the common inputs that
                        // the other tables also read.
                        string aPQPower = PWR2App.Application.DataController.PowerQualityConfigInterface.PowerQualityPowerWaveformDestination;
                        p_arrayRGData[index, 0] = aPQPower;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        break;

                    case (short)RGInterface_Fid.powerQualityEnergyWaveformDestination:
                        string aPQEnergy = PWR2App.Application.DataController.PowerQualityConfigInterface.PowerQualityEnergyWaveformDestination;
                        p_arrayRGData[index, 0] = aPQEnergy;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        break;

                    case (short)RGInterface_Fid.powerQualityVoltageSource:
                        string aPQVoltageSourceValue = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                        p_arrayRGData[index, 0] = aPQVoltageSourceValue;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        break;

                    case (short)RGInterface_Fid.powerQualityMathVoltageSourceDefinition:
                        // The voltage source is read here again rather than taken from the voltage
                        // source row. This makes the math row independent of whether
                        // powerQualityVoltageSource appears in the list or where.
                        string selectedMathValue = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                        // A math definition is reported only when the voltage source name begins
                        // with "Math". This culture-sensitive prefix test is case-sensitive, so
                        // "math1" would be reported as unavailable.
                        if (selectedMathValue.StartsWith("Math"))
                        {
                            // aVerticalProxy converts the math source name into its definition
                            // text, and that text is stored directly as the value cell.
                            p_arrayRGData[index, 0] = aVerticalProxy.getDefinitionForMath(selectedMathValue);
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        }
                        break;

                    // The measured results are formatted through nsf from their RealValue and are
                    // always marked available. Units are not appended here, unlike the ripple
                    // peak-to-peak rows.
                    case (short)RGInterface_Fid.powerQualityVRms:
                        // Only the record's RealValue is used, so the cell holds just the number
                        // as nsf formats it. The record's units are not read.
                        result = PWR2App.Application.ResultController.PowerQualityResultsInterface.PowerQualityVRms;
                        p_arrayRGData[index, 0] = nsf.stringForValue(result.RealValue);
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        break;
                    case (short)RGInterface_Fid.powerQualityIRms:
                        // The RMS current follows the same read, format and flag pattern as the
                        // RMS voltage, taking its record from the same results interface.
                        result = PWR2App.Application.ResultController.PowerQualityResultsInterface.PowerQualityIRms;

                        p_arrayRGData[index, 0] = nsf.stringForValue(result.RealValue);
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        break;
                    case (short)RGInterface_Fid.powerQualityPowerFactor:
                        // A new measured row needs a case of this same shape and also its id in
                        // PowerQualityFidList. Without the id the case is never reached and no row
                        // is produced.
                        result = PWR2App.Application.ResultController.PowerQualityResultsInterface.PowerQualityPowerFactor;

                        p_arrayRGData[index, 0] = nsf.stringForValue(result.RealValue);
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        break;
                    case (short)RGInterface_Fid.powerQualityCycleFrequency:
                        result = PWR2App.Application.ResultController.PowerQualityResultsInterface.PowerQualityCycleFrequency;

                        p_arrayRGData[index, 0] = nsf.stringForValue(result.RealValue);
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        break;
                    case (short)RGInterface_Fid.powerQualityApparentPower:
                        result = PWR2App.Application.ResultController.PowerQualityResultsInterface.PowerQualityApparentPower;

                        p_arrayRGData[index, 0] = nsf.stringForValue(result.RealValue);
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        break;
                    case (short)RGInterface_Fid.powerQualityTruePower:
                        result = PWR2App.Application.ResultController.PowerQualityResultsInterface.PowerQualityTruePower;

                        p_arrayRGData[index, 0] = nsf.stringForValue(result.RealValue);
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        break;
                    case (short)RGInterface_Fid.powerQualityVoltageCrestFactor:
                        // The two crest factor rows read separate result records, but both format
                        // RealValue through nsf in the same way.
                        result = PWR2App.Application.ResultController.PowerQualityResultsInterface.PowerQualityVoltageCrestFactor;

                        p_arrayRGData[index, 0] = nsf.stringForValue(result.RealValue);
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        break;
                    case (short)RGInterface_Fid.powerQualityCurrentCrestFactor:
                        result = PWR2App.Application.ResultController.PowerQualityResultsInterface.PowerQualityCurrentCrestFactor;

                        p_arrayRGData[index, 0] = nsf.stringForValue(result.RealValue);
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = PowerQualityFidList[j].ToString();
                        break;
                }
            }
            // The caller must take this return value. The earlier assignment only rebinds the
            // local parameter, so any array the caller passed in is left untouched.
            return p_arrayRGData;
        }

        /// <summary>
        /// Builds the pulse-width table from PulseWidthFidList, using the same three-column layout
        /// and the same index range rule as the power-quality table. Every row written here is
        /// marked available except the math trigger definition.
        /// </summary>
        public virtual string[,] fillPWDataforRG(string[,] p_arrayRGData, int index)
        {
            // As with the power-quality table, the size depends only on PulseWidthFidList. With
            // index 0 and every id matched, each row is written exactly once.
            p_arrayRGData = new string[PulseWidthFidList.Length, 3];

            for (int j = 0; j < PulseWidthFidList.Length; ++j)
            {
                switch (PulseWidthFidList[j])
                {
                    case (short)RGInterface_Fid.pulseWidthSource:
                        // The source and the reference destination are copied as stored strings,
                        // with no lookup or formatting.
                        string sourceValue = PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthSource;
                        p_arrayRGData[index, 0] = sourceValue;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = PulseWidthFidList[j].ToString();
                        break;
                    case (short)RGInterface_Fid.pulseWidthRefDestination:
                        string destValue = PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthRefDestination;
                        p_arrayRGData[index, 0] = destValue;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = PulseWidthFidList[j].ToString();
                        break;

                    // The reference level is suffixed with "%" or "V" according to the shared
                    // level type. Any other level type leaves the value cell null, but the row is
                    // still marked available. For example, 50 as a percentage gives "50%".
                    case (short)RGInterface_Fid.pulseWidthMidReferenceLevel:
                        {
                            // The braces around this case give levelValue, levelType and levelText
                            // their own scope. The hysteresis case declares the same three names,
                            // and C# switch sections otherwise share one scope, so without the
                            // braces the declarations would clash.
                            double levelValue = PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthMidReflevel;
                            string levelType = PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthRefLevelType;
                            // levelText starts as null and keeps that value when the level type
                            // matches neither the percentage constant nor the voltage constant.
                            string levelText = null;
                            if (levelType.Equals(PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_PERCENTAGE))
                            {
                                levelText = levelValue.ToString() + "%";
                            }
                            else if (levelType.Equals(PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_VOLTAGE))
                            {
                                // A voltage level of 1.25 becomes "1.25V", with no space between
                                // the number and the unit. The number itself is formatted by the
                                // current culture.
                                levelText = levelValue.ToString() + "V";
                            }
                            p_arrayRGData[index, 0] = levelText;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = PulseWidthFidList[j].ToString();
                        }
                        break;

                    // The hysteresis level uses the same level type and the same suffix rule as
                    // the mid level, so both rows always share one unit.
                    case (short)RGInterface_Fid.pulseWidthHysteresisReferenceLevel:
                        {
                            // The hysteresis level reads its own value but the same
                            // PulseWidthRefLevelType as the mid level.
                            double levelValue = PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthHysteresisReflevel;
                            string levelType = PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthRefLevelType;
                            string levelText = null;
                            if (levelType.Equals(PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_PERCENTAGE))
                            {
                                levelText = levelValue.ToString() + "%";
                            }
                            else if (levelType.Equals(PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_VOLTAGE))
                            {
                                levelText = levelValue.ToString() + "V";
                            }
                            p_arrayRGData[index, 0] = levelText;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = PulseWidthFidList[j].ToString();
                        }
                        break;
                    case (short)RGInterface_Fid.pulseWidthPolarity:

                        // The polarity row is the only row in this table that goes through ht. All
                        // the other pulse-width values are stored as read or as literal text.
                        string refPolarityValue = PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthPolarity;
                        // The polarity goes through ht as well. A polarity string missing from ht
                        // fails here.
                        p_arrayRGData[index, 0] = ht[refPolarityValue].ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = PulseWidthFidList[j].ToString();

                        break;

                    case (short)RGInterface_Fid.pulseWidthResultMessage:

                        // The result message comes from the modulation results rather than from
                        // the configuration, and it is copied unchanged.
                        string sValue = PWR2App.Application.ResultController.PulseWidthModulationResultsInterface.PulseWidthModulationResultsMessage;
                        p_arrayRGData[index, 0] = sValue;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = PulseWidthFidList[j].ToString();
                        break;
                    case (short)RGInterface_Fid.pulseWidthModulationGatedEnabled:

                        // Both branches below flag the row "A", so only the value text differs
                        // between the enabled and the disabled state.
                        bool refModulationGatedEnabledState = PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthModulationGatedEnabled;
                        // The gated flag is written as lowercase "true" or "false" text, not as
                        // bool.ToString(), which would give "True" or "False".
                        if (refModulationGatedEnabledState)
                        {
                            p_arrayRGData[index, 0] = "true";
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = PulseWidthFidList[j].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "false";
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = PulseWidthFidList[j].ToString();
                        }

                        break;
                    // The trigger math definition is keyed off PulseWidthSource. It is reported
                    // only when that source name starts with "Math".
                    case (short)RGInterface_Fid.pulseWidthMathTrigSourceDefinition:
                        // The trigger source is read again here rather than taken from the
                        // pulseWidthSource row. This keeps the math definition row valid whether
                        // or not that row appears in the list.
                        string triggerSourceValue = PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthSource;
                        if (triggerSourceValue.StartsWith("Math"))
                        {
                            // The definition comes from aVerticalProxy, which the power-quality
                            // and safe-operating-area math rows also use.
                            string mathDefinitionValue = aVerticalProxy.getDefinitionForMath(triggerSourceValue);
                            p_arrayRGData[index, 0] = mathDefinitionValue;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = PulseWidthFidList[j].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = PulseWidthFidList[j].ToString();
                        }
                        break;
                }
            }
            // Only the returned array holds these rows, so the caller must use it, just as with
            // the power-quality table.
            return p_arrayRGData;
        }

        /// <summary>
        /// Builds the line-ripple table from RippleLineFidList, using the same row layout and index
        /// rule as the other tables. Every row is marked available.
        /// </summary>
        public virtual string[,] fillRippleLineDataforRG(string[,] p_arrayRGData, int index)
        {
            // This table is sized by RippleLineFidList alone. With index 0 and every id matched,
            // it holds exactly one row per list entry.
            p_arrayRGData = new string[RippleLineFidList.Length, 3];

            for (int j = 0; j < RippleLineFidList.Length; ++j)
            {
                switch (RippleLineFidList[j])
                {
                    case (short)RGInterface_Fid.rippleLineVoltageSource:
                        {
                            // The line-ripple voltage source is the common-inputs voltage source,
                            // the same setting read by the switching-ripple and
                            // safe-operating-area tables.
                            string aSourceValue = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                            p_arrayRGData[index, 0] = aSourceValue;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = RippleLineFidList[j].ToString();
                        }
                        break;

                    // Coupling, bandwidth limit and acquisition mode are stored as their ht
                    // display text, so each configured value needs an entry in ht.
                    case (short)RGInterface_Fid.rippleLineCoupling:
                        {
                            // The braces in this and the following cases keep each local name
                            // inside its own case. Both the acquisition mode case and the
                            // frequency case declare sValue, which would clash in the shared
                            // switch scope without them.
                            string aCouplingValue = PWR2App.Application.DataController.RippleLineConfigInterface.RippleLineCoupling;
                            p_arrayRGData[index, 0] = ht[aCouplingValue].ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = RippleLineFidList[j].ToString();
                        }
                        break;
                    case (short)RGInterface_Fid.rippleLineBWL:
                        {
                            // The bandwidth limit is read from RippleLineConfigInterface, which is
                            // separate from the RippleBandWidthLimit used by the switching-ripple
                            // table.
                            string aBWLValue = PWR2App.Application.DataController.RippleLineConfigInterface.RippleLineBandWidthLimit;
                            p_arrayRGData[index, 0] = ht[aBWLValue].ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = RippleLineFidList[j].ToString();
                        }
                        break;

                    case (short)RGInterface_Fid.rippleLineAcquisitionMode:
                        {
                            string sValue = PWR2App.Application.DataController.RippleLineConfigInterface.RippleLineAcquisitionMode;
                            p_arrayRGData[index, 0] = ht[sValue].ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = RippleLineFidList[j].ToString();
                        }
                        break;
                    // The peak-to-peak value is the engineering-notation value followed directly
                    // by its unit string, with no separator.
                    case (short)RGInterface_Fid.rippleLinePKTPKValue:
                        {
                            // The record comes from the line-ripple results. Its engineering value
                            // and units are joined, unlike the power-quality rows, which format
                            // RealValue.
                            ResultRecord result = PWR2App.Application.ResultController.RippleLineResultsInterface.RippleLinePKTPKResultvalue;
                            // For example, if getEnggValue returned "12.5m" and Units were "V",
                            // the two strings would be concatenated into "12.5mV".
                            string resultValue = result.getEnggValue() + result.Units;
                            p_arrayRGData[index, 0] = resultValue;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = RippleLineFidList[j].ToString();
                            // Here the break sits inside the braces, which ends this case just as
                            // a break placed after the closing brace would.
                            break;
                        }
                    case (short)RGInterface_Fid.rippleLineFreq:
                        {
                            // The ripple frequency is copied as the configured string, without any
                            // formatting.
                            string sValue = PWR2App.Application.DataController.RippleLineConfigInterface.RippleFreq;
                            // The value is the configured frequency string, so it appears in the
                            // report exactly as it is stored.
                            p_arrayRGData[index, 0] = sValue;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = RippleLineFidList[j].ToString();
                        }
                        break;
                }
            }
            // The returned array is the only place these rows exist. The array passed in is never
            // written.
            return p_arrayRGData;
        }

        /// <summary>
        /// Builds the switching-ripple table from RippleSwitchingFidList, with the same layout and
        /// index rule as the other tables. It reads RippleConfigInterface, not the line-ripple
        /// settings, except for the voltage source, which comes from the common inputs.
        /// </summary>
        public virtual string[,] fillRippleSwitchingDataforRG(string[,] p_arrayRGData, int index)
        {
            // The size comes from RippleSwitchingFidList alone, on the same terms as the other
            // tables.
            p_arrayRGData = new string[RippleSwitchingFidList.Length, 3];

            for (int j = 0; j < RippleSwitchingFidList.Length; ++j)
            {
                switch (RippleSwitchingFidList[j])
                {
                    // Apart from the last case, the cases here have no braces. Each local name is
                    // declared only once in this switch, so sharing its scope causes no clash.
                    case (short)RGInterface_Fid.rippleSwitchingVoltageSource:
                        string aSourceValue = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                        p_arrayRGData[index, 0] = aSourceValue;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = RippleSwitchingFidList[j].ToString();
                        break;

                    case (short)RGInterface_Fid.rippleSwitchingCoupling:
                        // Coupling goes through ht, as in the line-ripple table, but the key comes
                        // from the switching-ripple settings.
                        string aCouplingValue = PWR2App.Application.DataController.RippleConfigInterface.RippleCoupling;
                        p_arrayRGData[index, 0] = ht[aCouplingValue].ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = RippleSwitchingFidList[j].ToString();
                        break;
                    case (short)RGInterface_Fid.rippleSwitchingBWL:
                        string aBWLValue = PWR2App.Application.DataController.RippleConfigInterface.RippleBandWidthLimit;
                        p_arrayRGData[index, 0] = ht[aBWLValue].ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = RippleSwitchingFidList[j].ToString();
                        break;

                    // The custom frequency is written with default double formatting, and the row
                    // is marked available even when the frequency is not in use.
                    case (short)RGInterface_Fid.rippleSwitchingCustfreq:
                        // For example, a custom frequency of 100000 is written as "100000",
                        // because the general double format prints it without exponent or
                        // separators.
                        double custFreqValue = PWR2App.Application.DataController.RippleConfigInterface.getRippleCustomFrequencyValue();
                        p_arrayRGData[index, 0] = custFreqValue.ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = RippleSwitchingFidList[j].ToString();
                        break;

                    case (short)RGInterface_Fid.rippleSwitchingAcquisitionMode:
                        // The acquisition mode is read from RippleConfigInterface and needs an
                        // entry in ht, like coupling and bandwidth limit.
                        string sValue = PWR2App.Application.DataController.RippleConfigInterface.RippleAcquisitionMode;
                        p_arrayRGData[index, 0] = ht[sValue].ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = RippleSwitchingFidList[j].ToString();
                        break;
                    // The value is the engineering value and unit joined, the same as the
                    // line-ripple peak-to-peak row.
                    case (short)RGInterface_Fid.rippleSwitchingPeakToPeak:
                        {
                            // The record is fetched through a getter on RippleResultsInterface.
                            // The line-ripple table uses a property on its own results interface
                            // instead.
                            ResultRecord result = PWR2App.Application.ResultController.RippleResultsInterface.getRipplePKTPKResultvalue();
                            string resultValue = result.getEnggValue() + result.Units;
                            p_arrayRGData[index, 0] = resultValue;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = RippleSwitchingFidList[j].ToString();
                            break;
                        }
                }
            }
            // As with the other tables, the caller has to use this return value to see the rows.
            return p_arrayRGData;
        }

        /// <summary>
        /// Builds the safe-operating-area table. The rows and rules are the same as in the
        /// power-quality table: probe-related rows are unavailable for a reference source, and each
        /// probe-specific row is available only for its own probe type. Plot type and plot path are
        /// added on top of these.
        /// </summary>
        public virtual string[,] fillSOADataforRG(string[,] p_arrayRGData, int index)
        {
            // The size comes from SOAFidList alone, so with index 0 and every id matched, each row
            // is written once.
            p_arrayRGData = new string[SOAFidList.Length, 3];

            // Read once, this decides whether any of the probe rows below can be available.
            string sourceTypeValue = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;

            // As in the other tables, any id that matches no case is passed over without consuming
            // a row.
            for (int j = 0; j < SOAFidList.Length; ++j)
            {
                switch (SOAFidList[j])
                {
                    // Unlike the power-quality probe rating, this row stores the configured
                    // current-probe type string as it stands, without an ht lookup.
                    case (short)RGInterface_Fid.soaCurrentProbeRating:
                        // The source-type value must be non-null here, as in the power-quality
                        // table, because the instance Equals call would throw on null.
                        if (sourceTypeValue.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                        }
                        else
                        {
                            string iProbeTypeValue = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            // For a live source this row is available whatever the probe type,
                            // because only the reference-source test gates it.
                            p_arrayRGData[index, 0] = iProbeTypeValue;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                        }
                        break;

                    // These rows apply only to AM503S probes and are unavailable for a reference
                    // source or any other probe type.
                    case (short)RGInterface_Fid.soaAM503SProbeType:
                        if (sourceTypeValue.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                        }
                        else
                        {
                            string iProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            // Only an exact match with the AM503S constant fills the row. Any
                            // other probe type string, including a differently cased one, gives an
                            // empty "N" row.
                            if (iProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                            {
                                string am503sProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.getAM503SProbeType();
                                p_arrayRGData[index, 0] = am503sProbeType;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                            }
                        }
                        break;

                    case (short)RGInterface_Fid.soaAM503SProbeRange:
                        if (sourceTypeValue.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                        }
                        else
                        {
                            string iProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (iProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                            {
                                // The range string is stored unchanged, just as in the
                                // power-quality table, so both reports show the same text.
                                string amProbeRangeValue = PWR2App.Application.DataController.CommonInputsConfigInterface.AM503SProbeRangeAsString;
                                p_arrayRGData[index, 0] = amProbeRangeValue;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = SOAFidList[j].ToString();

                            }
                        }
                        break;

                    // The shunt impedance applies only to a current-shunt probe. Every other case
                    // yields an empty, unavailable row.
                    case (short)RGInterface_Fid.soaCurrentShunt:
                        if (sourceTypeValue.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                        }
                        else
                        {
                            string iProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (iProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
                            {
                                // cs is the transfer impedance that the power-quality table also
                                // reports. It is formatted the same way, so both reports show
                                // identical text for it.
                                double cs = PWR2App.Application.DataController.CommonInputsConfigInterface.CurrentShuntTransferImpedance;
                                p_arrayRGData[index, 0] = cs.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                            }
                            
                        }

                        break;

                    // Propagation delay and mux factor are reported only for the non-BeltaraConnect
                    // probe type and only for a live source.
                    case (short)RGInterface_Fid.soaNonBeltaraConnectPropagationDelay:
                        if (sourceTypeValue.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                        }
                        else
                        {
                            string iProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (iProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                            {
                                // The delay is written with double.ToString(), which follows the
                                // current culture, just as in the power-quality table.
                                double delay = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectPropagationDelay;
                                p_arrayRGData[index, 0] = delay.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = SOAFidList[j].ToString();

                            }
                        }

                        break;


                    case (short)RGInterface_Fid.soaNonBeltaraConnectMuxFactor:
                        if (sourceTypeValue.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                        }
                        else
                        {
                            string iProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (iProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                            {
                                // For example, a mux factor of 2.5 is written as "2.5" or as
                                // "2,5", depending on the current culture's decimal separator.
                                double muxFactor = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectMuxFactor;
                                p_arrayRGData[index, 0] = muxFactor.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = SOAFidList[j].ToString();

                            }
                        }

                        break;

                    // The plot type is looked up in ht for display, so an unmapped plot type fails
                    // here.
                    case (short)RGInterface_Fid.soaPlotType:
                        // The plot type is also read in the plot path case. The two rows agree
                        // only if the setting does not change between the two reads.
                        string pValue = PWR2App.Application.DataController.SOAConfigInterface.getSOAPlotType();
                        p_arrayRGData[index, 0] = ht[pValue].ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                        break;

                    case (short)RGInterface_Fid.soaVoltageSource:
                        // The voltage and current sources are copied as stored and flagged "A"
                        // whatever the source type.
                        string aPQVoltageSourceValue = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                        p_arrayRGData[index, 0] = aPQVoltageSourceValue;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                        break;

                    case (short)RGInterface_Fid.soaCurrentSource:
                        string aCurrentSourceValue = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
                        p_arrayRGData[index, 0] = aCurrentSourceValue;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                        break;
                    // The math definition comes from the proxy only when the voltage source name
                    // starts with "Math". Otherwise the row is an empty, unavailable row.
                    case (short)RGInterface_Fid.soaMathVoltageSourceDefinition:
                        {
                            // The voltage source is read again here, so this row does not depend
                            // on soaVoltageSource appearing in the list.
                            string aVoltageSourceValue = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                            if (aVoltageSourceValue.StartsWith("Math"))
                            {
                                p_arrayRGData[index, 0] = aVerticalProxy.getDefinitionForMath(aVoltageSourceValue);
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                            }
                            break;
                        }
                    // The plot path row always carries the image path and always raises the
                    // save-image request. Only the availability flag depends on the plot type: a
                    // scope free-run plot marks the row "N", and any other plot type marks it "A".
                    case (short)RGInterface_Fid.soaPlotPath:
                        {
                            // The plot type decides only the flag in column 1. It is compared by
                            // exact match with the free-run constant.
                            string plotType = PWR2App.Application.DataController.SOAConfigInterface.getSOAPlotType();
                            if (plotType.Equals(SOAConfigInterface_Fields.SOA_PLOT_SCOPE_FREE_RUN))
                            {
                                // Column 1 is written before columns 0 and 2. index moves forward
                                // only on the final column-2 write, so all three cells still land
                                // on the same row.
                                p_arrayRGData[index, 1] = "N";

                            }
                            else
                            {
                                p_arrayRGData[index, 1] = "A";
                            }
                            // The path is a fixed constant, so every call reports the same image
                            // location.
                            string path = UIConstants_Fields.SOA_IMAGE_PATH;
                            // The event arguments carry the same path that is then stored in the
                            // row, so the requested image and the reported path match.
                            RGSaveImageEventArgs args = new RGSaveImageEventArgs(path);
                            // The save-image request is raised before the path is stored in the
                            // row, so the path goes into the table whether or not bc(args)
                            // produced an image.
                            this.bc(args);
                            // If bc throws, the exception leaves the method before these writes.
                            // The row then holds only the flag set above, and index is not moved
                            // forward.
                            p_arrayRGData[index, 0] = path;
                            p_arrayRGData[index++, 2] = SOAFidList[j].ToString();
                            break;
                        }

                }
            }
            // The returned array holds the table, including the flag and path of the plot row. The
            // caller's original array is left as it was.
            return p_arrayRGData; 
        }
    }
}
