/*
 * Measures clock period for modulation analysis. execute turns neighbouring edge times into one
 * period each, their difference, placed at their midpoint, then updates statistics and the plot.
 * setupIndexIncrement chooses a start edge and a step of 2 from the first edge's slope and the
 * configured edge. Nine settings live in properties whose setters raise a property-change event
 * and mirror the change to the remote dispatcher. They are saved and recalled in one fixed key
 * order as key=value text or an XML section, and propertyChange checks remote writes before
 * applying them through the same setters.
 */
using System;
using System.Collections; 
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using beltara.dso.meas;
using beltara.api.tds.waveform;
using beltara.util;
using Zalrotor.Scope.Applications;
using Zalrotor.Scope.Applications.AILClassLibrary;
using SaveRecallDispatcher = beltara.util.SaveRecallDispatcher;
using meas = Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.wfm;
using Zalrotor.Scope.Applications.Util;
namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary> Class to calculate Clock Period.
	///
	/// </summary>
	public class ClockPeriodModulationAlgo:ModulationAnalysisAlgorithm, ClockPeriodConfigInterface, ClockPeriodModulationResultsInterface, SaveRecallObject, beltara.util.Programmable, ISaveRecall
	{
		/// <summary>
		/// Edge slope that bounds each period; setupIndexIncrement compares it with the slope text
		/// of the first edge. initialize gives the edge field its default before any set can run.
		/// </summary>
		virtual public  System.String ClockPeriodEdge
		{
			get
			{
				return edge;
			}
			
			set
			{
                System.String oldVal = edge;
                // Like most setters here, an unchanged value does nothing, so repeated writes of
                // the same text raise no event and send no command.
                if (!oldVal.Equals(value))
                {
                    edge = value;
                    PWRPropertyChangedEventArgs pce = new PWRPropertyChangedEventArgs(PropertyNameConstants.CLOCK_PERIOD_EDGE, oldVal, (value));
                    // Local listeners hear the change before the remote side is told, and both
                    // receive the same old and new values.
                    OnPropertyChange(pce);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_EDGE_SLOPE, oldVal, value);
                }
			}
			
		}

		/// <summary>
		/// Percentage hysteresis. Remote writes reach it only while the level type is the
		/// percentage constant, but the setter itself accepts any value.
		/// </summary>
		virtual public  double ClockPeriodHysteresisReflevel
		{
			get
			{
				return hystLevel;
			}
			
			set
			{
				double oldVal = hystLevel;
				// Exact double comparison: any difference, however small, counts as a change and
				// is both raised and sent.
				if (oldVal != value)
				{
					hystLevel = value;
					PWRPropertyChangedEventArgs pce = new PWRPropertyChangedEventArgs(PropertyNameConstants.CLOCK_PERIOD_HYSTERESIS_LEVEL, oldVal, (value));
					OnPropertyChange(pce);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_PERCENTAGE_HYSTERISIS_LEVEL, oldVal, value);
				}

			}
			
		}

		/// <summary>
		/// Percentage mid reference level, used as a pair with the percentage hysteresis above.
		/// </summary>
		virtual public  double ClockPeriodMidReflevel
		{
			get
			{
				return refLevel;
			}
			
			set
			{
				double oldVal = refLevel;
				if (oldVal != value)
				{
                    refLevel = value;
					PWRPropertyChangedEventArgs pce = new PWRPropertyChangedEventArgs(PropertyNameConstants.CLOCK_PERIOD_MID_REF_LEVEL, oldVal, (value));
					OnPropertyChange(pce);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_PERCENTAGE_REF_LEVEL, oldVal, value);
				}

			}
			
		}

		/// <summary>
		/// Absolute (voltage) mid level. propertyChange applies remote writes to it only while the
		/// level type is the voltage constant.
		/// </summary>
		virtual public  double ClockPeriodAbsoluteMidReflevel
		{
			get
			{
				return absrefLevel;
			}
			
			set
			{
				double oldVal = absrefLevel;
				if (oldVal != value)
				{
                    absrefLevel = value;
					PWRPropertyChangedEventArgs pce = new PWRPropertyChangedEventArgs(PropertyNameConstants.CLOCK_PERIOD_ABSOLUTE_MID_REF_LEVEL, oldVal, (value));
					OnPropertyChange(pce);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_ABSOLUTE_REF_LEVEL, oldVal, value);
				}

			}
			
		}

		/// <summary>
		/// Absolute hysteresis level, paired with the absolute mid level and gated by the same
		/// level-type check in propertyChange.
		/// </summary>
		virtual public  double ClockPeriodAbsoluteHysteresisReflevel
		{
			get
			{
				return abshystLevel;
			}
			
			set
			{
				double oldVal = abshystLevel;
				if (oldVal != value)
				{

                    abshystLevel = value;
					PWRPropertyChangedEventArgs pce = new PWRPropertyChangedEventArgs(PropertyNameConstants.CLOCK_PERIOD_ABSOLUTE_HYSTERESIS_LEVEL, oldVal, (value));
					OnPropertyChange(pce);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_ABSOLUTE_HYSTERISIS_LEVEL, oldVal, value);
				}

			}
			
		}

		/// <summary>
		/// Results text. execute resets it to "Not Available" at its start, and resultsReady
		/// replaces it with a sentence built around the reference destination.
		/// </summary>
		virtual public  System.String ClockPeriodModulationResultsMessage
		{
			get
			{
				return message;
			}
			
		}

		virtual public  System.String ClockPeriodRefDestination
		{
			get
			{
				return refDestn;
			}
			
			set
			{
				System.String oldVal = refDestn;
				// For strings the != operator compares text, so an equal string from a parse or a
				// remote write counts as no change.
				if (oldVal != value)
				{
					refDestn = value;
					PWRPropertyChangedEventArgs pce = new PWRPropertyChangedEventArgs(PropertyNameConstants.CLOCK_PERIOD_REF_DESTINATION, oldVal, (value));
					OnPropertyChange(pce);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_DESTINATION, oldVal, value);
				}

			}
			
		}
		
		/// <summary>
		/// Holds either the percentage or the voltage level-type constant. This choice decides
		/// which of the two level pairs propertyChange lets remote writes change.
		/// </summary>
		virtual public  System.String ClockPeriodRefLevelType
		{
			get
			{
				return refLevelType;
			}
			
			set
			{
				System.String oldVal = refLevelType;
				if (oldVal != value)
				{
				    refLevelType = value;
					PWRPropertyChangedEventArgs pce = new PWRPropertyChangedEventArgs(PropertyNameConstants.CLOCK_PERIOD_REF_LEVEL_TYPE, oldVal, (value));
					OnPropertyChange(pce);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_EDGE_TYPE, oldVal, value);
				}

			}
			
		}
		
		virtual public  System.String ClockPeriodSource
		{
			get
			{
				return source;
			}
			
			set
			{
				System.String oldVal = source;
                
                // Unlike the other setters, this one has no equality check. Every assignment, even
                // of the same value, fires three change events and one remote command.
                source = value;
				firePropertyChange(PropertyNameConstants.CLOCK_PERIOD_SOURCE, oldVal, source);
				// findSourceType runs after the source event and before the modulation-analysis
				// event, so whatever state it updates is already in place when the second event
				// fires.
				findSourceType();
				firePropertyChange(PropertyNameConstants.MODULATION_ANALYSIS_SOURCE, oldVal, source);
                firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_SOURCE, oldVal, source);

                sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_SOURCE, oldVal, value);
            }
			
		}
		
		public  override System.String Name
		{
			get
			{
				return Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.PERIOD;
			}
			
		}
		
		/// <summary>
		/// Results are differences of edge times, so they are reported in seconds.
		/// </summary>
		public  override System.String ValueUnits
		{
			get
			{
				return "s";
			}
			
		}

        /// <summary>
        /// Read side of gating. Writes go through the set-only IsClockPeriodGatedEnabled, which
        /// works on the same isGated field.
        /// </summary>
        virtual public bool ClockPeriodGatedEnabled
        {
            get
            {
                return this.isGated;
            }
        }
        /// <summary>
        /// On a change it raises CLOCK_PERIOD_GATED and sends the gating command through the
        /// Boolean overload, which sends lowercase true or false.
        /// </summary>
        virtual public bool IsClockPeriodGatedEnabled
        {
            set
            {
                bool oldVal = this.isGated;
                if (oldVal != value)
                {
                    this.isGated = value;
                    PWRPropertyChangedEventArgs pce = new PWRPropertyChangedEventArgs(PropertyNameConstants.CLOCK_PERIOD_GATED, oldVal, this.isGated);
                    OnPropertyChange(pce);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_GATING, oldVal, value);
                }
            }
        }
        /// <summary>
        /// Shared dispatcher instance used by every sendRGPIBCommand overload.
        /// </summary>
        private AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;
		private WfmController aWfmController = null;
        private System.String message = "Not Available";
        /// <summary>
        /// Works in three steps: register with the remote variable dispatcher, set defaults through
        /// initialize, then publish the settings. An exception from initialize is only written to
        /// standard error, so the object is still built and the publishing step still runs.
        /// </summary>
        public ClockPeriodModulationAlgo(beltara.dso.meas.AbstractMeasurement aParent) : base(aParent) 
		{
            // Remote commands are registered only when the beltaraProgrammable property exists;
            // without it the initial remote values are not published.
            if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
            {
                beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
            }
            try
            {
                initialize();
            }
            catch (System.Exception excep)
            {
                SupportClass.WriteStackTrace(excep, System.Console.Error);
            }
            if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
            {
                // Publishing comes after initialize, so the remote side receives the default
                // values rather than unset fields.
                intializeRGPIBCommands();
            }
		}

        /// <summary>
        /// Sends the current value of every remote setting, in the same nine names that
        /// submitPropertyNames lists and propertyChange handles. Old values are null or 0 for text
        /// and numbers.
        /// </summary>
        public void intializeRGPIBCommands()
        {
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_SOURCE, null, this.ClockPeriodSource);

            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_DESTINATION, null, this.ClockPeriodRefDestination);

            // Edge type and slope go out as the fixed texts "Percentage" and "Rise", not as the
            // values read from refLevelType and edge.
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_EDGE_TYPE, null, "Percentage");

            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_PERCENTAGE_REF_LEVEL, 0, ClockPeriodMidReflevel);

            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_PERCENTAGE_HYSTERISIS_LEVEL, 0, ClockPeriodHysteresisReflevel);

            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_ABSOLUTE_REF_LEVEL, 0, ClockPeriodAbsoluteMidReflevel);

            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_ABSOLUTE_HYSTERISIS_LEVEL, 0, ClockPeriodAbsoluteHysteresisReflevel);

            // The opposite of the current state is given as the old value, so old and new always
            // differ.
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_GATING, !ClockPeriodGatedEnabled, ClockPeriodGatedEnabled);

            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_EDGE_SLOPE, null, "Rise");
        }

        /// <summary>
        /// Builds the same block as saveToStream, but from the default constants. The keys follow
        /// the order recallFromReader reads them, and the closing blank line is the line that
        /// recallFromReader's last ReadLine consumes.
        /// </summary>
        public virtual System.String defaultSettingString()
        {
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            strBuilder.Append("[ClockPeriodModulationAlgorithm]").Append(Constants_Fields.CRLF);
            strBuilder.Append("Source Channel=").Append(DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_SOURCE).Append(Constants_Fields.CRLF);
            strBuilder.Append("Reference Destination=").Append(DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_REF_DESTINATION).Append(Constants_Fields.CRLF);
            strBuilder.Append("Reference Level=").Append(DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_REF_LEVEL_TYPE).Append(Constants_Fields.CRLF);
            strBuilder.Append("Ref Value=").Append(DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_MID).Append(Constants_Fields.CRLF);
            strBuilder.Append("Absolute Ref Value=").Append(DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_MID).Append(Constants_Fields.CRLF);
            strBuilder.Append("Hysteresis Value=").Append(DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_HYSTERESIS).Append(Constants_Fields.CRLF);
            strBuilder.Append("Absolute Hysteresis Value=").Append(DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_HYSTERESIS).Append(Constants_Fields.CRLF);
            strBuilder.Append("CP Gated Meas=").Append(DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_GATING_ENABLED).Append(Constants_Fields.CRLF);
            strBuilder.Append("Edge=").Append(DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_EDGE).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);

            return strBuilder.ToString();
        }

		/// <summary>
		/// Turns edge times into periods. With too few edges it either throws E251 or stores the
		/// edges as carry-over. Otherwise it records each period, updates statistics and mean and
		/// max, computes and exports the plot, and links the cursor.
		/// </summary>
		public override void  execute()
		{
            // The message is reset first, so text from an earlier run never survives a run that
            // fails.
            message = "Not Available";
            base.execute();
			
			double val1, val2;
			int length = EdgeBufferLength;
			// Periods are written into this buffer from slot 0, one slot per neighbouring pair of
			// edges.
			double[] edgeArray = aMADataCon.getMADataBuffer();

            PWR2App.Application.WfmChunkModule.LastChunk = true;
			if (MIN_EDGES_REQUIRED > length)
			{
				// LastChunk was set just above, so E251 is thrown exactly when the statistics
				// population has not grown since oldPopulation.
				if (PWR2App.Application.WfmChunkModule.LastChunk && 0 == Statistics.Population - Statistics.oldPopulation)
				{
				    throw new PWRException("E251");

				}
				
				// The edges are copied into lastCarryOverEdge, and carryOver records how many
				// there are.
				for (int i = 0; i < length; i++)
				{
					lastCarryOverEdge[i] = getEdgeDataAt(i);
				}
				
				carryOver = length;
			}
			else
			{
				// Results and ResultsPosition grow together, one entry each per period, so an
				// entry's position sits at the same index as its value.
				System.Collections.ArrayList Results = this.Results;
				System.Collections.ArrayList ResultsPosition = this.ResultsPosition;
				
				int count = 0;
				// The first edge only opens the first period. n edges give n - 1 periods.
				val1 = getEdgeDataAt(count);
				count++;
				
				int index = 0;
				// Example: edge times 1.0, 2.0 and 3.1 µs give periods of 1.0 and 1.1 µs at
				// positions 1.5 and 2.55 µs, and leave index at 2.
				while (count < length)
				{
					val2 = getEdgeDataAt(count);
					
					edgeArray[index] = val2 - val1;
					
					Results.Add(edgeArray[index]);
					// The period is placed at the midpoint of its two edges, not at the edge that
					// starts it.
					ResultsPosition.Add((val2 + val1) / 2.0);
					
					val1 = val2;
					index++;
					count++;
				}
				
				// The first and last slots written in this pass are passed, 0 and 1 in the example
				// above. mean and max are then copied from aMAStatistics.
				updateStatsPwr(edgeArray, 0, index - 1);
				mean = aMAStatistics.Mean;
				max = aMAStatistics.Max;

                PWR2App.Application.WfmChunkModule.LastChunk = true;

				if (!PWR2App.Application.WfmChunkModule.LastChunk)
				{
					lastCarryOverEdge[0] = val1;
					carryOver = 1;
                    
				}

				// computeResults runs before exportPlot. A PWRException from the export is
				// replaced by E107, while other exception types pass through unchanged.
				aWfmPlotter.computeResults();
				try
				{
					aWfmPlotter.exportPlot();
				}
				catch (PWRException)
				{
					throw new PWRException("E107");
				}

                // Reached only on the success path. The short-buffer branch and any thrown error
                // skip the cursor link.
                linkCursor();
			}
		}
		
		/// <summary>
		/// Returns a synchronized list of the nine remote names. It matches the names
		/// propertyChange accepts and intializeRGPIBCommands publishes.
		/// </summary>
		public override System.Collections.ArrayList submitPropertyNames()
		{
			System.Collections.ArrayList FoundationIsActive = System.Collections.ArrayList.Synchronized(new ArrayList(10));
			FoundationIsActive.Add(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_SOURCE);
			FoundationIsActive.Add(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_DESTINATION);
			FoundationIsActive.Add(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_EDGE_TYPE);
			FoundationIsActive.Add(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_PERCENTAGE_REF_LEVEL);
			FoundationIsActive.Add(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_PERCENTAGE_HYSTERISIS_LEVEL);
			FoundationIsActive.Add(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_ABSOLUTE_REF_LEVEL);
			FoundationIsActive.Add(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_ABSOLUTE_HYSTERISIS_LEVEL);
			FoundationIsActive.Add(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_GATING);
            FoundationIsActive.Add(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_EDGE_SLOPE);
			return FoundationIsActive;
		}
		/// <summary>
		/// Returns source one of the global waveform controller, whatever ClockPeriodSource holds.
		/// </summary>
		public override StaticAllocatedShortWaveform getVoltageWfm()
		{
			return PWR2App.Application.WfmController.SourceOneWfm;
		}
        /// <summary>
        /// Logs to standard output, while the constructor logs initialize failures to standard
        /// error.
        /// </summary>
        private void  handleException(System.Exception exception)
        {
            SupportClass.WriteStackTrace(exception, System.Console.Out);
        }

		/// <summary>
		/// Runs base initialization first, then allocates the carry-over buffer at MAX_CARRY_OVER
		/// entries.
		/// </summary>
		public override void  initialize()
		{
			base.initialize();
			lastCarryOverEdge = new double[ModulationAnalysisAlgorithm.MAX_CARRY_OVER];
            // Fields are assigned directly rather than through the setters, so resetting to
            // defaults raises no events and sends no remote commands.
            edge = DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_EDGE ;
			source = DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_SOURCE ;
			refDestn = DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_REF_DESTINATION ;
			refLevelType = DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_REF_LEVEL_TYPE;

			refLevel = DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_MID;
			hystLevel = DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_HYSTERESIS ;
			abshystLevel = DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_HYSTERESIS;
			absrefLevel = DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_MID;
		}

        public override void pwrExecute()
        {
        }

        #region SaveRecallObject Members
        /// <summary>
        /// Reads the text form written by saveToStream. Values are read in that fixed key order and
        /// applied through the setters, so each changed value raises its event and remote command.
        /// </summary>
        public virtual void recallFromReader(System.IO.StreamReader aReader)
		{
			System.String startString, oneLine;
			double value;
			int target = 0;
            Pwr2SaveRecallDispatcher pwr2Disptcher = PWR2App.Application.SaveRecallDispatcher;

			try
            {
                // Both the end of the stream and an IOException leave the header empty, and then
                // nothing is recalled.
                startString = aReader.ReadLine() ?? "";
            }
            catch (System.IO.IOException excep)
            {
                startString = "";
            }
			// The header may appear anywhere in the first line, but the reads that follow assume
			// the nine value lines come right after it.
			target = startString.IndexOf("[ClockPeriodModulationAlgorithm]");
			if (- 1 != target)
			{
				oneLine = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				// The text "invalid" from the dispatcher is replaced by the default. The same
				// check guards destination, level type and edge.
				if (oneLine.Equals("invalid"))
				{
					oneLine = DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_SOURCE;
				}

				ClockPeriodSource = oneLine;
				
				oneLine = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (oneLine.Equals("invalid"))
				{
					oneLine = DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_REF_DESTINATION;
				}

				ClockPeriodRefDestination = (oneLine);
				
				oneLine = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (oneLine.Equals("invalid"))
				{
					oneLine = DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_REF_LEVEL_TYPE;
				}

				ClockPeriodRefLevelType = oneLine;
				
				// Numeric values have no "invalid" check and are applied as returned.
				value = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				ClockPeriodMidReflevel = value;
				
				value = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				ClockPeriodAbsoluteMidReflevel = (value);

				value = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				ClockPeriodHysteresisReflevel = (value);

				value = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				ClockPeriodAbsoluteHysteresisReflevel = (value);
				oneLine = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                // Any value except the text "true", in any letter case, turns gating off.
                if (oneLine.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    IsClockPeriodGatedEnabled = true;
                }
                else
                {
                    IsClockPeriodGatedEnabled = false;
                }
                oneLine = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (oneLine.Equals("invalid"))
				{
					oneLine = DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_EDGE;
				}

				ClockPeriodEdge = oneLine;

				try
				{
					// Consumes the blank line that ends the block. An IOException here ends the
					// recall quietly, after all values have already been applied.
					aReader.ReadLine();
				}
				catch (System.IO.IOException ioe)
				{
                    return;
				}
				catch (System.Exception excep)
				{
					System.Console.Out.WriteLine(this.GetType().FullName + ".propertyChange:");
					handleException(excep);
				}
			}
		}
		
		public override void  resetProfile()
        {
		}
		
        /// <summary>
        /// After the base class, it builds the results message around the current reference
        /// destination and raises CLOCK_PERIOD_MODULATION_RESULTS so that displays refresh.
        /// </summary>
        public override void  resultsReady()
		{
			base.resultsReady();
			message = Constants_Fields.FIRST + ClockPeriodRefDestination + Constants_Fields.SECOND;
			PWRPropertyChangedEventArgs pce = new PWRPropertyChangedEventArgs(PropertyNameConstants.CLOCK_PERIOD_MODULATION_RESULTS);
			OnPropertyChange(pce);
		}

        /// <summary>
        /// Writes the nine current values under the same keys as the text format, creating the
        /// section when needed. The results of SetValue are not checked.
        /// </summary>
        public void SetProperties(XmlDocument srXmlDocument)
        {
            XmlElement clockPeriodModulationAlgorithmSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "ClockPeriodModulationAlgorithm");

            if (null != clockPeriodModulationAlgorithmSection)
            {
                bool result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "Source Channel", ClockPeriodSource.ToString());
                result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "Reference Destination", ClockPeriodRefDestination.ToString());
                result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "Reference Level", ClockPeriodRefLevelType.ToString());
                // double.ToString uses the current culture, and LoadProperties parses with
                // double.Parse in the current culture, so the two match only under the same
                // culture.
                result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "Ref Value", ClockPeriodMidReflevel.ToString());
                result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "Absolute Ref Value", ClockPeriodAbsoluteMidReflevel.ToString());
                result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "Hysteresis Value", ClockPeriodHysteresisReflevel.ToString());
                result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "Absolute Hysteresis Value", ClockPeriodAbsoluteHysteresisReflevel.ToString());
                // bool.ToString gives "True" or "False", which bool.Parse in LoadProperties
                // accepts.
                result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "CP Gated Meas", ClockPeriodGatedEnabled.ToString());
                result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "Edge", ClockPeriodEdge.ToString());
            }
        }

        /// <summary>
        /// Same keys and layout as SetProperties, but filled from the default constants instead of
        /// the live values.
        /// </summary>
        public void SetDefaultProperties(XmlDocument srXmlDocument)
        {
            XmlElement clockPeriodModulationAlgorithmSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "ClockPeriodModulationAlgorithm");

            if (null != clockPeriodModulationAlgorithmSection)
            {
                bool result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "Source Channel", DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_SOURCE.ToString());
                result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "Reference Destination", DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_REF_DESTINATION.ToString());
                result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "Reference Level", DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_REF_LEVEL_TYPE.ToString());
                result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "Ref Value", DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_MID.ToString());
                result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "Absolute Ref Value", DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_MID.ToString());
                result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "Hysteresis Value", DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_HYSTERESIS.ToString());
                result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "Absolute Hysteresis Value", DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_HYSTERESIS.ToString());
                result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "CP Gated Meas", DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_GATING_ENABLED.ToString());
                result = SaveRecallXmlUtility.SetValue(srXmlDocument, clockPeriodModulationAlgorithmSection, "Edge", DefaultValues_Fields.DEFAULT_CLOCK_PERIOD_EDGE.ToString());
            }
        }

        /// <summary>
        /// Reads the nine keys back through the setters. A missing section leaves every value as it
        /// was.
        /// </summary>
        public void LoadProperties(XmlDocument srXmlDocument)
        {
            XmlElement clockPeriodModulationAlgorithmSection = SaveRecallXmlUtility.GetSection(srXmlDocument, "ClockPeriodModulationAlgorithm");

            if (null != clockPeriodModulationAlgorithmSection)
            {
                string source = SaveRecallXmlUtility.GetValue(clockPeriodModulationAlgorithmSection, "Source Channel");
                ClockPeriodSource = source;
                source = SaveRecallXmlUtility.GetValue(clockPeriodModulationAlgorithmSection, "Reference Destination");
                ClockPeriodRefDestination = source;
                source = SaveRecallXmlUtility.GetValue(clockPeriodModulationAlgorithmSection, "Reference Level");
                ClockPeriodRefLevelType = source;
                source = SaveRecallXmlUtility.GetValue(clockPeriodModulationAlgorithmSection, "Ref Value");
                // double.Parse throws on text it cannot read. Nothing here catches that, and the
                // settings read before it stay applied.
                ClockPeriodMidReflevel = double.Parse(source);
                source = SaveRecallXmlUtility.GetValue(clockPeriodModulationAlgorithmSection, "Absolute Ref Value");
                ClockPeriodAbsoluteMidReflevel = double.Parse(source);
                source = SaveRecallXmlUtility.GetValue(clockPeriodModulationAlgorithmSection, "Hysteresis Value");
                ClockPeriodHysteresisReflevel = double.Parse(source);
                source = SaveRecallXmlUtility.GetValue(clockPeriodModulationAlgorithmSection, "Absolute Hysteresis Value");
                ClockPeriodAbsoluteHysteresisReflevel = double.Parse(source);
                source = SaveRecallXmlUtility.GetValue(clockPeriodModulationAlgorithmSection, "CP Gated Meas");
                // bool.Parse ignores letter case but throws on any other text, unlike the text
                // recall, which treats anything but "true" as off.
                if (bool.Parse(source))
                {
                    IsClockPeriodGatedEnabled = true;
                }
                else
                {
                    IsClockPeriodGatedEnabled = false;
                }
                source = SaveRecallXmlUtility.GetValue(clockPeriodModulationAlgorithmSection, "Edge");
                ClockPeriodEdge = source;
            }

        }

        /// <summary>
        /// Writes the header, nine key=value lines and a blank line, in the order recallFromReader
        /// expects.
        /// </summary>
        public virtual void saveToStream(System.IO.BinaryWriter aStream)
        {
            StringBuilder saveStr = new System.Text.StringBuilder();

            saveStr.Append("[ClockPeriodModulationAlgorithm]").Append(Constants_Fields.CRLF);
            saveStr.Append("Source Channel=").Append(ClockPeriodSource).Append(Constants_Fields.CRLF);
            saveStr.Append("Reference Destination=").Append(ClockPeriodRefDestination).Append(Constants_Fields.CRLF);
            saveStr.Append("Reference Level=").Append(ClockPeriodRefLevelType).Append(Constants_Fields.CRLF);
            saveStr.Append("Ref Value=").Append(ClockPeriodMidReflevel).Append(Constants_Fields.CRLF);
            saveStr.Append("Absolute Ref Value=").Append(ClockPeriodAbsoluteMidReflevel).Append(Constants_Fields.CRLF);
            saveStr.Append("Hysteresis Value=").Append(ClockPeriodHysteresisReflevel).Append(Constants_Fields.CRLF);
            saveStr.Append("Absolute Hysteresis Value=").Append(ClockPeriodAbsoluteHysteresisReflevel).Append(Constants_Fields.CRLF);
            // StringBuilder appends the bool as "True" or "False", which is why the text recall
            // compares "true" ignoring case.
            saveStr.Append("CP Gated Meas=").Append(ClockPeriodGatedEnabled).Append(Constants_Fields.CRLF);
            saveStr.Append("Edge=").Append(ClockPeriodEdge).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);

            try
            {
                // The save dispatcher's writer puts the text in the file as plain lines.
                aStream.Write(saveStr.ToString());
            }
            catch (System.IO.IOException ioe)
            {
                // A failed write is only reported on standard error. The caller gets no exception.
                System.Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
            }
            catch (System.Exception excep)
            {
                System.Console.Out.WriteLine(this.GetType().FullName + ".propertyChange:");
                handleException(excep);
            }
        }
        #endregion
        /// <summary>
        /// Applies settings written remotely. Each value is checked, and valid ones go through the
        /// matching setter. For source, destination, edge type, gating and slope, a rejected value
        /// triggers a republish. Level values are parsed, and a parse failure is only logged.
        /// </summary>
        public override void propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
            // The channel count is read before the try, so an exception from it leaves this method
            // instead of being logged.
            int sourcesCount = PWR2App.Application.ApplicationInpts.getNOOFChannel();
            try
            {
                if (null == anEvt)
                {
                    return ;
                }
                
                String propName = anEvt.PropertyName;
                String val;
                if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_SOURCE))
                {
                    val = (System.String)anEvt.NewValue;
                    if (null != val)
                    {
                        // With four channels, CH, MATH and REF 1 to 4 are accepted; with two, only
                        // 1 and 2. Any other channel count rejects every value.
                        if (sourcesCount == 4 && (val.Equals(Constants_Fields.CH1) || (val.Equals(Constants_Fields.CH2)) || (val.Equals(Constants_Fields.CH3)) || (val.Equals(Constants_Fields.CH4)) || (val.Equals(Constants_Fields.MATH1)) || (val.Equals(Constants_Fields.MATH2)) || (val.Equals(Constants_Fields.MATH3)) || (val.Equals(Constants_Fields.MATH4)) || (val.Equals(Constants_Fields.REF1)) || (val.Equals(Constants_Fields.REF2)) || (val.Equals(Constants_Fields.REF3)) || (val.Equals(Constants_Fields.REF4))))
                        {
                            ClockPeriodSource = val;
                        }
                        else if (sourcesCount == 2 && (val.Equals(Constants_Fields.CH1) || (val.Equals(Constants_Fields.CH2)) || (val.Equals(Constants_Fields.MATH1)) || (val.Equals(Constants_Fields.MATH2)) || (val.Equals(Constants_Fields.REF1)) || (val.Equals(Constants_Fields.REF2))))
                        {
                            ClockPeriodSource = val;
                        }
                        else
                        {
                            // A rejected source fires the current source under the remote name,
                            // with a null old value, which republishes the value still in force.
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_SOURCE, null, ClockPeriodSource);
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_DESTINATION))
                {
                    val = (System.String)anEvt.NewValue;
                    if (null != val)
                    {
                        // With four channels only REF1 to REF4 pass as a destination; with two,
                        // CH, MATH and REF 1 to 2 pass.
                        if (sourcesCount == 4 && (val.Equals(Constants_Fields.REF1) || (val.Equals(Constants_Fields.REF2)) || (val.Equals(Constants_Fields.REF3)) || (val.Equals(Constants_Fields.REF4))))
                        {
                            ClockPeriodRefDestination = val;
                        }
                        else if (sourcesCount == 2 && (val.Equals(Constants_Fields.CH1) || (val.Equals(Constants_Fields.CH2)) || (val.Equals(Constants_Fields.MATH1)) || (val.Equals(Constants_Fields.MATH2)) || (val.Equals(Constants_Fields.REF1)) || (val.Equals(Constants_Fields.REF2))))
                        {
                            ClockPeriodRefDestination = val;
                        }
                        else
                        {
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_DESTINATION, null, ClockPeriodRefDestination);
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_EDGE_TYPE))
                {
                    val = (System.String)anEvt.NewValue;
                    if (null != val)
                    {
                        // Remote texts "Absolute" and "Percentage" map onto the voltage and
                        // percentage constants. Anything else republishes "Percentage" and leaves
                        // the field unchanged.
                        if (val.Equals("Absolute"))
                            ClockPeriodRefLevelType = ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_VOLTAGE;
                        else if (val.Equals("Percentage"))
                        {
                            ClockPeriodRefLevelType = ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_PERCENTAGE;
                        }
                        else
                        {
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_EDGE_TYPE, null, "Percentage");
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_PERCENTAGE_REF_LEVEL))
                {
                    val = (System.String)anEvt.NewValue;
                    if (null != val)
                    {
                        // Percentage levels are ignored while the type is absolute, and absolute
                        // levels while it is percentage, so a remote client must set the edge type
                        // first.
                        if (ClockPeriodRefLevelType.Equals(ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_PERCENTAGE))
                        {
                            // Text that Double.Parse cannot read throws into the catch below,
                            // which only logs it, and the level keeps its value.
                            ClockPeriodMidReflevel = System.Double.Parse(val);
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_PERCENTAGE_HYSTERISIS_LEVEL))
                {
                    val = (System.String)anEvt.NewValue;
                    if (null != val)
                    {
                        if (ClockPeriodRefLevelType.Equals(ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_PERCENTAGE))
                        {
                            ClockPeriodHysteresisReflevel = System.Double.Parse(val);
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_ABSOLUTE_REF_LEVEL))
                {
                    val = (System.String)anEvt.NewValue;
                    if (null != val)
                    {
                        if (ClockPeriodRefLevelType.Equals(ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_VOLTAGE))
                        {
                            ClockPeriodAbsoluteMidReflevel = System.Double.Parse(val);
                        }
                    }

                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_ABSOLUTE_HYSTERISIS_LEVEL))
                {
                    val = (System.String)anEvt.NewValue;
                    if (null != val)
                    {
                        if (ClockPeriodRefLevelType.Equals(ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_VOLTAGE))
                        {
                            ClockPeriodAbsoluteHysteresisReflevel = System.Double.Parse(val);
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_GATING))
                {
                    val = (System.String)anEvt.NewValue;
                    if (null != val)
                    {
                        // Only lowercase "true" and "false" match, the form the Boolean
                        // sendRGPIBCommand sends. Anything else republishes the current gating
                        // state.
                        if (val.Equals("true"))
                        {
                            IsClockPeriodGatedEnabled = true;
                        }
                        else if (val.Equals("false"))
                        {
                            IsClockPeriodGatedEnabled = false;
                        }
                        else
                        {
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_GATING, null, ClockPeriodGatedEnabled);
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_EDGE_SLOPE))
                {
                    val = (System.String)anEvt.NewValue;
                    if (null != val)
                    {
                        // On an unknown slope the edge field keeps its value; only the published
                        // text becomes Rise.
                        if (val.Equals("Rise")) ClockPeriodEdge = ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_EDGE_RISING;
                        else if (val.Equals("Fall")) ClockPeriodEdge = ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_EDGE_FALLING;

                        else firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_EDGE_SLOPE, null, "Rise");
                        //added to handle an incorrect value comming from RGPIB....defaulting it to Rise
                    }
                }

            }
            catch (System.Exception exception)
            {
                SupportClass.WriteStackTrace(exception, System.Console.Out);
            }
		}
		/// <summary> This methods determines the staring index and the increment for the
		/// Algorithm to start processing the edges data starting from the second edge.
		/// </summary>
		// Setting the increment for algorithm to start processing edges.
		// Setting the start index for the algorithm to start processing edges.
		public override void setupIndexIncrement()
		{
			sbyte edgeType = 3;
			System.String slopeText = "";
			// slopeStateFirst 1 and 2 map to the rising and falling constants. 3, or any other
			// value, leaves the text empty, and empty text never matches a non-empty
			// ClockPeriodEdge.
			if (slopeStateFirst == 1)
			{
				slopeText = ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_EDGE_RISING;
			}
			else if (slopeStateFirst == 2)
			{
				slopeText = ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_EDGE_FALLING;
			}
			else if (slopeStateFirst == 3)
			{
				slopeText = "";
			}
			if (edgeType == 3)
			{
                // A step of 2 keeps every other edge. Example: the first edge is falling and
                // ClockPeriodEdge is rising, so startIndex 1 and increment 2 select edges 1, 3, 5
                // and so on, which are the rising ones if the edges alternate.
                if (slopeText.Equals(ClockPeriodEdge))
				{
					startIndex = 0;
					increment = 2;
				}
				else
				{
					startIndex = 1;
					increment = 2;
				}
			}
			else
			{
				startIndex = 0;
				increment = 1;
			}
		}
		
		public override void  setupInit()
		{
			// The common inputs' voltage source is assigned before base.setupInit runs. Because
			// that setter has no equality check, each setup raises the source events and sends the
			// remote command.
			ClockPeriodSource = PWR2App.Application.DataController.CommonInputsConfigInterface.voltageSource;
			base.setupInit();
		}

        /// <summary>
        /// Every overload sends only while PWR2App.EnableRGPIB is set. Otherwise changes stay
        /// local.
        /// </summary>
        protected void sendRGPIBCommand(System.String VariableName, System.String OldValue, System.String NewValue)
        {
            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
            }
        }
        protected void sendRGPIBCommand(System.String VariableName, System.Double OldValue, System.Double NewValue)
        {
            if (PWR2App.EnableRGPIB)
            {
                // Doubles are formatted with ToString in the current culture, the same form
                // propertyChange later reads with Double.Parse.
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
            }
        }
        protected void sendRGPIBCommand(System.String VariableName, System.Boolean OldValue, System.Boolean NewValue)
        {
            // Booleans become lowercase text, which is exactly what propertyChange accepts for
            // gating.
            String oldValue = OldValue ? "true" : "false";
            String newValue = NewValue ? "true" : "false";
            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, oldValue, newValue);
            }
        }
	}
}
