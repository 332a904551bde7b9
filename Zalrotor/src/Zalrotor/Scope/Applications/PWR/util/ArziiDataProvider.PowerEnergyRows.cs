/*
 * Turns the current power and energy configuration and results into a string table for the report
 * generator, with one row per field id in Power_EnergyFidList. fillPower_EnergyDataforRG walks
 * that list once. For each id it has a case for, it reads one value and writes the value, an "A"
 * or "N" flag and the id. The value comes from the DataController of PWR2App.Application, from
 * HiPowerConfigInterface or SwitchingLossConfigInterface, from the peak finder results or from the
 * Results of the switching loss algorithm. Whether a row is applicable depends on two shared
 * settings: the source type for the probe rows, and the power and energy measurement type for the
 * power finder, peak finder and switching loss rows. Nothing is kept between calls, so each call
 * reports the state as it stands while it runs.
 */
using System;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.results;

using Zalrotor.Scope.Applications.PWR.util;



using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;

using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;


namespace Zalrotor.Scope.Applications.PWR.util
{
    /// <summary>
    /// All Data required to be fill in RG Algo's will be filled here.
    /// </summary>
    public partial class ArziiDataProvider
    {
        /// <summary>
        /// Builds the report-generator rows for the power and energy fields. Each matched field id
        /// writes exactly one row at the current index and then advances index by one, so index
        /// plus the number of matched ids must stay below Power_EnergyFidList.Length or the write
        /// throws IndexOutOfRangeException. Ids with no case write nothing, and their rows stay
        /// null.
        /// </summary>
        public virtual string[,] fillPower_EnergyDataforRG(string[,] p_arrayRGData, int index)
        {
            // The incoming array is discarded and a new one is built with one row per entry of
            // Power_EnergyFidList and three columns: value, status flag ("A" for applicable, "N"
            // for not applicable) and the field id as text.
            p_arrayRGData = new string[Power_EnergyFidList.Length, 3];

            // The source type is read once, before the loop, so every probe row in one call is
            // judged against the same source mode. A null value here would throw on the first
            // Equals call.
            string sourceModeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
            // Rows follow the order of Power_EnergyFidList, not the order of the cases below, so
            // reordering the list reorders the report.
            for (int i = 0; i < Power_EnergyFidList.Length; i++)
            {
                // Only ids listed as cases produce a row, and the switch has no default, so any
                // other id leaves index unchanged. The row written is chosen by index, not by i,
                // so skipping an id leaves no gap at its own position. The next matched id takes
                // that slot, and the unused rows collect at the end of the table. For example,
                // with the list {48, 999, 49} and index 0, rows 0 and 1 hold ids 48 and 49, and
                // row 2 stays null in all three columns.
                switch (Power_EnergyFidList[i])
                {
                        /*FID value for CP1*/
                    case 6:
                        // With a reference source there is no live probe, so every probe field is
                        // written empty and marked "N".
                        if (sourceModeType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            // Column 0 gets an empty string rather than being left null, so a
                            // not-applicable row still has three non-null cells. The only null
                            // rows in the table are the ones that no case reaches.
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            // The post-increment sits on the last of the three writes, so the id
                            // lands in the same row as the value and the flag, and index moves on
                            // only after the row is complete. Every branch of every case ends this
                            // way, so each matched id fills exactly one row and the number of rows
                            // written equals the number of matched ids.
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            // Any non-reference source reports the current probe type as it
                            // stands; this field has no further probe-type check.
                            String currentProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            // The probe type is written as read, with no check on its value. Any
                            // probe name the configuration holds is therefore reported as
                            // applicable when the source is not a reference.
                            p_arrayRGData[index, 0] = currentProbeType;
                            p_arrayRGData[index, 1] = "A";
                            // index is a value parameter, so these increments change only the
                            // local copy. The caller gets the table back, but not the position
                            // after the last row written.
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for AM503S*/
                    case 7:
                        // Field 7 tests the same sourceModeType captured before the loop, so
                        // within one call it can never disagree with field 6 on whether the source
                        // is a reference.
                        if (sourceModeType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            // The probe type is fetched again here rather than shared with the
                            // other cases, so each probe field sees the configuration as it is
                            // when its own row is built.
                            String currentIprobeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;

                            // The AM503S probe type applies only when that probe is selected. Any
                            // other probe gives an empty "N" row.
                            if (currentIprobeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                            {
                                // getAM503SProbeType is called only after the probe check
                                // succeeds, so it is never asked for a value while another probe
                                // is selected.
                                String am503sProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.getAM503SProbeType();
                                p_arrayRGData[index, 0] = am503sProbeType;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();

                            }
                            else
                            {
                                // A live source with a different probe gives a row identical to
                                // the reference-source row above, so the report alone does not
                                // show which of the two conditions made it "N".
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                        }
                        break;
                        /*FID value for AM503R*/
                    case 8:
                        // Like fields 6 and 7, field 8 is blanked for a reference source before
                        // any probe setting is read.
                        if (sourceModeType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            String currentType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;

                            // The range field shares the AM503S condition with field 7, so the two
                            // fields are always both applicable or both not applicable.
                            if (currentType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                            {

                                // AM503SProbeRangeAsString is already text, so it goes into the
                                // row without conversion. The double-valued probe settings in
                                // fields 9, 333 and 351 pass through ToString instead.
                                String amProbeRange = PWR2App.Application.DataController.CommonInputsConfigInterface.AM503SProbeRangeAsString;
                                p_arrayRGData[index, 0] = amProbeRange;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                        }
                        break;
                        /*FID value for Transfer Impedance*/
                    case 9:
                        // Field 9 keeps the same two-step check: the reference source first, then
                        // the probe type. Both tests must pass for the row to be "A".
                        if (sourceModeType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            // Each probe case declares its own local for the probe type. The names
                            // differ between cases, but every one holds the value of
                            // CommonConfigIProbeType at that moment.
                            String currentType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            // The transfer impedance is reported only for a current shunt probe.
                            if (currentType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
                            {
                                double transferImpedance = PWR2App.Application.DataController.CommonInputsConfigInterface.CurrentShuntTransferImpedance;
                                // double.ToString uses the current culture, so the decimal
                                // separator in the report follows the machine's regional settings.
                                p_arrayRGData[index, 0] = transferImpedance.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                            else
                            {
                                // Any probe other than the current shunt gives this empty row,
                                // even though the source is live.
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                        }
                        break;
                        /*FID value for Propagation Delay*/
                    case 333:
                        // The two NonBeltaraConnect fields, 333 and 351, follow the same
                        // reference-source rule as the other probe fields before they look at the
                        // probe type.
                        if (sourceModeType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            String currentIProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            // The propagation delay applies only to the NonBeltaraConnect probe
                            // type.
                            if (currentIProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                            {
                                // The delay is a double, and the default ToString chooses fixed or
                                // exponent form by magnitude. For example, 0.000000012 is written
                                // as "1.2E-08", while 0.5 stays "0.5".
                                double propagationDelay = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectPropagationDelay;
                                p_arrayRGData[index, 0] = propagationDelay.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                        }
                        break;
                        /*FID value for NonBeltaraConnect MuxFactor*/
                    case 351:
                        if (sourceModeType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            String currentIprobeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            // The mux factor shares the NonBeltaraConnect condition with field
                            // 333.
                            if (currentIprobeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                            {
                                // The default format drops trailing zeros, so a mux factor of 4.0
                                // appears as "4" and 2.50 appears as "2.5".
                                double mfactor = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectMuxFactor;
                                p_arrayRGData[index, 0] = mfactor.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                        }
                        break;
                        /*FID value for CommonConfigVoltageSource*/
                    case 48:
                        // The voltage source, current source, measurement type and destination
                        // fields are always written as applicable, whatever the source mode.
                        String voltageSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                        // The voltage source name is stored as the raw configuration string. Field
                        // 557 reads the same property again to decide whether the source is a math
                        // waveform.
                        p_arrayRGData[index, 0] = voltageSource;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        break;
                        /*FID value for CommonConfigCurrentSource*/
                    case 49:
                        // The current source is copied unchanged. Nothing here checks it, so a
                        // null setting would leave a null value cell next to an "A" flag.
                        String currentSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
                        p_arrayRGData[index, 0] = currentSource;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        break;
                        /*FID value for PowerEnergyMeasurementType*/
                    case 50:
                        // This row reports the same PowerEnergyMeasurementType that every power
                        // finder, peak finder and switching loss case compares against. The report
                        // therefore shows which of those groups can hold "A" rows.
                        String measurementType = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        p_arrayRGData[index, 0] = measurementType;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        break;
                        /*FID value for PowerEnergyMathWaveformDestination*/
                    case 51:
                        // The destination is copied as a string. No case in this method tests it,
                        // so it has no effect on any other row.
                        String destinationWF = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMathWaveformDestination;
                        p_arrayRGData[index, 0] = destinationWF;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        break;
                    /*FID value for VerticalProxyDefinitionForMath*/
                    case 557:
                        // StartsWith with a plain string argument is case-sensitive, so only names
                        // that begin exactly with "Math" qualify. A null voltage source throws
                        // here, before this id's row is written.
                        String voltageSrc = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                        // A definition is requested only for math sources, identified by the
                        // "Math" prefix. Any other source gives an empty "N" row.
                        if (voltageSrc.StartsWith("Math"))
                        {
                            // The full source name, prefix included, is passed to
                            // getDefinitionForMath. Whatever it returns becomes the value cell
                            // unaltered.
                            p_arrayRGData[index, 0] = aVerticalProxy.getDefinitionForMath(voltageSrc);
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for PowerFinder_ReferenceLevelMode*/
                    case 473:
                        // Fields 473 to 485 apply only to the power finder measurement type. For
                        // any other type they are written empty and marked "N".
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER))
                        {
                            // The power finder settings are read from HiPowerConfigInterface. The
                            // PFC flag maps to "Variable" when set and to "Fixed" when clear.
                            if (HiPowerConfigInterface.SwitchingLossPFCEnabled)
                            {
                                // The value comes from a bool, so when this row is applicable it
                                // can only hold "Variable" or "Fixed".
                                p_arrayRGData[index, 0] = "Variable";
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Fixed";
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            // Outside power finder mode the PFC flag is not read at all, so its
                            // stored value has no effect on the report.
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for PowerFinder_Area*/
                    case 474:
                        // Fields 474 and 475 read the gate-voltage flag from
                        // HiPowerConfigInterface. Fields 491 and 492 read a flag of the same name
                        // from SwitchingLossConfigInterface. Each pair is gated by its own
                        // measurement type, so at most one pair is applicable in a call.
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER))
                        {
                            // A set gate-voltage flag reports "Vg"; a clear flag reports "Vsw".
                            // Field 475 uses the same flag.
                            if (HiPowerConfigInterface.SwitchingLossGateVoltage)
                            {
                                p_arrayRGData[index, 0] = "Vg";
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Vsw";
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for PowerFinder_GateEdgeSource*/
                    case 475:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER))
                        {
                            // The edge source applies only when the gate voltage is in use.
                            // Otherwise the row is "N" even in power finder mode.
                            if (HiPowerConfigInterface.SwitchingLossGateVoltage)
                            {
                                // The edge source is a string copied as stored. For example, in
                                // power finder mode with the gate flag set, field 474 shows "Vg"
                                // and this row shows the edge source. With the flag clear, field
                                // 474 shows "Vsw" and this row is "N".
                                p_arrayRGData[index, 0] = HiPowerConfigInterface.SwitchingLossEdgeSource;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for PowerFinder_EdgeLevelMode*/
                    case 476:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER))
                        {
                            // The edge level mode is a two-way label. Only the exact percentage
                            // constant gives "Percentage", and every other value, unexpected ones
                            // included, gives "Absolute".
                            if (HiPowerConfigInterface.SwitchingLossEdgeLevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_PERCENTAGE))
                            {
                                p_arrayRGData[index, 0] = "Percentage";
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Absolute";
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for PowerFinder_EdgeLevelModePercentage*/
                    case 477:
                        // Fields 477 and 478 compare the edge level type with the same constant as
                        // field 476. The unit they print therefore always matches the mode label
                        // on that row.
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER))
                        {
                            // The initial 0.0 and null are placeholders. Exactly one of the
                            // branches below assigns both before the value cell is written.
                            double percentageValueDPoint = 0.0;
                            string percentageValueDString = null;
                            // The edge level type chooses both the setting that is read and its
                            // unit suffix. For example, 50 in percentage mode gives "50%", and 2.5
                            // in absolute mode gives "2.5V".
                            if (HiPowerConfigInterface.SwitchingLossEdgeLevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_PERCENTAGE))
                            {
                                // Percentage mode reads SwitchingLossPercentageRefLevel. A stored
                                // 12.5 becomes "12.5%", with no space between the number and the
                                // sign.
                                percentageValueDPoint = HiPowerConfigInterface.SwitchingLossPercentageRefLevel;
                                percentageValueDString = percentageValueDPoint.ToString() + "%";
                                p_arrayRGData[index, 0] = percentageValueDString.ToString();
                            }
                            else
                            {
                                // Absolute mode reads a different property,
                                // SwitchingLossAbsoluteRefLevel. Changing the level type therefore
                                // changes which stored number is shown, not only its unit.
                                percentageValueDPoint = HiPowerConfigInterface.SwitchingLossAbsoluteRefLevel;
                                percentageValueDString = percentageValueDPoint.ToString() + "V";
                                p_arrayRGData[index, 0] = percentageValueDString.ToString();
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for PowerFinder_EdgeLevelModePercentage_Hyst*/
                    case 478:
                        // Like field 477, this row is blank and "N" outside power finder mode,
                        // whatever the edge level type holds.
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER))
                        {
                            double percentageValueDPoint = 0.0;
                            string percentageValueDString = null;
                            // The hysteresis row follows the same percentage or absolute choice as
                            // field 477, so the two rows always carry matching units.
                            if (HiPowerConfigInterface.SwitchingLossEdgeLevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_PERCENTAGE))
                            {
                                // The hysteresis has its own percentage and absolute properties,
                                // separate from the reference level of field 477. For example, a
                                // stored 2 in percentage mode prints as "2%".
                                percentageValueDPoint = HiPowerConfigInterface.SwitchingLossPercentageHystLevel;
                                percentageValueDString = percentageValueDPoint.ToString() + "%";
                                p_arrayRGData[index, 0] = percentageValueDString.ToString();
                            }
                            else
                            {
                                // In absolute mode the hysteresis prints with a "V" suffix, so
                                // 0.25 gives "0.25V".
                                percentageValueDPoint = HiPowerConfigInterface.SwitchingLossAbsoluteHystLevel;
                                percentageValueDString = percentageValueDPoint.ToString() + "V";
                                p_arrayRGData[index, 0] = percentageValueDString.ToString();
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for PowerFinder_NPChannel*/
                    case 479:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER))
                        {
                            // The N or P channel setting is copied as stored. This field has no
                            // flag of its own, so in power finder mode it is always "A".
                            p_arrayRGData[index, 0] = HiPowerConfigInterface.SwitchingLossNPchannel;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for PowerFinder_VnI_LevelMode*/
                    case 480:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER))
                        {
                            if (HiPowerConfigInterface.SwitchingLossVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE))
                            {
                                p_arrayRGData[index, 0] = "Percentage";
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Absolute";
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for PowerFinder_VnI_LevelModePercentage*/
                    case 481:
                        // Field 481 prints the voltage level in the unit chosen by the same VnI
                        // level type that labels field 480.
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER))
                        {
                            double percenatgeValueVDPoint = 0.0;
                            string percentageValueVDString = null;
                            if (HiPowerConfigInterface.SwitchingLossVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE))
                            {
                                // Percentage mode reads SwitchingLossPercentageVLevel, so a stored
                                // 80 prints as "80%".
                                percenatgeValueVDPoint = HiPowerConfigInterface.SwitchingLossPercentageVLevel;
                                percentageValueVDString = percenatgeValueVDPoint.ToString() + "%";
                                p_arrayRGData[index, 0] = percentageValueVDString;
                            }
                            else
                            {
                                // Absolute mode reads SwitchingLossAbsoluteVLevel, so a stored 400
                                // prints as "400V".
                                percenatgeValueVDPoint = HiPowerConfigInterface.SwitchingLossAbsoluteVLevel;
                                percentageValueVDString = percenatgeValueVDPoint.ToString() + "V";
                                p_arrayRGData[index, 0] = percentageValueVDString;
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        
                    break;
                    /*FID value for PowerFinder_VnI_LevelModePercentage_I*/
                    case 482:
                    // Field 482 reads the current level, chosen by the same VnI level type as
                    // fields 480 and 481. The mode label and both level rows therefore always
                    // switch together.
                    if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER))
                    {
                        double percentageValueIDPoint = 0.0;
                        string percenatgeValueIDString = null;
                        // In percentage mode the current level is suffixed "%"; in the other mode
                        // the "V" suffix is appended as written.
                        if (HiPowerConfigInterface.SwitchingLossVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE))
                        {
                            // Percentage mode reads SwitchingLossPercentageILevel, so a stored 10
                            // prints as "10%".
                            percentageValueIDPoint = HiPowerConfigInterface.SwitchingLossPercentageILevel;
                            percenatgeValueIDString = percentageValueIDPoint.ToString() +"%";
                            p_arrayRGData[index, 0] = percenatgeValueIDString;
                        }
                        else
                        {
                            percentageValueIDPoint = HiPowerConfigInterface.SwitchingLossAbsoluteILevel;
                            percenatgeValueIDString = percentageValueIDPoint.ToString() + "V";
                            p_arrayRGData[index, 0] = percenatgeValueIDString;
                        }

                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                    }
                    else
                    {
                        p_arrayRGData[index, 0] = "";
                        p_arrayRGData[index, 1] = "N";
                        p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                    }
                    break;
                        /*FID value for PowerFinder_SwitchLossFilter*/
                    case 483:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER))
                        {
                            // The filter flag maps to "Enabled" or "Disabled", so an applicable
                            // row never holds any third value.
                            if (HiPowerConfigInterface.SwitchingLossFilterEnabled)
                            {
                                p_arrayRGData[index, 0] = "Enabled";
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Disabled";
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for PowerFinder_SwitchingOnParameters*/
                    case 484:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER))
                        {
                            // Field 484 reports the switch-on flag as a label. Field 485 tests the
                            // same flag to decide whether its gate level is shown.
                            if (HiPowerConfigInterface.SwitchingLossswitchOnEnabled)
                            {
                                p_arrayRGData[index, 0] = "Enabled";
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Disabled";
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for PowerFinder_SwitchingOnParameters_Vgate_Level*/
                    case 485:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER))
                        {
                            // The gate level is reported only when the switch-on parameters are
                            // enabled, which ties it to the value of field 484.
                            if (HiPowerConfigInterface.SwitchingLossswitchOnEnabled)
                            {
                                // The gate level is printed with its own ToString and no unit
                                // suffix, unlike the levels in fields 477 to 482, which append "%"
                                // or "V".
                                p_arrayRGData[index, 0] = HiPowerConfigInterface.SwitchingLossvgLevel.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for SwitchingLoss_CursorGatingEnabled*/
                    case 486:
                        // Fields 486 to 503 apply only to the switching loss measurement type and
                        // read mainly from SwitchingLossConfigInterface.
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            // Cursor gating is reported as "Enabled" or "Disabled" directly from
                            // its flag, and only while the switching loss measurement type is
                            // active.
                            if (SwitchingLossConfigInterface.SwitchingLossCursorGatingEnabled)
                            {
                                p_arrayRGData[index, 0] = "Enabled";
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Disabled";
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for SwitchingLoss_PFC_LevelMode*/
                    case 487:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            // This uses the same label mapping as field 473, but the flag is read
                            // from SwitchingLossConfigInterface instead of HiPowerConfigInterface.
                            if (SwitchingLossConfigInterface.SwitchingLossPFCEnabled)
                            {
                                p_arrayRGData[index, 0] = "Variable";
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Fixed"; 
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for SwitchingLoss_rds_VceValueEnabled*/
                    case 488:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            // When the rds/VCE value option is enabled, this row reports the
                            // device type. Fields 489 and 490 then depend on which device type it
                            // is.
                            if (SwitchingLossConfigInterface.SwitchingLossrdsOnValueEnabled)
                            {
                                // The device type string is reported as stored. Fields 489 and 490
                                // compare that same string against the MOSFET and BJT constants.
                                p_arrayRGData[index, 0] = SwitchingLossConfigInterface.SwitchingLossDeviceType;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                            else
                            {
                                // With the option disabled the device type is hidden. Fields 489
                                // and 490 are then also "N", because both test the same flag
                                // first.
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for SwitchingLoss_rds_on_Value*/
                    case 489:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            // RdsON is reported only for a MOSFET device type with the option
                            // enabled.
                            if (SwitchingLossConfigInterface.SwitchingLossrdsOnValueEnabled && SwitchingLossConfigInterface.SwitchingLossDeviceType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_MOSFET))
                            {
                                // For example, with the option enabled and the device type equal
                                // to SWITCHING_LOSS_MOSFET, field 488 shows the type, this row
                                // shows RdsON and field 490 is "N".
                                p_arrayRGData[index, 0] = SwitchingLossConfigInterface.SwitchingLossRdsON.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for SwitchingLoss_VCE_Value*/
                    case 490:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            // The VCE value is reported only for a BJT device type with the option
                            // enabled. A given device type therefore fills at most one of fields
                            // 489 and 490.
                            if (SwitchingLossConfigInterface.SwitchingLossrdsOnValueEnabled && SwitchingLossConfigInterface.SwitchingLossDeviceType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_BJT))
                            {
                                // With a device type that matches neither the MOSFET nor the BJT
                                // constant, fields 489 and 490 are both "N", while field 488 still
                                // shows that type.
                                p_arrayRGData[index, 0] = SwitchingLossConfigInterface.SwitchingLossVCEValue.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for SwitchingLoss_gate_voltage*/
                    case 491:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            // A set gate-voltage flag reports "Vg"; a clear flag reports "Vsw".
                            // Field 492 reports the edge source only when the flag is set.
                            if (SwitchingLossConfigInterface.SwitchingLossGateVoltage)
                            {
                                // Field 491 mirrors field 474, but it reads
                                // SwitchingLossConfigInterface and is gated on the switching loss
                                // measurement type.
                                p_arrayRGData[index, 0] = "Vg";
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Vsw";
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for SwitchingLoss_GateEdgeSource*/
                    case 492:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            if (SwitchingLossConfigInterface.SwitchingLossGateVoltage) 
                            {
                                // The switching loss edge source is copied as stored. As with
                                // field 475, this happens only when the gate-voltage flag is set.
                                p_arrayRGData[index, 0] = SwitchingLossConfigInterface.SwitchingLossEdgeSource;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for SwitchingLoss_EdgeLevelMode*/
                    case 493:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            // Field 493 labels the mode that fields 494 and 495 follow for their
                            // units, because all three compare against the same edge level
                            // percentage constant.
                            if (SwitchingLossConfigInterface.SwitchingLossEdgeLevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_PERCENTAGE))
                            {
                                p_arrayRGData[index, 0] = "Percentage";
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Absolute";
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                    // Field 494 reports the switching loss edge reference level in the unit chosen
                    // by the setting behind field 493.
                    case 494:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            double percentageValueDPoint = 0.0;
                            string percentageValueDString = null;
                            // In both percentage and absolute mode the reference level is read
                            // from SwitchingLossConfigInterface.
                            if (SwitchingLossConfigInterface.SwitchingLossEdgeLevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_PERCENTAGE))
                            {
                                // A stored 90 in percentage mode prints as "90%".
                                percentageValueDPoint = SwitchingLossConfigInterface.SwitchingLossPercentageRefLevel;
                                percentageValueDString = percentageValueDPoint.ToString() + "%";
                                p_arrayRGData[index, 0] = percentageValueDString;
                            }
                            else
                            {
                                // Absolute mode switches to SwitchingLossAbsoluteRefLevel, so a
                                // stored 1.5 prints as "1.5V".
                                percentageValueDPoint = SwitchingLossConfigInterface.SwitchingLossAbsoluteRefLevel;
                                percentageValueDString = percentageValueDPoint.ToString() + "V";
                                p_arrayRGData[index, 0] = percentageValueDString;
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                    // Field 495 reports the hysteresis in the unit chosen by the setting behind
                    // field 493, and it is gated only on the switching loss measurement type.
                    case 495:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            double percenatgeValueDPoint = 0.0;
                            string percenatgeValueDString = null;
                            // The hysteresis row uses the same source as field 494: both the
                            // percentage and the absolute value come from
                            // SwitchingLossConfigInterface.
                            if (SwitchingLossConfigInterface.SwitchingLossEdgeLevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_PERCENTAGE))
                            {
                                percenatgeValueDPoint = SwitchingLossConfigInterface.SwitchingLossPercentageHystLevel;
                                percenatgeValueDString = percenatgeValueDPoint.ToString() + "%";
                                p_arrayRGData[index, 0] = percenatgeValueDString;
                            }
                            else
                            {
                                percenatgeValueDPoint = SwitchingLossConfigInterface.SwitchingLossAbsoluteHystLevel;
                                percenatgeValueDString = percenatgeValueDPoint.ToString() + "V";
                                p_arrayRGData[index, 0] = percenatgeValueDString;
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for SwitchingLossPowerFinder_NPChannel*/
                    case 496:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            // The switching loss N or P channel value is copied as stored. It is
                            // "A" whenever the switching loss mode is active.
                            p_arrayRGData[index, 0] = SwitchingLossConfigInterface.SwitchingLossNPchannel;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for SwitchingLossswitchOnVnI_LevelMode*/
                    case 497:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            // Field 497 labels the VnI level mode for the switching loss settings.
                            // Fields 498 and 499 use the same comparison to pick their units.
                            if (SwitchingLossConfigInterface.SwitchingLossVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE))
                            {
                                p_arrayRGData[index, 0] = "Percentage";
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Absolute";
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                    // Field 498 prints the switching loss voltage level, as a percentage or an
                    // absolute value according to the setting behind field 497.
                    case 498:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            double percentageValueVDPoint = 0.0;
                            string percentageValueVDString = null;
                            if (SwitchingLossConfigInterface.SwitchingLossVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE))
                            {
                                // A stored 10 in percentage mode prints as "10%". In absolute mode
                                // the value comes from SwitchingLossAbsoluteVLevel instead.
                                percentageValueVDPoint = SwitchingLossConfigInterface.SwitchingLossPercentageVLevel;
                                percentageValueVDString = percentageValueVDPoint.ToString() + "%";
                                p_arrayRGData[index, 0] = percentageValueVDString;
                            }
                            else
                            {
                                percentageValueVDPoint = SwitchingLossConfigInterface.SwitchingLossAbsoluteVLevel;
                                percentageValueVDString = percentageValueVDPoint.ToString() + "V";
                                p_arrayRGData[index, 0] = percentageValueVDString;
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }                        
                        break;
                    // Field 499 prints the switching loss current level, chosen by the same VnI
                    // level type as fields 497 and 498.
                    case 499:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            double percentageValueIDPoint = 0.0;
                            string percentageValueIDString = null;
                            if (SwitchingLossConfigInterface.SwitchingLossVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE))
                            {
                                percentageValueIDPoint = SwitchingLossConfigInterface.SwitchingLossPercentageILevel;
                                percentageValueIDString = percentageValueIDPoint.ToString() + "%";
                                p_arrayRGData[index, 0] = percentageValueIDString;
                            }
                            else
                            {
                                // Absolute mode reads SwitchingLossAbsoluteILevel and appends the
                                // same suffix that field 482 uses in that mode.
                                percentageValueIDPoint = SwitchingLossConfigInterface.SwitchingLossAbsoluteILevel;
                                percentageValueIDString = percentageValueIDPoint.ToString() + "V";
                                p_arrayRGData[index, 0] = percentageValueIDString;
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        } 
                        break;
                        /*FID value for SwitchingLoss_SignalConditionEnabled*/
                    case 500:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            // Signal conditioning is shown as "Enabled" or "Disabled" from its
                            // flag.
                            if (SwitchingLossConfigInterface.SwitchingLossSignalConditionEnabled)
                            {
                                p_arrayRGData[index, 0] = "Enabled";
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Disabled";
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for SwitchingLoss_FilterEnabled*/
                    case 501:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            // This filter flag is read from SwitchingLossConfigInterface, while
                            // field 483 reads one of the same name from HiPowerConfigInterface.
                            if (SwitchingLossConfigInterface.SwitchingLossFilterEnabled)
                            {
                                p_arrayRGData[index, 0] = "Enabled";
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Disabled";
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for SwitchingLossSwitchingOnParameters*/
                    case 502:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            // Field 502 reports the switch-on flag. Field 503 shows the gate level
                            // only when that flag is set.
                            if (SwitchingLossConfigInterface.SwitchingLossswitchOnEnabled)
                            {
                                p_arrayRGData[index, 0] = "Enabled";                               
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "Disabled"; 
                            }
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for SwitchingLossSwitchingOnParameters_Vgate_level*/
                    case 503:
                        if (PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            if (SwitchingLossConfigInterface.SwitchingLossswitchOnEnabled)
                            {
                                // The gate level is printed with ToString and no unit, in the same
                                // way as field 485.
                                p_arrayRGData[index, 0] = SwitchingLossConfigInterface.SwitchingLossvgLevel.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                            }
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for PowerFinder_Min*/
                    case 131:
                        // The peak finder results (min, max and cycle count) are reported only in
                        // power finder mode.
                        String ps = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        // Each peak finder case reads the measurement type into its own local. The
                        // three rows therefore check the mode separately rather than sharing one
                        // read.
                        if (ps.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER))
                        {
                            // The minimum comes from the PowerEnergyPeakFinderResultsInterface of
                            // ResultController rather than from the configuration, so this row
                            // holds a result value, not a setting.
                            double min = PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.MinPowerValue;
                            // The min and max values go through nsf.stringForValue, while the
                            // cycle count uses plain int.ToString.
                            p_arrayRGData[index, 0] = nsf.stringForValue(min);
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for PowerFinder_Max*/
                    case 132:
                        String max = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        if (max.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER))
                        {
                            // The maximum goes through nsf.stringForValue in the same way as the
                            // minimum, so both rows share one number format.
                            double d = PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.MaxPowerValue;
                            p_arrayRGData[index, 0] = nsf.stringForValue(d);
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for PowerFinder_No_Cycles*/
                    case 133:
                        String nc = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        if (nc.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER))
                        {
                            // The cycle count is an int, so ToString gives plain digits with no
                            // group separators. For example, 1200 prints as "1200".
                            int cycles = PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.NumberOfCycles;
                            p_arrayRGData[index, 0] = cycles.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for Switching_Loss_Switch_on_Energy*/
                    case 504:
                        // Fields 504 to 517 read the outputs of the switching loss algorithm
                        // rather than settings, and only while the switching loss measurement type
                        // is active.
                        String ss = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        if (ss.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            // The algorithm is looked up with Constants.SWITCHING_LOSS and cast
                            // directly to PowerEnergySwitchingLossResultInterface. An object of
                            // another type therefore throws InvalidCastException instead of giving
                            // an empty row. Every result case repeats this lookup and cast, so a
                            // list holding all fourteen result ids does fourteen lookups in one
                            // call.
                            String[] ags = (((PowerEnergySwitchingLossResultInterface)
                            PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS)).Results);
                            // Results must hold at least 14 entries when the switching loss mode
                            // is active, or the highest indexed read throws.
                            p_arrayRGData[index, 0] = ags[0];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            // Outside switching loss mode the algorithm is never looked up, so
                            // these rows do not depend on its state or on the length of its
                            // Results.
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for Switching_Loss_Switch_off_Energy*/
                    case 505:
                        String soe = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        if (soe.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            String[] r0e = (((PowerEnergySwitchingLossResultInterface)
                            PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS)).Results);
                            // Results entries are picked by fixed position, and the position does
                            // not follow the id order. Ids 504, 505 and 506 read entries 0 to 2.
                            // Ids 511 to 513 read 3 to 5, and 507 to 509 read 6 to 8. Ids 514 to
                            // 516 read 9 to 11, 510 reads 12 and 517 reads 13.
                            p_arrayRGData[index, 0] = r0e[1];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for Switching_Loss_Cond_Energy*/
                    case 506:
                        String CE = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        if (CE.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            String[] rcen = (((PowerEnergySwitchingLossResultInterface)
                            PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS)).Results);
                            // The entries are strings and are copied into the row unconverted.
                            // Their number format and any units come from the algorithm, not from
                            // this method.
                            p_arrayRGData[index, 0] = rcen[2];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for Switching_Loss_NC_Energy*/
                    case 507:
                        String NCE = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        if (NCE.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            String[] nce = (((PowerEnergySwitchingLossResultInterface)
                            PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS)).Results);
                            // Entry 6 comes after the three entries used by fields 511 to 513, so
                            // field 507 reads a later position than field 511 even though its id
                            // is lower.
                            p_arrayRGData[index, 0] = nce[6];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for Switching_Loss_NO_Energy*/
                    case 508:
                        String NOE = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        if (NOE.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            String[] noe = (((PowerEnergySwitchingLossResultInterface)
                            PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS)).Results);
                            // Field 508 takes entry 7, the position right after the one field 507
                            // reads.
                            p_arrayRGData[index, 0] = noe[7];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for Switching_Loss_CND_Energy*/
                    case 509:
                        String CNDE = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        if (CNDE.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            String[] cnde = (((PowerEnergySwitchingLossResultInterface)
                            PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS)).Results);
                            // Field 509 takes entry 8, which ends the run of positions 6 to 8 used
                            // by fields 507 to 509.
                            p_arrayRGData[index, 0] = cnde[8];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for Switching_Loss_TOn*/
                    case 514:
                        String ton = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        if (ton.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            String[] near = (((PowerEnergySwitchingLossResultInterface)
                            PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS)).Results);
                            // Field 514 takes entry 9, which starts the run of positions 9 to 11
                            // shared with fields 515 and 516.
                            p_arrayRGData[index, 0] = near[9];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for Time_HighV_Level_Duration*/
                    case 515:
                        String hv = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        if (hv.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            String[] hvd = (((PowerEnergySwitchingLossResultInterface)
                            PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS)).Results);
                            // Field 515 takes entry 10, between the entries read by fields 514 and
                            // 516.
                            p_arrayRGData[index, 0] = hvd[10];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for Switching_Loss_Ion_energy*/
                    case 511:
                        String iioon = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        if (iioon.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            String[] Ie = (((PowerEnergySwitchingLossResultInterface)
                            PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS)).Results);
                            // Field 511 reads entry 3, which sits between the entries of fields
                            // 506 and 507, even though its id is higher than both.
                            p_arrayRGData[index, 0] = Ie[3];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for Switching_Loss_Iff_Energy*/
                    case 512:
                        String IFEn = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        if (IFEn.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            String[] IEn = (((PowerEnergySwitchingLossResultInterface)
                            PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS)).Results);
                            // Field 512 takes entry 4, the middle of the run of positions 3 to 5.
                            p_arrayRGData[index, 0] = IEn[4];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for Switching_Loss_IffOddsc_Energy*/
                    case 513:
                        String IFi = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        if (IFi.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            String[] Ir = (((PowerEnergySwitchingLossResultInterface)
                            PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS)).Results);
                            // Field 513 takes entry 5, which ends the run that starts at field
                            // 511.
                            p_arrayRGData[index, 0] = Ir[5];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for Switching_Loss_Toff*/
                    case 516:
                        String toff = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        if (toff.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            String[] toffEnergy = (((PowerEnergySwitchingLossResultInterface)
                            PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS)).Results);
                            // Field 516 takes entry 11, the last of the run of positions 9 to 11.
                            p_arrayRGData[index, 0] = toffEnergy[11];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for Time_LowI_Level_Duration*/
                    case 510:
                        String li = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        if (li.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            String[] lid = (((PowerEnergySwitchingLossResultInterface)
                            PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS)).Results);
                            // Field 510 reads entry 12, near the end of Results, although its id
                            // lies between 509 and 511.
                            p_arrayRGData[index, 0] = lid[12];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                        /*FID value for Switching_Loss_Tloss*/
                    case 517:
                        String tl = PWR2App.Application.DataController.PowerEnergyConfigInterface.PowerEnergyMeasurementType;
                        if (tl.Equals(PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS))
                        {
                            String[] tlEn = (((PowerEnergySwitchingLossResultInterface)
                            PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS)).Results);
                            // Field 517 reads entry 13, the highest fixed position any case here
                            // uses.
                            p_arrayRGData[index, 0] = tlEn[13];
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = Power_EnergyFidList[i].ToString();
                        }
                        break;
                }
            }
            // The returned array is the newly built table, not the one passed in.
            return p_arrayRGData;

        }
    }
}
