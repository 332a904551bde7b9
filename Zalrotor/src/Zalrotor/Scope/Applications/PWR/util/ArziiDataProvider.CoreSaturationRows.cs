/*
 * Builds a three-column string table of core-saturation report rows, one row for each recognised
 * id in CoreSaturationFidList, by reading the current settings and results from
 * PWR2App.Application. Each row holds a display value in column 0, the flag "A" or "N" in column
 * 1, and the id as text in column 2; every "N" row carries an empty string as its value. Whether
 * an id gets an "A" row is decided separately for each id, from the configured source type, probe
 * type, voltage source, core-saturation plot type or multiple-winding switches. A few ids also
 * invoke the image-save handler or fetch the magnetic-property algorithm while the table is built,
 * so a call does more than fill the array. Ids with no case below produce no row at all.
 */
namespace Zalrotor.Scope.Applications.PWR.util
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using Zalrotor.Scope.Applications.PWR.interfaces.config;
    using Zalrotor.Scope.Applications.PWR.interfaces.constants;
    using Zalrotor.Scope.Applications.PWR.interfaces.results;

    public partial class ArziiDataProvider
    {
        /// <summary>
        /// Fill Core Saturation data in the Array
        /// </summary>
        /// <param name="p_arrayRGData">Input 2d Array</param>
        /// <param name="index">Row at which filling starts</param>
        /// <returns>2d Array </returns>
        public virtual string[,] fillCSDataforRG(string[,] p_arrayRGData, int index)
        {
            // The array passed in is never read: the parameter is reassigned to a fresh table
            // sized to the id list, so the caller's own array is left unchanged and only the
            // returned table holds the rows. Writing starts at index and each recognised id fills
            // exactly one row, so index plus the number of recognised ids must not exceed
            // CoreSaturationFidList.Length, or an IndexOutOfRangeException is thrown. Rows before
            // index and rows after the last filled one stay null in all three columns.
            p_arrayRGData = new string[CoreSaturationFidList.Length, 3];
            // The source type is read once, before the loop, and reused by ids 18, 354, 19, 20, 21
            // and 336. If it is null, the first of those ids reached throws a
            // NullReferenceException at Equals. The probe type, voltage source, plot type and
            // result values are instead read again inside each case that needs them.
            string sourceType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;

            // i walks the id list while index walks the output rows, and the two advance together
            // only for ids that have a case below. Example with index 0 and the list 60, 999, 62:
            // row 0 gets the voltage source with "A" and "60", 999 matches no case and is skipped
            // without moving index, row 1 gets the plot type with "A" and "62", and row 2 stays
            // null. A duplicated id gets one row per occurrence.
            for (int i = 0; i < CoreSaturationFidList.Length; i++)
            {
                // In every case and every branch, columns 0 and 1 are written at the current index
                // and column 2 is written with index++, so the row pointer moves on only after the
                // row is complete. A new case must keep that one-row-per-id pattern, or later rows
                // shift against their ids and the end of the table can overflow.
                switch (CoreSaturationFidList[i])
                {
                    case 18:
                        {
                            // With the reference source type this id gets an "N" row; any other
                            // source type leads to the else branch.
                            if (sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                // A live source reports whatever probe type is configured, with no
                                // check on which probe it is, so unlike ids 354, 19, 20, 21 and
                                // 336 this id is "A" for every non-reference source.
                                string probeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                                p_arrayRGData[index, 0] = probeType;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    // The multiplier factor applies only to a live source whose probe type equals
                    // the non-BeltaraConnect constant. Every other combination gives an "N" row.
                    case 354:
                        {
                            if (sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                // This branch runs only when the source type is not the reference
                                // type; the probe type is then compared against the
                                // non-BeltaraConnect constant.
                                string currentProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                                if (currentProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                                {
                                    double factor = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectMuxFactor;
                                    // The factor is a double turned into text with ToString, so
                                    // its digits and decimal separator follow the current culture
                                    // and no unit is added; a factor of 2.5 becomes "2.5" where
                                    // the culture uses a period.
                                    p_arrayRGData[index, 0] = factor.ToString();
                                    p_arrayRGData[index, 1] = "A";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                                else
                                {
                                    // A live source with any probe other than the
                                    // non-BeltaraConnect type ends here with an empty "N" row, the
                                    // same output as the reference source.
                                    p_arrayRGData[index, 0] = "";
                                    p_arrayRGData[index, 1] = "N";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                            }
                            break;
                        }

                    case 19:
                        {
                            // Id 19 starts with the same reference-source test as id 18, giving an
                            // "N" row for the reference type.
                            if (sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                string currentProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                                // Only the AM503S probe type gives a value here; a live source
                                // with any other probe yields an "N" row, just like the reference
                                // source.
                                if (currentProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                                {
                                    // The value comes from the method getAM503SProbeType, while id
                                    // 20, under the same condition, reads a property instead.
                                    string amProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.getAM503SProbeType();
                                    p_arrayRGData[index, 0] = amProbeType;
                                    p_arrayRGData[index, 1] = "A";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                                else
                                {
                                    p_arrayRGData[index, 0] = "";
                                    p_arrayRGData[index, 1] = "N";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                            }
                            break;
                        }

                    case 20:
                        {
                            // Id 20 shares its full test with id 19: a live source whose probe
                            // type equals the AM503S constant.
                            if (sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                string currentProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                                if (currentProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                                {
                                    // The range arrives already formatted as a string, so unlike
                                    // ids 354, 21 and 336 no number formatting or culture affects
                                    // this column.
                                    string range = PWR2App.Application.DataController.CommonInputsConfigInterface.AM503SProbeRangeAsString;
                                    p_arrayRGData[index, 0] = range;
                                    p_arrayRGData[index, 1] = "A";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                                else
                                {
                                    p_arrayRGData[index, 0] = "";
                                    p_arrayRGData[index, 1] = "N";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                            }
                            break;
                        }

                    case 21:
                        {
                            // Id 21 also begins with the reference-source test, so the reference
                            // type always gives an "N" row here.
                            if (sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                string currentProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                                // Transfer impedance is reported only for a live source with the
                                // current-shunt probe type; every other probe type gets an "N"
                                // row.
                                if (currentProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
                                {
                                    double factor = PWR2App.Application.DataController.CommonInputsConfigInterface.CurrentShuntTransferImpedance;
                                    // Like the factor of id 354, the impedance is written as
                                    // culture-dependent double text with no unit suffix, so a
                                    // value of 0.1 becomes "0.1" where the culture uses a period.
                                    p_arrayRGData[index, 0] = factor.ToString();
                                    p_arrayRGData[index, 1] = "A";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                                else
                                {
                                    p_arrayRGData[index, 0] = "";
                                    p_arrayRGData[index, 1] = "N";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                            }
                            break;
                        }

                    // The propagation delay shares its condition with id 354: a live source with
                    // the non-BeltaraConnect probe type.
                    case 336:
                        {
                            if (sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                string currentProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                                if (currentProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                                {
                                    double delay = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectPropagationDelay;
                                    // The delay is formatted with plain ToString, as the factor of
                                    // id 354 is, and has no unit appended.
                                    p_arrayRGData[index, 0] = delay.ToString();
                                    p_arrayRGData[index, 1] = "A";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                                else
                                {
                                    p_arrayRGData[index, 0] = "";
                                    p_arrayRGData[index, 1] = "N";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                            }
                            break;
                        }

                    case 60:
                        {
                            // Ids 60, 61 and 62 have no condition: they always produce an "A" row
                            // with the raw setting, whatever the source or plot type, and a null
                            // setting is stored as a null column 0 rather than turning the row
                            // into "N".
                            string voltageSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                            p_arrayRGData[index, 0] = voltageSource;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            break;
                        }

                    case 559:
                        {
                            // The same voltage-source setting as id 60 is read again here, but
                            // this time it decides whether the row gets a value.
                            string voltageSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                            // The voltage source is shown only when its text begins with "Math";
                            // for example "Math1" gives an "A" row and a name without that prefix
                            // gives "N". A null voltage source throws a NullReferenceException
                            // here, while id 60 would simply copy the null.
                            if (voltageSource.StartsWith("Math"))
                            {
                                p_arrayRGData[index, 0] = voltageSource;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 61:
                        {
                            // The current source is copied as-is, with no condition, the same way
                            // id 60 copies the voltage source.
                            string currentSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
                            p_arrayRGData[index, 0] = currentSource;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            break;
                        }

                    case 62:
                        {
                            // The plot type itself is reported on every run; most ids that follow
                            // compare this same setting against a plot-type constant to choose
                            // between "A" and "N".
                            string plotType = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType;
                            p_arrayRGData[index, 0] = plotType;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            break;
                        }

                    case 154:
                        {
                            string plotType = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType;
                            // True power is reported only when the plot type equals the
                            // magnetic-loss constant; any other plot type gives an "N" row, and a
                            // null plot type throws at Equals instead.
                            if (plotType.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_LOSS))
                            {
                                double powerQualityTruePower = 0;
                                // The result record supplies both the number and its unit:
                                // RealValue goes through nsf.stringForValue and the Units text is
                                // appended directly, with no space between the number and the
                                // unit.
                                ResultRecord powervalue = PWR2App.Application.ResultController.CoreSaturationMagneticLossResultsInterface.PowerQualityTruePower;
                                powerQualityTruePower = powervalue.RealValue;
                                string powervalueString = nsf.stringForValue(powerQualityTruePower) + powervalue.Units;
                                p_arrayRGData[index, 0] = (string)powervalueString;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 155:
                        {
                            string plotType = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType;
                            // This id compares the plot type against Constants.IvsINTEGRALV, a
                            // different constant class from the
                            // CoreSaturationConfigInterface_Fields values that the other plot
                            // checks use.
                            if (plotType.Equals(Constants.IvsINTEGRALV))
                            {
                                string path = UIConstants_Fields.SOA_IMAGE_PATH;
                                // The save-image handler is invoked with SOA_IMAGE_PATH before the
                                // row is written, and column 0 records that same path. Ids 155,
                                // 430 and 467 all pass this one path, so if more than one of them
                                // matches, each of them calls the handler again with the same
                                // path.
                                RGSaveImageEventArgs eargs = new RGSaveImageEventArgs(path);
                                onRGSaveImageHandler(eargs);
                                p_arrayRGData[index, 0] = path;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                // Without the IvsINTEGRALV plot type the handler is not called at
                                // all, so no image-save step happens for this id.
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 428:
                        {
                            string plotType = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType;
                            if (plotType.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_AVERAGE_PLOT))
                            {
                                // For the average plot type the inductance result is copied
                                // unchanged; it comes from the result controller already as a
                                // string, so no formatting or unit handling happens here.
                                string value = PWR2App.Application.ResultController.CoreSaturationResultsInterface.InductanceResult;
                                p_arrayRGData[index, 0] = value;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 430:
                        {
                            string plotType = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType;
                            if (plotType.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_AVERAGE_PLOT))
                            {
                                string path = UIConstants_Fields.SOA_IMAGE_PATH;
                                // The same image-save step as id 155, here gated on the average
                                // plot type; the handler runs before the path is stored.
                                RGSaveImageEventArgs eargs = new RGSaveImageEventArgs(path);
                                onRGSaveImageHandler(eargs);
                                p_arrayRGData[index, 0] = path;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 467:
                        {
                            string plotType = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType;
                            if (plotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                string path = UIConstants_Fields.SOA_IMAGE_PATH;
                                // The image-save step once more, this time for the
                                // magnetic-property plot type, with the same shared path.
                                RGSaveImageEventArgs eargs = new RGSaveImageEventArgs(path);
                                onRGSaveImageHandler(eargs);
                                p_arrayRGData[index, 0] = path;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 468:
                        {
                            string plotType = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType;
                            if (plotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                // The measurement's magnetic-property algorithm is fetched and
                                // explicitly cast to MagneticPropertyResultsInterface, and the
                                // cast throws InvalidCastException if getAlgorithm returns some
                                // other type. Ids 468 to 472 each repeat this lookup on their own
                                // and read one slot of MagneticPropertyResultValue; this id takes
                                // element 0.
                                MagneticPropertyResultsInterface magneticPropertyResult = (MagneticPropertyResultsInterface)PWR2App.Application.Measurement.getAlgorithm(Constants.MAGNETIC_PROP);
                                string[] MagPropertyResultString = magneticPropertyResult.MagneticPropertyResultValue;
                                p_arrayRGData[index, 0] = MagPropertyResultString[0];
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 469:
                        {
                            string plotType = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType;
                            if (plotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                MagneticPropertyResultsInterface magneticPropertyResult = (MagneticPropertyResultsInterface)PWR2App.Application.Measurement.getAlgorithm(Constants.MAGNETIC_PROP);
                                string[] MagPropertyResultString = magneticPropertyResult.MagneticPropertyResultValue;
                                // Element 1 of the magnetic-property result array, reached only
                                // for the magnetic-property plot type.
                                p_arrayRGData[index, 0] = MagPropertyResultString[1];
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 470:
                        {
                            string plotType = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType;
                            if (plotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                MagneticPropertyResultsInterface magneticPropertyResult = (MagneticPropertyResultsInterface)PWR2App.Application.Measurement.getAlgorithm(Constants.MAGNETIC_PROP);
                                string[] MagPropertyResultString = magneticPropertyResult.MagneticPropertyResultValue;
                                // Element 2 of the same result array, fetched by its own fresh
                                // algorithm lookup.
                                p_arrayRGData[index, 0] = MagPropertyResultString[2];
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 471:
                        {
                            string plotType = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType;
                            if (plotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                MagneticPropertyResultsInterface magneticPropertyResult = (MagneticPropertyResultsInterface)PWR2App.Application.Measurement.getAlgorithm(Constants.MAGNETIC_PROP);
                                string[] MagPropertyResultString = magneticPropertyResult.MagneticPropertyResultValue;
                                // Element 3 of the result array; the array needs at least four
                                // entries by this point.
                                p_arrayRGData[index, 0] = MagPropertyResultString[3];
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 472:
                        {
                            string plotType = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType;
                            if (plotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                MagneticPropertyResultsInterface magneticPropertyResult = (MagneticPropertyResultsInterface)PWR2App.Application.Measurement.getAlgorithm(Constants.MAGNETIC_PROP);
                                string[] MagPropertyResultString = magneticPropertyResult.MagneticPropertyResultValue;
                                // Element 4, so when this id runs the result array must hold at
                                // least five entries, or the index throws
                                // IndexOutOfRangeException.
                                p_arrayRGData[index, 0] = MagPropertyResultString[4];
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 451:
                        {
                            // The PFC-required flag is consulted only for the magnetic-property
                            // plot type; true is written as "Variable" and false as "Fixed".
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                bool enable = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyPFCReqd;
                                if (enable)
                                {
                                    p_arrayRGData[index, 0] = "Variable";
                                }
                                else
                                {
                                    p_arrayRGData[index, 0] = "Fixed";
                                }
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }

                            break;
                        }

                    case 452:
                        {
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                // Cursor gating is written as the words "True" or "False", chosen
                                // explicitly, unlike the "Enabled"/"Disabled" wording id 447 uses
                                // for magnetic-loss gating.
                                bool enable = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyCursorGatingEnabled;
                                if (enable)
                                {
                                    p_arrayRGData[index, 0] = "True";
                                }
                                else
                                {
                                    p_arrayRGData[index, 0] = "False";
                                }
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 453:
                        {
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                // The multiple-winding flag shown here as "Multiple" or "Single"
                                // is the same flag that ids 462 to 466 also require to be true.
                                bool enable = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWEnabled;
                                if (enable)
                                {
                                    p_arrayRGData[index, 0] = "Multiple";
                                }
                                else
                                {
                                    p_arrayRGData[index, 0] = "Single";
                                }
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 454:
                        {
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                // For the magnetic-property plot type the edge-source setting is
                                // copied without change, so a null setting becomes a null column 0
                                // in an "A" row.
                                string edgeSource = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyEdgeSource;
                                p_arrayRGData[index, 0] = edgeSource;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 403:
                        {
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_AVERAGE_PLOT))
                            {
                                // For the average plot type the inductance edge-source setting is
                                // copied without change.
                                string inductanceEdge = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationInductanceedgeSource;
                                p_arrayRGData[index, 0] = inductanceEdge;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 404:
                        {

                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_AVERAGE_PLOT))
                            {

                                string refLevels = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationInductanceUnits;
                                // Only the percentage constant gives "Percentage"; any other units
                                // value, including the absolute constant, is written as
                                // "Absolute".
                                if (refLevels.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_INDUCTANCE_LEVEL_PERCENTAGE))
                                {
                                    p_arrayRGData[index, 0] = "Percentage";
                                }
                                else
                                {
                                    p_arrayRGData[index, 0] = "Absolute";
                                }
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 405:
                        {

                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_AVERAGE_PLOT))
                            {
                                string refLevels = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationInductanceUnits;
                                double value = 0;
                                string refLevelCalc = "";
                                // Here the test runs the other way: only the absolute constant
                                // selects the absolute reference level with a "V" suffix, and
                                // every other units value takes the relative level with "%". For
                                // example a relative level of 50 becomes "50%" and an absolute
                                // level of 1.5 becomes "1.5V" where the culture uses a period. A
                                // units value matching neither constant therefore reads "Absolute"
                                // in id 404 but ends in "%" here.
                                if (refLevels.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_INDUCTANCE_LEVEL_ABSOLUTE))
                                {
                                    value = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationInductanceAbsoluteRefLevel;
                                    refLevelCalc = value.ToString() + "V";
                                }
                                else
                                {
                                    value = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationInductanceRefLevel;
                                    refLevelCalc = value.ToString() + "%";
                                }
                                // The value column carries its unit suffix inline, so readers of
                                // the table get text such as "50%" rather than a separate number
                                // and unit.
                                p_arrayRGData[index, 0] = refLevelCalc;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 406:
                        {
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_AVERAGE_PLOT))
                            {
                                double value = 0;
                                string refLevels = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationInductanceUnits;
                                string refLevelCalc = "";
                                // Hysteresis follows the same choice as id 405: the absolute
                                // constant gives the absolute hysteresis plus "V", anything else
                                // the relative hysteresis plus "%"; a relative hysteresis of 10
                                // becomes "10%".
                                if (refLevels.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_INDUCTANCE_LEVEL_ABSOLUTE))
                                {
                                    value = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationInductanceAbsoluteHysterisis;
                                    refLevelCalc = value.ToString() + "V";
                                }
                                else
                                {
                                    value = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationInductanceHysterisi;
                                    refLevelCalc = value.ToString() + "%";
                                }
                                p_arrayRGData[index, 0] = refLevelCalc;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 449:
                        {
                            // Ids 449, 450 and 448 all report the same math-destination setting,
                            // each under a different plot-type constant: the average plot here,
                            // the magnetic-property plot for 450 and the core plot for 448.
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_AVERAGE_PLOT))
                            {
                                string mathWaveDest = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationMathDestination;
                                p_arrayRGData[index, 0] = mathWaveDest;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 455:
                        {
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                // Unlike ids 456 and 457, which compare the reference-units
                                // setting with the absolute constant, this id turns the setting
                                // into column 0 through ht indexed by that setting, followed by
                                // ToString.
                                string refpercentrefLevels = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyRefUnits;
                                p_arrayRGData[index, 0] = ht[refpercentrefLevels].ToString();

                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 456:
                        {
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                string refLevels = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyRefUnits;
                                double value = 0;
                                string refLevelCalc = "";
                                // The magnetic-property reference level uses the same split as id
                                // 405: the absolute constant picks the absolute level with "V",
                                // anything else the relative level with "%"; a relative level of
                                // 90 becomes "90%".
                                if (refLevels.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_ABSOLUTE))
                                {
                                    value = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyAbsoluteRefLevel;
                                    refLevelCalc = value.ToString() + "V";
                                }
                                else
                                {
                                    value = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyRefLevel;
                                    refLevelCalc = value.ToString() + "%";
                                }
                                p_arrayRGData[index, 0] = refLevelCalc;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 457:
                        {
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                double value = 0;
                                string refLevels = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyRefUnits;
                                string refLevelCalc = "";
                                // Hysteresis for the magnetic-property plot mirrors id 456, with
                                // the same units test and the same "V" or "%" suffix.
                                if (refLevels.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_ABSOLUTE))
                                {
                                    value = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyAbsoluteHysterisis;
                                    refLevelCalc = value.ToString() + "V";
                                }
                                else
                                {
                                    value = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyHysterisis;
                                    refLevelCalc = value.ToString() + "%";
                                }
                                p_arrayRGData[index, 0] = refLevelCalc;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 458:
                        {
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                string equipUnits = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMagneticPropertyUnits;
                                // Only the SI constant reads "SI"; every other units value is
                                // reported as "CGS". Ids 460 and 461 use the same test to pick
                                // their SI or CGS figure, so their units agree with what this row
                                // shows.
                                if (equipUnits.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_SI_UNITS))
                                {
                                    p_arrayRGData[index, 0] = "SI";
                                }
                                else
                                {
                                    p_arrayRGData[index, 0] = "CGS";
                                }
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 459:
                        {
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                // The number of turns is an int, so its text has no decimal part
                                // and no unit.
                                int value = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyNumberofTurns;
                                p_arrayRGData[index, 0] = value.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }
                    case 460:
                        {
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                string equipUnits = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMagneticPropertyUnits;
                                double value = 0;
                                string xsectionArea = "";
                                // SI area gets "m2" and CGS area gets "cm2" appended straight onto
                                // the double text; for example a CGS area of 0.5 becomes "0.5cm2".
                                // Each system has its own stored value, so switching units picks a
                                // different setting rather than converting one number.
                                if (equipUnits.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_SI_UNITS))
                                {
                                    value = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertySIXsectionArea;
                                    xsectionArea = value.ToString() + "m2";
                                }
                                else
                                {
                                    value = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyCGSXsectionArea;
                                    xsectionArea = value.ToString() + "cm2";
                                }
                                p_arrayRGData[index, 0] = xsectionArea;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }
                    case 461:
                        {
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                string equipUnits = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMagneticPropertyUnits;
                                double value = 0;
                                string mLength = "";
                                // The same split for magnetic length: "m" for SI, "cm" for
                                // anything else, so a CGS length of 12 becomes "12cm".
                                if (equipUnits.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_SI_UNITS))
                                {
                                    value = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertySIMagneticLength;
                                    mLength = value.ToString() + "m";
                                }
                                else
                                {
                                    value = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyCGSMagneticLength;
                                    mLength = value.ToString() + "cm";
                                }
                                p_arrayRGData[index, 0] = mLength;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 462:
                        {
                            // The multiple-winding flag is read before the plot-type check, so it
                            // is fetched even when the row turns out "N". A value needs both the
                            // magnetic-property plot type and multiple windings enabled; then
                            // prompt enabled reads "Multiple" and prompt disabled reads
                            // "Simultaneous".
                            bool enable = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWEnabled;
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT) && enable)
                            {
                                bool promt = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWPromptEnabled;
                                if (promt)
                                {
                                    p_arrayRGData[index, 0] = "Multiple";
                                }
                                else
                                {
                                    p_arrayRGData[index, 0] = "Simultaneous";
                                }
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 463:
                        {
                            bool enable = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWEnabled;
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT) && enable)
                            {
                                bool promt = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWPromptEnabled;
                                // Ids 463 to 466 add a third condition: the source and turn
                                // details are shown only when prompting is off, the state that id
                                // 462 reports as "Simultaneous". With prompting on, or either
                                // outer condition false, the row is "N". This id reports the
                                // second source.
                                if (!promt)
                                {
                                    string info = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMWSimSrc2;
                                    p_arrayRGData[index, 0] = info;
                                    p_arrayRGData[index, 1] = "A";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                                else
                                {
                                    p_arrayRGData[index, 0] = "";
                                    p_arrayRGData[index, 1] = "N";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                            }
                            else
                            {
                                // This "N" row covers both a plot type other than the
                                // magnetic-property plot and multiple windings being disabled.
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 464:
                        {
                            bool enable = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWEnabled;
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT) && enable)
                            {
                                bool promt = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWPromptEnabled;
                                if (!promt)
                                {
                                    // Turns for the second source, under the same three conditions
                                    // as id 463, written as plain int text.
                                    int info = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMWSimTurns2;
                                    p_arrayRGData[index, 0] = info.ToString();
                                    p_arrayRGData[index, 1] = "A";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                                else
                                {
                                    p_arrayRGData[index, 0] = "";
                                    p_arrayRGData[index, 1] = "N";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 465:
                        {
                            bool enable = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWEnabled;
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT) && enable)
                            {
                                bool promt = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWPromptEnabled;
                                if (!promt)
                                {
                                    // The third source, shown only with the magnetic-property plot
                                    // type, multiple windings enabled and prompting off.
                                    string info = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMWSimSrc3;
                                    p_arrayRGData[index, 0] = info;
                                    p_arrayRGData[index, 1] = "A";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                                else
                                {
                                    p_arrayRGData[index, 0] = "";
                                    p_arrayRGData[index, 1] = "N";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 466:
                        {
                            bool enable = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWEnabled;
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT) && enable)
                            {
                                bool promt = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWPromptEnabled;
                                if (!promt)
                                {
                                    // Turns for the third source, written as int text under the
                                    // same conditions as id 465.
                                    int info = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMWSimTurns3;
                                    p_arrayRGData[index, 0] = info.ToString();
                                    p_arrayRGData[index, 1] = "A";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                                else
                                {
                                    p_arrayRGData[index, 0] = "";
                                    p_arrayRGData[index, 1] = "N";
                                    p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                                }
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 450:
                        {
                            // The math destination for the magnetic-property plot type, the same
                            // setting that ids 449 and 448 report for their own plot types.
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
                            {
                                string mathWaveDest = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationMathDestination;
                                p_arrayRGData[index, 0] = mathWaveDest;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 447:
                        {
                            // Magnetic-loss cursor gating is reported as "Enabled" or "Disabled",
                            // and only when the plot type equals the magnetic-loss constant, the
                            // same test id 154 uses for true power.
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_LOSS))
                            {
                                bool enable = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationMagneticLossCursorGatingEnabled;
                                if (enable)
                                {
                                    p_arrayRGData[index, 0] = "Enabled";
                                }
                                else
                                {
                                    p_arrayRGData[index, 0] = "Disabled";
                                }
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }

                    case 448:
                        {
                            // This is the only id in the switch that checks the core-plot
                            // constant; any other plot type gives an "N" row.
                            if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_CORE_PLOT))
                            {
                                string mathWaveDest = PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationMathDestination;
                                p_arrayRGData[index, 0] = mathWaveDest;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = CoreSaturationFidList[i].ToString();
                            }
                            break;
                        }
                } //Switch
            } //For

            // The table returned is the one allocated at the top, not the array the caller passed
            // in, so callers must use the return value; rows never reached by index stay null in
            // all three columns.
            return p_arrayRGData;
        }
    }
}
