/*
 * Acquires scope waveforms into preallocated short-sample buffers and exports buffers back to
 * reference slots. A caller sets the source names and then calls one of the process methods. When
 * the program runs on a PC with a live source, the method first saves the channel to a reference
 * slot over the GPIB device and reads that slot instead. Reading goes through the WDM instance
 * chosen in initialize: a source name is mapped to a channel id, raw samples and a header are
 * fetched, and the header's scales and a point count capped at the maximum record length are
 * copied into dataV, dataC or a caller's buffer. The same instance does edge finding and reference
 * export, and helper methods work out division counts, cursor percentages and a reference's
 * horizontal scale.
 */
using System;
using System.Collections;
using System.Threading;
using config = Zalrotor.Scope.Applications.PWR.interfaces.config;
using ApplicationInputs = Zalrotor.Scope.Applications.PWR.data.ApplicationInputs;
using constants = Zalrotor.Scope.Applications.PWR.interfaces.constants;
using CommonInputsConfigInterface = Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface;
using PWRException = Zalrotor.Scope.Applications.PWR.util.PWRException;
using WamController = Zalrotor.Scope.Applications.PWR.wfm.WamController;
using StaticAllocatedShortWaveform = beltara.api.tds.waveform.StaticAllocatedShortWaveform;
using ScopeWaveformImporter = beltara.api.tds.waveform.ScopeWaveformImporter;
using WaveformImportException = beltara.api.tds.waveform.WaveformImportException;
using Waveform = beltara.api.tds.waveform.Waveform;
using GpibDevice = beltara.api.gpib.GpibDevice;
using MWDM = Zalrotor.Scope.Applications.WDM.MWDM;
using MHeaderData = Zalrotor.Scope.Applications.WDM.MHeaderData;
using PWR2App = Zalrotor.Scope.Applications.PWR.PWR2App;
using WfmpreSystemProxy = beltara.tds.proxies.WfmpreSystemProxy;
using VerticalSystemProxy = beltara.tds.proxies.VerticalSystemProxy;
using NumberToScientificFormatter = beltara.util.NumberToScientificFormatter;
using ScopeProxyRegistry = beltara.apps.dso.proxies.ScopeProxyRegistry;
using AILClass = Zalrotor.Scope.Applications.AILClassLibrary.AILClass;

namespace Zalrotor.Scope.Applications.PWR.wfm
{
	
	/// <summary>
	/// Construction calls initialize, which reads PWR2App.Application, so the application object
	/// and its inputs must exist before an instance is created.
	/// </summary>
	public class WfmController
	{
		public virtual CommonConfiguration CommConfig
		{
			get
			{
				return aCommConfig;
			}
			
		}
		/// <summary>
		/// HorOffset and HorScale are set only by processSourceOneWaveform, from the header copied
		/// into dataV; until then they keep their default of 0.
		/// </summary>
		public virtual double HorOffset
		{
			get
			{
				return hOffset;
			}
			
		}
		public virtual double HorScale
		{
			get
			{
				return hScale;
			}
			
		}
		/// <summary>
		/// The importer is shared, and importWaveformFrom overwrites its waveform, source and span
		/// on each call, so those settings persist until the next call.
		/// </summary>
		public virtual ScopeWaveformImporter Importer
		{
			get
			{
				return fieldImporter;
			}
			
		}
		/// <summary>
		/// Backed by sourceThree; processSourceChunkingWaveform overwrites it with the reference
		/// name when it copies a live source.
		/// </summary>
		public virtual System.String SourceChunking
		{
			get
			{
				return sourceThree;
			}
			
			set
			{
				sourceThree = value;
			}
			
		}
		public virtual StaticAllocatedShortWaveform SourceChunkingWfm
		{
			get
			{
				return sourceThreeWfm;
			}
			
		}
		public virtual System.String SourceOne
		{
			get
			{
				return sourceOne;
			}
			
			set
			{
				sourceOne = value;
			}
			
		}
		/// <summary>
		/// Returns dataV, the same object as sourceOneWfm, filled by processOne and
		/// processSourceOneWaveform.
		/// </summary>
		public virtual StaticAllocatedShortWaveform SourceOneWfm
		{
			get
			{
				return dataV;
			}
			
		}
		public virtual System.String SourceTwo
		{
			get
			{
				return sourceTwo;
			}
			
			set
			{
				sourceTwo = value;
			}
			
		}
		/// <summary>
		/// Returns dataC, the same object as sourceTwoWfm, filled by processSourceTwoWaveform and
		/// processTwo.
		/// </summary>
		public virtual StaticAllocatedShortWaveform SourceTwoWfm
		{
			get
			{
				return dataC;
			}
			
		}
		public virtual WamController WAMController
		{
			get
			{
				return aWAMController;
			}
			
		}
		
