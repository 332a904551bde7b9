using System;
using System.Collections;
using beltara.tds.proxies;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.util;
using beltara.apps.dso.proxies;

namespace Zalrotor.Scope.Applications.PWR.wfm
{
	
	/// <summary>  Class which provides the chunking facility for VISA transfers and
	/// associated Cursor gating features.
	/// 
	/// </summary>
	public class WaveformChunkingModule : WaveformChunkingModuleInterface
	{
		virtual public System.Collections.ArrayList ChuckVector
		{
			get
			{
				return aSetOfSpans;
			}
			
		}
		virtual public System.Collections.ArrayList EnumerationObject
		{
			get
			{
				return aSetOfSpans;
			}
			
		}
		virtual public int NumberOfChunks
		{
			get
			{
				return aSetOfSpans.Count;
			}
			
		}
		/// <summary>  Return the ChunkingRequired
		/// 
		/// </summary>
		/// <returns> ChunkingRequired
		/// </returns>
		/// <summary>  Set the ChunkingRequired to newChunkingRequired
		/// 
		/// </summary>
		/// <param name="newChunkingRequired">
		/// </param>
		virtual public bool ChunkingRequired
		{
			get
			{
				return chunkingRequired;
			}
			
			set
			{
				chunkingRequired = value;
			}
			
		}
		/// <summary>  Return the CursorGatingRequired
		/// 
		/// </summary>
		/// <returns> CursorGatingRequired
		/// </returns>
		/// <summary>  Set the CursorGatingRequired to newCursorGatingRequired
		/// 
		/// </summary>
		/// <param name="newCursorGatingRequired">
		/// </param>
		virtual public bool CursorGatingRequired
		{
			get
			{
				return cursorGatingRequired;
			}
			
			set
			{
				cursorGatingRequired = value;
			}
			
		}
		/// <summary>  Return the FirstChunk
		/// 
		/// </summary>
		/// <returns> FirstChunk
		/// </returns>
		/// <summary>  Set the FirstChunk to newFirstChunk
		/// 
		/// </summary>
		/// <param name="newFirstChunk">
		/// </param>
		virtual public bool FirstChunk
		{
			get
			{
				return firstChunk;
			}
			
			set
			{
				firstChunk = value;
			}
			
		}
		/// <summary>  Return the LastChunk
		/// 
		/// </summary>
		/// <returns> LastChunk
		/// </returns>
		/// <summary>  Set the LastChunk to newLastChunk
		/// 
		/// </summary>
		/// <param name="newLastChunk">
		/// </param>
		virtual public bool LastChunk
		{
			get
			{
				return lastChunk;
			}
			
			set
			{
				lastChunk = value;
			}
			
		}
		protected internal bool cursorGatingRequired = false;
		
		protected internal bool firstChunk = false;
		
		protected internal bool lastChunk = false;
		
		protected internal bool chunkingRequired = false;
		
		private double DEFAULT_MAX_CHUCK_SIZE_IN_PERCENTAGE = 100;
		private double DEFAULT_MIN_CHUCK_SIZE_IN_PERCENTAGE = 0;
		
		protected internal string voltageSource;
		
		protected internal string currentSource;
		
		private bool importRequired = false;
		private double CURSOR_WFM_IMPORT_START_PERCENTAGE = 0;
		private double CURSOR_WFM_IMPORT_STOP_PERCENTAGE = 100;
		
		// For return of data
		
		private System.Collections.IEnumerator aEnumeration;
		
		// Needed to keep spans private within instances of WaveformChunkingModule
		internal System.Collections.ArrayList aSetOfSpans;
		private int fieldVolatgeRecordLength;
		private int fieldCurrentRecordLength;
		private int fieldRecordLength;
		
		private int aLength;
		
		internal CursorSystemProxy aCursorProxy;
		internal WfmpreSystemProxy aWfmpreProxy;
		internal VerticalSystemProxy aVerProxy;
		
