namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	using System;
	
	/// <summary> This acts as an interface to the WaveformChunkingModule instance</summary>
	public struct WaveformChunkingModuleInterface_Fields
	{
		/// <summary>
		/// This  is the String containing the constant for VBars cursor 
		/// which is sent to the scope in all commands.
		/// </summary>
		public static readonly string CURSOR_TYPE_VBARS = "VBARS";
		
		/// <summary>
		/// This is the String containing the constant for cursor state "On".
		/// </summary>
		public static readonly string CURSOR_STATE_ON = "ON";
		
		/// <summary>
		/// This is the String containing the constant for cursor state "Off".
		/// </summary>
		public static readonly string CURSOR_STATE_OFF = "OFF";
		
		/// <summary>
		/// This is the String containing the constant for identifying the first VBars cursor.
		/// which is sent to the scope in all commands.
		/// </summary>
		public static readonly string CURSOR_NAME_ONE = "CURSOR1";
		
		/// <summary>
		/// This is the String containing the constant for identifying the second VBars cursor.
		/// This is used to label the parts of the cursor that are sent to the scope.
		/// </summary>
		public static readonly string CURSOR_NAME_TWO = "CURSOR2";
		
		/// <summary>
		/// This is the String containing the constant for indicating VBars position
		/// units are percentage. This is sent to the scope as the unit for the position of
		/// the VBars cursors in all commands to the scope.
		/// </summary>
		public static readonly string CURSOR_POSITION_PERCENTAGE = "percentage";
		
		public static readonly string CURSOR_MODE_INDEPENDENT = "Independent";
	}
}
namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
	
	using System;
	using beltara.apps.dso.proxies;
	
	/// <summary> This class provides access to all the test results produced by the  CurrentHarmonicsModule</summary>
	public struct CurrentHarmonicsResultsInterface_Fields
	{
		/// <summary> This is the text that is produced by this module's measurements and is used to indicate
		/// the measurement results that could not be obtained for any reason.
		/// </summary>
		public static readonly string TEST_NOT_APPLICABLE = "-NA-";
		
		/// <summary> This is the text that is produced by this module's measurements and is used to indicate that the
		/// measurement passed the limits.
		/// </summary>
		public static readonly string TEST_STATUS_PASS = "Pass";
		
		/// <summary> This is the text that is produced by this module's measurements and is used to indicate that the
		/// measurement failed the limits.
		/// </summary>
		public static readonly string TEST_STATUS_FAIL = "Fail";
		
		/// <summary> This is the text sent to the scope indicating current unit as  Ampere.
		/// </summary>
		public static readonly string UNITS_A = "A";
		
		/// <summary> This is the text sent to the scope indicating current unit as  dB.
		/// </summary>
		public static readonly string UNITS_dBuA = "dBuA";
		
		/// <summary> This is the string to identify the Table view. It is used in many methods
		/// of this class to refer to the Table view in the user interface.
		/// </summary>
		public static readonly string VIEW_TABLE = "Table";
		
		/// <summary> This is the string to identify the Bar Graph view. It is used in many methods
		/// of this class to refer to the Bar Graph view in the user interface.
		/// </summary>
		public static readonly string VIEW_BAR_GRAPH = "Bar Graph";
		
		/// <summary> This is the string to identify the Mask view. It is used in many methods
		/// of this class to refer to the Mask view in the user interface.
		/// </summary>
		public static readonly string VIEW_MASK = "Mask";
		
		/// <summary> This is the String used to describe the view of all the available harmonics.
		/// </summary>
		public static readonly string HARMONICS_ALL = "All";
		
		/// <summary> This is the String used to describe the view of all the available Even harmonics.
		/// </summary>
		public static readonly string HARMONICS_EVEN = "Even";
		
		/// <summary> This is the String used to describe the view of all the available Odd harmonics.
		/// </summary>
		public static readonly string HARMONICS_ODD = "Odd";
		
		/// <summary> This is the String used to describe the view of margin with respect to difference.
		/// </summary>
		public static readonly string MARGIN_DIFFERENCE = "Difference";
		
		/// <summary> This is the String used to describe the view of margin with respect to Fundamental.
		/// </summary>
		public static readonly string MARGIN_PERC_FUNDAMENTAL = "% of Fund.";
	}
}
namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	
	using System;
	
	/// <summary> This acts as an interface to the PulseWidthConfig class.</summary>
	public struct PulseWidthConfigInterface_Fields
	{
		/// <summary> Pulse Width Reference Level Voltage label
		/// </summary>
		public static readonly string PULSE_WIDTH_REF_LEVEL_VOLTAGE = "Absolute";
		
		/// <summary> Pulse Width Reference Level Percentage label
		/// </summary>
		public static readonly string PULSE_WIDTH_REF_LEVEL_PERCENTAGE = "Percentage";
		
		/// <summary> Pulse Width Polarity Positive label
		/// </summary>
		public static readonly string PULSE_WIDTH_POLARITY_POSITIVE = "Positive";
		
		/// <summary> Pulse Width Polarity Negative label
		/// </summary>
		public static readonly string PULSE_WIDTH_POLARITY_NEGATIVE = "Negative";
	}
    
    public struct DeskewConfigInterface_Fields
	{
		/// <returns> The one side range value for the Delay
		/// accuracy of deskew to Pulse Width* mode.
        /// 25E-9 = 25 ns, -25E-9 = -25 ns as min.
		/// </returns>
		public static readonly double ONE_SIDE_RANGE =  25E-9;
		
		/// <returns> The total range value for the Delay
		/// accuracy of deskew to Pulse Width* mode.
		/// </returns>
		public static readonly double TOTAL_SIDE_RANGE = 50E-9;
		
		/// <summary> Deskew Measurement ID label
		/// </summary>
		public static readonly string DESKEW_ID = "deskew";		
		
		/// <summary> Error Message when both edges are less than one </summary>
		public static readonly string E001 = "Both edges are less then one";
		
		/// <summary> Error Message about the measurement index </summary>
		public static readonly string E002 = "measurement index is one";
		
		/// <summary> Deskew Measurement resolution
		/// </summary>
		public static readonly double DESKEW_RESOLUTION = 1;
		
		/// <summary> Deskew Minimum amplitude reference level
		/// </summary>
		public static readonly double DESKEW_MINIMUM_REF_LEVEL = 0;
		
		/// <summary> Deskew Maximum amplitude reference level
		/// </summary>
		public static readonly double DESKEW_MAXIMUM_REF_LEVEL = 100;
		
		/// <summary> Deskew Default amplitude reference level
		/// </summary>
		public static readonly double DESKEW_DEFAULT_REF_LEVEL = 50;
		
		/// <summary> Deskew Minimum amplitude hysteresis level
		/// </summary>
		public static readonly double DESKEW_MINIMUM_HYSTERESIS_LEVEL = 0;
		
		/// <summary> Deskew Maximum amplitude hysteresis  level
		/// </summary>
		public static readonly double DESKEW_MAXIMUM_HYSTERESIS_LEVEL = 25;
		
		/// <summary> Deskew Default amplitude hysteresis  level
		/// </summary>
		public static readonly double DESKEW_DEFAULT_HYSTERESIS_LEVEL = 5;
		
		/// <summary> Deskew Minimum edge threshold
		/// </summary>
		public static readonly int DESKEW_MINIMUM_EDGE_COUNT = 1;
		
		/// <summary> Deskew Maximum edge threshold
		/// </summary>
		public static readonly int DESKEW_MAXIMUM_EDGE_COUNT = 100;
		
		/// <summary> Deskew Default edge threshold
		/// </summary>
		public static readonly int DESKEW_DEFAULT_EDGE_COUNT = 1;
		
		/// <summary> This is the text sent to scope indicating external source
		/// </summary>
		public static readonly string DESKEW_EXTERNAL_SOURCE = "External";
		
		/// Deskew fall slope value
		public static readonly sbyte DESKEW_FALL_SLOPE = 2;
		
		/// <summary> This is the text sent to scope indicating internal source
		/// </summary>
		public static readonly string DESKEW_INTERNAL_SOURCE = "Internal";
		
		/// Deskew rise slope value
		public static readonly sbyte DESKEW_RISE_SLOPE = 1;
	}
}
namespace Zalrotor.Scope.Applications.PWR.data
{
	
