/*
 * Converts total power quality and voltage transient response settings and results into string
 * tables for a report, where each row holds a value, an availability flag and a field identifier.
 * fillTPQDataforRG walks TPQFidList to build the configuration and measurement rows, then passes
 * its row cursor to fillTPQResultforRG, which appends the harmonic rows. fillVTRDataforRG builds a
 * separate table from VTRFidList in the same way. The methods share state: the digit count set on
 * nsf, and TPQCHResultsArray, which must be filled before the harmonic rows are read.
 * getArziiDataProvider returns one shared instance.
 */
using System;
using beltara.util;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;

namespace Zalrotor.Scope.Applications.PWR.util
{
    public partial class ArziiDataProvider
    {
       /// <summary>
       /// Builds the total power quality table. The array passed in is discarded and a new one is
       /// created, so callers must use the returned array, because reassigning the parameter does
       /// not change the caller's variable. index is the first row to write and is normally 0. The
       /// new array has exactly one row per configuration field plus one per result field, so a
       /// higher start can run past the end with IndexOutOfRangeException.
       /// </summary>
       public virtual string[,] fillTPQDataforRG(string[,] p_arrayRGData, int index)
       {
           // The incoming array is replaced. There is one row per configuration field plus one per
           // result field. Column 0 holds the value, column 1 the flag ("A" for available, "N" for
           // not available), and column 2 the field identifier.
           p_arrayRGData = new string[TPQFidList.Length + TPQResultFidList.Length, 3];
          
           // This must run before fillTPQResultforRG, which reads TPQCHResultsArray to build the
           // harmonics rows.
           initialiseTPQCHResultsTable();

           // This digit count applies to every nsf.stringForValue call below and stays set on nsf
           // after this method returns.
           nsf.NumberOfDigits = 8;
        
           // The source type is read once and reused by every probe case. A reference source has
           // no live probe, so those rows are written empty with flag "N".
           string ch11st = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;

           // Each case writes exactly one row and advances index by one. A field with no case
           // writes nothing, which leaves trailing rows of the array null.
           for (int i = 0; i < TPQFidList.Length; i++)
           {
               // Rows come out in the order of TPQFidList, not in the order of these cases, and a
               // field identifier listed twice produces two rows.
               switch (TPQFidList[i])
               {
                   // The six probe-related cases below all take the same two tests: reference
                   // source first, then probe type. The row is flagged "N" whenever either test
                   // rules the field out.
                   case ArziiFID.PWRResult_CommonConfig_VoltageProbeType:
                       if (ch11st.Equals(Constants_Fields.SOURCE_TYPE_REF))
                       {
                           p_arrayRGData[index, 0] = "";
                           p_arrayRGData[index, 1] = "N";
                           // Value and flag are written at the current row before the
                           // post-increment on the identifier column. All three columns therefore
                           // land on the same row, and the cursor moves on only once the row is
                           // complete. Every branch below keeps this order.
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }
                       else
                       {
                           // The probe type is read from the common inputs configuration at the
                           // moment the case runs, so the row reflects the configuration as it
                           // stands during this call.
                           string scpiStr1 = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                           // The row value is the ToString of the ht entry stored under the probe
                           // type string, not the probe type string itself.
                           p_arrayRGData[index, 0] = ht[scpiStr1].ToString();

                           p_arrayRGData[index, 1] = "A";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }
                       break;
                   // A reference source produces an "N" row here before the probe type is looked
                   // at, so the AM503S test below runs only for a live source.
                   case ArziiFID.PWRResult_CommonConfig_CurrentProbeType:
                       if (ch11st.Equals(Constants_Fields.SOURCE_TYPE_REF))
                       {
                           p_arrayRGData[index, 0] = "";
                           p_arrayRGData[index, 1] = "N";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }
                       else
                       {
                           string probeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                           // The AM503S type and range exist only for that probe. Any other
                           // current probe type gives an empty row flagged "N".
                           if (probeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                           {
                               // The AM503S type comes from a method call rather than a property,
                               // and its string is stored as it is, without going through nsf.
                               string am503Type = PWR2App.Application.DataController.CommonInputsConfigInterface.getAM503SProbeType();
                               p_arrayRGData[index, 0] = am503Type;
                               p_arrayRGData[index, 1] = "A";
                               p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                           }
                           else
                           {
                               p_arrayRGData[index, 0] = "";
                               p_arrayRGData[index, 1] = "N";
                               p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                           }
                       }
                       break;
                   // The range follows the same rule as the type: a reference source, or any probe
                   // other than AM503S, gives an empty "N" row.
                   case ArziiFID.PWRResult_CommonConfig_CurrentProbeRange:
                       if (ch11st.Equals(Constants_Fields.SOURCE_TYPE_REF))
                       {
                           p_arrayRGData[index, 0] = "";
                           p_arrayRGData[index, 1] = "N";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }
                       else
                       {
                           string probeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                           if (probeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                           {
                               // The range is already a string, so the digit count set on nsf has
                               // no effect on this row.
                               string am503Range = PWR2App.Application.DataController.CommonInputsConfigInterface.AM503SProbeRangeAsString;
                               p_arrayRGData[index, 0] = am503Range;
                               p_arrayRGData[index, 1] = "A";
                               p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                           }
                           else
                           {
                               p_arrayRGData[index, 0] = "";
                               p_arrayRGData[index, 1] = "N";
                               p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                           }
                       }
                       break;
                   // The impedance row uses the same two tests as the probe rows above, but the
                   // probe type it needs is the current shunt.
                   case ArziiFID.PWRResult_CommonConfig_CurrentProbeImpedance:
                       if (ch11st.Equals(Constants_Fields.SOURCE_TYPE_REF))
                       {
                           p_arrayRGData[index, 0] = "";
                           p_arrayRGData[index, 1] = "N";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }
                       else
                       {
                           string probeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                           // The transfer impedance is reported only for a current shunt.
                           if (probeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
                           {
                               // The impedance is a double and goes through nsf.stringForValue, so
                               // it is formatted with the eight digits set at the start of this
                               // method.
                               double impedance = PWR2App.Application.DataController.CommonInputsConfigInterface.CurrentShuntTransferImpedance;
                               p_arrayRGData[index, 0] = nsf.stringForValue(impedance);
                               p_arrayRGData[index, 1] = "A";
                               p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                           }
                           else
                           {
                               p_arrayRGData[index, 0] = "";
                               p_arrayRGData[index, 1] = "N";
                               p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                           }
                       }
                       break;
                   // For example, with a live source and a non-BeltaraConnect probe, this row
                   // holds the propagation delay flagged "A". With an AM503S probe it is an empty
                   // "N" row.
                   case ArziiFID.PWRResult_CommonConfig_NTConnectDelay:
                       if (ch11st.Equals(Constants_Fields.SOURCE_TYPE_REF))
                       {
                           p_arrayRGData[index, 0] = "";
                           p_arrayRGData[index, 1] = "N";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }
                       else
                       {
                           string probeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                           // The propagation delay and the division factor below are reported only
                           // for a non-BeltaraConnect probe.
                           if (probeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                           {
                               // Like the impedance, the delay is a double and is formatted by nsf
                               // with eight digits.
                               double delay = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectPropagationDelay;
                               p_arrayRGData[index, 0] = nsf.stringForValue(delay);
                               p_arrayRGData[index, 1] = "A";
                               p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                           }
                           else
                           {
                               p_arrayRGData[index, 0] = "";
                               p_arrayRGData[index, 1] = "N";
                               p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                           }
                       }
                       break;
                   // The division factor takes the same tests as the delay, so within one call the
                   // two rows are either both available or both "N".
                   case ArziiFID.PWRResult_CommonConfig_NTConnectVoltageDivFactor:
                       if (ch11st.Equals(Constants_Fields.SOURCE_TYPE_REF))
                       {
                           p_arrayRGData[index, 0] = "";
                           p_arrayRGData[index, 1] = "N";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }
                       else
                       {
                           string probeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
                           if (probeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                           {
                               // The row value comes from NonBeltaraConnectMuxFactor and is
                               // formatted by nsf like the other numeric probe values.
                               double divfactor = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectMuxFactor;
                               p_arrayRGData[index, 0] = nsf.stringForValue(divfactor);
                               p_arrayRGData[index, 1] = "A";
                               p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                           }
                           else
                           {
                               p_arrayRGData[index, 0] = "";
                               p_arrayRGData[index, 1] = "N";
                               p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                           }
                       }
                       break;
                   // The next four cases copy total power quality settings as they are read. None
                   // of them depend on the source type, so they are always flagged "A".
                   case ArziiFID.PWRResult_TotalPowerQuality_CurrentHarmonicsIProbeTable:
                       string currentHarmonicsIProbeTable = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsIProbeTable;
                       p_arrayRGData[index, 0] = currentHarmonicsIProbeTable;
                       p_arrayRGData[index, 1] = "A";
                       p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_PowerMathDestination:
                       // The power and energy math destinations are separate settings, and each is
                       // copied as read into its own row.
                       string TotalPowerQuailtyPowerMathDestination = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.TotalPowerQuailtyPowerMathDestination;
                       p_arrayRGData[index, 0] = TotalPowerQuailtyPowerMathDestination;
                       p_arrayRGData[index, 1] = "A";
                       p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_EnergyMathDestination:
                       string TotalPowerQuailtyEnergyMathDestination = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.TotalPowerQuailtyEnergyMathDestination;
                       p_arrayRGData[index, 0] = TotalPowerQuailtyEnergyMathDestination;
                       p_arrayRGData[index, 1] = "A";
                       p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                       break;
                   // This row holds the configured standard itself. The IEC, AMD14 and MIL rows
                   // further down compare that same property to decide whether they are available.
                   case ArziiFID.PWRResult_TotalPowerQuality_CurrentHarmonicsStandardStandard:
                       string CurrentHarmonicsStandardStandard = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsStandard;
                       p_arrayRGData[index, 0] = CurrentHarmonicsStandardStandard;
                       p_arrayRGData[index, 1] = "A";
                       p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                       break;
                   // Each measurement row below reads a result object from the result controller
                   // and stores its RealValue through nsf. These rows are always flagged "A",
                   // whatever the value is.
                   case ArziiFID.PWRResult_TotalPowerQuality_PowerQualityVRms:
                       double vRms = PWR2App.Application.ResultController.TotalPowerQualityPowerQualityResultsInterface.PowerQualityVRms.RealValue;
                       p_arrayRGData[index, 0] = nsf.stringForValue(vRms);
                       p_arrayRGData[index, 1] = "A";
                       p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_PowerQualityIRms:
                       double iRms = PWR2App.Application.ResultController.TotalPowerQualityPowerQualityResultsInterface.PowerQualityIRms.RealValue;
                       p_arrayRGData[index, 0] = nsf.stringForValue(iRms);
                       p_arrayRGData[index, 1] = "A";
                       p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_PowerQualityPowerFactor:
                       double powerFactor = PWR2App.Application.ResultController.TotalPowerQualityPowerQualityResultsInterface.PowerQualityPowerFactor.RealValue;
                       p_arrayRGData[index, 0] = nsf.stringForValue(powerFactor);
                       p_arrayRGData[index, 1] = "A";
                       p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_PowerQualityCycleFrequency:
                       // The cycle frequency follows the same pattern, and only the result
                       // property differs from the neighbouring cases.
                       double cycleFrequency = PWR2App.Application.ResultController.TotalPowerQualityPowerQualityResultsInterface.PowerQualityCycleFrequency.RealValue;
                       p_arrayRGData[index, 0] = nsf.stringForValue(cycleFrequency);
                       p_arrayRGData[index, 1] = "A";
                       p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_PowerQualityApparentPower:
                       // Apparent power and true power are separate result properties, and each is
                       // formatted with eight digits.
                       double apparentPower = PWR2App.Application.ResultController.TotalPowerQualityPowerQualityResultsInterface.PowerQualityApparentPower.RealValue;
                       p_arrayRGData[index, 0] = nsf.stringForValue(apparentPower);
                       p_arrayRGData[index, 1] = "A";
                       p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_PowerQualityTruePower:
                       double truePower = PWR2App.Application.ResultController.TotalPowerQualityPowerQualityResultsInterface.PowerQualityTruePower.RealValue;
                       p_arrayRGData[index, 0] = nsf.stringForValue(truePower);
                       p_arrayRGData[index, 1] = "A";
                       p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_PowerQualityVoltageCrestFactor:
                       // The voltage and current crest factors are separate results and are
                       // handled the same way.
                       double voltageCrestFactor = PWR2App.Application.ResultController.TotalPowerQualityPowerQualityResultsInterface.PowerQualityVoltageCrestFactor.RealValue;
                       p_arrayRGData[index, 0] = nsf.stringForValue(voltageCrestFactor);
                       p_arrayRGData[index, 1] = "A";
                       p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_PowerQualityCurrentCrestFactor:
                       double currentCrestFactor = PWR2App.Application.ResultController.TotalPowerQualityPowerQualityResultsInterface.PowerQualityCurrentCrestFactor.RealValue;
                       p_arrayRGData[index, 0] = nsf.stringForValue(currentCrestFactor);
                       p_arrayRGData[index, 1] = "A";
                       p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_CurrentHarmonicsTotalHarmonicDistortion:
                       // The total harmonic distortion is read as a plain double from the current
                       // harmonics results, with no RealValue step, and is formatted the same way
                       // as the other results.
                       double thd = PWR2App.Application.ResultController.TotalPowerQualityCurrentHarmonicsResultsInterface.CurrentHarmonicsTotalHarmonicDistortion;
                       p_arrayRGData[index, 0] = nsf.stringForValue(thd);
                       p_arrayRGData[index, 1] = "A";
                       p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_CurrentHarmonicsStandardType:
                       // This standard type comes from the current harmonics results. The IEC,
                       // AMD14 and MIL rows below test the configured standard instead.
                       string standardType = PWR2App.Application.ResultController.TotalPowerQualityCurrentHarmonicsResultsInterface.CurrentHarmonicsStandardType;
                       // MIL is checked first. For any other standard, the test type decides
                       // between the IEC standard table and a modified table, so non-MIL results
                       // always read "IEC Standard" or "Modified".
                       if (standardType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
                       {
                           p_arrayRGData[index, 0] = "MIL Standard";
                           p_arrayRGData[index, 1] = "A";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }
                       else
                       {
                           // The test type is read only when the standard is not MIL.
                           string testType = PWR2App.Application.ResultController.TotalPowerQualityCurrentHarmonicsResultsInterface.CurrentHarmonicsTestType;
                           if (testType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_STANDARD))
                           {
                               p_arrayRGData[index, 0] = "IEC Standard";
                               p_arrayRGData[index, 1] = "A";
                               p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                           }
                           else
                           {
                               // Any test type other than the standard harmonic table ends up
                               // here, including one this code does not recognise.
                               p_arrayRGData[index, 0] = "Modified";
                               p_arrayRGData[index, 1] = "A";
                               p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                           }
                       }
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_CurrentHarmonicsIECOrigSignalType:

                       // Each of these cases reads the configured standard again instead of
                       // reading it once before the loop.
                       string chssas = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsStandard;
                       // The signal type, frequency table and class are meaningful only under the
                       // IEC standard. Under any other standard they are written empty with flag
                       // "N".
                       if (chssas.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
                       {
                           // The IEC signal type string is stored unchanged.
                           p_arrayRGData[index, 0] = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsSignalType;
                           p_arrayRGData[index, 1] = "A";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                           
                       }
                       else
                       {
                           p_arrayRGData[index, 0] = "";
                           p_arrayRGData[index, 1] = "N";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                       }
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_CurrentHarmonicsIECFreqTable:

                       string chssasd = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsStandard;
                       if (chssasd.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
                       {
                           // For IEC the value comes from CurrentHarmonicsHarmonicTable, the
                           // frequency-table property without the Amendment14 prefix.
                           p_arrayRGData[index, 0] = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsHarmonicTable;
                           p_arrayRGData[index, 1] = "A";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                      
                   }
                       else
                       {
                           p_arrayRGData[index, 0] = "";
                           p_arrayRGData[index, 1] = "N";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                       }
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_CurrentHarmonicsIECClassType:

                       string chssasde = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsStandard;
                       if (chssasde.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
                       {
                           // The IEC class type string is stored unchanged.
                           p_arrayRGData[index, 0] = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsIECStandardClassType;
                           p_arrayRGData[index, 1] = "A";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }
                       else
                       {
                           p_arrayRGData[index, 0] = "";
                           p_arrayRGData[index, 1] = "N";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                       }
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_CurrentHarmonicsAMD14FilterEnabled:

                       string current = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsStandard;
                       // The AMD14 filter state is reported only under the AMD14 standard. A true
                       // value gives "Enabled" and false gives "Disabled"; any other standard
                       // gives an empty row flagged "N".
                       if (current.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
                       {
                           // This row is the only one that turns a bool into capitalised text. The
                           // MinPowerFactor row below uses lowercase "true" and "false" instead.
                           bool filterEnabled = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsAmendment14FilterEnabled;
                           if (filterEnabled)
                           {
                               p_arrayRGData[index, 0] = "Enabled";
                               p_arrayRGData[index, 1] = "A";
                               p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                           }
                           else
                           {
                               p_arrayRGData[index, 0] = "Disabled";
                               p_arrayRGData[index, 1] = "A";
                               p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                           }
                       }
                       else
                       {
                           p_arrayRGData[index, 0] = "";
                           p_arrayRGData[index, 1] = "N";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }

                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_CurrentHarmonicsAMD14SignalType:

                       string chssasdew = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsStandard;
                       // The AMD14 signal type, frequency table and class are reported only under
                       // the AMD14 standard.
                       if (chssasdew.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
                       {
                           // The AMD14 values come from the Amendment14 properties, which are
                           // separate from the IEC ones. Changing the standard therefore changes
                           // which properties feed these rows.
                           p_arrayRGData[index, 0] = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsAmendment14SignalType;
                           p_arrayRGData[index, 1] = "A";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                          
                       }
                       else
                       {
                           p_arrayRGData[index, 0] = "";
                           p_arrayRGData[index, 1] = "N";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                       }
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_CurrentHarmonicsAMD14FreqTable:

                       string chssasdeAMD14 = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsStandard;
                       if (chssasdeAMD14.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
                       {
                           // The AMD14 frequency table is copied as read, and only under the AMD14
                           // standard.
                           p_arrayRGData[index, 0] = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsAmendment14HarmonicTable;
                           p_arrayRGData[index, 1] = "A";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }
                       else
                       {
                           p_arrayRGData[index, 0] = "";
                           p_arrayRGData[index, 1] = "N";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                       }
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_CurrentHarmonicsAMD14ClassType:

                       string chssasdeAMD14Class = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsStandard;
                       if (chssasdeAMD14Class.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
                       {
                           // The AMD14 class type is copied as read, and only under the AMD14
                           // standard.
                           p_arrayRGData[index, 0] = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsAmendment14ClassType;
                           p_arrayRGData[index, 1] = "A";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }
                       else
                       {
                           p_arrayRGData[index, 0] = "";
                           p_arrayRGData[index, 1] = "N";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                       }
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_CurrentHarmonicsMILOrigSignalType:

                       string chssasdeMIL = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsStandard;
                       // The MIL signal type is reported only under the MIL standard.
                       if (chssasdeMIL.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
                       {
                           // The MIL signal type comes from its own property, separate from the
                           // IEC and AMD14 signal types.
                           p_arrayRGData[index, 0] = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsMILSignalType;
                           p_arrayRGData[index, 1] = "A";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }
                       else
                       {
                           p_arrayRGData[index, 0] = "";
                           p_arrayRGData[index, 1] = "N";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();

                       }
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_CurrentHarmonicsAMD14MinPowerFactor:
                       // This reads the standard from CurrentHarmonicsConfigInterface, not
                       // TotalPowerQualityConfigInterface. The row records whether that standard
                       // is AMD14, as "true" or "false", and is always flagged "A".
                       bool bb = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14);
                       // For example, with the standard set to MIL this row reads "false" flagged
                       // "A". The AMD14 filter row, by contrast, would give an empty "N" row for
                       // MIL.
                       if (bb)
                       {
                           p_arrayRGData[index, 0] = "true";
                           p_arrayRGData[index, 1] = "A";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }
                       else
                       {
                           p_arrayRGData[index, 0] = "false";
                           p_arrayRGData[index, 1] = "A";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_CurrentHarmonicsAMD14InputPower:

                       // The input power is written under every standard, formatted by nsf, and
                       // always flagged "A".
                       double Pn = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsAmendment14InputPower;
                       p_arrayRGData[index, 0] = nsf.stringForValue(Pn);
                       p_arrayRGData[index, 1] = "A";
                       p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_VoltageSource:
                       // The source name is stored as read, so a math source appears here by its
                       // name, and its definition appears in the VoltageSourceMathDefinition row.
                       string voltageSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                       p_arrayRGData[index, 0] = voltageSource;
                       p_arrayRGData[index, 1] = "A";
                       p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       break;
                   case ArziiFID.PWRResult_TotalPowerQuality_VoltageSourceMathDefinition:
                       // The definition row reads the same source property again.
                       string mathSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                       // A source name beginning with "Math" is replaced by that math channel's
                       // definition string, read from the vertical proxy. Any other source has no
                       // definition and is flagged "N".
                       if (mathSource.StartsWith("Math"))
                       {
                           // StartsWith is case-sensitive here, so a source spelled "math1" would
                           // be treated as a non-math source.
                           p_arrayRGData[index, 0] = aVerticalProxy.getDefinitionForMath(mathSource);
                           p_arrayRGData[index, 1] = "A";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }
                       else
                       {
                           p_arrayRGData[index, 0] = "";
                           p_arrayRGData[index, 1] = "N";
                           p_arrayRGData[index++, 2] = TPQFidList[i].ToString();
                       }
                       break;
               }
           }
           // The harmonics rows are appended directly after the last configuration row. They start
           // at whatever index the loop above reached.
           p_arrayRGData = fillTPQResultforRG(p_arrayRGData, index);
           // The base fillTPQResultforRG fills the array it is given and returns it. The final
           // value of index stays local and is not reported to the caller.
           return p_arrayRGData;
       }

        /// <summary>
        /// This always writes 51 rows: the summary entry at 0 and then harmonic orders 1 to 50.
        /// TPQCHResultsArray and TPQResultFidList therefore need at least 51 entries each, and the
        /// array needs that many rows free from index onward.
        /// </summary>
        public virtual string[,] fillTPQResultforRG(string[,] p_arrayRGData, int index)
        {
            // The summary entry comes first in both branches below, so it always sits directly
            // before harmonic order 1.
            p_arrayRGData[index, 0] = TPQCHResultsArray[0].ToString();
            p_arrayRGData[index, 1] = "A";
            p_arrayRGData[index++, 2] = TPQResultFidList[0].ToString();
            // The standard is read from the total power quality configuration, the same property
            // the configuration rows test.
            string CurrentHarmonicsStandardStandard = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsStandard;
            // Only the MIL standard reports orders 41 to 50. For every other standard those rows
            // still exist, so the row count stays the same, but they carry placeholder text.
            if (CurrentHarmonicsStandardStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
            {
                // For example, entering with index 30, the summary fills row 30, orders 1 to 50
                // fill rows 31 to 80, and index ends at 81. Both branches end at the same index,
                // so the table layout does not depend on the standard.
                for (int i = 1; i <= 50; i++)
                {
                    p_arrayRGData[index, 0] = TPQCHResultsArray[i];
                    p_arrayRGData[index, 1] = "A";
                    p_arrayRGData[index++, 2] = TPQResultFidList[i].ToString();
                }
            }
            else
            {                
                // Orders 1 to 40 are copied from TPQCHResultsArray exactly as in the MIL branch.
                for (int i = 1; i <= 40; i++)
                {
                    p_arrayRGData[index, 0] = TPQCHResultsArray[i];
                    p_arrayRGData[index, 1] = "A";
                    p_arrayRGData[index++, 2] = TPQResultFidList[i].ToString();
                }
                // Orders 41 to 50 keep their own identifiers from TPQResultFidList, so each
                // placeholder row still names the order it stands in for.
                for (int i = 41; i <= 50; i++)
                {
                    // The placeholder text is stored as the value, and the flag stays "A" rather
                    // than "N". A reader of the report therefore sees the text instead of an empty
                    // cell.
                    p_arrayRGData[index, 0] = "               Not Available                ";
                    // The flag is "A" even though the value is placeholder text.
                    p_arrayRGData[index, 1] = "A";
                    p_arrayRGData[index++, 2] = TPQResultFidList[i].ToString();
                }                
            }
            // Because index is a local copy, a caller can tell where writing stopped only by
            // counting the rows written.
            return p_arrayRGData;

        }
        /// <summary>
        /// The array is sized to exactly VTRFidList.Length rows, and writing starts at index. With
        /// index 0, the rows fill the array one per field.
        /// </summary>
        public virtual string[,] fillVTRDataforRG(string[,] p_arrayRGData, int index)
        {
            // As in the power quality method, the incoming array is discarded. Unlike that method,
            // there are no result rows, so a start index above 0 leaves too few rows when every
            // field in VTRFidList has a case.
            p_arrayRGData = new string[VTRFidList.Length, 3];
            for (int i = 0; i < VTRFidList.Length; i++)
            {
                // A field with no case writes nothing. Only matched cases advance index, so the
                // unused rows are left null at the end of the array.
                switch (VTRFidList[i])
                {
                    // The fully qualified name refers to the same ArziiFID type as the shorter
                    // case labels below.
                    case Zalrotor.Scope.Applications.PWR.interfaces.ArziiFID.PWRResult_Config_VTRMathDestination:

                        // The math destination is a configuration string and is stored as read.
                        string vTRMathDestination = PWR2App.Application.DataController.VTRConfigInterface.VoltageTransientResponseMathDestination;
                        p_arrayRGData[index, 0] = vTRMathDestination;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = VTRFidList[i].ToString();
                        break;

                    case ArziiFID.PWRResult_VTR_RefLevelHighString:

                        // The level type is read from the VTR results, not the VTR configuration,
                        // and it decides which unit suffix is used.
                        string refLevelHighST = PWR2App.Application.ResultController.VTRResultsInterface.VTRRefLevelType;
                        string vtrRefLevelHigh = "";
                        // The reference level is shown in the unit its type implies. For example,
                        // a percentage level of 90 becomes "90%", and an absolute level of 3.3
                        // becomes "3.3V". double.ToString uses the current culture, so the decimal
                        // separator can vary.
                        if (refLevelHighST.Equals(VTRResultsInterface_Fields.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
                        {
                            // The percentage branch reads VTRRefLevelHigh, while the absolute
                            // branch below reads VTRRefLevelHighAbsolute.
                            double high = PWR2App.Application.ResultController.VTRResultsInterface.VTRRefLevelHigh;
                            vtrRefLevelHigh = high.ToString() + "%";
                        }
                        else
                        {
                            // Any level type other than percentage, including one this code does
                            // not recognise, is treated as absolute and given the "V" suffix.
                            double high = PWR2App.Application.ResultController.VTRResultsInterface.VTRRefLevelHighAbsolute;
                            vtrRefLevelHigh = high.ToString() + "V";
                        }
                        p_arrayRGData[index, 0] = vtrRefLevelHigh;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = VTRFidList[i].ToString();
                        break;

                    case ArziiFID.PWRResult_VTR_RefLevelLowString:

                        // The level type is read again instead of reusing the value from the
                        // high-level case.
                        string refLevelLowST = PWR2App.Application.ResultController.VTRResultsInterface.VTRRefLevelType;
                        string vtrRefLevelLow = "";
                        // This follows the same percentage-or-volts rule as the high reference
                        // level, applied to the low level.
                        if (refLevelLowST.Equals(VTRResultsInterface_Fields.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
                        {
                            // Here the local named high holds the low percentage level.
                            double high = PWR2App.Application.ResultController.VTRResultsInterface.VTRRefLevelLow;
                            vtrRefLevelLow = high.ToString() + "%";
                        }
                        else
                        {
                            // The absolute low level gets the "V" suffix, so for example 0.5
                            // becomes "0.5V".
                            double high = PWR2App.Application.ResultController.VTRResultsInterface.VTRRefLevelLowAbsolute;
                            vtrRefLevelLow = high.ToString() + "V";
                        }
                        p_arrayRGData[index, 0] = vtrRefLevelLow;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = VTRFidList[i].ToString();
                        break;

                    case ArziiFID.PWRResult_VTR_EdgeNumber:
                        // The edge number is an int, so ToString gives plain digits with no
                        // decimal separator.
                        int vtrEdgeNumber = PWR2App.Application.ResultController.VTRResultsInterface.VTREgdeNumber;
                        p_arrayRGData[index, 0] = vtrEdgeNumber.ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = VTRFidList[i].ToString();
                        break;

                    case ArziiFID.PWRResult_VTR_Slope:
                        // The slope value is the RealValue of the VTRSlope result, and it is
                        // converted with plain ToString, not nsf.
                        double slopeQualifier = PWR2App.Application.ResultController.VTRResultsInterface.VTRSlope.RealValue;                        
                        string vtrSlopeST = slopeQualifier.ToString() + PWR2App.Application.ResultController.VTRResultsInterface.VTRSlope.Units;
                        // Only the number is stored. The slope units are not part of the row
                        // value.
                        p_arrayRGData[index, 0] = slopeQualifier.ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = VTRFidList[i].ToString();
                        break;

                    case ArziiFID.PWRResult_Config_VTRLevelType:
                        // The configured level type string is stored as read.
                        string vtrLevelType = PWR2App.Application.DataController.VTRConfigInterface.VTRlevelType;
                        p_arrayRGData[index, 0] = vtrLevelType;
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = VTRFidList[i].ToString();
                        break;

                    case ArziiFID.PWRResult_Config_VTRRefLevel:
                        double vtrRefLevel = PWR2App.Application.DataController.VTRConfigInterface.VTRRefLevel;
                        // These configuration values use plain ToString rather than nsf, so the
                        // digit count set for the power-quality rows does not apply.
                        p_arrayRGData[index, 0] = vtrRefLevel.ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = VTRFidList[i].ToString();
                        break;
                    case ArziiFID.PWRResult_Config_VTRHysterisis:
                        // VTRHysterisis and VTRHysterisisAbsolute are separate properties, and
                        // each is written as its own row, so both appear whatever level type is
                        // configured.
                        double vtrHysterisis = PWR2App.Application.DataController.VTRConfigInterface.VTRHysterisis;
                        p_arrayRGData[index, 0] = vtrHysterisis.ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = VTRFidList[i].ToString();
                        break;
                    case ArziiFID.PWRResult_Config_VTRRefLevelAbsolute:
                        // Both the plain and the absolute reference levels are reported,
                        // regardless of which one the level type selects.
                        double vtrRefLevelAbs = PWR2App.Application.DataController.VTRConfigInterface.VTRRefLevelAbsolute;
                        p_arrayRGData[index, 0] = vtrRefLevelAbs.ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = VTRFidList[i].ToString();
                        break;
                    case ArziiFID.PWRResult_Config_VTRHysterisisAbsolute:
                        double vtrHysterisisAbs = PWR2App.Application.DataController.VTRConfigInterface.VTRHysterisisAbsolute;
                        p_arrayRGData[index, 0] = vtrHysterisisAbs.ToString();
                        p_arrayRGData[index, 1] = "A";
                        p_arrayRGData[index++, 2] = VTRFidList[i].ToString();
                        break;
                    case Zalrotor.Scope.Applications.PWR.interfaces.ArziiFID.PWRResult_CommonConfig_VoltageSource:
                        // The source is read from the common inputs configuration, the same
                        // property the power quality rows use.
                        string srctype = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                        // For a math source the row holds the math definition, not the source
                        // name. A non-math source gives an empty row flagged "N".
                        if (srctype.StartsWith("Math"))
                        {
                            p_arrayRGData[index, 0] = aVerticalProxy.getDefinitionForMath(srctype);
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = VTRFidList[i].ToString();
                        }
                        else
                        {
                            p_arrayRGData[index, 0] = "";
                            p_arrayRGData[index, 1] = "N";
                            p_arrayRGData[index++, 2] = VTRFidList[i].ToString();
                        }
                        break;

                }
            }
            // The array returned is the one created at the start of this method, and the caller's
            // original array is left as it was.
            return p_arrayRGData;


        }

        /// <summary>
        /// There is a single shared instance, created on the first call and returned on every later
        /// call.
        /// </summary>
        public static ArziiDataProvider getArziiDataProvider()
        {
            // fieldArziiDataProvider is static, so every caller of this method receives the same
            // instance.
            if (fieldArziiDataProvider == null)
            {                
                // The parameterless constructor runs only while the field is still null.
                fieldArziiDataProvider = new ArziiDataProvider();
            }
            return fieldArziiDataProvider;
        }
    
    }
    
}