		/// <summary>
		/// Fixed at five entries and handed out by reference from getacOntimeArray, so writes into
		/// the returned array change this field.
		/// </summary>
		public System.Double[] acOntimeArray = new System.Double[5];
		//Configuration
		internal CommonConfiguration aCommConfig = new CommonConfiguration();
		//Waveforms
		internal ScopeWaveformImporter fieldImporter;
		internal WamController aWAMController;
		protected internal StaticAllocatedShortWaveform sourceOneWfm;
		protected internal StaticAllocatedShortWaveform sourceTwoWfm;
		/// <summary>
		/// dataV and dataC are sized to the maximum record length in initialize, which is why every
		/// copy into them caps the header's point count at that same value.
		/// </summary>
		protected internal StaticAllocatedShortWaveform dataV;
		protected internal StaticAllocatedShortWaveform dataC;
		/// <summary>
		/// Sized to MAX_CHUNK_LENGTH, not to the maximum record length.
		/// </summary>
		protected internal StaticAllocatedShortWaveform sourceThreeWfm;
		
		private int currentLengthOne = 0, currentLengthThree = 0, currentLengthTwo = 0;
		private int previousLengthOne = 1;
		private int previousLengthThree = 1;
		private int previousLengthTwo = 1;
		private int recordLength = 0;
		
		internal GpibDevice myDevice;
		internal WfmpreSystemProxy wfmpre;
		internal VerticalSystemProxy m_obj_verticalProxy;
		public System.String sourceOne;
		public System.String sourceTwo;
		public System.String sourceThree;
		/// <summary>
		/// Last reference slot a live source was saved into; each live-source process call
		/// overwrites it.
		/// </summary>
		public System.String refDestination;
		private System.Double hOffset, hScale;
		private MWDM m_objWDMInstance;
		private System.Collections.Hashtable m_objSourceMapTable;
		/// <summary>
		/// Copied from PWR2App.RunningOnPC in initialize; only when true are live sources saved to
		/// a reference before being read.
		/// </summary>
		private bool isCopyLive = false;
        /// <summary>
        /// Used by getRefHorScale to turn a number string and a unit prefix into a value.
        /// </summary>
        internal NumberToScientificFormatter nsf = new NumberToScientificFormatter(4);
		
		public WfmController()
		{
			initialize();
		}
		
		public virtual double[] getacOntimeArray()
		{
			return acOntimeArray;
		}
		
		public virtual void  importWaveformFrom(System.String aSource, Waveform aWfm, double start, double stop)
		{
			// Every importer property is set before importWaveform because the importer keeps the
			// values from the previous call.
			fieldImporter.Waveform = aWfm;
			fieldImporter.SourceName = aSource;
			fieldImporter.StartPercent = start;
			fieldImporter.StopPercent = stop;
			fieldImporter.importWaveform();
		}
		
		public  int FindChannelNumber(System.String channel)
		{
			// Maps CH1-CH4 to 0-3, MATH1-MATH4 to 4-7 and REF1-REF4 to 8-11 by case-sensitive
			// Equals; any other name falls through to 0, the same id as CH1.
			if (channel.Equals(constants.Constants_Fields.CH1))
				return 0;
			else if (channel.Equals(constants.Constants_Fields.CH2))
				return 1;
			else if (channel.Equals(constants.Constants_Fields.CH2))
				return 1;
			else if (channel.Equals(constants.Constants_Fields.CH3))
				return 2;
			else if (channel.Equals(constants.Constants_Fields.CH4))
				return 3;
			else if (channel.Equals(constants.Constants_Fields.REF1))
				return 8;
			else if (channel.Equals(constants.Constants_Fields.REF2))
				return 9;
			else if (channel.Equals(constants.Constants_Fields.REF3))
				return 10;
			else if (channel.Equals(constants.Constants_Fields.REF4))
				return 11;
			else if (channel.Equals(constants.Constants_Fields.MATH1))
				return 4;
			else if (channel.Equals(constants.Constants_Fields.MATH2))
				return 5;
			else if (channel.Equals(constants.Constants_Fields.MATH3))
				return 6;
			else if (channel.Equals(constants.Constants_Fields.MATH4))
				return 7;
			else
				return 0;
		}
		