	using System;
	using System.Diagnostics;
	using beltara.apps.dso.proxies;
	using Zalrotor.Scope.Applications.PWR.interfaces;
	
	/// <summary> A class that manages the scope model and options availability on the instrument 
	/// This class manage all supported scope options on the TDS5000B scope instrument
	/// This class is central hub for all the Measurement Modules to pickup the applicable
	/// Model and the options permitted on the Model for performing the measurements. This 
	/// class decorate the Engineer part from the measurement part of the PWR2
	/// </summary>
	public class OldApplicationInputs : ApplicationInputsInterface
	{
		/// <summary> Indicates whether the instrument is a DPO TigerShark model; always false.
		/// 
		/// </summary>
		public bool IsDPOTigerShark
		{
			get
			{
				return false;
			}
			
		}
		/// <summary> Get the ApplicationInput object</summary>
		/// <returns> ApplicationInput object
		/// </returns>
		public static OldApplicationInputs ApplicationInputs
		{
			// Created on the first access and shared afterwards. The constructor is private, so
			// this property is the only way to get an instance.
			get
			{
				if (null == appInput)
				{
					appInput = new OldApplicationInputs();
				}
				return appInput;
			}
			
		}
		/// <summary> Get the Number of math channel supported by an instrument.</summary>
		/// <returns> returns the NOOFmathChannel </returns>
		virtual public int NOOFmathChannel
		{
			get
			{
				return NOOFmath;
			}
			
		}
		/// <summary> This method returns the NOOFRefChannel value
		/// 
		/// </summary>
		virtual public int NOOFRefChannel
		{
			get
			{
				return NOOFRef;
			}
			
		}
		/// <summary> Get the availability of the BHAnalysis Measurement .</summary>
		/// <returns> returns the bhanalysis enabled or not </returns>
		virtual public bool BHAnalysisMeasurementEnabled
		{
			get
			{
				return bhAnalysis;
			}
			
		}
		/// <summary> Get the availability  of the ItransientMeasurement Property.</summary>
		/// <returns> returns the transientcurrent enabled or not</returns>
		virtual public bool ItransientMeasurementEnabled
		{
			get
			{
				return Itransient;
			}
			
		}
		/// <summary> Get the availability of the MATHDifferntiationEnabled option on Instrument.</summary>
		/// <returns> returns the availability of  math deferentiate or not</returns>
		virtual public bool MATHDifferntiationEnabled
		{
			get
			{
				return MATHDifferntiation;
			}
			
		}
		/// <summary> Get the availability of the MATHIntegrationEnabled option on Instrument.</summary>
		/// <returns> returns the availability of math Integrate or not</returns>
		virtual public bool MATHIntegrationEnabled
		{
			get
			{
				return MATHIntegration;
			}
			
		}
		/// <summary> Get the availability of the MathOptionEnabled option on Instrument.</summary>
		/// <returns> returns the availability of MathOption row 1Aor 2A</returns>
		virtual public bool MathOptionEnabled
		{
			get
			{
				return MathOption;
			}
			
		}
		/// <summary> Get the availability of the TotalLossMeasurementEnabled on Instrument.</summary>
		/// <returns> returns the availability of TotalLoss</returns>
		virtual public bool TotalLossMeasurementEnabled
		{
			get
			{
				return TotalLoss;
			}
			
		}
		/// <summary> Indicates whether the instrument is a two channel model.</summary>
		/// <returns> returns true for a two channel instrument</returns>
		virtual public bool TwoChannel
		{
			get
			{
				return isTwoChannel;
			}
			
		}
		/// <summary> Get the availability of the VTransient  option on an instrument.</summary>
		/// <returns> returns the availability of VTransient</returns>
		virtual public bool VtransientMeasurementEnabled
		{
			get
			{
				return Vtransient;
			}
			
		}
		/// <summary> Indicates whether the scope model returned by query ID is for scope model
		/// of old 5000 series i.e 5054,5104 and 5204.
		/// 
		/// </summary>
		virtual public bool QuickSilver
		{
			get
			{
				return isQuicksilver;
			}
			
		}
		
