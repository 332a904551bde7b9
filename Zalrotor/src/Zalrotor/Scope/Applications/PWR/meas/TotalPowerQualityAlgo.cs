/*
 * Coordinates a total power quality measurement by driving two sibling algorithms that it fetches
 * from the parent measurement: a power quality algorithm and a current harmonics algorithm. On
 * execute, it picks the power quality algorithm's frequency type from the signal type that matches
 * the active harmonics standard. It then runs that algorithm and feeds its power factor and true
 * power into the harmonics algorithm before running the harmonics algorithm. Setup checks the math
 * waveform destinations against each other and against the voltage source before passing setupInit
 * to both children, and the pre-execute, trigger and finalize steps are passed on in the same way.
 * When results are ready it raises a property change and, if remote GPIB is enabled, sends each
 * reading to the scope. Default settings can be written as a text section or an XML section, and a
 * matching text section is consumed from a reader on recall.
 */
using System;
using System.Text;

using System.Collections;
using System.IO;

using beltara.dso.meas;
using beltara.util;

using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.totalpowerquality;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.Util;

namespace Zalrotor.Scope.Applications.PWR.meas
{
    /// <summary>
    /// Holds no results of its own, only references to the two child algorithms. It must be built
    /// with a parent that is a PWRMeasurement already holding both children under the expected
    /// names.
    /// </summary>
    public class TotalPowerQualityAlgo : PWRAlgorithm, beltara.util.SaveRecallObject, beltara.util.Programmable, Zalrotor.Scope.Applications.AILClassLibrary.ISaveRecall
    {
        /// <summary>
        /// Runs second on every execute, because it needs the power factor and input power produced
        /// by tpqpqa.
        /// </summary>
        private TotalPowerQualityCurrentHarmonicsAlgorithm tpqcha;
        /// <summary>
        /// Supplies the voltage, current, power, crest factor and frequency readings reported in
        /// resultsReady, and receives the forwarded preExecute and triggerSetup calls.
        /// </summary>
        private TotalPowerQualityPowerQualityAlgorithm tpqpqa;
        /// <summary>
        /// Captured once from the static RemoteDispatcher; every sendRGPIBCommand overload
        /// dispatches through this instance.
        /// </summary>
        private AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;
        public TotalPowerQualityAlgo(beltara.dso.meas.AbstractMeasurement aParent)
            : base(aParent)
        {
            // Registers for remote programming only when the "beltaraProgrammable" property is
            // present.
            if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
            {
                RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
            }

            // Runs after base(aParent) has set Parent, since initialize casts Parent and looks the
            // children up through it; a parent of another type makes the cast throw.
            initialize();
        }
        public override PWRPropertySupport ConfigListener
        {
            get
            {
                // Configuration change notifications are routed to the current harmonics child's
                // inputs object, which holds all the TPQ settings.
                return TPQConfigInputs;
            }
        }

        public override string Name
        {
            get
            {
                return Constants_Fields.MEAS_TOTAL_POWER_QUALITY;
            }
        }

        public virtual TotalPowerQualityCurrentHarmonicsConfigInputs TPQConfigInputs
        {
            get
            {
                // Assumes the child's Inputs is a TotalPowerQualityCurrentHarmonicsConfigInputs;
                // any other type throws InvalidCastException here and in every caller.
                return (TotalPowerQualityCurrentHarmonicsConfigInputs)TPQCurrentHarmonics.Inputs;
            }
        }
        public virtual TotalPowerQualityCurrentHarmonicsAlgorithm TPQCurrentHarmonics
        {
            get
            {
                return tpqcha;
            }
        }

        public virtual TotalPowerQualityPowerQualityAlgorithm TPQPowerQuality
        {
            get
            {
                return tpqpqa;
            }
        }

        public override bool FreeRun
        {
            get
            {
                // Free run is reported only for a live source type; any other common source type
                // yields false.
                if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
                    return true;
                return false;
            }
        }

        public override bool SingleNoAcq
        {
            get
            {
                return true;
            }
        }

