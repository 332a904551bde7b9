using System;
using System.Collections;

using util = beltara.util;

using beltara.tds.proxies;

using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.meas;

namespace Zalrotor.Scope.Applications.PWR.util
{
    public partial class ArziiDataProvider
    {
        /// <summary>
        /// Raised with the grid data so that listeners can save an image of the result grid. pIndex
        /// and pGridType are passed through as given.
        /// </summary>
        public event RGSaveImageChanged OnRGSaveImageChanged;

        internal VerticalSystemProxy aVerticalProxy;

        internal CurrentHarmonicsResultsInterface chIntrf;
        internal CurrentHarmonicsResultsInterface tpqIntrf;

        private void InitBlock()
        {
            this.aVerticalProxy = VerticalSystemProxy.GetVerticalSystemProxy();
        }

        private PeakPowerFinder HiPowerConfigInterface
        {
            get
            {
                // The cast throws InvalidCastException if the registered HI_POWER_FINDER algorithm
                // is not a PeakFinderAlgorithm. A null result passes through the cast unchanged.
                return (PeakFinderAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants.HI_POWER_FINDER);
            }
        }

        private PeakPowerFinder SwitchingLossConfigInterface
        {
            get
            {
                // The SWITCHING_LOSS algorithm must be a SwitchingLossAdvancedAlgorithm, or this
                // getter throws InvalidCastException.
                return (SwitchingLossAdvancedAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS);
            }
        }

        #region VariableDeclaration - Index to be returned for SOA calculation

        /// <summary>
        /// The ID's of the attributes computed when SOA measurement is executed
        /// </summary>
        internal short[] SOAFidList = new short[] { 1, 2, 3, 4, 332, 350,5,46, 47, 556, 130 };

        /// <summary>
        /// The ID's of the attributes computed when Power & Energy measurement is executed
        /// </summary>
        internal short[] Power_EnergyFidList = new short[]{6, 7, 8, 9, 333, 351, 48, 49, 50, 51, 557, 473, 474, 475, 476 
			,477, 478, 479, 480, 481, 482, 483, 484, 485, 486, 487, 488, 489, 490, 491, 492, 493, 494, 495, 496, 497, 498, 499 
			,500, 501, 502, 503, 131, 132, 133, 504, 505, 506, 507, 508, 509, 510, 511, 512, 513, 514, 515, 516, 517};

        /// <summary>
        /// The ID's of the attributes computed when Dynamic Resistance measurement is executed
        /// </summary>
        internal short[] DynamicResistanceFidList = new short[]{10, 11, 12, 13, 334, 352, 52, 53, 54, 55, 558, 144, 145, 146, 147, 148, 149};

        /// <summary>
        /// The ID's of the attributes computed when Ripple - Input current measurement is executed
        /// </summary>
        internal short[] ITRFidList = new short[]{14, 15, 16, 17, 335, 353, 57, 340, 341, 342, 343, 435, 436, 437, 438, 439};

        /// <summary>
        /// The ID's of the attributes computed when Ripple ouput voltage when measurement is executed
        /// </summary>
        internal short[] VTRFidList = new short[]{59, 344, 345, 346, 347, 440, 441, 442, 443, 444, 560};

        /// <summary>
        /// The ID's of the attributes computed when Core saturation measurement is executed
        /// </summary>
        internal short[] CoreSaturationFidList = new short[]{18, 19, 20, 21, 336, 354, 60, 61, 62, 559, 403, 404, 405, 406 
			,449, 451, 452, 453, 454, 455, 456, 457, 458, 459, 460, 461, 462, 463, 464, 465, 466, 450, 447, 448, 154, 155, 428, 430, 
			467, 468, 469, 470, 471, 472};

        /// <summary>
        /// The ID's of the attributes computed when Power quality measurement is executed
        /// </summary>
        internal short[] PowerQualityFidList = new short[]{22, 23, 24, 25, 337, 355, 64, 65, 68, 69, 561, 156, 157 
			,158, 159, 160, 161, 162, 163};

        /// <summary>
        /// The ID's of the attributes computed when Current Harmonics measurement is executed
        /// </summary>
        internal short[] CurrentHarmonicsFidList = new short[]{26, 27, 28, 29, 339, 357, 70, 72, 360, 567, 568 
			,389, 542, 543, 544, 545, 546, 547, 548, 166, 328 };

        /// <summary>
        /// The ID's of the attributes computed when Current Harmonics measurement is executed
        /// </summary>
        internal short[] CHResultFIDList = new short[]{192, 193, 194, 195, 196, 197, 198, 199, 200, 201, 202 
			,203, 204, 205 ,206 ,207 ,208 ,209 ,210 ,211 ,212 ,213 ,214 ,215 ,216 ,217 ,218 ,219 ,220 ,221 ,222 
			,223 ,224 ,225 ,226 ,227 ,228 ,229 ,230 ,231 ,232 ,368 ,369 ,370 ,371 ,372 ,373 ,374 ,375 ,376 ,377 }; 

