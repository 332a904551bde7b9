/*
 * Measures frequency on a captured waveform by turning each pair of neighbouring edge times into
 * one reciprocal-period value, and holds the nine settings that choose the source, reference
 * destination, reference levels, gating and edge slope. Each setting goes through a property
 * setter that stores the value, raises a local property-change event and mirrors the change to the
 * remote command layer through sendRGPIBCommand. Remote changes come in through propertyChange,
 * which checks them and routes them back through the same setters. A run starts in execute: after
 * the base run it reads edge times through getEdgeDataAt, fills the results, positions and
 * statistics, and then hands off to the plotter and the cursor link; resultsReady builds the
 * results message afterwards. Settings persist as a text block, written by saveToStream and read
 * back in the same field order by recallFromReader, and as an XML section handled by SetProperties
 * and LoadProperties.
 */
using System;
using System.Collections;
using System.Text;
using beltara.dso.meas;
using beltara.dso;
using System.IO;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using System.Xml;
using Zalrotor.Scope.Applications.Util;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR.meas
{
    /// <summary>
    /// Mixes the frequency configuration and results interfaces with the legacy and XML save/recall
    /// contracts and the remote-programmable contract, so one object serves the UI, remote control
    /// and setup files.
    /// </summary>
    public class FrequencyModulationAlgo : ModulationAnalysisAlgorithm, FrequencyConfigInterface, FreqModResultsInterface, beltara.util.SaveRecallObject, beltara.util.Programmable, ISaveRecall
    {
        #region "Interface Methods"
        /// <summary>
        /// Like the other config setters, this one does nothing when the new value equals the
        /// stored one. A remote echo of the current value therefore raises no local event and sends
        /// no further remote command. The order is: store, notify local listeners, then dispatch
        /// remotely.
        /// </summary>
        public virtual string FrequencyEdge
        {
            get
            {
                return this.edge;
            }

            set
            {
                // The old value is captured before the field changes so that listeners and the
                // remote side get both the old and the new value.
                string oldVal = edge;
                if (oldVal != value)
                {
                    this.edge = value;
                    PWRPropertyChangedEventArgs arg = new PWRPropertyChangedEventArgs(PropertyNameConstants.FREQUENCY_EDGE, oldVal, value);
                    this.OnPropertyChange(arg);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_EDGE_SLOPE, oldVal, value);
                }
            }
        }

        /// <summary>
        /// The absolute levels are only written from remote input while FrequencyRefLevelType is
        /// the voltage type, but save/recall and direct callers can set them at any time.
        /// </summary>
        public virtual double FrequencyAbsoluteHysteresislevel
        {
            get
            {
                return this.abshystLevel;
            }

            set
            {
                double oldVal = this.abshystLevel;
                // Double inequality is used, so assigning NaN counts as a change on every call,
                // because NaN never equals itself.
                if (oldVal != value)
                {
                    this.abshystLevel = value;
                    PWRPropertyChangedEventArgs arg = new PWRPropertyChangedEventArgs(PropertyNameConstants.FREQUENCY_ABSOLUTE_HYSTERESIS_LEVEL, oldVal, value);
                    this.OnPropertyChange(arg);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_ABSOLUTE_HYSTERISIS_LEVEL, oldVal, value);
                }
            }
        }

        public virtual double FrequencyAbsoluteMidReflevel
        {
            get
            {
                return this.absrefLevel;
            }

            set
            {
                double oldVal = absrefLevel;
                if (oldVal != value)
                {
                    this.absrefLevel = value;
                    PWRPropertyChangedEventArgs arg = new PWRPropertyChangedEventArgs(PropertyNameConstants.FREQUENCY_ABSOLUTE_MID_REF_LEVEL, oldVal, value);
                    this.OnPropertyChange(arg);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_ABSOLUTE_REF_LEVEL, oldVal, value);
                }
            }
        }

        /// <summary>
        /// Percentage hysteresis pairs with FrequencyMidReflevel; propertyChange only updates it
        /// remotely while the reference level type is the percentage type.
        /// </summary>
        public virtual double FrequencyHysteresisReflevel
        {
            get
            {
                return this.hystLevel;
            }
            set
            {
                double oldVal = hystLevel;
                if (oldVal != value)
                {
                    this.hystLevel = value;
                    PWRPropertyChangedEventArgs arg = new PWRPropertyChangedEventArgs(PropertyNameConstants.FREQUENCY_HYSTERESIS_LEVEL, oldVal, value);
                    this.OnPropertyChange(arg);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_PERCENTAGE_HYSTERISIS_LEVEL, oldVal, value);
                }
            }
        }

        public virtual double FrequencyMidReflevel
        {
            get
            {
                return this.refLevel;
            }

            set
            {
                double oldVal = refLevel;
                if (oldVal != value)
                {
                    this.refLevel = value;
                    PWRPropertyChangedEventArgs arg = new PWRPropertyChangedEventArgs(PropertyNameConstants.FREQUENCY_MID_REF_LEVEL, oldVal, value);
                    this.OnPropertyChange(arg);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_PERCENTAGE_REF_LEVEL, oldVal, value);
                }
            }
        }

        /// <summary>
        /// Read-only; execute resets it to "Not Available" and resultsReady replaces it, so it only
        /// holds the destination text after a run has completed.
        /// </summary>
        public virtual string FrequencyModulationResultsMessage
        {
            get
            {
                return this.message;
            }
        }

        public virtual string FrequencyRefDestination
        {
            get
            {
                return this.refDestn;
            }

            set
            {
                string oldVal = refDestn;
                // The comparison uses the field directly rather than oldVal, which holds the same
                // value, so the behaviour matches the other setters.
                if (refDestn != value)
                {
                    this.refDestn = value;
                    PWRPropertyChangedEventArgs arg = new PWRPropertyChangedEventArgs(PropertyNameConstants.FREQUENCY_REF_DESTINATION, oldVal, value);
                    this.OnPropertyChange(arg);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_DESTINATION, oldVal, value);
                }
            }
        }

        /// <summary>
        /// Selects which pair of levels is in effect: percentage (FrequencyMidReflevel and
        /// FrequencyHysteresisReflevel) or voltage (the absolute pair). propertyChange uses it to
        /// ignore level updates for the other pair.
        /// </summary>
        public virtual string FrequencyRefLevelType
        {
            get
            {
                return this.refLevelType;
            }

            set
            {
                string oldVal = refLevelType;
                if (oldVal != value)
                {
                    this.refLevelType = value;
                    PWRPropertyChangedEventArgs arg = new PWRPropertyChangedEventArgs(PropertyNameConstants.FREQUENCY_REF_LEVEL_TYPE, oldVal, value);
                    this.OnPropertyChange(arg);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_EDGE_TYPE, oldVal, value);
                }
            }
        }

        /// <summary>
        /// Unlike the other setters there is no equality check, so every assignment fires all three
        /// events and a remote command, even when the value does not change.
        /// </summary>
        public virtual string FrequencySource
        {
            get
            {
                return this.source;
            }
            set
            {
                string oldVal = source;
                this.source = value;
                firePropertyChange(PropertyNameConstants.FREQUENCY_SOURCE, oldVal, value);
                // findSourceType runs after the new source is stored and before the
                // modulation-analysis and remote events fire, so anything it derives from the
                // source is in place when those listeners run.
                findSourceType();
                firePropertyChange(PropertyNameConstants.MODULATION_ANALYSIS_SOURCE, oldVal, source);
                // The remote-named event is raised locally as well as dispatched to the scope on
                // the next line.
                firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_SOURCE, oldVal, source);
                sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_SOURCE, oldVal, value);
            }
        }
        #endregion "Interface Methods"

        #region "Overwritten Methods"
        public override String Name
        {
            get { return Constants.FREQUENCY; }
        }

        /// <summary>
        /// Results are reciprocals of edge-time differences, which is why the unit is hertz.
        /// </summary>
        public override string ValueUnits
        {
            get
            {
                return ("Hz");

            }

        }
        #endregion "Overwritten Methods"

        #region "Public Methods"
        /// <summary>
        /// Registers with the remote dispatcher and pushes the current settings only when the
        /// "beltaraProgrammable" support property is present.
        /// </summary>
        public FrequencyModulationAlgo(AbstractMeasurement aParent)
            : base(aParent)
        {
            // Only the presence of the "beltaraProgrammable" property matters; its value is never
            // read.
            SupportClass.PropertyContainer beltaraProgrammableProps = SupportClass.GetProperties();
            Object beltaraProgrammable = beltaraProgrammableProps.Get("beltaraProgrammable");
            if ( null != beltaraProgrammable)
            {
                beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
            }

            // A failing initialize is written to standard error and construction goes on, leaving
            // any fields it did not reach at their type defaults.
            try
            {
                initialize();
            }
            catch (Exception exception)
            {
                SupportClass.WriteStackTrace (exception, Console.Error);
            }

            // Runs after initialize, so the values pushed to the remote side are the defaults that
            // initialize just set.
            if (null != beltaraProgrammable)
            {
                intializeRGPIBCommands();
            }
        }

        /// <summary>
        /// The read side of gating lives here, and the write side lives in the separate set-only
        /// IsFrequencyGatedEnabled property.
        /// </summary>
        public virtual bool FrequencyGatedEnabled
        {
            get { return isGated; }
        }

        /// <summary>
        /// Set-only counterpart of FrequencyGatedEnabled; it sends the boolean remote command,
        /// which encodes the values as lowercase "true"/"false", the same text propertyChange
        /// accepts back.
        /// </summary>
        public virtual bool IsFrequencyGatedEnabled
        {
            set
            {
                bool oldVal = isGated;
                if (oldVal != value)
                {
                    this.isGated = value;
                    PWRPropertyChangedEventArgs arg = new PWRPropertyChangedEventArgs(PropertyNameConstants.FREQUENCY_GATED, oldVal, this.isGated);
                    this.OnPropertyChange(arg);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_GATING, oldVal, value);
                }

            }
        }

        /// <summary>
        /// Builds the same bracketed header and key=value line layout as saveToStream, filled from
        /// DefaultValues_Fields instead of current settings, and ends with a blank line after the
        /// Edge entry.
        /// </summary>
        public virtual string defaultSettingString()
        {
            StringBuilder buff = new StringBuilder();
            buff.Append("[" + "FrequencyModulationAlgorithm" + "]").Append(Constants_Fields.CRLF);
            buff.Append("Source Channel=").Append(DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_SOURCE).Append(Constants_Fields.CRLF);
            buff.Append("Reference Destination=").Append(DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_REF_DESTINATION).Append(Constants_Fields.CRLF);
            buff.Append("Reference Level=").Append(DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_REF_LEVEL_TYPE).Append(Constants_Fields.CRLF);
            buff.Append("Ref Level=").Append(DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_MID).Append(Constants_Fields.CRLF);
            buff.Append("Absolute Ref Level=").Append(DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_MID).Append(Constants_Fields.CRLF);
            buff.Append("Hysteresis Value=").Append(DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_HYSTERESIS).Append(Constants_Fields.CRLF);
            buff.Append("Absolute Hysteresis Value=").Append(DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_HYSTERESIS).Append(Constants_Fields.CRLF);
            buff.Append("Frequency Gated Meas=").Append(DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_GATING_ENABLED).Append(Constants_Fields.CRLF);
            buff.Append("Edge=").Append(DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_EDGE).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
            return buff.ToString();
        }

        public override void execute()
        {
            // Reset before any work, so an exception thrown later leaves the message at "Not
            // Available" instead of a stale result.
            this.message = "Not Available";

            base.execute();

            // Reused as scratch storage: entry k receives the frequency between edges k and k+1,
            // so it must hold at least EdgeBufferLength - 1 values.
            double[] cFreqData = this.aMADataCon.getMADataBuffer();
            double calcLevelOne, calcLevelTwo;
            // The number of edge times available to this run; N edges give N - 1 frequency values.
            int repetitionSize = this.EdgeBufferLength;

            PWR2App.Application.WfmChunkModule.LastChunk = true;
            // Too few edges for a measurement: this run then throws E251 or carries the edges
            // over.
            if (MIN_EDGES_REQUIRED > repetitionSize)
            {
                // LastChunk was set to true just above, so the error depends only on whether the
                // statistics population has grown since oldPopulation.
                if (PWR2App.Application.WfmChunkModule.LastChunk && (0 == this.Statistics.Population - this.Statistics.oldPopulation))
                {
                    throw new PWRException("E251");
                }

                // Keeps the edge times found so far in lastCarryOverEdge, and carryOver records
                // how many there are, for use in a later pass.
                for (int dataCount = 0; dataCount < repetitionSize; dataCount++)
                {
                    this.lastCarryOverEdge[dataCount] = this.edgeBufOne[dataCount];
                }

                this.carryOver = repetitionSize;
            }
            else
            {
                // These are the live result collections, so the adds below append to whatever they
                // already hold.
                ArrayList capturedResults = this.Results;
                ArrayList capturedResultsPositions = this.ResultsPosition;
                int count = 0;
                // Walks the edges as a sliding pair: calcLevelOne holds the previous edge time and
                // calcLevelTwo the current one.
                calcLevelOne = getEdgeDataAt(count);
                count++;
                int analysisCount = 0;
                while (count < repetitionSize)
                {
                    calcLevelTwo = getEdgeDataAt(count);
                    // Frequency is the reciprocal of the time between neighbouring edges. Example:
                    // edges at 0.000 s and 0.001 s give 1 / 0.001 = 1000 Hz; the next edge at
                    // 0.0021 s gives 1 / 0.0011 ≈ 909.09 Hz. Equal neighbouring times make the
                    // double division return infinity rather than throw.
                    cFreqData[analysisCount] = 1 / (calcLevelTwo - calcLevelOne);
                    capturedResults.Add((double)cFreqData[analysisCount]);
                    // Each result is placed at the midpoint of its two edges; for the 0.000 s and
                    // 0.001 s pair above the position is 0.0005 s.
                    capturedResultsPositions.Add((double)((calcLevelTwo + calcLevelOne) / 2));
                    calcLevelOne = calcLevelTwo;
                    analysisCount++;
                    count++;
                }

                // The last two arguments span the first and last index written into cFreqData in
                // this run, 0 through analysisCount - 1.
                updateStatsPwr(cFreqData, 0, analysisCount - 1);
                // mean and max are copied from the modulation statistics after they have been
                // updated with this run's values.
                this.mean = this.aMAStatistics.Mean;
                this.max = this.aMAStatistics.Max;
                PWR2App.Application.WfmChunkModule.LastChunk = true;
                if (!PWR2App.Application.WfmChunkModule.LastChunk)
                {
                    this.lastCarryOverEdge[0] = calcLevelOne;
                    this.carryOver = 1;
                }

                // The plot is computed and exported before the cursor is linked, so linkCursor
                // sees the exported plot.
                this.aWfmPlotter.computeResults();
                try
                {
                    this.aWfmPlotter.exportPlot();
                }
                catch (PWRException)
                {
                    // Any PWRException from the export is replaced by E107, so callers see one
                    // error code for export failures.
                    throw new PWRException("E107");
                }

                this.linkCursor();
            }
        }


        /// <summary>
        /// Pushes all nine remote settings with placeholder old values (null, 0, or the negated
        /// gating flag). The edge type and the slope go out as the fixed strings "Percentage" and
        /// "Rise", not as the current field values.
        /// </summary>
        public void intializeRGPIBCommands()
        {
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_SOURCE, null, this.FrequencySource);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_DESTINATION, null, this.FrequencyRefDestination);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_EDGE_TYPE, null, "Percentage");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_PERCENTAGE_REF_LEVEL, 0, this.FrequencyMidReflevel);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_PERCENTAGE_HYSTERISIS_LEVEL, 0, this.FrequencyHysteresisReflevel);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_ABSOLUTE_REF_LEVEL, 0, this.FrequencyAbsoluteMidReflevel);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_ABSOLUTE_HYSTERISIS_LEVEL, 0, this.FrequencyAbsoluteHysteresislevel);
            // The old value passed is the opposite of the current flag, so the dispatched pair
            // always differs.
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_GATING, !this.FrequencyGatedEnabled, this.FrequencyGatedEnabled);
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_EDGE_SLOPE, null, "Rise");
        }

        /// <summary>
        /// Returns the same nine remote names that intializeRGPIBCommands sends and propertyChange
        /// handles, in a synchronized list.
        /// </summary>
        public override ArrayList submitPropertyNames()
        {
            ArrayList arr = ArrayList.Synchronized(new ArrayList(10));
            arr.Add(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_SOURCE);
            arr.Add(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_DESTINATION);
            arr.Add(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_EDGE_TYPE); ///This is reference level type list
            arr.Add(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_PERCENTAGE_REF_LEVEL); ////These are numbers
            arr.Add(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_PERCENTAGE_HYSTERISIS_LEVEL);
            arr.Add(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_ABSOLUTE_REF_LEVEL);
            arr.Add(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_ABSOLUTE_HYSTERISIS_LEVEL);
            arr.Add(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_GATING);
            arr.Add(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_EDGE_SLOPE);

            return arr;
        }

        /// <summary>
        /// Handles remote changes. Values it accepts go through the public setters, so they raise
        /// events and are echoed. Values it does not recognise cause the current value to be
        /// re-sent on that remote name. A null value is ignored.
        /// </summary>
        public override void propertyChange(Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
        {
			// The channel count is read outside the try block, so a failure here is not caught by
			// the handler below.
			int num_chnls = PWR2App.Application.ApplicationInpts.getNOOFChannel();
            try
            {
                // A null event is ignored; a null PropertyName would throw inside the try and be
                // caught below.
                if (null == anEvt)
                    return;

                String property_name = anEvt.PropertyName;
                string val;

                if (property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_SOURCE))
                {
                    val = (string)anEvt.NewValue;
                    if (null == (object)val)
                        return;
                    else
                    {
						// With four channels the source may be any of CH1-4, MATH1-4 or REF1-4;
						// with two channels, only the 1 and 2 variants. Any other channel count
						// falls through to the re-send branch.
						if ((4 == num_chnls) && (val.Equals(Constants_Fields.CH1) || val.Equals(Constants_Fields.CH2) ||
							val.Equals(Constants_Fields.CH3) || val.Equals(Constants_Fields.CH4) ||
							val.Equals(Constants_Fields.MATH1) || val.Equals(Constants_Fields.MATH2) ||
							val.Equals(Constants_Fields.MATH3) || val.Equals(Constants_Fields.MATH4) ||
							val.Equals(Constants_Fields.REF1) || val.Equals(Constants_Fields.REF2) ||
							val.Equals(Constants_Fields.REF3) || val.Equals(Constants_Fields.REF4)))
						{
							this.FrequencySource = val;
						}
						else if ((2 == num_chnls) && (val.Equals(Constants_Fields.CH1) || val.Equals(Constants_Fields.CH2) ||
							val.Equals(Constants_Fields.MATH1) || val.Equals(Constants_Fields.MATH2) ||
							val.Equals(Constants_Fields.REF1) || val.Equals(Constants_Fields.REF2)))
						{
							this.FrequencySource = val;
						}
						else
						{
							// Rejected source names are answered by re-firing the current source,
							// so the remote side returns to the accepted value.
							firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_SOURCE, null, this.FrequencySource);
						}
                    }
                }
                else if (property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_DESTINATION))
                {
                    val = (string)anEvt.NewValue;
                    if (null == (object)val)
                        return;
                    else
                    {
						// With four channels only REF1-4 are accepted as the destination, while
						// with two channels the channel and math names are accepted as well.
						if ((4 == num_chnls) && (val.Equals(Constants_Fields.REF1) || val.Equals(Constants_Fields.REF2) ||
							val.Equals(Constants_Fields.REF3) || val.Equals(Constants_Fields.REF4)))
						{
							this.FrequencyRefDestination = val;
						}
						else if ((2 == num_chnls) && (val.Equals(Constants_Fields.CH1) || val.Equals(Constants_Fields.CH2) ||
							val.Equals(Constants_Fields.MATH1) || val.Equals(Constants_Fields.MATH2) ||
							val.Equals(Constants_Fields.REF1) || val.Equals(Constants_Fields.REF2)))
						{
							this.FrequencyRefDestination = val;	

						}
						else
						{
							firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_DESTINATION, null, this.FrequencyRefDestination);
						}
                    }
                }
                else if (property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_EDGE_TYPE))
                {
                    val = (string)anEvt.NewValue;
                    if (null == (object)val)
                        return;
                    else
                    {
                        // Remote text "Absolute" and "Percentage" maps to the voltage and
                        // percentage type constants; any other text gets "Percentage" sent back.
                        if (val.Equals("Absolute"))
                            this.FrequencyRefLevelType = FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_VOLTAGE;
                        else if (val.Equals("Percentage"))
                        {
                            this.FrequencyRefLevelType = FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_PERCENTAGE;
                        }
                        else
                        {
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_EDGE_TYPE, null, "Percentage");
                        }
                    }
                }
                else if (property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_PERCENTAGE_REF_LEVEL))
                {
                    val = (string)anEvt.NewValue;
                    if (null == (object)val)
                        return;
                    else
                    {
                        // A percentage level is ignored without any reply unless the percentage
                        // reference type is active. The voltage branches below follow the same
                        // rule for the absolute levels.
                        if (this.FrequencyRefLevelType.Equals(FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_PERCENTAGE))
                        {
                            // Non-numeric text makes Double.Parse throw; the catch at the end logs
                            // it and leaves the level unchanged.
                            this.FrequencyMidReflevel = (double)Double .Parse(val);
                        }
                    }
                }
                else if (property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_PERCENTAGE_HYSTERISIS_LEVEL))
                {
                    val = (string)anEvt.NewValue;
                    if (null == (object)val)
                        return;
                    else
                    {
                        if (this.FrequencyRefLevelType.Equals(FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_PERCENTAGE))
                        {
                            this.FrequencyHysteresisReflevel = (double)Double.Parse(val);
                        }
                    }
                }
                else if (property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_ABSOLUTE_REF_LEVEL))
                {
                    val = (string)anEvt.NewValue;
                    if (null == (object)val)
                        return;
                    else
                    {
                        if (this.FrequencyRefLevelType.Equals(FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_VOLTAGE))
                        {
                            this.FrequencyAbsoluteMidReflevel = (double)Double.Parse(val);
                        }
                    }
                }
                else if (property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_ABSOLUTE_HYSTERISIS_LEVEL))
                {
                    val = (string)anEvt.NewValue;
                    if (null == (object)val)
                        return;
                    else
                    {
                        if (this.FrequencyRefLevelType.Equals(FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_VOLTAGE))
                        {
                            this.FrequencyAbsoluteHysteresislevel = (double)Double.Parse(val);
                        }
                        
                    }
                }
                else if (property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_GATING))
                {
                    val = (string)anEvt.NewValue;
                    if (val == null)
                        return;
                    else
                    {
                        // Only exact lowercase "true" and "false" are accepted here, unlike the
                        // case-insensitive match in recallFromReader.
                        if (val.Equals("true"))
                        {
                            this.IsFrequencyGatedEnabled = true;
                        }
                        else if (val.Equals("false"))
                        {
                            this.IsFrequencyGatedEnabled = false;
                        }
                        else
                        {
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_GATING, null, this.FrequencyGatedEnabled);
                        }
                    }
                }
                else if (property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_EDGE_SLOPE))
                {
                    val = (string)anEvt.NewValue;
                    if (null == (object)val)
                        return;
                    else
                    {
                        // "Rise" and "Fall" map to the rising and falling edge constants; any
                        // other text gets "Rise" sent back.
                        if (val.Equals("Rise"))
                            this.FrequencyEdge = FrequencyConfigInterface_Fields.FREQUENCY_EDGE_RISING;
                        else if (val.Equals("Fall"))
                        {
                            this.FrequencyEdge = FrequencyConfigInterface_Fields.FREQUENCY_EDGE_FALLING;
                        }
                        else
                        {
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_EDGE_SLOPE, null, "Rise");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure in parsing or in a setter is written to standard output, and the
                // event is then dropped.
                SupportClass.WriteStackTrace (e, Console.Out);
            }
        }

        #endregion "Public Methods"

        #region "Private Methods"

        /// <summary>
        /// Writes the stack trace to standard output; it is used by the save and recall paths.
        /// </summary>
        private void handleException(Exception exception)
        {
            SupportClass.WriteStackTrace(exception, Console.Out);
        }
        #endregion "Private Methods"

        #region "Add for Compilation"

        /// <summary>
        /// Sets the fields directly rather than through the setters, so initialization raises no
        /// property events and sends no remote commands. It runs after base.initialize, so these
        /// defaults take precedence over anything the base class sets.
        /// </summary>
        public override void initialize(){
            base.initialize();
            // A fresh carry-over buffer of MAX_CARRY_OVER entries; execute copies edge times into
            // it when a run has too few edges.
            lastCarryOverEdge = new double[MAX_CARRY_OVER];
            edge = DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_EDGE;
            hystLevel = DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_HYSTERESIS;
            refLevel = DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_MID;
            refDestn = DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_REF_DESTINATION;
            refLevelType = DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_REF_LEVEL_TYPE;
            source = DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_SOURCE;
            abshystLevel = DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_HYSTERESIS;
            absrefLevel = DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_MID;

        }
        public override void pwrExecute(){ 
            
        }

        /// <summary>
        /// Expects the next line to contain the bracketed section header. If it does not, or the
        /// read fails, nothing else is consumed and the settings stay as they were.
        /// </summary>
        public virtual void recallFromReader(StreamReader aReader)
        {
            String read_string, fieldValue;
            double tempValue;
            int frequencyIndex = 0;

            Pwr2SaveRecallDispatcher tempPWRDispatcher = PWR2App.Application.SaveRecallDispatcher;
            try
            {
                // Lets place reader next line to read
                read_string = aReader.ReadLine () ?? "";
            }
            catch (IOException)
            {
                read_string = "";
            }

            // Matches the header anywhere on the line, so text before or after it is tolerated.
            frequencyIndex = read_string.IndexOf("[" + "FrequencyModulationAlgorithm" + "]");

            if (frequencyIndex != -1)
            {
                fieldValue = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                // The "invalid" marker is replaced by the matching default for the string fields
                // only; the four numeric levels are taken as the dispatcher returns them.
                if (fieldValue.Equals("invalid"))
                {
                    fieldValue = DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_SOURCE;
                }
                // The fields must be read in the order saveToStream writes them: source,
                // destination, level type, ref level, absolute ref level, hysteresis, absolute
                // hysteresis, gating, edge.
                this.FrequencySource = fieldValue;

                fieldValue = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if(fieldValue.Equals("invalid"))
                {
                    fieldValue = DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_REF_DESTINATION;
                }
                this.FrequencyRefDestination = fieldValue;

                fieldValue = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if(fieldValue.Equals("invalid"))
                {
                    fieldValue = DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_REF_LEVEL_TYPE;
                }
                this.FrequencyRefLevelType = fieldValue;

                tempValue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
                this.FrequencyMidReflevel = tempValue;

                tempValue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
                this.FrequencyAbsoluteMidReflevel = tempValue;

                tempValue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
                this.FrequencyHysteresisReflevel = tempValue;

                tempValue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
                this.FrequencyAbsoluteHysteresislevel = tempValue;


                fieldValue = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                // Any gating text other than "true", in any letter case, disables gating.
                if (fieldValue.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    this.IsFrequencyGatedEnabled = true;
                }
                else
                {
                    this.IsFrequencyGatedEnabled = false;
                }

                fieldValue = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (fieldValue.Equals("invalid"))
                {
                    fieldValue = DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_EDGE;
                }
                this.FrequencyEdge = fieldValue;

                // Consumes the blank line written after the Edge entry, so the reader is left at
                // the start of the next section.
                try
                {
                    aReader.ReadLine(); // The EOL character thing
                }
                catch (IOException e)
                {
                    SupportClass.WriteStackTrace(e, Console.Error);
                }
                catch (Exception recallEx){
                    handleException(recallEx);
                }
            }

        }

        public override void resetProfile() { 
            
        }


        public override void resultsReady(){
         base.resultsReady();
		 // The message is the destination wrapped between the FIRST and SECOND text constants; the
		 // results event is raised after the message is updated.
		 this.message = Constants_Fields.FIRST + this.FrequencyRefDestination + Constants_Fields.SECOND;
         PWRPropertyChangedEventArgs arg = new PWRPropertyChangedEventArgs(PropertyNameConstants.FREQUENCY_MODULATION_RESULTS);
         this.OnPropertyChange(arg);

        }
        #region "Save Recall Methods"
        /// <summary>
        /// Writes current settings into a "FrequencyModulationAlgorithm" section as text values;
        /// the boolean-returning SetValue results are not checked.
        /// </summary>
        public void SetProperties(XmlDocument srXmlDocument)
        {
            XmlElement section = SaveRecallXmlUtility.CreateSection(srXmlDocument, "FrequencyModulationAlgorithm");
            if (null != section)
            {
                bool set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Source Channel", this.FrequencySource.ToString());
                set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Reference Destination", this.FrequencyRefDestination.ToString());
                set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Reference Level", this.FrequencyRefLevelType.ToString());
                set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Ref Level Value", this.FrequencyMidReflevel.ToString());
                set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Absolute Ref Level Value", this.FrequencyAbsoluteMidReflevel.ToString());
                set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Hysteresis Value", this.FrequencyHysteresisReflevel.ToString());
                set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Absolute Hysteresis Value", this.FrequencyAbsoluteHysteresislevel.ToString());
                set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Frequency Gated Meas", this.FrequencyGatedEnabled.ToString());
                set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Edge", this.FrequencyEdge.ToString());
            }
        }

        /// <summary>
        /// Same keys and order as SetProperties, filled from DefaultValues_Fields.
        /// </summary>
        public void SetDefaultProperties(XmlDocument srXmlDocument)
        {
            XmlElement section = SaveRecallXmlUtility.CreateSection(srXmlDocument, "FrequencyModulationAlgorithm");
            if (null != section)
            {
                bool set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Source Channel", DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_SOURCE.ToString());
                set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Reference Destination", DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_REF_DESTINATION.ToString());
                set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Reference Level", DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_REF_LEVEL_TYPE.ToString());
                set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Ref Level Value", DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_MID.ToString());
                set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Absolute Ref Level Value", DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_MID.ToString());
                set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Hysteresis Value", DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_HYSTERESIS.ToString());
                set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Absolute Hysteresis Value", DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_HYSTERESIS.ToString());
                set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Frequency Gated Meas", DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_GATING_ENABLED.ToString());
                set = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Edge", DefaultValues_Fields.DEFAULT_FREQUENCY_MODULATION_EDGE.ToString());
            }
        }

        /// <summary>
        /// Reads back the keys written by SetProperties. A missing section leaves everything
        /// unchanged, but a missing or malformed value makes double.Parse or bool.Parse throw to
        /// the caller, after the settings read before it have already been applied.
        /// </summary>
        public void LoadProperties(XmlDocument srXmlDocument)
        {
            XmlElement section = SaveRecallXmlUtility.GetSection(srXmlDocument, "FrequencyModulationAlgorithm");
            if (null != section)
            {
                string value = SaveRecallXmlUtility.GetValue(section, "Source Channel");
                this.FrequencySource = value;
                value = SaveRecallXmlUtility.GetValue(section, "Reference Destination");
                this.FrequencyRefDestination = value;
                value = SaveRecallXmlUtility.GetValue(section, "Reference Level");
                this.FrequencyRefLevelType = value;
                value = SaveRecallXmlUtility.GetValue(section, "Ref Level Value");
                this.FrequencyMidReflevel = double.Parse(value);
                value = SaveRecallXmlUtility.GetValue(section, "Absolute Ref Level Value");
                this.FrequencyAbsoluteMidReflevel = double.Parse(value);
                value = SaveRecallXmlUtility.GetValue(section, "Hysteresis Value");
                this.FrequencyHysteresisReflevel = double.Parse(value);
                value = SaveRecallXmlUtility.GetValue(section, "Absolute Hysteresis Value");
                this.FrequencyAbsoluteHysteresislevel = double.Parse(value);
                value = SaveRecallXmlUtility.GetValue(section, "Frequency Gated Meas");
                // bool.Parse accepts "True" or "False" in any case, which matches the
                // "True"/"False" text that bool.ToString writes in SetProperties.
                if (bool.Parse(value))
                {
                    this.IsFrequencyGatedEnabled = true;
                }
                else
                {
                    this.IsFrequencyGatedEnabled = false;
                }
                value = SaveRecallXmlUtility.GetValue(section, "Edge");
                this.FrequencyEdge = value;
            }
        }

        /// <summary>
        /// The save dispatcher's writer puts the text in the file as plain lines.
        /// </summary>
        public virtual void saveToStream(BinaryWriter aStream)
        {
            // Builds the text block read back by recallFromReader, one key=value per line in the
            // fixed field order, with an extra CRLF at the end as a section terminator.
            StringBuilder buff = new StringBuilder();
            buff.Append("[" + "FrequencyModulationAlgorithm" + "]").Append(Constants_Fields.CRLF);
            buff.Append("Source Channel=").Append(this.FrequencySource).Append(Constants_Fields.CRLF);
            buff.Append("Reference Destination=").Append(this.FrequencyRefDestination).Append(Constants_Fields.CRLF);
            buff.Append("Reference Level=").Append(this.FrequencyRefLevelType).Append(Constants_Fields.CRLF);
            buff.Append("Ref Value=").Append(this.FrequencyMidReflevel).Append(Constants_Fields.CRLF);
            buff.Append("Absolute Ref Value=").Append(this.FrequencyAbsoluteMidReflevel).Append(Constants_Fields.CRLF);
            buff.Append("Hysteresis Value=").Append(this.FrequencyHysteresisReflevel).Append(Constants_Fields.CRLF);
            buff.Append("Absolute Hysteresis Value=").Append(this.FrequencyAbsoluteHysteresislevel).Append(Constants_Fields.CRLF);
            buff.Append("Frequency Gated Meas=").Append(this.FrequencyGatedEnabled).Append(Constants_Fields.CRLF);
            buff.Append("Edge=").Append(this.FrequencyEdge).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
            try
            {
                // The whole block goes out in one BinaryWriter.Write(string) call, which encodes
                // it as a single length-prefixed string.
                aStream.Write(buff.ToString());
            }
            catch (IOException)
            {
                Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
            }
            catch (Exception exception)
            {
                // The logged method name is "propertyChange" even though the failure happened in
                // saveToStream.
                Console.Out.WriteLine(this.GetType().FullName + ".propertyChange:");
                handleException(exception);
            }
        }
        #endregion "Save Recall Methods"

        /// <summary>
        /// Picks startIndex and increment from whether the first detected slope matches
        /// FrequencyEdge. Example: slopeStateFirst 1 (rising) with a rising FrequencyEdge gives
        /// startIndex 0 and increment 2; slopeStateFirst 2 (falling) with the same setting gives
        /// startIndex 1 and increment 2.
        /// </summary>
        public override void setupIndexIncrement()
        {
            // The value is fixed at 3, so the step-by-2 branch below is the one taken.
            sbyte selectedIncrement = (sbyte )(2 + 1);
            string freqSlope = "";
            // slopeStateFirst 1 and 2 map to the rising and falling names. 3, or any other value,
            // leaves an empty string, which does not match the edge constants and so leads to
            // startIndex 1.
            if (this.slopeStateFirst == 1)
            {
                freqSlope = FrequencyConfigInterface_Fields.FREQUENCY_EDGE_RISING;
            }
            else if (this.slopeStateFirst == 2)
            {
                freqSlope = FrequencyConfigInterface_Fields.FREQUENCY_EDGE_FALLING;
            }
            else if (this.slopeStateFirst == 3)
            {
                freqSlope = "";
            }
            if (selectedIncrement == 3)
            {
                if (freqSlope.Equals(this.FrequencyEdge))
                {
                    this.startIndex = 0;
                    this.increment = 2;
                }
                else
                {
                    this.startIndex = 1;
                    this.increment = 2;
                }
            }
            else
            {
                this.startIndex = 0;
                this.increment = 1;
            }
        }

        /// <summary>
        /// The source is copied from the common voltage source before base.setupInit runs, and it
        /// goes through the full setter, so its events and remote command fire first.
        /// </summary>
        public override void setupInit(){
         this.FrequencySource = PWR2App.Application.DataController.CommonInputsConfigInterface.voltageSource;           
         base.setupInit();
        }   

        /// <summary>
        /// Remote commands are sent only while PWR2App.EnableRGPIB is set; otherwise every setter
        /// change stays local.
        /// </summary>
        protected void sendRGPIBCommand(string VariableName, string OldValue, string NewValue)
        {
            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
            }

        }

        protected void sendRGPIBCommand(string VariableName, double OldValue, double NewValue)
        {
            if (PWR2App.EnableRGPIB)
            {
                // Numbers are sent as their default ToString text, and propertyChange reads them
                // back with Double.Parse.
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString() , NewValue.ToString());
            }
        }

        protected void sendRGPIBCommand(string VariableName, bool OldValue, bool NewValue)
        {
            // Booleans are sent as lowercase "true"/"false", the exact text the gating branch of
            // propertyChange accepts.
            String OldVal = (OldValue == true)? "true" : "false";
            String NewVal = (NewValue == true)? "true" : "false";
            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, OldVal, NewVal);
            }
        }

        #endregion "Add for Compilation"
        /// <summary>
        /// A shared dispatcher obtained when the object is created; all three sendRGPIBCommand
        /// overloads send through it.
        /// </summary>
        AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;
        /// <summary>
        /// Starts as "Not Available", the same text execute resets it to at the start of each run.
        /// </summary>
        string message = "Not Available";

    }
}