		public virtual void  initialize()
		{
			// The buffers are allocated once at this length, and later copies never write past it.
			int MAX_ML = PWR2App.Application.ApplicationInpts.getMaxRecordlength();
			dataV = new StaticAllocatedShortWaveform(MAX_ML);
			dataC = new StaticAllocatedShortWaveform(MAX_ML);
			// The source-one and source-two fields alias dataV and dataC, so filling one also
			// changes the other.
			sourceOneWfm = dataV;
			sourceTwoWfm = dataC;
			sourceThreeWfm = new StaticAllocatedShortWaveform(constants.Constants_Fields.MAX_CHUNK_LENGTH);
			fieldImporter = new ScopeWaveformImporter(sourceTwoWfm, "CH1");
			aWAMController = new WamController(this);
			// With NoAIL a new WDM instance is created and initialized here; otherwise the one
			// owned by AILClass is reused.
			if (PWR2App.NoAIL)
			{
				m_objWDMInstance = new MWDM();
				bool status = m_objWDMInstance.MWDMInitialize();
				if (!status)
				{
					// A failed initialization is only logged, and the instance is still kept and
					// used by later calls.
					System.Console.WriteLine("WDM init error!");
				}
			}
			else
			{
				m_objWDMInstance = AILClass.Instance.GetManagedWDMInstance();
			}
			m_objSourceMapTable = new System.Collections.Hashtable(12);
			wfmpre = WfmpreSystemProxy.GetWfmpreSystemProxy();
			myDevice = ScopeProxyRegistry.Registry.getGpibDevice();
			m_obj_verticalProxy = VerticalSystemProxy.GetVerticalSystemProxy();
			isCopyLive = PWR2App.RunningOnPC;
			refDestination = "Ref1";
		}
		
        /// <summary>
        /// sourceOne here is the parameter, so rewriting it to the reference name leaves the
        /// SourceOne field unchanged; refDestination is still updated.
        /// </summary>
        public virtual unsafe void processOne(System.String sourceOne, System.Double startVal, System.Double stopVal)
		{
			if (isCopyLive)
			{
				CommonInputsConfigInterface ifCommonInputs = 
                    PWR2App.Application.DataController.CommonInputsConfigInterface;
				
				if (ifCommonInputs.CommonConfigSourceType.Equals("Live"))
				{
					if (sourceOne.Equals("Ch1"))
					{
						refDestination = "Ref1";
					}
					
					else if (sourceOne.Equals("Ch2"))
					{
						refDestination = "Ref2";
					}
					
					else if (sourceOne.Equals("Ch3"))
					{
						refDestination = "Ref3";
					}
					
					else if (sourceOne.Equals("Ch4"))
					{
						refDestination = "Ref4";
					}
					
					else
					{
						refDestination = "Ref1";
					}
					
					// Saves the live channel into the chosen reference, which includes a 3 s wait,
					// then reads from that reference; names other than Ch1-Ch4 go to Ref1.
					Store_wfm_ref(sourceOne, refDestination);
					sourceOne = refDestination;
				}
			}

            int channelId = FindChannelNumber(sourceOne);
            // A null pointer from the WDM instance means no data, and the call stops with E102
            // before dataV is touched.
            short* waveformPtrSource = m_objWDMInstance.MAcquireWfmRawDataInShort(channelId, startVal, stopVal);
            if ((System.IntPtr)waveformPtrSource == System.IntPtr.Zero)
            {
                throw new PWRException("E102");
            }
            MHeaderData m_header = m_objWDMInstance.MGetHeaderInfo(channelId);
            int nr_point = (int)m_header.nNR_Point;
            // Caps the copy at the buffer size. For example, if the header reports more points
            // than the maximum record length, only the first max-length samples are copied and
            // Length is set to the cap.
            if (nr_point > PWR2App.Application.ApplicationInpts.getMaxRecordlength())
            {
                nr_point = PWR2App.Application.ApplicationInpts.getMaxRecordlength();
            }
            dataV.HorizontalOffset = m_header.dHorizOff;
            dataV.HorizontalScale = m_header.dSampleInterval;
            dataV.VerticalOffset = m_header.dWfmVertOff;
            dataV.VerticalScale = m_header.dWfmVertScale;
            dataV.Length = nr_point;
            for (int i = 0; i < nr_point; i++)
            {
                dataV.data[i] = *(waveformPtrSource + i);
            }
		}
		