        /// <summary>
        /// The ID's of the attributes computed when Ripple Switching frequency measurement is executed
        /// </summary>
        internal short[] RippleSwitchingFidList = new short[]{77, 78, 79, 80, 81, 167, };

        /// <summary>
        /// The ID's of the attributes computed when Ripple Line frequency measurement is executed
        /// </summary>
        internal short[] RippleLineFidList = new short[]{274, 275, 276, 277, 278, 445};

        /// <summary>
        /// The ID's of the attributes computed when ACTOT measurement is executed
        /// </summary>
        internal short[] ACTOTFidList = new short[]{82, 83, 84, 85, 86, 87, 88, 89, 90, 91 
			,280, 169, 170, 171, 446};

        /// <summary>
        /// The ID's of the attributes computed when Pulse Width measurement is executed
        /// </summary>
        internal short[] PulseWidthFidList = new short[]{92, 93, 94, 97, 98, 172, 431, 562};

        /// <summary>
        /// The ID's of the attributes computed when Clock Period measurement is executed
        /// </summary>
        internal short[] ClockPeriodFidList = new short[]{99, 100, 101, 104, 105, 173, 432, 564};

        /// <summary>
        /// The ID's of the attributes computed when Duty Cycle measurement is executed
        /// </summary>
        internal short[] DutyCycleFidList = new short[]{106, 107, 108, 111, 112, 113, 174, 433, 563};
        
        /// <summary>
        /// The ID's of the attributes computed when Frequency measurement is executed
        /// </summary>
        internal short[] FrequencyFidList = new short[]{114, 115, 116, 119, 279, 175, 434, 565 };

        /// <summary>
        /// The ID's of the attributes computed when Total Loss measurement is executed
        /// </summary>
        internal short[] TotalLossFidList = new short[]{34, 35, 36, 37,348,358, 38, 39, 40, 41,349,359, 120, 121, 122, 123, 124, 366, 367, 518, 519
						 , 520,521, 522, 523, 524, 525, 526, 527, 528, 529, 530, 531, 532, 533, 534, 535, 536, 537, 538, 539, 540, 541,179};

        /// <summary>
        /// The ID's of the attributes computed when TPQ measurement is executed
        /// </summary>
        internal short[] TPQFidList = new short[]{42, 43, 44, 45, 338, 356, 127, 326, 327, 361, 569, 570, 549, 550, 551 
			,392, 552, 553, 554, 555, 183, 184, 185, 186, 187, 188, 189, 190, 191,329 };

        /// <summary>
        /// The ID's of the attributes computed when TPQ Result measurement is executed
        /// </summary>
        internal short[] TPQResultFidList = new short[]{233, 234, 235, 236, 237, 238 
			, 239, 240, 241, 242, 243, 244, 245, 246, 247, 248, 249, 250, 251, 252 
			, 253, 254, 255, 256, 257, 258, 259, 260, 261, 262, 263, 264, 265, 266 
			, 267, 268, 269, 270, 271, 272, 273, 378, 379, 380, 381, 382, 383, 384 
			, 385, 386, 387 };

        ////Additional measurement for Spectral analysis.
        internal short[] SpectralAnalysisFidList = new short[] { 394, 395, 396, 397, 398, 399, 400, 566, 401 };
        #endregion

        #region variable to get CH results from database and store in Collection
        /// <summary>
        /// Has 51 slots, matching the 51 FIDs in CHResultFIDList: 192 to 232 and 368 to 377. One
        /// slot is meant per FID, so changing either size should change both.
        /// </summary>
        internal string[] CHResultsArray = new string[51];
        #endregion

        #region Variable
        private beltara.util.NumberToScientificFormatter nsf = new beltara.util.NumberToScientificFormatter();
        /// <summary>
        /// Status codes for a result: 1 for valid and -1 for invalid.
        /// </summary>
        internal sbyte Status_Valid=1;
        internal sbyte Status_InValid=-1; 
        /// <summary>
        /// Filler values of a fixed pattern, one for each of string, double and int.
        /// </summary>
        internal string GarbageString="Garbage String";
        internal double garbageDouble=99.999;
        internal int garbageInteger=9999;

        /// <summary>
        /// Column headings for the harmonics grid without units.
        /// </summary>
        internal string s1 =  "Harmonic";
        internal string s2 = "Value";
        internal string s3 = "Limit";
        internal string s4 = "Margin";
        internal string s5 = "Status";