        public override bool PlotAvailable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns a settings string with the defaults.
        /// </summary>
        /// <returns>String with the format
        /// [TotalPowerQualtiyAlgo]
        /// Harmonics Table=ITHD
        /// I Probe Table=TCP305
        /// Equipment Class=Class A
        /// Signal Type=50Hz
        /// </returns>
        public virtual String defaultSettingString()
        {
            StringBuilder b = new StringBuilder();
            // The header text must stay identical to the string recallFromReader searches for, or
            // saved sections are no longer recognised on recall.
            b.Append("[TotalPowerQualtiyAlgo]").Append(Constants_Fields.CRLF);
            b.Append("Harmonics Table=").Append(DefaultValues_Fields.DEFAULT_TPQ_HARMONIC_TABLE).Append(Constants_Fields.CRLF);
            b.Append("I Probe Table=").Append(DefaultValues_Fields.DEFAULT_TPQ_IPROBE_TABLE).Append(Constants_Fields.CRLF);
            b.Append("Equipment Class=").Append(DefaultValues_Fields.DEFAULT_TPQ_EQUIP_CLASS_TYPE).Append(Constants_Fields.CRLF);
            b.Append("Signal Type=").Append(DefaultValues_Fields.DEFAULT_TPQ_SIGNAL_TYPE).Append(Constants_Fields.CRLF);
            // Ends the section with an empty line, which recallFromReader consumes after reading
            // the four values.
            b.Append(Constants_Fields.CRLF);
            return b.ToString();
        }