		public virtual int calculateNumberOfDivision(System.String Source)
		{
			int div = constants.Constants_Fields.TEN_DIVISION;
			// Reference sources are matched case-insensitively, unlike FindChannelNumber.
			if (Source.ToUpper().Equals(constants.Constants_Fields.REF1.ToUpper()) || Source.ToUpper().Equals(constants.Constants_Fields.REF2.ToUpper()) || Source.ToUpper().Equals(constants.Constants_Fields.REF3.ToUpper()) || Source.ToUpper().Equals(constants.Constants_Fields.REF4.ToUpper()))
			{
				double xinc = wfmpre.getXincr(Source);
				double rl = wfmpre.getRecordLength(Source);
				double ltotal = rl * xinc;
				double htscale = getRefHorScale(Source);
				// For example, 1000 points at 1e-6 s span 1e-3 s; with a 2e-4 s reference scale,
				// if that span is under TEN_DIVISION scales the result is (int)(1e-3/2e-4) = 5. A
				// zero scale falls to TEN_DIVISION.
				if (ltotal < constants.Constants_Fields.TEN_DIVISION * htscale && htscale != 0)
				{
					div = (int) (xinc * rl / htscale);
					return div;
				}
				
				else
				{
					div = constants.Constants_Fields.TEN_DIVISION;
					return div;
				}
			}
			
			else
			{
				// For non-reference sources, the scope's own division count is queried, parsed
				// with invariant culture and truncated to an integer.
				System.String reply = myDevice.getReplyForQuery("HORizontal:DIVisions?");
				double tempdiv = System.Double.Parse(reply, System.Globalization.CultureInfo.InvariantCulture);
				return (int) tempdiv;
			}
		}
		
		public virtual double calculateEightDivCursorPercentage(int div, double per)
		{
			if (div == constants.Constants_Fields.EIGHT_DIVISION)
			{
				// Rescales a percentage only for an eight-division display: per 0 gives 10, 50
				// gives 50, 100 gives 90.
				return (double) (10 + 8 * per / 10);
			}
			
			else
			{
				return per;
			}
		}
		
		public virtual void  timedelay(int delay)
		{
			try
			{
				// TimeSpan ticks are 100 ns, so 10000 ticks are 1 ms and delay is in milliseconds;
				// an interrupted sleep just returns early.
				System.Threading.Thread.Sleep(new System.TimeSpan(10000L * delay));
			}
			catch (System.Threading.ThreadInterruptedException e)
			{
			}
		}
		
		/// <summary>  save Waveform to Reference  </summary>
		public void  Store_wfm_ref(System.String Source, System.String Target)
		{
			// The device is fetched again here, and its timeout is raised only for the save
			// command and then put back.
			myDevice = ScopeProxyRegistry.Registry.getGpibDevice();
			int old_time_out = myDevice.Timeout;
			myDevice.Timeout = 15;
			myDevice.send("SAVE:WAVEFORM " + Source + "," + Target);
			m_obj_verticalProxy.setSelectedStateForWaveform(Target, "ON");
			myDevice.Timeout = old_time_out;
			// Waits 3000 ms after the save, so each live-source read costs at least 3 s.
			timedelay(3000);
		}
		
