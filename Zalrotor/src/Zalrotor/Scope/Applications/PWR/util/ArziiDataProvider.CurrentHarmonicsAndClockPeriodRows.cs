/*
 * Builds string tables of report rows for the current harmonics and clock period measurements.
 * Settings come from PWR2App.Application.DataController and results from ResultController. Each
 * row has three columns: a display value, a flag of "A" or "N", and the field ID taken from the
 * FID list that produced it. fillCHDataforRG writes one row for each ID its switch knows in
 * CurrentHarmonicsFidList, then passes the array and the advanced index to fillCHResultForRG,
 * which appends 51 per-harmonic result rows. fillCPDataforRG does the same for ClockPeriodFidList
 * on an array of its own. Both methods discard the array they are given and allocate a new one, so
 * callers must use the returned array.
 */
using System;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.results;

namespace Zalrotor.Scope.Applications.PWR.util
{
	public partial class ArziiDataProvider
	{
		/// <summary>
		/// Fills current harmonics rows starting at row index and returns a newly allocated array.
		/// The p_arrayRGData argument is never read. Rows before index stay null. index is advanced
		/// once per written row and then handed to fillCHResultForRG, so the result rows follow
		/// directly after the last configuration row.
		/// </summary>
		public virtual string[,] fillCHDataforRG(string[,] p_arrayRGData, int index)
		{
			// Scratch values shared by several switch cases below; each case assigns them before
			// use, so nothing carries meaning from one iteration to the next.
			string tmpString;
			double tmpDouble;
			bool boolValue;

			// One row per configuration ID plus one per result ID. With index starting at 0, every
			// configuration ID matched and 51 result rows appended, this fits when CHResultFIDList
			// has at least 51 entries. A larger starting index reduces the spare room.
			p_arrayRGData = new string[(CurrentHarmonicsFidList.Length + CHResultFIDList.Length), 3];

			// The source type is read once before the loop. Every probe-dependent case below
			// compares against this value, so a change during the loop would not be seen.
			string currentSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
			// Runs before any rows are built and before fillCHResultForRG reads CHResultsArray at
			// the end of this method.
			initialiseCHResultsTable();

			for (int i = 0; i < CurrentHarmonicsFidList.Length; i++)
			{

				// IDs that match no case fall to default: they write no row and do not advance
				// index, so the table can end up shorter than its allocated size.
				switch (CurrentHarmonicsFidList[i])
				{
					case 26:
						{
							// With the reference source type, each probe-related ID (26 to 29,
							// 339, 357) gets an empty value flagged "N" instead of a probe
							// setting.
							if (currentSource.Equals(Constants_Fields.SOURCE_TYPE_REF))
							{
								p_arrayRGData[index, 0] = "";
								p_arrayRGData[index, 1] = "N";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
							else
							{  //iprobe selected,
								string selectedIProbeType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
								// The probe type string is used as a key into ht, and the stored
								// entry's text becomes the displayed value.
								p_arrayRGData[index, 0] = ht[selectedIProbeType].ToString();
								p_arrayRGData[index, 1] = "A";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
						}
						break;
					case 27:
						{
							if (currentSource.Equals(Constants_Fields.SOURCE_TYPE_REF))
							{
								p_arrayRGData[index, 0] = "";
								p_arrayRGData[index, 1] = "N";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
							else
							{
								string IProbeConnectionType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
								// Only the AM503S probe type has a probe type to show here; every
								// other probe type produces an empty "N" row.
								if (IProbeConnectionType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
								{
									string tmpString1 = PWR2App.Application.DataController.CommonInputsConfigInterface.getAM503SProbeType();
									p_arrayRGData[index, 0] = tmpString1;
									p_arrayRGData[index, 1] = "A";
									p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();

								}
								else
								{  //Iprobe(AM503S) not selected
									p_arrayRGData[index, 0] = "";
									p_arrayRGData[index, 1] = "N";
									p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
								}
							}
						}
						break;
					case 28:
						{
							if (currentSource.Equals(Constants_Fields.SOURCE_TYPE_REF))
							{
								p_arrayRGData[index, 0] = "";
								p_arrayRGData[index, 1] = "N";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
							else
							{
								string IProbeConnectionType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
								if (IProbeConnectionType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
								{
										// The range is shown as the text that the config interface
										// already provides, with no reformatting here.
										string currentRange = PWR2App.Application.DataController.CommonInputsConfigInterface.AM503SProbeRangeAsString;
										p_arrayRGData[index, 0] = currentRange;
										p_arrayRGData[index, 1] = "A";
										p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
								}
								else
								{  //Iprobe(AM503S) not selected
									p_arrayRGData[index, 0] = "";
									p_arrayRGData[index, 1] = "N";
									p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
								}
							}
						}
						break;
					case 29:
						{
							if (currentSource.Equals(Constants_Fields.SOURCE_TYPE_REF))
							{
								p_arrayRGData[index, 0] = "";
								p_arrayRGData[index, 1] = "N";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
							else
							{
								string IProbeConnectionType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
								if (IProbeConnectionType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
								{
										// The transfer impedance is a double turned into text with
										// the default ToString, so the digits shown follow the
										// current culture's formatting.
										tmpDouble = PWR2App.Application.DataController.CommonInputsConfigInterface.CurrentShuntTransferImpedance;
										p_arrayRGData[index, 0] = tmpDouble.ToString();
										p_arrayRGData[index, 1] = "A";
										p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();

								}
								else
								{
									p_arrayRGData[index, 0] = "";
									p_arrayRGData[index, 1] = "N";
									p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
								}
							}
						}
						break;
					case 339:
						{
							if (currentSource.Equals(Constants_Fields.SOURCE_TYPE_REF))
							{
								p_arrayRGData[index, 0] = "";
								p_arrayRGData[index, 1] = "N";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
							else
							{
								string IProbeConnectionType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
								// The propagation delay (339) and mux factor (357) apply only to
								// the non-BeltaraConnect probe type.
								if (IProbeConnectionType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
								{
									// Same pattern as case 339 above; only the non-BeltaraConnect
									// probe type has a value, and the double is shown with default
									// formatting.
									tmpDouble = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectPropagationDelay;
									p_arrayRGData[index, 0] = tmpDouble.ToString();
									p_arrayRGData[index, 1] = "A";
									p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
								}
								else
								{
									p_arrayRGData[index, 0] = "";
									p_arrayRGData[index, 1] = "N";
									p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
								}
							}
						}
						break;
					case 357:
						{
							if (currentSource.Equals(Constants_Fields.SOURCE_TYPE_REF))
							{
								p_arrayRGData[index, 0] = "";
								p_arrayRGData[index, 1] = "N";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
							else
							{
								string IProbeConnectionType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType;
								if (IProbeConnectionType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
								{
										tmpDouble = PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectMuxFactor;
										p_arrayRGData[index, 0] = tmpDouble.ToString();
										p_arrayRGData[index, 1] = "A";
										p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
								}
								else
								{
									p_arrayRGData[index, 0] = "";
									p_arrayRGData[index, 1] = "N";
									p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
								}
							}
						}
						break;
					case 70:
						{
							// The current source setting is always shown and always flagged "A",
							// whatever the source type.
							tmpString = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
							p_arrayRGData[index, 0] = tmpString;
							p_arrayRGData[index, 1] = "A";
							p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
						}
						break;
					case 72:
						{
							// ID 72 always produces an empty row flagged "N", regardless of any
							// setting.
							p_arrayRGData[index, 0] = "";
							p_arrayRGData[index, 1] = "N";
							p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
						}
						break;
					case 568:
						{
							string voltage = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
							// A voltage source whose name begins with "Math" gets its math
							// definition from aVerticalProxy. For example, a source named "Math1"
							// takes this branch, while a channel name does not.
							if (voltage.StartsWith("Math"))
							{
								p_arrayRGData[index, 0] = aVerticalProxy.getDefinitionForMath(voltage).ToString();
								p_arrayRGData[index, 1] = "A";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
							else
							{
								// The non-math branch leaves the value empty but still flags the
								// row "A", unlike most empty rows in this method.
								p_arrayRGData[index, 0] = "";
								p_arrayRGData[index, 1] = "A";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
						}
						break;
					case 567:
						{
							tmpString = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
							p_arrayRGData[index, 0] = tmpString;
							p_arrayRGData[index, 1] = "A";
							p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
						}
						break;
					case 360:
						{
							tmpString = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard;
							p_arrayRGData[index, 0] = tmpString;
							p_arrayRGData[index, 1] = "A";
							p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
						}
						break;
					case 389:
							{

								string currentStandard = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard;
								// The filter state is reported only under the AMD14 standard. The
								// boolean is turned into "Enabled" or "Disabled"; any other
								// standard gives an empty "N" row.
								if (currentStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
								{
									boolValue = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsAmendment14FilterEnabled;
									if (boolValue == true)
										p_arrayRGData[index, 0] = "Enabled";
									else
										p_arrayRGData[index, 0] = "Disabled";

									p_arrayRGData[index, 1] = "A";
									p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
								}
								else
								{
									p_arrayRGData[index, 0] = "";
									p_arrayRGData[index, 1] = "N";
									p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
								}
							}
							break;
					case 542:
						{
							// IDs 542, 543 and 544 share one rule: the standard name is shown when
							// the standard is AMD14, and an empty "N" row is written otherwise.
							tmpString = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard;
							if (tmpString.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
							{
								p_arrayRGData[index, 0] = tmpString;
								p_arrayRGData[index, 1] = "A";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
							else
							{
								p_arrayRGData[index, 0] = "";
								p_arrayRGData[index, 1] = "N";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
						}
						break;
					case 543:
						{
							tmpString = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard;
							if (tmpString.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
							{
								p_arrayRGData[index, 0] = tmpString;
								p_arrayRGData[index, 1] = "A";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
							else
							{
								p_arrayRGData[index, 0] = "";
								p_arrayRGData[index, 1] = "N";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
						}
						break;
					case 544:
						{
							tmpString = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard;
							if (tmpString.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
							{
								p_arrayRGData[index, 0] = tmpString;
								p_arrayRGData[index, 1] = "A";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
							else
							{
								p_arrayRGData[index, 0] = "";
								p_arrayRGData[index, 1] = "N";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
						}
						break;
					case 545:
						{
							tmpString = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard;
							// Both branches of this check write the same thing, so ID 545 always
							// shows the standard name flagged "A", whichever standard is set.
							if (tmpString.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
							{
								p_arrayRGData[index, 0] = tmpString;
								p_arrayRGData[index, 1] = "A";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
							else
							{
								p_arrayRGData[index, 0] = tmpString;
								p_arrayRGData[index, 1] = "A";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
						}
						break;
					case 546:
						{
							tmpString = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard;
							// IDs 546 and 547 show the standard name only for the IEC standard; ID
							// 548 below follows the same rule for MIL.
							if (tmpString.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
							{
								p_arrayRGData[index, 0] = tmpString;
								p_arrayRGData[index, 1] = "A";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
							else
							{
								p_arrayRGData[index, 0] = "";
								p_arrayRGData[index, 1] = "N";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
						}
						break;
					case 547:
						{
							tmpString = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard;
							if (tmpString.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
							{
								p_arrayRGData[index, 0] = tmpString;
								p_arrayRGData[index, 1] = "A";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
							else
							{
								p_arrayRGData[index, 0] = "";
								p_arrayRGData[index, 1] = "N";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
						}
						break;
					case 548:
						{
							tmpString = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard;
							if (tmpString.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
							{
								p_arrayRGData[index, 0] = tmpString;
								p_arrayRGData[index, 1] = "A";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
							else
							{
								p_arrayRGData[index, 0] = "";
								p_arrayRGData[index, 1] = "N";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
						}
						break;
					case 166:
						{
							// The total harmonic distortion comes from the results side, not the
							// configuration, and is shown with default double formatting.
							CurrentHarmonicsResultsInterface aCHResultsInterface = PWR2App.Application.ResultController.CurrentHarmonicsResultsInterface;
							tmpDouble = aCHResultsInterface.CurrentHarmonicsTotalHarmonicDistortion;
							p_arrayRGData[index, 0] = tmpDouble.ToString();
							p_arrayRGData[index, 1] = "A";
							p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
						}
						break;
					case 328:
						{
							// This case reads the standard type stored with the results, not the
							// configured standard used by the other cases. MIL gives "MIL
							// Standard". Otherwise, the results' test type picks "IEC Standard"
							// for the harmonic table standard and "Modified" for anything else.
							string tmpString1 = PWR2App.Application.ResultController.CurrentHarmonicsResultsInterface.CurrentHarmonicsStandardType;
							if (tmpString1.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
							{
								p_arrayRGData[index, 0] = "MIL Standard";
								p_arrayRGData[index, 1] = "A";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
							else
							{
								string tmpString2 = PWR2App.Application.ResultController.CurrentHarmonicsResultsInterface.CurrentHarmonicsTestType;
								if (tmpString2.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_STANDARD))
								{
									p_arrayRGData[index, 0] = "IEC Standard";
									p_arrayRGData[index, 1] = "A";
									p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
								}
								else
								{
									p_arrayRGData[index, 0] = "Modified";
									p_arrayRGData[index, 1] = "A";
									p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
								}
							}
						}
						break;
					case 388:
						{
							// Reports as "true" or "false" whether the configured standard is
							// AMD14. The row is flagged "A" in both cases.
							bool boolValue1 = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14);
							if (boolValue1)
							{
								p_arrayRGData[index, 0] = "true";
								p_arrayRGData[index, 1] = "A";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
							else
							{
								p_arrayRGData[index, 0] = "false";
								p_arrayRGData[index, 1] = "A";
								p_arrayRGData[index++, 2] = CurrentHarmonicsFidList[i].ToString();
							}
						}
						break;
					default:
						break;
				}
			}
			// The advanced index marks where the result rows start; the array returned by
			// fillCHResultForRG is the same one passed in.
			p_arrayRGData = fillCHResultForRG(p_arrayRGData, index);
			return p_arrayRGData;
		}
		
		/// <summary>
		/// Writes 51 result rows into the caller's array starting at index: entry 0, then entries 1
		/// to 50 of CHResultFIDList. It needs at least 51 free rows from index, and CHResultFIDList
		/// must have at least 51 entries.
		/// </summary>
		public virtual string[,] fillCHResultForRG(string[,] p_arrayRGData, int index)
		{
			// Entry 0 is written for every standard, before the standard is checked.
			p_arrayRGData[index, 0] = CHResultsArray[0].ToString();
			p_arrayRGData[index, 1] = "A";
			p_arrayRGData[index++, 2] = CHResultFIDList[0].ToString();

			string currentStandard = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard;
			// Under MIL, all 50 harmonic entries come from CHResultsArray, so that array must hold
			// at least 51 values here.
			if (currentStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
			{
				for (int i = 1; i <= 50; i++)
				{
					p_arrayRGData[index, 0] = CHResultsArray[i].ToString();
					p_arrayRGData[index, 1] = "A";
					p_arrayRGData[index++, 2] = CHResultFIDList[i].ToString();
				}
			}
			else
			{
				// For any other standard, only entries 1 to 40 are taken from CHResultsArray.
				// Entries 41 to 50 are padded, so the row count stays 51 either way.
				for (int i = 1; i <= 40; i++)
				{
					p_arrayRGData[index, 0] = CHResultsArray[i].ToString();
					p_arrayRGData[index, 1] = "A";
					p_arrayRGData[index++, 2] = CHResultFIDList[i].ToString();
				}

				for (int i = 41; i <= 50; i++)
				{
					// The padded rows keep their own IDs from CHResultFIDList and are flagged "A".
					// Only the value text marks them as unavailable.
					p_arrayRGData[index, 0] = "               Not Available                ";
					p_arrayRGData[index, 1] = "A";
					p_arrayRGData[index++, 2] = CHResultFIDList[i].ToString();
				}
			}
			return p_arrayRGData;
		}
		
		/// <summary>
		/// Fills clock period rows starting at row index and returns a newly allocated array; the
		/// p_arrayRGData argument is ignored. The array has exactly one row per ID in
		/// ClockPeriodFidList. The starting index plus the number of matched IDs must therefore not
		/// exceed ClockPeriodFidList.Length.
		/// </summary>
		public virtual string[,] fillCPDataforRG(string[,] p_arrayRGData, int index)
		{
			p_arrayRGData = new string[ClockPeriodFidList.Length, 3];
			for (int i = 0; i < ClockPeriodFidList.Length; i++)
			{
				// This switch has no default case. IDs it does not list write no row and leave
				// index unchanged, so trailing rows of the array stay null.
				switch (ClockPeriodFidList[i])
				{
					case 99:
						{
							string tmpString = PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodSource;
							p_arrayRGData[index, 0] = tmpString;
							p_arrayRGData[index, 1] = "A";
							p_arrayRGData[index++, 2] = ClockPeriodFidList[i].ToString();
						}
						break;
					case 100:
						{
							string tmpString = PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodRefDestination;
							p_arrayRGData[index, 0] = tmpString;
							p_arrayRGData[index, 1] = "A";
							p_arrayRGData[index++, 2] = ClockPeriodFidList[i].ToString();
						}
						break;
					case 101:
						{
							// The mid reference level gets a unit suffix chosen by the reference
							// level type. For example, 50 with the percentage type becomes "50%",
							// and 1.5 with the voltage type becomes "1.5V".
							double tmpDouble = PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodMidReflevel;
							string ReflevelType = PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodRefLevelType;
							string refLevel = null;
							if (ReflevelType.Equals(ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_PERCENTAGE))
							{
								refLevel = tmpDouble.ToString() + "%";
							}
							else if (ReflevelType.Equals(ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_VOLTAGE))
							{
								refLevel = tmpDouble.ToString() + "V";
							}
							// If the type matches neither percentage nor voltage, refLevel is
							// still null at this point, and null is stored as the value.
							p_arrayRGData[index, 0] = refLevel;
							p_arrayRGData[index, 1] = "A";
							p_arrayRGData[index++, 2] = ClockPeriodFidList[i].ToString();
						}
						break;
					case 104:
						{
							// The hysteresis level is formatted the same way as the mid level in
							// case 101, with "%" or "V" chosen by the same reference level type.
							double tmpDouble = PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodHysteresisReflevel;
							string ReflevelType = PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodRefLevelType;
							string refLevel = null;
							if (ReflevelType.Equals(ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_PERCENTAGE))
							{
								refLevel = tmpDouble.ToString() + "%";
							}
							else if (ReflevelType.Equals(ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_VOLTAGE))
							{
								refLevel = tmpDouble.ToString() + "V";
							}
							p_arrayRGData[index, 0] = refLevel;
							p_arrayRGData[index, 1] = "A";
							p_arrayRGData[index++, 2] = ClockPeriodFidList[i].ToString();
						}
						break;
					case 105:
						{
							string tmpString = PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodEdge;
							// The edge setting is used as a key into ht, the same table case 26
							// uses for probe types, and the entry's text is shown.
							p_arrayRGData[index, 0] = ht[tmpString].ToString();
							p_arrayRGData[index, 1] = "A";
							p_arrayRGData[index++, 2] = ClockPeriodFidList[i].ToString();
						}
						break;
					case 173:
						{
							// ID 173 shows the modulation results message taken from the results
							// side; the row is always flagged "A".
							string tmpString = PWR2App.Application.ResultController.ClockPeriodModulationResultsInterface.ClockPeriodModulationResultsMessage;
							p_arrayRGData[index, 0] = tmpString;
							p_arrayRGData[index, 1] = "A";
							p_arrayRGData[index++, 2] = ClockPeriodFidList[i].ToString();
						} break;
					case 432:
						{
							// The gating flag is written as the literal text "true" or "false",
							// and the row is flagged "A" either way.
							bool Flag = PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodGatedEnabled;
							if (Flag)
							{
								p_arrayRGData[index, 0] = "true";

							}
							else
							{
								p_arrayRGData[index, 0] = "false";

							}
							p_arrayRGData[index, 1] = "A";
							p_arrayRGData[index++, 2] = ClockPeriodFidList[i].ToString();
						}
						break;
					case 564:
						{
							string currentSource = PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodSource;
							// Only a clock source whose name starts with "Math" has a definition
							// to show. Any other source gives an empty "N" row, unlike the "A"
							// used for the non-math voltage case in fillCHDataforRG.
							if (currentSource.StartsWith("Math"))
							{
								string defnString;
								defnString = aVerticalProxy.getDefinitionForMath(currentSource);
								p_arrayRGData[index, 0] = defnString;
								p_arrayRGData[index, 1] = "A";
								p_arrayRGData[index++, 2] = ClockPeriodFidList[i].ToString();
							}
							else
							{
								p_arrayRGData[index, 0] = "";
								p_arrayRGData[index, 1] = "N";
								p_arrayRGData[index++, 2] = ClockPeriodFidList[i].ToString();
							}
						}
						break;

				}
			}
			// The returned array is the one allocated at the top of this method, not the one
			// passed in.
			return p_arrayRGData;
		}
	}
}