		/// <summary>  Default Constructor
		/// 
		/// </summary>
		public WaveformChunkingModule()
		{
			initialize();
		}
		
		
		public virtual double getCURSOR_WFM_IMPORT_START_PERCENTAGE()
		{
			if (CursorGatingRequired)
			{
				return CURSOR_WFM_IMPORT_START_PERCENTAGE;
			}
			else
				return DEFAULT_MIN_CHUCK_SIZE_IN_PERCENTAGE;
		}
		
		
		public virtual double getCURSOR_WFM_IMPORT_STOP_PERCENTAGE()
		{
			if (CursorGatingRequired)
			{
				return CURSOR_WFM_IMPORT_STOP_PERCENTAGE;
			}
			else
				return DEFAULT_MAX_CHUCK_SIZE_IN_PERCENTAGE;
		}
		
		
		/// <summary>
		/// Gives the sample count between the gate percentages. For example, gates at 20 and 70 on
		/// a 10000-point record give 5000. If the length query fails, the length falls back to 0.
		/// </summary>
		public virtual int getGatedRecordlength(System.String Source)
		{
			int nWfmlen = 0;
			try
			{
				nWfmlen = getRecordLength(Source);
			}
			catch (System.Exception e)
			{
                SupportClass.WriteStackTrace(e, System.Console.Error);
			}
			if (CursorGatingRequired)
			{
				int aGatedfieldRecordLength = (int) ((CURSOR_WFM_IMPORT_STOP_PERCENTAGE - CURSOR_WFM_IMPORT_START_PERCENTAGE) * nWfmlen) / 100;
				return aGatedfieldRecordLength;
			}
			else
				return nWfmlen;
		}
		
		
		public virtual int getGatingStartIndex(System.String Source)
		{
			// 		Ptoff relative to the input time sequence. Represents the offset(in
			// 		samples ) for the point at which data is acquired(horizontal center
			// 		the screen)
			int nWfmlen = 0;
			try
			{
				nWfmlen = getRecordLength(Source);
			}
			catch (System.Exception e)
			{
                SupportClass.WriteStackTrace(e, System.Console.Error);
			}
			// This is the first gated sample; a start of 25 on 10000 points gives 2500. It uses
			// the stored start even when gating is off.
			int nOffSet = (int) (CURSOR_WFM_IMPORT_START_PERCENTAGE * nWfmlen) / 100;
			return nOffSet;
		}
		
		
		/// <summary>  Get the (acquisition) record length for a given wavform source
		/// 
		/// </summary>
		/// <param name="aWfm">
		/// </param>
		/// <returns> Acquisition record length
		/// </returns>
		public virtual int getRecordLength(System.String sourceName)
		{
			try
			{
				// This local proxy hides the aWfmpreProxy field, so a fresh lookup is made on
				// every call.
				WfmpreSystemProxy aWfmpreProxy = WfmpreSystemProxy.GetWfmpreSystemProxy();
				aLength = aWfmpreProxy.getAvailableRecLength(sourceName);
			}
			catch (System.Exception t)
			{
				throw new PWRException("E110");
			}
			return aLength;
		}
		
		
		/// <summary>  Inquire the acquisition sampling rate
		/// 
		/// </summary>
		/// <returns></returns>
		public virtual double getRefSamplingRate(System.String source)
		{
			double aSamplingRate = 0;
			try
			{
				aSamplingRate = aWfmpreProxy.getXincr(source);
			}
			catch (System.Exception t)
			{
				throw new PWRException("E110");
			}
			return aSamplingRate;
		}
		
		
		/// <summary>  Get a list of spans given the acquisition and waveform lengths
		/// 
		/// </summary>
		/// <param name="aLength">
		/// </param>
		/// <returns>
		/// </returns>
		protected internal virtual System.Collections.ArrayList getSpansForLength(int acqLength, int wfmLength)
		{
			
			
			System.Collections.ArrayList theSetOfSpans = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
			
			
			double runningStart = DEFAULT_MIN_CHUCK_SIZE_IN_PERCENTAGE;
			double aMaxWfmPercentageSize = DEFAULT_MAX_CHUCK_SIZE_IN_PERCENTAGE;
			double startIndex = runningStart;
			int MaxChunkLength = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MAX_CHUNK_LENGTH; 
			
			double span;
			if (wfmLength < acqLength)
			{
				// A waveform shorter than the acquisition covers only its own share of the record;
				// for example, 500 of 1000 gives 50 percent.
				span = (aMaxWfmPercentageSize * wfmLength / acqLength) - runningStart;
			}
			else
			{
				span = aMaxWfmPercentageSize - runningStart;
				wfmLength = (int) System.Math.Min(wfmLength, acqLength);
			}
			
			double allowedEnd = System.Math.Min(aMaxWfmPercentageSize, startIndex + span);
			
			//We want small chunks of data if the data was downloaded, 
			//so process in manageable chunks
			
			int spanChunks = MaxChunkLength;
			
			double aCheck = (((double) wfmLength) / ((double) spanChunks)) * span / 100;
			// When everything fits in one chunk, no subdivision is done and a single span from the
			// start to allowedEnd is added.
			if (1 < aCheck)
			{
				
				//if sampleLength ends being exactly a power of 2 then subdivide 
				//further (don't see why necessary)
				int ck = 2;
				while (ck < aCheck)
				{
					ck *= 2;
				}
				span /= ck;
				
				double thisChunkEnd = startIndex + span;
				
				while (thisChunkEnd < allowedEnd)
				{
					theSetOfSpans.Add(new WaveformSpan(startIndex, thisChunkEnd));
					startIndex = thisChunkEnd;
					thisChunkEnd += span;
				}
			}
			// The last span always ends exactly at allowedEnd, which absorbs any floating-point
			// remainder of repeated additions.
			theSetOfSpans.Add(new WaveformSpan(startIndex, allowedEnd));
			//end of while which subdivides if we bumped up against file chunk size
			
			return theSetOfSpans;
		}
		
		
		/// <summary>  Initialize the Resources used by the Chunker module
		/// 
		/// </summary>
		public virtual void  initialize()
		{
			aCursorProxy = CursorSystemProxy.GetCursorSystemProxy();
			aWfmpreProxy = WfmpreSystemProxy.GetWfmpreSystemProxy();
			aVerProxy = VerticalSystemProxy.GetVerticalSystemProxy();
		}
		