		// To calculate correct source values
		public virtual double getRefHorScale(System.String Source)
		{
			// Reads the fourth comma-separated field of the reference's waveform id; with fewer
			// fields s3 ends as the last one, and with none it stays null and IndexOf throws.
			int j = 0;
			System.String s3 = null, s4 = null;
			double result = 1.0;
			System.String SOURCE_TYPE_LIVE = constants.Constants_Fields.SOURCE_TYPE_LIVE;
			System.String wfmformat = wfmpre.getWfmId(Source);
			SupportClass.Tokenizer stringTokenizer = new SupportClass.Tokenizer(wfmformat, ",");
			while (stringTokenizer.HasMoreTokens())
			{
				s3 = stringTokenizer.NextToken();
				j++;
				if (j == 4)
					break;
			}
			// The first letter found in the order m, u, n, p, f picks the prefix, so a field
			// containing any m is read as milli; no match means plain seconds.
			if (s3.IndexOf("m") != - 1)
				s4 = "m";
			else if (s3.IndexOf("u") != - 1)
				s4 = "u";
			else if (s3.IndexOf("n") != - 1)
				s4 = "n";
			else if (s3.IndexOf("p") != - 1)
				s4 = "p";
			else if (s3.IndexOf("f") != - 1)
				s4 = "f";
			else
				s4 = "s";
			// Only the text before the first period is passed on as the number.
			SupportClass.Tokenizer st = new SupportClass.Tokenizer(s3, ".");
			s3 = st.NextToken();
			double ref_hscale = (double) this.nsf.ValueForString(s3, s4);
			return ref_hscale;
		}
		
        public virtual unsafe void processSourceChunkingWaveform(WaveformSpan aSpan, StaticAllocatedShortWaveform p_shortWfm)
		{
			// Store the start and stop values
			double startVal = aSpan.StartPercent, stopVal = aSpan.StopPercent;
			
			try
			{
				// The MAXIMUM measurement is added first, and a failure there raises
				// ErrorException E102 before any data is read.
				scopeMeasureenable(SourceChunking);
				if (isCopyLive)
				{
					CommonInputsConfigInterface ifCommonInputs = PWR2App.Application.DataController.CommonInputsConfigInterface;
					
					if (ifCommonInputs.CommonConfigSourceType.Equals("Live"))
					{
						if (SourceChunking.Equals("Ch1"))
						{
							refDestination = "Ref1";
						}
						
						else if (SourceChunking.Equals("Ch2"))
						{
							refDestination = "Ref2";
						}
						
						else if (SourceChunking.Equals("Ch3"))
						{
							refDestination = "Ref3";
						}
						
						else if (SourceChunking.Equals("Ch4"))
						{
							refDestination = "Ref4";
						}
						
						else
						{
							// Unmatched chunking sources default to Ref3, unlike Ref1 and Ref2 in
							// the other process methods.
							refDestination = "Ref3";
						}
						
						Store_wfm_ref(SourceChunking, refDestination);
						SourceChunking = refDestination;
					}
				}
				
				// Because SourceChunking was rewritten above, later reads of the property return
				// the reference name.
				int channelId = FindChannelNumber(SourceChunking);
				short * waveformPtrSource = m_objWDMInstance.MAcquireWfmRawDataInShort(channelId, startVal, stopVal);
				if ((System.IntPtr) waveformPtrSource == System.IntPtr.Zero)
				{
					throw new PWRException("E102");
				}
				MHeaderData m_header = m_objWDMInstance.MGetHeaderInfo(channelId);
				int nr_point = (int) m_header.nNR_Point;
				if (nr_point > PWR2App.Application.ApplicationInpts.getMaxRecordlength())
				{
					nr_point = PWR2App.Application.ApplicationInpts.getMaxRecordlength();
				}
				p_shortWfm.HorizontalOffset = m_header.dHorizOff;
				p_shortWfm.HorizontalScale = m_header.dSampleInterval;
				p_shortWfm.VerticalOffset = m_header.dWfmVertOff;
				p_shortWfm.VerticalScale = m_header.dWfmVertScale;
				// The loop writes nr_point samples, so p_shortWfm.data must hold at least that
				// many entries.
				p_shortWfm.Length = nr_point;
				for (int i = 0; i < nr_point; i++)
				{
					p_shortWfm.data[i] = *(waveformPtrSource + i);
				}
			}
			catch (WaveformImportException e)
			{
				// Only import exceptions are converted here; the PWRException for a null pointer
				// propagates unchanged.
				throw new util.ErrorException("E102");
			}
		}
		
