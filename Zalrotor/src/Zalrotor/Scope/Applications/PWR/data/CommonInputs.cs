/*
 * Holds the shared source and current-probe settings for the power measurements: the source type,
 * the voltage, current and gate sources, the probe type and the extra values each probe type
 * needs. The change-tracking setters all follow one path: store the new value, raise
 * PropertyChange, then pass the old and new values to sendRGPIBCommand, which forwards them only
 * when remote updates are enabled. Remote changes come back through propertyChange, which checks
 * them against the active algorithm and the scope's channel count before calling those same
 * setters. The settings are saved and recalled both as a text section and as an XML section. Both
 * formats use the same key order and write probe-specific values only for the selected probe type.
 * The class also turns the scope's event list into a queue of error codes and builds the source
 * label shown for the current measurement.
 */
namespace Zalrotor.Scope.Applications.PWR.data{
    using beltara.api.gpib;
    using Zalrotor.Scope.Applications.AILClassLibrary;
    using Zalrotor.Scope.Applications.PWR.deskew;
    using Zalrotor.Scope.Applications.PWR.interfaces;
    using Zalrotor.Scope.Applications.PWR.interfaces.config;
    using Zalrotor.Scope.Applications.PWR.interfaces.constants;
    using Zalrotor.Scope.Applications.PWR.meas;
    using beltara.apps.dso.proxies;
    using Zalrotor.Scope.Applications.Util;

using System;using System.Collections;using System.Text;using System.Xml;


    using beltara.util;

    /// <summary>Class for storing the common configuration data. This data includes the sources as well
    /// as the current probe settings.</summary>
    public class CommonInputs : CommonInputsConfigInterface, CommonInputsConfigValidationInterface, beltara.util.SaveRecallObject, PropertySupport, beltara.util.Programmable, AILClassLibrary.ISaveRecall{/// <summary>  probe for IProbe</summary>
        /// <summary>
        /// Remote spelling of one probe type. The CommonConfigIProbeType setter maps that type to
        /// this string, propertyChange maps the string back, and rgpibIprobeType starts with it.
        /// </summary>
        private const System.String I_PROBE_TYPE_TCP = "TCP"; // Beltara Connect Probe
        /// <summary>
        /// Remote spellings of the two source types that propertyChange accepts, compared
        /// case-sensitively. SOURCE_REF is also the prefix ValidateSourceTypes looks for, so any
        /// source name starting with "Ref" counts as a reference source there.
        /// </summary>
        private const System.String SOURCE_LIVE = "Live";
        private const System.String SOURCE_REF = "Ref";
        /// <summary>Indicates that the current source has been selected.</summary>
        protected internal bool currentSourceSelected = false;

        /// <summary>Indicates that the voltage source has been selected.</summary>
        protected internal bool voltageSourceSelected = false;

        /// <summary>Indicates that the current probe has been selected.</summary>
        protected internal bool iProbeSelected = false;

        /// <summary>
        /// Raised synchronously by OnPropertyChange after a setter has stored its new value, so a
        /// handler that reads the property sees the new value. Handlers run before the remote
        /// update is sent.
        /// </summary>
        public event PWRPropertyChangedEventHandler PropertyChange;


        /// <summary>Identifies the source type. This could either be Live or Ref. </summary>
        protected internal System.String sourceType = interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE;

        /// <summary>Identifies the voltage source. Will be a live source or reference source. Example - CH1, CH2, Ref1 </summary>
        protected internal System.String voltageSource = interfaces.constants.DefaultValues_Fields.DEFAULT_COMMON_CONFIG_LIVE_VOLTAGE_SOURCE;

        /// <summary>Identifies the current source. Will be a live source or reference source. Example - CH1, CH2, Ref1 </summary>
        protected internal System.String currentSource = interfaces.constants.DefaultValues_Fields.DEFAULT_COMMON_CONFIG_LIVE_CURRENT_SOURCE;

        /// <summary>Identifies the probe type. </summary>
        protected internal System.String iProbeType = interfaces.constants.DefaultValues_Fields.DEFAULT_COMMON_CONFIG_IPROBE_TYPE;

        /// <summary>Identifies the probe type. Default value is A3x2 </summary>
        protected internal System.String AM503SProbeType = interfaces.constants.DefaultValues_Fields.DEFAULT_COMMON_CONFIG_AM503S_PROBE_TYPE;

        /// <summary>
        /// Key into probeRanges for the selected range, such as "10mA". Only
        /// setAM503SProbeRange(string) changes it, and only to a label that is a key of the table.
        /// </summary>
        protected internal System.String rangeAsString = interfaces.constants.DefaultValues_Fields.DEFAULT_COMMON_CONFIG_A6303_RANGE; // copy of the range as per request 

        /// <summary>Identifies the custom impedance. </summary>
        protected internal double transferImpedance = interfaces.constants.DefaultValues_Fields.DEFAULT_COMMON_CONFIG_CURRENT_SHUNT_TRANSFER_IMPEDANCE;

        /// <summary>
        /// Numeric form of rangeAsString, with the table's values, so "10mA" gives 0.01. It stays 0
        /// until one of the setAM503SProbeRange overloads stores a value. The double overload can
        /// change it without touching rangeAsString.
        /// </summary>
        protected internal double rangeAsDouble = 0; // going to the RM. Will be current range as a double

        /// <summary>Hashtable of the probe ranges and their associated values. </summary>
        internal System.Collections.Hashtable probeRanges = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());

        /// <summary>Identifies the custom mux factor. </summary>
        private double muxFactor = interfaces.constants.DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_MUX_FACTOR;

        /// <summary>Identifies the custom delay. </summary>
        private double delay = interfaces.constants.DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_PROPAGATION_DELAY;

        /// <summary>
        /// Remote spelling of iProbeType, kept in step by the CommonConfigIProbeType setter and
        /// used as the value propertyChange understands for the probe type.
        /// </summary>
        private System.String rgpibIprobeType = I_PROBE_TYPE_TCP;

        /// <summary>
        /// Last value given to IProbeOKCancel. Only the value 2 skips the snapshot of probe
        /// settings into the temp fields.
        /// </summary>
        protected internal int okCancel = 1;

        /// <summary>
        /// The temp fields below hold a snapshot of the probe settings. IProbeOKCancel refreshes
        /// all of them for any value other than 2. Each matching branch of propertyChange refreshes
        /// its own field after a remote change.
        /// </summary>
        private System.String tempIProbeType = interfaces.constants.DefaultValues_Fields.DEFAULT_COMMON_CONFIG_IPROBE_TYPE;

        private System.String tempAM503SProbeType = interfaces.constants.DefaultValues_Fields.DEFAULT_COMMON_CONFIG_AM503S_PROBE_TYPE;

        private System.String tempRangeAsString = interfaces.constants.DefaultValues_Fields.DEFAULT_COMMON_CONFIG_A6303_RANGE;

        private double tempTransferImpedance = interfaces.constants.DefaultValues_Fields.DEFAULT_COMMON_CONFIG_CURRENT_SHUNT_TRANSFER_IMPEDANCE;

        private double tempMuxFactor = interfaces.constants.DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_MUX_FACTOR;

        private double tempDelay = interfaces.constants.DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_PROPAGATION_DELAY;

        private System.String tempRgpibIprobeType = I_PROBE_TYPE_TCP;
        /// <summary>
        /// Gate (edge) source used when switching loss or hi power finder include the gate voltage.
        /// SetSourceAndType moves it together with the voltage and current sources.
        /// </summary>
        private System.String m_objGateSource = interfaces.constants.Constants_Fields.CH3; // By def. the m_objGateSource will be CH3
        /// <summary>
        /// Both tables are built in initialize and stay null until then. This one maps
        /// Constants.CH1..CH4 to Constants_Fields.CH1..CH4 for MapChanToShortNames, and
        /// m_chHashtable maps the other way for MapChToLongNames.
        /// </summary>
        private System.Collections.Hashtable m_chanHashtable = null;
        private System.Collections.Hashtable m_chHashtable = null;
        /// <summary>
        /// Dispatcher taken once when the object is built; all three sendRGPIBCommand overloads
        /// send through it.
        /// </summary>
        private AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;

        /// <summary>Events queue implemented by the loop of Vector classes storing events from the scope after examining ALLEV?</summary>
        private beltara.util.Queue errorEventQueue = new beltara.util.Queue();

        /// <summary>
        /// Invokes PropertyChange only when at least one handler is attached, so the setters can
        /// call it without checking.
        /// </summary>
        protected virtual void OnPropertyChange(PWRPropertyChangedEventArgs e)
        {
            if (PropertyChange != null)
            {
                PropertyChange(this, e);
            }
        }
        /// <summary>
        /// Registers this object as programmable only when the programmable property is present in
        /// the SupportClass properties. It then fills the lookup tables. Registration comes first,
        /// so the tables are still empty at that moment.
        /// </summary>
        public CommonInputs()
        {
            if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
            {
                beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
            }

            initialize();
        }

