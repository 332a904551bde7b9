/*
 * Runs the shared steps of a modulation analysis on one source waveform; subclasses supply the
 * per-edge measurement. initialize obtains the WAM interfaces, setupInit configures the source,
 * chunking, plotter and cursor, and triggerSetup runs the acquisition for live sources. preExecute
 * then loads the waveform, copies the gate's boundary samples into the samples outside the gate,
 * checks the reference levels and runs edge finding into edgeBufOne. After that, setFirstEdgeSlope
 * and the subclass's setupIndexIncrement fix how getEdgeDataAt walks the edges. Values go into a
 * running Statistics object through updateStatsPwr. Results come from the shared MADataController
 * singleton.
 */
using System;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.modulationanalysis;
using beltara.dso.meas;
using beltara.util;
using Zalrotor.Scope.Applications.PWR.interfaces;
using beltara.tds.proxies;
using beltara.api.tds.waveform;
using Zalrotor.Scope.Applications.PWR.cam;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.interfaces.cam;
using Zalrotor.Scope.Applications.PWR.wfm;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// This class encapsulates the common functionality of the modulation analysis algorithms.
	/// </summary>
	public abstract class ModulationAnalysisAlgorithm : PWRAlgorithm, beltara.util.ResultProvider, Zalrotor.Scope.Applications.PWR.interfaces.modulationanalysis.MAInterface
	{
		public abstract string ValueUnits
		{				
			get;				
		}		

		/// <summary>
		/// Type code of the first edge, read from the result WAM by setFirstEdgeSlope; it keeps its
		/// old value if that read throws.
		/// </summary>
		protected internal sbyte slopeStateFirst;
		/// <summary>
		/// Refers to the WAM controller's shared time-edge buffer, assigned in initializeWAM; only
		/// the first edgeBufSizeOne entries are valid for the current record.
		/// </summary>
		protected internal double[] edgeBufOne = null;
		protected internal int edgeBufSizeOne;
		protected internal int[] edgeBufIndexOne;
		/// <summary>
		/// increment, startIndex and carryOver define the logical edge sequence read by
		/// getEdgeDataAt: carryOver edges from lastCarryOverEdge come first, then every
		/// increment-th buffer entry from startIndex onward.
		/// </summary>
		protected internal int increment = 1;
		protected internal int startIndex = 0;
		protected internal int carryOver = 0;
		/// <summary>
		/// Holds one element, so a carryOver above 1 would index past it in getEdgeDataAt.
		/// </summary>
		protected internal double[] lastCarryOverEdge = new double[1];
	
		protected internal beltara.apps.dso.algo.wam.interfaces.ConstructionWAMInterface aConstInterface = null;
		protected internal beltara.apps.dso.algo.wam.interfaces.ResultWAMInterface aResultInterface = null;
		protected internal beltara.apps.dso.algo.wam.interfaces.ExecuteWAMInterface anExecInterface = null;
		protected internal Zalrotor.Scope.Applications.PWR.interfaces.cam.CAMInputsInterface anIn = null;
		protected internal Zalrotor.Scope.Applications.PWR.interfaces.cam.CAMExecuteInterface anExec = null;
		/// <summary>
		/// When gated, preExecute fills gatedStartIndex and gatedStopIndex as an inclusive sample
		/// range from the chunking module.
		/// </summary>
		protected internal bool isGated = false;
		protected internal int gatedStartIndex = 0;
		protected internal int gatedStopIndex = 0;
		protected internal Zalrotor.Scope.Applications.PWR.modulationanalysis.MATimeTrend aWfmPlotter;
		protected internal Zalrotor.Scope.Applications.PWR.util.Statistics aMAStatistics;
		protected internal Zalrotor.Scope.Applications.PWR.modulationanalysis.MADataController aMADataCon;
		protected internal static int MAX_CARRY_OVER = 1;
		protected internal static int MIN_EDGES_REQUIRED = 2;

		protected internal string source;
		/// <summary>
		/// Stays live unless setupInit or findSourceType finds the source among the reference
		/// waveforms.
		/// </summary>
		protected internal string sourceType = interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE;
		protected internal bool isFirstRun = false;
		protected internal string refLevelType;
		protected internal string refDestn;
		protected internal string polarity;
		/// <summary>
		/// hystLevel and refLevel are used when refLevelType does not end in "Absolute";
		/// checkVoltageLevels rejects their sum above 100. Otherwise the abs* pair is passed to the
		/// WAM.
		/// </summary>
		protected internal double hystLevel;
		protected internal double refLevel;
		protected internal string edge;
		/// <summary>
		/// linkCursor places the destination cursor at this value. updateStatsPwr declares a local
		/// of the same name, so its mean is not stored here.
		/// </summary>
		protected internal double mean;
		protected internal double max;
		protected internal bool isVolt;
		protected internal double abshystLevel;
		protected internal double absrefLevel;
		/// <summary>
		/// Fetches the shared plotter and data controller through their static getters; the
		/// constructor calls it so both are set before any other member runs.
		/// </summary>
		private void  InitBlock()
		{
			aWfmPlotter = Zalrotor.Scope.Applications.PWR.modulationanalysis.MATimeTrend.getMATimeTrend();
			aMADataCon = Zalrotor.Scope.Applications.PWR.modulationanalysis.MADataController.getMADataController();
		}
		public abstract void  setupIndexIncrement();

		public abstract void  resetProfile();
		
		/// <summary> Number of edges available to the algorithm, including
		/// the carried over edges.
		/// </summary>
		protected internal virtual int EdgeBufferLength
		{
			// Example: with increment 1, edgeBufSizeOne 10, startIndex 1 and carryOver 1, the
			// length is 10. With increment 2 and 10 edges it is 5 + carryOver, and startIndex is
			// ignored. With 9 edges and startIndex 1 it is 5 - 1 + carryOver.
			get
			{
				// enough mem has to be allocated to accomodate
				// the carryover edges.
				if (increment == 1)
				{
					return (edgeBufSizeOne - startIndex) + carryOver;
				}
				else
				{
					// increment = 2;
					if ((edgeBufSizeOne % 2) == 0)
					{
						return edgeBufSizeOne / 2 + carryOver;
					}
					else
					{
						return ((edgeBufSizeOne + 1) / 2 - startIndex) + carryOver;
					}
				}
			}			
		}
		public virtual System.Collections.ArrayList Results
		{
			get
			{
				// Comes from the MADataController singleton, so every instance returns the same
				// vector.
				return aMADataCon.getMADataVector();
			}			
		}
		public virtual System.Collections.ArrayList ResultsPosition
		{
			get
			{
				return aMADataCon.getMADataPositionVector();
			}			
		}
		public virtual Statistics Statistics
		{
			get
			{
				return aMAStatistics;
			}			
		}

		public override bool FreeRun
		{
			get
			{
				// Reads the application-wide common configuration, not this instance's sourceType
				// field.
				if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		public override bool SingleNoAcq
		{
			get
			{
				return true;
			}
		}

		public override bool CommonConfigCurrentSourceReq
		{
			get
			{
				return false;
			}
		}

		/// <summary> Constructor for ModulationAnalysisAlgorithm,
		/// Initializes private variables.
		/// 
		/// </summary>
		/// <param name="aParent">the parent Measurement object.
		/// 
		/// </param>
		/// 
		public ModulationAnalysisAlgorithm(AbstractMeasurement aParent):base(aParent)
		{
			InitBlock();
		}
		/// <summary>
		/// Measures the source's minimum and maximum with immediate measurements, gated by the
		/// cursors when isGated. It then rejects levels the waveform cannot cross. The local max
		/// hides the field of the same name.
		/// </summary>
		public virtual void  checkVoltageLevels()
		{
			isVolt = refLevelType.EndsWith("Absolute");
			MeasurementSystemProxy msProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
			CursorSystemProxy cursorProxy = CursorSystemProxy.GetCursorSystemProxy();
			if (isGated)
			{
				msProxy.GatingState = interfaces.constants.Constants_Fields.CURSOR_GATING_STATE_ON;
			}
			msProxy.ImmediateSource1 = source;
			msProxy.ImmediateType = "MINIMUM";
			double min = msProxy.ImmediateValue;
			msProxy.ImmediateType = "MAXIMUM";
			double max = msProxy.ImmediateValue;
			double loVolt, hiVolt;
			int flag = 0;
			if (!isVolt)
			{
				// Percentage mode checks only that the level plus the hysteresis fits within 100;
				// the measured min and max are not used here.
				if (refLevel + hystLevel > 100)
				{
					throw new PWRException("E605");
				}
			}
			else
			{
				// Absolute mode uses a band centred on the reference level. Example: ref 2 V and
				// hysteresis 1 V give 1.5..2.5. max 3 with min 1 passes. max 3 with min 2 sets
				// flag (min inside the band). max 2 with min 1 sets flag (max inside the band).
				loVolt = absrefLevel - abshystLevel / 2;
				hiVolt = absrefLevel + abshystLevel / 2;
				if (max < loVolt)
				{
					flag = 1;
				}
				else if (min > hiVolt)
				{
					flag = 1;
				}
				// if the waaveform max is > hysteresis level then
				// alow edge finding if the wf goes < ref level -hyst.
				if (max > hiVolt)
				{
					if (min < hiVolt)
					{
						if (min > loVolt)
						{
							flag = 1;
						}
					}
				}
				else if (max > loVolt)
				{
					// hystlo < max < hystHi
					if (max < hiVolt)
					{
						if (min < loVolt)
						{
							flag = 1;
						}
						else if (min < hiVolt)
						{
							if (min > loVolt)
							{
								flag = 1;
							}
						}
					}
				}
			}
			if (1 == flag)
			{
				throw new PWRException("E252");
			}
			// Gating is turned back off and the cursor function set to vertical bars only after
			// both checks pass.
			if (isGated)
			{
				msProxy.GatingState = interfaces.constants.Constants_Fields.CURSOR_GATING_STATE_OFF;
				cursorProxy.Function = CAMConstants_Fields.CURSOR_TYPE_VBARS;
			}
		}
		
		/// <summary> finds the source type. If the source is one of the
		/// channels then it is a live channel, else if the source is
		/// one of the reference wfms then its a ref wfm.
		/// 
		/// </summary>
		protected internal virtual void  findSourceType()
		{
			// Checks four live and reference channel entries. A match on a math source sets live
			// without leaving the loop. If nothing matches, sourceType keeps its previous value.
			for (int i = 0; i < 4; i++)
			{
				if (source.Equals(Constants_Fields.CHANNELS_LIVE[i]))
				{
					sourceType = Constants_Fields.SOURCE_TYPE_LIVE;
					return;
				}
				else if (source.Equals(interfaces.constants.Constants_Fields.MATH1) || source.Equals(interfaces.constants.Constants_Fields.MATH2) || source.Equals(interfaces.constants.Constants_Fields.MATH3) || source.Equals(interfaces.constants.Constants_Fields.MATH4))
				{
					sourceType = Constants_Fields.SOURCE_TYPE_LIVE;
				}
				else if (source.Equals(Constants_Fields.CHANNELS_REF[i]))
				{
					sourceType = Constants_Fields.SOURCE_TYPE_REF;
					return;
				}
			}
		}

		/// <summary> Algorithm execution.
		/// Initializes the needed profiles.
		/// </summary>
		public override void  execute()
		{
			// Clears the statistics and result buffer, then gives the plotter the scale, offset
			// and length of the waveform loaded in preExecute, plus the source's division count.
			aMAStatistics.reset();
			aMADataCon.allocateMABuffer();
			aWfmPlotter.resetProfile();
			aWfmPlotter.setSourceHorizScale(getVoltageWfm().HorizontalScale);
			aWfmPlotter.setSourceHorizOffset(getVoltageWfm().HorizontalOffset);
			aWfmPlotter.setSourceWfmLength(getVoltageWfm().Length);
			aWfmPlotter.setSourceNoOfHorizDivisions(PWR2App.Application.WfmController.calculateNumberOfDivision(source));
		}

		/// <summary> Returns the i th element of the edge data, taking the
		/// carried over edges into account.
		/// 
		/// </summary>
		/// <param name="i">the index
		/// 
		/// </param>
		/// <returns> the time of the ith edge
		/// 
		/// </returns>
		/// 
		protected internal virtual double getEdgeDataAt(int i)
		{
			// Example: carryOver 1, startIndex 1, increment 2. Index 0 gives lastCarryOverEdge[0],
			// index 1 gives edgeBufOne[1], and index 2 gives edgeBufOne[3]. Callers should keep i
			// below EdgeBufferLength.
			if (i < carryOver)
			{
				return lastCarryOverEdge[i];
			}
			return edgeBufOne[startIndex + (i - carryOver) * increment];
		}
		
		/// <summary> Getter method for the voltageWfm.
		/// 
		/// </summary>
		public virtual StaticAllocatedShortWaveform getVoltageWfm()
		{
			return (PWR2App.Application.WfmController.SourceOneWfm);
		}
		
		/// <summary> initialize the WAMs for edge finding.</summary>
		public virtual void  initializeWAM()
		{
			PWR2App app = PWR2App.Application;
			WamControllerInterface wamController = app.WamController;
			sbyte sourceByte = wamController.getWamChannelSourcebyte(source);
			beltara.apps.dso.algo.wam.util.WfmChunkInfo.getWfmChunkInfo(sourceByte).CarryoverFlag = false;
			beltara.apps.dso.algo.wam.WAMController.resetAll();
			aConstInterface.setChannel(sourceByte);
			edgeBufOne = wamController.TimeEdgeBuffer1;
			edgeBufIndexOne = wamController.IndexEdgeBuffer1;
			
			aConstInterface.Waveform = getVoltageWfm();
			aConstInterface.setEdgeBuffer(edgeBufOne);
			aConstInterface.EdgeIndexBuffer = edgeBufIndexOne;
			aConstInterface.isEdgeIndexrequired(true);
			aConstInterface.setRefLevelID(7);
			if (isVolt)
			{
				aConstInterface.setRefLevel(absrefLevel);
				aConstInterface.Hysteresis = abshystLevel;
			}
			else
			{
				aConstInterface.setRefLevel(refLevel);
				aConstInterface.Hysteresis = hystLevel;
			}
			aConstInterface.isHysteresisInVolt(isVolt);
			/* The edge finding wam requires the search type. Since we want to search both
			rising and falling edges both slopes are passed*/
			aConstInterface.setSlope(3);
			// Any failure in edge finding or in reading the count becomes E103. edgeBufSizeOne
			// then keeps its previous value.
			try
			{
				anExecInterface.executeEdgeFinding();
				edgeBufSizeOne = aResultInterface.NumEdgesInBufferOne;
			}
			catch (System.Exception e1)
			{
				throw new PWRException("E103");
			}
		}

		/// <summary> Gets the WAM interfaces and creates the statistics object.</summary>
		public virtual void  initialize()
		{
			try
			{
				aConstInterface = beltara.apps.dso.algo.wam.WAMController.getConstructionWAMController(9);
				aResultInterface = beltara.apps.dso.algo.wam.WAMController.ResultWAMController;
				anExecInterface = beltara.apps.dso.algo.wam.WAMController.ExecuteWAMController;
			}
			catch (beltara.apps.dso.algo.wam.util.WAMException e1)
			{
				throw new PWRException("E103");
			}
			aMAStatistics = new Zalrotor.Scope.Applications.PWR.util.Statistics();
		}

		/// <summary>
		/// Order matters. The cursor range is set and the gate checked before the levels are
		/// measured, and the waveform is loaded and flattened outside the gate before edge finding.
		/// setupIndexIncrement runs last, after the edges exist.
		/// </summary>
		public override void  preExecute(System.Object currentItem)
		{
			PWR2App app = PWR2App.Application;
			Zalrotor.Scope.Applications.PWR.wfm.WfmController wfmController = app.WfmController;
			WaveformChunkingModuleInterface wcmInterface = app.WfmChunkModule;
			if (isGated)
			{
				wcmInterface.invokeCursorforimport(source);
			}
			checkSource(sourceType, source);
			
			// Only the first gated run after setupInit shows the confirmation (skipped in stress
			// mode) and fixes the cursor range for import.
			if(isFirstRun && isGated)
			{
				if(!PWR2App.Application.InStressMode)
				{
				ShowCursorConfirmerMessage();
				}
				wcmInterface.setCursorRangeforWfmImport();
				isFirstRun= false;
			}
			double recordLength = wcmInterface.getRecordLength(source);
			int gatedRecordlength = wcmInterface.getGatedRecordlength(source);
			// A gated span shorter than four samples is rejected with E251.
			if (gatedRecordlength < 4)
			{
				throw new PWRException("E251");
			}
			
			gatedStartIndex = wcmInterface.getGatingStartIndex(source);;
			// Stop index is inclusive. For example, start 100 and length 50 give samples 100 to
			// 149.
			gatedStopIndex = gatedStartIndex - 1 + gatedRecordlength;
			checkVoltageLevels();
			
			try
			{
				wfmController.SourceOne = source;
				// currentItem must be a WaveformSpan; any other type makes the cast throw.
				wfmController.processSourceOneWaveform((WaveformSpan) currentItem);
			}
			catch (ErrorException e1)
			{
				throw new PWRException("E102");
			}
			
			// trace is the waveform's own data array, so the writes below change the samples the
			// WAM will search.
			short[] trace = getVoltageWfm().data;
			// fill the nonGatedArea
			int i;
			// Samples before the gate take the first gated value and samples from the stop index
			// on take the last. Flat regions hold no crossings, so edges are found only inside the
			// gate.
			if (isGated)
			{
				for (i = 0; i < gatedStartIndex; i++)
				{
					trace[i] = trace[gatedStartIndex];
				}
				for (i = gatedStopIndex; i < recordLength; i++)
				{
					trace[i] = trace[gatedStopIndex];
				}
			}
			MeasurementSystemProxy msProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
			CursorSystemProxy cursorProxy = CursorSystemProxy.GetCursorSystemProxy();
			if (isGated)
			{
				msProxy.GatingState = interfaces.constants.Constants_Fields.CURSOR_GATING_STATE_ON;
			}
			initializeWAM();
			if (isGated)
			{
				msProxy.GatingState = interfaces.constants.Constants_Fields.CURSOR_GATING_STATE_OFF;
				cursorProxy.Function = CAMConstants_Fields.CURSOR_TYPE_VBARS;
			}
			setFirstEdgeSlope();
			setupIndexIncrement();
		}
		
		/// <summary> Default algorithm execution.
		/// Implementation of Measurement.execute().
		/// </summary>
		public override void  pwrExecute()
		{
		}
		public override void  resultsReady()
		{
		}
		
		/// <summary> Gets the type of the first non-carryover edge.</summary>
		public virtual void  setFirstEdgeSlope()
		{
			// A failure is only written to the error console; the method does not throw.
			try
			{
				slopeStateFirst = beltara.apps.dso.algo.wam.WAMController.ResultWAMController.FirstEdgeOneType;
			}
			catch (System.Exception e)
			{
				SupportClass.WriteStackTrace(e, System.Console.Error);
			}
		}
		
		/// <summary> Sets up the source, chunking, plotter and cursors.</summary>
		/// <seealso cref="Measurement.setupInit*">
		/// </seealso>
		public override void  setupInit()
		{
			// Marks the next preExecute as the first run and rejects a destination equal to the
			// source with E306. The source is classified the same way as in findSourceType.
			isFirstRun = true;
			if (source.Equals(refDestn))
			{
				throw new PWRException("E306");
			}
			for (int i = 0; i < 4; i++)
			{
				if (source.Equals(Constants_Fields.CHANNELS_LIVE[i]))
				{
					sourceType = Constants_Fields.SOURCE_TYPE_LIVE;
					break;
				}
				else if (source.Equals(interfaces.constants.Constants_Fields.MATH1) || source.Equals(interfaces.constants.Constants_Fields.MATH2) || source.Equals(interfaces.constants.Constants_Fields.MATH3) || source.Equals(interfaces.constants.Constants_Fields.MATH4))
				{
					sourceType = Constants_Fields.SOURCE_TYPE_LIVE;
				}
				else if (source.Equals(Constants_Fields.CHANNELS_REF[i]))
				{
					sourceType = Constants_Fields.SOURCE_TYPE_REF;
					break;
				}
			}
			// Scope gating is switched off; cursor gating in the chunking module follows isGated.
			// Import is turned on and chunking off before performChunkingOperation runs.
			PWR2App.Application.CommonConfigController.scopeGatingOff();
			Zalrotor.Scope.Applications.PWR.wfm.CommonConfiguration ccInterface = PWR2App.Application.CommonConfigController;
			ccInterface.setSourceCommonConfigReq(false);
			ccInterface.VoltageSource = source;
			ccInterface.setSourceType(sourceType);
			ccInterface.performSetup();
			WaveformChunkingModuleInterface wcmInterface = PWR2App.Application.WfmChunkModule;
			wcmInterface.ChunkingRequired = false;
			wcmInterface.setImportRequired(true);
			if (isGated)
			{
				wcmInterface.CursorGatingRequired = true;
			}
			else
			{
				wcmInterface.CursorGatingRequired = false;
			}
			wcmInterface.performChunkingOperation(source);
			aWfmPlotter.DestinationName = refDestn;
			aWfmPlotter.turnProfileWfmOff();
			// The application's current algorithm must implement MAInterface, or these casts
			// throw.
			aWfmPlotter.StatSource = (Zalrotor.Scope.Applications.PWR.interfaces.modulationanalysis.MAInterface) PWR2App.Application.Measurement.getAlgorithm();
			aWfmPlotter.setValueSource((Zalrotor.Scope.Applications.PWR.interfaces.modulationanalysis.MAInterface) PWR2App.Application.Measurement.getAlgorithm());
			anIn = CAMController.CAMInputsInterface;
			try
			{
				// A failure here is only logged. anExec then keeps its previous value for
				// associateCursor below.
				anExec = CAMController.CAMExecuteInterface;
			}
			catch (System.Exception e1)
			{
				SupportClass.WriteStackTrace(e1, System.Console.Error);
			}
			// Sets up one independent horizontal-bar cursor on the source and associates it at
			// 100. An association failure becomes E113.
			anIn.reset();
			anIn.setCursorMode(CAMConstants_Fields.CURSOR_MODE_INDEPENDENT);
			anIn.setNumberOfCursors(1);
			anIn.setSource(source);
			anIn.setCursorPositionType(CAMConstants_Fields.CURSOR_POSITION_TIME_STAMP);
			anIn.setCursorType(CAMConstants_Fields.CURSOR_TYPE_HBARS);
			try
			{
				anExec.associateCursor(100);
			}
			catch (System.Exception e1)
			{
				throw new PWRException("E113");
			}
			anIn.setCursorType(CAMConstants_Fields.CURSOR_TYPE_HBARS);
		}

		/// <summary> Updates the statistics with the given range of values.
		/// </summary>
		/// <param name="data">the values
		/// </param>
		/// <param name="start">the starting index
		/// </param>
		/// <param name="stop">the stop index
		/// 
		/// </param>
		protected internal virtual void  updateStatsPwr(double[] data, int start, int stop)
		{
			// Adds data[start..stop] (inclusive, stop >= start) to the running statistics. The
			// first pass finds the sum and the acquisition min and max with their indices.
			double val;
			int j, lcStart, lcStop, currPop;
			int jPrevPop = 0; 
			double stdDev;
			double currentSum = 0D;
			double meanDiff; // used in the statistics of the algorithm
			double mean;
			int currTotalPop;
			double prevSum;
			double dataSum;
			double prevStdDev, prevMean, prevMeanDiff;
			double meanDiffSum;/* For correction of roundoff erros while comoputing the  
			meandifference -mean of the population*/
			double wfmMin, wfmMax;
			int maxArg, minArg;
			jPrevPop = 0;
			int length = stop - start + 1;
			wfmMin = wfmMax = data[start];
			minArg = start;
			maxArg = start;
			dataSum = 0;
			for (j = start; j <= stop; j++)
			{
				val = data[j];
				dataSum += val;
				if (val > wfmMax)
				{
					maxArg = j;
					wfmMax = val;
				}
				else if (val < wfmMin)
				{
					minArg = j;
					wfmMin = val;
				}
			}
			aMAStatistics.setAcqMin(wfmMin);
			aMAStatistics.setAcqMax(wfmMax);
			aMAStatistics.setAcqMinIndex(minArg);
			aMAStatistics.setAcqMaxIndex(maxArg);
			currPop = aMAStatistics.Population; //=cumulativePop
			// An empty population gets the sample deviation with an n-1 divisor; a single value
			// gives 0.
			if (0 == currPop)
			{
				aMAStatistics.Min = wfmMin;
				aMAStatistics.Max = wfmMax;
				currTotalPop = length;
				mean = dataSum / currTotalPop;
				if (1 == length)
				{
					stdDev = 0;
				}
				else
				{
					for (j = start; j <= stop; j++)
					{
						val = data[j] - mean;
						currentSum += val * val;
					}
					stdDev = System.Math.Sqrt(currentSum / (currTotalPop - 1));
				}
			}
			else
			{
				// calculate Min, max ,variance
				aMAStatistics.Min = System.Math.Min(wfmMin, aMAStatistics.Min);
				aMAStatistics.Max = System.Math.Max(wfmMax, aMAStatistics.Max);
				currTotalPop = currPop + length;
				prevMean = aMAStatistics.Mean;
				
				// Merges with the stored results. prevStd²·(n-1) recovers the old squared
				// deviations, and n·meanDiff² moves them to the new mean. Example: stored {1,3}
				// (mean 2, std √2) plus {5} give mean 3 and sum 4+2+2=8, so std √(8/2)=2.
				prevSum = currPop * prevMean; 
				mean = (prevSum + dataSum) / currTotalPop; 
				meanDiff = mean - prevMean;
				
				prevStdDev = aMAStatistics.StandardDeviation;
				prevMeanDiff= prevStdDev * prevStdDev * (currPop - 1);
				
				for (j = start; j <= stop; j++)
				{
					val = data[j] - mean;
					currentSum += val * val;
				}
				
				currentSum += prevMeanDiff + currPop * meanDiff * meanDiff;
				stdDev = System.Math.Sqrt(currentSum / (currTotalPop - 1));
			}
			aMAStatistics.Population = currTotalPop;
			aMAStatistics.Mean = mean;
			aMAStatistics.StandardDeviation = stdDev;
		}
		
		/// <summary> API to link the cursor to the reference level on the wfm.</summary>
		public virtual void  linkCursor()
		{
			// When gated, the source cursor is set up again exactly as in setupInit. Then a cursor
			// on refDestn is placed at the mean field.
			if (isGated)
			{
				anIn.reset();
				anIn.setCursorMode(CAMConstants_Fields.CURSOR_MODE_INDEPENDENT);
				anIn.setNumberOfCursors(1);
				anIn.setSource(source);
				anIn.setCursorPositionType(CAMConstants_Fields.CURSOR_POSITION_TIME_STAMP);
				anIn.setCursorType(CAMConstants_Fields.CURSOR_TYPE_HBARS);
				try
				{
					anExec.associateCursor(100);
				}
				catch (System.Exception e1)
				{
					throw new PWRException("E113");
				}
			}
			try
			{
				anIn.setSource(refDestn);
				anExec.associateCursor(mean);
			}
			catch (System.Exception e1)
			{
				throw new PWRException("E113");
			}
		}
		
		/// <summary> Set trigger to autotriger and acquisition mode to sampling.</summary>
		public override void  triggerSetup()
		{
			// For a live source, acquisition is stopped, set to stop after one sequence and
			// restarted, then the method waits while the scope is busy (E110 on failure).
			PWR2App.Application.CommonControl.commonAcquisition();
			AcquisitionSystemProxy aSystemProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			if (sourceType.Equals(interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE))
			{
				aSystemProxy.AcquisitionState = "STOP";
				aSystemProxy.StopCondition = "SEQUENCE";
				aSystemProxy.AcquisitionState = "RUN";
				try
				{
					PWR2App.Application.CommonControl.waitOnbusy();
				}
				catch (System.Exception e1)
				{
					throw new PWRException("E110");
				}
			}
			// For non-reference sources the single-acquisition check runs only while the box-shown
			// flag is unset, and the flag is set afterwards.
			if (!sourceType.Equals(interfaces.constants.Constants_Fields.SOURCE_TYPE_REF))
			{
				if (!PWR2App.Application.PWRAlgorithm.isBoxShown())
				{
					PWR2App.Application.CommonControl.singleAcquisitionCheck();
					PWR2App.Application.MMToSequencerMessageInterface.setBoxShown(true);
				}
			}
		}
		public override void  finalize()
		{
			// Turns cursor mode off and resets the reference channel configured during setup.
			Zalrotor.Scope.Applications.PWR.wfm.CommonConfiguration ccInterface = PWR2App.Application.CommonConfigController;
			ccInterface.cursorModeOff();
			ccInterface.resetRefChannel();
		}
	}
}