        public virtual unsafe void processSourceOneWaveform(WaveformSpan aSpan)
		{
			// Store the start and stop values
			double startVal = aSpan.StartPercent, stopVal = aSpan.StopPercent;
			
			if (isCopyLive)
			{
				CommonInputsConfigInterface ifCommonInputs = 
                    PWR2App.Application.DataController.CommonInputsConfigInterface;
				
				if (ifCommonInputs.CommonConfigSourceType.Equals("Live"))
				{
					if (sourceOne.Equals("Ch1"))
					{
						refDestination = "Ref1";
					}
					
					else if (sourceOne.Equals("Ch2"))
					{
						refDestination = "Ref2";
					}
					
					else if (sourceOne.Equals("Ch3"))
					{
						refDestination = "Ref3";
					}
					
					else if (sourceOne.Equals("Ch4"))
					{
						refDestination = "Ref4";
					}
					
					else if (sourceOne.Equals("Math1"))
					{
						refDestination = "Ref1";
					}
					
					else if (sourceOne.Equals("Math2"))
					{
						refDestination = "Ref2";
					}
					
					else if (sourceOne.Equals("Math3"))
					{
						refDestination = "Ref3";
					}
					
					else if (sourceOne.Equals("Math4"))
					{
						refDestination = "Ref4";
					}
					
					else
					{
						refDestination = "Ref1";
					}
					
					// Unlike processOne, this rewrites the sourceOne field itself, so SourceOne
					// reports the reference name afterwards.
					Store_wfm_ref(sourceOne, refDestination);
					sourceOne = refDestination;
				}
			}

            int channelId = FindChannelNumber(sourceOne);
            short* waveformPtrSource = m_objWDMInstance.MAcquireWfmRawDataInShort(channelId, 0, 100);
            if ((System.IntPtr)waveformPtrSource == System.IntPtr.Zero)
            {
                throw new PWRException("E102");
            }
            MHeaderData m_header = m_objWDMInstance.MGetHeaderInfo(channelId);
            int nr_point = (int)m_header.nNR_Point;
            if (nr_point > PWR2App.Application.ApplicationInpts.getMaxRecordlength())
            {
                nr_point = PWR2App.Application.ApplicationInpts.getMaxRecordlength();
            }
            dataV.HorizontalOffset = m_header.dHorizOff;
            dataV.HorizontalScale = m_header.dSampleInterval;
            // Keeps the source-one horizontal offset and sample interval for HorOffset and
            // HorScale.
            hOffset = dataV.HorizontalOffset;
            hScale = dataV.HorizontalScale;
            dataV.VerticalOffset = m_header.dWfmVertOff;
            dataV.VerticalScale = m_header.dWfmVertScale;
            dataV.VerticalUnits = m_header.szYUnits;
            dataV.Length = nr_point;
            for (int i = 0; i < nr_point; i++)
            {
                dataV.data[i] = *(waveformPtrSource + i);
            }
		}
		
        /// <summary>
        /// Fills dataC over the span from the sourceTwo field, which is rewritten to the reference
        /// name when the source is live. The math branches map Math1-Math4 to Ref1-Ref4.
        /// </summary>
        public virtual unsafe void processSourceTwoWaveform(WaveformSpan aSpan)
		{
			// Store the start and stop values
			double startVal = aSpan.StartPercent, stopVal = aSpan.StopPercent;
			
			if (isCopyLive)
			{
				CommonInputsConfigInterface ifCommonInputs = 
                    PWR2App.Application.DataController.CommonInputsConfigInterface;
				
				if (ifCommonInputs.CommonConfigSourceType.Equals("Live"))
				{
					if (sourceTwo.Equals("Ch1"))
					{
						refDestination = "Ref1";
					}
					
					else if (sourceTwo.Equals("Ch2"))
					{
						refDestination = "Ref2";
					}
					
					else if (sourceTwo.Equals("Ch3"))
					{
						refDestination = "Ref3";
					}
					
					else if (sourceTwo.Equals("Ch4"))
					{
						refDestination = "Ref4";
					}
					
					else if (sourceTwo.Equals("Math1"))
					{
						refDestination = "Ref1";
					}
					
					else if (sourceTwo.Equals("Math2"))
					{
						refDestination = "Ref2";
					}
					
					else if (sourceTwo.Equals("Math3"))
					{
						refDestination = "Ref3";
					}
					
					else if (sourceTwo.Equals("Math4"))
					{
						refDestination = "Ref4";
					}
					
					else
					{
						refDestination = "Ref2";
					}
					
					Store_wfm_ref(sourceTwo, refDestination);
					sourceTwo = refDestination;
				}
			}

            int channelId = FindChannelNumber(sourceTwo);
            // Unlike processSourceOneWaveform, this passes the span's start and stop and does not
            // set vertical units or HorOffset and HorScale.
            short* waveformPtrSource = m_objWDMInstance.MAcquireWfmRawDataInShort(channelId, startVal, stopVal);
            if ((System.IntPtr)waveformPtrSource == System.IntPtr.Zero)
            {
                throw new PWRException("E102");
            }
            MHeaderData m_header = m_objWDMInstance.MGetHeaderInfo(channelId);
            int nr_point = (int)m_header.nNR_Point;
            if (nr_point > PWR2App.Application.ApplicationInpts.getMaxRecordlength())
            {
                nr_point = PWR2App.Application.ApplicationInpts.getMaxRecordlength();
            }
            dataC.HorizontalOffset = m_header.dHorizOff;
            dataC.HorizontalScale = m_header.dSampleInterval;
            dataC.VerticalOffset = m_header.dWfmVertOff;
            dataC.VerticalScale = m_header.dWfmVertScale;
            dataC.Length = nr_point;
            for (int i = 0; i < nr_point; i++)
            {
                dataC.data[i] = *(waveformPtrSource + i);
            }
		}

