/*
 * Configures and runs a duty-cycle modulation measurement, turning pairs of edge-crossing times
 * into a trend of duty-cycle percentages over time. Each public setting is a property whose setter
 * stores the value, raises a PWR property-change event and forwards the change as a remote
 * variable. propertyChange runs the other way: it checks incoming remote values against the
 * allowed channels or keywords, then applies them through the same setters or pushes the current
 * value back. The settings are saved and recalled in two forms, a keyed text section and an XML
 * section, and both use the same ten key names. After the base class has collected edges, execute
 * computes the results, updates statistics, and exports and links the plot.
 */
#define TRACE
#define BUILD

using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Xml;

using beltara.api.tds.waveform;
using beltara.dso.meas;

using Zalrotor.Scope.Applications.Util;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

using Zalrotor.Scope.Applications.AILClassLibrary;

using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>  This class extends {@link ModulationAnalysisAlgorithm} and
	/// computes the duty cycle trend of the selected source.
	/// </summary>
    public class DutyCycleModulationAlgo : ModulationAnalysisAlgorithm, DutyCycleConfigInterface, DutyCycleModResultsInterface, beltara.util.SaveRecallObject, beltara.util.Programmable, ISaveRecall
    {
        /// <summary>
        /// Shared dispatcher that the three sendRGPIBCommand overloads use to send setting changes
        /// to the scope.
        /// </summary>
        private AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;
        /// <summary>
        /// Edge slope the measurement is taken from. Like most setters here, it does nothing when
        /// the value is unchanged; otherwise it raises the DUTY_CYCLE_EDGE event and sends the
        /// edge-slope remote variable. execute combines this value with DutyCyclePolarity to decide
        /// whether to invert each result.
        /// </summary>
        virtual public string DutyCycleEdge
        {
            get
            {
                return edge;
            }
            
            set
            {
                string oldValue = edge;
                if (oldValue != value)
                {
                    edge = value;
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(PropertyNameConstants.DUTY_CYCLE_EDGE, oldValue, value);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_EDGE_SLOPE, oldValue, value);
                }
            }
            
        }
        /// <summary>
        /// Hysteresis given as a percentage. Remote updates to it are applied only while the
        /// reference level type is the percentage type.
        /// </summary>
        virtual public double DutyCycleHysteresisReflevel
        {
            get
            {
                return hystLevel;
            }
            
            set
            {
                double oldValue = hystLevel;
                if (oldValue != value)
                {
                    hystLevel = value;
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(PropertyNameConstants.DUTY_CYCLE_HYSTERESIS_LEVEL, oldValue, value);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_PERCENTAGE_HYSTERISIS_LEVEL, oldValue, value);
                }
            }
            
        }
        /// <summary>
        /// Hysteresis given as an absolute value. Remote updates to it are applied only while the
        /// reference level type is the voltage type.
        /// </summary>
        virtual public double DutyCycleAbsoluteHysteresisReflevel
        {
            get
            {
                return abshystLevel;
            }
            
            set
            {
                double oldValue = abshystLevel;
                if (oldValue != value)
                {
                    abshystLevel = value;
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(PropertyNameConstants.DUTY_CYCLE_ABSOLUTE_HYSTERESIS_LEVEL, oldValue, value);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_ABSOLUTE_HYSTERISIS_LEVEL, oldValue, value);
                }
            }
            
        }
        /// <summary>
        /// Mid reference level given as a percentage. It is saved under the "Ref Value" key and
        /// sent as the percentage ref-level remote variable.
        /// </summary>
        virtual public double DutyCycleMidReflevel
        {
            get
            {
                return refLevel;
            }
            
            set
            {
                double oldValue = refLevel;
                if (oldValue != value)
                {
                    refLevel = value;
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(PropertyNameConstants.DUTY_CYCLE_MID_REF_LEVEL, oldValue, value);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_PERCENTAGE_REF_LEVEL, oldValue, value);
                }
            }
            
        }
        /// <summary>
        /// Mid reference level given as an absolute value. It is saved under the "Absolute Ref
        /// Value" key.
        /// </summary>
        virtual public double DutyCycleAbsoluteMidReflevel
        {
            get
            {
                return absrefLevel;
            }
            
            set
            {
                double oldValue = absrefLevel;
                if (oldValue != value)
                {
                    absrefLevel = value;
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(PropertyNameConstants.DUTY_CYCLE_ABSOLUTE_MID_REF_LEVEL, oldValue, value);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_ABSOLUTE_REF_LEVEL, oldValue, value);
                }
            }
            
        }
        /// <summary>
        /// Text describing the result plot. It depends only on the current polarity and not on
        /// whether results exist.
        /// </summary>
        virtual public string DutyCycleModulationPolarityMessage
        {
            get
            {
                //Mod allows is polarity to be changed w/o calculating the results, so no results message
                string polarityMessage;
                // Only an exact match with the positive constant gives the positive text. Every
                // other polarity value, including an unexpected one, gives the negative text.
                if (DutyCyclePolarity.Equals(DutyCycleConfigInterface_Fields.DUTY_CYCLE_POLARITY_POSITIVE))
                {
                    polarityMessage = "The Result is the trend plot of Positive Duty Cycle vs Time.";
                }
                else
                {
                    polarityMessage = "The Result is the trend plot of Negative Duty Cycle vs Time.";
                }
                return polarityMessage;
            }
            
        }
        /// <summary>
        /// Holds "Not Available" until resultsReady replaces it. execute resets it at the start of
        /// every run.
        /// </summary>
        virtual public string DutyCycleModulationResultsMessage
        {
            get
            {
                return message;
            }
            
        }
        /// <summary>
        /// Polarity of the duty cycle that is reported. In execute, a negative polarity with a
        /// rising edge, or a positive polarity with a falling edge, turns each value v into 100 -
        /// v.
        /// </summary>
        virtual public string DutyCyclePolarity
        {
            get
            {
                return polarity;
            }
            
            set
            {
                string oldValue = polarity;
                // The comparison calls Equals on the old value, so the stored polarity must be
                // non-null before the setter runs. initialize gives it a default value.
                if (!oldValue.Equals(value))
                {
                    polarity = value;
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(PropertyNameConstants.DUTY_CYCLE_POLARITY, oldValue, value);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_POLARITY, oldValue, value);
                }
                
            }
            
        }
        /// <summary>
        /// Reference waveform named in the results message that resultsReady builds. Remote values
        /// must be REF1–REF4 on a four-channel scope, or REF1–REF2 on a two-channel scope.
        /// </summary>
        virtual public string DutyCycleRefDestination
        {
            get
            {
                return refDestn;
            }
            
            set
            {
                string oldValue = refDestn;
                if (!oldValue.Equals(value))
                {
                    refDestn = value;
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(PropertyNameConstants.DUTY_CYCLE_REF_DESTINATION, oldValue, value);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_DESTINATION, oldValue, value);
                }
            }
            
        }
        /// <summary>
        /// Selects whether the percentage levels or the absolute levels are in effect.
        /// propertyChange checks it before applying any remote level value.
        /// </summary>
        virtual public string DutyCycleRefLevelType
        {
            get
            {
                return refLevelType;
            }
            
            set
            {
                string oldValue = refLevelType;
                // Uses the string inequality operator, which compares contents and, unlike the
                // Equals calls in other setters, accepts a null old value.
                if (oldValue != value)
                {
                    refLevelType = value;
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(PropertyNameConstants.DUTY_CYCLE_REF_LEVEL_TYPE, oldValue, value);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_EDGE_TYPE, oldValue, value);
                }
            }
            
        }
        /// <summary>
        /// Measured source channel. This setter has no change check: every assignment raises its
        /// events and sends the remote command, even when the value is the same.
        /// </summary>
        virtual public string DutyCycleSource
        {
            get
            {
                return source;
            }
            
            set
            {
                string oldValue = source;
                // The field is updated before any event is raised, so listeners that read
                // DutyCycleSource see the new value.
                source = value;
                firePropertyChange(PropertyNameConstants.DUTY_CYCLE_SOURCE, oldValue, value);
                // findSourceType runs between the duty-cycle source event and the
                // modulation-analysis source event. Keep this order when adding events.
                findSourceType();
                firePropertyChange(PropertyNameConstants.MODULATION_ANALYSIS_SOURCE, oldValue, source);
                firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_SOURCE, oldValue, source);
                // Raising the RGPIB source event and also sending the remote command reports the
                // value both to local listeners and to the scope.
                sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_SOURCE, oldValue, value);
            }
            
        }
        /// <summary>
        /// Measurement name that the base class uses, taken from a shared constant.
        /// </summary>
        override public System.String Name
        {
            get
            {
                return Constants.DUTY_CYCLE;
            }
            
        }
        /// <summary>
        /// Results are percentages, so the units label is a fixed "%".
        /// </summary>
        override public System.String ValueUnits
        {
            get
            {
                return "%";
            }
            
        }
        /// <summary>
        /// Read side of the gating flag. Writes go through IsDutyCycleGatedEnabled, which has only
        /// a setter.
        /// </summary>
        virtual public bool DutyCycleGatedEnabled
        {
            get
            {
                return isGated;
            }
        }
        /// <summary>
        /// Write-only counterpart of DutyCycleGatedEnabled. It updates isGated and announces the
        /// change only when the value actually changes.
        /// </summary>
        virtual public bool IsDutyCycleGatedEnabled
        {
            set
            {
                bool oldValue = isGated;
                // The bool overload of sendRGPIBCommand sends lowercase "true" or "false", which
                // are the only gating strings propertyChange accepts.
                if (oldValue != value)
                {
                    isGated = value;
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(PropertyNameConstants.DUTY_CYCLE_GATED, oldValue, this.isGated);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_GATING, oldValue, value);
                }
            }
        }
        /// <summary>
        /// Results message. It is reset in execute and filled in resultsReady.
        /// </summary>
        private string message = "Not Available";
        /// <summary>
        /// The initial remote values are published after initialize, so intializeRGPIBCommands
        /// reads the defaulted fields. A failure in initialize is only logged, and the object is
        /// still constructed.
        /// </summary>
        public DutyCycleModulationAlgo(AbstractMeasurement aParent):base( aParent)
        {
            //GO-RGPIB
            if(null != SupportClass.GetProperties().Get("beltaraProgrammable"))
            {
            // Registration as a programmable object happens only when the "beltaraProgrammable"
            // property is present.
            beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
            }
            try
			{
				initialize();
			}
			catch (System.Exception e)
			{
				SupportClass.WriteStackTrace(e, System.Console.Error);
			}
            // The same property check controls the initial publishing of remote values, so without
            // the property the object neither registers nor publishes.
            if(null != SupportClass.GetProperties().Get("beltaraProgrammable"))
            {
                intializeRGPIBCommands();
            }
        }

		/// <summary>
		/// If the file does not exist this function will
		/// return default settings that will be written to
		/// the file.
		/// </summary>
		virtual public System.String defaultSettingString()
		{
			// Builds the same keyed text section that saveToStream writes, but from the default
			// values. recallFromReader reads the values in this order without using the key names,
			// so the line order must match in all three methods.
			System.Text.StringBuilder temp = new System.Text.StringBuilder();
			temp.Append("[DutyCycleModulationAlgorithm]").Append(Constants_Fields.CRLF);
			temp.Append("Source Channel=").Append(DefaultValues_Fields.DEFAULT_DUTY_CYCLE_SOURCE).
				Append(Constants_Fields.CRLF);
			temp.Append("Reference Destination=").Append(DefaultValues_Fields.
				DEFAULT_DUTY_CYCLE_REF_DESTINATION).Append(Constants_Fields.CRLF);
			temp.Append("Reference Level=").Append(DefaultValues_Fields.
				DEFAULT_DUTY_CYCLE_REF_LEVEL_TYPE).Append(Constants_Fields.CRLF);
			temp.Append("Ref Value=").Append(DefaultValues_Fields.
				DEFAULT_CLO_REF_LEVEL_PERCENTAGE_MID).Append(Constants_Fields.CRLF);
			temp.Append("Absolute Ref Value=").Append(DefaultValues_Fields.
				DEFAULT_CLO_REF_LEVEL_VOLTAGE_MID).Append(Constants_Fields.CRLF);
			temp.Append("Hysteresis Value=").Append(DefaultValues_Fields.
				DEFAULT_CLO_REF_LEVEL_PERCENTAGE_HYSTERESIS).Append(Constants_Fields.
				CRLF);
			temp.Append("Absolute Hysteresis Value=").Append(DefaultValues_Fields.
				DEFAULT_CLO_REF_LEVEL_VOLTAGE_HYSTERESIS).Append(Constants_Fields.
				CRLF);
			temp.Append("Edge=").Append(DefaultValues_Fields.DEFAULT_DUTY_CYCLE_EDGE).
				Append(Constants_Fields.CRLF);
			temp.Append("DC Gated Meas=").Append(DefaultValues_Fields.
				DEFAULT_DUTY_CYCLE_GATING_ENABLED).Append(Constants_Fields.CRLF);
			temp.Append("Polarity=").Append(DefaultValues_Fields.
				DEFAULT_DUTY_CYCLE_POLARITY).Append(Constants_Fields.CRLF).
				Append(Constants_Fields.CRLF);
			// The section ends with an extra CRLF, leaving a blank line that recallFromReader
			// reads past with its final ReadLine.
			return temp.ToString();
		}
		/// <summary>
		/// Execute begins the measuring process and pulls in data and calculates
		/// all the values for the measurements.
		/// </summary>
        override public void  execute()
        {
            // Resetting the message first means a run that throws leaves "Not Available" instead
            // of an older result.
            message = "Not Available";
            base.execute();
            // Results are written into this shared buffer by position, starting at 0, and the
            // buffer is then handed to updateStatsPwr.
            double[] aMAData = aMADataCon.getMADataBuffer();
            double prevTCrossTime, nextTCrossTime, currentCrossTime;
            int eBufLength = EdgeBufferLength;
            // Marks the current chunk as the last one before the edge count is checked.
            PWR2App.Application.WfmChunkModule.LastChunk = true;
            // With fewer edges than MIN_EDGES_REQUIRED, no duty cycle is computed. The edges found
            // are kept as carry-over for the next chunk instead.
            if (MIN_EDGES_REQUIRED > eBufLength)
            {
                // The E251 error is raised only when the statistics population has not grown since
                // the previous run, that is, when no new measurements were added.
                if (PWR2App.Application.WfmChunkModule.LastChunk && 0 == Statistics.Population -
                        Statistics.OldPopulation)
                {
                    throw new PWRException("E251");
                }
                // Copies every collected edge into the carry-over buffer, and carryOver records
                // how many there are.
                for (int i = 0; i < eBufLength; i++)
                {
                    lastCarryOverEdge[i] = edgeBufOne[i];
                }
                
                carryOver = eBufLength;
            }
            else
            {
                // Result values and their time positions are added to the base-class lists in
                // matching order, so entry k of each list describes the same period.
                ArrayList vResult = Results;
                ArrayList tResult = ResultsPosition;
                int index = 0;
                // first crossing, index = 0
                prevTCrossTime = (double) getEdgeDataAt(index);
                // prevTCrossTime holds edge 0 as the start of the first period. Each loop pass
                // then reads a middle crossing and the start of the next period.
                index++;
                // True for negative-with-rising or positive-with-falling. && binds tighter than
                // ||, so this is two paired conditions joined by OR.
                bool reversePolarity = DutyCyclePolarity
                        .Equals(DutyCycleConfigInterface_Fields.DUTY_CYCLE_POLARITY_NEGATIVE)
                        && DutyCycleEdge.Equals(DutyCycleConfigInterface_Fields.DUTY_CYCLE_EDGE_RISING)
                        || DutyCyclePolarity.Equals(DutyCycleConfigInterface_Fields.DUTY_CYCLE_POLARITY_POSITIVE)
                        && DutyCycleEdge.Equals(DutyCycleConfigInterface_Fields.DUTY_CYCLE_EDGE_FALLING);
                int resultIndex = 0;
                // Each pass needs the edges at index and index+1, so the loop stops before index+1
                // would go past the last edge. Example: with 5 edges, passes run at index 1 and 3,
                // and index ends at 5.
                while (index < eBufLength - 1)
                {
                    currentCrossTime = (double) getEdgeDataAt(index);
                    nextTCrossTime = (double) getEdgeDataAt(index + 1);
                    // Duty cycle is the time from the period start to the middle crossing, divided
                    // by the full period, times 100. Example: edges at 0, 3 and 10 give
                    // (3-0)/(10-0)*100 = 30%, or 70% when reversePolarity is set.
                    aMAData[resultIndex] = ((currentCrossTime - prevTCrossTime) 
                          / (nextTCrossTime - prevTCrossTime)) * 100.0;
                    if (reversePolarity)
                    {
                        // subtract to get the opposite polarity duty cycle
                        aMAData[resultIndex] = 100.0 - aMAData[resultIndex];
                    }
                    // Each value is boxed as a Double into the results list. The matching time
                    // position, added next, is the start of its period.
                    vResult.Add((Double) aMAData[resultIndex]);
                    tResult.Add((Double) prevTCrossTime);
                    
                    // The end of this period becomes the start of the next one, so consecutive
                    // periods share an edge and index moves by two.
                    prevTCrossTime = nextTCrossTime;
                    index += 2;
                    resultIndex++;
                }
                
                // Passes the inclusive range 0 to resultIndex-1, covering exactly the values
                // written in this run.
                updateStatsPwr(aMAData, 0, resultIndex - 1);
                // mean and max come from the modulation statistics after the update, so they
                // include this run's values.
                mean = aMAStatistics.Mean;
                max = aMAStatistics.Max;
                PWR2App.Application.WfmChunkModule.LastChunk = true;
                // Skipped when the chunk is the last, so no edges carry over after the final
                // chunk.
                if (!PWR2App.Application.WfmChunkModule.LastChunk)
                {
                    // index equals eBufLength when the edge count is odd (5 edges end at index 5).
                    // Then only the final edge is unpaired, so one edge carries over.
                    if (index == eBufLength)
                    {
                        // last crossing edge does not have a pair for computation.
                        // carryOver one falling edge for next chunk of processing.
                        carryOver = 1;
                    }
                    else
                    {
                        // if index + 3 <= eBufLength
                        lastCarryOverEdge[0] = edgeBufOne[eBufLength - 2];
                        // With an even count, for example 4 edges ending at index 3, the last two
                        // edges form an incomplete period, and both are copied forward.
                        lastCarryOverEdge[1] = edgeBufOne[eBufLength - 1];
                        carryOver = 2;
                    }
                }
                
                // The plot is computed only after all results are in the lists and statistics.
                aWfmPlotter.computeResults();
                try
                {
                    aWfmPlotter.exportPlot();
                }
                catch (PWRException)
                {
                    // An export failure is reported as a new PWRException with code E107. The
                    // original exception is not kept.
                    throw new PWRException("E107");
                }
                // Cursors are linked only after a successful export, because E107 leaves the
                // method before this line.
                linkCursor();
            }
        }
        /// <summary>
        /// Publishes the starting value of each of the ten remote variables, with null or 0 as the
        /// old value. The constructor calls it after initialize, so source, destination and levels
        /// reflect the defaulted fields.
        /// </summary>
        public void  intializeRGPIBCommands()
        {
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_SOURCE, null, DutyCycleSource);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_DESTINATION, null, DutyCycleRefDestination);

            // Edge type, slope and polarity are published as the fixed texts "Percentage", "Rise"
            // and "Positive", not read from the fields.
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_EDGE_TYPE, null, "Percentage");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_PERCENTAGE_REF_LEVEL, 0, DutyCycleMidReflevel);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_PERCENTAGE_HYSTERISIS_LEVEL, 0, DutyCycleHysteresisReflevel);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_ABSOLUTE_REF_LEVEL, 0, DutyCycleAbsoluteMidReflevel);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_ABSOLUTE_HYSTERISIS_LEVEL, 0, DutyCycleAbsoluteHysteresisReflevel);


            // The old value is the negation of the current one, so the old and new values sent
            // always differ.
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_GATING, !DutyCycleGatedEnabled, DutyCycleGatedEnabled);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_EDGE_SLOPE, null, "Rise");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_POLARITY, null, "Positive");
        }
        
        /// <summary>
        /// Lists the ten remote variable names this object handles, in a synchronized list. It is
        /// the same set that intializeRGPIBCommands publishes and propertyChange handles.
        /// </summary>
        override public ArrayList submitPropertyNames()
        {
            ArrayList remoteCommands = ArrayList.Synchronized(new ArrayList(10));

            remoteCommands.Add(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_SOURCE);
            remoteCommands.Add(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_DESTINATION);
            remoteCommands.Add(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_EDGE_TYPE);
            remoteCommands.Add(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_PERCENTAGE_REF_LEVEL);
            remoteCommands.Add(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_PERCENTAGE_HYSTERISIS_LEVEL);
            remoteCommands.Add(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_ABSOLUTE_REF_LEVEL);
            remoteCommands.Add(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_ABSOLUTE_HYSTERISIS_LEVEL);

            remoteCommands.Add(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_GATING);
            remoteCommands.Add(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_EDGE_SLOPE);
            remoteCommands.Add(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_POLARITY);

            return remoteCommands;
        }

        /// <summary>
        /// Applies a change coming from a remote variable. Each accepted value goes through the
        /// matching property setter, which in turn raises events and echoes it back. A rejected
        /// source, destination, edge type, gating, slope or polarity value is answered by
        /// re-raising the current or a default value, so the remote side is corrected.
        /// </summary>
        override public void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
        {
            // This call is outside the try, so an exception from reading the channel count is not
            // caught by the catch at the end of this method.
            int noOfChannels = PWR2App.Application.ApplicationInpts.getNOOFChannel();
			try
			{

                // A null event is ignored. A null NewValue is skipped in every branch below.
                if (null == anEvt)
                    return;
                string propName = anEvt.PropertyName;
                string newValue;

                if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_SOURCE))
                {
                    newValue = (string)anEvt.NewValue;
                    if (null != (System.Object)newValue)
                    {
                        // Which sources are allowed depends on the channel count: four-channel
                        // scopes accept CH, MATH and REF 1–4, two-channel scopes accept 1–2. Any
                        // other channel count rejects every source.
                        if (noOfChannels == 4 && (newValue.Equals(Constants_Fields.CH1) 
                            || newValue.Equals(Constants_Fields.CH2)
                            || newValue.Equals(Constants_Fields.CH3)
                            || newValue.Equals(Constants_Fields.CH4)
                            || newValue.Equals(Constants_Fields.MATH1)
                            || newValue.Equals(Constants_Fields.MATH2)
                            || newValue.Equals(Constants_Fields.MATH3)
                            || newValue.Equals(Constants_Fields.MATH4)
                            || newValue.Equals(Constants_Fields.REF1)
                            || newValue.Equals(Constants_Fields.REF2)
                            || newValue.Equals(Constants_Fields.REF3)
                            || newValue.Equals(Constants_Fields.REF4)))
                        {
                            DutyCycleSource = newValue;
                        }
                        else if (noOfChannels == 2 && (newValue.Equals(Constants_Fields.CH1)
                            || newValue.Equals(Constants_Fields.CH2)
                            || newValue.Equals(Constants_Fields.MATH1)
                            || newValue.Equals(Constants_Fields.MATH2)
                            || newValue.Equals(Constants_Fields.REF1)
                            || newValue.Equals(Constants_Fields.REF2)))
                        {
                            DutyCycleSource = newValue;
                        }
                        else
                        {
                            // A rejected source leaves the field unchanged and raises the current
                            // source, with a null old value, so the remote side goes back to the
                            // valid value.
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_SOURCE, null, DutyCycleSource);
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_DESTINATION))
                {
                    newValue = (string)anEvt.NewValue;
                    if (null != (System.Object)newValue)
                    {
                        // Destinations must be reference slots, limited by channel count in the
                        // same way as sources.
                        if (noOfChannels == 4 && (newValue.Equals(Constants_Fields.REF1)
                        || newValue.Equals(Constants_Fields.REF2)
                        || newValue.Equals(Constants_Fields.REF3)
                        || newValue.Equals(Constants_Fields.REF4)))
                        {
                            DutyCycleRefDestination = newValue;
                        }
                        else if (noOfChannels == 2 && (newValue.Equals(Constants_Fields.REF1)
                        || newValue.Equals(Constants_Fields.REF2)))
                        {
                            DutyCycleRefDestination = newValue;
                        }
                        else
                        {
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_DESTINATION, null, DutyCycleRefDestination);
                        }
                    }
                }

                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_EDGE_TYPE))
                {
                    newValue = (string)anEvt.NewValue;
                    if (null != (System.Object)newValue)
                    {
                        // Maps the remote keywords to the internal constants: "Absolute" becomes
                        // the voltage type and "Percentage" the percentage type. Matching is
                        // case-sensitive.
                        if (newValue.Equals("Absolute"))
                            DutyCycleRefLevelType = DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_VOLTAGE;
                        else if (newValue.Equals("Percentage"))
                            DutyCycleRefLevelType = DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_PERCENTAGE;
                        else
                        {
                            // Any other keyword is answered with "Percentage", whatever the
                            // current type is.
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_EDGE_TYPE, null, "Percentage");
                        }
                    }
				}

                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_PERCENTAGE_REF_LEVEL))
                {
                    newValue = (string) anEvt.NewValue;
                    if (null != (System.Object) newValue)
                    {
                        // A percentage level sent while the absolute type is active is dropped
                        // without an error or an echo, and the same applies to the other three
                        // level branches.
                        if (DutyCycleRefLevelType.Equals(DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_PERCENTAGE))
                        {
                            // Double.Parse uses the current culture. Text that cannot be parsed
                            // throws, and the catch at the end of this method logs it to standard
                            // output.
                            DutyCycleMidReflevel = System.Double.Parse(newValue);
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_PERCENTAGE_HYSTERISIS_LEVEL))
                {
                    newValue = (string) anEvt.NewValue;
                    if (null != (System.Object) newValue)
                    {
                        if (DutyCycleRefLevelType.Equals(DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_PERCENTAGE))
                        {
                            DutyCycleHysteresisReflevel = System.Double.Parse(newValue);
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_ABSOLUTE_REF_LEVEL))
                {
                    newValue = (string) anEvt.NewValue;
                    if (null != (System.Object) newValue)
                    {
                        // Absolute levels are applied only while the voltage reference type is
                        // active.
                        if (DutyCycleRefLevelType.Equals(DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_VOLTAGE))
                        {
                            DutyCycleAbsoluteMidReflevel = System.Double.Parse(newValue);
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_ABSOLUTE_HYSTERISIS_LEVEL))
                {
                    newValue = (string) anEvt.NewValue;
                    if (null != (System.Object) newValue)
                    {
                        if (DutyCycleRefLevelType.Equals(DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_VOLTAGE))
                        {
                            DutyCycleAbsoluteHysteresisReflevel = System.Double.Parse(newValue);
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_GATING))
                {
                    newValue = (string)anEvt.NewValue;
                    if (null != (System.Object)newValue)
                    {
                        // Only the exact lowercase strings "true" and "false" are accepted. The
                        // text recall ignores case, since saveToStream writes bool.ToString,
                        // which gives "True".
                        if (newValue.Equals("true"))
                            IsDutyCycleGatedEnabled = true;
                        else if (newValue.Equals("false"))
                            IsDutyCycleGatedEnabled = false;
                        else
                        {
                            // Echoes the current gating flag as a bool, without changing it.
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_GATING, null, DutyCycleGatedEnabled);
                        }
                    }
                }

                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_EDGE_SLOPE))
                {
                    newValue = (string)anEvt.NewValue;
                    if (null != (System.Object)newValue)
                    {
                        // Remote slope keywords are "Rise" and "Fall". Any other text is answered
                        // with "Rise".
                        if (newValue.Equals("Rise"))
                            DutyCycleEdge = DutyCycleConfigInterface_Fields.DUTY_CYCLE_EDGE_RISING;
                        else if (newValue.Equals("Fall"))
                            DutyCycleEdge = DutyCycleConfigInterface_Fields.DUTY_CYCLE_EDGE_FALLING;
                        else
                        {
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_EDGE_SLOPE, null, "Rise");
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_POLARITY))
                {
                    newValue = (string)anEvt.NewValue;
                    if (null != (System.Object)newValue)
                    {
                        // Remote polarity keywords are "Positive" and "Negative". Any other text
                        // is answered with "Positive".
                        if (newValue.Equals("Positive"))
                            DutyCyclePolarity = DutyCycleConfigInterface_Fields.DUTY_CYCLE_POLARITY_POSITIVE;
                        else if (newValue.Equals("Negative"))
                            DutyCyclePolarity = DutyCycleConfigInterface_Fields.DUTY_CYCLE_POLARITY_NEGATIVE;
                        else
                        {
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_POLARITY, null, "Positive");
                        }
                    }
                }
			}
			catch (System.Exception e)
			{
                // Exceptions such as an invalid cast of NewValue or a number that cannot be parsed
                // are logged here, and the setting stays as it was.
                SupportClass.WriteStackTrace(e, System.Console.Out);
            }
        }
        /// <summary>
        /// Always returns the waveform controller's first source waveform. DutyCycleSource is not
        /// consulted here.
        /// </summary>
        override public StaticAllocatedShortWaveform getVoltageWfm()
        {
            return PWR2App.Application.WfmController.SourceOneWfm;
        }
		
		/// <summary>
		/// Writes the stack trace to standard output. recallFromReader and saveToStream use it for
		/// unexpected exceptions.
		/// </summary>
		private void  handleException(System.Exception exception)
		{
			SupportClass.WriteStackTrace(exception, System.Console.Out);
        } 
        /// <summary>
        /// Sets the backing fields directly instead of using the properties, so no change events or
        /// remote commands are sent during initialization.
        /// </summary>
        override public void  initialize()
        {
            base.initialize();
            // The carry-over buffer is reallocated on each call, which discards any edges kept
            // from an earlier chunk.
            lastCarryOverEdge = new double[MAX_CARRY_OVER];
            // The constructor relies on these defaults being set before intializeRGPIBCommands
            // reads them, and the Equals-based setters need non-null strings.
            source = DefaultValues_Fields.DEFAULT_DUTY_CYCLE_SOURCE;
            edge = DefaultValues_Fields.DEFAULT_DUTY_CYCLE_EDGE;
            refDestn = DefaultValues_Fields.DEFAULT_DUTY_CYCLE_REF_DESTINATION;
            refLevelType = DefaultValues_Fields.DEFAULT_DUTY_CYCLE_REF_LEVEL_TYPE;
            polarity = DefaultValues_Fields.DEFAULT_DUTY_CYCLE_POLARITY;
            refLevel = DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_MID;
            hystLevel = DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_HYSTERESIS;
            abshystLevel = DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_HYSTERESIS;
            absrefLevel = DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_MID;
        }

		/// <summary>
		/// Empty override. This algorithm does its work in execute.
		/// </summary>
		public override void pwrExecute()
		{ 		
		}	
		/// <summary>
		/// Reads one keyed text section, in the same order that saveToStream writes it, and applies
		/// each value through its property setter. Each applied value raises its event and remote
		/// command.
		/// </summary>
		public virtual void  recallFromReader(StreamReader aReader)
		{
			System.String temp, val;
			double dTemp;
			int index = 0;
            Pwr2SaveRecallDispatcher dispatcher = PWR2App.Application.SaveRecallDispatcher;

            try
			{
			}
			catch (System.IO.IOException ioe)
			{
				SupportClass.WriteStackTrace(ioe, System.Console.Error);
				return ;
			}
			
			try
			{
				// A missing line or an IOException leaves an empty header string, which then fails
				// the section check below.
				temp = aReader.ReadLine() ?? "";
			}
			catch (System.IO.IOException ioe)
			{
				temp = "";
			}
			// If the header is not found on the first line, the method returns with no setting
			// changed.
			index = (temp.IndexOf("[DutyCycleModulationAlgorithm]"));
			if (- 1 == index)
			{
				try
				{
				}
				catch (System.IO.IOException ioe2)
				{
					SupportClass.WriteStackTrace(ioe2, System.Console.Error);
				}
				return ;
			}
			// The string values are read in order. The text "invalid" is replaced with the
			// matching default before the value is applied.
			temp = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
			if (temp.Equals("invalid"))
			{
				temp = DefaultValues_Fields.DEFAULT_DUTY_CYCLE_SOURCE;
			}
			DutyCycleSource = temp;
			
			temp = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
			if (temp.Equals("invalid"))
			{
				temp = DefaultValues_Fields.DEFAULT_DUTY_CYCLE_REF_DESTINATION;
			}
			DutyCycleRefDestination = temp;
			
			temp = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
			if (temp.Equals("invalid"))
			{
				temp = DefaultValues_Fields.DEFAULT_DUTY_CYCLE_REF_LEVEL_TYPE;
			}
			DutyCycleRefLevelType = temp;
			
			// Numeric values have no "invalid" fallback. The dispatcher's result is applied as it
			// is.
			dTemp = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
			DutyCycleMidReflevel = dTemp;
			
			dTemp = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
			DutyCycleAbsoluteMidReflevel = dTemp;
			
			dTemp = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
			DutyCycleHysteresisReflevel = dTemp;
			
			dTemp = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
			DutyCycleAbsoluteHysteresisReflevel = dTemp;
			
			temp = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
			if (temp.Equals("invalid"))
			{
				temp = DefaultValues_Fields.DEFAULT_DUTY_CYCLE_EDGE;
			}
			// The edge is recalled before the gating line and polarity, keeping the order used in
			// saveToStream.
			DutyCycleEdge = temp;
			
			temp = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
			// Anything other than the text "true", in any case, turns gating off.
			if (temp.Equals("true", StringComparison.OrdinalIgnoreCase))
			{
                IsDutyCycleGatedEnabled = true;
			}
			else
			{
                IsDutyCycleGatedEnabled = false;
            }
			
			// Polarity is the last value in the section.
			temp = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
			if (temp.Equals("invalid"))
			{
				temp = DefaultValues_Fields.DEFAULT_DUTY_CYCLE_POLARITY;
			}
			DutyCyclePolarity = temp;
			
			try
			{
				// Reads the blank line that closes the section, so the next section's reader
				// starts at its own header.
				temp = aReader.ReadLine();
			}
			catch (System.IO.IOException ioe)
			{
				SupportClass.WriteStackTrace(ioe, System.Console.Error);
			}
			catch (System.Exception e)
			{
				handleException(e);
			}
        }
        /// <summary>
        /// Empty override. There is no profile state to reset here.
        /// </summary>
        override public void  resetProfile()
        {
        }

        /// <summary>
        /// Runs after the base class and then publishes the results event.
        /// </summary>
        override public void  resultsReady()
        {
            base.resultsReady();
            // The message places the reference destination between two shared constant fragments.
            message = Constants_Fields.FIRST + DutyCycleRefDestination + Constants_Fields.SECOND;
            // This event carries only a property name, with no old or new value.
            PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(PropertyNameConstants.DUTY_CYCLE_MODULATION_RESULTS);
            OnPropertyChange(evt);
        }

        /// <summary>
        /// Writes the current settings into an XML section under the same ten key names used by the
        /// text format. Nothing is written if the section cannot be created.
        /// </summary>
        public  void SetProperties(XmlDocument srXmlDocument)
        {
            XmlElement sectionElement = SaveRecallXmlUtility.CreateSection(srXmlDocument, "DutyCycleModulationAlgorithm");
			if (null != sectionElement)
			{
            // Doubles and bools are stored with ToString, so LoadProperties has to parse them
            // using the same culture.
            bool status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Source Channel", DutyCycleSource.ToString());
            status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Reference Destination", DutyCycleRefDestination.ToString());
            status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Reference Level", DutyCycleRefLevelType.ToString());
            status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Ref Value", DutyCycleMidReflevel.ToString());
            status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Absolute Ref Value", DutyCycleAbsoluteMidReflevel.ToString());
            status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Hysteresis Value", DutyCycleHysteresisReflevel.ToString());
            status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Absolute Hysteresis Value", DutyCycleAbsoluteHysteresisReflevel.ToString());
            status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Edge", DutyCycleEdge.ToString());
            status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "DC Gated Meas", DutyCycleGatedEnabled.ToString());
            status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Polarity", DutyCyclePolarity.ToString());
        }
        }
		
		// setting Default Values
		public void  SetDefaultProperties(XmlDocument srXmlDocument)
		{
			// Same keys as SetProperties, filled from the default values instead of the current
			// settings.
			XmlElement sectionElement = SaveRecallXmlUtility.CreateSection(srXmlDocument, "DutyCycleModulationAlgorithm");
			if (null != sectionElement)
			{
				bool status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Source Channel", DefaultValues_Fields.DEFAULT_DUTY_CYCLE_SOURCE.ToString());
				status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Reference Destination", DefaultValues_Fields.DEFAULT_DUTY_CYCLE_REF_DESTINATION.ToString());
				status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Reference Level", DefaultValues_Fields.DEFAULT_DUTY_CYCLE_REF_LEVEL_TYPE.ToString());
				status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Ref Value", DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_MID.ToString());
				status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Absolute Ref Value", DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_MID.ToString());
				status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Hysteresis Value", DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_HYSTERESIS.ToString());
				status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Absolute Hysteresis Value", DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_HYSTERESIS.ToString());
				status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Edge", DefaultValues_Fields.DEFAULT_DUTY_CYCLE_EDGE.ToString());
				status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "DC Gated Meas", DefaultValues_Fields.DEFAULT_DUTY_CYCLE_GATING_ENABLED.ToString());
				status = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Polarity", DefaultValues_Fields.DEFAULT_DUTY_CYCLE_POLARITY.ToString());
			}
		}	
        /// <summary>
        /// Loads the settings from the XML section through the property setters. When the section
        /// is missing, nothing changes.
        /// </summary>
        public void LoadProperties(XmlDocument srXmlDocument)
        {
             XmlElement sectionElement = SaveRecallXmlUtility.GetSection(srXmlDocument, "DutyCycleModulationAlgorithm");
			if (null != sectionElement)
			{
            // A missing key passes whatever GetValue returns straight to the setter, with no
            // fallback to a default.
            string value = SaveRecallXmlUtility.GetValue(sectionElement, "Source Channel");
            DutyCycleSource = value;
            value = SaveRecallXmlUtility.GetValue(sectionElement, "Reference Destination");
            DutyCycleRefDestination = value;
            value = SaveRecallXmlUtility.GetValue(sectionElement, "Reference Level");
            DutyCycleRefLevelType = value;
            value = SaveRecallXmlUtility.GetValue(sectionElement, "Ref Value");
            // Double.Parse throws on an empty or badly formatted value, and nothing here catches
            // it. Settings applied before that point stay changed.
            DutyCycleMidReflevel =System.Double.Parse(value); 
            value = SaveRecallXmlUtility.GetValue(sectionElement, "Absolute Ref Value");
            DutyCycleAbsoluteMidReflevel = System.Double.Parse(value); 
            value = SaveRecallXmlUtility.GetValue(sectionElement, "Hysteresis Value");
            DutyCycleHysteresisReflevel = System.Double.Parse(value); 
            value = SaveRecallXmlUtility.GetValue(sectionElement, "Absolute Hysteresis Value");
            DutyCycleAbsoluteHysteresisReflevel = System.Double.Parse(value); 
            value = SaveRecallXmlUtility.GetValue(sectionElement, "Edge");
            DutyCycleEdge = value;
            value = SaveRecallXmlUtility.GetValue(sectionElement, "DC Gated Meas");
            // Boolean.Parse accepts "True" or "False" in any case, which matches what
            // SetProperties writes.
            if (System.Boolean.Parse(value))
            {
                IsDutyCycleGatedEnabled = true;
            }
            else
            {
                IsDutyCycleGatedEnabled = false;
            }
            value = SaveRecallXmlUtility.GetValue(sectionElement, "Polarity");
             DutyCyclePolarity = value;
        }
        }
		/// <summary>
		/// Builds the keyed text section from the current settings and writes it to the stream as a
		/// single string.
		/// </summary>
		public virtual void  saveToStream(System.IO.BinaryWriter aStream)
		{
			StringBuilder temp = new StringBuilder();
			
			temp.Append("[DutyCycleModulationAlgorithm]").Append(Constants_Fields.
				CRLF);
			temp.Append("Source Channel=").Append(DutyCycleSource).Append(
				Constants_Fields.CRLF);
			temp.Append("Reference Destination=").Append(DutyCycleRefDestination).
				Append(Constants_Fields.CRLF);
			temp.Append("Reference Level=").Append(DutyCycleRefLevelType).Append(
				Constants_Fields.CRLF);
			// StringBuilder formats doubles with the current culture, so the recalled text depends
			// on the culture in use when saving.
			temp.Append("Ref Value=").Append(DutyCycleMidReflevel).Append(
				Constants_Fields.CRLF);
			temp.Append("Absolute Ref Value=").Append(DutyCycleAbsoluteMidReflevel).
				Append(Constants_Fields.CRLF);
			temp.Append("Hysteresis Value=").Append(DutyCycleHysteresisReflevel).
				Append(Constants_Fields.CRLF);
			temp.Append("Absolute Hysteresis Value=").Append(
				DutyCycleAbsoluteHysteresisReflevel).Append(Constants_Fields.CRLF);
			temp.Append("Edge=").Append(DutyCycleEdge).Append(Constants_Fields.CRLF);
			// Appending a bool gives "True" or "False". recallFromReader reads this back without
			// regard to case.
			temp.Append("DC Gated Meas=").Append(DutyCycleGatedEnabled).Append(
				Constants_Fields.CRLF);
			temp.Append("Polarity=").Append(DutyCyclePolarity).Append(Constants_Fields.
				CRLF).Append(Constants_Fields.CRLF);
			// A write failure is only logged. The caller gets no exception and cannot tell that
			// the save failed.
			try
			{
				// The save dispatcher's writer puts the text in the file as plain lines.
				aStream.Write(temp.ToString());
			}
			catch (System.IO.IOException ioe)
			{
				System.Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
			}
			catch (System.Exception e)
			{
                System.Console.Out.WriteLine(System.Convert.ToString(this.GetType().FullName) + ".propertyChange:");
				handleException(e);
			}
        }
        /// <summary>
        /// Chooses where edge processing starts, based on the slope of the first crossing found. If
        /// that slope matches DutyCycleEdge, processing starts at edge 0; otherwise it skips one
        /// edge. The step is 1 in both cases.
        /// </summary>
        override public void  setupIndexIncrement()
        {
            string usrMeasOnSlope = "";
            // slopeStateFirst 1 means rising and 2 means falling. Any other value leaves the empty
            // string.
            if (slopeStateFirst == 1)
            {
                usrMeasOnSlope = DutyCycleConfigInterface_Fields.DUTY_CYCLE_EDGE_RISING;
            }
            else if (slopeStateFirst == 2)
            {
                usrMeasOnSlope = DutyCycleConfigInterface_Fields.DUTY_CYCLE_EDGE_FALLING;
            }
            else if (slopeStateFirst == 3)
            {
                // The empty string never equals a non-empty edge setting, so state 3 always leads
                // to startIndex 1.
                usrMeasOnSlope = "";
            }

            // Example: the first crossing is falling (state 2) and the edge setting is rising.
            // They differ, so startIndex becomes 1 and processing starts at the next edge.
            if (usrMeasOnSlope.Equals(DutyCycleEdge))
            {
                startIndex = 0;
                increment = 1;
            }
            else
            {
                startIndex = 1;
                increment = 1;
            }
        }

        override public void  setupInit()
        {
            // Uses the common voltage source as the duty-cycle source before base setup runs.
            // Because it goes through the setter, events and the remote command are sent every
            // time.
            DutyCycleSource = PWR2App.Application.DataController.CommonInputsConfigInterface.voltageSource;
            base.setupInit();
        }
		
        //GO-RGPIB
		protected void  sendRGPIBCommand(System.String VariableName, System.String OldValue, System.String NewValue)
		{
            // Remote variables are sent only while remote control is enabled for the application.
            // Otherwise the change stays local.
            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
			}
				
		}
        //GO-RGPIB
        protected void sendRGPIBCommand(System.String VariableName, double OldValue, double NewValue)
        {
            if (PWR2App.EnableRGPIB)
            {
                // Doubles are converted with ToString, which uses the current culture.
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
            }

        }

        /// <summary>
        /// Bool form of the remote send, used for the gating flag.
        /// </summary>
        protected void sendRGPIBCommand(System.String VariableName, bool OldValue, bool NewValue)
        {
            // Converts to lowercase "true" or "false", the exact texts that propertyChange's
            // gating branch accepts, instead of bool.ToString's "True".
            System.String OldValueStr = (OldValue == true) ? "true" : "false";
            System.String NewValueStr = (NewValue == true) ? "true" : "false";

            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, OldValueStr, NewValueStr);
            }
        }
    }
}