		/// <summary> Specifies the availablity of the BHAnalysis measurement.</summary>
		private bool BHAnalysis
		{
			set
			{
				bhAnalysis = value;
			}
			
		}
		/// <summary> Parses the option reply of the instrument and sets the memory
		/// option, the math option and the maximum record length accordingly.
		/// 
		/// </summary>
		private string CommonOption
		{
			// The option reply comes in two shapes. If it contains ':', the memory option is read
			// up to a ':' and the rest of that entry is skipped up to ','. Otherwise the entries
			// are plain comma-separated values. In both shapes the first entry is taken as the
			// memory option and the second as the math option.
			set
			{
				int add = value.IndexOf(":");
				SupportClass.Tokenizer st = new SupportClass.Tokenizer(value, ",");
				string MEM = null;
				string FG = null;
				
				// CSA COMMON OPOTION READ.
				if (!(add < 0))
				{
					if (st.HasMoreTokens())
					{
						MEM = st.NextToken(":");
						string Resset = st.NextToken(",");
					}
					if (st.HasMoreTokens())
					{
						FG = st.NextToken(":");
					}
					// A 5000 B series instrument (isQuicksilver) is always given the 2A math
					// option, whatever the reply says. For other models the second entry must
					// contain "2A".
					if ((FG != null) || isQuicksilver)
					{
						if (isQuicksilver || FG.IndexOf("2A") != - 1)
						{
							MathOption = true;
							setMATHOptionType("2A");
						}
					}
				}
				// COMMON OPTION READ FROM SCOPE
				else
				{
					if (st.HasMoreTokens())
					{
						MEM = st.NextToken(",");
					}
					if (st.HasMoreTokens())
					{
						FG = st.NextToken(",");
					}
					if ((FG != null) || isQuicksilver)
					{
						if (isQuicksilver || FG.IndexOf("2A") != - 1)
						{
							MathOption = true;
							setMATHOptionType("2A");
						}
					}
				}
				
				// With no memory entry, or with an unrecognised one, the base length is 2M for a
				// 5000 B series instrument and 400K for any other. A first entry of "2A" means the
				// reply starts with the math option, so the record length is not changed in that
				// case.
				if (MEM == null)
				{
					if (!isQuicksilver)
					{
						setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_400K);
					}
					else
					{
						setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_2M);
					}
				}
				else if (MEM.Equals("1M"))
				{
					setSCOPEMemoryOptionType("1M");
					SCOPEMemeoryOption = true;
					setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_1M);
				}
				else if (MEM.Equals("2M"))
				{
					setSCOPEMemoryOptionType("2M");
					SCOPEMemeoryOption = true;
					setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_2M);
				}
				else if (MEM.Equals("3M"))
				{
					setSCOPEMemoryOptionType("3M");
					SCOPEMemeoryOption = true;
					setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_3M);
				}
				else if (MEM.Equals("4M"))
				{
					setSCOPEMemoryOptionType("4M");
					SCOPEMemeoryOption = true;
					setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_4M);
				}
				else if (MEM.Equals("5M"))
				{
					setSCOPEMemoryOptionType("5M");
					SCOPEMemeoryOption = true;
					setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_5M);
				}
				else if (MEM.Equals("2A"))
				{
					MathOption = true;
					setMATHOptionType("2A");
				}
				else
				{
					if (isQuicksilver)
						setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_2M);
					else
						setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_400K);
				}
			}
			
		}
		/// <summary> Sets up the instrument information for a 5000 series scope.
		/// ORDER OF EXECUTION<BR>
		/// setValidChannels<BR>
		/// isTwoChannel()<BR>
		/// setScopeRelatedInformation()<BR>
		/// setMeasurementRelatedInformation()<BR>
		/// 
		/// </summary>
		/// <param name="">model number of the scope
		/// </param>
		private string For5k
		{
			// Channel counting must run before the model-specific flags are set, because
			// setMeasurementRelatedInformation enables TotalLoss only when four channels were
			// found. A 5000 model whose channel digit is 2 is flagged as two-channel.
			set
			{
				setSCOPEModel(ApplicationInputsInterface_Fields.TDS_5000);
				setBWLLabel(ApplicationInputsInterface_Fields.BWL_LABEL_5K);
				setValidChannels();
				if (checkForCH(value, 2))
				{
					IsTwoChannel = true;
				}
				setScopeRelatedInformation();
				setMeasurementRelatedInformation();
			}
			
		}
		/// <summary> Sets whether the instrument is a two channel model.</summary>
		private bool IsTwoChannel
		{
			set
			{
				isTwoChannel = value;
			}
			
		}
		/// <summary> Get the applicablity of Python feature available on an instrument.</summary>
		/// <returns> returns the availability of python feature </returns>
		virtual public bool Python
		{
			get
			{
				return isPython;
			}
			
		}
		/// <summary> Gets the system memory information</summary>
		/// <returns> Always an empty string
		/// </returns>
		virtual public string SystemMemory
		{
			get
			{
				return "";
			}
			
		}
		/// <summary> Get the RecordLengthBasedOnRAM</summary>
		/// <returns> returns the RecordLengthBasedOnRAM </returns>
		virtual protected internal int ReclengthBasedOnRAM
		{
			// Maps megabytes of RAM to a record length. The bands are 1 to 128 for 1M, 129 to 256
			// for 2M and anything above 256 for 4M. Zero or a negative value gives 500K.
			get
			{
				int nRAM = AvailableRAM;
				if (nRAM > 0 && nRAM <= 128)
				{
					return ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_1M;
				}
				else if (nRAM > 128 && nRAM <= 256)
				{
					return ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_2M;
				}
				else if (nRAM > 256)
				{
					return ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_4M;
				}
				else
				{
					return ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_500K;
				}
			}
			
		}
		/// <summary> Gets the Available system RAM (in Mb)</summary>
		/// <returns> Returns the available RAM in megabyte
		/// </returns>
		virtual protected internal int AvailableRAM
		{
			get
			{
				int nRAM = ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_POWER_SUPPORT;
				// Falls back to MAX_RECORD_LENGTH_POWER_SUPPORT, which is a record-length constant
				// rather than a RAM size, whenever parsing fails.
				try
				{
					string memInfo = SystemMemory;
					string totalRAM = "";
					int iStartLoc = - 1;
					int iEndLoc = - 1;
					// Looks for the total physical memory figure between the label and "::". The
					// offset of 17 skips the 15-character label plus two separator characters.
					// SystemMemory always returns an empty string, so Parse receives "" and
					// throws. The exception is logged and MAX_RECORD_LENGTH_POWER_SUPPORT is
					// returned instead.
					iStartLoc = memInfo.IndexOf("Total Phys. Mem");
					if (!(iStartLoc < 0))
					{
						iEndLoc = memInfo.IndexOf("::");
						if (!(iEndLoc < 0))
						{
							totalRAM = memInfo.Substring(iStartLoc + 17, (iEndLoc) - (iStartLoc + 17));
						}
					}
					totalRAM = totalRAM.Trim();
					nRAM = System.Int32.Parse(totalRAM);
				}
				catch (System.Exception exp)
				{
					SupportClass.WriteStackTrace(exp, Console.Error);
				}
				return nRAM;
			}
			
		}
		/// <summary> Indicates whether the connected instrument is a 7000 B series model.
		/// 
		/// </summary>
		/// <precondition> gpip query"*IDN?" done prior</precondition>
		virtual public bool SCOPE7000BSeries
		{
			get
			{
				return is7000BSeries;
			}
			
		}
		/// <summary> Sets m 5 k bseries</summary>
		/// <param name="">scope model as string
		/// </param>
		private string ScopeModel5000BSeries
		{
			// Uses only the TDS prefix. A 5000 ID ending in B (offset 7) marks the instrument as
			// 5000 B series.
			set
			{
				if (checkForFamily(value, true, 5, "B"))
				{
					isQuicksilver = true;
				}
			}
			
		}
		/// <summary> Sets m 7 k bseries</summary>
		/// <param name="">scope model as string
		/// </param>
		private string ScopeModel7000BSeries
		{
			// Either a TDS or a CSA 7000 ID with B at offset 7 marks the 7000 B series.
			set
			{
				if (checkForFamily(value, true, 7, "B") || checkForFamily(value, false, 7, "B"))
				{
					is7000BSeries = true;
				}
			}
			
		}
		/// <summary> Get the Process grizzly .</summary>
		/// <returns> returns the grizzly  enabled or not </returns>
		virtual public bool Grizzly
		{
			get
			{
				return isGrizzly;
			}
			
		}
		
		// properties
		private string BWLLabel = ApplicationInputsInterface_Fields.BWL_LABEL_5K;
		private bool MATHIntegration = false;
		private bool MATHDifferntiation = false;
		private string SCOPEModel = ApplicationInputsInterface_Fields.TDS_5000;
		private string SCOPEMemoryOptionType = null;
		private bool SCOPEMemeoryOption = false;
		private bool MathOption = false;
		private string MATHOptionType = null;
		private int NOOFChannel = 2;
		private int NOOFRef = 2;
		private bool Vtransient = false;
		private bool Itransient = false;
		private bool TotalLoss = false;
		/// <summary>
		/// Stays at 400K until setRecordLengthBasedOnRAM runs at the end of queryScope.
		/// </summary>
		private int maxRecordLengthSupportedBasedOnRAM = ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_400K;
		private int NOOFmath = 2;
		private bool isTwoChannel = false;
		/// <summary>
		/// The scope-side limit. Every family setup and option parse writes to it through
		/// setMaxRecordlength, and the last writer wins.
		/// </summary>
		private int maxScopeRecordLengthForTwoChannel = ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_400K;
		
		//added on 3.7.5
		private bool bhAnalysis = false;
		private bool DynamicResistance = false;
		
		internal string scopeCorrectModel = null;
		internal string scopeFirmwareVersion = null;
		
		internal bool isPython = false;
		internal bool isVersionAbove221 = false;
		private bool is7000BSeries = false;
		internal bool isQuicksilver = false;
		private bool isGrizzly = false;

		private static OldApplicationInputs appInput = null;
		
		static OldApplicationInputs()
		{
			appInput = null;
			try
			{
			}
			catch (System.Exception exp)
			{
				SupportClass.WriteStackTrace(exp, Console.Error);
			}
		}

        private OldApplicationInputs()
        {
        }

        public virtual String getBWLLabel()
        {
            return BWLLabel;
        }

        /// <summary> Gets the Math Option type (1A/2A) on the Instrument</summary>
        /// <returns> Returns the OPTION value as a string </returns>
        ///
        public virtual String getMATHOptionType()
        {
            return MATHOptionType;
        }

        /// <summary>
        /// The result is the smallest of three limits: the RAM-based length, the scope limit and
        /// MAX_RECORD_LENGTH_POWER_SUPPORT. The branch only decides whether the scope limit or the
        /// power-support cap is the tighter one.
        /// </summary>
        public virtual int getMaxRecordlength()
        {
            if (maxScopeRecordLengthForTwoChannel >= ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_POWER_SUPPORT)
                return System.Math.Min(maxRecordLengthSupportedBasedOnRAM,
                                        ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_POWER_SUPPORT);
            else
                return System.Math.Min(maxRecordLengthSupportedBasedOnRAM,
                                        maxScopeRecordLengthForTwoChannel);
        }

        /// <summary> Specifies the number of channels available on instrument.</summary>
        /// <returns> returns number of channels avialble on instrument </returns>
        public virtual int getNOOFChannel()
        {
            return NOOFChannel;
        }

        public virtual String getScopeCorrectModel()
        {
            return scopeCorrectModel;
        }

        public virtual String getSCOPEMemoryOptionType()
        {
            return SCOPEMemoryOptionType;
        }

        /// <summary> Specifies the Model of the instrument .</summary>
        /// <returns> returns the scope model </returns>
        public virtual String getSCOPEModel()
        {
            return SCOPEModel;
        }

        /// <summary> Specifies the availablity of DynamicResistance.</summary>
        /// <returns> DynamicResistance </returns>
        public virtual bool isDynamicResistance()
        {
            return DynamicResistance;
        }

        public virtual bool isSCOPEMemeoryOption()
        {
            return SCOPEMemeoryOption;
        }

        /// <summary>
        /// Reads the instrument identity and options and fills in every derived field, so the calls
        /// must run in this order. isQuicksilver has to be set before the option reply is parsed,
        /// because CommonOption reads it. The option reply has to be parsed before the family
        /// setup, because setMeasurementRelatedInformation and setFor6kGrizzly read MathOption and
        /// SCOPEMemoryOptionType. Firmware version and 7000 B series detection must both come
        /// before setScopePython.
        /// </summary>
        public virtual void queryScope()
        {
            string inputLine = ScopeProxyRegistry.Registry.getGpibDevice().getReplyForQuery("id?");
            setScopeCorrectModel(inputLine);

            // to check for 5000 Series
            ScopeModel5000BSeries = inputLine;
            if (null != inputLine)
            {
                setFirmwareVersion(inputLine);
            }
            string opt = ScopeProxyRegistry.Registry.getGpibDevice().getReplyForQuery("*opt?");
            if (null != opt)
            {
                CommonOption = opt;
            }
            // Family dispatch. The first branch that matches wins. TDS IDs are tested for families
            // 5, 7 and 6, then CSA IDs for family 7. Any other ID keeps the field defaults, which
            // are TDS_5000, two channels, two refs and two maths.
            if ((System.Object)inputLine != null)
            {
                if (checkForFamily(inputLine, true, 5))
                {
                    For5k = getScopeCorrectModel();
                }
                else if (checkForFamily(inputLine, true, 7))
                {
                    // A TDS 7000 whose two-digit bandwidth code, divided by 10, exceeds 1 is set
                    // up as the BUFFY model. For example, code "15" gives 1.5 and takes the BUFFY
                    // path, while "10" gives 1.0 and takes the plain 7000 path.
                    if (checkForBW(inputLine, 1))
                        setFor7kBuffy();
                    else
                        setFor7k();
                }
                else if (checkForFamily(inputLine, true, 6))
                {
                    if (checkForFamily(inputLine, true, 6, "B"))
                    {
                        //Grizzly 6B model ie New Supports 2M/4M Memory options
                        isGrizzly = true;
                        setFor6kGrizzly();
                    }
                    else
                        setFor6k();
                }
                else if (checkForFamily(inputLine, false, 7))
                {
                    setForCSA7k();
                }
                else
                {
                }
            }
            // Runs after the family setup and before setScopePython, which reads SCOPE7000BSeries
            // to pick the base record length.
            ScopeModel7000BSeries = inputLine;
            // ie for checking if scope is 7000BSeries
            setScopePython();
            // Runs last, so the RAM cap is taken after every scope-side limit is known.
            // getMaxRecordlength combines the two.
            setRecordLengthBasedOnRAM();
        }

        private void  setBWLLabel(System.String newBWLLabel)
        {
            BWLLabel = newBWLLabel;
        }

        private void setDynamicResistance(bool newDynamicResistance)
        {
            DynamicResistance = newDynamicResistance;
        }

        private void  setFor7k()
        {
            setSCOPEModel(ApplicationInputsInterface_Fields.TDS_7000);
            setBWLLabel(ApplicationInputsInterface_Fields.BWL_LABEL_7K);
            setValidChannels();
            setScopeRelatedInformation();
            setMeasurementRelatedInformation();
        }

        private void setItransient(bool newItransient)
        {
            Itransient = newItransient;
        }

        private void setMATHDifferntiation(bool newMATHDifferntiation)
        {
            MATHDifferntiation = newMATHDifferntiation;
        }

        private void setMATHIntegration(bool newMATHIntegration)
        {
            MATHIntegration = newMATHIntegration;
        }

        private void setMathOption(bool newMathOption)
        {
            MathOption = newMathOption;
        }

        private void setMATHOptionType(System.String newMATHOptionType)
        {
            MATHOptionType = newMATHOptionType;
        }

        private void setMaxRecordlength(int newMaxRecordlength)
        {
            maxScopeRecordLengthForTwoChannel = newMaxRecordlength;
        }

        /// <summary>
        /// Every measurement option depends on MathOption, so this must run after the option reply
        /// and setScopeRelatedInformation have set it. Total loss also needs four channels.
        /// </summary>
        private void  setMeasurementRelatedInformation()
        {
            if (MathOptionEnabled)
            {
                BHAnalysis = true;
                setVtransient(true);
                setItransient(true);
                setDynamicResistance(true);
                if (getNOOFChannel() == 4)
                {
                    setTotalLoss(true);
                }
            }
        }

        private void setNOOFChannel(int newNOOFChannel)
        {
            NOOFChannel = newNOOFChannel;
        }

        private void setNOOFmath(int newNOOFmath)
        {
            NOOFmath = newNOOFmath;
        }

        private void setNOOFRef(int newNOOFRef)
        {
            NOOFRef = newNOOFRef;
        }

        /// <summary>
        /// Keeps the seven characters that start at "TDS" or "CSA", which drops any suffix letter.
        /// For example, "TDS5054B" becomes "TDS5054". The field is left unchanged when neither
        /// prefix is present.
        /// </summary>
        private void setScopeCorrectModel(System.String model)
        {
            // to get rid of a, B etc
            if ((System.Object)model != null)
            {
                int addstr = model.IndexOf("TDS");
                if (addstr == - 1)
                {
                    addstr = model.IndexOf("CSA");
                }
                if (!(addstr == - 1))
                {
                    addstr = addstr + 7;
                    scopeCorrectModel = model.Substring(addstr - 7, (addstr) - (addstr - 7));
                }
            }
        }

        private void setSCOPEMemeoryOption(bool newSCOPEMemeoryOption)
        {
            SCOPEMemeoryOption = newSCOPEMemeoryOption;
        }

        private void setSCOPEMemoryOptionType(System.String newSCOPEMemoryOption)
        {
            SCOPEMemoryOptionType = newSCOPEMemoryOption;
        }

        private void setSCOPEModel(System.String newSCOPEModel)
        {
            SCOPEModel = newSCOPEModel;
        }

        /// <summary>
        /// On the 5000 family, differentiation and integration follow the installed math option.
        /// The 7000, BUFFY, CSA 7000 and 6000 models get the math option and both math functions
        /// without any check.
        /// </summary>
        private void  setScopeRelatedInformation()
        {
            // shall have additional parameter for this
            if (getSCOPEModel().ToUpper().Equals((System.Object)ApplicationInputsInterface_Fields.TDS_5000.ToUpper()))
            {
                if (MathOptionEnabled)
                {
                    setMATHDifferntiation(true);
                    setMATHIntegration(true);
                }
            }
            if (getSCOPEModel().ToUpper().Equals((System.Object)ApplicationInputsInterface_Fields.TDS_7000.ToUpper()) || getSCOPEModel().ToUpper().Equals((System.Object)ApplicationInputsInterface_Fields.TDS_7000_BUFFY.ToUpper()) || getSCOPEModel().ToUpper().Equals((System.Object)ApplicationInputsInterface_Fields.CSA_7000.ToUpper()))
            {
                setMathOption(true);
                setMATHDifferntiation(true);
                setMATHIntegration(true);
            }
            if (getSCOPEModel().ToUpper().Equals((System.Object)ApplicationInputsInterface_Fields.TDS_6000.ToUpper()))
            {
                setMathOption(true);
                setMATHDifferntiation(true);
                setMATHIntegration(true);
            }
        }

        private void setTotalLoss(bool newTotalLoss)
        {
            TotalLoss = newTotalLoss;
        }

        /// <summary>
        /// Counts Ch1 to Ch4, Ref1 to Ref4 and Math1 to Math4 as reported by the vertical-system
        /// proxy, so each count lies between 0 and 4. The counts replace the two-channel defaults.
        /// </summary>
        private void  setValidChannels()
        {
            int iNOOFChannel = 0;
            int iNOOFRef = 0;
            int iNOOFMath = 0;
            System.String Channel = "Ch";
            System.String Math = "Math";
            System.String Ref = "Ref";
            VerticalSystemInterface ScopeVerticalProxy = ScopeProxyRegistry.Registry.VerticalSystemProxy;
            for (int nCount = 1; nCount <= 4; nCount++)
            {
                if (ScopeVerticalProxy.isSourceAvailable(Channel + nCount))
                {
                    iNOOFChannel++;
                }
            }
            setNOOFChannel(iNOOFChannel);
            for (int nCount = 1; nCount <= 4; nCount++)
            {
                if (ScopeVerticalProxy.isSourceAvailable(Ref + nCount))
                {
                    iNOOFRef++;
                }
            }
            setNOOFRef(iNOOFRef);
            for (int nCount = 1; nCount <= 4; nCount++)
            {
                if (ScopeVerticalProxy.isSourceAvailable(Math + nCount))
                {
                    iNOOFMath++;
                }
            }
            setNOOFmath(iNOOFMath);
        }

        private void setVtransient(bool newVtransient)
        {
            Vtransient = newVtransient;
        }

        public virtual void singleAcquisitionCheck()
        {
            // Returns early in stress mode. Otherwise it also ends without acting.
            if (PWR2App.Application.InStressMode)
            {
                return ;
            }
        }

        /// <summary>
        /// Overrides whatever length the option reply set with the fixed 6000 length.
        /// </summary>
        private void setFor6k()
        {
            setSCOPEModel(ApplicationInputsInterface_Fields.TDS_6000);
            setBWLLabel(ApplicationInputsInterface_Fields.BWL_LABEL_BUFFY);
            setValidChannels();
            setScopeRelatedInformation();
            setMeasurementRelatedInformation();
            //added to support 6K 1Meg
            setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_6K_1_CHANNEL);
        }

        private void setFor7kBuffy()
        {
            setSCOPEModel(ApplicationInputsInterface_Fields.TDS_7000_BUFFY);
            setBWLLabel(ApplicationInputsInterface_Fields.BWL_LABEL_BUFFY);
            setValidChannels();
            setScopeRelatedInformation();
            setMeasurementRelatedInformation();
        }

        private void setForCSA7k()
        {
            setSCOPEModel(ApplicationInputsInterface_Fields.CSA_7000);
            setBWLLabel(ApplicationInputsInterface_Fields.BWL_LABEL_BUFFY);
            setValidChannels();
            setScopeRelatedInformation();
            setMeasurementRelatedInformation();
        }

        /// <summary> Returns the firmware version</summary>
        /// <returns> firmware version as a string</returns>
        public virtual System.String getFirmwareVersion()
        {
            return scopeFirmwareVersion;
        }

        /// <summary> Sets the firmware version</summary>
        /// <param name="">id as a string
        /// </param>
        private void setFirmwareVersion(System.String id)
        {
            // Runs only when the ID contains ':'. The ID is read as comma-separated fields: the
            // model, then a second field, then a field ending in ':', then the version text after
            // the ':'. scopeFirmwareVersion is left unchanged when there is no ':', and becomes an
            // empty string when the version field is absent.
            System.String model = null;
            System.String CF = null;
            System.String FW = null;
            System.String FWPathchLevel = null;
            int ad = id.IndexOf(":");
            if (ad < 0)
            {
            }
            else
            {
                SupportClass.Tokenizer st = new SupportClass.Tokenizer(id, ",");
                if (st.HasMoreTokens())
                {
                    model = st.NextToken(",");
                }
                if (st.HasMoreTokens())
                {
                    CF = st.NextToken(",");
                }
                if (st.HasMoreTokens())
                {
                    FWPathchLevel = st.NextToken(":");
                }
                if (st.HasMoreTokens())
                {
                    FW = st.NextToken(":");
                }
                double fwVersion, fwVersionSecond;
                System.String versionnumString = "";
                //TAKING THE SECOND TOKEN
                if ((System.Object)FW != null)
                {
                    // Only the first character of the version is parsed as the major number, so a
                    // major version of 10 or more is read as 1. A major above 2 sets
                    // isVersionAbove221. A major of exactly 2 parses the text from index 2 on and
                    // requires a value above 2.1. For example, "2.3" gives 3 and sets the flag.
                    versionnumString = FW.Substring(0, (1) - (0));
                    //TAKING THAT INTEGER PART ONLY
                    fwVersion = System.Double.Parse(versionnumString, System.Globalization.CultureInfo.InvariantCulture);
                    fwVersionSecond = fwVersion;
                    if (fwVersionSecond > 2)
                    {
                        isVersionAbove221 = true;
                    }
                    else if (2 == fwVersionSecond)
                    {
                        versionnumString = FW.Substring(2);
                        fwVersion = System.Double.Parse(versionnumString, System.Globalization.CultureInfo.InvariantCulture);
                        fwVersionSecond = fwVersion;
                        if (fwVersionSecond > 2.1)
                        {
                            isVersionAbove221 = true;
                        } // second check
                    } //end of main Check
                } // end of if nul check
                else
                {
                    FW = "";
                }
                scopeFirmwareVersion = FW;
            }
        }