        /// <summary>  Get current AM503SProbe range as a double</summary>
        virtual public double AM503SProbeRangeAsDouble
        {
            get
            {
                // AM503SRange below returns the same field, so both give the same number.
                return rangeAsDouble;
            }
        }
        /// <summary>  Get current AM503SProbe range as a string</summary>
        virtual public string AM503SProbeRangeAsString
        {
            get
            {
                return rangeAsString;
            }
        }
        /// <summary>  Returns the range of the Am503S as a double</summary>
        virtual public double AM503SRange
        {
            get
            {
                return rangeAsDouble;
            }
        }
        /// <summary>Gets the common config current source. </summary>
        virtual public string CommonConfigCurrentSource
        {
            // The string != operator compares values and handles null, so assigning the current
            // name again changes nothing and sends nothing. On a real change the order is: field,
            // then event, then the remote update with the old and new names.
            set
            {
                string oldValue = currentSource;
                if (oldValue != value)
                {
                    currentSource = value;
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(CommonInputsConfigInterface_Fields.COMMON_CONFIG_CURRENT_SOURCE, oldValue, value);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_CURRENT_SOURCE, (System.String) evt.OldValue, (System.String) evt.NewValue);
                }
            }

            get
            {
                return currentSource;
            }
        }
        /// <summary>Get probe information used for the currents source</summary>
        virtual public string CommonConfigIProbeType
        {
            set
            {
                string oldValue = iProbeType;
                // Compares with oldValue.Equals, so iProbeType must never be null; it starts at
                // the default type.
                if (!oldValue.Equals(value))
                {
                    iProbeType = value;
                    string oldRgpibValue = rgpibIprobeType;

                    // The remote spelling is derived before the event is raised. Three known types
                    // get their own names; every other type, including the one with a mux factor
                    // and delay, becomes "custom", which propertyChange maps back to that type.
                    if (iProbeType.Equals(interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                    {
                        rgpibIprobeType = "AM503s";
                    }
                    else if (iProbeType.Equals(interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE))
                    {
                        rgpibIprobeType = I_PROBE_TYPE_TCP;
                    }
                    else if (iProbeType.Equals(interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
                    {
                        rgpibIprobeType = "current";
                    }
                    else
                    {
                        rgpibIprobeType = "custom";
                    }

                    // The event and the remote update carry the internal type names held in evt,
                    // not the rgpibIprobeType spelling set above.
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(CommonInputsConfigInterface_Fields.COMMON_CONFIG_IPROBE_TYPE, oldValue, value);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_IPROBE_TYPE, (System.String) evt.OldValue, (System.String) evt.NewValue);
                }
            }

            get
            {
                return iProbeType;
            }
        }
        /// <summary>Gets the common config source type. </summary>
        virtual public string CommonConfigSourceType
        {
            set
            {
                string oldValue = sourceType;
                // Compares with Equals, so sourceType must stay non-null. Setting the type does
                // not move the sources; SetSourceAndType and the source branches of propertyChange
                // handle sources and type together.
                if (!oldValue.Equals(value))
                {
                    sourceType = value;
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(CommonInputsConfigInterface_Fields.COMMON_CONFIG_SOURCE_TYPE, oldValue, value);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_SOURCE_TYPE, (System.String) evt.OldValue, (System.String) evt.NewValue);
                }
            }

            get
            {
                return sourceType;
            }
        }
        /// <summary>Gets the common config voltage source. </summary>
        virtual public string CommonConfigVoltageSource
        {
            set
            {
                string oldValue = voltageSource;
                // Same change-only pattern as the current source: no event and no remote update
                // when the name is unchanged.
                if (oldValue != value)
                {
                    voltageSource = value;
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(CommonInputsConfigInterface_Fields.COMMON_CONFIG_VOLTAGE_SOURCE, oldValue, value);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_VOLTAGE_SOURCE, (System.String) evt.OldValue, (System.String) evt.NewValue);
                }
            }

            get
            {
                return voltageSource;
            }
        }
        /// <summary>  Get the Transfer Impedance used for scaling the current source</summary>
        virtual public double CurrentShuntTransferImpedance
        {
            set
            {
                double oldValue = transferImpedance;
                // Exact double comparison, so any different value, however small the difference,
                // raises the event. The double overload of sendRGPIBCommand turns both values into
                // text.
                if (oldValue != value)
                {
                    transferImpedance = value;
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(CommonInputsConfigInterface_Fields.CURRENT_SHUNT_TRANSFER_IMPEDANCE, oldValue, value);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CURRENT_SHUNT_TRANSFER_IMPEDANCE, oldValue, value);
                }
            }

            get
            {
                return transferImpedance;
            }
        }
        /// <summary> Get the Non Beltara Connect Mux Factor which will be used for scaling the Current source  </summary>
        virtual public double NonBeltaraConnectMuxFactor
        {
            set
            {
                double oldValue = muxFactor;
                // Same change-only pattern; the mux factor is saved only when the probe type is
                // the one remote "custom" maps to.
                if (oldValue != value)
                {
                    muxFactor = value;
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(CommonInputsConfigInterface_Fields.NON_BELTARA_CONNECT_MUX_FACTOR, (double) oldValue, value);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_NON_BELTARA_CONNECT_MUX_FACTOR, (double) oldValue, value);
                }
            }

            get
            {
                return muxFactor;
            }
        }
        ///<summary> Identifies whether the current source is required or not. </summary>
        virtual public bool CommonConfigCurrentSourceReq
        {
            get
            {
                // This flag and the four below are read from the active algorithm on every access,
                // so they follow whichever measurement is selected. propertyChange and
                // ValidateSourceTypes use them to accept or reset sources.
                return PWR2App.Application.Measurement.PWRAlgorithm.CommonConfigCurrentSourceReq;
            }
        }

        ///<summary> Identifies whether the live source type is applicable or not . </summary>
        virtual public bool CommonConfigLiveApplicable
        {
            get
            {
                return PWR2App.Application.Measurement.PWRAlgorithm.CommonConfigLiveApplicable;
            }
        }

        ///<summary> Identifies whether the math is required as the voltage source. </summary>
        virtual public bool CommonConfigMathSourceReqForVoltage
        {
            get
            {
                return PWR2App.Application.Measurement.PWRAlgorithm.CommonConfigMathSourceReqForVoltage;
            }
        }

        ///<summary> Identifies whether the Ref. source type is applicable or not . </summary>
        virtual public bool CommonConfigRefApplicable
        {
            get
            {
                return PWR2App.Application.Measurement.PWRAlgorithm.CommonConfigRefApplicable;
            }
        }

        ///<summary> Identifies whether the voltage source is required or not. </summary>
        virtual public bool CommonConfigVoltageSourceReq
        {
            get
            {
                return PWR2App.Application.Measurement.PWRAlgorithm.CommonConfigVoltageSourceReq;
            }
        }

        ///<summary>Detects whether there is a conflict between the Voltage and Current sources.</summary>
        virtual public bool ConflictDetected
        {
            get
            {
                // Ordinal, case-sensitive comparison, so "CH1" and "ch1" are not a conflict.
                // voltageSource must be non-null.
                if (voltageSource.Equals(currentSource))
                {
                    return true;
                }

                else
                {
                    return false;
                }
            }
        }
        /// <summary> Get the Non Beltara Connect Propagation Delay which will be used for scaling the Current source  </summary>
        virtual public double NonBeltaraConnectPropagationDelay
        {
            set
            {
                double oldValue = delay;
                // Same change-only pattern; the delay is saved alongside the mux factor for the
                // same probe type.
                if (oldValue != value)
                {
                    delay = value;
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(CommonInputsConfigInterface_Fields.NON_BELTARA_CONNECT_DELAY, (double) oldValue, value);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_NON_BELTARA_CONNECT_DELAY, oldValue, value);
                }
            }

            get
            {
                return delay;
            }
        }
        /// <summary>Set the iprobe dialog state when it is closed</summary>
        virtual public int IProbeOKCancel
        {
            set
            {
                int oldOkCancel = okCancel;
                okCancel = value;
                // For any value other than 2, the current probe settings are copied into the temp
                // fields. With 2 the previous snapshot stays. For example, a 1 after changing the
                // impedance makes tempTransferImpedance equal the new impedance.
                if (okCancel == 2)
                {
                }
                else
                {
                    // save the value as old for the next time
                    tempIProbeType = iProbeType;
                    tempAM503SProbeType = AM503SProbeType;
                    tempRangeAsString = rangeAsString;
                    tempTransferImpedance = transferImpedance;
                    tempMuxFactor = muxFactor;
                    tempDelay = delay;
                    tempRgpibIprobeType = rgpibIprobeType;
                }
            }
        }
        /// <summary>setDefaultSettingString
        /// </summary>
        virtual public System.String defaultSettingString()
        {
            // Builds the default text section in the same "Key=value" layout saveToStream uses.
            // The probe type line gets a second CRLF, so the section ends with an empty line.
            System.Text.StringBuilder p_settingString = new System.Text.StringBuilder();
            p_settingString.Append("[CommonConfigurationData && I Probe Settings]").Append(Constants_Fields.CRLF);
            p_settingString.Append("Source Type=").Append(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_SOURCE_TYPE).Append(Constants_Fields.CRLF);
            p_settingString.Append("Voltage Channel=").Append(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_LIVE_VOLTAGE_SOURCE).Append(Constants_Fields.CRLF);
            p_settingString.Append("Current Channel=").Append(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_LIVE_CURRENT_SOURCE).Append(Constants_Fields.CRLF);
            p_settingString.Append("Probe Type=").Append(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_IPROBE_TYPE).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
            // Besides returning text, these calls reset the live range-probe type and range, the
            // transfer impedance, the mux factor and the delay through their setters. Each value
            // that actually changes raises an event and a remote update.
            setAM503SProbeType(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_AM503S_PROBE_TYPE);
            setAM503SProbeRange(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_A63X2_RANGE);
            CurrentShuntTransferImpedance = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_CURRENT_SHUNT_TRANSFER_IMPEDANCE;
            NonBeltaraConnectMuxFactor = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_MUX_FACTOR;
            NonBeltaraConnectPropagationDelay = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_PROPAGATION_DELAY;
            return p_settingString.ToString();
        }

        /// <summary>setDefaultSetup
        /// </summary>
        virtual public void defaultSetup()
        {
            // Uses the setters, so only properties that differ from the defaults raise events and
            // remote updates. Probe-specific values such as the range, impedance, mux factor and
            // delay are left unchanged.
            CommonConfigSourceType = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_SOURCE_TYPE;
            CommonConfigVoltageSource = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_LIVE_VOLTAGE_SOURCE;
            CommonConfigCurrentSource = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_LIVE_CURRENT_SOURCE;
            CommonConfigIProbeType = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_IPROBE_TYPE;
        }
        /// <summary>  Gets the current AM503S Probe type  </summary>
        virtual public System.String getAM503SProbeType()
        {
            return AM503SProbeType;
        }


        /// <summary>  handle any uncaught exceptions that may happen  </summary>
        /// <param name="exception">exception that needs to be handled
        /// 
        /// </param>
        private void handleException(System.Exception exception)
        {
            // Prints the stack trace to standard output and then returns, so the exception goes no
            // further.
            SupportClass.WriteStackTrace(exception, System.Console.Out);
        }
        /// <summary>Initialize the common configuration data with default values.</summary>

        public virtual void initialize()
        {
            // Keys are the range labels that setAM503SProbeRange(string) accepts; propertyChange
            // accepts them after appending "A". The indexer overwrites, so calling initialize
            // again leaves the same 17 entries.
            probeRanges["1mA"] = (System.Double) 0.001;
            probeRanges["2mA"] = (System.Double) 0.002;
            probeRanges["5mA"] = (System.Double) 0.005;
            probeRanges["10mA"] = (System.Double) 0.01;
            probeRanges["20mA"] = (System.Double) 0.02;
            probeRanges["50mA"] = (System.Double) 0.05;
            probeRanges["100mA"] = (System.Double) 0.1;
            probeRanges["200mA"] = (System.Double) 0.2;
            probeRanges["500mA"] = (System.Double) 0.5;
            probeRanges["1A"] = (System.Double) 1;
            probeRanges["2A"] = (System.Double) 2;
            probeRanges["5A"] = (System.Double) 5;
            probeRanges["10A"] = (System.Double) 10;
            probeRanges["20A"] = (System.Double) 20;
            probeRanges["50A"] = (System.Double) 50;
            probeRanges["100A"] = (System.Double) 100;
            probeRanges["200A"] = (System.Double) 200;
            // Fresh tables are created before Add, so calling initialize again does not fail on
            // duplicate keys.
            m_chanHashtable = new System.Collections.Hashtable();
            m_chanHashtable.Add(Constants.CH1, Constants_Fields.CH1);
            m_chanHashtable.Add(Constants.CH2, Constants_Fields.CH2);
            m_chanHashtable.Add(Constants.CH3, Constants_Fields.CH3);
            m_chanHashtable.Add(Constants.CH4, Constants_Fields.CH4);
            m_chHashtable = new System.Collections.Hashtable();
            m_chHashtable.Add(Constants_Fields.CH1, Constants.CH1);
            m_chHashtable.Add(Constants_Fields.CH2, Constants.CH2);
            m_chHashtable.Add(Constants_Fields.CH3, Constants.CH3);
            m_chHashtable.Add(Constants_Fields.CH4, Constants.CH4);
        }


        /// <summary>recallFromReader</summary>
        /// <param name="aReader">StreamReader</param>
        virtual public void recallFromReader(System.IO.StreamReader aReader)
        {
            System.String read_line = null;
            System.String s_option;
            double doubleValue;
            int index = 0;
            Pwr2SaveRecallDispatcher saveRecallDispatcher = PWR2App.Application.SaveRecallDispatcher;

            try
            {
                // ReadLine returns null at the end of the stream. Mapping that, and an
                // IOException, to "" lets IndexOf run and the header check return early.
                read_line = aReader.ReadLine() ?? "";
            }
            catch (System.IO.IOException e)
            {
                read_line = "";
            }

            // If the line is not the section header, the method returns after consuming only that
            // one line, and no setting changes.
            index = read_line.IndexOf("[CommonConfigurationData && I Probe Settings]");
            if (-1 == index)
            {
                return ;
            }
            // Values are read by position, in the order saveToStream writes them. A value that
            // comes back as "invalid" is replaced by its default and then applied through the
            // setter, so events fire only for real changes.
            s_option = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);

            if (s_option.Equals("invalid"))
                s_option = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_SOURCE_TYPE;

            CommonConfigSourceType = s_option;


            // The voltage value is not read for the algorithm named by CTRConfigInterface, and the
            // current value is not read for VTRConfigInterface. Reading one value too many or too
            // few would shift every later field.
            if (!PWR2App.Application.Measurement.getAlgorithmName().Equals(PWR2App.Application.DataController.CTRConfigInterface))
            {
                s_option = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);

                if (s_option.Equals("invalid"))
                    s_option = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_LIVE_VOLTAGE_SOURCE;

                CommonConfigVoltageSource = s_option;
            }



            if (!PWR2App.Application.Measurement.getAlgorithmName().Equals(PWR2App.Application.DataController.VTRConfigInterface))
            {
                // Same positional rule as the voltage value: this read must happen only when a
                // current channel line was written.
                s_option = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);

                if (s_option.Equals("invalid"))
                    s_option = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_LIVE_CURRENT_SOURCE;

                CommonConfigCurrentSource = s_option;
            }

            s_option = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);

            if (s_option.Equals("invalid"))
                s_option = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_IPROBE_TYPE;

            // Probe-specific fields are read only for the type just recalled, matching what
            // saveToStream wrote; BeltaraConnect has no extra fields.
            System.String s_probe = s_option; CommonConfigIProbeType = s_option;
            // For the range probe type, its type is read first and then its range. A range that is
            // not a key of probeRanges is ignored, and the previous range stays.
            if (s_probe.Equals(interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
            {
                s_option = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);

                if (s_option.Equals("invalid"))
                    s_option = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_AM503S_PROBE_TYPE;

                setAM503SProbeType(s_option);
                s_option = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);

                if (s_option.Equals("invalid"))
                    s_option = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_A63X2_RANGE;

                setAM503SProbeRange(s_option);
            }
            else if (s_probe.Equals(interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
            {
                // Double values get no "invalid" substitution; whatever getDoubleFromReader
                // returns is applied directly.
                doubleValue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);

                CurrentShuntTransferImpedance = doubleValue;
            }
            else if (s_probe.Equals(interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
            {
                // Mux factor and then delay, the same order saveToStream uses.
                doubleValue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);

                NonBeltaraConnectMuxFactor = doubleValue;
                doubleValue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);

                NonBeltaraConnectPropagationDelay = doubleValue;
            }

            // Consumes the line after the last field. For each of the four known probe types,
            // saveToStream writes that line as empty, so the reader ends up at the start of the
            // next section.
            try
            {
                read_line = aReader.ReadLine();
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

        /// <summary>GUI version! Save to XML format</summary>
        /// <param name="srXmlDocument">Save recall XML document
        /// </param>
        public void SetProperties(XmlDocument srXmlDocument)
        {
            // Get/Create our section
            XmlElement section = SaveRecallXmlUtility.CreateSection(srXmlDocument,"CommonConfigurationData && I Probe Settings");
            if (null != section)
            {
                bool readValue; 
                // Set kids
                readValue= SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Source Type", CommonConfigSourceType.ToString());
                // The voltage channel is left out for the current transient response algorithm,
                // and the current channel for the voltage transient response one.
                if (!PWR2App.Application.Measurement.getAlgorithmName().Equals( "Current Transient Response"))
                {
                    readValue= SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Voltage Channel",CommonConfigVoltageSource.ToString());
                }
                if (!PWR2App.Application.Measurement.getAlgorithmName().Equals( "Voltage Transient Response"))
                {
                    readValue= SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Current Channel", CommonConfigCurrentSource.ToString());
                }
                readValue= SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Probe Type", CommonConfigIProbeType.ToString());
                // The probe type mapped to I_PROBE_TYPE_TCP has no extra values, so nothing more
                // is written for it.
                if (CommonConfigIProbeType.Equals( interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE))
                {
                }
                else if (CommonConfigIProbeType.Equals(interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                {
                    readValue=SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Am503S Probe Type", getAM503SProbeType().ToString());
                    readValue=SaveRecallXmlUtility.SetValue(srXmlDocument, section, "AM503S Probe Range", AM503SProbeRangeAsString.ToString());
                }
                else if (CommonConfigIProbeType.Equals(interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
                {
                    // The key spelling must match the one LoadProperties reads, or the impedance
                    // would not be found on load.
                    readValue=SaveRecallXmlUtility.SetValue(srXmlDocument, section, "I Probe Transfer Impedence", CurrentShuntTransferImpedance.ToString());
                }
                else if (CommonConfigIProbeType.Equals(interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                {
                    readValue=SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Non Beltara Connect Multiplication Factor", NonBeltaraConnectMuxFactor.ToString());
                    readValue=SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Non Beltara Connect Propagation Delay", NonBeltaraConnectPropagationDelay.ToString());
                }
            }
        }


        /// <summary>
        /// Besides writing default values to the document, this resets the live AM503S, shunt and
        /// non-BeltaraConnect settings, which raises change events and remote commands.
        /// </summary>
        public void SetDefaultProperties(XmlDocument srXmlDocument)
        {
            // Get/Create our section
            XmlElement section = SaveRecallXmlUtility.CreateSection(srXmlDocument, "CommonConfigurationData && I Probe Settings");

            if (null != section)
            {
                bool readValue;
                // Set kids
                readValue= SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Source Type", DefaultValues_Fields.DEFAULT_COMMON_CONFIG_SOURCE_TYPE.ToString());
                {
                    readValue= SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Voltage Channel", DefaultValues_Fields.DEFAULT_COMMON_CONFIG_LIVE_VOLTAGE_SOURCE.ToString());
                }
                {
                    readValue= SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Current Channel", DefaultValues_Fields.DEFAULT_COMMON_CONFIG_LIVE_CURRENT_SOURCE.ToString());
                }
                readValue= SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Probe Type", DefaultValues_Fields.DEFAULT_COMMON_CONFIG_IPROBE_TYPE.ToString());

                setAM503SProbeType(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_AM503S_PROBE_TYPE);
                setAM503SProbeRange(DefaultValues_Fields.DEFAULT_COMMON_CONFIG_A63X2_RANGE);
                CurrentShuntTransferImpedance = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_CURRENT_SHUNT_TRANSFER_IMPEDANCE;
                NonBeltaraConnectMuxFactor = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_MUX_FACTOR;
                NonBeltaraConnectPropagationDelay = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_PROPAGATION_DELAY;
            }

        }
        public void LoadProperties(XmlDocument srXmlDocument)
        {
            // Get our section
            XmlElement section = SaveRecallXmlUtility.GetSection(srXmlDocument, "CommonConfigurationData && I Probe Settings");
            if (null != section)
            {
                System.String s_option; 
                s_option = SaveRecallXmlUtility.GetValue(section, "Source Type");
                CommonConfigSourceType = s_option ;
                if (!PWR2App.Application.Measurement.getAlgorithmName().Equals( PWR2App.Application.DataController.CTRConfigInterface))
                {
                    s_option = SaveRecallXmlUtility.GetValue(section, "Voltage Channel");
                    CommonConfigVoltageSource = s_option;
                }
                if (!PWR2App.Application.Measurement.getAlgorithmName().Equals( PWR2App.Application.DataController.VTRConfigInterface))
                {
                    s_option = SaveRecallXmlUtility.GetValue(section, "Current Channel");
                    CommonConfigCurrentSource = s_option;
                }
                s_option = SaveRecallXmlUtility.GetValue(section, "Probe Type");
                System.String s_probe = s_option; 
                CommonConfigIProbeType = s_option;
                // Branches on the type text read from the section; right after the setter call,
                // iProbeType holds the same text.
                if (s_probe.Equals(interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
                {
                    s_option = SaveRecallXmlUtility.GetValue(section, "Am503S Probe Type");
                    setAM503SProbeType(s_option);
                    s_option = SaveRecallXmlUtility.GetValue(section, "AM503S Probe Range");
                    setAM503SProbeRange(s_option);
                    
                    
                }
                else if (s_probe.Equals(interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
                {
                    s_option = SaveRecallXmlUtility.GetValue(section, "I Probe Transfer Impedence");
                    // Double.Parse throws on text that is not a number, and nothing here catches
                    // it. A bad value stops the load, and the settings applied before it stay in
                    // place.
                    CurrentShuntTransferImpedance = System.Double.Parse(s_option);
                }
                else if (s_probe.Equals(interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
                {
                    s_option = SaveRecallXmlUtility.GetValue(section, "Non Beltara Connect Multiplication Factor");
                    NonBeltaraConnectMuxFactor =System.Double.Parse(s_option);
                    s_option = SaveRecallXmlUtility.GetValue(section, "Non Beltara Connect Propagation Delay");
                    NonBeltaraConnectPropagationDelay =System.Double.Parse(s_option);
                }
            }
        }
        /// <summary>saveToStream</summary>
        /// <param name="aStream">BinaryWriter</param>
        virtual public void saveToStream(System.IO.BinaryWriter aStream)
        {
            // Layout: the header line, then "Key=value" lines each ending in
            // Constants_Fields.CRLF, closed by an empty line. For example, the range probe type
            // adds a type line and a range line, and the range line carries the extra CRLF.
            System.Text.StringBuilder p_settingString = new System.Text.StringBuilder();
            p_settingString.Append("[CommonConfigurationData && I Probe Settings]").Append(Constants_Fields.CRLF);
            p_settingString.Append("Source Type=").Append(CommonConfigSourceType).Append(Constants_Fields.CRLF);

            // These two conditions must match the ones recallFromReader uses, since that method
            // reads the values back by position.
            if (!PWR2App.Application.Measurement.getAlgorithmName().Equals("Current Transient Response"))
            {
                p_settingString.Append("Voltage Channel=").Append(CommonConfigVoltageSource).Append(Constants_Fields.CRLF);
            }
            if (!PWR2App.Application.Measurement.getAlgorithmName().Equals("Voltage Transient Response"))
            {
                p_settingString.Append("Current Channel=").Append(CommonConfigCurrentSource).Append(Constants_Fields.CRLF);
            }
            p_settingString.Append("Probe Type=").Append(CommonConfigIProbeType).Append(Constants_Fields.CRLF);
            // This probe type has no extra fields, so only the closing CRLF is added.
            if (CommonConfigIProbeType.Equals(interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE))
            {
                p_settingString.Append(Constants_Fields.CRLF);
            }
            else if (CommonConfigIProbeType.Equals(interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
            {
                p_settingString.Append("Am503S Probe Type=").Append(getAM503SProbeType()).Append(Constants_Fields.CRLF);
                p_settingString.Append("AM503S Probe Range=").Append(AM503SProbeRangeAsString).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
            }
            else if (CommonConfigIProbeType.Equals(interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
            {
                p_settingString.Append("I Probe Transfer Impedence=").Append(CurrentShuntTransferImpedance).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
            }
            else if (CommonConfigIProbeType.Equals(interfaces.constants.Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
            {
                p_settingString.Append("Non Beltara Connect Multiplication Factor=").Append(NonBeltaraConnectMuxFactor).Append(Constants_Fields.CRLF);
                p_settingString.Append("Non Beltara Connect Propagation Delay=").Append(NonBeltaraConnectPropagationDelay).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
            }
            // Write errors are reported on the console and not rethrown, so the caller gets no
            // sign that the section was not written.
            try
            {
                // The save dispatcher's writer puts the text in the file as plain lines.
                aStream.Write(p_settingString.ToString());
            }
            catch (System.IO.IOException e)
            {
                System.Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
            }
            catch (System.Exception e)
            {
                System.Console.Out.WriteLine(GetType().FullName + ".propertyChange:");
                handleException(e);
            }
        }
        /// <summary>  set the AM503SProbeAmpRange</summary>
        virtual public void setAM503SProbeRange(double newAM503SRange)
        {
            // Stores only the number: no event, no remote update, and rangeAsString is not
            // changed.
            rangeAsDouble = newAM503SRange;
        }
        /// <summary>  set the AM503SProbeAmpRange</summary>
        virtual public void setAM503SProbeRange(System.String newRangeAsString)
        {
            // Only a range that is a key of the table is taken; any other string leaves the stored
            // range and its value as they are.
            if (probeRanges.Contains(newRangeAsString))
            {
                // Both forms are updated only on a real change, followed by the event and the
                // remote update with the old and new labels. For example, "2mA" to "5mA" stores
                // 0.005.
                string oldValue = rangeAsString;
                if (!oldValue.Equals(newRangeAsString))
                {
                    rangeAsString = newRangeAsString;
                    // Unboxing cast; initialize fills the table only with boxed Double values.
                    double value = (System.Double) probeRanges[rangeAsString];
                    double doubleValue = value;

                    setAM503SProbeRange(doubleValue);
                    PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(CommonInputsConfigInterface_Fields.AM503S_PROBE_RANGE, oldValue, newRangeAsString);
                    OnPropertyChange(evt);
                    sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_AM503S_PROBE_RANGE, (System.String) evt.OldValue, (System.String) evt.NewValue);
                }
            }
        }
        /// <summary>  Set the AM503S ProbeType</summary>
        virtual public void setAM503SProbeType(System.String newAm503sType)
        {
            // Any non-null string is accepted without checking it against the known types;
            // propertyChange maps the remote short names to those types before calling this.
            string oldValue = AM503SProbeType;
            if (!oldValue.Equals(newAm503sType))
            {
                AM503SProbeType = newAm503sType;
                PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(CommonInputsConfigInterface_Fields.AM503S_PROBE_TYPE, oldValue, newAm503sType);
                OnPropertyChange(evt);
                sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_AM503S_PROBE_TYPE, (System.String) evt.OldValue, (System.String) evt.NewValue);
            }
        }

        virtual public System.Collections.ArrayList submitPropertyNames()
        {
            // Lists the nine remote property names that propertyChange handles, one per branch.
            System.Collections.ArrayList propNames = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
            propNames.Add(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_SOURCE_TYPE);
            propNames.Add(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_CURRENT_SOURCE);
            propNames.Add(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_VOLTAGE_SOURCE);
            propNames.Add(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_IPROBE_TYPE);
            propNames.Add(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_AM503S_PROBE_RANGE);
            propNames.Add(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_AM503S_PROBE_TYPE);
            propNames.Add(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CURRENT_SHUNT_TRANSFER_IMPEDANCE);
            propNames.Add(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_NON_BELTARA_CONNECT_DELAY);
            propNames.Add(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_NON_BELTARA_CONNECT_MUX_FACTOR);

            return propNames;
        }

        public virtual void propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
        {

            try
            {
                // A null event is ignored. Any exception thrown further down, such as a
                // FormatException from Double.Parse, is caught at the end and logged to standard
                // error. That also skips the temp snapshot of the branch that threw.
                if (null == anEvt)
                {
                    return ;
                }
                System.String p_property_name = anEvt.PropertyName; System.String p_new_value_string;
                ApplicationInputsInterface p_application_inputs = PWR2App.Application.ApplicationInpts;
                // Only a count of exactly 4 or exactly 2 sets a flag. With any other count both
                // flags are false, and setVoltageSource and setCurrentSource reject every name.
                bool is4Channel = (p_application_inputs.getNOOFChannel() == 4);
                bool is2Channel = (p_application_inputs.getNOOFChannel() == 2);
                if (p_property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_SOURCE_TYPE))
                {
                    p_new_value_string = (System.String) anEvt.NewValue;
                    if (null != (System.Object) p_new_value_string)
                    {
                        // "Live" is always accepted. "Ref" is accepted only while the algorithm
                        // allows reference sources. Any other text leaves the type unchanged; the
                        // comparison is case-sensitive.
                        if (p_new_value_string.Equals(SOURCE_LIVE))
                        {
                            CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
                        }
                        else if (CommonConfigRefApplicable && p_new_value_string.Equals(SOURCE_REF))
                        {
                            CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_REF;
                        }
                        else
                        {
                            //ignore invalid argument..
                            SupportClass.PropertyChangingEventArgs _dummy = new SupportClass.PropertyChangingEventArgs(RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_SOURCE_TYPE, null, CommonConfigSourceType);
                        }
                    }
                }
                else if (p_property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_VOLTAGE_SOURCE))
                {
                    p_new_value_string = (System.String) anEvt.NewValue;
                    if (null != (System.Object) p_new_value_string)
                    {
                        // select live source with existing source type
                        if (CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF) && (isSourceLive(p_new_value_string) || isSourceMath(p_new_value_string)))
                        {
                            CommonConfigVoltageSource = Constants_Fields.REF1;
                            return ;
                        }
                        // select ref source with existing source type
                        if (CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE) && (isSourceRef(p_new_value_string)))
                        {
                            CommonConfigVoltageSource = Constants_Fields.CH1;
                            return ;
                        }
                    }
                    bool valid_source = false;
                    // A name is stored only if the algorithm needs a voltage source and
                    // setVoltageSource accepts it for the channel count and the ref and math
                    // options. Otherwise nothing changes and nothing is sent back.
                    if ((null != (System.Object) p_new_value_string) && CommonConfigVoltageSourceReq)
                    {
                        valid_source = setVoltageSource(p_new_value_string, is4Channel, is2Channel, CommonConfigRefApplicable, CommonConfigMathSourceReqForVoltage);
                    }
                    if (valid_source)
                    {
                        CommonConfigVoltageSource = p_new_value_string;
                    }
                    else
                    {
                        //ignore the invalid source, because it happens to be selectable entry...
                    }
                }
                else if (p_property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_CURRENT_SOURCE))
                {
                    p_new_value_string = (System.String) anEvt.NewValue;
                    if (null != (System.Object) p_new_value_string)
                    {
                        // select live source with existing source type
                        if (CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF) && (isSourceLive(p_new_value_string) || isSourceMath(p_new_value_string)))
                        {
                            CommonConfigCurrentSource = Constants_Fields.REF2;
                            return ;
                        }
                        // select ref source with existing source type
                        if (CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE) && (isSourceRef(p_new_value_string)))
                        {
                            CommonConfigCurrentSource = Constants_Fields.CH2;
                            return ;
                        }
                    }
                    bool valid_source = false;
                    // setCurrentSource has no math case, so a math name under type Live is always
                    // rejected for the current source.
                    if ((null != (System.Object) p_new_value_string) && CommonConfigCurrentSourceReq)
                    {
                        valid_source = setCurrentSource(p_new_value_string, is4Channel, is2Channel, CommonConfigRefApplicable);
                    }
                    if (valid_source)
                    {
                        CommonConfigCurrentSource = p_new_value_string;
                    }
                    else
                    {
                        //ignore the invalid source, because it happens to be selectable entry...
                    }
                }
                else if (p_property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_IPROBE_TYPE))
                {
                    p_new_value_string = (System.String) anEvt.NewValue;
                    // Maps the remote names back to internal types, the reverse of the mapping in
                    // the CommonConfigIProbeType setter. The type changes only while the algorithm
                    // needs a current source; an unknown name leaves it as it is.
                    bool valid = false; if ((null != (System.Object) p_new_value_string) && (CommonConfigCurrentSourceReq))
                    {
                        valid = true; if (p_new_value_string.Equals(I_PROBE_TYPE_TCP))
                        {
                            CommonConfigIProbeType = Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE;
                        }
                        else if (p_new_value_string.Equals("current"))
                        {
                            CommonConfigIProbeType = Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT;
                        }
                        else if (p_new_value_string.Equals("custom"))
                        {
                            CommonConfigIProbeType = Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT;
                        }
                        else if (p_new_value_string.Equals("AM503s"))
                        {
                            CommonConfigIProbeType = Constants_Fields.COMMON_CONFIG_IPROBE_AM503S;
                        }
                        else 
                        {
                            //ignore the invalid source, because it happens to be selectable entry...
                            valid = false;
                        }
                    }
                    if (!valid)
                    {
                    }
                    // save values in case of reversion in cancel operation.
                    tempIProbeType = iProbeType;
                    // Runs whether or not the name was accepted, so the snapshot always matches
                    // the live type after a remote request.
                    tempRgpibIprobeType = rgpibIprobeType;
                }
                else if (p_property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_AM503S_PROBE_TYPE))
                {
                    p_new_value_string = (System.String) anEvt.NewValue;
                    if (null != (System.Object) p_new_value_string)
                    {
                        // Maps the remote short names to the internal type constants. An unknown
                        // name leaves the type unchanged, but tempAM503SProbeType is still
                        // refreshed below.
                        if (p_new_value_string.Equals("A3x2"))
                        {
                            setAM503SProbeType(Constants_Fields.AM503S_PROBE_TYPE_A63X2);
                        }
                        else if (p_new_value_string.Equals("A303"))
                        {
                            setAM503SProbeType(Constants_Fields.AM503S_PROBE_TYPE_A6303);
                        }
                        else if (p_new_value_string.Equals("A304"))
                        {
                            setAM503SProbeType(Constants_Fields.AM503S_PROBE_TYPE_A6304);
                        }
                        else if (p_new_value_string.Equals("A303XL"))
                        {
                            setAM503SProbeType(Constants_Fields.AM503S_PROBE_TYPE_A6303_XL);
                        }
                        else if (p_new_value_string.Equals("A304XL"))
                        {
                            setAM503SProbeType(Constants_Fields.AM503S_PROBE_TYPE_A6304_XL);
                        }
                        else 
                        {
                            //ignore the invalid source, because it happens to be selectable entry...
                        }

                        tempAM503SProbeType = AM503SProbeType;
                    }
                }
                else if (p_property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_AM503S_PROBE_RANGE))
                {
                    p_new_value_string = (System.String) anEvt.NewValue;
                    // The remote range comes without the unit, so "A" is appended before the
                    // lookup. "10m" becomes "10mA" and stores 0.01; "2" becomes "2A" and stores 2.
                    // Any other label is ignored.
                    if ((null != (System.Object) p_new_value_string) && probeRanges.ContainsKey(p_new_value_string + "A"))
                    {
                        setAM503SProbeRange(p_new_value_string + "A");
                    }
                    else
                    {
                        //ignore the invalid source, because it happens to be selectable entry...
                    }

                    tempRangeAsString = rangeAsString;
                }
                else if (p_property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_CURRENT_SHUNT_TRANSFER_IMPEDANCE))
                {
                    // someone wants to set Current Shunt Impedance, so we must be using a non Beltara Probe.
                    p_new_value_string = (System.String) anEvt.NewValue;
                    if (null != (System.Object) p_new_value_string)
                    {
                        // Parsed with the current culture. Non-numeric text throws, the outer
                        // catch logs it, and tempTransferImpedance is not refreshed.
                        CurrentShuntTransferImpedance = System.Double.Parse(p_new_value_string);
                    }
                    else
                    {
                        //ignore the invalid source, because it happens to be selectable entry...
                    }

                    tempTransferImpedance = transferImpedance;
                }
                else if (p_property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_NON_BELTARA_CONNECT_MUX_FACTOR))
                {
                    // someone wants to set Non Beltara Mux Factor, so we must be using a non Beltara Probe.
                    p_new_value_string = (System.String) anEvt.NewValue;
                    if (null != (System.Object) p_new_value_string)
                    {
                        // Same parsing rule as the impedance branch; on a parse failure
                        // tempMuxFactor keeps its older value.
                        NonBeltaraConnectMuxFactor = System.Double.Parse(p_new_value_string);
                    }
                    else
                    {
                        //ignore the invalid arguments..
                    }

                    tempMuxFactor = muxFactor;
                }
                else if (p_property_name.Equals(RGPIBPropertyNames_Fields.RGPIB_NON_BELTARA_CONNECT_DELAY))
                {
                    // someone wants to set Non Beltara Probe Delay, so we must be using a non Beltara Probe.
                    p_new_value_string = (System.String) anEvt.NewValue;
                    if (null != (System.Object) p_new_value_string)
                    {
                        // Same parsing rule; on a parse failure tempDelay keeps its older value.
                        NonBeltaraConnectPropagationDelay = System.Double.Parse(p_new_value_string);
                    }
                    else
                    {
                        //ignore the invalid source, because it happens to be selectable entry...
                    }

                    tempDelay = delay;
                }
            }
            catch (System.Exception e)
            {
                SupportClass.WriteStackTrace(e, System.Console.Error);
            }
        }
        public void intializeRGPIBCommands()
        {
            // Sends ten starting values to the remote side with null as the old value, without
            // touching any field. This includes the gate edge source, which submitPropertyNames
            // does not list.
            sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_SOURCE_TYPE, null, interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE);
            sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_VOLTAGE_SOURCE, null, interfaces.constants.Constants_Fields.CH1);
            sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_CURRENT_SOURCE, null, interfaces.constants.Constants_Fields.CH2);
            sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_EDGE_SOURCE, null, "Ch3");

            sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_IPROBE_TYPE, null, I_PROBE_TYPE_TCP);
            sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_AM503S_PROBE_RANGE, null, "10e-3");
            sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_AM503S_PROBE_TYPE, null, "A3x2");
            sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_NON_BELTARA_CONNECT_DELAY, null, "0");
            sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_NON_BELTARA_CONNECT_MUX_FACTOR, null, "100e-12");
            sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CURRENT_SHUNT_TRANSFER_IMPEDANCE, null, "0.5");
        }

        /// <summary>
        /// Check if the source is live or not
        /// </summary>
        /// <param name="src"></param>
        /// <returns>true if the source is live else false</returns>
        private bool isSourceLive(System.String src)
        {
            // Case-insensitive match against CH1 to CH4. src must be non-null; every caller checks
            // for null first.
            return src.ToUpper().Equals(Constants_Fields.CH1.ToUpper()) || src.ToUpper().Equals(Constants_Fields.CH2.ToUpper()) || src.ToUpper().Equals(Constants_Fields.CH3.ToUpper()) || src.ToUpper().Equals(Constants_Fields.CH4.ToUpper());
        }
        private bool isSourceLive2Channel(System.String src)
        {
            // Only CH1 and CH2 count here; setVoltageSource and setCurrentSource use this for
            // 2-channel scopes.
            return src.ToUpper().Equals(Constants_Fields.CH1.ToUpper()) || src.ToUpper().Equals(Constants_Fields.CH2.ToUpper());
        }
        private bool isSourceMath(System.String src)
        {
            // Case-insensitive match against MATH1 to MATH4. Only setVoltageSource and the family
            // checks in propertyChange use it.
            return src.ToUpper().Equals(Constants_Fields.MATH1.ToUpper()) || src.ToUpper().Equals(Constants_Fields.MATH2.ToUpper()) || src.ToUpper().Equals(Constants_Fields.MATH3.ToUpper()) || src.ToUpper().Equals(Constants_Fields.MATH4.ToUpper());
        }
        private bool isSourceRef(System.String src)
        {
            // Case-insensitive match against REF1 to REF4.
            return src.ToUpper().Equals(Constants_Fields.REF1.ToUpper()) || src.ToUpper().Equals(Constants_Fields.REF2.ToUpper()) || src.ToUpper().Equals(Constants_Fields.REF3.ToUpper()) || src.ToUpper().Equals(Constants_Fields.REF4.ToUpper());
        }
        private bool isSourceRef2Channel(System.String src)
        {
            // Only REF1 and REF2 count, matching the two references allowed on a 2-channel scope.
            return src.ToUpper().Equals(Constants_Fields.REF1.ToUpper()) || src.ToUpper().Equals(Constants_Fields.REF2.ToUpper());
        }

        /// <summary>   Just making the code a little more readable   </summary>
        private bool setVoltageSource(System.String newValString, bool is4Channel, bool is2Channel, bool isCommonConfigRefApplicable, bool isCommonConfigMathSourceReqForVoltage)
        {
            // Only decides whether the name is valid; it changes no state. A 4-channel scope
            // allows live names, plus refs when refs apply, plus math when math is required. A
            // 2-channel scope allows CH1 and CH2, plus REF1 and REF2 with refs, and never math.
            // For example, 2 channels with refs allowed rejects "REF3", and 4 channels with math
            // off rejects "MATH1".
            bool validSource = false;
            // In 2 channel scope, the live source ch3 and ch4 are not available.
            // In 4 channel scope, the live source ch1 - 4 are all available
            if (is4Channel != is2Channel)
            {
                if ((isCommonConfigRefApplicable && isCommonConfigMathSourceReqForVoltage && is4Channel && (isSourceLive(newValString) || isSourceRef(newValString) || isSourceMath(newValString))) || (!isCommonConfigRefApplicable && isCommonConfigMathSourceReqForVoltage && is4Channel && (isSourceLive(newValString) || isSourceMath(newValString))) || (isCommonConfigRefApplicable && !isCommonConfigMathSourceReqForVoltage && is4Channel && (isSourceLive(newValString) || isSourceRef(newValString))) || (!isCommonConfigRefApplicable && !isCommonConfigMathSourceReqForVoltage && is4Channel && (isSourceLive(newValString))) || (isCommonConfigRefApplicable && is2Channel && (isSourceLive2Channel(newValString) || isSourceRef2Channel(newValString))) || (!isCommonConfigRefApplicable && is2Channel && (isSourceLive2Channel(newValString))))
                {
                    validSource = true;
                }
            }
            return validSource;
        }

        /// <summary>   Just making the code a little more readable   </summary>
        private bool setCurrentSource(System.String newValString, bool is4Channel, bool is2Channel, bool isCommonConfigRefApplicable)
        {
            // Same rules as setVoltageSource without any math case. For example, 4 channels with
            // refs allowed accepts "ref4" (case-insensitively), and 2 channels rejects "CH3".
            bool validSource = false;
            // In 2 channel scope, the live source ch3 and ch4 are not available.
            // In 4 channel scope, the live source ch1 - 4 are all available
            if (is4Channel != is2Channel)
            {
                if ((isCommonConfigRefApplicable && is4Channel && (isSourceLive(newValString) || isSourceRef(newValString))) || (!isCommonConfigRefApplicable && is4Channel && (isSourceLive(newValString))) || (isCommonConfigRefApplicable && is2Channel && (isSourceLive2Channel(newValString) || isSourceRef2Channel(newValString))) || (!isCommonConfigRefApplicable && is2Channel && (isSourceLive2Channel(newValString))))
                {
                    validSource = true;
                }
            }
            return validSource;
        }

        /// <summary>Setting the current gate source </summary>
        public System.String GateSource
        {
            set
            {
                string existingSource = m_objGateSource;
                // Uses string !=, so assigning the current gate source again does nothing.
                if (existingSource != value)
                {
                    // A name that IsRightInputSource rejects is not stored and raises no event.
                    // The remote update is still sent, with the rejected name as the old value and
                    // the kept source as the new one.
                    if (!(PWR2App.Application.IsRightInputSource(value)))
                    {
                        // invalid source

                        sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_EDGE_SOURCE, value, existingSource);
                    }
                    else
                    {
                        m_objGateSource = value;
                        PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(CommonInputsConfigInterface_Fields.GATE_SOURCE_PROP_CHANGE, existingSource, value);
                        OnPropertyChange(evt);
                        sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_EDGE_SOURCE, existingSource, value);
                    }
                }
            }

            get
            {
                return m_objGateSource;
            }
        }

        /// <summary>Constructs the string for the descriptive string required for various measurments </summary>
        public System.String ConstructDescriptiveSourceNames()
        {
            System.Text.StringBuilder p_desc_string = null; ;
            System.String p_meas_string = PWR2App.Application.PWRMeasurementController.MeasurementName;
            // The label depends on the measurement name. di/dt shows "I: " plus the current
            // source. The ripple, dv/dt and turn-on group shows "V: " plus the voltage source. The
            // timing and spectral group shows the bare voltage source. Deskew shows from and to
            // sources. Everything else shows both.
            if (p_meas_string.Equals(Constants.DI_DT))
            {
                // for  di_dt current is required
                p_desc_string = new System.Text.StringBuilder("I: ");
                p_desc_string.Append(CommonConfigCurrentSource);
                return p_desc_string.ToString();
            }
            else if (p_meas_string.Equals(Constants.DV_DT) || p_meas_string.Equals(Constants.LINE_RIPPLE) || p_meas_string.Equals(Constants.SWITCHING_RIPPLE) || p_meas_string.Equals(Constants.TURN_ON_TIME))
            {
                // for	dv_dt , line ripple , switching ripple , turn on time
                p_desc_string = new System.Text.StringBuilder("V: ");
                p_desc_string.Append(CommonConfigVoltageSource);
                return p_desc_string.ToString();
            }
            else if (p_meas_string.Equals(Constants.DUTY_CYCLE) || p_meas_string.Equals(Constants.PERIOD) || p_meas_string.Equals(Constants.PULSE_WIDTH) || p_meas_string.Equals(Constants.FREQUENCY) || p_meas_string.Equals(Constants.SPECTRAL_ANALYSIS)) 
            {
                p_desc_string = new System.Text.StringBuilder(CommonConfigVoltageSource);
                return p_desc_string.ToString();
            }
            else if (p_meas_string.Equals(Constants.DESKEW))
            {
                DeskewConfigInputs _deskewInputs = PWR2App.Application.DataController.DeskewConfigInterface;
                bool _staticLocal = (_deskewInputs.DeskewType.Equals(interfaces.constants.Constants_Fields.STATIC));
                String from = "";
                String to = "";
                // Static deskew takes its from and to sources from the static deskew model; any
                // other deskew type uses the deskew inputs.
                if (_deskewInputs.DeskewType.Equals(interfaces.constants.Constants_Fields.STATIC))
                {
                    from = PWR2App.Application.StaticDeskewModel.SelectedFromSource;
                    to = PWR2App.Application.StaticDeskewModel.SelectedToSource;
                }
                else
                {
                    from = _deskewInputs.FromSource;
                    to = _deskewInputs.ToSource;
                }

                p_desc_string = new StringBuilder("From: ");
                p_desc_string.Append(from);
                p_desc_string.Append("   To: ");
                p_desc_string.Append(to);
                return p_desc_string.ToString();
            }
            else
            {
                // for	switching loss , switching loss advanced ,hi power finder
                p_desc_string = new System.Text.StringBuilder("V: ");
                p_desc_string.Append(CommonConfigVoltageSource);
                p_desc_string.Append("   I: ");
                p_desc_string.Append(CommonConfigCurrentSource);
                if (p_meas_string.Equals(Constants.SWITCHING_LOSS))
                {
                    // The gate part is added only when the algorithm's SwitchingLossGateVoltage
                    // flag is set; the hi power finder branch below applies the same test to its
                    // own algorithm.
                    SwitchingLossAdvancedAlgorithm p_switchingLossAdvanced = (SwitchingLossAdvancedAlgorithm) PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS);
                    bool p_isGateVoltageSelected = p_switchingLossAdvanced.SwitchingLossGateVoltage;
                    if (p_isGateVoltageSelected)
                    {
                        // switching loss advanced
                        p_desc_string.Append("   Vg: ");
                        p_desc_string.Append(GateSource);
                    }
                }
                else if (p_meas_string.Equals(Constants.HI_POWER_FINDER))
                {
                    // Hi Power Finder
                    PeakFinderAlgorithm p_peakPowerAlgo = (PeakFinderAlgorithm) PWR2App.Application.Measurement.getAlgorithm(Constants.HI_POWER_FINDER);
                    bool p_isGateVoltageSelected = p_peakPowerAlgo.SwitchingLossGateVoltage;
                    if (p_isGateVoltageSelected)
                    {
                        p_desc_string.Append("   Vg: ");
                        p_desc_string.Append(GateSource);
                    }
                }
                return p_desc_string.ToString();
            }
        }

        /// <summary>Mapping longer to short version for messaging with the scope</summary>
        public System.String MapChanToShortNames(System.String p_chan)
        {
            System.String _L2S = p_chan;
            // Names not in the table come back unchanged, so unknown names pass through as they
            // are. This depends on initialize having built the table.
            if (m_chanHashtable.Contains(p_chan))
            {
                _L2S = (System.String) m_chanHashtable[p_chan];
            }
            return _L2S;
        }

        /// <summary>Mapping shorter to long version for display in PWR settings</summary>
        public System.String MapChToLongNames(System.String p_ch)
        {
            System.String _S2L = p_ch;
            // The reverse lookup follows the same rule: names not in the table come back
            // unchanged.
            if (m_chHashtable.Contains(p_ch))
            {
                _S2L = (System.String) m_chHashtable[p_ch];
            }
            return _S2L;
        }

        /// <summary>Check if there is a command on the error queue.</summary>
        public virtual bool Error
        {
            get
            {
                // The standard event status register query returns "0" when nothing is pending,
                // and only then is the event list skipped. With "0", the queue keeps whatever an
                // earlier call left, and the return value reflects that. Any other reply fetches
                // ALLEV? and rebuilds the queue.
                GpibDevice _localGpibDevice = ScopeProxyRegistry.Registry.getGpibDevice();
                System.String _localEsrString = _localGpibDevice.getReplyForQuery("*ESR?");
                if (!(_localEsrString.Equals("0")))
                {
                    processAllevString(AllEventString);
                }
                return (!errorEventQueue.empty());
            }
            
        }

        protected internal virtual System.String AllEventString
        {
            get
            {
                System.String _localAllEventString;
                GpibDevice _localGpibDevice = ScopeProxyRegistry.Registry.getGpibDevice();
                // Sends a fresh ALLEV? query to the device from ScopeProxyRegistry on every read
                // and returns the raw reply.
                _localAllEventString = _localGpibDevice.getReplyForQuery("ALLEV?");
                return _localAllEventString;
            }
            
        }

        protected internal virtual void processAllevString(System.String allEvents)
        {
            // ignore 472 invalid response, 400s , for these to save time during io
            errorEventQueue.Clear();
            // The queue was cleared above, so each call rebuilds it from scratch. A null list is
            // turned into "" so the tokenizer can still be built.
            if (null == (System.Object) allEvents)
            {
                allEvents = "";
            }

            SupportClass.Tokenizer _localEventsTokenizer = new SupportClass.Tokenizer(allEvents, ",");
            while (_localEventsTokenizer.HasMoreTokens())
            {
                try
                {
                    System.String _localTempEventString;
                    int _localTempEvent, _localEvent;
                    // Each entry is a numeric code followed by quoted text. The code is read up to
                    // a comma, and the next two reads use the quote as delimiter to step over the
                    // message text, which is not kept. An empty or lone-quote code token stops the
                    // whole scan.
                    System.String _localEventType = _localEventsTokenizer.NextToken(",");
                    if (null == (System.Object) _localEventType || _localEventType.Equals("") || _localEventType.Equals("\""))
                    {
                        return ;
                    }
                    // A code that Int32.Parse rejects throws. The catch below logs it with the
                    // full list, and the loop moves on to the next token.
                    _localTempEvent = System.Int32.Parse(_localEventType);
                    _localEvent = _localTempEvent;
                    _localEventsTokenizer.NextToken("\"");
                    _localTempEventString = _localEventsTokenizer.NextToken("\"");
                    // Code 472 and every code from 400 to 499 are dropped; all other codes are
                    // queued as boxed ints. For example, 200 and 540 are queued, while 410 and 472
                    // are not.
                    if (472 != _localEvent)
                    {
                        if (_localEvent < 400 || _localEvent >= 500)
                        {
                            // ignore 400 events
                            
                            errorEventQueue.write((System.Object) (System.Int32) _localTempEvent);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    System.Console.Error.WriteLine(ex.Message + "\ninvalid event received in string: " + allEvents);
                }
            }
        }
        /// <summary>get the last error on the queue.</summary>
        public virtual int readError()
        {
            // Unboxes the next queued code. Call it after Error has returned true, so that a code
            // is waiting.
            return (System.Int32) errorEventQueue.read();
        }

        /// <summary>
        /// Send the RGPIB update command 
        /// </summary>
        /// <param name="VariableName"></param>
        /// <param name="OldValue"></param>
        /// <param name="NewValue"></param>
        protected void sendRGPIBCommand(System.String VariableName, System.String OldValue, System.String NewValue)
        {
            // The change goes to the scope only while remote updates are enabled for the whole
            // application; otherwise it stays local.
            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
            }
        }
        
        protected void sendRGPIBCommand(System.String VariableName, double OldValue, double NewValue)
        {
            if (PWR2App.EnableRGPIB)
            {
                // Both numbers are turned into text with double.ToString, which uses the current
                // culture's format.
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
            }
        }
        
        protected void sendRGPIBCommand(System.String VariableName, bool OldValue, bool NewValue)
        {
            // Sends lowercase "true" and "false", unlike bool.ToString, which gives "True" and
            // "False".
            System.String OldS = OldValue ? "true" : "false";
            System.String NewS = NewValue ? "true" : "false";
            
            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, OldS, NewS);
            }
        }

        /// <summary>
        /// Determine the measurement and the source configuration
        /// and set the appropriate source basing on the REF/MATH availability
        /// </summary>
        public void ValidateSourceTypes()
        {
            // Precondition: the voltage and current source names must be non-empty, since their
            // first characters are read below.
            Zalrotor.Scope.Applications.PWR.meas.PWRAlgorithm alg = PWR2App.Application.Measurement.PWRAlgorithm;
            bool isRef = alg.CommonConfigRefApplicable;
            bool isMath = (alg.CommonConfigMathSourceReqForVoltage);
            char firstAlpha = CommonConfigVoltageSource[0];
            char firstAlpha1 = CommonConfigCurrentSource[0];
            System.String p_meas_string = PWR2App.Application.PWRMeasurementController.MeasurementName;

            // validation for REF availability
            if (!isRef & (CommonConfigVoltageSource.StartsWith(SOURCE_REF) | CommonConfigCurrentSource.StartsWith(SOURCE_REF) | GateSource.StartsWith(SOURCE_REF)))
            {
                SetSourceAndType('C');
            }

            // validation for MATH availability
            if (!isMath & (CommonConfigVoltageSource.StartsWith("Math") | CommonConfigCurrentSource.StartsWith("Math") | GateSource.StartsWith("Math")))
            {
                SetSourceAndType('C');
            }

            // validation for voltage and current sources based on their availability
            if (p_meas_string.Equals(Constants.DI_DT))
            {
                //current source
                //nothing should be done as only current source is available
            }
            else if (p_meas_string.Equals(Constants.DV_DT) || p_meas_string.Equals(Constants.LINE_RIPPLE) || p_meas_string.Equals(Constants.SWITCHING_RIPPLE) || p_meas_string.Equals(Constants.TURN_ON_TIME))
            {
                //voltage source
                //nothing should be done as only voltage source is available		 	
            }
            else if (p_meas_string.Equals(Constants.DUTY_CYCLE) || p_meas_string.Equals(Constants.PERIOD) || p_meas_string.Equals(Constants.PULSE_WIDTH) || p_meas_string.Equals(Constants.FREQUENCY) || p_meas_string.Equals(Constants.SPECTRAL_ANALYSIS)) 
            {
                //voltage source
                //nothing should be done as only voltage source is available		 	
            }		
            else
            {
                // For measurements that use both V and I, differing first letters reset all three
                // sources to the voltage's family. For example, voltage starting with 'C' and
                // current with 'R' gives CH1, CH2, CH3.
                bool hasCommonSource = true;
                //check whether the source are different for V and I
                if (!(firstAlpha == firstAlpha1))
                {
                    SetSourceAndType(firstAlpha);
                    hasCommonSource = false;
                }
                
                bool gateVoltageSelected = false;
                // source sources are same , the right input need to be checked from edge source
                if (hasCommonSource)
                {
                    if (p_meas_string.Equals(Constants.SWITCHING_LOSS))
                    {
                        SwitchingLossAdvancedAlgorithm p_switchingLossAdvanced = (SwitchingLossAdvancedAlgorithm) PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS);
                        bool p_isGateVoltageSelected = p_switchingLossAdvanced.SwitchingLossGateVoltage;
                        if (p_isGateVoltageSelected)
                        {
                            // switching loss advanced
                            gateVoltageSelected = true;
                        }
                    }
                    else if (p_meas_string.Equals(Constants.HI_POWER_FINDER))
                    {
                        // Hi Power Finder
                        PeakFinderAlgorithm p_peakPowerAlgo = (PeakFinderAlgorithm) PWR2App.Application.Measurement.getAlgorithm(Constants.HI_POWER_FINDER);
                        bool p_isGateVoltageSelected = p_peakPowerAlgo.SwitchingLossGateVoltage;
                        if (p_isGateVoltageSelected)
                        {
                            gateVoltageSelected = true;
                        }
                    }
                    if (gateVoltageSelected)
                    {
                        // edge source must be set like this 
                        //                     vsrc - CH1 - 2 - >	Edge source is C
                        //					   isrc - CH3 - 2 - > Edge source is R
                        if (!(GateSource.StartsWith(firstAlpha + "")))
                        {
                            SetSourceAndType(firstAlpha);
                        }
                    }
                }
            }
        }
		
        /// <summary>
        /// Voltage and current are set before the gate and the type. Each setter raises its own
        /// event and remote update, and the gate setter can still refuse its value through
        /// IsRightInputSource. Letters other than 'R', 'C' and 'M' change nothing, and math sources
        /// use the live type.
        /// </summary>
        private void SetSourceAndType(char p_firstAlpha)
        {
            if (p_firstAlpha == 'R')
            {
                //	ref sources are selected
                CommonConfigVoltageSource = Constants.REF1;
                CommonConfigCurrentSource = Constants.REF2;
                GateSource = Constants.REF3;
                CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_REF;
            }
            else if (p_firstAlpha == 'C')
            {
                //	channel sources are selected
                CommonConfigVoltageSource = Constants_Fields.CH1;
                CommonConfigCurrentSource = Constants_Fields.CH2;
                GateSource = Constants_Fields.CH3;
                CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
            }
            else if (p_firstAlpha == 'M')
            {
                //	math sources are selected
                CommonConfigVoltageSource = Constants_Fields.MATH1;
                CommonConfigCurrentSource = Constants_Fields.MATH2;
                GateSource = Constants_Fields.MATH3;
                CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
            }
        }

    }
}
