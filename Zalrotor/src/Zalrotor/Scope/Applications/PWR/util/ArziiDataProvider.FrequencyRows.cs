/*
 * Builds a table of text rows for the frequency settings. Each row holds a value, a flag ("A" or
 * "N") and the id from FrequencyFidList it was made for. fillFreqDataforRG walks FrequencyFidList
 * in order and reads most values from the frequency configuration. The modulation message comes
 * from the result controller and the Math definition from aVerticalProxy.
 */
#region Using Directives
using System;
using System.Windows.Forms;


using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
#endregion

namespace Zalrotor.Scope.Applications.PWR.util
{
	public partial class ArziiDataProvider
    {
       
        /// <summary>
        /// Returns a new array rather than filling the one passed in. Matching ids fill consecutive
        /// rows starting at index, and ids with no case are skipped.
        /// </summary>
        public virtual string [,] fillFreqDataforRG(string [,] p_arrayRGData, int index)
        {
            // The incoming array is discarded, so callers must use the return value. The row count
            // equals the id count, and rows for unmatched ids stay null.
            p_arrayRGData = new string[FrequencyFidList.Length,3];
            for (int i = 0; i < FrequencyFidList.Length; i++)
            {
                switch (FrequencyFidList[i])
                {

                    case 114:
					
						string frefValue = PWR2App.Application.DataController.FrequencyConfigInterface.FrequencySource;
						
						p_arrayRGData[index,0] = frefValue;
						p_arrayRGData[index,1] = "A";
						// Column 2 holds the id as text, and the post-increment moves index to the
						// next row only after all three cells are written.
						p_arrayRGData[index++,2] = FrequencyFidList[i].ToString();
						break;
					
					case 115:


						string frefdest = PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyRefDestination;
						
						p_arrayRGData[index,0] = frefdest;
						p_arrayRGData[index,1] = "A";
						p_arrayRGData[index++,2] = FrequencyFidList[i].ToString();
						break;

					case 116:

					double refLevel = PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyMidReflevel;
					string refLeveltype = PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyRefLevelType;
					string type = null;

					// The unit suffix follows the reference level type, so 50 becomes "50%" as a
					// percentage or "50V" as a voltage. double.ToString uses the current culture.
					if(refLeveltype.Equals(FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_PERCENTAGE))
					{
						type = refLevel.ToString()+"%";
					}
					else if(refLeveltype.Equals(FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_VOLTAGE))
					{
						type = refLevel.ToString()+"V";
					}
					 
					// If the type is neither percentage nor voltage, the value cell stays null.
					p_arrayRGData[index,0] = type;	
					p_arrayRGData[index,1] = "A";
					p_arrayRGData[index++,2] = FrequencyFidList[i].ToString();
					break;

					case 119:

					string freqedge = PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyEdge;

					// The edge setting is used as a key into ht, and the text of the mapped value
					// is stored.
					p_arrayRGData[index,0] = ht[freqedge].ToString();
					p_arrayRGData[index,1] = "A";
					p_arrayRGData[index++,2] = FrequencyFidList[i].ToString();
					break;

				case 279:

					double hysteresisvalue = PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyHysteresisReflevel;
					string reflevel = PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyRefLevelType;
					string refDataValue = null;

					// Same formatting as id 116 but with the hysteresis level, so 2.5 as a
					// percentage becomes "2.5%".
					if(reflevel.Equals(FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_PERCENTAGE))
					{
						refDataValue  = hysteresisvalue.ToString()+"%";
					}
					else if(reflevel.Equals(FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_VOLTAGE))
					{
						refDataValue = hysteresisvalue.ToString()+"V";
					}

					p_arrayRGData[index,0] = refDataValue;
					p_arrayRGData[index,1] = "A";
					p_arrayRGData[index++,2] = FrequencyFidList[i].ToString();
					break;

				case 175 :
					
					// Unlike the other ids, this value is read from the result controller, not the
					// frequency configuration.
					string freqmod = PWR2App.Application.ResultController.FreqModResultsInterface.FrequencyModulationResultsMessage;

					p_arrayRGData[index,0] = freqmod;
                    p_arrayRGData[index,1] = "A";
					p_arrayRGData[index++,2] = FrequencyFidList[i].ToString();
					break;

				case 434:
					bool freqGate = PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyGatedEnabled;

					// Lowercase literals are written here rather than bool.ToString, which would
					// give "True" or "False".
					if(freqGate)
					{
						p_arrayRGData[index,0] = "true";
						p_arrayRGData[index,1] = "A";
						p_arrayRGData[index++,2] = FrequencyFidList[i].ToString();
					}
					else
					{
						p_arrayRGData[index,0] = "false";
						p_arrayRGData[index,1] = "A";
						p_arrayRGData[index++,2] = FrequencyFidList[i].ToString();
					}


					break;
				
				case 565:
					string frequencySource = PWR2App.Application.DataController.FrequencyConfigInterface.FrequencySource;

					//ch_value valid for only Math signal; else ch_value= ""
					if(frequencySource.StartsWith("Math"))
					{
						// Only sources whose name starts with "Math" get their definition from
						// aVerticalProxy.
						string mathext = aVerticalProxy.getDefinitionForMath(frequencySource);
						p_arrayRGData[index,0] = mathext;
                        p_arrayRGData[index,1] = "A";
						p_arrayRGData[index++,2] = FrequencyFidList[i].ToString();
					}
					else
					{
						// Other sources store an empty value and the flag "N" instead of "A".
						p_arrayRGData[index,0] = "";
                        p_arrayRGData[index,1] = "N";
						p_arrayRGData[index++,2] = FrequencyFidList[i].ToString();
					}

					break;
                              
                }
            }

            // Rows whose ids had no case are still null in the returned array.
            return p_arrayRGData;
		}
    }
}