		/// <summary>   method to perform Cursor Setup
		/// 
		/// </summary>
		/// <param name="source">
		/// </param>
		public virtual void  invokeCursorforimport(System.String source)
		{
			
			aCursorProxy.CursorSource = source;
			
			ScopeProxyRegistry.Registry.getGpibDevice().send("CURSOR:MODE " + WaveformChunkingModuleInterface_Fields.CURSOR_MODE_INDEPENDENT);
			aCursorProxy.HbarsPosition1AsPercent = 0.0d;
			
			aCursorProxy.HbarsPosition2AsPercent = 90.0d;
			
			
			aCursorProxy.Function = WaveformChunkingModuleInterface_Fields.CURSOR_TYPE_VBARS;
		}
		
		/// <summary>  Return the ImportRequired
		/// 
		/// </summary>
		/// <returns> ImportRequired
		/// </returns>
		public virtual bool isImportRequired()
		{
			return importRequired;
		}
		
		
		/// <summary>  Check if curson is bounded with respect to given source
		/// 
		/// </summary>
		/// <param name="Source">
		/// </param>
		/// <returns>
		/// </returns>
		public virtual bool iscursurbounded(System.String Source, int divisions)
		{
			bool status = false;
			// The bounds check runs only at 8 divisions; any other count is treated as bounded.
			if (divisions == 8)
			{
				int old1 = 1;
				
				// get Cursor Positions 
				double c1 = aCursorProxy.VbarsPosition1;
				double c2 = aCursorProxy.VbarsPosition2;
				double temp = 0;
				
				// swap Cursors if c2 < c1
				if (c1 > c2)
				{
					temp = c2;
					c2 = c1;
					c1 = temp;
				}
				
				// get Waveform original Record Length 
				int WfmpreRecordLength = aWfmpreProxy.getRecordLength(Source);
				int recordLength = WfmpreRecordLength;
				// Reset Data Start and stop to old state 
				aWfmpreProxy.Source = Source;
				aWfmpreProxy.DataStart = old1;
				aWfmpreProxy.DataStop = recordLength;
				
				// get PT_OFF and XINCR
				int PT_OFF = aWfmpreProxy.getPt_off(Source);
				double XINCR = aWfmpreProxy.getXincr(Source);
				
				// find the limits of the cursors
				double lowLimit = -(PT_OFF * XINCR);
				double uppLimit = (recordLength - PT_OFF) * XINCR;
				// check if they are bounded by Record Length
				if (c1 < lowLimit || c2 > uppLimit)
				{
					status = false;
				}
				else
				{
					status = true;
				}
			}
			else
			{
				return true;
			}
			return status;
		}
		
		
		/// <summary>  Perform a Chunk of Data transfer Active after cursor setup only if
		/// 
		/// </summary>
		/// <param name="source">
		/// </param>
		public virtual void  performChunkingOperation(System.String source)
		{
			// The span list is rebuilt on every call, so earlier spans are discarded. Without both
			// chunking and import, the list holds one 0 to 100 percent span.
			aSetOfSpans = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
			// Checks the Chunking required option
			if (!ChunkingRequired || !isImportRequired())
			{
				
				aSetOfSpans.Add(new WaveformSpan(DEFAULT_MIN_CHUCK_SIZE_IN_PERCENTAGE, DEFAULT_MAX_CHUCK_SIZE_IN_PERCENTAGE));
			}
			else if (ChunkingRequired && isImportRequired())
			{
				int length;
				
				if (CursorGatingRequired)
				{
					
					int aconfigCh_count = PWR2App.Application.WfmController.calculateNumberOfDivision(source);
					if (!iscursurbounded(source, aconfigCh_count))
					{
						throw new PWRException("E108");
					}
					// A gated import is one span between the cursor percentages and is not
					// subdivided.
					aSetOfSpans.Add(new WaveformSpan(getCURSOR_WFM_IMPORT_START_PERCENTAGE(), getCURSOR_WFM_IMPORT_STOP_PERCENTAGE()));
					length = getGatedRecordlength(source);
					setRecordLength(length);
				}
				else
				{
					length = 0;
					try
					{
						length = getRecordLength(source);
					}
					catch (System.Exception e)
					{
						throw new PWRException("E102");
					}
					setRecordLength(length);
					// Passing the same length twice makes the whole record, 0 to 100 percent, be
					// chunked.
					aSetOfSpans = getSpansForLength(length, length);
				}
			}
		}
		
		
		/// <summary>  Set the CURSOR_WFM_IMPORT_START_PERCENTAGE to
		/// newCURSOR_WFM_IMPORT_START_PERCENTAGE
		/// 
		/// </summary>
		/// <param name="newCURSOR_WFM_IMPORT_START_PERCENTAGE">
		/// </param>
		public virtual void setCURSOR_WFM_IMPORT_START_PERCENTAGE(double newCURSOR_WFM_IMPORT_START_PERCENTAGE)
		{
			CURSOR_WFM_IMPORT_START_PERCENTAGE = newCURSOR_WFM_IMPORT_START_PERCENTAGE;
		}
		
		
		/// <summary>  Set the CURSOR_WFM_IMPORT_STOP_PERCENTAGE to
		/// newCURSOR_WFM_IMPORT_STOP_PERCENTAGE
		/// 
		/// </summary>
		/// <param name="newCURSOR_WFM_IMPORT_STOP_PERCENTAGE">
		/// </param>
		public virtual void setCURSOR_WFM_IMPORT_STOP_PERCENTAGE(double newCURSOR_WFM_IMPORT_STOP_PERCENTAGE)
		{
			CURSOR_WFM_IMPORT_STOP_PERCENTAGE = newCURSOR_WFM_IMPORT_STOP_PERCENTAGE;
		}
		
		
		/// <summary>  Initialize Cursors for Wfm Import
		/// 
		/// </summary>
		public virtual void  setCursorRangeforWfmImport()
		{
			double cursorvalue1, cursorvalue2;
			double temp = 0;
			
			// The cursor function is compared without regard to case; cursorvalue1 is kept as the
			// lower one, so start is never above stop.
			if (aCursorProxy.Function.ToUpper().Equals(WaveformChunkingModuleInterface_Fields.CURSOR_TYPE_VBARS.ToUpper()))
			{
				cursorvalue1 = aCursorProxy.VbarsPosition1AsPercent;
				cursorvalue2 = aCursorProxy.VbarsPosition2AsPercent;
				if (cursorvalue1 > cursorvalue2)
				{
					temp = cursorvalue2;
					cursorvalue2 = cursorvalue1;
					cursorvalue1 = temp;
				}
				setCURSOR_WFM_IMPORT_START_PERCENTAGE(cursorvalue1);
				setCURSOR_WFM_IMPORT_STOP_PERCENTAGE(cursorvalue2);
				
				System.String csource = aCursorProxy.CursorSource;
				int aconfigCh_count = PWR2App.Application.WfmController.calculateNumberOfDivision(csource);
				if (!iscursurbounded(csource, aconfigCh_count))
				{
					throw new PWRException("E108");
				}
			}
			else
			{
				PWR2App.Application.Notifier.notifyError("The cursor type specified is not vertical bars");
			}
		}
		
		
		/// <summary>  Set the ImportRequired to newImportRequired
		/// 
		/// </summary>
		/// <param name="newImportRequired">
		/// </param>
		public virtual void setImportRequired(bool newImportRequired)
		{
			importRequired = newImportRequired;
		}
		
		/// <summary>  Set the FieldRecordLength to newFieldRecordLength
		/// 
		/// </summary>
		/// <param name="newFieldRecordLength">
		/// </param>
		public virtual void setRecordLength(int newFieldRecordLength)
		{
			fieldRecordLength = newFieldRecordLength;
		}
	}
}