/// <summary> Checks the scope idn and returns number of bandwidth</summary>
/// <param name="">scope idn as a string
/// </param>
/// <param name="">double band width
/// </param>
private bool checkForBW(System.String idn, double bandWidth)
{
    // Takes the two characters at offsets 4 and 5 after "TDS" or "CSA" as a bandwidth code and
    // divides it by 10. For example, "TDS7154" gives "15", which is 1.5. Non-digit characters
    // there make Parse throw.
    if ((System.Object)idn != null)
    {
        int add = idn.IndexOf("TDS");
        if (add == - 1)
            add = idn.IndexOf("CSA");
        if (!(add == - 1))
        {
            add = add + 4;
            idn = idn.Substring(add, (add + 2) - (add));
            double bandWidth2 = System.Double.Parse(idn, System.Globalization.CultureInfo.InvariantCulture);
            bandWidth2 = bandWidth2 / 10;
            if (bandWidth2 > bandWidth)
                return true;
        }
    }
    return false;
}

/// <summary> Checks the scope idn and returns number of channels</summary>
/// <param name="">scope idn as a string
/// </param>
/// <param name="">different channelNo to check
/// </param>
private bool checkForCH(System.String idn, int channelNo)
{
    // Reads the single digit at offset 6 after the prefix as the channel count. For example,
    // "TDS5052" gives 2.
    if ((System.Object)idn != null)
    {
        int add = idn.IndexOf("TDS");
        if (add == - 1)
            add = idn.IndexOf("CSA");
        if (!(add == - 1))
        {
            add = add + 6;
            idn = idn.Substring(add, (add + 1) - (add));
            int channel = System.Int32.Parse(idn);
            if (channel == channelNo)
                return true;
        }
    }
    return false;
}