        public virtual unsafe void processTwo(System.String sourceTwo, System.Double startVal, System.Double stopVal)
		{
			if (isCopyLive)
			{
				CommonInputsConfigInterface ifCommonInputs = 
                    PWR2App.Application.DataController.CommonInputsConfigInterface;
				
				if (ifCommonInputs.CommonConfigSourceType.Equals("Live"))
				{
					if (sourceTwo.Equals("Ch1"))
					{
						refDestination = "Ref1";
					}
					
					else if (sourceTwo.Equals("Ch2"))
					{
						refDestination = "Ref2";
					}
					
					else if (sourceTwo.Equals("Ch3"))
					{
						refDestination = "Ref3";
					}
					
					else if (sourceTwo.Equals("Ch4"))
					{
						refDestination = "Ref4";
					}
					
					else
					{
						refDestination = "Ref2";
					}
					
					Store_wfm_ref(sourceTwo, refDestination);
					sourceTwo = refDestination;
				}
			}

            int channelId = FindChannelNumber(sourceTwo);
            short* waveformPtrSource = m_objWDMInstance.MAcquireWfmRawDataInShort(channelId, startVal, stopVal);
            // A null pointer is only logged here, so dataC keeps whatever the previous read left
            // in it.
            if ((System.IntPtr)waveformPtrSource == System.IntPtr.Zero)
            {
                System.Console.WriteLine("Error!");

            }
            else
            {
                MHeaderData m_header = m_objWDMInstance.MGetHeaderInfo(channelId);
                int nr_point = (int)m_header.nNR_Point;
                if (nr_point > PWR2App.Application.ApplicationInpts.getMaxRecordlength())
                {
                    nr_point = PWR2App.Application.ApplicationInpts.getMaxRecordlength();
                }
                dataC.HorizontalOffset = m_header.dHorizOff;
                dataC.HorizontalScale = m_header.dSampleInterval;
                dataC.VerticalOffset = m_header.dWfmVertOff;
                dataC.VerticalScale = m_header.dWfmVertScale;
                dataC.Length = nr_point;
                for (int i = 0; i < nr_point; i++)
                {
                    dataC.data[i] = *(waveformPtrSource + i);
                }
            }
		}

        /// <summary>
        /// Converts both a false result and any exception from commonMeasurement into
        /// ErrorException E102.
        /// </summary>
        public virtual void scopeMeasureenable(System.String source)
        {
            bool measAdded = PWR2App.Application.CommonControl.commonMeasurement(source, "MAXIMUM");
            try
            {
                if (!measAdded)
                {
                    throw new util.ErrorException("E102");
                }
            }
            catch (Exception e)
            {
                throw new util.ErrorException("E102");
            }
        }