        /// <summary>
        /// Column headings for the harmonics grid in amps.
        /// </summary>
        internal string s6 = "Harmonic"; 
        internal string s7 = "Value(A)";
        internal string s8 = "Limit(A)";
        internal string s9 = "Margin(A)";
        internal string s10 = "Status";

        /// <summary>
        /// Column headings for the maximum, limit and margin columns, in dBuA and in amps.
        /// </summary>
        internal string s11 = "Max Value(dBuA)";
        internal string s12 = "Limit(dBuA)";
        internal string s13 = "Margin(dBuA)";
        internal string s14 = "Max Value(A)";
        internal string s15 = "Limit(A)";
        internal string s16 = "Margin(A)";
        #endregion

        #region variable to store current harmonics data
        /// <summary>
        /// Has 51 slots, matching the 51 FIDs in TPQResultFidList: 233 to 273 and 378 to 387.
        /// </summary>
        internal string[] TPQCHResultsArray = new string[51];
        #endregion

        #region converted data to be displayed in grid
        /// <summary>
        /// Per-harmonic values converted for the grid, kept separately for the current harmonics
        /// results and the TPQ results.
        /// </summary>
        private double[] localAmdValueArray;
        private double[] localAmdLimitValueArray;
        private double[] localAmdMarginValueArray;

        private double[] tpqlocalAmdValueArray;
        private double[] tpqlocalAmdLimitValueArray;
        private double[] tpqlocalAmdMarginValueArray;

        //CH details in amps
        private double[] localValueArray;
        private double[] localLimitArray;
        private double[] localMarginArray;
        private string[] localStatusArray;
        //TPQ details in amps
        private double[] tpqlocalValueArray;
        private double[] tpqlocalLimitArray;
        private double[] tpqlocalMarginArray;
        private string[] tpqlocalStatusArray;
        #endregion

        #region Noise Crushing
        /// <summary>
        /// Fixed sbyte values. b1 to b3 are 39 times 1, 2 and 3.
        /// </summary>
        internal sbyte b1=39;
        internal sbyte b2=78;
        internal sbyte b3=117;

        internal sbyte r1=127;
        internal sbyte r2=0;
        internal sbyte r3=8;

        internal sbyte junk=10;

        //variable to get CH results from database and store in Hashtable
        internal Hashtable ht = Hashtable.Synchronized(new Hashtable());
        #endregion

        #region Constructors
        public ArziiDataProvider()
        {
            // The vertical system proxy is obtained before the hashtable is filled.
            InitBlock();
            initialiseHashTable();
        }
        #endregion

        #region Helper functions
        #region appendSpaces
        /// <summary>
        /// This function append spaces to make data a size 
        /// to load header and data in exactly same width to grid
        /// </summary>
        public virtual string appendSpaces(string str,int maxLen)
        {
            int spaceCount=maxLen-str.Length;
            if (spaceCount==0)
                return str;

            // Adds one character per pass, so building the result costs time in proportion to
            // spaceCount squared for long padding.
            for (int i=0;i<spaceCount;i++)
            {
                str+=" ";
            }
            return str;
        }
        #endregion

