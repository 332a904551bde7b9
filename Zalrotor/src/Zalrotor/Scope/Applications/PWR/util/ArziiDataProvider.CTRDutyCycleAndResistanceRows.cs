/*
 * Turns current transient response, duty cycle modulation and dynamic resistance settings and
 * results into string tables with one row per fid. Each public method builds a fresh array with as
 * many rows as its fid list field and walks that list in order. For each fid it reads the matching
 * value from the data or result controllers of PWR2App.Application and writes a three-column row:
 * the value text, an "A" or "N" flag, and the fid number as text. "N" rows carry an empty value
 * and mark a fid that does not apply, such as probe settings under a REF source or cursor results
 * that are not being produced. Values are read when the method is called, so no setup order
 * between the three methods is needed.
 */
using System;

using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.util;
using System.Collections; // for HashTable for equivalent data

namespace Zalrotor.Scope.Applications.PWR.util
{
/// <summary>
/// Data provider for Arzii measurements
/// </summary>
public partial class ArziiDataProvider
{

    //This method gets the ITR fid list and its corresponding values.

    /// <summary>
    /// Creates a string array sized to the fid list and fills it with data
    /// for Reference levels to create single level.
    /// </summary>
    /// <param name="p_arrayRGData">the string array to fill with data for Ref levels</param>
    /// <param name="index">the measurement instance</param>
    /// <returns>the array that was filled with data for Ref levels</returns>
    public virtual string[,] fillCTRDataforRG(string[,] p_arrayRGData, int index)
        {
            // The incoming array is discarded and replaced, so the caller must use the returned
            // array. There is one row per entry of ITRFidList and three columns: value text,
            // applicability flag, fid number. An empty ITRFidList gives a zero-row array and the
            // loop does nothing.
            p_arrayRGData = new string[ITRFidList.Length,3];
            // Read once before the loop, so every probe-related case below sees the same source
            // type for the whole call. Equals is called on it, so a null source type would throw
            // as soon as one of those cases is reached.
            string commonSourceType =  PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;


            // count walks the fid list while index walks the rows, and index moves only when a
            // case writes a row. With index 0 and a list {14, 99, 15}, fid 14 fills row 0, fid 99
            // has no case and is skipped, fid 15 fills row 1, and row 2 stays null. A start index
            // above zero shifts every row down, and index plus the number of matched fids must
            // stay within the row count or the write throws IndexOutOfRangeException.
            for (int count = 0; count < ITRFidList.Length ; count++)
            {
                // A fid without a case writes nothing and does not advance index, so unknown fids
                // leave trailing null rows instead of gaps.
                switch (ITRFidList[count])
                {

                    // Under a REF source this row is empty and flagged "N". For any other source
                    // the configured probe type text is written with "A", whatever that probe type
                    // is.
                    case 14:
                        if (commonSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            // The post-increment writes the fid into the current row and only then
                            // advances index, so all three columns of a case land in the same row.
                            // Every case below repeats this pattern as its last write.
                            p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        }
                        else
                        {
                            string proprtype = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            p_arrayRGData[index, 0] = proprtype;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        }
                        break;



                    // The AM503S probe name is reported only when the source is not REF and the
                    // probe type is AM503S. Both conditions are needed, and every other
                    // combination gives an empty "N" row.
                    case 15:
                        if (commonSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        }
                        else
                        {
                            string proprtype = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            // string.Equals is an ordinal, case-sensitive comparison, so the probe
                            // type must match the constant exactly, including letter case.
                            if (proprtype.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                            {
                                string proprname = PWR2App.Application.DataController.CommonInputsConfigInterface.getAM503SProbeType();
                                p_arrayRGData[index, 0] = proprname;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                            }
                        }
                        break;



                    // Here a REF source gives an empty value flagged "A", not "N" as in cases 14,
                    // 15 and 17. For a non-REF source the AM503S range text is written only when
                    // the probe type is AM503S.
                    case 16:
                        if (commonSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        }
                        else
                        {
                            string proprtype = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (proprtype.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                            {
                                // The range is already provided as text, so it is stored as read,
                                // with no number formatting.
                                string proprangestr = PWR2App.Application.DataController.CommonInputsConfigInterface.AM503SProbeRangeAsString;
                                p_arrayRGData[index, 0] = proprangestr;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                            }
                        }
                        break;



                    // The current shunt transfer impedance is reported only for a non-REF source
                    // whose probe type is the current shunt constant. Otherwise the row is empty
                    // and flagged "N".
                    case 17:
                        if (commonSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        }
                        else
                        {
                            string proprtype = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (proprtype.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
                            {
                                double current_shunt = PWR2App.Application.DataController.CommonInputsConfigInterface.CurrentShuntTransferImpedance;
                                // double.ToString uses the current culture, so 0.5 may appear as
                                // "0,5" under a culture with a comma decimal separator. The same
                                // applies to every double written in this file.
                                p_arrayRGData[index, 0] = current_shunt.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                            }
                        }
                        break;


                    // The propagation delay applies only to the probe type
                    // COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT. Any other probe type, or a REF source,
                    // gives "N".
                    case 335:
                        // A REF source makes the row empty and flagged "N" before the probe type
                        // is even read.
                        if (commonSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        }
                        else
                        {
                            string proprtype = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (proprtype.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                            {
                                // The propagation delay value is formatted with the default double
                                // formatting and no unit suffix.
                                double current_shunt = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectPropagationDelay;
                                p_arrayRGData[index, 0] = current_shunt.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                            }
                        }
                        break;


                    // Uses the same gating as case 335, REF source and probe type, but reports the
                    // mux factor instead of the propagation delay.
                    case 353:

                        if (commonSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        }
                        else
                        {
                            string proprtype = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (proprtype.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                            {
                                // Written as a plain number with no unit, like the propagation
                                // delay above.
                                double current_shunt = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectMuxFactor;
                                p_arrayRGData[index, 0] = current_shunt.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                            }
                        }
                        break;


                    // The math destination is written for every source type, with no REF or probe
                    // check, so this fid always gives an "A" row.
                    case 57:
                        string irtrmathdestination =  PWR2App.Application.DataController.CTRConfigInterface.CurrentTransientResponseMathDestination;
                        p_arrayRGData[index, 0] = irtrmathdestination;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        break;

                    case 340:
                        // The level type comes from the results interface, not from the
                        // configuration interface used by case 435. The two can therefore differ,
                        // and this one alone decides which high level is shown.
                        string refleveltype =  PWR2App.Application.ResultController.CTRResultsInterface.getCTRRefLevelType();
                        string ctrreflevelhigh = "";
                        // A percentage type gives the relative level with "%", and any other type
                        // gives the absolute level with "A". For example, a relative 90 gives
                        // "90%", while an absolute 2.5 gives "2.5A" under a culture with a dot
                        // decimal separator.
                        if (refleveltype.Equals(CTRResultsInterface_Fields.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
                        {
                            double refLevelHigh = PWR2App.Application.ResultController.CTRResultsInterface.CTRRefLevelHigh;
                            ctrreflevelhigh = refLevelHigh.ToString() + "%";
                        }
                        else
                        {
                            double refLevelHigh = PWR2App.Application.ResultController.CTRResultsInterface.CTRRefLevelHighAbsolute;
                            ctrreflevelhigh = refLevelHigh.ToString() + "A";
                        }
                        p_arrayRGData[index, 0] = ctrreflevelhigh;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        break;


                    // Follows case 340 for the low level. It reads the type again, so both rows
                    // use the type that is current at the time each one is read.
                    case 341:
                        string reflevellowtype =  PWR2App.Application.ResultController.CTRResultsInterface.getCTRRefLevelType();
                        string ctrreflevellow = "";
                        if (reflevellowtype.Equals(CTRResultsInterface_Fields.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
                        {
                            // A relative low level of 10 becomes "10%". Any non-percentage type
                            // falls through to the absolute value with the "A" suffix.
                            double refLevelLow = PWR2App.Application.ResultController.CTRResultsInterface.CTRRefLevelLow;
                            ctrreflevellow = refLevelLow.ToString() + "%";
                        }
                        else
                        {
                            double refLevelLow = PWR2App.Application.ResultController.CTRResultsInterface.CTRRefLevelLowAbsolute;
                            ctrreflevellow = refLevelLow.ToString() + "A";
                        }
                        p_arrayRGData[index, 0] = ctrreflevellow;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        break;


                    case 342:
                        // The edge number is an int, so its text is culture-independent digits
                        // with no unit.
                        int reflevelednumber =  PWR2App.Application.ResultController.CTRResultsInterface.CTREdgeNumber;
                        p_arrayRGData[index, 0] = reflevelednumber.ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        break;


                    case 343:
                        // The slope value and its Units text are joined with no separator. For
                        // example, 3 with units "A/s" becomes "3A/s".
                        double slope =  PWR2App.Application.ResultController.CTRResultsInterface.CTRSlope.RealValue;
                        string ctrslope = slope.ToString() + PWR2App.Application.ResultController.CTRResultsInterface.CTRSlope.Units;
                        p_arrayRGData[index, 0] = ctrslope;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        break;


                    // Cases 435 to 439 read the configuration interface and copy raw values
                    // without a unit suffix. This differs from cases 340 and 341, which format
                    // result levels with "%" or "A".
                    case 435:
                        string ctrreflevletype =  PWR2App.Application.DataController.CTRConfigInterface.getCTRRefLevelType();
                        p_arrayRGData[index, 0] = ctrreflevletype;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        break;


                    case 436:
                        // The relative reference level is written as a bare number. Whether it is
                        // relative or absolute is told only by the 435 row.
                        double ctrref_level =  PWR2App.Application.DataController.CTRConfigInterface.CTRRefLevel;
                        p_arrayRGData[index, 0] = ctrref_level.ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        break;

                    case 437:
                        // The hysteresis for the relative mode is written as a bare number, like
                        // case 436.
                        double ctr_hyst =  PWR2App.Application.DataController.CTRConfigInterface.CTRHysterisis;
                        p_arrayRGData[index, 0] = ctr_hyst.ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        break;


                    case 438:
                        // The absolute reference level is written as a bare number. Case 438 does
                        // not look at the level type, so both 436 and 438 are filled whenever they
                        // are listed.
                        double ctr_abs =  PWR2App.Application.DataController.CTRConfigInterface.CTRRefLevelAbsolute;
                        p_arrayRGData[index, 0] = ctr_abs.ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        break;


                    case 439:
                        // The absolute hysteresis is written unconditionally, the absolute
                        // counterpart of case 437.
                        double ctr_abs_hyst =  PWR2App.Application.DataController.CTRConfigInterface.CTRHysterisisAbsolute;
                        p_arrayRGData[index, 0] = ctr_abs_hyst.ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = ITRFidList[count].ToString();
                        break;
                }
            }
            // The returned array is the only result. index is passed by value, so the caller
            // cannot see how far it advanced and must find the last filled row from the non-null
            // entries.
            return p_arrayRGData;
         }


        //This method gets the duty cycle modulation fid list and its corresponding values.
         /// <summary>
         /// Creates a string array sized to the fid list and fills it with data
         /// for Reference levels to create single level.
         /// </summary>
         /// <param name="p_arrayRGData">the string array to fill with data for Ref levels</param>
         /// <param name="index">the measurement instance</param>
         /// <returns>the array that was filled with data for Ref levels</returns>
        public virtual string[,] fillDCDataforRG(string[,] p_arrayRGData, int index)
        {
            // As in the CTR method, the passed array is replaced. The row count equals
            // DutyCycleFidList.Length, and unmatched fids leave trailing null rows.
            p_arrayRGData = new string[DutyCycleFidList.Length,3];

            // index advances only on the fids handled below, and the same bound applies: the start
            // index plus the matched fids must not exceed the row count.
            for (int count = 0; count < DutyCycleFidList.Length; count++)
            {
                switch(DutyCycleFidList[count])
                {
                    case 106:
                        // The duty cycle source name is copied as configured. Case 563 uses the
                        // same value to decide whether a math definition is reported.
                        string source = PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleSource;
                        p_arrayRGData[index, 0] = source;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = DutyCycleFidList[count].ToString();
                        break;


                    case 107:
                        // The reference destination text is copied unchanged with an "A" flag.
                        string refdestination = PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleRefDestination;
                        p_arrayRGData[index, 0] = refdestination;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = DutyCycleFidList[count].ToString();
                        break;


                    case 108:
                        // The mid reference level gets its unit from the level type: "%" for
                        // percentage and "V" for voltage. For example, 50 under the percentage
                        // type gives "50%".
                        double ref_level = PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleMidReflevel;
                        string  refleveltype = PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleRefLevelType;
                        string reflevel = null;
                        // If the level type is neither percentage nor voltage, reflevel stays
                        // null. The row is still written with a null value and an "A" flag.
                        if (refleveltype.Equals(DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_PERCENTAGE))
                        {
                            reflevel = ref_level.ToString() + "%";
                        }
                        else if (refleveltype.Equals(DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_VOLTAGE))
                        {
                            reflevel = ref_level.ToString() + "V";
                        }
                        p_arrayRGData[index, 0] = reflevel;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = DutyCycleFidList[count].ToString();
                        break;


                    case 111:
                        // The hysteresis shares the same reference level type as case 108, so both
                        // rows always carry the same suffix. For example, 5 under the voltage type
                        // gives "5V".
                        double hyst_ref_level = PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleHysteresisReflevel;
                        string  hysterisisrefleveltype = PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleRefLevelType;
                        string hystreflevel = null;
                        // As in case 108, a type that matches neither constant leaves hystreflevel
                        // null while the row is still flagged "A".
                        if (hysterisisrefleveltype.Equals(DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_PERCENTAGE))
                        {
                            hystreflevel =hyst_ref_level.ToString() + "%";
                        }
                        else if (hysterisisrefleveltype.Equals(DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_VOLTAGE))
                        {
                            hystreflevel = hyst_ref_level.ToString() + "V";
                        }
                        p_arrayRGData[index, 0] = hystreflevel;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = DutyCycleFidList[count].ToString();
                        break;


                    case 112:
                        // The configured polarity is not written directly. It is used as a key
                        // into ht, and the text of the value found there is stored.
                        string polarity = PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCyclePolarity;
                        p_arrayRGData[index, 0] = ht[polarity].ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = DutyCycleFidList[count].ToString();
                        break;


                    case 113:
                        // The edge goes through the same ht lookup as the polarity, so the stored
                        // text is the mapped value, not the configured edge string.
                        string edge = PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleEdge;
                        p_arrayRGData[index, 0] = ht[edge].ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = DutyCycleFidList[count].ToString();
                        break;


                    case 174:
                        // This is the only duty cycle value read from the results interface. It is
                        // copied as text with no gating.
                        string dcmmsg = PWR2App.Application.ResultController.DutyCycleModResultsInterface.DutyCycleModulationResultsMessage;
                        p_arrayRGData[index, 0] = dcmmsg;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = DutyCycleFidList[count].ToString();
                        break;


                    case 433:
                        // The literal lowercase "true" and "false" are written instead of
                        // bool.ToString(), which would give "True" and "False". Both branches flag
                        // the row "A".
                        bool isgated = PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleGatedEnabled;
                        if (isgated)
                        {
                            p_arrayRGData[index, 0] = "true";
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = DutyCycleFidList[count].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "false";
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = DutyCycleFidList[count].ToString();
                        }
                        break;
                   case 563:
                         // The source is read again here rather than reused from case 106, so this
                         // row follows the current configuration even if case 106 is not listed.
                         string dcsource = PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleSource;
                         // This is bit confusing as if the measurement is using Math source then we need to return its definition via the duty cycle source definition FID
                         // as this FID should be contain Math Definition when Math is used as a source in DCM.
                         if (dcsource.StartsWith("Math") == true)
                         {
                             // StartsWith(string) is case-sensitive, so "Math1" qualifies but
                             // "math1" does not. A non-math source gives an empty "N" row, while a
                             // math source gets the definition text from aVerticalProxy with "A".
                             string dcmathdef = aVerticalProxy.getDefinitionForMath(dcsource);
                             p_arrayRGData[index, 0] = dcmathdef;
                             p_arrayRGData[index, 1] = "A";
                             p_arrayRGData[index++, 2] = DutyCycleFidList[count].ToString();
                         }
                         else
                         {
                             p_arrayRGData[index, 0] = "";
                             p_arrayRGData[index, 1] = "N";
                             p_arrayRGData[index++, 2] = DutyCycleFidList[count].ToString();
                         }
                         break;
                }
            }
            return p_arrayRGData;
        }

        /// <summary>
        /// Creates a string array sized to the fid list and fills it with data
        /// for Reference levels to create single level.
        /// </summary>
        /// <param name="p_arrayRGData">the string array to fill with data for Ref levels</param>
        /// <param name="index">the measurement instance</param>
        /// <returns>the array that was filled with data for Ref levels</returns>
        public virtual string[,] fillDynamicResistanceDataforRG(string[,] p_arrayRGData, int index)
        {
            // Replaces the passed array with one sized to DynamicResistanceFidList. The same row,
            // index and null-row rules as the two methods above apply.
            p_arrayRGData = new string[DynamicResistanceFidList.Length, 3];
            // Read once and shared by the probe-related cases 10 to 13, 334 and 352. Because
            // Equals is called on it, it must not be null when any of them is present.
            string commonSourceType =  PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;

            for (int count = 0; count < DynamicResistanceFidList.Length; count++)
            {
                switch (DynamicResistanceFidList[count])
                {
                    // Mirrors case 14 of the CTR method: REF gives an empty "N" row, and any other
                    // source writes the probe type text with "A".
                    case 10:
                        if (commonSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        else
                        {
                            string proprtype = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            p_arrayRGData[index, 0] = proprtype;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        break;

                    // Mirrors case 15: the AM503S probe name is written only for a non-REF source
                    // whose probe type is AM503S.
                    case 11:
                        if (commonSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        else
                        {
                            string proprtype = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (proprtype.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                            {
                                string proprname = PWR2App.Application.DataController.CommonInputsConfigInterface.getAM503SProbeType();
                                p_arrayRGData[index, 0] = proprname;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                            }
                        }
                        break;



                    // Mirrors case 16, except that a REF source here gives an empty "N" row,
                    // whereas the CTR method flags that case "A".
                    case 12:
                        if (commonSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        else
                        {
                            string proprtype = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (proprtype.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                            {
                                // The AM503S range is copied as text, with no number formatting.
                                string proprangestr = PWR2App.Application.DataController.CommonInputsConfigInterface.AM503SProbeRangeAsString;
                                p_arrayRGData[index, 0] = proprangestr;
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                            }
                        }
                        break;


                    // Mirrors case 17: the current shunt impedance is reported only for a non-REF
                    // source with the current shunt probe type.
                    case 13:
                        if (commonSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        else
                        {
                            string proprtype = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (proprtype.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
                            {
                                double current_shunt = PWR2App.Application.DataController.CommonInputsConfigInterface.CurrentShuntTransferImpedance;
                                // Formatted with the current culture, so the decimal separator
                                // depends on the machine settings.
                                p_arrayRGData[index, 0] = current_shunt.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                            }
                        }
                        break;

                    // The propagation delay is reported only for the probe type
                    // COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT with a source that is not REF.
                    case 334:
                        if (commonSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        else
                        {
                            string proprtype = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (proprtype.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                            {
                                double current_shunt = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectPropagationDelay;
                                p_arrayRGData[index, 0] = current_shunt.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                            }
                        }
                        break;


                    // Mirrors case 353: the mux factor is reported only for a non-REF source with
                    // the non-Beltara connect probe type, and is otherwise "N".
                    case 352:

                        if (commonSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        else
                        {
                            string proprtype = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                            if (proprtype.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                            {
                                double current_shunt = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectMuxFactor;
                                p_arrayRGData[index, 0] = current_shunt.ToString();
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                            }
                        }
                        break;


                    // The real-time math destination is always written with "A", with no
                    // source-type check.
                    case 52:
                        string drmathdestination =  PWR2App.Application.DataController.DynamicResistanceConfigInterface.DynamicResistanceRealTimeMathDestination;
                        p_arrayRGData[index, 0] = drmathdestination;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        break;

                    // The average math destination is copied unchanged, like case 52.
                    case 53:
                        string avgmathdestination =  PWR2App.Application.DataController.DynamicResistanceConfigInterface.DynamicResistanceAverageMathDestination;
                        p_arrayRGData[index, 0] = avgmathdestination;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        break;

                    // The voltage source is written for every source type. Case 558 reads the same
                    // setting to decide whether to report a math definition.
                    case 54:
                        string voltage_source =  PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                        p_arrayRGData[index, 0] = voltage_source;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        break;

                    // The current source text comes from the common inputs configuration, not from
                    // the dynamic resistance configuration.
                    case 55:
                        string current_source =  PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
                        p_arrayRGData[index, 0] = current_source;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        break;

                    case 558:
                        // This is bit confusing as if the measurement is using Math source then we need to return its definition via the Voltage source definition FID
                        // as this FID should be contain Math Definition when Math is used as a source in MyDefinedMeasurements.
                         string vsource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                         // This is the same case-sensitive "Math" prefix test as in the duty cycle
                         // method. A match fetches the math definition from aVerticalProxy, and
                         // anything else gives an empty "N" row.
                         if (vsource.StartsWith("Math") == true)
                         {
                            string vmathdef = aVerticalProxy.getDefinitionForMath(vsource);
                            p_arrayRGData[index, 0] = vmathdef;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                         }
                         else
                         {
                             p_arrayRGData[index, 0] = "";
                             p_arrayRGData[index, 1] = "N";
                             p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                         }
                         break;


                    // Result statistics are reported only when ResultsThroughCursor is true.
                    // Otherwise the row is empty and flagged "N", and the results interface is not
                    // asked for a record.
                    case 144:
                        if (!PWR2App.Application.ResultController.DynamicResistanceResultsInterface.ResultsThroughCursor)
                         {
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                         }
                        else
                        {
                            // Only RealValue of the returned record is written, with default
                            // double formatting, so the units are not carried into the row.
                            ResultRecord minrdson =  PWR2App.Application.ResultController.DynamicResistanceResultsInterface.getDynamicResistanceMinOfInstRDSOn();
                            p_arrayRGData[index, 0] = minrdson.RealValue.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        break;


                    // The maximum of the instantaneous value uses the same cursor gating as case
                    // 144.
                    case 145:
                        if (!PWR2App.Application.ResultController.DynamicResistanceResultsInterface.ResultsThroughCursor)
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        else
                        {
                            ResultRecord maxrdson =  PWR2App.Application.ResultController.DynamicResistanceResultsInterface.getDynamicResistanceMaxOfInstRDSOn();
                            p_arrayRGData[index, 0] = maxrdson.RealValue.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        break;

                    // The mean of the instantaneous value is gated the same way. It writes
                    // RealValue only.
                    case 146:
                        if (!PWR2App.Application.ResultController.DynamicResistanceResultsInterface.ResultsThroughCursor)
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        else
                        {
                            ResultRecord meanrdson =  PWR2App.Application.ResultController.DynamicResistanceResultsInterface.getDynamicResistanceMeanOfInstRDSOn();
                            p_arrayRGData[index, 0] = meanrdson.RealValue.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        break;

                    // Cases 147 to 149 repeat the gating for the minimum, maximum and mean of the
                    // averaged value.
                    case 147:
                        if (!PWR2App.Application.ResultController.DynamicResistanceResultsInterface.ResultsThroughCursor)
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        else
                        {
                            // This reads the minimum of the averaged value, not the instantaneous
                            // one used in case 144, even though the local name is the same.
                            ResultRecord minrdson =  PWR2App.Application.ResultController.DynamicResistanceResultsInterface.getDynamicResistanceMinOfAvgRDSOn();
                            p_arrayRGData[index, 0] = minrdson.RealValue.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        break;

                    case 148:
                        if (!PWR2App.Application.ResultController.DynamicResistanceResultsInterface.ResultsThroughCursor)
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        else
                        {
                            // The maximum of the averaged value is written as a bare number with
                            // no units.
                            ResultRecord maxrdson =  PWR2App.Application.ResultController.DynamicResistanceResultsInterface.getDynamicResistanceMaxOfAvgRDSOn();
                            p_arrayRGData[index, 0] = maxrdson.RealValue.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        break;

                    case 149:
                        if (!PWR2App.Application.ResultController.DynamicResistanceResultsInterface.ResultsThroughCursor)
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        else
                        {
                            // The mean of the averaged value is formatted the same way as the
                            // other cursor statistics.
                            ResultRecord meanrdson =  PWR2App.Application.ResultController.DynamicResistanceResultsInterface.getDynamicResistanceMeanOfAvgRDSOn();
                            p_arrayRGData[index, 0] = meanrdson.RealValue.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = DynamicResistanceFidList[count].ToString();
                        }
                        break;
                }
            }
            // Only the returned array carries the result. Rows past the last matched fid stay
            // null, and the advanced index is not returned.
            return p_arrayRGData;
        }

    }

}
