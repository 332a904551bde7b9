/*
 * Measures dynamic on-resistance on the scope. It defines one math waveform as the voltage source
 * divided by the current source and a second as the average of the first. It then reads maximum,
 * mean and minimum statistics of both, through MEAS1 and MEAS2, into six ResultRecord fields.
 * setupInit must run first: it builds the waveforms and sets the trigger, acquisition mode and
 * cursors. After that, execute, resultsReady and updateDynamicResistanceResults all call
 * dynamicResistanceResultsProvider, and the flags firstRun, isFirstFreeRun and
 * resultsThroughCursor decide when reads happen. finalize restores the acquisition mode and
 * trigger slope captured during setup, and the two math destinations are saved and recalled both
 * as a text section and as an XML section.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Resources;
using beltara.util;
using beltara.dso.meas;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.interfaces.cam;
using Zalrotor.Scope.Applications.PWR.wfm;
using Zalrotor.Scope.Applications.PWR.cam;
using beltara.tds.proxies;
using beltara.apps.dso.proxies;
using Zalrotor.Scope.Applications.AILClassLibrary;
using SaveRecallDispatcher = beltara.util.SaveRecallDispatcher;
using beltara.api.gpib;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary> The dynamic on-resistance algorithm. </summary>
    public class DynamicResistanceAlgo : PWRAlgorithm, DynamicResistanceConfigInterface, DynamicResistanceResultsInterface, SaveRecallObject, ISaveRecall
	{

        /// <summary>
        /// Proxies are fetched once in InitBlock; finalize fetches the measurement, acquisition and
        /// edge-trigger proxies again before using them.
        /// </summary>
        private VerticalSystemProxy m_objVertProxy;
        private MeasurementSystemProxy m_objMeasProxy;
        private AcquisitionSystemProxy m_objAcqProxy;
        private CursorSystemProxy m_objCursorProxy;
        private EdgeTriggerProxy m_objEdgeTrigproxy;
        private GpibDevice myDevice;
        /// <summary>
        /// Supplies the voltage and current channel names that setupInit divides to build the
        /// real-time math definition.
        /// </summary>
        private CommonInputsConfigInterface dynamicResistanceComm;

		/// <summary>
		/// Called from the constructor before initialize, so every proxy field is set before any
		/// other member runs.
		/// </summary>
		private void  InitBlock()
		{
            m_objVertProxy = VerticalSystemProxy.GetVerticalSystemProxy();
            m_objMeasProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
            m_objAcqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
            m_objCursorProxy = CursorSystemProxy.GetCursorSystemProxy();
            myDevice = ScopeProxyRegistry.Registry.getGpibDevice();
            m_objEdgeTrigproxy = EdgeTriggerProxy.GetEdgeTriggerProxy();
            dynamicResistanceComm = PWR2App.Application.DataController.CommonInputsConfigInterface;
		}

        #region DynamicResistanceConfigInterface Members

        private string averageMathDestination = DefaultValues_Fields.DEFAULT_DYNAMIC_RESISTANCE_AVG_MATH_DESTINATION;
        public virtual string DynamicResistanceAverageMathDestination
        {
            get
            {
                return averageMathDestination;
            }
            set
            {
                string strOldVal = averageMathDestination;

                // Plain string inequality, so assigning the current name again raises no
                // property-change event; recalls that restore an unchanged value stay silent.
                if (strOldVal != value)
                {
                    averageMathDestination = value;
                    PWRPropertyChangedEventArgs e = new PWRPropertyChangedEventArgs(PropertyNameConstants.DYNAMIC_RESISTANCE_AVERAGE_MATH_DESTINATION, strOldVal, value);
                    OnPropertyChange(e);
                }
            }
        }

        //AIL DCM Automation
        public void set_Trigger_slope(string parameter)
        {
        }

        /// <summary>
        /// Read-only alias of DynamicResistanceAverageMathDestination; changes must go through that
        /// property so the change event fires.
        /// </summary>
        public virtual string DynamicResistanceMathDestinationOfAvgRDSOn
        {
            get
            {
                return DynamicResistanceAverageMathDestination;
            }

        }

        public virtual string DynamicResistanceMathDestinationOfInstRDSOn
        {
            get
            {
                return DynamicResistanceRealTimeMathDestination;
            }
        }

        private string realTimeMathDestinatin = DefaultValues_Fields.DEFAULT_DYNAMIC_RESISTANCE_REAL_TIME_MATH_DESTINATION;
        public virtual string DynamicResistanceRealTimeMathDestination
        {
            get
            {
                return realTimeMathDestinatin;
            }
            set
            {
                string strOldVal = realTimeMathDestinatin;

                // Same rule as the average destination: a change event is raised only when the new
                // name differs.
                if (strOldVal != value)
                {
                    realTimeMathDestinatin = value;
                    PWRPropertyChangedEventArgs e = new PWRPropertyChangedEventArgs(PropertyNameConstants.DYNAMIC_RESISTANCE_REAL_TIME_MATH_DESTINATION, strOldVal, value);
                    OnPropertyChange(e);
                }
            }
        }
        #endregion


        public override System.String Name
        {
            get
            {
                return Constants.RDS_ON;
            }
        }

        public override bool CommonConfigRefApplicable
        {
            get
            {
                return false;
            }
        }

        public virtual bool ResultsThroughCursor
        {
            get
            {
                return resultsThroughCursor;
            }
        }

        /// <summary>
        /// True only when the common input source type equals SOURCE_TYPE_LIVE.
        /// </summary>
        public override bool FreeRun
        {
            get
            {
                return PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE);
            }
        }


        /// <summary>
        /// The six result records read by the getters; initialize gives them units and zero values,
        /// and only dynamicResistanceResultsProvider writes new values into them.
        /// </summary>
        private ResultRecord maxOfAvgRDSOn = new ResultRecord();
        private ResultRecord minOfAvgRDSOn = new ResultRecord();
        private ResultRecord maxOfInstRDSOn = new ResultRecord();
        private ResultRecord meanOfInstRDSOn = new ResultRecord();
        private ResultRecord meanOfAvgRDSOn = new ResultRecord();
        private ResultRecord minOfInstRDSOn = new ResultRecord();
        /// <summary>
        /// Taken from CAMController when the instance is built; setupInit uses it to set up the
        /// cursors, and the provider resets its source to the voltage channel after each read.
        /// </summary>
        private CAMInputsInterface anInterface = CAMController.CAMInputsInterface;
        /// <summary>
        /// Set true by the first free-run resultsReady and by updateDynamicResistanceResults;
        /// cleared by setupInit, finalize and the provider's two timeout paths.
        /// </summary>
        private bool resultsThroughCursor = false;
        /// <summary>
        /// True after construction and after finalize, cleared by execute; together with
        /// resultsThroughCursor it gates when setupInit captures acqMode and trigSlope.
        /// </summary>
        private bool firstRun = true;
        /// <summary>
        /// Set true at the end of every setupInit; while true, execute skips the results read and
        /// the next free-run resultsReady shows the cursor confirmation first.
        /// </summary>
        private bool isFirstFreeRun = true;
        /// <summary>
        /// Scope acquisition mode and trigger slope saved by setupInit before it forces HIRES and
        /// FALL; finalize writes them back.
        /// </summary>
        private string acqMode = Constants_Fields.EMPTY_STRING;
        private string trigSlope = Constants_Fields.EMPTY_STRING;

        #region Inherited AbstractAlgorithm Members

        public DynamicResistanceAlgo(AbstractMeasurement aParent)
            : base(aParent)
        {
            InitBlock();
            initialize();
        }

        /// <summary>
        /// Builds the same section saveToStream writes, with default destinations: header,
        /// real-time line, average line, then a blank line, in the order recallFromReader reads.
        /// </summary>
        public virtual string defaultSettingString()
        {
            StringBuilder defaultString = new StringBuilder();
            defaultString.Append("[DynamicResistanceAlgorithm]").Append(Constants_Fields.CRLF);
            defaultString.Append("Real Time Math Destination=").Append(DefaultValues_Fields.DEFAULT_DYNAMIC_RESISTANCE_REAL_TIME_MATH_DESTINATION).Append(Constants_Fields.CRLF);
            defaultString.Append("Average Math Destination=").Append(DefaultValues_Fields.DEFAULT_DYNAMIC_RESISTANCE_AVG_MATH_DESTINATION).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);

            return defaultString.ToString();
        }

        /// <summary>
        /// Runs acquisition, gates MEAS1 (average waveform) and MEAS2 (real-time waveform) by the
        /// cursors, resets statistics, waits for three new acquisitions, stops, and copies the
        /// statistics into the result records. It needs the math waveforms that setupInit defines.
        /// Only PWRException is caught; any other exception reaches the caller.
        /// </summary>
        private void dynamicResistanceResultsProvider()
        {
            #region errorcode
            int errorCode = Constants_Fields.INT_ZERO;
            #endregion
            try
            {

                // RUNSTOP keeps the scope acquiring until the explicit STOP after the wait loop.
                m_objAcqProxy.StopCondition = "RUNSTOP";
                m_objAcqProxy.AcquisitionState = "RUN";

                delay();

                // Measurements are limited to the cursor region that setupInit sets up as vertical
                // bars on the voltage source.
                m_objMeasProxy.GatingState = "CURSOR";

                string avgMathDest = DynamicResistanceAverageMathDestination;
                string realTimeMathDest = DynamicResistanceRealTimeMathDestination;
                m_objMeasProxy.setSource1("MEAS1", avgMathDest);
                // Both measurements use MAXIMUM; with MINMAX statistics the scope keeps maximum,
                // mean and minimum of each, and all three are read after the wait.
                m_objMeasProxy.setType("MEAS1", "MAXIMUM");
                m_objMeasProxy.setSource1("MEAS2", realTimeMathDest);
                m_objMeasProxy.setType("MEAS2", "MAXIMUM");
                String oldState = m_objMeasProxy.StatisticsMode;
                m_objMeasProxy.StatisticsMode = "MINMAX";

                m_objMeasProxy.setState("MEAS1", Constants_Fields.ON);
                m_objMeasProxy.setState("MEAS2", Constants_Fields.ON);

                delay();
                m_objMeasProxy.StatisticsMode = "MINMAX";
                // Statistics are reset after both measurements are on, so the max, mean and min
                // read later cover only acquisitions made after this point.
                resetStatistics();
                delay();
                delay();


                // Example: if entryCount is 50, the loop below ends once NumAcq reaches 53.
                int entryCount = m_objAcqProxy.NumAcq;
                delay();
                int numAcq = m_objAcqProxy.NumAcq;
                int iteractionCount = 0;
                // Each pass sleeps one second. E101 is raised once the count has stayed below
                // entryCount + 3 for more than 100 passes (about 100 seconds). E454 is raised as soon
                // as the count falls below entryCount.
                while (numAcq < entryCount + 3)
                {
                    numAcq = m_objAcqProxy.NumAcq;
                    delay();

                    if (numAcq < entryCount + 3 && iteractionCount > 100)
                    {
						resultsThroughCursor = false;
                        errorCode = 101; //No acq_data
                        throw new PWRException("E101");
                    }
                    if (numAcq < entryCount)
                    {
						resultsThroughCursor = false;
                        errorCode = 454; //No Results
                        throw new PWRException("E454");
                    }
                    iteractionCount++;
                }

                // Acquisition is stopped before the six reads so they all come from the same
                // frozen statistics.
                m_objAcqProxy.AcquisitionState = "STOP";
                delay();
                delay();

                setDynamicResistanceMaxOfAvgRDSOn(m_objMeasProxy.getMaximum("MEAS1"));
                setDynamicResistanceMaxOfInstRDSOn(m_objMeasProxy.getMaximum("MEAS2"));
                setDynamicResistanceMeanOfAvgRDSOn(m_objMeasProxy.getMean("MEAS1"));
                setDynamicResistanceMeanOfInstRDSOn(m_objMeasProxy.getMean("MEAS2"));
                setDynamicResistanceMinOfAvgRDSOn(m_objMeasProxy.getMinimum("MEAS1"));
                setDynamicResistanceMinOfInstRDSOn(m_objMeasProxy.getMinimum("MEAS2"));
                // Points the cursor source back at the voltage channel after the results are read.
                anInterface.setSource(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource);

            }
			catch (PWRException)
			{
				// errorCode stays 0 unless one of the wait checks set it before throwing; the
				// exception is not rethrown, so the result records keep their previous values.
				ErrorNotifier.Notifier.reportError(errorCode + "");
			}
        }

        /// <summary> Overridden to performs all operations comprising the measurement when
        /// invoked (e.g., when the measurement is checked on the scope display). </summary>
		public override void  execute()
		{
			// Cleared on every call, even when the read is skipped, so a later setupInit no longer
			// recaptures acqMode and trigSlope.
			firstRun = false;
            // Results are not read until resultsReady has handled the first free run after
            // setupInit.
            if (!isFirstFreeRun)
            {
                dynamicResistanceResultsProvider();
            }
		}

		/// <summary> Finalizes the measurement for the next invocation. </summary>
		public override void  finalize()
		{
			// Undoes the setup: cursors, gating and math through the common configuration
			// controller, then measurements, statistics, acquisition mode, trigger slope and
			// weighting.
			CommonConfiguration controller = PWR2App.Application.CommonConfigController;
			controller.cursorModeOff();
			controller.scopeGatingOff();
			controller.resetMathChannel();
            m_objMeasProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
			m_objMeasProxy.setState("MEAS1", Constants_Fields.OFF);
			m_objMeasProxy.setState("MEAS2", Constants_Fields.OFF);
			m_objMeasProxy.StatisticsMode = Constants_Fields.OFF;
            m_objAcqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			// Writes back the values captured by setupInit while firstRun was true.
			m_objAcqProxy.AcquisitionMode = acqMode;
            m_objEdgeTrigproxy = EdgeTriggerProxy.GetEdgeTriggerProxy();
			m_objEdgeTrigproxy.setSlope("MAIN", trigSlope);
			// Replaces the INT_TWO weighting that setupInit applied.
			m_objMeasProxy.StatisticsWeighting = Constants_Fields.INT_THIRTY_TWO;
			resultsThroughCursor = false;
			// Lets the next setupInit capture the acquisition mode and trigger slope again.
			firstRun = true;
		}

		public virtual ResultRecord getDynamicResistanceMaxOfAvgRDSOn()
		{
			return maxOfAvgRDSOn;
		}

		public virtual ResultRecord getDynamicResistanceMaxOfInstRDSOn()
		{
			return maxOfInstRDSOn;
		}

		public virtual ResultRecord getDynamicResistanceMeanOfAvgRDSOn()
		{
			return meanOfAvgRDSOn;
		}

		public virtual ResultRecord getDynamicResistanceMeanOfInstRDSOn()
		{
			return meanOfInstRDSOn;
		}

		public virtual ResultRecord getDynamicResistanceMinOfAvgRDSOn()
		{
			return minOfAvgRDSOn;
		}

		public virtual ResultRecord getDynamicResistanceMinOfInstRDSOn()
		{
			return minOfInstRDSOn;
		}

        /// <summary>
        /// Prints the stack trace to standard output; used by the catch blocks in recallFromReader
        /// and saveToStream.
        /// </summary>
        private void  handleException(Exception exception)
        {
            SupportClass.WriteStackTrace(exception, System.Console.Out);
        }

		public virtual void  initialize()
		{
			// The leading space separates the unit text from the value. The constructor calls this
			// to reset all six records.
			String unitsString = " " + "Ohms";
			maxOfAvgRDSOn.Units = unitsString;
			maxOfInstRDSOn.Units = unitsString;
			minOfAvgRDSOn.Units = unitsString;
			minOfInstRDSOn.Units = unitsString;
			meanOfAvgRDSOn.Units = unitsString;
			meanOfInstRDSOn.Units = unitsString;
			maxOfAvgRDSOn.RealValue = Constants_Fields.DOUBLE_ZERO;
			maxOfInstRDSOn.RealValue = Constants_Fields.DOUBLE_ZERO;
			minOfAvgRDSOn.RealValue = Constants_Fields.DOUBLE_ZERO;
			minOfInstRDSOn.RealValue = Constants_Fields.DOUBLE_ZERO;
			meanOfAvgRDSOn.RealValue = Constants_Fields.DOUBLE_ZERO;
			meanOfInstRDSOn.RealValue = Constants_Fields.DOUBLE_ZERO;
		}

		///<summary>
		///done in setup                                             
		///</summary>
		public override void  pwrExecute()
		{

        }

		/// <summary>
		/// Reads one header line, then the real-time and the average destination in the order
		/// saveToStream writes them, then the trailing blank line. If the header is missing, that
		/// line is consumed and nothing is recalled.
		/// </summary>
		public virtual void  recallFromReader(System.IO.StreamReader aReader)
		{
			String aLine;
			double tmpDouble;

			int pos = Constants_Fields.INT_ZERO;
			Pwr2SaveRecallDispatcher dispatcher = PWR2App.Application.SaveRecallDispatcher;
			
			try
			{
			}
			catch (System.IO.IOException e)
			{
				SupportClass.WriteStackTrace(e, System.Console.Error);return ;
			}

			try
			{
				aLine = aReader.ReadLine();
			}
			catch (System.IO.IOException e)
			{
				aLine = "";
			}
			// End of stream is treated like a missing header: IndexOf on the empty line returns
			// -1.
			if (aLine == null)
				aLine = "";
			pos = aLine.IndexOf("[DynamicResistanceAlgorithm]");
			if (Constants_Fields.INT_NEG_1 == pos)
			{
				try
				{
				}
				catch (System.IO.IOException e)
				{

					SupportClass.WriteStackTrace(e, System.Console.Error);
				}
			}
			else
			{
				
				// SaveRecallDispatcher here is the beltara.util alias declared at the top, not the
				// Pwr2SaveRecallDispatcher held in dispatcher.
				String tmpString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				// A value read back as "invalid" is replaced by the default destination.
				if (tmpString.Equals("invalid"))
					tmpString = DefaultValues_Fields.DEFAULT_DYNAMIC_RESISTANCE_REAL_TIME_MATH_DESTINATION;
				// Assigned through the property, so listeners are notified when the recalled name
				// differs.
				DynamicResistanceRealTimeMathDestination = tmpString;
				
				tmpString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tmpString.Equals("invalid"))
					tmpString = DefaultValues_Fields.DEFAULT_DYNAMIC_RESISTANCE_AVG_MATH_DESTINATION;
				DynamicResistanceAverageMathDestination = tmpString;
				
				try
				{
					// Consumes the blank line saveToStream appends after the average line, leaving
					// the reader at the next section.
					aReader.ReadLine(); //dummy
				}
				catch (System.IO.IOException e)
				{
					SupportClass.WriteStackTrace(e, System.Console.Error);
				}
				catch (System.Exception e)
				{
                    handleException(e);
				}
			}
		}

		public override void  resultsReady()
		{
            // Listeners are notified first in every sequencing mode; outside free run no new
            // results are read here.
            PWRPropertyChangedEventArgs pcea = new PWRPropertyChangedEventArgs(PropertyNameConstants.DYNAMIC_RESISTANCE_RESULTS);
            OnPropertyChange(pcea);
			
			if (PWR2App.Application.Sequencer.getSequencingMode().Equals(Constants_Fields.SEQ_MODE_STRING_FREE_RUN))
			{
				// In stress mode the confirmation is skipped and isFirstFreeRun stays true, so
				// execute keeps skipping its own read while this method reads on every call.
				if (isFirstFreeRun && !PWR2App.Application.InStressMode)
				{
                    ShowCursorConfirmerMessage();
					isFirstFreeRun = false;
					resultsThroughCursor = true;
				}
				dynamicResistanceResultsProvider();

                // A second notification follows the fresh read so listeners see the new values.
                PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(PropertyNameConstants.DYNAMIC_RESISTANCE_RESULTS);
                OnPropertyChange(evt);
			}
		}

		public void  SetProperties(System.Xml.XmlDocument srXmlDocument)
		{
            // Keys written here must match those LoadProperties reads.
            System.Xml.XmlElement targetNode = SaveRecallXmlUtility.CreateSection(srXmlDocument, "DynamicResistanceAlgorithm");

            if (null != targetNode)
            {

                bool success = SaveRecallXmlUtility.SetValue(srXmlDocument, targetNode, "Real Time Math Destination", this.DynamicResistanceRealTimeMathDestination.ToString()); //AIL DCM Automation
                success = SaveRecallXmlUtility.SetValue(srXmlDocument, targetNode, "Average Math Destination", this.DynamicResistanceAverageMathDestination.ToString()); //AIL DCM Automation
            }
		}

        public void SetDefaultProperties(System.Xml.XmlDocument srXmlDocument)
        {
            // Writes the same two keys as SetProperties, filled with the default destinations.
            System.Xml.XmlElement targetNode = SaveRecallXmlUtility.CreateSection(srXmlDocument, "DynamicResistanceAlgorithm");

            if (null != targetNode)
            {
                bool success = SaveRecallXmlUtility.SetValue(srXmlDocument, targetNode, "Real Time Math Destination", DefaultValues_Fields.DEFAULT_DYNAMIC_RESISTANCE_REAL_TIME_MATH_DESTINATION.ToString()); //AIL DCM Automation
                success = SaveRecallXmlUtility.SetValue(srXmlDocument, targetNode, "Average Math Destination", DefaultValues_Fields.DEFAULT_DYNAMIC_RESISTANCE_AVG_MATH_DESTINATION.ToString()); //AIL DCM Automation
            }
        }

        public void LoadProperties(System.Xml.XmlDocument srXmlDocument)
        {
            // Uses GetSection, so a missing section leaves both destinations unchanged; unlike
            // recallFromReader, no "invalid" value is replaced by a default.
            System.Xml.XmlElement targetNode = SaveRecallXmlUtility.GetSection(srXmlDocument, "DynamicResistanceAlgorithm");

            if (null != targetNode)
            {
                string tmpString = SaveRecallXmlUtility.GetValue(targetNode, "Real Time Math Destination");
                DynamicResistanceRealTimeMathDestination = tmpString;

                tmpString = SaveRecallXmlUtility.GetValue(targetNode, "Average Math Destination");
                DynamicResistanceAverageMathDestination = tmpString;
            }
        }

		public virtual void  saveToStream(BinaryWriter aStream)
		{
			// Same layout as defaultSettingString but with the current destinations.
			StringBuilder strBuffer = new StringBuilder();			
			strBuffer.Append("[DynamicResistanceAlgorithm]").Append(Constants_Fields.CRLF);
            strBuffer.Append("Real Time Math Destination=").Append(DynamicResistanceRealTimeMathDestination).Append(Constants_Fields.CRLF);
            strBuffer.Append("Average Math Destination=").Append(DynamicResistanceAverageMathDestination).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
			try
			{
				// The save dispatcher's writer puts the text in the file as plain lines.
				aStream.Write(strBuffer.ToString());
			}
			catch (System.IO.IOException e)
			{
				// Write failures are only printed; the caller is not told that the save failed.
				System.Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine(this.GetType().FullName + ".propertyChange:");
                handleException(e);
			}
		}

		/// <summary>
		/// These setters are called only by dynamicResistanceResultsProvider after acquisition has
		/// stopped.
		/// </summary>
		private void  setDynamicResistanceMaxOfAvgRDSOn(double newDynamicResistanceMaxOfAvgRDSOn)
		{
			maxOfAvgRDSOn.RealValue = newDynamicResistanceMaxOfAvgRDSOn;
		}

		private void  setDynamicResistanceMaxOfInstRDSOn(double newDynamicResistanceMaxOfInstRDSOn)
		{
			maxOfInstRDSOn.RealValue = newDynamicResistanceMaxOfInstRDSOn;
		}

		private void  setDynamicResistanceMeanOfAvgRDSOn(double newDynamicResistanceMeanOfAvgRDSOn)
		{
			meanOfAvgRDSOn.RealValue = newDynamicResistanceMeanOfAvgRDSOn;
		}

		private void  setDynamicResistanceMeanOfInstRDSOn(double newDynamicResistanceMeanOfInstRDSOn)
		{
			meanOfInstRDSOn.RealValue = newDynamicResistanceMeanOfInstRDSOn;
		}

		private void  setDynamicResistanceMinOfAvgRDSOn(double newDynamicResistanceMinOfAvgRDSOn)
		{
			minOfAvgRDSOn.RealValue = newDynamicResistanceMinOfAvgRDSOn;
		}

		private void  setDynamicResistanceMinOfInstRDSOn(double newDynamicResistanceMinOfInstRDSOn)
		{
			minOfInstRDSOn.RealValue = newDynamicResistanceMinOfInstRDSOn;
		}

        /// <summary>
        /// Checks the sources, runs the common setup, builds the two math waveforms, waits for ten
        /// new acquisitions, then turns on vertical-bar cursors on the voltage channel. Throws
        /// E304, E302, E101 or E454 to the caller, as PWRException.
        /// </summary>
        public override void setupInit()
        {
            m_objAcqProxy.StopCondition = "RUNSTOP";
            m_objAcqProxy.AcquisitionState = "RUN";

            string CommonConfigCurrentSource = dynamicResistanceComm.CommonConfigCurrentSource;

            string commonConfigVoltageSource = dynamicResistanceComm.CommonConfigVoltageSource;

            string avgMathDest = DynamicResistanceAverageMathDestination;
            string realTimeMathDest = DynamicResistanceRealTimeMathDestination;

            // E304 is thrown before base setup; only the RUNSTOP and RUN commands have been sent
            // by then.
            if (commonConfigVoltageSource.Equals(avgMathDest) || commonConfigVoltageSource.Equals(realTimeMathDestinatin))
            {
                throw new PWRException("E304");
            }
            base.setupInit();
            this.switchOffMath();

            // E302 is checked after base setup and switchOffMath have already changed the scope.
            if (avgMathDest.Equals(realTimeMathDest))
            {
                throw new PWRException("E302");
            }
            PWR2App.Application.CommonConfigController.scopeGatingOff();
            PWR2App.Application.CommonConfigController.setSourceCommonConfigReq(true);
            PWR2App.Application.CommonConfigController.performSetup();
            WaveformChunkingModuleInterface wfmChunkingModule = PWR2App.Application.WfmChunkModule;

            //AIL DCM Automation
            wfmChunkingModule.ChunkingRequired = false;
            wfmChunkingModule.setImportRequired(false);
            wfmChunkingModule.CursorGatingRequired = true;
            // Chunking runs on the current source with cursor gating, with chunking and import
            // switched off.
            wfmChunkingModule.performChunkingOperation(CommonConfigCurrentSource);

            // The guard stops a repeated setup from saving the HIRES and FALL values this method
            // applies over the settings finalize should restore.
            if (!resultsThroughCursor && firstRun)
            {

                acqMode = m_objAcqProxy.AcquisitionMode; //Ail DCM
                trigSlope = m_objEdgeTrigproxy.getSlope("MAIN"); //Ail DCM
            }

            m_objEdgeTrigproxy.setSlope("MAIN", "FALL");

            m_objAcqProxy.AcquisitionMode = "HIRES"; //AIL DCM

            // Both destinations are switched off and cleared first; the real-time one is defined
            // before the average, because the average definition refers to it.
            m_objVertProxy.setSelectedStateForWaveform(avgMathDest, Constants_Fields.OFF);
            m_objVertProxy.setSelectedStateForWaveform(realTimeMathDest, Constants_Fields.OFF);
            m_objVertProxy.setDefinitionForMath(realTimeMathDest, Constants_Fields.EMPTY_STRING);
            m_objVertProxy.setDefinitionForMath(avgMathDest, Constants_Fields.EMPTY_STRING);
            m_objVertProxy.setDefinitionForMath(realTimeMathDest, commonConfigVoltageSource + "/" + CommonConfigCurrentSource);
            m_objVertProxy.setDefinitionForMath(avgMathDest, "AVG(" + realTimeMathDest + ")");
            m_objVertProxy.setSelectedStateForWaveform(realTimeMathDest, Constants_Fields.ON);
            m_objVertProxy.setSelectedStateForWaveform(avgMathDest, Constants_Fields.ON);
            delay();
            delay();
            // Both waveforms get scale 1 and position -3; the delays between commands space them
            // one second apart.
            m_objVertProxy.setScaleForChannel(realTimeMathDest, 1d);
            delay();
            m_objVertProxy.setPositionForChannel(realTimeMathDest, -3d);
            m_objVertProxy.setScaleForChannel(avgMathDest, 1d);
            delay();
            m_objVertProxy.setPositionForChannel(avgMathDest, -3d);
            // Number of averages for the average waveform is set to INT_EIGHT.
            m_objVertProxy.setNumavgForMath(avgMathDest, Constants_Fields.INT_EIGHT);
            delay();

            m_objMeasProxy.StatisticsWeighting = Constants_Fields.INT_TWO;
            delay();


            // Example: if entryCount is 40, the loop waits until NumAcq reaches 50. E101 is thrown
            // only while the count still equals entryCount after more than 300 one-second passes;
            // E454 is thrown as soon as the count drops below entryCount.
            int entryCount = m_objAcqProxy.NumAcq;
            int numAcq = entryCount;
            int iteractionCount = Constants_Fields.INT_ZERO;
            while (numAcq < entryCount + 10)
            {
                numAcq = m_objAcqProxy.NumAcq;
                try
                {
                    System.Threading.Thread.Sleep(new System.TimeSpan(10000000L));
                }
                catch (System.Exception e)
                {
                    SupportClass.WriteStackTrace(e, System.Console.Error);
                }
                if (numAcq == entryCount && iteractionCount > 300)
                {
                    throw new PWRException("E101"); //AIL DCM, no acqdata/invalid data
                }
                if (numAcq < entryCount)
                {
                    throw new PWRException("E454"); //AIL DCM, no results
                }
                iteractionCount++;
            }

            // Independent vertical bars on the voltage source; these are the gate that
            // dynamicResistanceResultsProvider measures within.
            anInterface.setCursorMode(CAMConstants_Fields.CURSOR_MODE_INDEPENDENT);
            anInterface.setCursorType(CAMConstants_Fields.CURSOR_TYPE_VBARS);
            anInterface.setSource(commonConfigVoltageSource);
            delay();

            m_objCursorProxy.Function = Constants_Fields.ON;

            delay();


            // Clearing isFirstFreeRun's opposite here means the next free-run resultsReady shows
            // the cursor confirmation and execute waits for it.
            resultsThroughCursor = false;
            isFirstFreeRun = true;
        }

		/// <summary>
		/// Turns off each displayed math channel (state "1") except the one used as the voltage
		/// source. Example: with four math channels, all shown, and the voltage source on MATH2, it
		/// turns off MATH4, MATH3 and MATH1 and leaves MATH2 on.
		/// </summary>
		private void  switchOffMath()
		{
            int channelNo = PWR2App.Application.ApplicationInpts.NOOFmathChannel;
            string stateOfChannel = "1";
            string vSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
			switch (channelNo)
			{
				case 4: 
                {
                    if (stateOfChannel.Equals(m_objVertProxy.getSelectedStateForWaveform(Constants_Fields.MATH4)) && !vSource.Equals(Constants_Fields.MATH4))
					{
                        m_objVertProxy.setSelectedStateForWaveform(Constants_Fields.MATH4, Constants_Fields.OFF);
					}
                    if (stateOfChannel.Equals(m_objVertProxy.getSelectedStateForWaveform(Constants_Fields.MATH3)) && !vSource.Equals(Constants_Fields.MATH3))
					{
                        m_objVertProxy.setSelectedStateForWaveform(Constants_Fields.MATH3, Constants_Fields.OFF);
					}
					// With four channels, the checks for MATH2 and MATH1 in case 2 also run.
					goto case 2; 
                }
				case 2: 
				{
                    
                    if (stateOfChannel.Equals(m_objVertProxy.getSelectedStateForWaveform(Constants_Fields.MATH2)) && !vSource.Equals(Constants_Fields.MATH2))
					{
                        m_objVertProxy.setSelectedStateForWaveform(Constants_Fields.MATH2, Constants_Fields.OFF);
					}
                    if (stateOfChannel.Equals(m_objVertProxy.getSelectedStateForWaveform(Constants_Fields.MATH1)) && !vSource.Equals(Constants_Fields.MATH1))
					{
                        m_objVertProxy.setSelectedStateForWaveform(Constants_Fields.MATH1, Constants_Fields.OFF);
					}
					break;
				}
				
				// Any other channel count prints a message and turns nothing off.
				default: 
				{
					System.Console.Out.WriteLine("Unknown Error! Should not be here");
					break;
				}
				
			}
		}
		
		public virtual void  updateDynamicResistanceResults()
		{
			dynamicResistanceResultsProvider();
			// Set true even when the read reported an error, because the provider catches
			// PWRException itself.
			resultsThroughCursor = true;
		}

		private void  delay()
		{
			try
			{
				// 10,000,000 ticks of 100 ns is one second; any exception is printed and not
				// rethrown, so the caller carries on.
				System.Threading.Thread.Sleep(new System.TimeSpan(10000000L));
			}
			catch (System.Exception e)
			{
				SupportClass.WriteStackTrace(e, System.Console.Error);
			}
		}
		
        private void resetStatistics()
        {
            String cmd="MEASUrement:STATIstics:COUNt RESET";
            // Resets the statistics count with a raw command sent through the registry's GPIB
            // device, then waits one second.
            ScopeProxyRegistry.Registry.getGpibDevice().send(cmd);
            delay();
        }
		
		/// <summary>
		/// Turns off MEAS1, MEAS2 and statistics only; unlike finalize, it leaves acquisition mode,
		/// trigger slope, weighting and cursors unchanged.
		/// </summary>
		public virtual void  switchOffMeas()
		{
            m_objMeasProxy.setState("MEAS1", Constants_Fields.OFF);
            m_objMeasProxy.setState("MEAS2", Constants_Fields.OFF);
            m_objMeasProxy.StatisticsMode = Constants_Fields.OFF;
		}

        #endregion
	}
}