        public unsafe void FindEdges(float refLevel, float hyst, int[] edgeIndices, double[] edgeValues)
        {
            System.String edgeName = "midedge";
            // Registers the level under the fixed name midedge and runs edge finding; the later
            // queries read results by that name.
            m_objWDMInstance.MAddEdgeLevel(refLevel, hyst, 2, edgeName);
            m_objWDMInstance.MExecuteEdgeFinding();

            //get total number of falling and rising edges
            long numFedges = m_objWDMInstance.MGetNumberOfFallingEdges(edgeName);
            double* falling_edges = m_objWDMInstance.MGetFallingEdges(edgeName);
            double* falling_edges_index = m_objWDMInstance.MGetFallingEdgesIndex(edgeName);
            long numRedges = m_objWDMInstance.MGetNumberOfRisingEdges(edgeName);
            double* rising_edges = m_objWDMInstance.MGetRisingEdges(edgeName);
            double* rising_edges_index = m_objWDMInstance.MGetRisingEdgesIndex(edgeName);
            bool risingEdgeFirst = true;
            // If either edge list is empty, nothing is written to edgeIndices.
            if ((numRedges > 0) && (numFedges > 0))
            {

                // Ties count as rising first. The output alternates edge types, so edgeIndices
                // needs room for numRedges + numFedges entries.
                if (rising_edges_index[0] > falling_edges_index[0])
                {
                    risingEdgeFirst = false;
                }
                else
                {
                    risingEdgeFirst = true;
                }
                int redgeIndex = 0;
                int fedgeIndex = 0;
                int leftPoint = 0;

                // Example: rising at 10 and 50, falling at 30 and 70 gives 10, 30, 50, 70; falling
                // at 5 and 40 with rising at 20 and 60 gives 5, 20, 40, 60.
                if (risingEdgeFirst)
                {
                    // Math.Round uses round-half-to-even, so a fractional index of 2.5 becomes 2.
                    edgeIndices[0] = (int)Math.Round(rising_edges_index[0]);
                    redgeIndex++;
                }
                else
                {
                    edgeIndices[0] = (int)Math.Round(falling_edges_index[0]);
                    fedgeIndex++;
                }

                // Rising edges take the even slots from 2 when rising came first, else the odd
                // slots from 1.
                leftPoint = risingEdgeFirst ? 2 : 1;
                for (; redgeIndex < numRedges; redgeIndex++)
                {
                    edgeIndices[leftPoint] = (int)Math.Round(rising_edges_index[redgeIndex]);
                    leftPoint += 2;
                }

                // Falling edges take the odd slots from 1 when rising came first, else the even
                // slots from 2.
                leftPoint = risingEdgeFirst ? 1 : 2;
                for (; fedgeIndex < numFedges; fedgeIndex++)
                {
                    edgeIndices[leftPoint] = (int)Math.Round(falling_edges_index[fedgeIndex]);
                    leftPoint += 2;
                }
            }
        }

        public unsafe void ExportWaveform(StaticAllocatedShortWaveform p_objWfm, System.String p_strtDest)
        {
            int channelId = FindChannelNumber(p_strtDest);
            // Pinning data[0] needs a non-empty array and keeps the buffer from moving while the
            // export uses the pointer.
            fixed (short* pwaveformPtr = &p_objWfm.data[0])
            {
                m_objWDMInstance.MExportWaveformToRef(channelId, pwaveformPtr, (uint)p_objWfm.Length, p_objWfm.VerticalOffset,
                p_objWfm.VerticalScale, 0, p_objWfm.HorizontalScale, p_objWfm.HorizontalOffset,
                0, p_objWfm.HorizontalUnits, p_objWfm.VerticalUnits);
            }
        }
        public unsafe void ExportWaveform(StaticAllocatedShortWaveform p_objWfm, System.String p_strtDest, int start, int length)
        {
            int channelId = FindChannelNumber(p_strtDest);
            // Example: offset -5e-4 s, scale 1e-6 s and start 100 give mStart = 500 - 100 + 1 =
            // 401 and a new offset of -5e-4 + 401e-6 = -9.9e-5 s.
            int mStart = (int)(-(p_objWfm.HorizontalOffset / p_objWfm.HorizontalScale) - start + 1);
            double modifiedHorizOffset = p_objWfm.HorizontalOffset + mStart * p_objWfm.HorizontalScale;
            fixed (short* pwaveformPtr = &p_objWfm.data[0])
            {
                // The pointer is the buffer's first sample, and length points are sent from there
                // with the adjusted offset.
                m_objWDMInstance.MExportWaveformToRef(channelId, pwaveformPtr, (uint)length, p_objWfm.VerticalOffset,
                p_objWfm.VerticalScale, modifiedHorizOffset, p_objWfm.HorizontalScale, modifiedHorizOffset,
                mStart, p_objWfm.HorizontalUnits, p_objWfm.VerticalUnits);
            }
        }
	}
}