/// <summary> Checks the scope idn and for the family of the currently connected inst</summary>
/// <param name="">scope idn as a string
/// </param>
/// <param name="">different familyNo to check
/// </param>
private bool checkForFamily(System.String idn, int familyNo)
{
    // Reads the single digit at offset 3 after the prefix as the family. For example, "TDS7104"
    // gives 7.
    if ((System.Object)idn != null)
    {
        int add = idn.IndexOf("TDS");
        if (add == - 1)
            add = idn.IndexOf("CSA");
        if (!(add == - 1))
        {
            add = add + 3;
            idn = idn.Substring(add, (add + 1) - (add));
            int family = System.Int32.Parse(idn);
            if (family == familyNo)
                return true;
        }
    }
    return false;
}

private bool checkForFamily(System.String idn, bool isTDS)
{
    if ((System.Object)idn != null)
    {
        int add;
        if (isTDS)
            add = idn.IndexOf("TDS");
        else
            add = idn.IndexOf("CSA");
        if (!(add == - 1))
        {
            return true;
        }
    }
    return false;
}

/// <summary>
/// Same as the two-argument family check, except that only the requested prefix is searched. With
/// isTDS false, only "CSA" IDs can match.
/// </summary>
private bool checkForFamily(System.String idn, bool isTDS, int familyNo)
{
    if ((System.Object)idn != null)
    {
        int add;
        int add2;
        if (isTDS)
            add = idn.IndexOf("TDS");
        else
            add = idn.IndexOf("CSA");
        if (!(add == - 1))
        {
            add2 = add + 3;
            idn = idn.Substring(add2, (add2 + 1) - (add2));
            int family = System.Int32.Parse(idn);
            if (family == familyNo)
                return true;
        }
    }
    return false;
}

