/*
 * Builds and holds one shared profile of the connected oscilloscope for the power application:
 * model family, channel counts, firmware level, option-based record limits, and which measurements
 * and math operations are on. The constructor seeds defaults and reads a bandwidth feature.
 * queryScope then sends the identification and options queries and runs a fixed chain: parse the
 * id text into series digit, bandwidth and suffix, extract the firmware version, pick the model
 * and its derived series flags, decode the options reply into math and memory limits, probe
 * channels, then enable measurements. Each step reads fields written by earlier ones, so
 * reordering the chain changes the results, and the public getters only return stored fields.
 */
using System;
using System.Collections;
using beltara.apps.dso.proxies;
using Zalrotor.Scope.Applications.PWR.interfaces;

namespace Zalrotor.Scope.Applications.PWR.data
{
	public class ApplicationInputs : ApplicationInputsInterface
	{
		/// <summary>
		/// Codes stored in scopeModel by ascertainScopeInformation: TDS or CSA when that text is
		/// found in the uppercased id reply after its first character, SCOPE_NONE otherwise and
		/// before any query.
		/// </summary>
		public const sbyte SCOPE_TDS = 1;
		public const sbyte SCOPE_CSA = 2;
		public const sbyte SCOPE_NONE = - 1;
		
		public const System.String SCOPE_TDS_STRING = "TDS";
		public const System.String SCOPE_CSA_STRING = "CSA";
		
		/// <summary>
		/// Suffix letters compared with the character four places after the series digit; a C
		/// suffix is stored as SCOPE_B_SERIES, so later checks treat B and C models alike.
		/// </summary>
		public const System.String SCOPE_B_SERIES = "B";
		public const System.String SCOPE_NON_B_SERIES = "";
		public const System.String SCOPE_BE_SERIES = "BE";
		public const System.String SCOPE_C_SERIES = "C";
		
		public virtual int NOOFmathChannel
		{
			get
			{
				return numberOfMaths;
			}
			
		}
		public virtual int NOOFRefChannel
		{
			get
			{
				return numberOfRefs;
			}
			
		}
		public virtual bool BHAnalysisMeasurementEnabled
		{
			get
			{
				return bhAnalysis;
			}
			
		}
		public virtual bool ItransientMeasurementEnabled
		{
			get
			{
				return iTransient;
			}
			
		}
		public virtual bool MATHDifferntiationEnabled
		{
			get
			{
				return mathDifferntiation;
			}
			
		}
		public virtual bool MATHIntegrationEnabled
		{
			get
			{
				return mathIntegration;
			}
			
		}
		public virtual bool MathOptionEnabled
		{
			get
			{
				return mathOption;
			}
			
		}
		public virtual bool TotalLossMeasurementEnabled
		{
			get
			{
				return totalLoss;
			}
			
		}
		/// <summary>
		/// True only when setValidChannels found exactly two of Ch1..Ch4 available.
		/// </summary>
		public virtual bool TwoChannel
		{
			get
			{
				return isTwoChannel_Renamed_Field;
			}
			
		}
		public virtual bool VtransientMeasurementEnabled
		{
			get
			{
				return vTransient;
			}
			
		}
		/// <summary>
		/// Set by setScopeModel5000BSeries for series digit 5 with a B or C suffix.
		/// </summary>
		public virtual bool QuickSilver
		{
			get
			{
				return isQuicksilver;
			}
			
		}
		private bool BHAnalysis
		{
			set
			{
                bhAnalysis = value;
			}
			
		}
		/// <summary>
		/// Decodes the *opt? reply into the math option flag and the record limit held in
		/// maxScopeRecordLengthForTwoChannel; it reads isQuicksilver, isPython_Renamed_Field,
		/// is7000BSeries and the series fields, so it must run after
		/// setScopeModelSpecificParameters.
		/// </summary>
		private System.String CommonOptions
		{
			set
			{
				// A null reply is handled as a reply with no tokens: mathOptionTypeStr stays null,
				// so outside series 6 the limit falls to 400K.
				if (value == null)
				{
					value = "";
				}
				SupportClass.Tokenizer st = new SupportClass.Tokenizer(value, ",");
				System.String mathOptionTypeStr = null;
				System.String memcallOption = null;
				
				// The reply is split on ':' when it holds one, otherwise on ','; for example
				// "3M:2A" and "3M,2A" both give 3M as the first token and 2A as the second.
				System.String deliminator = ":";

                int index = value.IndexOf(deliminator);

                if (index < 0)
                {
                    deliminator = ",";
                }
                if (st.HasMoreTokens())
					mathOptionTypeStr = st.NextToken(deliminator);
				if (st.HasMoreTokens())
					memcallOption = st.NextToken(deliminator);
				
				// The math option is on for every scope except a series-5 model without a B or C
				// suffix, and that one gets it only when the second token contains 2A.
				bool tempMathOption = false;
				if (isQuicksilver || scopeSeriesNumber != 5)
				{
					tempMathOption = true;
				}
				
				if (null != memcallOption)
				{
					if (memcallOption.IndexOf("2A") != - 1)
					{
						tempMathOption = true;
					}
				}
				
				MathOption = tempMathOption;
				if (tempMathOption)
				{
					setmathOptionType("2A");
				}
				
				// Provisional limits: both branches below may overwrite them, and the non-6 branch
				// re-applies them afterwards as floors.
				if (isPython_Renamed_Field)
				{
					if (SCOPE7000BSeries)
						setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_7BBASE);
					else
						setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_1M);
				}
				
