/*
 * Builds a three-column string table describing total-loss measurement settings and results, one
 * row for each recognised field ID in TotalLossFidList, in list order. The single method reads
 * live values from several configuration interfaces under PWR2App.Application.DataController, and
 * from the total-loss algorithm found through PWR2App.Application.Measurement. Each row holds a
 * display value in column 0, a flag in column 1 and the field ID as text in column 2. The flag is
 * "A" when a value is written and "N" when the row is blanked. Probe-related rows are blanked when
 * the composite algorithm's source type is the reference source, or when the configured probe kind
 * does not match the row. Field IDs with no matching case produce no row, so trailing rows of the
 * table stay null.
 */
using System;

using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;

namespace Zalrotor.Scope.Applications.PWR.util
{
    public partial class ArziiDataProvider
    {
        /// <summary>
        /// Returns a newly allocated table rather than filling the array passed in. The caller must
        /// use the return value, because reassigning the parameter never changes the caller's own
        /// reference. The index argument is the first row written, and it advances by exactly one
        /// for each recognised field ID. Rows are allocated only for TotalLossFidList.Length, so
        /// index plus the number of recognised IDs must not exceed that length, or an
        /// IndexOutOfRangeException is thrown. With index 0 and a list of 5 IDs, of which 4 are
        /// recognised, rows 0 to 3 are filled and row 4 keeps three null cells. The method is
        /// virtual, so a subclass can override it.
        /// </summary>
        public virtual string[,] fillTLDataforRG(string[,] p_arrayRGData, int index)
        {
            // Rows are sized from TotalLossFidList, and every row gets three columns. Whatever
            // array the caller passed is discarded at this point.
            p_arrayRGData = new string[TotalLossFidList.Length, 3];
            // The source type is read once, before the loop, and each probe-related case compares
            // against this snapshot. If the property returned null, the Equals calls below would
            // throw a NullReferenceException in those cases.
            string SourceType = PWR2App.Application.DataController.TotalLossCompositeAlgorithm.TotalLossSourceType;
            // The loop walks TotalLossFidList in order. The output rows therefore follow the list
            // order, not the order of the cases below.
            for (int i = 0; i < TotalLossFidList.Length; i++)
            {
                // Each case casts the enum member to short so it can match the list entries. A
                // field ID that matches no case falls out of the switch without writing a row or
                // moving index.
                switch (TotalLossFidList[i])
                {
                    // This is the power-loss probe type row. It is the only power-loss probe row
                    // that writes the configured probe type for any non-reference source, without
                    // checking which probe kind is configured.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_POWERLOSS_ORIN_PROBE_TYPE:
                        // string.Equals is an ordinal, case-sensitive comparison, so only an exact
                        // match with the reference constant blanks the row.
                        if (SourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            // A blanked row has an empty value and the flag "N". It still records
                            // the field ID in column 2 and consumes one row, so row positions stay
                            // aligned with the recognised IDs.
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        else
                        {
                            // The probe type string is written exactly as the power-loss
                            // configuration interface returns it, with no mapping.
                            string CommonConfigIProbeType = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.CommonConfigIProbeType;

                            p_arrayRGData[index, 0] = CommonConfigIProbeType;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        break;
                    // The AM503S probe row passes through two gates. It is blanked for a reference
                    // source, and also when the power-loss probe type is anything other than the
                    // AM503S constant.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_AM503S_PROBE_TYPE:
                        if (SourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        else
                        {
                            string CommonConfigIProbeType = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.CommonConfigIProbeType;
                            if (CommonConfigIProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                            {
                                // The probe type comes from a getter method on the power-loss
                                // interface, not from a property. It is called only when the
                                // AM503S kind is configured.
                                string AM503SProbeType = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.getAM503SProbeType();
                                p_arrayRGData[index, 0] = AM503SProbeType;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;
                    // This row has the same two gates as the AM503S probe row above, but it writes
                    // the range text that the interface formats itself.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_AM503S_RANGE:
                        if (SourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        else
                        {
                            string CommonConfigIProbeType = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.CommonConfigIProbeType;
                            if (CommonConfigIProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                            {
                                // AM503SProbeRangeAsString is already a string, so no unit or
                                // formatting is added here.
                                string AM503SRange = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.AM503SProbeRangeAsString;
                                p_arrayRGData[index, 0] = AM503SRange;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;
                    // The transfer impedance row is filled only for a current-shunt probe on the
                    // power-loss side, and it is blanked for a reference source or any other probe
                    // kind.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_CURRENT_IMPEDANCE:

                        if (SourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        else
                        {
                            string CommonConfigIProbeType = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.CommonConfigIProbeType;
                            if (CommonConfigIProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
                            {
                                double CurrentShuntTransferImpedance = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.CurrentShuntTransferImpedance;
                                // double.ToString uses the current culture, so an impedance of 0.5
                                // appears as "0.5", or as "0,5" under a comma-decimal culture. No
                                // unit suffix is added.
                                p_arrayRGData[index, 0] = CurrentShuntTransferImpedance.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;
                    // The propagation delay is reported only for a non-BeltaraConnect current probe on
                    // the power-loss side.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_CURRENT_DELAY:
                        if (SourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        else
                        {
                            // The probe kind for this row comes from the power-loss configuration
                            // interface, the same source as the power-loss probe type row.
                            string CommonConfigIProbeType = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.CommonConfigIProbeType;
                            if (CommonConfigIProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                            {
                                double NonBeltaraConnectPropagationDelay = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.NonBeltaraConnectPropagationDelay;
                                // The delay value is converted with the culture-dependent
                                // double.ToString, and no unit suffix is appended.
                                p_arrayRGData[index, 0] = NonBeltaraConnectPropagationDelay.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;
                    // This voltage delay row reads both its probe kind and its value from
                    // CommonInputsConfigInterface, not from the power-loss interface used by the
                    // rows above.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_VOLTAGE_DELAY:
                        if (SourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        else
                        {
                            // Because the probe kind comes from the common inputs interface, this
                            // row can be filled or blanked independently of the power-loss probe
                            // rows.
                            string CommonConfigIProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (CommonConfigIProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                            {
                                double NonBeltaraConnectMuxFactor = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectMuxFactor;
                                // The value written is NonBeltaraConnectMuxFactor, converted with
                                // the culture-dependent double.ToString.
                                p_arrayRGData[index, 0] = NonBeltaraConnectMuxFactor.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;
                    // This is the magnetic-loss counterpart of the probe type row. Instead of
                    // writing the probe type directly, it uses it as a key.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_MAGNETICLOSS_ORIN_PROBE_TYPE:
                        if (SourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        else
                        {
                            string CommonConfigIProbeType = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.CommonConfigIProbeType;
                            // The entry that ht holds under the magnetic-loss probe type key is
                            // converted with ToString. If ht is a Hashtable and the key is absent,
                            // the lookup yields null and this line throws a
                            // NullReferenceException.
                            p_arrayRGData[index, 0] = (ht[CommonConfigIProbeType]).ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        break;
                    // The magnetic AM503S probe row has the same two gates as the power-loss one,
                    // but both the probe kind and the probe type come from the magnetic-loss
                    // configuration interface.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_MAGNETIC_AM503SPROBE:
                        if (SourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        else
                        {
                            string CommonConfigIProbeType = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.CommonConfigIProbeType;
                            if (CommonConfigIProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                            {
                                string AM503SProbeType = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.getAM503SProbeType();
                                p_arrayRGData[index, 0] = AM503SProbeType;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;
                    // The magnetic AM503S range row follows the same rule. It is filled only for a
                    // non-reference source with an AM503S magnetic-loss probe.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_MAGNETIC_AM503SRANGE:
                        if (SourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        else
                        {
                            string CommonConfigIProbeType = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.CommonConfigIProbeType;
                            if (CommonConfigIProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                            {
                                string AM503SProbeRange = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.AM503SProbeRangeAsString;
                                p_arrayRGData[index, 0] = AM503SProbeRange;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;
                    // The magnetic current-shunt impedance row is filled only when the
                    // magnetic-loss probe kind is the current-shunt constant.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_MAGNETIC_CURRENT_IMPEDANCE:
                        if (SourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        else
                        {
                            string CommonConfigIProbeType = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.CommonConfigIProbeType;
                            if (CommonConfigIProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
                            {
                                double CurrentShuntTransferImpedance = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.CurrentShuntTransferImpedance;
                                // The output is the culture-dependent double.ToString of the
                                // magnetic-loss interface's impedance, with no unit appended.
                                p_arrayRGData[index, 0] = CurrentShuntTransferImpedance.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }

                        break;
                    // The magnetic-loss counterpart of the current delay row. It is shown only for
                    // a non-BeltaraConnect magnetic-loss current probe.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_MAGNETIC_CURRENT_DELAY:
                        if (SourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        else
                        {
                            // The probe kind is taken from the magnetic-loss interface, so this
                            // row can differ from the power-loss current delay row when the two
                            // sides use different probes.
                            string CommonConfigIProbeType = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.CommonConfigIProbeType;
                            if (CommonConfigIProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                            {
                                double NonBeltaraConnectPropagationDelay = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.NonBeltaraConnectPropagationDelay;
                                p_arrayRGData[index, 0] = NonBeltaraConnectPropagationDelay.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;
                    // Like the power-loss voltage delay row, this one reads the probe kind and mux
                    // factor from CommonInputsConfigInterface. For the same settings it therefore
                    // writes the same value as that row.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_MAGNETIC_VOLTAGE_DELAY:
                        if (SourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        else
                        {
                            // The probe kind here is shared with the power-loss voltage delay row,
                            // so both rows are filled or both are blanked together for a
                            // non-reference source.
                            string CommonConfigIProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (CommonConfigIProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                            {
                                double NonBeltaraConnectMuxFactor = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectMuxFactor;
                                p_arrayRGData[index, 0] = NonBeltaraConnectMuxFactor.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;
                    // The four source rows are written for every source type, including the
                    // reference source. None of them has a blank branch.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_POWERLOSS_VSOURCE:
                        // The voltage source string from the power-loss interface is written as
                        // returned.
                        string PwVSource = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.CommonConfigVoltageSource;
                        p_arrayRGData[index, 0] = PwVSource;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        break;
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_POWERLOSS_ISOURCE:
                        // The current source string from the power-loss interface is written as
                        // returned.
                        string PwISource = PWR2App.Application.DataController.TotalLossPowerLossConfigInterface.CommonConfigCurrentSource;
                        p_arrayRGData[index, 0] = PwISource;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        break;
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_MAGNETICLOSS_VSOURCE:
                        // The magnetic-loss voltage source is read from its own interface, so it
                        // can differ from the power-loss voltage source.
                        string MagVSource = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.CommonConfigVoltageSource;
                        p_arrayRGData[index, 0] = MagVSource;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        break;
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_MAGNETICLOSS_ISOURCE:
                        // The magnetic-loss current source is written unchanged, with the flag
                        // "A".
                        string MagISource = PWR2App.Application.DataController.TotalLossMagneticLossConfigInterface.CommonConfigCurrentSource;
                        p_arrayRGData[index, 0] = MagISource;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        break;
                    // The output term row writes the composite algorithm's math destination string
                    // for power loss, and it is never blanked.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_OUTPUTTERM:
                        string outputTerm = PWR2App.Application.DataController.TotalLossCompositeAlgorithm.MathDestinationForPowerLoss;
                        p_arrayRGData[index, 0] = outputTerm;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        break;
                    // This row is filled from a result record in the result controller, not from a
                    // configuration interface. Its value therefore reflects the last stored result
                    // rather than a setting.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTAL_LOSS_PROPAGATION_DELAY:
                        ResultRecord PDatavaluefortotalLoss = PWR2App.Application.ResultController.CoreSaturationMagneticLossResultsInterface.PowerQualityTruePower;
                        // Only RealValue is used from the record. Its Units text supplies the
                        // suffix in the next step.
                        double PDvalueTotalLoss = PDatavaluefortotalLoss.RealValue;
                        // nsf.stringForValue formats the number, and the record's Units string is
                        // appended with no separator. For example, a formatted value "2.5" with
                        // units "W" becomes "2.5W".
                        string propogationDelayTotalLoss = nsf.stringForValue(PDvalueTotalLoss) + PDatavaluefortotalLoss.Units;
                        p_arrayRGData[index, 0] = propogationDelayTotalLoss;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        break;
                    // The level type row always writes a value. It shows "Percentage" only when
                    // LevelTypeForTotalLoss equals the percentage constant, and "Absolute" for any
                    // other value.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_LEVELTYPE_FOR_TOTAL_LOSS:
                        if (PWR2App.Application.DataController.TotalLossCompositeAlgorithm.LevelTypeForTotalLoss.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_LOSS_LEVEL_PERCENTAGE))
                        {
                            p_arrayRGData[index, 0] = "Percentage";
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "Absolute";
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        break;

                    // The reference level row uses the same level type test as the row above, so
                    // the two rows always agree on whether percentage or absolute is shown.
                    case (short)AcqTotalEventListFieldsFID.SP_ABSOLUTE_REF_LEVEL:
                        {
                            // absLevel is declared outside the branches, and each branch assigns
                            // it before writing it to column 0.
                            string absLevel;
                            if (PWR2App.Application.DataController.TotalLossCompositeAlgorithm.LevelTypeForTotalLoss.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_LOSS_LEVEL_PERCENTAGE))
                            {

                                double percentReflev = PWR2App.Application.DataController.TotalLossCommonConfigInterface.PercentageRefLevel;
                                // A percentage reference level of 50 is written as "50%". The
                                // number comes from the culture-dependent double.ToString.
                                absLevel = percentReflev.ToString() + "%";
                                p_arrayRGData[index, 0] = absLevel;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {

                                double absoluteReflev = PWR2App.Application.DataController.TotalLossCommonConfigInterface.AbsoluteReflevel;
                                // In the absolute branch, a reference level of 1.5 is written as
                                // "1.5V", or "1,5V" under a comma-decimal culture.
                                absLevel = absoluteReflev.ToString() + "V";
                                p_arrayRGData[index, 0] = absLevel;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            break;
                        }
                    // Hysteresis follows the reference level row exactly. It uses the same level
                    // type test and takes its values from TotalLossCommonConfigInterface.
                    case (short)AcqTotalEventListFieldsFID.SP_HYSTERISIS:
                        {

                            string hysterisis;
                            if (PWR2App.Application.DataController.TotalLossCompositeAlgorithm.LevelTypeForTotalLoss.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_LOSS_LEVEL_PERCENTAGE))
                            {

                                double percentHyst = PWR2App.Application.DataController.TotalLossCommonConfigInterface.PercentageHysterisis;
                                // A percentage hysteresis of 10 becomes "10%".
                                hysterisis = percentHyst.ToString() + "%";
                                p_arrayRGData[index, 0] = hysterisis;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                double absoluteHyst = PWR2App.Application.DataController.TotalLossCommonConfigInterface.AbsoluteHysterisis;
                                // An absolute hysteresis of 0.2 becomes "0.2V".
                                hysterisis = absoluteHyst.ToString() + "V";
                                p_arrayRGData[index, 0] = hysterisis;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;
                    // Cursor gating is shown as "Enabled" or "Disabled", and the row is never
                    // blanked.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_CURSORGATING:
                        {
                            // The value is cast to bool before it is compared, and each of the two
                            // branches writes one row.
                            bool cursor = (bool)PWR2App.Application.DataController.TotalLossCompositeAlgorithm.CursorGating;
                            if (cursor == true)
                            {
                                p_arrayRGData[index, 0] = "Enabled";
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Disabled";
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;
                    // The RDS(on) device type row is filled only when RdsOnValueEnabled is true.
                    // Otherwise it is blanked with the flag "N" for any source type.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_RDSONVALUE:
                        {
                            bool rdsOnValue = (bool)PWR2App.Application.DataController.TotalLossCompositeAlgorithm.RdsOnValueEnabled;
                            if (rdsOnValue == true)
                            {
                                // The device type is written as the string the composite algorithm
                                // returns.
                                string deviceType = (string)PWR2App.Application.DataController.TotalLossCompositeAlgorithm.DeviceType;
                                p_arrayRGData[index, 0] = deviceType;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;
                    // The Etest row shares the RdsOnValueEnabled switch with the device type row,
                    // so the two are filled or blanked together. When filled, the value is the
                    // fixed text "Etest".
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_ETEST:
                        {
                            bool rdsOnValue = (bool)PWR2App.Application.DataController.TotalLossCompositeAlgorithm.RdsOnValueEnabled;
                            if (rdsOnValue == true)
                            {
                                p_arrayRGData[index, 0] = "Etest";
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();

                            }
                        }
                        break;
                    // Signal conditioning is always written, as "Enabled" or "Disabled".
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_SIGNALCONDITIONING:
                        {
                            bool signalconditioning = (bool)PWR2App.Application.DataController.TotalLossCompositeAlgorithm.SignalConditioning;
                            if (signalconditioning == true)
                            {
                                p_arrayRGData[index, 0] = "Enabled";
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Disabled";
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;
                    // The filter current flag is rendered as "Enabled" or "Disabled" in the same
                    // way as signal conditioning.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_FILTERCURRENT:
                        {
                            bool filtCurrent = (bool)PWR2App.Application.DataController.TotalLossCompositeAlgorithm.FilterCurrent;
                            if (filtCurrent == true)
                            {
                                p_arrayRGData[index, 0] = "Enabled";
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Disabled";
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;
                    // The channel setting is written as the string NpChannel returns, with the
                    // flag "A".
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_NPCHANNEL:
                        {
                            string npChannel = (string)PWR2App.Application.DataController.TotalLossCompositeAlgorithm.NpChannel;
                            p_arrayRGData[index, 0] = npChannel;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                        }
                        break;
                    // The V-and-I level type row shows "Absolute" only when getVnIlevelType
                    // matches the absolute constant. Any other value, null aside, shows
                    // "Percentage".
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_VNI_LEVELTYPE:
                        {
                            string vniLevelType = (string)PWR2App.Application.DataController.TotalLossCompositeAlgorithm.getVnIlevelType();
                            if (vniLevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_ABSOLUTE))
                            {
                                p_arrayRGData[index, 0] = "Absolute";
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Percentage";
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;
                    // The voltage level row repeats the level type test of the row above, so it
                    // shows the absolute voltage exactly when that row shows "Absolute".
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_VNI_VOLTAGE:
                        {
                            string conLevelType;
                            string vniLevelType = (string)PWR2App.Application.DataController.TotalLossCompositeAlgorithm.getVnIlevelType();
                            if (vniLevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_ABSOLUTE))
                            {
                                double absolvoltage = PWR2App.Application.DataController.TotalLossCompositeAlgorithm.AbsoluteVlevel;
                                // An absolute voltage level of 3.3 is written as "3.3V" under a
                                // dot-decimal culture.
                                conLevelType = (String)(absolvoltage.ToString()) + "V";
                                p_arrayRGData[index, 0] = conLevelType;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                double perVoltage = PWR2App.Application.DataController.TotalLossCompositeAlgorithm.PercentageVlevel;
                                // A percentage voltage level of 90 becomes "90%".
                                conLevelType = (String)(perVoltage.ToString()) + "%";
                                p_arrayRGData[index, 0] = conLevelType;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;
                    // The current level row uses the same level type test as the voltage level
                    // row, and it reads AbsoluteIlevel or PercentageIlevel to match.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_VNI_CURRENT:
                        {
                            string conLevelType;
                            string vniLevelType = (string)PWR2App.Application.DataController.TotalLossCompositeAlgorithm.getVnIlevelType();
                            if (vniLevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_ABSOLUTE))
                            {
                                double absolCurrent = PWR2App.Application.DataController.TotalLossCompositeAlgorithm.AbsoluteIlevel;
                                conLevelType = (String)(absolCurrent.ToString()) + "V";
                                p_arrayRGData[index, 0] = conLevelType;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                            else
                            {
                                double perCurrent = PWR2App.Application.DataController.TotalLossCompositeAlgorithm.PercentageIlevel;
                                // A percentage current level of 10 becomes "10%".
                                conLevelType = (String)(perCurrent.ToString()) + "%";
                                p_arrayRGData[index, 0] = conLevelType;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            }
                        }
                        break;

                    // From here on, every case writes one element of the Results string array of
                    // the total-loss power-loss algorithm. Elements are not read in enum order:
                    // this row takes element 0, and later rows take elements 1 to 13. Results must
                    // therefore hold at least 14 entries whenever the last of these field IDs is
                    // listed.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS:
                        {
                            // The algorithm is fetched again for each row, with no caching. The
                            // direct cast throws an InvalidCastException if the object is not a
                            // PowerEnergySwitchingLossResultInterface. A null result casts to null
                            // and then fails on the Results access below.
                            PowerEnergySwitchingLossResultInterface tlResult = (PowerEnergySwitchingLossResultInterface)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS);
                            string[] ptArr = tlResult.Results;
                            // Element 0 of Results is written as it stands, with no formatting, so
                            // any units must already be part of the string.
                            p_arrayRGData[index, 0] = ptArr[0];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            break;
                        }

                    // This row takes element 1 of Results.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_MS:
                        {
                            PowerEnergySwitchingLossResultInterface tlResult = (PowerEnergySwitchingLossResultInterface)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS);
                            string[] ptArr = tlResult.Results;
                            p_arrayRGData[index, 0] = ptArr[1];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            break;
                        }
                    // This row takes element 2 of Results.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_MC:
                        {
                            PowerEnergySwitchingLossResultInterface tlResult = (PowerEnergySwitchingLossResultInterface)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS);
                            string[] ptArr = tlResult.Results;
                            p_arrayRGData[index, 0] = ptArr[2];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            break;
                        }
                    // This row takes element 6 of Results, not element 3, so the order of the
                    // cases does not follow the array positions.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_ML:
                        {
                            PowerEnergySwitchingLossResultInterface tlResult = (PowerEnergySwitchingLossResultInterface)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS);
                            string[] ptArr = tlResult.Results;
                            p_arrayRGData[index, 0] = ptArr[6];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            break;
                        }
                    // This row takes element 7 of Results.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_CL:
                        {
                            PowerEnergySwitchingLossResultInterface tlResult = (PowerEnergySwitchingLossResultInterface)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS);
                            string[] ptArr = tlResult.Results;
                            p_arrayRGData[index, 0] = ptArr[7];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            break;
                        }
                    // This row takes element 8 of Results.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_CS:
                        {
                            PowerEnergySwitchingLossResultInterface tlResult = (PowerEnergySwitchingLossResultInterface)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS);
                            string[] ptArr = tlResult.Results;
                            p_arrayRGData[index, 0] = ptArr[8];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            break;
                        }
                    // This row takes element 12 of Results, one of the highest positions read.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_CR:
                        {
                            PowerEnergySwitchingLossResultInterface tlResult = (PowerEnergySwitchingLossResultInterface)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS);
                            string[] ptArr = tlResult.Results;
                            p_arrayRGData[index, 0] = ptArr[12];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            break;
                        }
                    // This row takes element 3 of Results.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_SC:
                        {
                            PowerEnergySwitchingLossResultInterface tlResult = (PowerEnergySwitchingLossResultInterface)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS);
                            string[] ptArr = tlResult.Results;
                            p_arrayRGData[index, 0] = ptArr[3];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            break;
                        }
                    // This row takes element 4 of Results.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_SL:
                        {
                            PowerEnergySwitchingLossResultInterface tlResult = (PowerEnergySwitchingLossResultInterface)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS);
                            string[] ptArr = tlResult.Results;
                            p_arrayRGData[index, 0] = ptArr[4];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            break;
                        }
                    // This row takes element 5 of Results.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_SRS:
                        {
                            PowerEnergySwitchingLossResultInterface tlResult = (PowerEnergySwitchingLossResultInterface)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS);
                            string[] ptArr = tlResult.Results;
                            p_arrayRGData[index, 0] = ptArr[5];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            break;
                        }
                    // This row takes element 9 of Results.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_SON:
                        {
                            PowerEnergySwitchingLossResultInterface tlResult = (PowerEnergySwitchingLossResultInterface)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS);
                            string[] ptArr = tlResult.Results;
                            p_arrayRGData[index, 0] = ptArr[9];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            break;
                        }
                    // This row takes element 10 of Results.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_SOFF:
                        {
                            PowerEnergySwitchingLossResultInterface tlResult = (PowerEnergySwitchingLossResultInterface)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS);
                            string[] ptArr = tlResult.Results;
                            p_arrayRGData[index, 0] = ptArr[10];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            break;
                        }
                    // This row takes element 11 of Results.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_SR:
                        {
                            PowerEnergySwitchingLossResultInterface tlResult = (PowerEnergySwitchingLossResultInterface)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS);
                            string[] ptArr = tlResult.Results;
                            p_arrayRGData[index, 0] = ptArr[11];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            break;
                        }
                    // This row takes element 13 of Results, the highest position read. Its
                    // presence is what requires at least 14 entries in the array.
                    case (short)AcqTotalEventListFieldsFID.SP_PWRLOSS_TOTALLOSS_SCM:
                        {
                            PowerEnergySwitchingLossResultInterface tlResult = (PowerEnergySwitchingLossResultInterface)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS);
                            string[] ptArr = tlResult.Results;
                            p_arrayRGData[index, 0] = ptArr[13];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = TotalLossFidList[i].ToString();
                            break;
                        }


                }
            }
            // The newly allocated table is returned. Rows from index onward hold the recognised
            // fields in list order, and any rows not reached keep null cells.
            return p_arrayRGData;
        }
    }
}