        #region fillArray - use to fill the ACTOT array.
        /// <summary>
        /// Builds the report rows for the AC turn-on time measurement, one row per entry of
        /// ACTOTFidList. Column 0 holds the value, column 1 the fixed tag "A", and column 2 the FID
        /// as text. The passed-in array is always replaced by a fresh one, so its contents are not
        /// kept.
        /// </summary>
        public virtual string[,] fillACTOTDataforRG(string[,] p_arrayRGData,int index)
        {
            // The array has exactly ACTOTFidList.Length rows. Writing starts at row index, so
            // index plus the number of matched FIDs must not pass that length, or an
            // IndexOutOfRangeException is thrown. With index 0, all 15 FIDs match a case and rows
            // 0 to 14 are filled.
            p_arrayRGData = new string[ACTOTFidList.Length,3];
				
            // Rows are written in list order, not in FID order. For example, 280 comes right after
            // 91 and ahead of the messages 169 to 171.
            for (int j=0;j<ACTOTFidList.Length;j++)
            {
                // Any FID without a case is skipped without advancing index, so the rows stay
                // packed with no gaps.
                switch (ACTOTFidList[j])
                {
                    #region Set FID and Value to the Array

                    /// <summary>
                    /// Line voltage source channel
                    /// </summary>
                    case 82:
                        {
                            string channelValue	=	PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeLineVoltageSource ;

                            p_arrayRGData[index, 0] = channelValue;

                            p_arrayRGData[index, 1] = "A";
                            // The post-increment moves index to the next row only after all three
                            // columns of this row are set.
                            p_arrayRGData[index++, 2] = ACTOTFidList[j].ToString();
                        }
                        break;
                    case 83:
                        {
                            double maxlinevoltage = PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeMaximumLineVoltage;

                            // Numbers are converted with ToString() in the current culture, so the
                            // decimal separator follows the machine's locale.
                            p_arrayRGData[index, 0] = maxlinevoltage.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = ACTOTFidList[j].ToString();
                        }
                        break;
                    /// <summary>
                    /// Output-1 Channel 
                    /// fid_LinerVoltageChannel_Output1
                    /// </summary>
                    case 84:
                        {
                            string output1Channel = PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeOutput1Channel;
                            p_arrayRGData[index, 0] = output1Channel;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = ACTOTFidList[j].ToString();
                        }
                        break;
                    /// <summary>
                    /// Output-1 	
                    /// fid_ACTON_Output1Voltage
                    /// </summary>
                    case 85:
                        {
                            double output1RMSvalue = PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeOutput1Voltage;
                            p_arrayRGData[index, 0] = output1RMSvalue.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = ACTOTFidList[j].ToString();
                        }
                        break;
                    /// <summary>
                    /// Output-2 channel
                    /// fid_ACTON_Output2Channel
                    /// </summary>
                    case 86:
                        {
                            string output2Channel = PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeOutput2Channel;

                            p_arrayRGData[index, 0] = output2Channel;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = ACTOTFidList[j].ToString();
                        }
                        break;
                    /// <summary>
                    /// Output-2 	
                    /// fid_ACTON_Output2Voltage
                    /// </summary>
                    case 87:
                        {
                            double output2Voltage = PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeOutput2Voltage;
                            p_arrayRGData[index, 0] = output2Voltage.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = ACTOTFidList[j].ToString();
                        }
                        break;
                    /// <summary>
                    /// Output-3 channel 
                    /// fid_ACTON_Output3Channel
                    /// </summary>
                    case 88:
                        {
                            string output3Channel = PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeOutput3Channel;

                            p_arrayRGData[index, 0] = output3Channel;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = ACTOTFidList[j].ToString();
                        }
                        break;
                    /// <summary>
                    /// Output-3 	
                    /// fid_ACTON_Output3Voltage
                    /// </summary>
                    case 89:
                        {
                            double output3Voltage=PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeOutput3Voltage;
                            p_arrayRGData[index, 0] = output3Voltage.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = ACTOTFidList[j].ToString();
                        }
                        break;
                    /// <summary>
                    /// Turn-On Time
                    /// fid_ACTON_TurnOnTime
                    /// </summary>
                    case 90:
                        {
                            double time = PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeMaximumTurnOnTime;
                            p_arrayRGData[index, 0] = time.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = ACTOTFidList[j].ToString();
                        }
                        break;
                    /// <summary>
                    /// Custom Freq 
                    /// fid_ACTON_ACDCCustomFreqValue
                    /// </summary>
                    case 91:
                        {
                            double customFreq = PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeACDCCustomFrequencyValue;
                            p_arrayRGData[index, 0] = customFreq.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = ACTOTFidList[j].ToString();
                        }
                        break;
                    case 280:
                        {
                            string lineConverter = PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeLineConverterType;
                            p_arrayRGData[index, 0] = lineConverter;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = ACTOTFidList[j].ToString();
                        }
                        break;
                    /// <summary>
                    /// Messages #1 to #3.
                    /// </summary>
                    case 169:
                        {
                            // Messages 1 to 3 are read from the result controller, not from the
                            // configuration, so they reflect the latest results at the time of the
                            // call.
                            string rgMessage = PWR2App.Application.ResultController.AcTurnOnTimeResultsInterface.ACturnonResultMessage1AsString;
                            p_arrayRGData[index, 0] = rgMessage;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = ACTOTFidList[j].ToString();
                        }
                        break;
                    case 170:
                        {
                            string rgMessage2 = PWR2App.Application.ResultController.AcTurnOnTimeResultsInterface.ACturnonResultMessage2AsString;
                            p_arrayRGData[index, 0] = rgMessage2;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = ACTOTFidList[j].ToString();
                        }
                        break;
                    case 171:
                        {
                            string rgMessage3 = PWR2App.Application.ResultController.AcTurnOnTimeResultsInterface.ACturnonResultMessage3AsString;
                            p_arrayRGData[index, 0] = rgMessage3;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = ACTOTFidList[j].ToString();
                        }
                        break;
                    /// <summary>
                    /// New RG Triggering Voltage (RMS)
                    /// </summary>
                    case 446:
                        {
                            double triggerVoltage = PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeTriggerVoltage;
                            p_arrayRGData[index, 0] = triggerVoltage.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = ACTOTFidList[j].ToString();
                        }
                        break;
                        #endregion
                }
            }

            return p_arrayRGData;
        }
        #endregion
        #endregion
    }
}