/// <summary>
/// Checks the prefix, the family digit three characters after the prefix and the letter seven
/// characters after it. For example, "TDS5054B" matches (true, 5, "B") because "5" sits at offset 3
/// and "B" at offset 7. The letter is compared case-insensitively. An ID whose family digit matches
/// must have at least eight characters from the prefix on, or Substring throws.
/// </summary>
private bool checkForFamily(System.String idn, bool isTDS, int familyNo, System.String modelAlph)
{
    if ((System.Object)idn != null)
    {
        int add;
        int add2;
        if (isTDS)
            add = idn.IndexOf("TDS");
        else
            add = idn.IndexOf("CSA");
        if (!(add == - 1))
        {
            add2 = add + 3;
            System.String familyStr = idn.Substring(add2, (add2 + 1) - (add2));
            int family = System.Int32.Parse(familyStr);
            if (family == familyNo)
            {
                add2 = add2 + 4;
                idn = idn.Substring(add2, (add2 + 1) - (add2));
                if (idn.ToUpper().Equals(modelAlph.ToUpper()))
                    return true;
            }
        }
    }
    return false;
}

/// <summary> Checks the scope idn and returns number of FV</summary>
/// <param name="">scope idn as a string
/// </param>
/// <param name="">different firmver version to check
/// </param>
private bool checkForFV(System.String idn, System.String firmVersion)
{
    if ((System.Object)idn != null)
    {
        System.String iNo;
        int add = idn.IndexOf("FV:");
        if (!(add == - 1))
        {
            iNo = idn.Substring(add + 3, (idn.Length) - (add + 3));
            if (iNo.ToUpper().Equals(firmVersion.ToUpper()))
                return true;
        }
    }
    return false;
}

