/*
 * Runs a current transient response (di/dt) measurement on top of TransientResponseAlgorithm. It
 * holds the percentage and ampere reference levels, hysteresis, edge number and math destination,
 * saves and recalls them as text lines or XML, and turns the computed slope into a formatted
 * result record. A run starts with setupInit, which takes the current source from the common
 * inputs and clears the result. preExecute or importDataBetnCursors then loads a waveform span
 * into the controller's source-two waveform, which Wfm returns. execute picks the mid level from
 * the config level type, finds indices and slope, formats the result and links cursors, while
 * computeResults checks the high/low order first.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;
using SaveRecallDispatcher = beltara.util.SaveRecallDispatcher;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.wfm;
using beltara.api.tds.waveform;
using beltara.dso.meas;
using beltara.util;

namespace Zalrotor.Scope.Applications.PWR.meas
{

    /// <summary>
    /// Current Transient Response measurement (di/dt) algorithm class
    /// </summary>
    public class CTRAlgorithm : TransientResponseAlgorithm, CTRConfigInterface, CTRResultsInterface,
        SaveRecallObject, ISaveRecall
    {
        /// <summary>
        /// Fetched once in the constructor and used by switchOffMath to read and clear the selected
        /// state of the math waveforms.
        /// </summary>
        internal beltara.tds.proxies.VerticalSystemProxy aVerticalProxy;
        /// <summary>
        /// Reset to empty units and zero in the constructor and in setupInit, and reassigned by
        /// formatResults, so a record taken earlier through CTRSlope may not be the current one.
        /// </summary>
        private Zalrotor.Scope.Applications.PWR.util.ResultRecord ctrSlope = new Zalrotor.Scope.Applications.PWR.util.ResultRecord();
        /// <seealso> CTRSlope
        /// 
        /// </seealso>
        public virtual Zalrotor.Scope.Applications.PWR.util.ResultRecord CTRSlope
        {
            get { return ctrSlope; }
        }
        /// <seealso> CurrentTransientResponseMathDestination
        /// 
        /// </seealso>
        public virtual System.String CurrentTransientResponseMathDestination
        {
            get
            {
                return mathDestination;
            }
            set
            {
                System.String oldValue = mathDestination;
                // String inequality compares contents, so assigning an equal destination raises no
                // event.
                if (oldValue != value)
                {
                    this.mathDestination = value;
                    // The event carries the property-name constant plus the old and new values
                    // boxed as objects, so listeners can tell what changed.
                    PWRPropertyChangedEventArgs newEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_MATH_DESTINATION, (System.Object)oldValue, (System.Object)value);
                    this.OnPropertyChange(newEvent);
                }
            }
        }

        /// <seealso> getName
        /// 
        /// </seealso>
        public override System.String Name
        {
            get
            {
                return Constants_Fields.MEAS_CURRENT_TRANSIENT_RESPONSE;
            }
        }
        protected internal override StaticAllocatedShortWaveform Wfm
        {
            // Points at the controller's source-two waveform, which preExecute and
            // importDataBetnCursors fill by setting SourceTwo to sourceChannel and processing a
            // span.
            get { return PWR2App.Application.WfmController.SourceTwoWfm; }
        }
        /// <seealso> CommonConfigRefApplicable
        /// 
        /// </seealso>
        public override bool CommonConfigRefApplicable
        {
            get
            {
                // Reported as false together with CommonConfigVoltageSourceReq, because setupInit
                // takes only the current source from the common inputs.
                return false;
            }

        }
        /// <seealso> CommonConfigVoltageSourceReq()
        /// 
        /// </seealso>
        public override bool CommonConfigVoltageSourceReq
        {
            get { return false; }
        }
        public virtual int CTREdgeNumber
        {
            set
            {
                // Unlike the setters that compare first, this one always stores the value and
                // hands the old/new pair to firePropertyChange. execute ignores this value and
                // always passes the default edge number to computeStartnStopIndices.
                int oldValue = edgeNumber;
                this.edgeNumber = value;
                firePropertyChange(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_EDGE_NUMBER, oldValue, value);
            }

            get { return edgeNumber; }
        }
        public virtual int CTRNumberOfEdges
        {
            // Read-only here, because edgeCounter is never written in this class.
            get { return edgeCounter; }
        }

        public virtual double CTRRefLevelHigh
        {
            set
            {
                // The percentage high level is checked against the low level in computeResults
                // when the result type is percentage. execute and resultsReady overwrite it with
                // the default, so a value set here lasts only until the next run.
                double oldValue = refLevelHigh;
                this.refLevelHigh = value;
                firePropertyChange(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_HIGH_LEVEL, oldValue, value);
            }

            get { return refLevelHigh; }
        }

        public virtual double CTRRefLevelLow
        {
            set
            {
                // Paired with CTRRefLevelHigh, which must not be below it, or computeResults
                // raises error 452.
                double oldValue = refLevelLow;
                this.refLevelLow = value;
                firePropertyChange(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_LOW_LEVEL, oldValue, value);
            }

            get { return refLevelLow; }
        }

        /// <summary>
        /// method to set CTR hysterisis value in api
        /// </summary>
        public virtual double CTRHysterisis
        {
            set
            {
                // In percentage mode execute requires hysterisis + refLevel to be at most 100, so
                // with a reference of 60, a hysteresis of 40 passes and 45 fails with E605.
                double oldValue = hysterisis;
                if (oldValue != value)
                {
                    hysterisis = value;
                    PWRPropertyChangedEventArgs e = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_HYSTERISIS, (System.Object)oldValue, (System.Object)value);
                    OnPropertyChange(e);
                }
            }

            get { return hysterisis; }
        }

        /// <summary>
        /// method to set CTR ref Level value in api
        /// </summary>
        public virtual double CTRRefLevel
        {
            set
            {
                // Used by execute as the mid level (tempRefLevelMid) only when the config level
                // type is LEVEL_PERCENTAGE.
                double oldValue = refLevel;
                if (oldValue != value)
                {
                    refLevel = value;
                    PWRPropertyChangedEventArgs e = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL, (System.Object)oldValue, (System.Object)value);
                    OnPropertyChange(e);
                }
            }

            get { return refLevel; }
        }
        /// <summary>
        /// method to set CTR hysterisis value in Amperes
        /// </summary>
        public virtual double CTRHysterisisAbsolute
        {
            set
            {
                // The ampere hysteresis is stored, saved and recalled, but execute does not read
                // it, because its hysteresis check applies only to the percentage values.
                double oldValue = hysterisisAbsolute;
                if (oldValue != value)
                {
                    hysterisisAbsolute = value;
                    PWRPropertyChangedEventArgs e = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_HYSTERISIS_ABSOLUTE, (System.Object)oldValue, (System.Object)value);
                    OnPropertyChange(e);
                }
            }

            get { return hysterisisAbsolute; }
        }

        /// <summary>
        /// method to set CTR ref Level value in Amperes
        /// </summary>
        public virtual double CTRRefLevelAbsolute
        {
            set
            {
                // In ampere mode execute copies this into tempRefLevelMidInV and then calls
                // computePercentageValues to get the matching percentage levels.
                double oldValue = refLevelAbsolute;
                if (oldValue != value)
                {
                    refLevelAbsolute = value;
                    PWRPropertyChangedEventArgs e = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_ABSOLUTE, (System.Object)oldValue, (System.Object)value);
                    OnPropertyChange(e);
                }
            }

            get { return refLevelAbsolute; }
        }

        public virtual double CTRRefLevelHighAbsolute
        {
            set
            {
                // Copied into tempRefLevelHighInV by computeResults when the result type is
                // ampere, and it must be at least CTRRefLevelLowAbsolute or error 452 is raised.
                double oldValue = refLevelHighAbsolute;
                this.refLevelHighAbsolute = value;
                firePropertyChange(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_HIGH_LEVEL_ABSOLUTE, oldValue, value);
            }

            get { return refLevelHighAbsolute; }
        }

        public virtual double CTRRefLevelLowAbsolute
        {
            set
            {
                // Becomes tempRefLevelLowInV in computeResults. The fire happens without a prior
                // equality check, as in the other high/low setters.
                double oldValue = refLevelLowAbsolute;
                this.refLevelLowAbsolute = value;
                firePropertyChange(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_LOW_LEVEL_ABSOLUTE, oldValue, value);
            }

            get { return refLevelLowAbsolute; }
        }

        /// <summary>
        /// Cleared by setupInit and updateCTRResults and set only by formatResults when the error
        /// code is nonzero. isExceptionThrown reports it.
        /// </summary>
        private bool exceptionThrown = false;
        /// <summary>
        /// Boolean to see if the zoom is required.  the user can set this.
        /// Default value is DEFAULT_VTR_ZOOM_ENABLED
        /// </summary>

        private bool zoomReq = DefaultValues_Fields.DEFAULT_VTR_ZOOM_ENABLED;

        /// <summary>
        /// default constructor that initializes the algorithm's internal values
        /// </summary>
        /// <param name="aParent"></param>
        public CTRAlgorithm(AbstractMeasurement aParent):base(aParent)
        {
            // The result starts as zero with no units until formatResults replaces it after a
            // successful computation.
            ctrSlope.Units = Constants_Fields.EMPTY_STRING;
            ctrSlope.RealValue = Constants_Fields.DOUBLE_ZERO;
            // Two separate level-type fields exist. resultRefLevelType picks which high/low pair
            // computeResults validates, while configRefLevelType (set below) picks how execute
            // derives the mid level.
            resultRefLevelType = DefaultValues_Fields.DEFAULT_CTR_REF_TYPE;
            this.refLevelHigh = DefaultValues_Fields.DEFAULT_CTR_REF_LEVEL_PERCENTAGE_HIGH;
            this.refLevelLow = DefaultValues_Fields.DEFAULT_CTR_REF_LEVEL_PERCENTAGE_LOW;

            this.edgeNumber = DefaultValues_Fields.DEFAULT_CTR_EDGE_NUMBER;
            this.refLevelHighAbsolute = DefaultValues_Fields.DEFAULT_CTR_REF_LEVEL_AMPERE_HIGH;
            this.refLevelLowAbsolute = DefaultValues_Fields.DEFAULT_CTR_REF_LEVEL_AMPERE_LOW;
            mathDestination = DefaultValues_Fields.DEFAULT_CURRENT_TRANSIENT_RESPONSE_MATH_DESTINATION;

            this.hysterisis = DefaultValues_Fields.DEFAULT_CTR_HYSTERISIS;
            this.refLevel = DefaultValues_Fields.DEFAULT_CTR_REF_LEVEL;

            this.hysterisisAbsolute = DefaultValues_Fields.DEFAULT_CTR_HYSTERISIS_ABSOLUTE;
            this.refLevelAbsolute = DefaultValues_Fields.DEFAULT_CTR_REF_LEVEL_ABSOLUTE;

            configRefLevelType = DefaultValues_Fields.DEFAULT_CTR_REF_TYPE;
            // The proxy is taken once here, so switchOffMath always talks to the same vertical
            // system object.
            aVerticalProxy = beltara.tds.proxies.VerticalSystemProxy.GetVerticalSystemProxy();
        }

        /// <summary>
        /// Produces the same lines in the same order as saveToStream: the header, level type,
        /// percentage ref, percentage hysteresis, absolute ref, absolute hysteresis and math
        /// destination, then a blank line. The values are the defaults, and the level type is
        /// always LEVEL_PERCENTAGE.
        /// </summary>
        public virtual System.String defaultSettingString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append("[di/dt]").Append(Constants_Fields.CRLF);
            //We need to store the abstract (source type independent)
            //reference value.

            sb.Append("CTR Level Type=").Append(CTRConfigInterface_Fields.LEVEL_PERCENTAGE)
                .Append(Constants_Fields.CRLF);
            // The percentage values come before the absolute ones here. recallFromReader depends
            // on this order because it reads fields by position, not by key.
            sb.Append("CTR Percentage Ref Level=").Append(DefaultValues_Fields.DEFAULT_CTR_REF_LEVEL).Append(Constants_Fields.CRLF); //store percentage

            sb.Append("CTR Percentage Hysteresis=").Append(DefaultValues_Fields.DEFAULT_CTR_HYSTERISIS).Append(Constants_Fields.CRLF);

            sb.Append("CTR Absolute Ref Level=").Append(DefaultValues_Fields.DEFAULT_CTR_REF_LEVEL_ABSOLUTE).Append(Constants_Fields.CRLF);

            sb.Append("CTR Absolute Hysteresis=").Append(DefaultValues_Fields.DEFAULT_CTR_HYSTERISIS_ABSOLUTE).
                Append(Constants_Fields.CRLF);

            sb.Append("Math Destination=")
                .Append(DefaultValues_Fields.DEFAULT_CURRENT_TRANSIENT_RESPONSE_MATH_DESTINATION)
                .Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);

            return sb.ToString();
        }

        private void handleException(System.Exception exception)
        {
            // Writes the trace to standard output, and the caller carries on after it.
            SupportClass.WriteStackTrace(exception, Console.Out);
        }


        public override void importDataBetnCursors()
        {
            // The base import runs first, and only then is the source-two waveform refreshed from
            // the current enumeration.
            base.importDataBetnCursors();
            aController = PWR2App.Application.WfmController;
            // The enumerator is moved to its first span before Current is read.
            System.Collections.IEnumerator sourceEnumerator = WMFCMmodule.EnumerationObject.GetEnumerator();
            // If the enumeration has no spans, currentItem stays null and that null span is passed
            // to processSourceTwoWaveform.
            System.Object currentItem = sourceEnumerator.MoveNext() ? sourceEnumerator.Current : null;
            // SourceTwo must be set before processing, so that the span is read for the measured
            // current channel.
            aController.SourceTwo = sourceChannel;
            try
            {
                aController.processSourceTwoWaveform((WaveformSpan)currentItem);
            }
            catch (System.Exception)
            {
                // Any failure while processing becomes error code 102 and is raised as
                // PWRException "E102", so the caller sees one error key whatever the underlying
                // cause.
                error = 102;
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E102");
            }
        }

        //---------------- from MeasurementInterface --------------------
        /// <summary>
        /// Returns if an exception has occured while computing the measurement
        /// </summary>
        /// <returns>True if measurement has an exception, otherwise false</returns>
        public virtual bool isExceptionThrown()
        {
            return exceptionThrown;
        }

        /// <summary>  Checking if zoom is required</summary>
        /// <returns> zoomReq boolean value for required(true) or not (false)
        /// 
        /// </returns>
        public override bool isZoomRequired()
        {
            return zoomReq;
        }

        public override void pwrExecute()
        {
            return ;
        }

        /// <summary>
        /// method to recall CTR from steam
        /// </summary>
        /// <param name="aReader"> CTR present in eChannelMeas file format</param>
        public virtual void recallFromReader(System.IO.StreamReader aReader)
        {

            System.String record;

            System.Int32 index = 0;
            String currStringVal;
            double currDblVal;

            Pwr2SaveRecallDispatcher srD = PWR2App.Application.SaveRecallDispatcher;

            // Holds a caught I/O exception only, so that it can be printed in the second try.
            System.IO.IOException e2;

            try
            {
                // At end of stream ReadLine returns null, which is turned into an empty record.
                // That empty record fails the header search, so nothing else is read.
                record = aReader.ReadLine() ?? "";
            }
            catch (System.IO.IOException e)
            {
                e2 = e;
                // A read failure leaves the record empty, so the section is skipped and all
                // settings keep their current values.
                record = "";
            }

            // The header may appear anywhere in the line, and only the presence of "[di/dt]"
            // decides whether the next fields are read.
            index = record.IndexOf("[di/dt]");

            if (- 1 != index)
            {
                #region ("going to setCTRlevelType")
                // Fields are read by position in the order saveToStream writes them. A returned
                // "invalid" string is replaced by the default level type before it is applied.
                currStringVal = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (currStringVal.Equals("invalid"))
                    currStringVal = DefaultValues_Fields.DEFAULT_CTR_REF_TYPE;
                setCTRlevelType(currStringVal);
                #endregion

                currDblVal = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
                // Each value goes through its property setter, so recalled values that differ from
                // the current ones raise the same change events as user edits.
                CTRRefLevel = currDblVal;

                currDblVal = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
                CTRHysterisis = currDblVal;

                currDblVal = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
                CTRRefLevelAbsolute = currDblVal;

                //save the absolute hysteresis to class variables
                currDblVal = SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
                CTRHysterisisAbsolute = currDblVal;

                //save the math destination to class variables
                currStringVal = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (currStringVal.Equals("invalid"))
                    currStringVal = DefaultValues_Fields.DEFAULT_CURRENT_TRANSIENT_RESPONSE_MATH_DESTINATION;
                // "invalid" falls back to the default destination, as the level type does above.
                CurrentTransientResponseMathDestination = currStringVal;


                // Consumes the line after the math destination, which saveToStream writes as an
                // extra empty line, so the reader ends past this section. High/low levels and the
                // edge number are not part of this section and are not recalled.
                try
                {
                    //read away the measurement line
                    aReader.ReadLine();
                }

                catch (System.IO.IOException e)
                {
                    e2 = e;
                    SupportClass.WriteStackTrace(e2, Console.Error);
                }
                catch (System.Exception e)
                {
                    handleException(e);
                }
            }

        }

        /// <summary>
        /// doing any todo's after the results have been computed.
        /// recording whether there was an exception thrown duing 
        /// measurment executions.
        /// </summary>
        public override void resultsReady()
        {
            // Once results are ready, the result level type, high/low percentages and edge number
            // go back to their defaults. Each setter raises its own event before the final results
            // event, so listeners handling the results event already see the defaults.
            FirstRun = false;
            setCTRRefLevelType(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CTR_REF_TYPE);

            CTRRefLevelHigh = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CTR_REF_LEVEL_PERCENTAGE_HIGH;
            CTRRefLevelLow = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CTR_REF_LEVEL_PERCENTAGE_LOW;
            CTREdgeNumber = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CTR_EDGE_NUMBER;
            // This results event is built with only the property name and no old or new value.
            PWRPropertyChangedEventArgs newEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_RESULTS);
            OnPropertyChange(newEvent);
        }

        public void SetProperties(XmlDocument srXmlDocument)
        {
            // CreateSection returning null leaves the document untouched. The six keys match the
            // text format's labels.
            XmlElement msElement = SaveRecallXmlUtility.CreateSection(srXmlDocument, "di/dt");
            if (null == msElement) return;
            bool success = SaveRecallXmlUtility.SetValue(srXmlDocument, msElement, "CTR Level Type", getCTRlevelType().ToString());

            // Doubles are written with ToString() in the current culture, which is the form
            // Double.Parse in LoadProperties expects on the same culture.
            success = SaveRecallXmlUtility.SetValue(srXmlDocument, msElement, "CTR Percentage Ref Level", CTRRefLevel.ToString());

            success = SaveRecallXmlUtility.SetValue(srXmlDocument, msElement, "CTR Percentage Hysteresis", CTRHysterisis.ToString());

            success = SaveRecallXmlUtility.SetValue(srXmlDocument, msElement, "CTR Absolute Ref Level", CTRRefLevelAbsolute.ToString());

            success = SaveRecallXmlUtility.SetValue(srXmlDocument, msElement, "CTR Absolute Hysteresis", CTRHysterisisAbsolute.ToString());

            success = SaveRecallXmlUtility.SetValue(srXmlDocument, msElement, "Math Destination", CurrentTransientResponseMathDestination.ToString());
        }

        public void SetDefaultProperties(XmlDocument srXmlDocument)
        {
            // Writes the same six keys as SetProperties but with the default values, and the level
            // type is always LEVEL_PERCENTAGE.
            XmlElement msElement = SaveRecallXmlUtility.CreateSection(srXmlDocument, "di/dt");
            if (null == msElement) return;
            bool success = SaveRecallXmlUtility.SetValue(srXmlDocument, msElement, "CTR Level Type", CTRConfigInterface_Fields.LEVEL_PERCENTAGE.ToString());
            success = SaveRecallXmlUtility.SetValue(srXmlDocument, msElement, "CTR Percentage Ref Level", DefaultValues_Fields.DEFAULT_CTR_REF_LEVEL.ToString());
            success = SaveRecallXmlUtility.SetValue(srXmlDocument, msElement, "CTR Percentage Hysteresis", DefaultValues_Fields.DEFAULT_CTR_HYSTERISIS.ToString());
            success = SaveRecallXmlUtility.SetValue(srXmlDocument, msElement, "CTR Absolute Ref Level", DefaultValues_Fields.DEFAULT_CTR_REF_LEVEL_ABSOLUTE.ToString());
            success = SaveRecallXmlUtility.SetValue(srXmlDocument, msElement, "CTR Absolute Hysteresis", DefaultValues_Fields.DEFAULT_CTR_HYSTERISIS_ABSOLUTE.ToString());
            success = SaveRecallXmlUtility.SetValue(srXmlDocument, msElement, "Math Destination", DefaultValues_Fields.DEFAULT_CURRENT_TRANSIENT_RESPONSE_MATH_DESTINATION.ToString());
        }

        public void LoadProperties(XmlDocument srXmlDocument)
        {
            // GetSection does not create anything, so a document without a "di/dt" section leaves
            // every setting unchanged.
            XmlElement msElement = SaveRecallXmlUtility.GetSection(srXmlDocument, "di/dt");
            if (null == msElement) return;
            String currStringVal = SaveRecallXmlUtility.GetValue(msElement, "CTR Level Type");
            // Unlike recallFromReader, there is no "invalid" check, so the stored string is
            // applied as the config level type exactly as read.
            setCTRlevelType(currStringVal);

            currStringVal = SaveRecallXmlUtility.GetValue(msElement, "CTR Percentage Ref Level");
            // Values are applied one at a time. If a value cannot be parsed, Double.Parse throws,
            // the settings already applied stay, and the rest keep their old values.
            CTRRefLevel = System.Double.Parse(currStringVal);

            currStringVal = SaveRecallXmlUtility.GetValue(msElement, "CTR Percentage Hysteresis");
            CTRHysterisis = System.Double.Parse(currStringVal);

            currStringVal = SaveRecallXmlUtility.GetValue(msElement, "CTR Absolute Ref Level");
            CTRRefLevelAbsolute = System.Double.Parse(currStringVal);

            currStringVal = SaveRecallXmlUtility.GetValue(msElement, "CTR Absolute Hysteresis");
            CTRHysterisisAbsolute = System.Double.Parse(currStringVal);

            currStringVal = SaveRecallXmlUtility.GetValue(msElement, "Math Destination");
            CurrentTransientResponseMathDestination = currStringVal;
        }

        /// <summary>
        /// method to save CTR to an eChannelMeas stream
        /// for save recall purpose
        /// </summary>
        /// <param name="aStream">stream where the file gets saved</param>
        public virtual void saveToStream(System.IO.BinaryWriter aStream)
        {
            // The text layout and field order must stay in step with recallFromReader and
            // defaultSettingString, because recall reads by position.
            System.Text.StringBuilder stringbuilder = new System.Text.StringBuilder();

            stringbuilder.Append("[di/dt]").Append(Constants_Fields.CRLF);

            //We need to store the abstract (source type independent)
            //reference value.
            stringbuilder.Append("CTR Level Type=").Append(getCTRlevelType()).Append(Constants_Fields.CRLF);
            // Appending a double formats it with the current culture.
            stringbuilder.Append("CTR Percentage Ref Level=").Append(CTRRefLevel).Append(Constants_Fields.CRLF);//store percentage

            stringbuilder.Append("CTR Percentage Hysteresis=").Append(CTRHysterisis).Append(Constants_Fields.CRLF);

            stringbuilder.Append("CTR Absolute Ref Level=").Append(CTRRefLevelAbsolute).Append(Constants_Fields.CRLF);

            stringbuilder.Append("CTR Absolute Hysteresis=").Append(CTRHysterisisAbsolute).Append(Constants_Fields.CRLF);
            // The second CRLF ends the section with an empty line, which recallFromReader reads
            // away after the math destination.
            stringbuilder.Append("Math Destination=").Append(CurrentTransientResponseMathDestination).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);

            try
            {
                // The save dispatcher's writer puts the text in the file as plain lines.
                aStream.Write(stringbuilder.ToString());
            }
            catch (System.IO.IOException)
            {
                // A failed write is reported to the error stream and not rethrown, so the caller
                // cannot tell that the save failed.
                Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
            }
            catch (System.Exception e)
            {
                Console.Out.WriteLine(GetType().FullName + ".propertyChange:");
                handleException(e);
            }
        }

        /// <summary>
        /// set the exceptionThrown value.  true or false
        /// </summary>
        /// <param name="newExceptionThrown"> value that will tell if exception is thrown</param>
        public virtual void setExceptionThrown(bool newExceptionThrown)
        {
            this.exceptionThrown = newExceptionThrown;
        }

        /// <summary>
        /// Init method called before the execution of measurement.
        /// setting the value for ref level to user inputed value.
        /// </summary>
        public override void setupInit()
        {
            // The measured channel is the common configuration's current source, not a channel
            // chosen by this class.
            aInput = PWR2App.Application.DataController.CommonInputsConfigInterface;
            sourceChannel = aInput.CommonConfigCurrentSource;
            mathDestination = CurrentTransientResponseMathDestination;

            // Clearing the result here means a run that fails before formatResults shows zero with
            // no units instead of the previous slope.
            ctrSlope.Units = Constants_Fields.EMPTY_STRING;
            ctrSlope.RealValue = Constants_Fields.DOUBLE_ZERO;

            exceptionThrown = false;
            // The base setup runs last, after sourceChannel and the reset state are in place.
            base.setupInit();
        }

        /// <summary>
        /// Sets zoom to required or not
        /// This is the software equivalent of manually setting the horizontal scale
        /// for accuracy 
        /// </summary>
        /// <param name="newZoomReq">true to enable zoom, false to disable</param>
        /// <seealso cref="isZoomRequired()">         
        /// </seealso>
        /// <seealso cref="performZoom()">         
        /// </seealso>
        public virtual void setZoomRequired(bool newZoomReq)
        {
            // performZoom runs with the new setting before the change event fires, so listeners
            // see the zoom already applied.
            bool oldValue = zoomReq;
            this.zoomReq = newZoomReq;
            performZoom();

            firePropertyChange(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_ZOOM_ENABLED, oldValue, zoomReq);
        }

        /// <summary>
        /// method to recompute the CTR results
        /// </summary>
        public virtual void updateCTRResults()
        {
            // The flag is cleared before recomputing, so after the call it reflects only this
            // computation.
            exceptionThrown = false;
            try
            {
                computeResults();
            }
            catch (Zalrotor.Scope.Applications.PWR.util.PWRException e)
            {
                SupportClass.WriteStackTrace(e, Console.Error);
            }
        }


        /// <summary>
        /// Sets all the internal private/protected variables
        /// to NumberFormat and Unit formatted
        /// </summary>
        private void formatResults()
        {
            // The result is replaced only when the error code is zero. Otherwise the previous
            // record stays and exceptionThrown is set.
            if (error == Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.INT_ZERO)
            {
                ctrSlope = getFormattedValue(finalSlope);
                if (finalSlope < 0.0)
                {
                    // The sign of RealValue is flipped whenever the raw slope is negative,
                    // whatever sign getFormattedValue gave it.
                    ctrSlope.RealValue = ctrSlope.RealValue * -1;
                }
                // "A" is placed in front of whatever unit string getFormattedValue produced.
                ctrSlope.Units = "A" + ctrSlope.Units;
            }
            else
            {
                exceptionThrown = true;
            }
            return;
        }


        /// <summary>
        /// The main execute method of the measurement.
        /// Hysteresis calculations are handled in this method.
        /// </summary>
        public override void execute()
        {
            //Added for Absolute Level
            if (getCTRlevelType().Equals(CTRConfigInterface_Fields.LEVEL_PERCENTAGE))
            {
                // In percentage mode the check uses a strict greater-than: 60 + 40 = 100 passes,
                // while 60 + 45 = 105 raises E605. This path leaves the error code untouched.
                tempRefLevelMid = refLevel;
                if ((hysterisis + refLevel) > 100.0)
                {
                    throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E605");
                }
            }
            else
            {
                // In ampere mode the mid level is taken in amperes and converted by
                // computePercentageValues before initializeWAM runs.
                tempRefLevelMidInV = refLevelAbsolute;
                computePercentageValues();
            }
            initializeWAM();

            // The high and low fields are forced back to the defaults without events, so user
            // high/low percentages never reach this path.
            refLevelHigh = DefaultValues_Fields.DEFAULT_CTR_REF_LEVEL_PERCENTAGE_HIGH;
            refLevelLow = DefaultValues_Fields.DEFAULT_CTR_REF_LEVEL_PERCENTAGE_LOW;

            // The channel's levels are set after the mid level is chosen and before the start and
            // stop indices are searched.
            ChannelVoltageLevels = sourceChannel;

            // The default edge number is used here, not the CTREdgeNumber setting.
            computeStartnStopIndices(DefaultValues_Fields.DEFAULT_CTR_EDGE_NUMBER);
            findSlopeForDiffLevels();

            //formating the variables based on the need
            //or to be displayed on the GUI:: added for localization

            formatResults();

            // Cursors are linked after formatting, even when formatResults found a nonzero error.
            linkCursorAtLevels();
        }

        public virtual System.String getCTRRefLevelType()
        {
            // This returns the result level type, which is separate from getCTRlevelType's config
            // level type.
            return resultRefLevelType;
        }

        public override void preExecute(System.Object currentItem)
        {

            PWR2App appInstance = PWR2App.Application;
            WfmController aController1 = appInstance.WfmController;
            CommonInputsConfigInterface aInput1 = appInstance.DataController.CommonInputsConfigInterface;
            WaveformChunkingModuleInterface aChunkModule1 = appInstance.WfmChunkModule;

            // The record length is taken for the measured channel before the source check, so it
            // is set even when checkSource rejects the source.
            recLength = aChunkModule1.getRecordLength(sourceChannel);
            //need source type
            System.String sourceType1 = aInput1.CommonConfigSourceType;
            //check to see if source and source chosen is valid:
            checkSource(sourceType1, sourceChannel);

            //use source for waveform data, not channelOne
            try
            {
                aController1.SourceTwo = sourceChannel;
                // Only ErrorException is turned into PWRException "E102" here, and the error code
                // is left as it is. Other exceptions pass through unchanged.
                aController1.processSourceTwoWaveform((WaveformSpan)currentItem);
            }
            catch (Zalrotor.Scope.Applications.PWR.util.ErrorException)
            {
                //catching ErrorException: just a special PWRException whose
                //message is the key into the errorMsgResource rsc bundle
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E102");
            }
        }

        public virtual void setCTRRefLevelType(System.String newRefLevelType)
        {
            System.String oldValue = resultRefLevelType;
            // The event fires only when the type string actually changes, under the
            // result-level-type property name.
            if (oldValue != newRefLevelType)
            {
                resultRefLevelType = newRefLevelType;
                PWRPropertyChangedEventArgs e = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_LEVEL_TYPE, (System.Object)oldValue, (System.Object)newRefLevelType);
                OnPropertyChange(e);
            }
            return;
        }

        public override void computeResults()
        {
            try
            {
                if (resultRefLevelType.Equals(CTRResultsInterface_Fields.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_AMPERE))
                {
                    // In ampere mode a high below the low sets error 452 and throws. The throw is
                    // caught below and reported, for example high 1 A with low 2 A reports "452".
                    if (refLevelHighAbsolute < refLevelLowAbsolute)
                    {
                        error = 452;
                        throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E452");
                    }
                    // When the config type is percentage but the results use amperes, the channel
                    // levels are refreshed from sourceChannel before the ampere limits are copied.
                    if (configRefLevelType.Equals(CTRConfigInterface_Fields.LEVEL_PERCENTAGE))
                    {
                        ChannelVoltageLevels = sourceChannel;
                    }
                    tempRefLevelLowInV = refLevelLowAbsolute;
                    tempRefLevelHighInV = refLevelHighAbsolute;
                }
                else
                    if (resultRefLevelType.Equals(CTRResultsInterface_Fields.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
                {
                    if (refLevelHigh < refLevelLow)
                    {
                        error = 452;
                        throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E452");
                    }
                }
                else
                {
                    // An unknown result type is only logged, and the base computation still runs
                    // with whatever levels are set.
                    System.Console.Out.WriteLine("Unknown Error");
                }
                // The base computation must finish before formatResults, which reads finalSlope
                // and the error code it leaves behind.
                base.computeResults();
                formatResults();
            }
            catch (System.Exception)
            {
                // Every exception is swallowed here, and only a nonzero error code is reported, as
                // its number converted to text. A failure with error still zero passes silently.
                if (!(Constants_Fields.INT_ZERO == error))
                {
                    Zalrotor.Scope.Applications.PWR.util.ErrorNotifier.Notifier.reportError(error + "");
                }
            }
        }

        /// <summary>
        /// method to set internal variables for CTR and 
        /// fire an event for read to core for this parameter
        /// </summary>
        /// <param name="newlevelType"> method of ref level setting, percent
        /// or Amps</param>
        public virtual void setCTRlevelType(System.String newlevelType)
        {
            // This is the config level type, which execute uses to choose between the percentage
            // and ampere mid level. Its event name differs from the one setCTRRefLevelType uses.
            System.String oldValue = configRefLevelType;
            if (oldValue != newlevelType)
            {
                configRefLevelType = newlevelType;
                PWRPropertyChangedEventArgs e = new PWRPropertyChangedEventArgs(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_TYPE, (System.Object)oldValue, (System.Object)newlevelType);
                OnPropertyChange(e);
            }
            return;
        }

        /// <summary>
        /// method to get CTR level type, percent or Amps
        /// </summary>
        /// <returns>ref level type</returns>
        public virtual System.String getCTRlevelType()
        {
            return configRefLevelType;
        }

        public virtual void switchOffMath()
        {
            // Math channels are switched off only on instruments reporting 2 or 4 math channels.
            // Any other count returns at once with nothing changed.
            int NOOFmathChannel = PWR2App.Application.ApplicationInpts.NOOFmathChannel;

            // A waveform counts as on only when its selected state string is exactly "1".
            System.String toCompare = "1";

            if (NOOFmathChannel != 2 && NOOFmathChannel != 4)
            {
                return;
            }

            // With four channels MATH4 and MATH3 are checked as well, so with MATH3 and MATH1 on,
            // both go off while MATH4 and MATH2 stay as they are.
            if (NOOFmathChannel == 4)
            {

                if (toCompare.Equals(aVerticalProxy.getSelectedStateForWaveform(Constants_Fields.MATH4)))
                {
                    aVerticalProxy.setSelectedStateForWaveform(Constants_Fields.MATH4, Constants_Fields.OFF);
                }
                if (toCompare.Equals(aVerticalProxy.getSelectedStateForWaveform(Constants_Fields.MATH3)))
                {
                    aVerticalProxy.setSelectedStateForWaveform(Constants_Fields.MATH3, Constants_Fields.OFF);
                }
            }

            // MATH2 and MATH1 are checked for both the two-channel and the four-channel case.
            if (toCompare.Equals(aVerticalProxy.getSelectedStateForWaveform(Constants_Fields.MATH2)))
            {
                aVerticalProxy.setSelectedStateForWaveform(Constants_Fields.MATH2, Constants_Fields.OFF);
            }

            if (toCompare.Equals(aVerticalProxy.getSelectedStateForWaveform(Constants_Fields.MATH1)))
            {
                aVerticalProxy.setSelectedStateForWaveform(Constants_Fields.MATH1, Constants_Fields.OFF);
            }

        }
    } // end class CTRAlgorithm
}
