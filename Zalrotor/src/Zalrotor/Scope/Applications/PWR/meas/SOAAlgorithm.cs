/*
 * Runs a safe-operating-area measurement: it sets up the scope for a voltage source and a current
 * source, imports both waveforms and hands them to the shared XY plot controller, which draws
 * current against voltage. The sequencer drives the steps in order. setupInit and triggerSetup
 * configure the scope and acquire. preExecute loads the voltage waveform as source one and the
 * current waveform as source two. execute runs pwrExecute, which checks that both records have
 * equal length and calls initializePlot before the plot is drawn. The plot model then calls back
 * into this object as its results provider, through updateResults and updateCurrentResult, to fill
 * five fixed label and value slots. The plot type is the one persisted setting, kept as text, as
 * XML or as defaults.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.AILClassLibrary;
using beltara.tds.proxies;
using Zalrotor.Scope.Applications.PWR.cam;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.cam;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.wfm;
using Zalrotor.Scope.Applications.PWR.XYplots;
using Zalrotor.Scope.Applications.PWR.XYplots.Util;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	
	public class SOAAlgorithm:PWRAlgorithm, SOAConfigInterface, beltara.util.Programmable, beltara.util.SaveRecallObject, XYResultsInterface, ISaveRecall
	{
		/// <summary>
		/// Allocates the label and result arrays at NUM_RESULTS length; the constructor must call
		/// this before initialize, which writes indices 0 to 4 into them.
		/// </summary>
		private void InitBlock()
		{
			labels = new System.String[NUM_RESULTS];
			results = new System.String[NUM_RESULTS];
		}
		public virtual bool MaskEnabled
		{
			get
			{
				return maskEnabled;
			}
			
			set
			{
				maskEnabled = value;
			}
			
		}
		override public System.String Name
		{
			get
			{
				return Constants_Fields.MEAS_SOA_SINGLE_SHOT;
			}
			
		}
		override public bool SingleNoAcq
		{
			get
			{
				return true;
			}
		}
		//---------------------------- Start of FreeRun Properties --------------------------------------------
		override public bool FreeRun
		{
			get
			{
				// Free run is reported only for the live source type; every other source type
				// gives false.
				if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		//---------------------------- End of FreeRun Properties --------------------------------------------
		
		virtual public bool MaskState
		{
			// Values assigned here are not stored; maskEnabled is held through MaskEnabled
			// instead.
			set
			{
			}
			
		}
		virtual public System.String[] ResultsLabels
		{
			get
			{
				// Returns the array itself, not a copy, so the plot model sees later writes made
				// by initialize, updateResults and clearResults.
				return labels;
			}
			
		}
		virtual public System.String[] ResultsValues
		{
			get
			{
				return results;
			}
			
		}
		virtual public int NumberOfResults
		{
			get
			{
				return NUM_RESULTS;
			}
			
		}
		/// <summary>
		/// Static, so shared by all instances; newWaveform resets it to 0.
		/// </summary>
		internal static int count = 0;
		protected internal System.String[] labels;
		protected internal System.String[] results;
		protected internal Statistics statistics = new Statistics();
		/// <summary>
		/// Sizes labels and results and is passed to the plot model; initialize, clearResults and
		/// updateResults write indices 0 to 4 directly, so changing this value alone breaks them.
		/// </summary>
		protected internal int NUM_RESULTS = 5;

		
		/// <summary>
		/// initializePlot fills these four from the scope's immediate MAXIMUM and MINIMUM
		/// measurements and copies them into the XY data bounds.
		/// </summary>
		public double maxVoltage;
		public double minVoltage;
		public double maxCurrent;
		public double minCurrent;
		public double nxDiv;
		public double nyDiv;
		public double xScale;
		public double yScale;
		public int occurence;
		internal MeasurementSystemProxy anMeasureProxy;
		internal ScopeSystemProxy anScopeSystemProxy;
		public double  currVertScale;
		public double  currVertOffset;
		public double  volVertScale;
		public double  volVertOffset;
		public double  volHorScale;
		public double  volHorOffset;
		
		public double initialMaxVoltage;
		public double initialMinVoltage;
		public double incrMaxVoltage;
		public double incrMinVoltage;
		public double initialMaxCurrent;
		public double initialMinCurrent;
		public double incrMaxCurrent;
		public double incrMinCurrent;
		public static bool isZoom = false;
		public static bool maxZoom = false;
		
		public double maxV;
		public double minV;
		public double maxC;
		public double minC;
		
		
		/// <summary>
		/// Label texts placed into labels in the order voltage, current, power, mean power,
		/// standard deviation; updateResults writes results in that same order.
		/// </summary>
		protected internal System.String VOLTAGE = " Voltage :";
		protected internal System.String CURRENT = " Current :";
		protected internal System.String POWER = " Power   :";
		protected internal System.String MEAN_POWER = " Mean Power:";
		protected internal System.String STD_DEV = " Std. Dev.      :";
		
		public System.String SOAPlotType;
		/// <summary>
		/// Formats each result number before updateResults appends its unit letter.
		/// </summary>
		protected internal beltara.util.NumberToScientificFormatter aFormatter = new beltara.util.NumberToScientificFormatter(5);
		internal int countOffset = 0;
		/// <summary>
		/// Voltage source record length set by newWaveform; preExecute compares it with the
		/// threshold for showing the import message.
		/// </summary>
		public int waveformLength = 0;
		public int cntOffset = 0;
		
		private System.Collections.ArrayList inrStack = new System.Collections.ArrayList();
		
		private CAMInputsInterface anIn = null;
		private CAMExecuteInterface anExec = null;
		
		private ArrayList temp = null;
		protected internal bool maskEnabled = false;
		private double RESOLUTION = 1e-18;
		
		private XYPlotController xyController;
		/// <summary>
		/// pwrExecute clears this after the first free-run pass, and finalizeSequencer sets it back
		/// to true.
		/// </summary>
		protected internal bool freeRunFirstLoop = true;
		/// <summary>
		/// preExecute calls maskCheck only while this is false; finalizeSequencer resets it to
		/// false.
		/// </summary>
		protected internal bool maskCheckDone = false;
		
		public SOAAlgorithm(beltara.dso.meas.AbstractMeasurement aParent):base(aParent)
		{
			// The arrays must exist before initialize writes the labels and the placeholder
			// results into them.
			InitBlock();
			initialize();
		}
		
		virtual public void  configureForSequencing()
		{
		}

		
		/// <summary>
		/// Builds a default text block of a header, the default plot type and the default image
		/// path, each ending in CRLF, followed by a blank line. Its header is [SOA Configuration],
		/// not the [SOAAlgorithm] header that recallFromReader matches.
		/// </summary>
		virtual public System.String defaultSettingString()
		{
			System.Text.StringBuilder aSetting = new System.Text.StringBuilder();
			aSetting.Append("[SOA Configuration]").Append(Constants_Fields.CRLF);
			aSetting.Append("Plot Type=").Append(DefaultValues_Fields.DEFAULT_SOA_PLOT_TYPE).Append(Constants_Fields.CRLF);
			aSetting.Append("SOA Image Path=").Append(DefaultValues_Fields.DEFAULT_SOA_IMAGE_PATH).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
			return aSetting.ToString();
		}
		
		public override void  execute()
		{
			pwrExecute();
		}

		
		/// <summary>
		/// Leaves the common configuration with both cursor mode and zoom mode off.
		/// </summary>
		public override void  finalize()
		{
			CommonConfiguration commonConfig = PWR2App.Application.CommonConfigController;
			commonConfig.cursorModeOff();
			commonConfig.zoomModeOff();
		}
		
		/// <summary>
		/// Dismisses the information message and resets the per-run flags, so the next sequence
		/// again starts with a first free-run loop and a fresh mask check.
		/// </summary>
		public override void  finalizeSequencer()
		{
			PWR2App.Application.Measurement.fireInformationMessage(PropertyNameConstants.INFORMATION_MESSAGE_DISPOSE, null); // Clearing of Spectrum Message
			freeRunFirstLoop = true;
			maskCheckDone = false;
		}
		
		
		public virtual System.String getSOAPlotType()
		{
			return SOAPlotType;
		}

		/// <summary>
		/// Fixes the label order that updateResults relies on and sets every result to the "--"
		/// placeholder.
		/// </summary>
		virtual public void  initialize()
		{
			labels[0] = VOLTAGE;
			labels[1] = CURRENT;
			labels[2] = POWER;
			labels[3] = MEAN_POWER;
			labels[4] = STD_DEV;
			clearResults();
		}

		/// <summary>
		/// Turns scope gating off and reads the voltage source record length into waveformLength.
		/// If that lookup throws, the stack trace goes to standard error and waveformLength keeps
		/// its previous value.
		/// </summary>
		public override void  newWaveform()
		{
			PWR2App.Application.CommonConfigController.scopeGatingOff();
			HorizontalSystemProxy anHor;
			WaveformChunkingModuleInterface aWaveformChunkingModuleInterface = PWR2App.Application.WfmChunkModule;
			CommonInputsConfigInterface anCommonInputsConfigInterface = PWR2App.Application.DataController.CommonInputsConfigInterface;
			anMeasureProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
			// The state read here is written back after the conditional, so the measurement system
			// ends with the gating state it started with.
			System.String GatingStat = anMeasureProxy.GatingState;
			if (GatingStat.Equals(Constants_Fields.CURSOR_GATING_STATE_ON))
			{
				anMeasureProxy.GatingState = Constants_Fields.CURSOR_GATING_STATE_OFF;
			}
			anMeasureProxy.GatingState = GatingStat;
			anHor = HorizontalSystemProxy.GetHorizontalSystemProxy();
			try
			{
				waveformLength = aWaveformChunkingModuleInterface.getRecordLength(anCommonInputsConfigInterface.CommonConfigVoltageSource);
			}
			catch (System.Exception anException)
			{
				SupportClass.WriteStackTrace(anException, Console.Error);
			}
			count = 0;
		}

		/// <summary>
		/// Runs before each sequencer item: a mask check unless one is done, import checks for the
		/// source type, newWaveform to get the record length, then both waveforms are loaded from
		/// the same span. Any failure while loading is rethrown as PWRException E102, and the
		/// original exception is not kept.
		/// </summary>
		public override void  preExecute(System.Object currentItem)
		{
			if (!maskCheckDone)
				maskCheck();
			
			PWR2App anApp = PWR2App.Application;
			CommonInputsConfigInterface anInputsConfigInterface = anApp.DataController.CommonInputsConfigInterface;
			System.String sourceType = anInputsConfigInterface.CommonConfigSourceType;
			
			preImportChecks(sourceType);
			
			newWaveform();
			
			// Records longer than MIN_REC_LEN_FOR_NO_MESSAGE show an import-in-progress message;
			// records at or below it show none.
			if (waveformLength > Constants_Fields.MIN_REC_LEN_FOR_NO_MESSAGE)
			{
				((PWRMeasurement) Parent).fireInformationMessage(PropertyNameConstants.INFORMATION_MESSAGE, "Waveform import is in progress.");
			}
			
			WfmController wfmcontroller = anApp.WfmController;
			

			try
			{
				wfmcontroller.SourceOne = anInputsConfigInterface.CommonConfigVoltageSource;
				// currentItem must be a WaveformSpan; any other type makes the cast throw, and the
				// catch turns that into E102.
				wfmcontroller.processSourceOneWaveform((WaveformSpan) currentItem);

				wfmcontroller.SourceTwo = anInputsConfigInterface.CommonConfigCurrentSource;
				wfmcontroller.processSourceTwoWaveform((WaveformSpan) currentItem);
			}
			catch (System.Exception)
			{
				throw new PWRException("E102");
			}
		}

		/// <summary>
		/// The plot pairs voltage sample i with current sample i, so records of different lengths
		/// throw E202 before anything is drawn. Any exception during plotting becomes E102.
		/// </summary>
		public override void  pwrExecute()
		{
			//  Check for the Length of Two arrays before plotting
			if (PWR2App.Application.WfmController.SourceOneWfm.Length != PWR2App.Application.WfmController.SourceTwoWfm.Length)
			{
				throw new PWRException("E202");
			}

			try
			{
				((PWRMeasurement) Parent).fireInformationMessage(PropertyNameConstants.INFORMATION_MESSAGE, "SOA graph plotting is in progress.");
				initializePlot();
				
				System.Boolean isFreeRunMode = PWR2App.Application.Sequencer.getSequencingMode().ToUpper().Equals(SequencerInterface_Fields.FREE_RUN.ToUpper());
				System.Boolean isSpool = !PWR2App.Application.Sequencer.getSequencingMode().ToUpper().Equals(SequencerInterface_Fields.FREE_RUN.ToUpper());
				

				// To Display Message either through algorithm or through Sequencer
				System.Boolean usingSeqMsg = PWR2App.Application.PreferencesModel.SoaDefaultFrameMode;
				// Update the measurement Selection to SOA.
				xyController.XYPlotModel.UpdateMeasurementSelection = Constants.SOA;

				// Must follow initializePlot and the measurement selection update, since the plot
				// reads its data, bounds and selection from the model.
				xyController.updatePlot(false, false, false);

				// After the first free-run pass, freeRunFirstLoop stays false until
				// finalizeSequencer resets it.
				if (PWR2App.Application.Sequencer.getSequencingMode().Equals(SequencerInterface_Fields.FREE_RUN) && freeRunFirstLoop == true)
					freeRunFirstLoop = false;

			}
			catch (System.Exception)
			{
				// Powerlibrary only one exception PWRException
				// to trap all the exceptions
				throw new PWRException("E102");
			}
		}
		
		/// <summary>
		/// Marks the reader so the line can be pushed back. If the next line lacks the
		/// [SOAAlgorithm] header, the reader is reset for the next recaller. Otherwise the plot
		/// type and image path values are read, "invalid" is replaced by the defaults, and the
		/// trailing blank line is consumed. Only the plot type is applied. If marking fails, the
		/// method returns without reading.
		/// </summary>
		virtual public void  recallFromReader(System.IO.StreamReader aReader)
		{
			System.String aString, anotherString;
			double valu;
			int ind = 0;
			long mark;
			
			Pwr2SaveRecallDispatcher aSavDisp = PWR2App.Application.SaveRecallDispatcher;
			try
			{
				mark = beltara.util.SaveRecallDispatcher.markReader(aReader);
			}
			catch (System.IO.IOException)
			{
				(System.Console.Error).WriteLine("Failed to mark Reader in recallFromReader::SOAAlgorithm \n");
				return ;
			}
			
			try
			{
				// A null line at end of stream becomes an empty string, so IndexOf returns -1 and
				// the reader is reset.
				aString = aReader.ReadLine() ?? "";
			}
			catch (System.IO.IOException)
			{
				aString = "";
			}
			
			ind = aString.IndexOf("[SOAAlgorithm]");
			
			if (- 1 == ind)
			{
				try
				{
					// puts the line back for the next recaller
					beltara.util.SaveRecallDispatcher.resetReader(aReader, mark);
				}
				catch (System.IO.IOException)
				{
					(System.Console.Out).WriteLine("recallFromReader::SOAAlgorithm failed to reset Reader \n");
				}
			}
			else
			{
				anotherString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (anotherString.Equals("invalid"))
				{
					anotherString = DefaultValues_Fields.DEFAULT_SOA_PLOT_TYPE;
				}
				this.setSOAPlotType(anotherString);
				// The image path value is read here so that the reader moves past its line, but it
				// is not applied.
				anotherString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (anotherString.Equals("invalid"))
				{
					anotherString = DefaultValues_Fields.DEFAULT_SOA_IMAGE_PATH;
				}
				try
				{
					// Consumes the blank line that saveToStream writes after the image path.
					aReader.ReadLine();
				}
				catch (System.IO.IOException)
				{
				}
			}
		}

		/// <summary>
		/// Marks SOA results valid and raises SOA_RESULTS; setSOAPlotType marks them invalid again.
		/// </summary>
		public override void  resultsReady()
		{
			PWR2App.Application.Measurement.SoaResultValid = true;

			PWRPropertyChangedEventArgs anEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.SOA_RESULTS);
			OnPropertyChange(anEvent);
		}

		/// <summary>
		/// Writes the current plot type under the "Plot Type" key of an "SOAAlgorithm" section.
		/// Nothing is written when the section comes back null, and the status from SetValue is not
		/// checked.
		/// </summary>
		public void SetProperties(System.Xml.XmlDocument srXmlDocument)
		{
			// create section and name-value pair for SOALgorithm to store the persistent properties
			XmlElement srSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "SOAAlgorithm");
			if (null != srSection)
			{
				bool istatus = SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "Plot Type", getSOAPlotType().ToString());
			}
		}

		/// <summary>
		/// Same layout as SetProperties, but stores the default plot type instead of the current
		/// one.
		/// </summary>
		public void SetDefaultProperties(System.Xml.XmlDocument srXmlDocument)
		{
			// create section and name-value pair for SOALgorithm to store the persistent properties
			XmlElement srSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "SOAAlgorithm");
			if (null != srSection)
			{
				bool istatus = SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "Plot Type", DefaultValues_Fields.DEFAULT_SOA_PLOT_TYPE.ToString());
			}
		}

		
		/// <summary>
		/// Applies the stored value through setSOAPlotType, so loading also invalidates results and
		/// fires a property change; a missing section leaves the plot type unchanged.
		/// </summary>
		public void	LoadProperties(System.Xml.XmlDocument srXmlDocument)
		{
			// Get the section. Check for Null.
			// Read the persistent properties from the particular section.
			XmlElement srSection = SaveRecallXmlUtility.GetSection(srXmlDocument, "SOAAlgorithm");

			if (null != srSection)
			{
				System.String sPlotType = SaveRecallXmlUtility.GetValue(srSection, "Plot Type");

				// set values
				setSOAPlotType(sPlotType);
			}
		}

		/// <summary>
		/// BinaryWriter.Write(string) writes a length prefix before the characters. The image path
		/// written is always the default value. A write IOException is logged to standard error and
		/// not rethrown.
		/// </summary>
		virtual public void  saveToStream(System.IO.BinaryWriter aStream)
		{
			System.Text.StringBuilder aSetting = new System.Text.StringBuilder();
			// The text format must match recallFromReader: a header line, a Plot Type line, an
			// image path line and a blank line.
			aSetting.Append("[SOAAlgorithm]").Append(Constants_Fields.CRLF);
			aSetting.Append("Plot Type=").Append(getSOAPlotType()).Append(Constants_Fields.CRLF);
			aSetting.Append("SOA Image Path=").Append(DefaultValues_Fields.DEFAULT_SOA_IMAGE_PATH).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);

			try
			{
				aStream.Write(aSetting.ToString());
			}
			catch (System.IO.IOException)
			{
				(System.Console.Error).WriteLine("IOException in saveToStream(): Failed to write bytes");
			}
		}
		
		
		/// <summary>
		/// Every call, including one that passes the current value, invalidates SOA results and
		/// fires SOA_PLOT_TYPE with the new value.
		/// </summary>
		virtual public void  setSOAPlotType(System.String newSOAPlotType)
		{
			System.String oldSOAPlotType = SOAPlotType;
			SOAPlotType = newSOAPlotType;

			PWR2App.Application.Measurement.SoaResultValid = false;
			
			firePropertyChange(PropertyNameConstants.SOA_PLOT_TYPE, null, newSOAPlotType);
		}
		
		/// <summary>
		/// Turns gating off, sets TotalLossCompositeAlgorithm.isTotalLoss, requests setup for both
		/// the voltage and the current source, then imports the voltage source waveform whole, with
		/// no chunking and no cursor gating.
		/// </summary>
		public override void  setupInit()
		{
			PWR2App.Application.CommonConfigController.scopeGatingOff();
			TotalLossCompositeAlgorithm.isTotalLoss = true;
			AcquisitionSystemProxy anAcqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			// Configures Source Specific Config for Voltage and Currents
			PWR2App.Application.CommonConfigController.setSourceCommonConfigReq(true);
			PWR2App.Application.CommonConfigController.CurrentSourceReq = true;
			PWR2App.Application.CommonConfigController.VoltageSourceReq = true;
			PWR2App.Application.CommonConfigController.performSetup();

			CommonInputsConfigInterface anInputsConfigInterface = PWR2App.Application.DataController.CommonInputsConfigInterface;
			WaveformChunkingModuleInterface aWaveformChunkingModuleInterface = PWR2App.Application.WfmChunkModule;
			
			// Wfm Import
			aWaveformChunkingModuleInterface.ChunkingRequired = false;
			aWaveformChunkingModuleInterface.setImportRequired(true);
			aWaveformChunkingModuleInterface.CursorGatingRequired = false;
			aWaveformChunkingModuleInterface.performChunkingOperation(anInputsConfigInterface.CommonConfigVoltageSource); // Import Source Waveform for Chunking using the WaveformModule
		}
		
		public override System.Collections.ArrayList submitPropertyNames()
		{
			// Returns null, not an empty list.
			return null;
		}
		
		/// <summary>
		/// For live sources, stops acquisition, sets a SEQUENCE stop condition and restarts, then
		/// waits while the scope is busy; a failure in that wait becomes PWRException E110. For any
		/// source other than reference, the single-acquisition check runs only while isBoxShown is
		/// false, and setBoxShown(true) is called after it.
		/// </summary>
		public override void  triggerSetup()
		{
			System.String sourceType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
			AcquisitionSystemProxy anAcqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			PWR2App.Application.CommonControl.commonAcquisition();
			
			CommonInputsConfigInterface anInputsConfigInterface = PWR2App.Application.DataController.CommonInputsConfigInterface;
			if (sourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
			{
				anAcqProxy.AcquisitionState = "STOP";
				anAcqProxy.StopCondition = "SEQUENCE";
				anAcqProxy.AcquisitionState = "RUN";
				
				try
				{
					PWR2App.Application.CommonControl.waitOnbusy();
				}
				catch (System.Exception)
				{
					throw new PWRException("E110");
				}
			}
			if (!sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
			{
				if (!PWR2App.Application.PWRAlgorithm.isBoxShown())
				{
					// This check is required to put the acq into run state. Single seq VxI allows stop.
					PWR2App.Application.CommonControl.commonAcquisition();
					PWR2App.Application.CommonControl.singleAcquisitionCheck();
					PWR2App.Application.MMToSequencerMessageInterface.setBoxShown(true);
				}
			}
		}
		
		public virtual void  maskCheck()
		{
			if (PWR2App.Application.InStressMode == false)
			{
			}
		}
		
		/// <summary>
		/// Resets the shared plot model and registers this object as its results provider. It then
		/// fills XYData with the record length, the raw voltage (X) and current (Y) sample arrays,
		/// bounds from four immediate scope measurements, each source's vertical scale and offset,
		/// and the voltage source's horizontal scale and offset. A PWRException leaves the model
		/// partly filled and is swallowed here; other exceptions reach pwrExecute.
		/// </summary>
		protected internal virtual void  initializePlot()
		{
			try
			{
				WaveformChunkingModuleInterface aWaveformChunkingModuleInterface = PWR2App.Application.WfmChunkModule;

				xyController = PWR2App.Application.XYPlotController;
				XYPlotModel aPlotModel = xyController.XYPlotModel;
				XYData anXYData = aPlotModel.XYData;
				aPlotModel.resetAll();
				aPlotModel.ResultsProvider = this;
				// nbOfResults is a property of model
				aPlotModel.NumberOfResults = NUM_RESULTS;
				
				PWR2App.Application.CommonConfigController.scopeGatingOff();
								
				CommonInputsConfigInterface anInputsConfigInterface = PWR2App.Application.DataController.CommonInputsConfigInterface;
				
				// Set the Changed Record Length
				anXYData.RecordLength = aWaveformChunkingModuleInterface.getRecordLength(anInputsConfigInterface.CommonConfigVoltageSource);

				anXYData.XOriginalData = PWR2App.Application.WfmController.SourceOneWfm.data;
				anXYData.YOriginalData = PWR2App.Application.WfmController.SourceTwoWfm.data;
				anMeasureProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
				HorizontalSystemProxy anhonProxy;
				System.String GatingStat = anMeasureProxy.GatingState;
				if (GatingStat.Equals(Constants_Fields.CURSOR_GATING_STATE_ON))
				{
					anMeasureProxy.GatingState = Constants_Fields.CURSOR_GATING_STATE_OFF;
				}
				anScopeSystemProxy = ScopeSystemProxy.GetScopeSystemProxy();
				
				// Each immediate measurement needs its source and type set before ImmediateValue
				// is read. The four reads run in the order voltage max, voltage min, current max,
				// current min, with gating forced off.
				anMeasureProxy.ImmediateSource1 = anInputsConfigInterface.CommonConfigVoltageSource;
				anMeasureProxy.ImmediateType = "MAXIMUM";
				maxVoltage = anMeasureProxy.ImmediateValue;
				
				anMeasureProxy.ImmediateSource1 = anInputsConfigInterface.CommonConfigVoltageSource;
				anMeasureProxy.ImmediateType = "MINIMUM";
				minVoltage = anMeasureProxy.ImmediateValue;
				
				anMeasureProxy.ImmediateSource1 = anInputsConfigInterface.CommonConfigCurrentSource;
				anMeasureProxy.ImmediateType = "MAXIMUM";
				maxCurrent = anMeasureProxy.ImmediateValue;
				
				anMeasureProxy.ImmediateSource1 = anInputsConfigInterface.CommonConfigCurrentSource;
				anMeasureProxy.ImmediateType = "MINIMUM";
				minCurrent = anMeasureProxy.ImmediateValue;
				// Restores the gating state saved before the four measurements.
				anMeasureProxy.GatingState = GatingStat;
				
				anhonProxy = HorizontalSystemProxy.GetHorizontalSystemProxy();
				
				anXYData.XdataMax = maxVoltage;
				anXYData.XdataMin = minVoltage;
				anXYData.YdataMax = maxCurrent;
				anXYData.YdataMin = minCurrent;
				
				anXYData.VertOffsetX = PWR2App.Application.WfmController.SourceOneWfm.VerticalOffset;
				anXYData.VertScaleX = PWR2App.Application.WfmController.SourceOneWfm.VerticalScale;
				anXYData.VertOffsetY = PWR2App.Application.WfmController.SourceTwoWfm.VerticalOffset;
				anXYData.VertScaleY = PWR2App.Application.WfmController.SourceTwoWfm.VerticalScale;
				anXYData.HorizOffset = PWR2App.Application.WfmController.SourceOneWfm.HorizontalOffset;
				anXYData.HorizScale = PWR2App.Application.WfmController.SourceOneWfm.HorizontalScale;

				aPlotModel.XYConfigurations.SecondCursorReqd = false; 
				
				// Starts and Stops the Acquisition based on the Single or Free Run mode of Sequencing
				xyController.stopButtonRequired(PWR2App.Application.Sequencer.getSequencingMode().ToUpper().Equals(SequencerInterface_Fields.FREE_RUN.ToUpper()));
				xyController.validateUI();
			}
			catch (PWRException)
			{
			}
		}
		
		public virtual void showMaskEditor()
		{
		}

		/// <summary>
		/// Converts each selected sample to volts and amps as raw value times vertical scale minus
		/// vertical offset, multiplies each pair into power and sends all powers to updateStats.
		/// Example: raw 2 with scale 0.5 and offset 0 gives 1 V; raw 4 with scale 0.25 and offset
		/// 0.5 gives 0.5 A; power is 0.5 W. size must be at least 1 and wfmIndexArray must hold
		/// that many valid sample indices.
		/// </summary>
		virtual public void  updateResults(int[] wfmIndexArray, int size)
		{
			XYData anXYData = xyController.XYPlotModel.XYData;

			double[] currentPowerPoints = new double[size];
			double voltage, current;

			for (int index = 0; index < size; index++)
			{
				voltage = anXYData.XOriginalData[wfmIndexArray[index]] * anXYData.VertScaleX - anXYData.VertOffsetX;
				current = anXYData.YOriginalData[wfmIndexArray[index]] * anXYData.VertScaleY - anXYData.VertOffsetY;
				currentPowerPoints[index] = current * voltage;
			}

			updateStats(currentPowerPoints, 0, currentPowerPoints.Length - 1);
			
			// The first three results describe only the last selected point; the last two hold
			// mean and standard deviation of power over all selected points.
			voltage = anXYData.XOriginalData[wfmIndexArray[size - 1]] * anXYData.VertScaleX - anXYData.VertOffsetX;
			current = anXYData.YOriginalData[wfmIndexArray[size - 1]] * anXYData.VertScaleY - anXYData.VertOffsetY;
			results[0] = aFormatter.stringForValue(voltage) + "V";
			results[1] = aFormatter.stringForValue(current) + "A";
			results[2] = aFormatter.stringForValue(voltage * current) + "W";
			results[3] = aFormatter.stringForValue(statistics.Mean) + "W";
			results[4] = aFormatter.stringForValue(statistics.StandardDeviation) + "W";		
		}
		
		/// <summary>
		/// Returns early only when index exceeds size. index equal to size passes, because
		/// associateCursorToWfm reads wfmIndexArray[index - 1], so index counts from 1. Without
		/// linkToWfm nothing happens.
		/// </summary>
		virtual public void  updateCurrentResult(int[] wfmIndexArray, int size, int index, bool linkToWfm)
		{
			if (index > size)
				return ;
			if (linkToWfm)
				associateCursorToWfm(wfmIndexArray, index); // Starts the Measurements here
		}
		
		virtual public void clearResults()
		{	
			// Placeholders shown until updateResults fills the slots.
			results[0] = "--";
			results[1] = "--";
			results[2] = "--";
			results[3] = "--";
			results[4] = "--";
		}

		/// <summary>
		/// Scans data[start..stop] inclusive for sum, minimum and maximum with their indices, then
		/// computes the mean and the sample standard deviation with an n - 1 divisor, or zero for a
		/// single value. Example: for 1, 2, 3 the mean is 2, the squared deviations are 1 + 0 + 1 =
		/// 2, 2 / 2 = 1, and the deviation is 1. data[start] is read outside the try, so a bad
		/// start index throws to the caller.
		/// </summary>
		virtual public void  updateStats(double[] data, int start, int stop)
		{
			double minValue = data[start];
            double maxValue = data[start];
			int minInd = start;
			int maxInd = start;
			double value;
			int current;
			int size = 0;
			double sum = 0;
			double standardDeviation = 0;

			try
			{
				for (current = start;current <= stop; current++)
				{
                    value = data[current];
					sum += value;
					// The else-if still finds both extremes, because both start at data[start], so
					// no value can be a new maximum and a new minimum at once. Strict comparisons
					// keep the first index of a repeated extreme.
					if (value > maxValue)
					{
						maxInd = current;
						maxValue = value;
					}
					else
						if (value < minValue)
						{
							minInd = current;
							minValue = value;
						}
				}
				
				size = (stop - start) + 1;
				
				statistics.setAcqMin(minValue);
				statistics.setAcqMax(maxValue);
				statistics.setAcqMinIndex(minInd);
				statistics.setAcqMaxIndex(maxInd);
				statistics.Min = minValue;
				double mean = sum / size;
				
				if (size == 1)
				{
					standardDeviation = 0;
				}
				else
				{
					for (current = start; current <= stop; current++)
					{
                        value = data[current] - mean;
						standardDeviation += value * value;
					}
					standardDeviation = System.Math.Sqrt(standardDeviation / (size - 1));
				}
				statistics.Mean = mean;
				statistics.StandardDeviation = standardDeviation;
			}
			catch (System.Exception anException)
			{
				(System.Console.Out).WriteLine(GetType().FullName + ".propertyChange:");
				SupportClass.WriteStackTrace(anException, Console.Error);
			}
		}

		/// <summary>
		/// Sets the cursor module to one independent vertical-bar cursor on the voltage source,
		/// positioned by data index. It passes the record length, the division count and both
		/// sources as zoom sources, and sets zoom from the record length. It then places the cursor
		/// at the sample behind the chosen plot point. Any exception is reported as error 456.
		/// </summary>
		virtual public void  associateCursorToWfm(int[] wfmIndexArray, int index)
		{
			try
			{
				CAMInputsInterface anInputs = null;
				CAMExecuteInterface anExec = null;
				anInputs = CAMController.CAMInputsInterface;
				anExec = CAMController.CAMExecuteInterface;
				WaveformChunkingModuleInterface aWaveformChunkingModuleInterface = PWR2App.Application.WfmChunkModule;
				CommonInputsConfigInterface anInputsConfigInterface = PWR2App.Application.DataController.CommonInputsConfigInterface;
				int chunkStartIndex = aWaveformChunkingModuleInterface.getGatingStartIndex(anInputsConfigInterface.CommonConfigVoltageSource);
				

				anInputs.setCursorMode(CAMConstants_Fields.CURSOR_MODE_INDEPENDENT);
				anInputs.setNumberOfCursors(1);
				anInputs.setSource(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource);
				anInputs.setCursorPositionType(CAMConstants_Fields.CURSOR_POSITION_DATA_INDEX);
				anInputs.setCursorType(CAMConstants_Fields.CURSOR_TYPE_VBARS);
				anInputs.WfmStartStopReq = true;
				anInputs.VerticalZoomSourceOne = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
				anInputs.VerticalZoomSourceTwo = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
				
				anInputs.setRecordLength(aWaveformChunkingModuleInterface.getRecordLength(anInputsConfigInterface.CommonConfigVoltageSource));
				int numberOfDivisions = PWR2App.Application.WfmController.calculateNumberOfDivision(anInputsConfigInterface.CommonConfigVoltageSource);
				anInputs.WfmNoOfDiv = numberOfDivisions;

				if (xyController.XYPlotModel.YTZoomOn)
				{
					((CAMInputsInterface) (object) CAMController.CAMResultsInterface).ZoomNeeded = true;
				}
				else
				{
					((CAMInputsInterface) (object) CAMController.CAMResultsInterface).ZoomNeeded = false;
				}
								
				int recLen = aWaveformChunkingModuleInterface.getRecordLength(anInputsConfigInterface.CommonConfigVoltageSource);
				// Integer division, so 10000 points give 5 + 10 = 15 and 999 points give 5 + 0 =
				// 5.
				double zoomFactor = 5 + ((int) (recLen / 1000));
				((CAMInputsInterface) (object) CAMController.CAMResultsInterface).ZoomFactor = (int) zoomFactor;

				double horScale = PWR2App.Application.WfmController.getRefHorScale(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource);
				
				PWR2App.Application.CommonControl.enHanceZoomfactor(horScale, recLen);
				// Setting one cursor at the location of the plot the mouse is clicked upon
				if (PWR2App.Application.WfmChunkModule.CursorGatingRequired)
				{
					anInputs.setRecordLength(aWaveformChunkingModuleInterface.getRecordLength(anInputsConfigInterface.CommonConfigVoltageSource));
					anExec.associateCursor(wfmIndexArray[index - 1] + chunkStartIndex);
				}
				else
				{
					anExec.associateCursor(wfmIndexArray[index - 1]);
				}
			}
			catch (System.Exception)
			{
				ErrorNotifier.Notifier.reportError(456 + "");
			}
		}
		
		virtual public void  stopRequested()
		{
			// Stop and start requests go straight to the application sequencer.
			PWR2App.Application.Sequencer.stopSequencing();
		}

		virtual public void  startRequested()
		{
			PWR2App.Application.Sequencer.startSequencing();
		}
	}
}