/// <summary>
/// Checks the scope idn and returns model name sucg as PWR
/// </summary>
private bool checkForModel(System.String idn, System.String modelName)
{
    if ((System.Object)idn != null)
    {
        int add = idn.IndexOf(modelName);
        if (!(add == - 1))
            return true;
    }
    return false;
}

private bool isAlpahbet(System.String alph)
{
    if (alph.ToUpper().Equals("A".ToUpper()) || alph.ToUpper().Equals("B".ToUpper()) || alph.ToUpper().Equals("C".ToUpper()) || alph.ToUpper().Equals("D".ToUpper()))
    {
        return true;
    }
    return false;
}

/// <summary> Checks the scope idn and returns if an instrument  if greater than requested
/// firmware version</summary>
/// <param name="">scope idn as a string
/// </param>
/// <param name="">different firmver version to check
/// </param>
private bool checkForFV(System.String idn, System.String firmVersion, double x)
{
    if ((System.Object)idn != null)
    {
        System.String iNo;
        int add = idn.IndexOf("FV:");
        if (!(add == - 1))
        {
            iNo = idn.Substring(add + 3, (idn.Length) - (add + 3));
            add = add + 4;
            System.String iNo2 = idn.Substring(add, (add + 1) - (add));
            int y1 = System.Int32.Parse(iNo2);
            int x1 = System.Int32.Parse(firmVersion.Substring(1, 0));
            if (y1 > x1)
            {
                return true;
            }
            iNo2 = idn.Substring(add + 3, (idn.Length) - (add + 3));
            double y2 = System.Double.Parse(iNo2, System.Globalization.CultureInfo.InvariantCulture);
            double x2 = System.Double.Parse(firmVersion.Substring(3), System.Globalization.CultureInfo.InvariantCulture);
            if (y2 > x2)
            {
                return true;
            }
        } // end check for str -1
    } // end of null chheck
    return false;
}