        /// <summary>
        /// The order matters: the frequency type is set first, the power quality child runs next,
        /// and only then can the harmonics child run with fresh power values.
        /// </summary>
        public override void execute()
        {
            //Set the correct frequency type for the PowerQualityAlgorithm
            if (tpqcha.CurrentHarmonicsStandardType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
            {
                tpqpqa.setFrequencyType(TPQConfigInputs.CurrentHarmonicsSignalType);
            }
            else if (tpqcha.CurrentHarmonicsStandardType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
            {
                tpqpqa.setFrequencyType(TPQConfigInputs.CurrentHarmonicsAmendment14SignalType);
            }
            else if (tpqcha.CurrentHarmonicsStandardType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
            {
                tpqpqa.setFrequencyType(TPQConfigInputs.CurrentHarmonicsMILSignalType);
            }
            else
            {
                Console.Out.WriteLine("Should not be here");
            }

            // Must finish before PowerFactor and TruePower are read below; otherwise the harmonics
            // child would receive whatever tpqpqa produced last time.
            tpqpqa.execute();

            //Get the power factor and input power results from the PowerQualityAlgorithm and provide it for the CurrentHarmonicsAlgorithm
            double calculatedpowerfactor = tpqpqa.PowerQualityPowerFactor.RealValue;
            // RealValue gives the raw double; the engineering-formatted strings are used only for
            // remote reporting.
            double calculatedinputpower = tpqpqa.PowerQualityTruePower.RealValue;

            //Load the power factor and input power to the CurrentHarmonicsAlgorithm.
            //Request for an execute
            tpqcha.PowerFactorAuto = calculatedpowerfactor;
            // True power from the power quality child is what the harmonics child receives as its
            // input power.
            tpqcha.InputPowerAuto = calculatedinputpower;
            tpqcha.execute();
        }
        protected internal virtual void initialize()
        {
            // Both children are looked up by constant name on the parent, and each cast requires
            // the registered algorithm to have exactly the expected type.
            tpqcha = (TotalPowerQualityCurrentHarmonicsAlgorithm)((PWRMeasurement)Parent).getAlgorithm(Constants_Fields.MEAS_TOTAL_POWER_QUALITY_CURRENT_HARMONICS);
            tpqpqa = (TotalPowerQualityPowerQualityAlgorithm)((PWRMeasurement)Parent).getAlgorithm(Constants_Fields.MEAS_TOTAL_POWER_QUALITY_POWER_QUALITY);
        }
        public override void preExecute(Object currentItem)
        {
            // The cast changes nothing, and only the power quality child gets the item; the
            // harmonics child is not pre-executed here.
            Object applyCurrentItem = (Object)currentItem;

            tpqpqa.preExecute(applyCurrentItem);
        }

        /// <summary>
        /// Does nothing; all computation happens in execute.
        /// </summary>
        public override void pwrExecute()
        {
        }

        /// <summary>
        /// Marks the reader and reads one line, continuing only if that line contains the section
        /// header; otherwise it rewinds to the mark so the next recaller sees the same line. After
        /// the header it reads four values in the order defaultSettingString writes them, replacing
        /// "invalid" with the matching default, and then consumes one more line.
        /// </summary>
        public virtual void recallFromReader(StreamReader aReader)
        {
            Pwr2SaveRecallDispatcher pwrdispatcher = PWR2App.Application.SaveRecallDispatcher;
            String readitem;
            String harmonicstabletype;

            int reset = 0;
            long mark;
            try
            {
                mark = SaveRecallDispatcher.markReader(aReader);
            }
            catch (IOException e1)
            {
                Console.Error.WriteLine("Failed to mark Reader in recallFromReader::TotalPowerQualtiyAlgo \n");
                // If marking fails nothing is read, so the reader position is left as it was.
                return;
            }

            try
            {
                // A null at the end of the stream becomes an empty string, which fails the header
                // test below and triggers the rewind.
                readitem = aReader.ReadLine() ?? "";
            }
            catch (IOException e1)
            {
                readitem = "";
            }

            // IndexOf accepts the header anywhere in the line, not only at its start.
            reset = readitem.IndexOf("[TotalPowerQualtiyAlgo]");

            if (-1 == reset)
            {
                try
                {
                    // puts the line back for the next recaller
                    SaveRecallDispatcher.resetReader(aReader, mark);
                }
                catch (IOException e)
                {
                    Console.Out.WriteLine("recallFromReader::TotalPowerQualtiyAlgo failed to reset Reader \n");
                }
                return;
            }

            //Parse the results
            //Harmonics Table - Common to ALL standards
            harmonicstabletype = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            // A value of "invalid" is replaced by the default for that key, so the fields here
            // fall back the same way as in the defaults text.
            if (harmonicstabletype.Equals("invalid"))
            {
                harmonicstabletype = DefaultValues_Fields.DEFAULT_TPQ_HARMONIC_TABLE;
            }

            //IProbe Table - Common to ALL standards
            readitem = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (readitem.Equals("invalid"))
            {
                readitem = DefaultValues_Fields.DEFAULT_TPQ_IPROBE_TABLE;
            }
            //Equipment Class - Applicable ONLY to CLASSs A & B
            readitem = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (readitem.Equals("invalid"))
            {
                readitem = DefaultValues_Fields.DEFAULT_TPQ_EQUIP_CLASS_TYPE;
            }

            //Signal Type - Applicable ONLY to IEC
            readitem = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (readitem.Equals("invalid"))
            {
                readitem = DefaultValues_Fields.DEFAULT_TPQ_SIGNAL_TYPE;
            }

            //set line to next line
            try
            {
                // Consumes the empty line that ends the section, leaving the reader at the start
                // of the next section; an IOException here is ignored.
                aReader.ReadLine();
            }
            catch (IOException e)
            {
            }
        }
        public override void resultsReady()
        {
            // Local listeners are notified before any values are sent remotely.
            PWRPropertyChangedEventArgs pwrPropChange = new PWRPropertyChangedEventArgs(PropertyNameConstants.TOTAL_POWER_QUALITY_RESULTS);
            OnPropertyChange(pwrPropChange);

            // Each reading is sent as its engineering-formatted string with a null old value,
            // which selects the string overload.
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_TPQ_VRMS, null, tpqpqa.PowerQualityVRms.getEnggValue());
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_TPQ_IRMS, null, tpqpqa.PowerQualityIRms.getEnggValue());
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_TPQ_TRUE_POWER, null, tpqpqa.PowerQualityTruePower.getEnggValue());
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_TPQ_APP_POWER, null, tpqpqa.PowerQualityApparentPower.getEnggValue());
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_TPQ_V_CREST_FACTOR, null, tpqpqa.PowerQualityVoltageCrestFactor.getEnggValue());
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_TPQ_I_CREST_FACTOR, null, tpqpqa.PowerQualityCurrentCrestFactor.getEnggValue());
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_TPQ_FREQUENCY, null, tpqpqa.PowerQualityCycleFrequency.getEnggValue());
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_TPQ_POWER_FACTOR, null, tpqpqa.PowerQualityPowerFactor.getEnggValue());
            // Both THD values come from the selected harmonics algorithm cast to CurrentHarmonics,
            // with "%" appended, so a value of 12.5 is sent as "12.5%".
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_TPQ_ITHD, null, ((CurrentHarmonics)tpqcha.CurrentHarmonicsSelectedAlgo).CurrentHarmonicsTotalHarmonicDistortion + "%");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_TPQ_VTHD, null, ((CurrentHarmonics)tpqcha.CurrentHarmonicsSelectedAlgo).CurrentHarmonicsVTotalHarmonicDistortion + "%");
        }

        #region ISaveRecall Members

        /// <summary>
        /// Does nothing, as LoadProperties below also does; of the three XML members, only
        /// SetDefaultProperties writes anything.
        /// </summary>
        public void SetProperties(System.Xml.XmlDocument srXmlDocument)
        {
        }

        public void SetDefaultProperties(System.Xml.XmlDocument srXmlDocument)
        {
            // The XML section and key names mirror the text header and keys; if CreateSection
            // returns null, no values are written.
            System.Xml.XmlElement TPQElement = AILClassLibrary.SaveRecallXmlUtility.CreateSection(srXmlDocument, "TotalPowerQualtiyAlgo");
            if (null != TPQElement)
            {
                bool result = AILClassLibrary.SaveRecallXmlUtility.SetValue(srXmlDocument, TPQElement, "Harmonics Table", DefaultValues_Fields.DEFAULT_TPQ_HARMONIC_TABLE.ToString());
                result = AILClassLibrary.SaveRecallXmlUtility.SetValue(srXmlDocument, TPQElement, "I Probe Table", DefaultValues_Fields.DEFAULT_TPQ_IPROBE_TABLE.ToString());
                result = AILClassLibrary.SaveRecallXmlUtility.SetValue(srXmlDocument, TPQElement, "Equipment Class", DefaultValues_Fields.DEFAULT_TPQ_EQUIP_CLASS_TYPE.ToString());
                result = AILClassLibrary.SaveRecallXmlUtility.SetValue(srXmlDocument, TPQElement, "Signal Type", DefaultValues_Fields.DEFAULT_TPQ_SIGNAL_TYPE.ToString());
            }
        }

        public void LoadProperties(System.Xml.XmlDocument srXmlDocument)
        {
        }
        #endregion

        #region IOHandling
        public virtual void saveToStream(BinaryWriter aStream)
        {
            StringBuilder s = new StringBuilder();

            try
            {
                // Writes the contents of an empty builder, so nothing reaches the stream.
                aStream.Write(s.ToString());
            }
            catch (IOException e)
            {
                Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
            }

        }
        #endregion

        #region SetupInitialize

        /// <summary>
        /// Performs the setup for the next execution.<br>
        /// This method calls setupInit() for all PWR algorithms.
        /// </summary>
        public override void setupInit()
        {
            // Base setup runs first, then validation, then the children. An exception here stops
            // both child setups, although the destinations have already been assigned to tpqpqa by
            // that point.
            base.setupInit();

            //Set the math waveform names.
            String tpqPowerDest = TPQConfigInputs.TotalPowerQuailtyPowerMathDestination;
            String tpqEnergyDest = TPQConfigInputs.TotalPowerQuailtyEnergyMathDestination;

            //Set the Destination in the PowerQualityAlgorithm
            tpqpqa.PowerQualityPowerWaveformDestination = tpqPowerDest;
            tpqpqa.PowerQualityEnergyWaveformDestination = tpqEnergyDest;
            // Throws with code E302 when the power and energy waveforms are sent to the same math
            // destination.
            if (tpqPowerDest.Equals(tpqEnergyDest))
            {
                throw new PWRException("E302");
            }

            String tpqCurrentSrc = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
            String tpqVoltageSrc = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
            // Throws with code E304 when the common voltage source names either math destination.
            if (tpqVoltageSrc.Equals(tpqPowerDest) || tpqVoltageSrc.Equals(tpqEnergyDest))
            {
                throw new PWRException("E304");
            }
            // The harmonics child is set up before the power quality child.
            tpqcha.setupInit();
            tpqpqa.setupInit();
        }

        public override void triggerSetup()
        {
            // Only the power quality child takes part in trigger setup.
            tpqpqa.triggerSetup();
        }

        #endregion
        #region Standard_Result_Submission
        public override ArrayList submitPropertyNames()
        {
            // A synchronized wrapper with an initial capacity of 10; the list grows to hold all
            // twelve names.
            ArrayList al = ArrayList.Synchronized(new ArrayList(10));
            // The results file name and export names are advertised but never sent by
            // resultsReady; the remaining ten names match the values it sends.
            al.Add(RGPIBPropertyNames_Fields.RGPIB_TPQ_RESULTS_FILE_NAME);
            al.Add(RGPIBPropertyNames_Fields.RGPIB_TPQ_RESULTS_EXPORT);
            al.Add(RGPIBPropertyNames_Fields.RGPIB_TPQ_IRMS);
            al.Add(RGPIBPropertyNames_Fields.RGPIB_TPQ_VRMS);
            al.Add(RGPIBPropertyNames_Fields.RGPIB_TPQ_I_CREST_FACTOR);
            al.Add(RGPIBPropertyNames_Fields.RGPIB_TPQ_V_CREST_FACTOR);
            al.Add(RGPIBPropertyNames_Fields.RGPIB_TPQ_TRUE_POWER);
            al.Add(RGPIBPropertyNames_Fields.RGPIB_TPQ_APP_POWER);
            al.Add(RGPIBPropertyNames_Fields.RGPIB_TPQ_POWER_FACTOR);
            al.Add(RGPIBPropertyNames_Fields.RGPIB_TPQ_FREQUENCY);
            al.Add(RGPIBPropertyNames_Fields.RGPIB_TPQ_ITHD);
            al.Add(RGPIBPropertyNames_Fields.RGPIB_TPQ_VTHD);
            return al;
        }
        #endregion

        public override void finalize()
        {
            tpqpqa.finalize();
            // The power quality child is always finalized, but the harmonics child only once it is
            // no longer on its first run.
            if (!tpqcha.isFirstRun)
            {
                tpqcha.finalize();
            }
        }


        /// <summary>
        /// Remote methods to send TotalPowerQuality variable change
        /// </summary>
        /// <param name="VariableName"></param>
        /// <param name="OldValue"></param>
        /// <param name="NewValue"></param>
        #region SendRGPIBCommands
        protected void sendRGPIBCommand(System.String VariableName, System.String OldValue, System.String NewValue)
        {
            // Each overload sends only when EnableRGPIB is set; otherwise the change is silently
            // dropped.
            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
            }
        }

        protected void sendRGPIBCommand(System.String VariableName, System.Double OldValue, System.Double NewValue)
        {
            if (PWR2App.EnableRGPIB)
            {
                // Both doubles are turned into text with ToString, so their format follows the
                // current culture.
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
            }
        }

        protected void sendRGPIBCommand(System.String VariableName, System.Boolean OldValue, System.Boolean NewValue)
        {
            String valueBool, valueBool1;
            // Booleans are sent as lowercase "true" and "false" rather than the "True" and "False"
            // that Boolean.ToString returns.
            valueBool = OldValue ? "true" : "false";
            valueBool1 = NewValue ? "true" : "false";

            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, valueBool, valueBool1);
            }
        }
        #endregion
    }
}