				if (isQuicksilver)
				{
					setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_2M);
				}
				
				// Any series digit other than 6, including the default 5 and the -1 from an
				// unparsable digit, takes the option-token path.
				if (scopeSeriesNumber != 6)
				{
					
					if (mathOptionTypeStr == null)
					{
						setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_400K);
					}
					else if (mathOptionTypeStr.Equals("1M") || mathOptionTypeStr.Equals("2M") || mathOptionTypeStr.Equals("3M") || mathOptionTypeStr.Equals("4M") || mathOptionTypeStr.Equals("5M"))
					{
						// A memory option code from 1M to 5M is recorded with its flag, and the
						// limit comes from memoryOptionsTable; for example 3M gives
						// MAX_RECORD_LENGTH_3M.
						setSCOPEMemoryOptionType(mathOptionTypeStr);
						setSCOPEMemeoryOption(true);
						setMaxRecordlength((System.Int32) memoryOptionsTable[mathOptionTypeStr]);
					}
					else if (mathOptionTypeStr.Equals("2A"))
					{
						MathOption = true;
						setmathOptionType("2A");
						setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_400K);
					}
					else
					{
						setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_400K);
					}
					// Floors applied after the option decode: a Quicksilver scope never ends below
					// the 2M limit, and a python scope never below the 7BBASE limit (7000 B) or
					// the 1M limit, while a larger option limit is kept.
					if (isQuicksilver && maxScopeRecordLengthForTwoChannel < ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_2M)
					{
						setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_2M);
					}
					
					if (isPython_Renamed_Field)
					{
						if (SCOPE7000BSeries)
						{
							if (maxScopeRecordLengthForTwoChannel < ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_7BBASE)
							{
								setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_7BBASE);
							}
						}
						else
						{
							if (maxScopeRecordLengthForTwoChannel < ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_1M)
							{
								setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_1M);
							}
						}
					}
				}
				else
				{
					// Series 6 with a B or C suffix takes its limit from setGrizzlyMemoryOptions
					// using the raw first token; any other suffix gets the single-channel 6K
					// limit.
					if (scopeSeriesAlphabet.Equals(SCOPE_B_SERIES))
					{
						setSCOPEMemoryOptionType(mathOptionTypeStr);
						setGrizzlyMemoryOptions();
					}
					else
					{
						setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_6K_1_CHANNEL);
					}
				}
			}
			
		}
		private bool IsTwoChannel
		{
			set
			{
				isTwoChannel_Renamed_Field = value;
			}
			
		}
		private bool Itransient
		{
			set
			{
				iTransient = value;
			}
			
		}
		private bool MATHDifferntiation
		{
			set
			{
				mathDifferntiation = value;
			}
			
		}
		private bool MATHIntegration
		{
			set
			{
				mathIntegration = value;
			}
			
		}
		private bool MathOption
		{
			set
			{
				mathOption = value;
			}
			
		}
		private int NumberOfChannels
		{
			set
			{
				numberOfChannels = value;
			}
			
		}
		private int NumberOfMaths
		{
			set
			{
				numberOfMaths = value;
			}
			
		}
		private int NumberOfRefs
		{
			set
			{
				numberOfRefs = value;
			}
			
		}
		private bool TotalLoss
		{
			set
			{
				totalLoss = value;
			}
			
		}
		private bool Vtransient
		{
			set
			{
				vTransient = value;
			}
			
		}
		public virtual bool Python
		{
			get
			{
				return isPython_Renamed_Field;
			}
			
		}
		public virtual System.String SystemMemory
		{
			get
			{
				return "";
			}
			
		}
		/// <summary>
		/// Maps AvailableRAM to a record limit: 1..128 gives 1M, 129..256 gives 2M, above 256 gives
		/// 4M, and zero or negative gives 500K; for example 200 lands in the 2M band.
		/// </summary>
		protected internal virtual int ReclengthBasedOnRAM
		{
			get
			{
				int memorySize = AvailableRAM;
				if (memorySize > 0 && memorySize <= 128)
				{
					return ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_1M;
                }
				else if (memorySize > 128 && memorySize <= 256)
				{
					return ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_2M;
				}
				else if (memorySize > 256)
				{
					return ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_4M;
				}
				else
				{
					return ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_500K;
				}
			}
			
		}
		/// <summary>
		/// Reads the number between the "Total Phys. Mem" marker and "::" in SystemMemory; the +17
		/// offset skips the 15-character marker plus the two characters after it.
		/// </summary>
		protected internal virtual int AvailableRAM
		{
			get
			{
				// Fallback returned whenever the memory text can't be parsed.
				int ramsize = ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_POWER_SUPPORT;
				try
				{
					System.String memory = SystemMemory;
					System.String ramStr = "";
					int index = - 1;
					int silcolonIndex = - 1;
					index = memory.IndexOf("Total Phys. Mem");
					if (index >= 0)
					{
						silcolonIndex = memory.IndexOf("::");
						if (silcolonIndex >= 0)
						{
							ramStr = memory.Substring(index + 17, (silcolonIndex) - (index + 17));
						}
					}
					// If the marker or "::" is missing, nothing is extracted and Int32.Parse
					// throws; a "::" before the marker makes Substring throw. Either way the trace
					// goes to standard error and the fallback is returned.
					ramStr = ramStr.Trim();
					ramsize = System.Int32.Parse(ramStr);
				}
				catch (System.Exception e)
				{
					SupportClass.WriteStackTrace(e, Console.Error);
				}
				return ramsize;
			}
			
		}
		public virtual bool SCOPE7000BSeries
		{
			get
			{
				return is7000BSeries;
			}
			
		}
		public virtual bool Grizzly
		{
			get
			{
				return isGrizzly_Renamed_Field;
			}
			
		}
		public virtual sbyte ScopeModel
		{
			get
			{
				return scopeModel;
			}
			
		}
		private bool mathIntegration = false;
		private bool mathDifferntiation = false;
		private System.String oscilloscopeModel = ApplicationInputsInterface_Fields.TDS_5000;
		private System.String scopeMemoryOptionType = null;
		private bool scopeMemoryOption = false;
		private bool mathOption = false;
		private System.String mathOptionType = "";
		/// <summary>
		/// initBlock overrides some of these initial values (channels and maths to 4, both model
		/// strings to TDS_5000); the rest stand until queryScope replaces them.
		/// </summary>
		private int numberOfChannels = 2;
		private int numberOfRefs = 2;
		private int numberOfMaths = 2;
		private bool isTwoChannel_Renamed_Field = false;
		private System.String bbwLabel = ApplicationInputsInterface_Fields.BWL_LABEL_5K;
		private bool vTransient = false;
		private bool iTransient = false;
		private bool totalLoss = false;
		private bool bhAnalysis = false;
		private bool dynamicResistance = false;
		/// <summary>
		/// maxScopeRecordLengthForTwoChannel receives every setMaxRecordlength call, and
		/// maxRecordLengthSupportedBasedOnRAM receives the RAM-based limit from
		/// setRecordLengthBasedOnRAM.
		/// </summary>
		private int maxRecordLengthSupportedBasedOnRAM = ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_400K;
		private int maxScopeRecordLengthForTwoChannel = ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_400K;
		
		internal System.String scopeCorrectModel = System.String.Copy("TDS5034");
		internal System.String scopeFirmwareVersion = null;
		internal bool isPython_Renamed_Field = false;
		internal bool isVersionAbove221 = false;
		/// <summary>
		/// Returned by getMaxRecordlength; initBlock sets it to 20000000, and the option decoding
		/// writes maxScopeRecordLengthForTwoChannel rather than this field.
		/// </summary>
		internal int m_intMaxrecord_vajra = 20000000;
		private bool is7000BSeries = false;
		internal bool isQuicksilver = false;
		private bool isGrizzly_Renamed_Field = false;
		private sbyte scopeModel = SCOPE_NONE;
		/// <summary>
		/// Series digit from the id reply: 5, 6 and 7 drive model selection, and -1 marks a
		/// non-numeric digit; it stays 5 until an id with TDS or CSA is parsed.
		/// </summary>
		private int scopeSeriesNumber = 5;
		private System.String scopeSeriesAlphabet = "";
		/// <summary>
		/// The two digits after the series digit divided by 10, so 7104 gives 1.0; it keeps 0.3
		/// when the id is too short or holds no TDS or CSA.
		/// </summary>
		private double scopeBandwidth = 0.3;
		/// <summary>
		/// Single shared instance handed out by getApplicationInputs.
		/// </summary>
		private static ApplicationInputs appInput = null;
        private Hashtable memoryOptionsTable;

        /// <summary>
        /// Builds the memory option table, then applies initBlock defaults over the field
        /// initializers.
        /// </summary>
        private ApplicationInputs()
        {
            initializeMemoryOptions();
            initBlock();
        }

        /// <summary>
        /// Maps the five memory option codes to limits; CommonOptions casts the looked-up value to
        /// Int32 and only reaches the lookup after matching one of these codes.
        /// </summary>
        private void initializeMemoryOptions()
        {
            memoryOptionsTable = Hashtable.Synchronized(new Hashtable());
            memoryOptionsTable["1M"] = ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_1M;
            memoryOptionsTable["2M"] = ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_2M;
            memoryOptionsTable["3M"] = ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_3M;
            memoryOptionsTable["4M"] = ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_4M;
            memoryOptionsTable["5M"] = ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_5M;

        }
		
		/// <summary>
		/// Set by initBlock from the bandwidth feature and never changed afterwards.
		/// </summary>
		private bool m_bTigerShark = false;
        public bool IsDPOTigerShark
        {
            get
            {
                return m_bTigerShark;
            }
        }
		/// <summary>
		/// Reads the BANDWIDTH value of the "Performance DPO Firmware" feature; a value from 40 to
		/// 200 inclusive sets the TigerShark flag.
		/// </summary>
		private void  initBlock()
		{
			m_intMaxrecord_vajra = 20000000;
			numberOfChannels = 4;
			numberOfMaths = 4;
			scopeCorrectModel = System.String.Copy(ApplicationInputsInterface_Fields.TDS_5000);
			oscilloscopeModel = System.String.Copy(ApplicationInputsInterface_Fields.TDS_5000);

            string bandwidth = BeltaraISWDMgr.getFeature("Performance DPO Firmware", "BANDWIDTH");
            // int.Parse throws on a null or non-numeric feature value, and the exception leaves
            // the constructor, so getApplicationInputs throws too.
            int bwIntg = int.Parse(bandwidth);

            if (bwIntg >= 40 && bwIntg <= 200)
            {
                m_bTigerShark = true;
            }
        }
		
		/// <summary>
		/// Creates the shared instance on the first call; scope-dependent fields keep constructor
		/// defaults until queryScope runs on it.
		/// </summary>
		public static ApplicationInputs getApplicationInputs()
		{
			if (null == appInput)
			{
				appInput = new ApplicationInputs();
			}

			return appInput;
		}
		
		public virtual System.String getBWLLabel()
		{
			return bbwLabel;
		}
		public virtual System.String getmathOptionType()
		{
			return mathOptionType;
		}
		public virtual int getMaxRecordlength()
		{
			return m_intMaxrecord_vajra;
		}
		public virtual int getNOOFChannel()
		{
			return numberOfChannels;
		}
		
		public virtual System.String getScopeCorrectModel()
		{
			return scopeCorrectModel;
		}

        public virtual System.String getSCOPEMemoryOptionType()
        {
            return scopeMemoryOptionType;
        }

		public virtual System.String getSCOPEModel()
		{
			return oscilloscopeModel;
		}
		public virtual bool isDynamicResistance()
		{
			return dynamicResistance;
		}
		public virtual bool isSCOPEMemeoryOption()
		{
			return scopeMemoryOption;
		}



		/// <summary>
		/// Sends id? and then *opt? to the registry's GPIB device and applies both replies; call it
		/// before reading any scope-dependent getter.
		/// </summary>
		public virtual void  queryScope()
		{
			System.String id = null;
            System.String opt = null;

			
			id = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.getGpibDevice().getReplyForQuery("id?");
			opt = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.getGpibDevice().getReplyForQuery("*opt?");
			initializeApplicationBasedOnScopeParams(id, opt);
		}
		
		
		private void  initializeApplicationBasedOnScopeParams(System.String id, System.String opt)
		{
			// The firmware version must be set before model selection, because setScopePython
			// reads isVersionAbove221.
			ascertainScopeInformation(id);
			setFirmwareVersion(id);
						
			setScopeModelSpecificParameters();
			// Option decoding runs after model selection, which sets the Quicksilver, 7000 B and
			// python flags that it reads.
			CommonOptions = opt;
			
			// Channels are counted before enableDisableMeasurements, whose total-loss check needs
			// a count of 4.
			setValidChannels();
			enableDisableMeasurements();
			enableDisableMathOperations();
			setRecordLengthBasedOnRAM();
		}
		
		/// <summary>
		/// Chooses model and bandwidth-limit label from the series digit. 5 gives TDS_5000. 7 gives
		/// TDS_7000_BUFFY when bandwidth exceeds 1.0 (7154 gives 1.5), otherwise TDS_7000 (7104
		/// gives 1.0). 6 gives TDS_6000 and marks a B or C suffix as Grizzly. Any other digit keeps
		/// the model set by initBlock.
		/// </summary>
		private void  setScopeModelSpecificParameters()
		{
			
			if (scopeSeriesNumber == 5)
			{
				setSCOPEModel(ApplicationInputsInterface_Fields.TDS_5000);
				setBWLLabel(ApplicationInputsInterface_Fields.BWL_LABEL_5K);
			}
			else if (scopeSeriesNumber == 7)
			{
				if (scopeBandwidth > 1.0)
				{
					setSCOPEModel(ApplicationInputsInterface_Fields.TDS_7000_BUFFY);
					setBWLLabel(ApplicationInputsInterface_Fields.BWL_LABEL_BUFFY);
				}
				else
				{
					setSCOPEModel(ApplicationInputsInterface_Fields.TDS_7000);
					setBWLLabel(ApplicationInputsInterface_Fields.BWL_LABEL_7K);
				}
			}
			else if (scopeSeriesNumber == 6)
			{
				if (scopeSeriesAlphabet.Equals(SCOPE_B_SERIES))
				{
					isGrizzly_Renamed_Field = true;
					setSCOPEModel(ApplicationInputsInterface_Fields.TDS_6000);
					setBWLLabel(ApplicationInputsInterface_Fields.BWL_LABEL_BUFFY);
				}
				else
				{
					setSCOPEModel(ApplicationInputsInterface_Fields.TDS_6000);
					setBWLLabel(ApplicationInputsInterface_Fields.BWL_LABEL_BUFFY);
				}
			}
			else if (scopeSeriesNumber == 7)
			{
				setSCOPEModel(ApplicationInputsInterface_Fields.CSA_7000);
				setBWLLabel(ApplicationInputsInterface_Fields.BWL_LABEL_BUFFY);
			}
			else
			{
			}
			// The derived series flags are set last because setScopePython compares the model
			// chosen above.
			setScopeModel5000BSeries();
			setScopeModel7000BSeries();
			setScopePython();
		}
		
		private void  setBWLLabel(System.String newBWLLabel)
		{
			bbwLabel = newBWLLabel;
		}
		/// <summary>
		/// Only turns differentiation and integration on; nothing here clears them.
		/// </summary>
		private void  enableDisableMathOperations()
		{
            if (MathOptionEnabled)
            {
                MATHDifferntiation = true;
                MATHIntegration = true;
            }

        }

		private void  setDynamicResistance(bool newDynamicResistance)
		{
			dynamicResistance = newDynamicResistance;
		}
		
		private void  setmathOptionType(System.String newmathOptionType)
		{
			mathOptionType = newmathOptionType;
		}
		
		/// <summary>
		/// Every record-limit decision in this class writes here, so the last call in a decode
		/// wins.
		/// </summary>
		private void  setMaxRecordlength(int newMaxRecordlength)
		{
			maxScopeRecordLengthForTwoChannel = newMaxRecordlength;
		}
		
		/// <summary>
		/// With the math option on, enables BH analysis, both transients and dynamic resistance;
		/// total loss also needs exactly four channels.
		/// </summary>
		private void  enableDisableMeasurements()
		{
            if (MathOptionEnabled)
            {
                BHAnalysis = true;
                Vtransient = true;
                Itransient = true;
                setDynamicResistance(true);
                if (getNOOFChannel() == 4)
                {
                    TotalLoss = true;
                }
            }						
		}
		
		private void  setSCOPEMemeoryOption(bool newSCOPEMemeoryOption)
		{
			scopeMemoryOption = newSCOPEMemeoryOption;
		}
		
		private void  setSCOPEMemoryOptionType(System.String newSCOPEMemoryOption)
		{
			scopeMemoryOptionType = newSCOPEMemoryOption;
		}
		
		private void  setSCOPEModel(System.String newSCOPEModel)
		{
			oscilloscopeModel = newSCOPEModel;
		}
		
		private void  setScopeRelatedInformation()
		{
			if (getSCOPEModel().ToUpper().Equals(ApplicationInputsInterface_Fields.TDS_5000.ToUpper()))
			{
				if (MathOptionEnabled)
				{
					MATHDifferntiation = true;
					MATHIntegration = true;
				}
			}
			if (getSCOPEModel().ToUpper().Equals(ApplicationInputsInterface_Fields.TDS_7000.ToUpper()) || getSCOPEModel().ToUpper().Equals(ApplicationInputsInterface_Fields.TDS_7000_BUFFY.ToUpper()) || getSCOPEModel().ToUpper().Equals(ApplicationInputsInterface_Fields.CSA_7000.ToUpper()))
			{
				MathOption = true;
				MATHDifferntiation = true;
				MATHIntegration = true;
			}
			if (getSCOPEModel().ToUpper().Equals(ApplicationInputsInterface_Fields.TDS_6000.ToUpper()))
			{
				MathOption = true;
				MATHDifferntiation = true;
				MATHIntegration = true;
			}
		}

       
        /// <summary>
        /// Probes Ch1..Ch4, Ref1..Ref4 and Math1..Math4 through the vertical-system proxy and
        /// stores each count (0..4); the available sources need not be consecutive.
        /// </summary>
        private void setValidChannels()
        {

            int channelCount = 0;
            int referenceChannelCount = 0;
            int mathChannelCount = 0;
            System.String channel = "Ch";
            System.String mathChannel = "Math";
            System.String referenceChannel = "Ref";
            
            VerticalSystemInterface vsiProxy = ScopeProxyRegistry.Registry.VerticalSystemProxy;

            for (int count = 1; count <= 4; count++)
            {
                if (vsiProxy.isSourceAvailable(System.String.Concat(channel, count)))
                {
                    channelCount++;
                }
            }

            NumberOfChannels = channelCount;
            if (channelCount == 2)
            {
                IsTwoChannel = true;
            }
            else
            {
                IsTwoChannel = false;
            }

            for (int count = 1; count <= 4; count++)
            {
                if (vsiProxy.isSourceAvailable(System.String.Concat(referenceChannel, count)))
                {
                    referenceChannelCount++;
                }
            }
            NumberOfRefs = referenceChannelCount;

            for (int count = 1; count <= 4; count++)
			{
                if (vsiProxy.isSourceAvailable(System.String.Concat(mathChannel, count)))
                {
                    mathChannelCount++;
                }
			}
            NumberOfMaths = mathChannelCount;
            
        }


		public virtual void  singleAcquisitionCheck()
		{
		}
		
		public virtual System.String getFirmwareVersion()
		{
			return scopeFirmwareVersion;
		}
		
		/// <summary>
		/// Stores the version text from the id reply, or an empty version when id is null or has no
		/// ':'. The first two tokens are read up to commas, then the tokenizer switches to colons,
		/// and the fourth token is the version.
		/// </summary>
		private void  setFirmwareVersion(System.String id)
		{
			if (id == null)
			{
				scopeFirmwareVersion = "";
			}
			else
			{
				System.String str = null;
				System.String manufactureName = null;
				System.String modelName = null;
				System.String versionNumber = null;
				// Without a colon there is no version field, so isVersionAbove221 is left as it
				// was.
				int index = id.IndexOf(":");
				if (index < 0)
				{
					scopeFirmwareVersion = "";
				}
				else
				{
					SupportClass.Tokenizer st = new SupportClass.Tokenizer(id, ",");
					if (st.HasMoreTokens())
						str = st.NextToken(",");
					if (st.HasMoreTokens())
						manufactureName = st.NextToken(",");
					if (st.HasMoreTokens())
						modelName = st.NextToken(":");
					if (st.HasMoreTokens())
						versionNumber = st.NextToken(":");
					System.String firstValue = "";
					double first;
					double ver = 0.0;
					if (null != versionNumber)
					{
						if (versionNumber.Length >= 1)
						{
							// Major version is the first character. Only a major of exactly 2 falls
							// through to the text after index 2, so "2.2.2" compares 2.2 > 2.1 and
							// sets the flag, while a major below 2 never sets it. A non-numeric
							// character makes Double.Parse throw out of queryScope.
							firstValue = versionNumber.Substring(0, 1);
							first = (double) System.Double.Parse(firstValue, System.Globalization.CultureInfo.InvariantCulture);
							ver = first;
							if (ver > 2)
							{
								isVersionAbove221 = true;
							}
							else if (ver == 2)
							{
							    if (versionNumber.Length >= 3)
							    {
                                    firstValue = versionNumber.Substring(2);
                                    first = (double) System.Double.Parse(firstValue, System.Globalization.CultureInfo.InvariantCulture);
                                    ver = first;
                                    if (ver > 2.1)
                                    {
                                        isVersionAbove221 = true;
                                    }
							    }
                            }
                            
						}
					}
					else
					{
						versionNumber = "";
					}
					scopeFirmwareVersion = versionNumber;
				}
			}
		}
		
		
		/// <summary>
		/// Reads model code, seven-character model name, series digit, bandwidth and suffix at
		/// fixed offsets after TDS or CSA in the uppercased id. For "XX,TDS7104B" the match is at
		/// 3, giving model TDS7104, digit 7 at offset 6, bandwidth "10"/10 = 1.0 and suffix B at
		/// offset 10.
		/// </summary>
		private void  ascertainScopeInformation(System.String idQuery)
		{
			int indexOfSubstring = - 1;
			
			if (idQuery == null){
				return ;
			}
		    indexOfSubstring = idQuery.ToUpper().IndexOf(SCOPE_TDS_STRING);
           
			// A match at index 0 counts as not found because the test is > 0.
			if (indexOfSubstring > 0)
			{
				scopeModel = SCOPE_TDS;
			}
			else
			{
				indexOfSubstring = idQuery.ToUpper().IndexOf(SCOPE_CSA_STRING);
				if (indexOfSubstring > 0)
				{
					scopeModel = SCOPE_CSA;
				}
				else
				{
					scopeModel = SCOPE_NONE;
				}
			}
			
			// When TDS isn't found, indexOfSubstring holds the CSA search result, so parsing
			// proceeds only after a TDS or CSA match.
			if (indexOfSubstring > 0)
			{
				//Obtains only the oscilloscopeModel..
				if (idQuery.Length >= indexOfSubstring + 7)
				{
					scopeCorrectModel = idQuery.Substring(indexOfSubstring, (indexOfSubstring + 7) - indexOfSubstring);
				}
				else
				{
					scopeCorrectModel = "";
				}
				System.String pattern;
				indexOfSubstring += 3;
				if (idQuery.Length >= indexOfSubstring + 1)
				{
					pattern = idQuery.Substring(indexOfSubstring, (indexOfSubstring + 1) - indexOfSubstring);
					try
					{
						scopeSeriesNumber = System.Int32.Parse(pattern);
					}
					catch (System.FormatException)
					{
						// A non-digit series character becomes -1, which matches none of the 5, 6
						// or 7 model branches.
						scopeSeriesNumber = - 1;
					}
					
				}
				
				if (idQuery.Length >= indexOfSubstring + 3)
				{
					System.String bwl = idQuery.Substring(indexOfSubstring + 1, (indexOfSubstring + 3) - (indexOfSubstring + 1));
					// Unlike the series digit, a non-numeric bandwidth pair throws FormatException
					// out of this method and out of queryScope.
					scopeBandwidth = System.Double.Parse(bwl, System.Globalization.CultureInfo.InvariantCulture);
					scopeBandwidth = scopeBandwidth / 10;
				}
				
				indexOfSubstring += 4;
				if (idQuery.Length >= indexOfSubstring + 1)
				{
					pattern = idQuery.Substring(indexOfSubstring, (indexOfSubstring + 1) - indexOfSubstring);
					if (pattern.Equals(SCOPE_B_SERIES))
					{
						scopeSeriesAlphabet = System.String.Copy(SCOPE_B_SERIES);
					}
					else if (pattern.Equals(SCOPE_C_SERIES))
					{
						// A C suffix is stored as B, and the bandwidth is multiplied back by 10,
						// so the pair 10 gives 10.0 instead of 1.0.
						scopeSeriesAlphabet = System.String.Copy(SCOPE_B_SERIES);
						scopeBandwidth = scopeBandwidth * 10;
					}
					else
					{
						scopeSeriesAlphabet = System.String.Copy(SCOPE_NON_B_SERIES);
					}
				}
			}
		}
		
		/// <summary>This takes care of determining the maximum record  length possible  with the available RAM   </summary>
		private void  setRecordLengthBasedOnRAM()
		{
			maxRecordLengthSupportedBasedOnRAM = ReclengthBasedOnRAM;
		}
		
		
		/// <summary>
		/// Python needs the version flag together with a 7000-family model or TDS_6000; this method
		/// never clears the flag.
		/// </summary>
		private void  setScopePython()
		{
			if (isVersionAbove221 && (getSCOPEModel().Equals(ApplicationInputsInterface_Fields.TDS_7000) || getSCOPEModel().Equals(ApplicationInputsInterface_Fields.TDS_7000_BUFFY) || getSCOPEModel().Equals(ApplicationInputsInterface_Fields.CSA_7000)))
			{
				isPython_Renamed_Field = true;	
			}
			else if (isVersionAbove221 && getSCOPEModel().Equals(ApplicationInputsInterface_Fields.TDS_6000))
			{
				isPython_Renamed_Field = true;
			}
		}
		
		/// <summary>
		/// Recomputed on every call: true only for series 5 with a B or C suffix.
		/// </summary>
		private void  setScopeModel5000BSeries()
		{
			if (scopeSeriesNumber == 5 && scopeSeriesAlphabet.Equals(SCOPE_B_SERIES))
			{
				isQuicksilver = true;
			}
			else
			{
				isQuicksilver = false;
			}
		}

        /// <summary>
        /// Only ever sets the 7000 B flag; nothing here clears it.
        /// </summary>
        private void setScopeModel7000BSeries()
        {
            if (scopeSeriesNumber == 7 && scopeSeriesAlphabet.Equals(SCOPE_B_SERIES))
            {
                is7000BSeries = true;
            }
        }
		
        /// <summary>
        /// Series-6 B/C limits: option codes 2M, 3M and 4M pick the matching Grizzly limits, no
        /// option gives the base Grizzly limit, and any other code leaves the current limit as it
        /// is.
        /// </summary>
        private void setGrizzlyMemoryOptions()
        {

            if (scopeMemoryOptionType != null)
            {
                if (scopeMemoryOptionType.Equals("2M"))
                {
                    setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_6K_GRIZZLY_2M);
                }
                else if (scopeMemoryOptionType.Equals("3M"))
                {
                    setMaxRecordlength(ApplicationInputsInterface_Fields.MAX_RECORD_LENGTH_6K_GRIZZLY_3M);
                }
                else if (scopeMemoryOptionType.Equals("4M"))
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