private void setRecordLengthBasedOnRAM()
{
    maxRecordLengthSupportedBasedOnRAM = ReclengthBasedOnRAM;
}

/// <summary>
/// Firmware above 2.2.1 on a 7000, BUFFY or CSA 7000 model marks the Python feature. It also resets
/// the record length when no memory option was reported: 7000 B series models get the 7B base
/// length and the others get 1M. A 6000 model only gets the flag.
/// </summary>
private void setScopePython()
{
    if (isVersionAbove221 && (getSCOPEModel().Equals(ApplicationInputsInterface_Fields.TDS_7000) || getSCOPEModel().Equals(ApplicationInputsInterface_Fields.TDS_7000_BUFFY) || getSCOPEModel().Equals(ApplicationInputsInterface_Fields.CSA_7000)))
    {
        isPython = true;
        //check 7000BSeries
        if (!isSCOPEMemeoryOption())
        {
            if (SCOPE7000BSeries)
            {
                setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_7BBASE);
            }
            else
            {
                setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_1M);
            }
        }
    }
    else if (isVersionAbove221 && getSCOPEModel().Equals(ApplicationInputsInterface_Fields.TDS_6000))
    {
        isPython = true;
    }
}

/// <summary>
/// Relies on SCOPEMemoryOptionType having been set by the option reply earlier. The 2M, 3M and 4M
/// memory options map to the Grizzly lengths. With no option, the Grizzly default length is used. A
/// 1M or 5M option keeps the length chosen while parsing the option reply.
/// </summary>
private void setFor6kGrizzly()
{
    setSCOPEModel(ApplicationInputsInterface_Fields.TDS_6000);
    setBWLLabel(ApplicationInputsInterface_Fields.BWL_LABEL_BUFFY);
    setValidChannels();
    setScopeRelatedInformation();
    setMeasurementRelatedInformation();
    //added to support 6K 1Meg
    if (null != SCOPEMemoryOptionType)
    {
        if (SCOPEMemoryOptionType.Equals("2M"))
        {
            setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_6K_GRIZZLY_2M);
        }
        else if (SCOPEMemoryOptionType.Equals("3M"))
        {
            setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_6K_GRIZZLY_3M);
        }
        else if (SCOPEMemoryOptionType.Equals("4M"))
        {
            setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_6K_GRIZZLY_4M);
        }
    }
    else
    {
        setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_6K_GRIZZLY);
    }
}
}
}
namespace beltara.apps.dso.proxies
{
	using System;
	/// <summary> Exception thrown when setting a source to channel.  This exception
	/// happens when you attempt to set a source (i.e. Ch1) to be the channel
	/// oject for the App.
	/// </summary>
	[Serializable]
	public class SourceInvalidException:System.Exception
	{
		/// <summary> Creates a new SourceInvalidException.  </summary>
		public SourceInvalidException()
		{
			return ;
		}
		
		/// <summary> Creates a new SourceInvalidException.  </summary>
		/// <param name="s">Exception message.
		/// </param>
		public SourceInvalidException(System.String s):base(s)
		{
			return ;
		}
	}
}
namespace beltara.apps.dso.algo.wam.util
{
	
	/// <summary> WAMError - WAM Error Class.</summary>
	[System.Serializable]
	public sealed class WAMError:System.ApplicationException
	{
		override public System.String Message
		{
			get
			{
				// The message is prefixed with the source. For example, a base message of "x" is
				// returned as "WAM|x".
				System.Text.StringBuilder buffer = (new System.Text.StringBuilder()).Append(getSource()).Append("|").Append(base.Message);
				return buffer.ToString();
			}
			
		}
		/// <summary> Create a generic WAMError.</summary>
		public WAMError()
		{
		}
		
		/// <summary> Create an WAM Error for this exceptionID.
		/// 
		/// </summary>
		/// <param name="exceptionID">Error ID in Bundle.
		/// </param>
		public WAMError(System.String exceptionID):base(WAMExceptionLookupTable.getExceptionString(exceptionID))
		{
		}
		
		/// <summary> return name of exception source
		/// 
		/// </summary>
		/// <returns> String representing exception source
		/// </returns>
		public System.String getSource()
		{
			return "WAM";
		}
		
		/// <summary> Get the string representation for this exception
		/// 
		/// </summary>
		/// <returns> String representing exception source and exception message
		/// </returns>
		public  override System.String ToString()
		{
			// Same "WAM|" prefix as Message, applied to the full base text including the stack
			// trace.
			System.Text.StringBuilder buffer = (new System.Text.StringBuilder()).Append(getSource()).Append("|").Append(base.ToString());
			return buffer.ToString();
		}
	}
}
