/*
 * Keeps the peak-power and switching-loss settings of a power measurement and mirrors them to a
 * remote control channel. Remote writes arrive in propertyChange, which checks each value against
 * the channel count, the common source type and other stored modes. It then either stores the
 * value through a property setter or fires a fallback string back. Each switching-loss setter,
 * except the power factor type, stores a changed value, raises a local property change and passes
 * old and new values to a sendRGPIBCommand overload, which forwards them only while remote GPIB is
 * enabled. Measurement steps are forwarded through apowerDiss, which setupInit must resolve before
 * execute, preExecute, triggerSetup or resultsReady runs. Several getters read the common inputs
 * or the power dissipation algorithm rather than the fields their setters write.
 */
using System;
using System.Collections;
using beltara.tds.proxies;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.wfm;
using Zalrotor.Scope.Applications.Util;
using beltara.api.tds.waveform;
using beltara.dso.meas;
using beltara.util;

namespace Zalrotor.Scope.Applications.PWR.meas
{
    /// <summary>
    /// Holds the peak power and switching-loss settings, checks remote setting changes against the
    /// channel count and the current modes, reports accepted changes back to the instrument, and
    /// hands measurement steps to the power dissipation algorithm.
    /// </summary>
    public class PeakPowerFinder : PWRAlgorithm, PowerEnergyConfigInterface, PowerEnergyResultsInterface, Programmable
    {
        
        
        #region variables
            /// <summary>
            /// InitBlock fills this with the local property-change identifiers of the
            /// switching-loss settings. Every name a SwitchingLoss* setter passes to
            /// PWRPropertyChangedEventArgs appears here. These are not the remote command names
            /// handled by propertyChange.
            /// </summary>
            private ArrayList varList = new ArrayList();

            /// <summary>
            /// InitBlock sets this from the running application. propertyChange, setupInit,
            /// finalize and doPeakPowerLossScopeSetUp all go through it, so InitBlock has to run
            /// before any of them, which the constructor ensures.
            /// </summary>
            internal PWR2App app = null;
            /// <summary>
            /// The common inputs config is captured once in InitBlock, and setAlgoSources reads
            /// both sources from it. The CurrentSource and VoltageSource getters do not use this
            /// reference. They fetch the common inputs through the application on every read.
            /// </summary>
            internal CommonInputsConfigInterface aInput = null;
            /// <summary>
            /// The four instrument proxies are fetched once in InitBlock from their static getters.
            /// Being protected internal, they are shared with subclasses and the rest of the
            /// assembly.
            /// </summary>
            protected internal AcquisitionSystemProxy acqProxy = null;
            /// <summary>
            /// doPeakPowerLossScopeSetUp uses this proxy to switch the math waveform off, redefine
            /// it and switch it back on.
            /// </summary>
            protected internal VerticalSystemProxy verProxy = null;
            protected internal MeasurementSystemProxy measProxy = null;
            protected internal CursorSystemProxy anCursorProxy = null;
            /// <summary>
            /// This field is taken from the static RemoteDispatcher property when the object is
            /// created, before the constructor body runs. All three sendRGPIBCommand overloads
            /// route outgoing values through it.
            /// </summary>
            AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;

        private int updateIndex = 0;
        /// <summary>
        /// Stays null until setupInit or a read of PowerEnergyMathWaveformDestination looks up the
        /// power dissipation algorithm. execute, preExecute, triggerSetup and resultsReady
        /// dereference it directly, so setupInit is a precondition for each of them.
        /// </summary>
        internal PowerDissipationAlgorithm apowerDiss = null;
        /// <summary>
        /// The VoltageSource and CurrentSource setters write these two fields, but the matching
        /// getters read the common inputs config. These fields therefore hold only the value last
        /// set locally.
        /// </summary>
        public string voltageSource = "CH1";
        public string currentSource = "CH2";
        /// <summary>
        /// This value is read and written only through getHysterisisBandLevel and
        /// setHysterisisBandLevel, with no event or remote report.
        /// </summary>
        private double hysterisisBandLevel = DefaultValues_Fields.DEFAULT_POWER_ENERGY_HYSTERISIS;
        /// <summary>
        /// RefLevel, HighRefLevel and the low-level accessors store these three values as given.
        /// Unlike the switching-loss settings below, they raise no property change and send nothing
        /// remotely.
        /// </summary>
        private double refLevel = DefaultValues_Fields.DEFAULT_POWER_ENERGY_REF_LEVEL;
        private double highRefLevel = DefaultValues_Fields.DEFAULT_POWER_ENERGY_POWER_LOSS_HIGH_LEVEL;
        private double lowRefLevel = DefaultValues_Fields.DEFAULT_POWER_ENERGY_POWER_LOSS_LOW_LEVEL;
        private bool pushPullState = DefaultValues_Fields.DEFAULT_PUSH_PULL_STATE;
        /// <summary>
        /// SourceType stores this local source type. propertyChange and FreeRun do not read it.
        /// Both take the source type from the common inputs config instead.
        /// </summary>
        public string sourceType = Constants_Fields.SOURCE_TYPE_LIVE;
        private string refLevelType = DefaultValues_Fields.DEFAULT_POWER_ENERGY_POWER_LOSS_LEVEL_TYPE;
        /// <summary>
        /// Each read of PowerEnergyMathWaveformDestination overwrites this with the power
        /// dissipation algorithm's destination, so a setter value survives only until the next
        /// read.
        /// </summary>
        private string mathSource = DefaultValues_Fields.DEFAULT_POWER_ENERGY_MATH_DESTINATION;
        /// <summary>
        /// Each read of PowerEnergyMeasurementType recomputes this from the name of the active
        /// measurement algorithm.
        /// </summary>
        private string measType = DefaultValues_Fields.DEFAULT_POWER_ENERGY_TYPE;

        // Switching Loss Variables
        protected internal bool signalConditionEnabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SIGNAL_CONDITION_ENABLED;
        /// <summary>
        /// Each switching-loss field starts at its DefaultValues_Fields default and changes through
        /// its SwitchingLoss* property. The remote rules in propertyChange read several of these
        /// fields directly, without going through the properties.
        /// </summary>
        protected internal bool cursorGatingEnabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_CURSOR_GATING_ENABLED;
        protected internal bool powerFactorCorrectionEnabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PFC_ENABLED;
        protected internal string powerFactorType = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_POWER_FACTOR_TYPE;
        /// <summary>
        /// Gate-voltage mode gates three kinds of remote request. The edge source is accepted only
        /// while it is on, turning the current filter on is accepted only while it is off, and
        /// switch-on is accepted only while it is on.
        /// </summary>
        protected internal bool gateVoltageEnabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_GATE_VOLTAGE_ENABLED;
        /// <summary>
        /// Only the SwitchingLossEdgeSource setter writes this field. The property's getter derives
        /// its result from gate-voltage mode and the common inputs instead.
        /// </summary>
        protected internal string edgeSource = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_SOURCE;
        protected internal string mathDestn = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_MATH_DESTINATION;
        /// <summary>
        /// Selects which remote level commands are kept. In percentage mode only the percentage ref
        /// and hysteresis commands are stored, and in absolute mode only the absolute ones.
        /// </summary>
        protected internal string edgeLevelType = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_LEVEL_TYPE;
        protected internal double absoluteRefLevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_REF_LEVEL;
        protected internal double absoluteHystLevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_HYST_LEVEL;
        protected internal double percentageRefLevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL;
        protected internal double percentageHystLevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_HYST_LEVEL;
        protected internal bool isFilterEnabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_FILTER_ENABLED;

        /// <summary>
        /// Does the same for the voltage and current level commands that edgeLevelType does for the
        /// edge levels. Only the pair matching this type is stored on remote writes.
        /// </summary>
        protected internal string VnILevelType = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VNI_LEVEL_TYPE;
        protected internal double absoluteVLevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_V_LEVEL;
        protected internal double absoluteILevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_I_LEVEL;
        protected internal double percentageVLevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_V_LEVEL;
        protected internal double percentageILevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_I_LEVEL;

        /// <summary>
        /// A remote RDS(on) value is stored only while rdsOnValueEnabled is true. Local callers can
        /// set it through SwitchingLossRdsON at any time.
        /// </summary>
        protected internal double rdsOnValue = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_VALUE;
        /// <summary>
        /// Besides RDS(on), this flag also gates remote device-type changes. While it is false, any
        /// device-type request is answered with "MOSFET".
        /// </summary>
        protected internal bool rdsOnValueEnabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_USER_ENABLED;
        /// <summary>
        /// propertyChange stores a remote VCE value only while the device type equals the BJT
        /// constant. Otherwise the value is dropped with no reply.
        /// </summary>
        protected internal double vceValue = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VCE_VALUE;
        protected internal string deviceType = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_DEVICE_TYPE;
        protected internal string NPchannel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_NPCHANNEL;
        /// <summary>
        /// A remote VG level is stored only while switchOnEnabled is true and the channel count is
        /// not 2.
        /// </summary>
        protected internal double vgLevel = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VG_LEVEL;
        /// <summary>
        /// Remotely, this flag can become true only in gate-voltage mode on an instrument whose
        /// channel count is not 2. It can become false at any time.
        /// </summary>
        protected internal bool switchOnEnabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SWITCHON_ENABLED;

        #endregion       

        #region constructor

        /// <summary>
        /// Binds to the running application and the instrument proxies, then builds the list of
        /// local property names. This runs before remote registration, because registering sends
        /// values through the dispatcher.
        /// </summary>
        private void InitBlock()
        {
            // PWR2App.Application and its DataController must already exist when this object is
            // built, because aInput is read through them on the next line.
            app = PWR2App.Application;
            aInput = app.DataController.CommonInputsConfigInterface;
            // Each proxy comes from its own static getter rather than from the application object.
            acqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
            verProxy = VerticalSystemProxy.GetVerticalSystemProxy();
            measProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
            anCursorProxy = CursorSystemProxy.GetCursorSystemProxy();
            // The names added from here on are local property-change identifiers. propertyChange
            // and submitPropertyNames use the separate remote command names.
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_CURSOR_GATING_ENABLED);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_ABSOLUTE_HYST_LEVEL);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_ABSOLUTE_I_LEVEL);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_ABSOLUTE_REF_LEVEL);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_ABSOLUTE_V_LEVEL);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_DEVICE_TYPE);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_EDGE_LEVEL_TYPE);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_EDGE_SOURCE);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_NPCHANNEL);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_PERCENTAGE_HYST_LEVEL);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_PERCENTAGE_I_LEVEL);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_PERCENTAGE_REF_LEVEL);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_PERCENTAGE_V_LEVEL);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_POWER_FACTOR_TYPE);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_RDSON_VALUE);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_VCE_VALUE);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_VG_LEVEL);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_VNI_LEVEL_TYPE);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_CURSOR_GATING_ENABLED);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_FILTER_ENABLED);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_GATE_VOLTAGE);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_PFC_ENABLED);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_RDSON_VALUE_ENABLED);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_SIGNAL_CONDITION_ENABLED);
            varList.Add(PropertyNameConstants.SWITCHING_LOSS_SWITCH_ON_ENABLED);
        }

        /// <summary>
        /// The base constructor runs with aParent first. InitBlock then binds app, aInput and the
        /// proxies, so the setters and the dispatcher have everything they need before remote
        /// registration publishes any value.
        /// </summary>
        public PeakPowerFinder(AbstractMeasurement aParent)
            : base(aParent)
        {
            InitBlock();
            // The object registers for remote control only when the "beltaraProgrammable" property is
            // present. Only then are the initial remote values published.
            if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
            {
                // Registration with the remote variable dispatcher is followed by
                // intializeRGPIBCommands. The published values reach the instrument only if remote
                // GPIB is enabled at that moment.
                beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
                // register RGPIB commands
                intializeRGPIBCommands();
            }

        }

        #endregion

        #region public

        /// <summary>
        /// This method is virtual, so a subclass can add sequencing setup. Here it deliberately
        /// does nothing.
        /// </summary>
        public virtual void configureForSequencing()
        {
            //  Empty implementation
        }

        //*********CR0540 changes start*************/
        public virtual void doPeakPowerLossScopeSetUp()
        {
            // The math expression is the product of the voltage and current source names, e.g.
            // "CH1*CH2", giving instantaneous power on the math waveform.
            string exp = VoltageSource + "*" + CurrentSource;
            // The math waveform is switched off before its definition changes and switched back on
            // only after the new expression is set, so the instrument never shows a half-defined
            // trace.
            verProxy.setSelectedStateForWaveform(PowerEnergyMathWaveformDestination, "OFF");
            // The definition is cleared to an empty string before the product is written, so the
            // new expression always replaces the old one outright.
            verProxy.setDefinitionForMath(PowerEnergyMathWaveformDestination, "");
            // Each use of PowerEnergyMathWaveformDestination repeats the algorithm lookup and
            // refreshes apowerDiss and mathSource. The four calls name the same destination as
            // long as the power dissipation algorithm's destination does not change in between.
            verProxy.setDefinitionForMath(PowerEnergyMathWaveformDestination, exp);
            verProxy.setSelectedStateForWaveform(PowerEnergyMathWaveformDestination, "ON");
            // Acquisition is set up only after the math waveform is defined and on, so the first
            // acquisition already carries the power trace.
            app.CommonControl.commonAcquisition();
            string _sourceType = app.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
        }

        /// <summary>
        /// Execution is handed to the algorithm selected inside the power dissipation algorithm,
        /// which setupInit must have resolved first.
        /// </summary>
        public override void execute()
        {
           apowerDiss.SelectedAlgorithm.execute();
        }

        /// <summary>
        /// C# reserves the name Finalize only through destructor syntax. This lowercase finalize
        /// override is an ordinary method that the measurement flow calls, not the garbage
        /// collector's finalizer.
        /// </summary>
        public override void finalize()
        {
            // Turns off cursor gating, cursor mode and zoom, then resets the math channel. All of
            // this is skipped when no common configuration is available.
            CommonConfiguration config = app.CommonConfigController;
            if (null != config)
            {
                config.scopeGatingOff(); // cursor gating
                config.cursorModeOff();
                config.zoomModeOff();
                config.resetMathChannel();
            }
        }

        /// <summary>
        /// Protected internal, so only subclasses and the same assembly can read the band level,
        /// while setHysterisisBandLevel is public.
        /// </summary>
        protected internal virtual double getHysterisisBandLevel()
        {
            return hysterisisBandLevel;
        }

        /// <summary>
        /// Returns the level last given to setlowRefLevel, or the default if none was given.
        /// Nothing in this class derives it from the other reference levels.
        /// </summary>
        public virtual double getlowRefLevel()
        {
            return lowRefLevel;
        }

        /// <summary>
        /// currentItem is passed through unchanged. Like execute, this needs apowerDiss to have
        /// been set by setupInit.
        /// </summary>
        public override void preExecute(object currentItem)
        {
          apowerDiss.SelectedAlgorithm.preExecute(currentItem);
        }
     
        /// <summary>
        /// Applies setting changes that arrive by remote command. A value that is rejected is not
        /// stored. The handler instead fires a property change carrying a fallback string, so the
        /// remote side goes back to a known state. Any exception, including a failed Double.Parse
        /// on a numeric setting, is caught at the bottom and written to the console, and the
        /// setting keeps its old value.
        /// </summary>
        public override void propertyChange(object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
        {
            // The application inputs are fetched on each event, so the channel count reflects the
            // instrument at the time of the request rather than at construction.
            ApplicationInputsInterface appInputs = app.ApplicationInpts;
            // The channel count decides which sources and options are allowed. Two-channel
            // instruments cannot use variable duty, gate voltage, the current filter or switch-on.
            int chCount = appInputs.getNOOFChannel();
            // The source type is read before the try block, so it is current for the edge-source
            // check below.
            string _sourceType = app.DataController.CommonInputsConfigInterface.CommonConfigSourceType;

            try
            {
                // A null event is ignored. The values above were already read, so this check does
                // not guard those reads.
                if (null == anEvt)
                {
                    return;
                }
                // Each branch below compares this name with one of the remote names returned by
                // submitPropertyNames. A name with no branch, such as any readout, falls through
                // and changes nothing.
                string propName = anEvt.PropertyName;
                string Name;
                // switching loss properties
                if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_CURSOR_GATING))
                {
                    // The cast expects NewValue to be a string or null. Any other type throws
                    // InvalidCastException, which the catch at the bottom writes out without
                    // changing the setting.
                    Name = (string)anEvt.NewValue;
                    // A null value leaves the setting unchanged and sends no fallback. Every
                    // branch below follows the same rule.
                    if (null != Name)
                    {
                        if (Name.Equals("true"))
                        {
                            // Going through the property setter means an actual change raises the
                            // local event and is echoed remotely. A value equal to the stored one
                            // produces no traffic at all.
                            SwitchingLossCursorGatingEnabled = true;
                        }
                        else if (Name.Equals("false"))
                        {
                            SwitchingLossCursorGatingEnabled = false;
                        }
                        else
                        {
                            // The comparison is exact and case-sensitive, so a value such as
                            // "TRUE" counts as unknown. It is answered with "false", and the
                            // stored flag keeps its value.
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_CURSOR_GATING, null, "false");
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DUTY))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        // Variable duty needs more than two channels. On a two-channel instrument
                        // any value, even a valid one, is answered with "false".
                        if (chCount == 2)
                        {
                     			firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DUTY, null, "false");
                        }
                        else
                        {
                            if (Name.Equals("Fixed"))
                            {
                                // "Fixed" maps to power factor correction off and "Variable" to
                                // on. These are the same strings the SwitchingLossPFCEnabled
                                // setter sends when the flag changes.
                                SwitchingLossPFCEnabled = false;
                            }
                            else if (Name.Equals("Variable"))
                            {
                                SwitchingLossPFCEnabled = true;
                            }
                            else
                            {
                                // Any other spelling, for example lowercase "variable", is
                                // rejected on instruments with more than two channels as well.
                                firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DUTY, null, "false");
                            }
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_USER))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        if (Name.Equals("true"))
                        {
                            // This flag also decides whether later device-type and RDS(on)
                            // requests are accepted. Turning it on first is therefore needed
                            // before either can be changed remotely.
                            SwitchingLossrdsOnValueEnabled = true;
                        }
                        else if (Name.Equals("false"))
                        {
                            SwitchingLossrdsOnValueEnabled = false;
                        }
                        else
                        {
                             // Unknown values are answered with "true", the starting value
                             // published for this setting by intializeRGPIBCommands.
                             firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_USER, null, "true");
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DEVICE_TYPE))
                {
                    Name = (string)anEvt.NewValue;
                    // The device type can only change while the user RDS(on) value is enabled.
                    // Otherwise the request is answered with "MOSFET".
                    if (rdsOnValueEnabled)
                    {
                        if (null != Name)
                        {
                            if (Name.Equals("MOSFET"))
                            {
                                // The stored value is the config constant for the device type, not
                                // the incoming string. Later checks, such as the VCE branch,
                                // compare against that constant.
                                SwitchingLossDeviceType = PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_MOSFET;
                            }
                            else if (Name.Equals("BJT"))
                            {
                                SwitchingLossDeviceType = PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_BJT;
                            }
                            else
                            {
                                // An unknown device name is answered with "MOSFET" even though the
                                // stored type may currently be BJT.
                                firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DEVICE_TYPE, null, "MOSFET");
                            }
                        }
                    }
                    else
                    {
                        firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DEVICE_TYPE,null, "MOSFET");
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_RDSON))
                {
                    Name = (string)anEvt.NewValue;
                    // Double.Parse uses the current culture. Text such as "20e-3" parses to 0.02,
                    // but a malformed number throws FormatException, which the outer catch reports
                    // while the old value is kept.
                    if (null != Name)
                    {
                        // RDS(on) is accepted only while the user value is enabled. Otherwise
                        // "20e-3" is reported back, which matches the initial value sent at
                        // startup.
                        if (rdsOnValueEnabled)
                            SwitchingLossRdsON = Double.Parse(Name);
                        else
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_RDSON, null, "20e-3");
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VCE))
                {
                    // The check below reads the stored device type, so a BJT selection made by an
                    // earlier remote command decides whether this VCE value is kept.
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        // VCE only applies to BJT devices. For other device types the value is
                        // dropped silently, with no fallback reported.
                        if (SwitchingLossDeviceType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_BJT))
                            SwitchingLossVCEValue = Double.Parse(Name);
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_EDGE_SOURCE))
                {
                    // The edge source can only be chosen in gate-voltage mode. Otherwise an empty
                    // string is reported back.
                    if (gateVoltageEnabled)
                    {
                        Name = (string)anEvt.NewValue;
                        // If the common source type matches neither the reference nor the live
                        // constant, neither branch below runs and the request is dropped with no
                        // reply.
                        if (null != Name)
                        {
                            // Reference sources must be REF1–REF4 on four channels and REF1–REF2
                            // on two. Live sources must be CH or MATH 1–4 on four channels and 1–2
                            // on two. Anything else is answered with "Ch1".
                            if (_sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                            {
                                // For example, with a reference source and four channels, "REF3"
                                // is stored, while with two channels it is answered with "Ch1". A
                                // channel count other than 2 or 4 rejects every name.
                                if (chCount == 4 && (Name.Equals(Constants_Fields.REF1) || Name.Equals(Constants_Fields.REF2) || Name.Equals(Constants_Fields.REF3) || Name.Equals(Constants_Fields.REF4)))
                                {
                                    SwitchingLossEdgeSource = Name;
                                }
                                else if (chCount == 2 && (Name.Equals(Constants_Fields.REF1) || Name.Equals(Constants_Fields.REF2)))
                                {
                                    SwitchingLossEdgeSource = Name;
                                }
                                else
                                {
                                    firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_EDGE_SOURCE, null, "Ch1");
                                }

                            }
                            else if (_sourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
                            {
                                // Live sources also allow math waveforms. With two channels, "CH3"
                                // or "MATH3" is answered with "Ch1", and the same happens to every
                                // name when the channel count is neither 2 nor 4.
                                if (chCount == 4 && (Name.Equals(Constants_Fields.CH1) || Name.Equals(Constants_Fields.CH2) || Name.Equals(Constants_Fields.CH3) || Name.Equals(Constants_Fields.CH4) || Name.Equals(Constants_Fields.MATH1) || Name.Equals(Constants_Fields.MATH2) || Name.Equals(Constants_Fields.MATH3) || Name.Equals(Constants_Fields.MATH4)))
                                {
                                    SwitchingLossEdgeSource = Name;
                                }
                                else if (chCount == 2 && (Name.Equals(Constants_Fields.CH1) || Name.Equals(Constants_Fields.CH2) || Name.Equals(Constants_Fields.MATH1) || Name.Equals(Constants_Fields.MATH2)))
                                {
                                    SwitchingLossEdgeSource = Name;
                                }
                                else
                                {
                                    firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_EDGE_SOURCE, null, "Ch1");
                                }
                            }
                        }
                    }
                    else
                        firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_EDGE_SOURCE, null, "");
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_SIGNAL_CONDITIONING))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        if (Name.Equals("true"))
                        {
                            SwitchingLossSignalConditionEnabled = true;
                        }
                        else if (Name.Equals("false"))
                        {
                            SwitchingLossSignalConditionEnabled = false;
                        }
                        else
                        {
                            // Unknown values fall back to "true", the published starting value for
                            // signal conditioning.
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_SIGNAL_CONDITIONING, null, "true");
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_FILTER_CURRENT))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        if (Name.Equals("true"))
                        {
                            // Turning the current filter on is accepted only with four channels
                            // and gate voltage off. Turning it off is accepted only with four
                            // channels and gate voltage on. Every other case, and any unknown
                            // value, reports a fallback instead.
                            if (chCount == 4 && !gateVoltageEnabled)
                            {
                                SwitchingLossFilterEnabled = true;
                            }
                            else
                            {
                                firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_FILTER_CURRENT, null, "false");
                            }
                        }else if (Name.Equals("false"))
                        {
                            // On a two-channel instrument both "true" and "false" are rejected, so
                            // the filter flag stays as it was. With four channels, "false" is
                            // taken only in gate-voltage mode.
                            if (chCount == 4 && gateVoltageEnabled)
                            {
                                SwitchingLossFilterEnabled = false;
                            }else
                            {
                                firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_FILTER_CURRENT, null, "true");
                            }
                        }
                        else
                        {
                            // Unknown strings are answered with "true", which differs from the
                            // "false" sent when an allowed-looking "true" is refused.
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_FILTER_CURRENT, null, "true");
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VOLTAGE))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        if (Name.Equals("SW"))
                        {
                            // "SW" is accepted on any channel count. It leaves the filter and
                            // switch-on flags as they are, because no rule here clears them.
                            SwitchingLossGateVoltage = false;
                        }
                        else if (Name.Equals("VG"))
                        {
                            // Gate-voltage mode ("VG") needs more than two channels. On a
                            // two-channel instrument it is answered with "SW".
                            if(chCount == 2)
                            {
                                firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VOLTAGE, null, "SW");                                
                            }else
                            {
                                // Once gate-voltage mode is on, edge-source and switch-on requests
                                // become acceptable, and turning the current filter on is refused.
                                SwitchingLossGateVoltage = true;
                            }
                        }
                        else
                        {
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VOLTAGE, null, "SW");
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_REF_UNITS))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        if (Name.Equals("Absolute"))
                        {
                            // Changing the type decides which level commands are kept from now on.
                            // Levels stored under the other type keep their values, but further
                            // remote updates to them are dropped.
                            SwitchingLossEdgeLevelType = PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_ABSOLUTE;
                        }
                        else if (Name.Equals("Percentage"))
                        {
                            SwitchingLossEdgeLevelType = PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_PERCENTAGE;
                        }
                        else
                        {
                            // Unknown units fall back to "Percentage", matching the published
                            // starting value.
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_REF_UNITS, null, "Percentage");
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        // A percentage level is stored only while the edge level type is
                        // percentage, and an absolute level only while it is absolute. A value for
                        // the inactive type is dropped with no fallback.
                        if (SwitchingLossEdgeLevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_PERCENTAGE))
                            SwitchingLossPercentageRefLevel = Double.Parse(Name);
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_HYSTERISIS))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        if (SwitchingLossEdgeLevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_PERCENTAGE))
                            SwitchingLossPercentageHystLevel = Double.Parse(Name);
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_REF_LEVEL))
                {
                    // For example, after "Percentage" has been chosen, a remote absolute ref level
                    // of 2.5 is ignored and nothing is sent back, so the remote side still shows
                    // the older value.
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        if (SwitchingLossEdgeLevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_ABSOLUTE))
                            SwitchingLossAbsoluteRefLevel = Double.Parse(Name);
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_HYSTERISIS))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        if (SwitchingLossEdgeLevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_ABSOLUTE))
                            SwitchingLossAbsoluteHystLevel = Double.Parse(Name);
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DEVICE_CHANNEL))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        // The N/P channel value is stored as given, with no check against a list
                        // of allowed values.
                        SwitchingLossNPchannel = Name;
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VI_UNITS))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        if (Name.Equals("Absolute"))
                        {
                            SwitchingLossVnILevelType = PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_ABSOLUTE;
                        }
                        else if (Name.Equals("Percentage"))
                        {
                            SwitchingLossVnILevelType = PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE;
                        }
                        else
                        {
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VI_UNITS, null, "Percentage");
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_VLEVEL))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        if (SwitchingLossVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE))
                            SwitchingLossPercentageVLevel = Double.Parse(Name);
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_ILEVEL))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        if (SwitchingLossVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE))
                            SwitchingLossPercentageILevel = Double.Parse(Name);
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_VLEVEL))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        if (SwitchingLossVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_ABSOLUTE))
                            SwitchingLossAbsoluteVLevel = Double.Parse(Name);
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_ILEVEL))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        if (SwitchingLossVnILevelType.Equals(PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_ABSOLUTE))
                            SwitchingLossAbsoluteILevel = Double.Parse(Name);
                    }
                }
               
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_SWITCHON))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        if (Name.Equals("true"))
                        {
                            // Switch-on needs four channels and gate-voltage mode. Turning it off
                            // is always accepted.
                            if (chCount == 2 || !gateVoltageEnabled)
                            {
                                // For example, on a four-channel instrument with gate voltage off,
                                // "true" is answered with "false", and the switch-on flag stays
                                // off.
                                firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_SWITCHON, null, "false");
                            }else
                            {
                                SwitchingLossswitchOnEnabled = true;
                            }
                        }
                        else if (Name.Equals("false"))
                        {
                            // Turning switch-on off leaves vgLevel as stored. It also makes later
                            // VG level requests fall back to "1.5".
                            SwitchingLossswitchOnEnabled = false;
                        }
                        else
                        {
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_SWITCHON, null, "false");
                        }
                    }
                }
                else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VGLEVEL))
                {
                    Name = (string)anEvt.NewValue;
                    if (null != Name)
                    {
                        // The VG level is accepted only while switch-on is enabled on a
                        // four-channel instrument. Otherwise "1.5" is reported back, which matches
                        // the startup value.
                        if (!switchOnEnabled || chCount == 2)
                        {
                            firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VGLEVEL, null, "1.5");
                        }
                        else
                        {
                            // A value such as "2.0" is stored and echoed only when it differs from
                            // the stored level. Otherwise the setter does nothing.
                            SwitchingLossvgLevel = Double.Parse(Name);
                        }
                    }
                }
                    
              

            }
            catch (Exception propException)
            {
                // The trace goes to standard output, and the caller sees no exception. A rejected
                // parse therefore leaves the stored value unchanged and sends no fallback.
                SupportClass.WriteStackTrace(propException, Console.Out);
            }
        }

        /// <summary>
        /// Empty override. For this measurement the work runs through execute, which forwards to
        /// the selected algorithm.
        /// </summary>
        public override void pwrExecute()
        {
            //  Empty implementation
        }

        /// <summary>
        /// Forwards result handling to the selected algorithm. As with execute, setupInit must have
        /// set apowerDiss beforehand.
        /// </summary>
        public override void resultsReady()
        {
         apowerDiss.SelectedAlgorithm.resultsReady();
        }

        public virtual void setAlgoSources()
        {
           
            // Copies both sources from the common inputs into the local fields. The getters
            // already read the common inputs directly.
            CurrentSource = aInput.CommonConfigCurrentSource;
            VoltageSource = aInput.CommonConfigVoltageSource;
        }

        /// <summary>
        /// Stores the band level as given, with no range check and no change event.
        /// </summary>
        public virtual void setHysterisisBandLevel(double newHysterisisBandLevel)
        {
            hysterisisBandLevel = newHysterisisBandLevel;
        }

        public virtual void setlowRefLevel(double newLowRefLevel)
        {
            // Stores the low level as given. No check against HighRefLevel or RefLevel is made
            // here.
            lowRefLevel = newLowRefLevel;
        }

        /// <summary>
        /// The base class is set up first. Then the power dissipation algorithm is looked up and
        /// its selected algorithm is set up. The execute, preExecute, triggerSetup and resultsReady
        /// methods all depend on this lookup.
        /// </summary>
        public override void setupInit()
        {
            // The base class is set up before the algorithm lookup, so the base state is in place
            // when the selected algorithm's setupInit runs.
            base.setupInit();
            PWRMeasurement meas = app.Measurement;
            // The cast requires the registered algorithm to be a PowerDissipationAlgorithm. Any
            // other type throws InvalidCastException, and a null lookup result makes the next line
            // throw NullReferenceException.
            apowerDiss = (PowerDissipationAlgorithm)meas.getAlgorithm(Constants_Fields.MEAS_POWER_DISSIPATION);
            apowerDiss.SelectedAlgorithm.setupInit();
        }

        /// <summary>
        /// Lists the remote property names this object handles. The first group are settings that
        /// propertyChange accepts, and the rest are read-only readout values. The list is
        /// synchronized, and its initial capacity of 10 grows as needed.
        /// </summary>
        public override ArrayList submitPropertyNames()
        {
            ArrayList subPropName = ArrayList.Synchronized(new ArrayList(10));
            // The first 23 names, up to the VG level, correspond one-to-one with the branches in
            // propertyChange. The caller receives them in this order.
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_CURSOR_GATING);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DUTY);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_USER);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DEVICE_TYPE);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_RDSON);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VCE);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_EDGE_SOURCE);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_SIGNAL_CONDITIONING);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_FILTER_CURRENT);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VOLTAGE);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_REF_UNITS);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_HYSTERISIS);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_REF_LEVEL);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_HYSTERISIS);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DEVICE_CHANNEL);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VI_UNITS);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_VLEVEL);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_ILEVEL);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_VLEVEL);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_ILEVEL);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_SWITCHON);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VGLEVEL);
            

            //Switching Loss Readouts
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MIN_TON_LOSS);
            // Readout names have no branch in propertyChange, so a remote write to any of them is
            // ignored.
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MAX_TON_LOSS);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_AVG_TON_LOSS);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MIN_TON_ENERGY);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MAX_TON_ENERGY);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_AVG_TON_ENERGY);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MIN_TOFF_LOSS);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MAX_TOFF_LOSS);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_AVG_TOFF_LOSS);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MIN_TOFF_ENERGY);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MAX_TOFF_ENERGY);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_AVG_TOFF_ENERGY);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_TOTAL_LOSS);
            subPropName.Add(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_TOTAL_ENERGY);

            return subPropName;
        }

        /// <summary>
        /// Trigger setup is forwarded to the selected algorithm, which setupInit must already have
        /// resolved.
        /// </summary>
        public override void triggerSetup()
        {
            apowerDiss.SelectedAlgorithm.triggerSetup();

        }
        #endregion

        #region getters/setters

        public virtual string CurrentSource
        {
            get
            {
                // The getter reads the common inputs config, not the field the setter writes. The
                // field therefore never affects what callers see.
                return PWR2App.Application.DataController.CommonInputsConfigInterface.currentSource;
            }
            set
            {
                currentSource = value;
            }
        }

        /// <summary>
        /// Returns the waveform controller's second source waveform, paired with VoltageWfm, which
        /// returns the first.
        /// </summary>
        public virtual StaticAllocatedShortWaveform CurrentWfm
        {
            get
            {
                return PWR2App.Application.WfmController.SourceTwoWfm;
            }
        }

        /// <summary>
        /// Plain storage. Setting it raises no property change and sends nothing remotely.
        /// </summary>
        public virtual double HighRefLevel
        {
            get
            {
                return highRefLevel;
            }
            set
            {
                highRefLevel = value;
            }
        }        
        
        /// <summary>
        /// Reports the power-energy measurement name constant, whichever algorithm is active.
        /// </summary>
        public override string Name
        {
            get
            {
                return Constants_Fields.MEAS_POWER_ENERGY;
            }
        }

        public virtual PowerEnergyConfigInterface PowerEnergyCommonConfigInputs
        {
            get
            {
                // Looks up the common config algorithm by name on every read and casts it. It is
                // not cached.
                PWRAlgorithm pwrAlgo = app.Measurement.getAlgorithm(Constants_Fields.MEAS_POWER_ENERGY_COMMON_CONFIG_INPUTS);
                // If the algorithm registered under the common config name does not implement
                // PowerEnergyConfigInterface, this cast throws InvalidCastException.
                return (PowerEnergyConfigInterface)pwrAlgo;
            }
        }

        public virtual string PowerEnergyMathWaveformDestination
        {
            get
            {
                // Reading this property looks up the power dissipation algorithm again and
                // overwrites both apowerDiss and mathSource. The destination always comes from
                // that algorithm, so a value given to the setter is replaced on the next read.
                PWRMeasurement meas = PWR2App.Application.Measurement;
                apowerDiss = (PowerDissipationAlgorithm)meas.getAlgorithm(Constants_Fields.MEAS_POWER_DISSIPATION);
                mathSource = apowerDiss.PowerEnergyMathWaveformDestination;
                return mathSource;
            }

            set
            {

                mathSource = value;
            }
        }

        public virtual string PowerEnergyMeasurementType
        {
            get
            {
                // The measurement type is recomputed from the active algorithm name on every read.
                // Anything stored through the setter lasts only until the next get.
                PWRMeasurement meas = PWR2App.Application.Measurement;
                // For example, when the active algorithm name equals the switching-loss constant,
                // the switching-loss type is returned. Any other name, including the power
                // dissipation name, gives the power-finder type.
                if(meas.getAlgorithmName().Equals(Constants.SWITCHING_LOSS))
                {
                   measType = PowerEnergyConfigInterface_Fields.POWER_ENERGY_SWITCHING_LOSS;
                }else
                {
                    measType = PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER;
                }
                return measType;
            }

            set
            {
                measType = value;
            }
        }

        public virtual bool PushPullState
        {
            get
            {

                return pushPullState;
            }
            set
            {
                pushPullState = value;
            }
        }

        public virtual double RefLevel
        {
            get
            {

                return refLevel;
            }
            set
            {
                refLevel = value;
            }
        }

        public virtual string RefLevelType
        {
            get
            {

                return refLevelType;
            }
            set
            {
                refLevelType = value;
            }
        }

        public virtual string SourceType
        {
            get
            {

                return sourceType;
            }
            set
            {
                sourceType = value;
            }
        }

        public virtual double SwitchingLossAbsoluteHystLevel
        {
            get
            {
                return absoluteHystLevel;
            }
            set
            {
                // Every switching-loss setter follows the same pattern. It stores, raises a local
                // property change, then reports old and new values remotely, and it does all of
                // this only when the value actually differs. Setting the same value again is a
                // no-op.
                double bckup = absoluteHystLevel;
                // The double comparison is exact. Setting 5.0 twice sends nothing, while changing
                // from 5.0 to 5.0000001 stores, raises the event and reports both values.
                if (bckup != value)
                {
                    absoluteHystLevel = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_ABSOLUTE_HYST_LEVEL);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_HYSTERISIS, bckup, value);
                }
            }
        }

        public virtual double SwitchingLossAbsoluteILevel
        {
            get
            {
                return absoluteILevel;
            }
            set
            {
                double bckup = absoluteILevel;
                if (bckup != value)
                {
                    absoluteILevel = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_ABSOLUTE_I_LEVEL);
                    OnPropertyChange(args);
                    // The remote command used here is the absolute I-level one, which
                    // propertyChange accepts only while the V/I level type is absolute.
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_ILEVEL, bckup, value);
                }
            }
        }

        public virtual double SwitchingLossAbsoluteRefLevel
        {
            get
            {
                return absoluteRefLevel;
            }
            set
            {
                double bckup = absoluteRefLevel;
                if (bckup != value)
                {
                    absoluteRefLevel = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_ABSOLUTE_REF_LEVEL);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_REF_LEVEL, bckup, value);
                }
            }
        }

        public virtual double SwitchingLossAbsoluteVLevel
        {
            get
            {
                return absoluteVLevel;
            }
            set
            {
                double bckup = absoluteVLevel;
                if (bckup != value)
                {
                    absoluteVLevel = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_ABSOLUTE_V_LEVEL);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_VLEVEL, absoluteVLevel, value);
                }
            }
        }

        public virtual string SwitchingLossDeviceType
        {
            get
            {
                return deviceType;
            }
            set
            {
                string bckup = deviceType;
                // For strings, != compares contents, so assigning an equal string from a different
                // source raises no event and sends nothing.
                if (bckup != value)
                {
                    deviceType = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_DEVICE_TYPE);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DEVICE_TYPE, bckup, value);
                }

            }
        }

        public virtual string SwitchingLossEdgeLevelType
        {
            get
            {
                return edgeLevelType;
            }
            set
            {
                string bckup = edgeLevelType;
                // A change here immediately alters which edge-level commands propertyChange stores
                // on the next remote request.
                if (bckup != value)
                {
                    edgeLevelType = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_EDGE_LEVEL_TYPE);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_REF_UNITS, bckup, value);
                }

            }
        }

        public virtual string SwitchingLossEdgeSource
        {
            get
            {
                string source = "";
                // The getter never returns edgeSource. It follows gate-voltage mode: the common
                // gate source when it is on, otherwise the common voltage source. The setter only
                // records the value and reports it.
                if (SwitchingLossGateVoltage)
                {
                    source = PWR2App.Application.DataController.CommonInputsConfigInterface.GateSource;
                }
                else
                {
                    source = PWR2App.Application.DataController.CommonInputsConfigInterface.voltageSource;
                }
                return source;
            }
            set
            {
                string bckup = edgeSource;
                if (bckup != value)
                {
                    edgeSource = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_EDGE_SOURCE);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_EDGE_SOURCE, bckup, value);
                }
            }
        }

        public virtual string SwitchingLossNPchannel
        {
            get
            {
                return NPchannel;
            }
            set
            {
                string bckup = NPchannel;
                if (bckup != value)
                {
                    NPchannel = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_NPCHANNEL);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DEVICE_CHANNEL, bckup, value);
                }
            }
        }

        public virtual double SwitchingLossPercentageHystLevel
        {
            get
            {
                return percentageHystLevel;
            }
            set
            {
                double bckup = percentageHystLevel;
                if (bckup != value)
                {
                    percentageHystLevel = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_PERCENTAGE_HYST_LEVEL);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_HYSTERISIS, bckup, value);
                }

            }
        }

        public virtual double SwitchingLossPercentageILevel
        {
            get
            {
                return percentageILevel;
            }
            set
            {
                double bckup = percentageILevel;
                if (bckup != value)
                {
                    percentageILevel = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_PERCENTAGE_I_LEVEL);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_ILEVEL, bckup, value);
                }
            }
        }

        public virtual double SwitchingLossPercentageRefLevel
        {
            get
            {
                return percentageRefLevel;
            }
            set
            {
                double bckup = percentageRefLevel;
                if (bckup != value)
                {
                    percentageRefLevel = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_PERCENTAGE_REF_LEVEL);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL, bckup, value);
                }
            }
        }

        public virtual double SwitchingLossPercentageVLevel
        {
            get
            {
                return percentageVLevel;
            }
            set
            {
                double bckup = percentageVLevel;
                if (bckup != value)
                {
                    percentageVLevel = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_PERCENTAGE_V_LEVEL);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_VLEVEL, bckup, value);
                }
            }
        }

        public virtual string SwitchingLossPowerFactorType
        {
            get
            {
                return powerFactorType;
            }
            set
            {
                string bckup = powerFactorType;
                if (bckup != value)
                {
                    // This setter raises only the local property change and sends nothing
                    // remotely. propertyChange also has no branch for the power factor type.
                    powerFactorType = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_POWER_FACTOR_TYPE);
                    OnPropertyChange(args);
                }
            }
        }

        public virtual double SwitchingLossRdsON
        {            
            get
            {
                return rdsOnValue;
            }
            set
            {
                double bckup = rdsOnValue;
                // The rdsOnValueEnabled rule applies only to remote requests in propertyChange.
                // Local callers can change RDS(on) at any time.
                if (bckup != value)
                {
                    rdsOnValue = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_RDSON_VALUE);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_RDSON, bckup, value);
                }
            }
        }

        public virtual double SwitchingLossVCEValue
        {
            get
            {
                return vceValue;
            }
            set
            {
                double bckup = vceValue;
                // The BJT check lives only in propertyChange. Setting VCE locally stores it
                // whatever the device type.
                if (bckup != value)
                {
                    vceValue = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_VCE_VALUE);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VCE, bckup, value);
                }
            }
        }

        public virtual double SwitchingLossvgLevel
        {
            get
            {
                return vgLevel;
            }
            set
            {
                double bckup = vgLevel;
                // The switch-on and channel-count rules for the VG level apply only to remote
                // requests. This setter stores any changed value.
                if (bckup != value)
                {
                    vgLevel = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_VG_LEVEL);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VGLEVEL, bckup, value);
                }
            }
        }

        public virtual string SwitchingLossVnILevelType
        {
            get
            {
                return VnILevelType;
            }
            set
            {
                string bckup = VnILevelType;
                if (bckup != value)
                {
                    VnILevelType = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_VNI_LEVEL_TYPE);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VI_UNITS, bckup, value);
                }

            }
        }

        public virtual int UpdateIndex
        {
            get
            {
                return updateIndex;
            }
            set
            {
                updateIndex = value;
            }
        }

        public virtual string VoltageSource
        {
            get
            {
                // Like CurrentSource, the getter reads the common config, and the setter only
                // fills the local field.
                return PWR2App.Application.DataController.CommonInputsConfigInterface.voltageSource;
            }
            set
            {
                voltageSource = value;
            }
        }

        /// <summary>
        /// Returns the waveform controller's first source waveform. Unlike the public CurrentWfm,
        /// it is visible only to subclasses and the assembly.
        /// </summary>
        protected internal virtual StaticAllocatedShortWaveform VoltageWfm
        {
            get
            {
                return PWR2App.Application.WfmController.SourceOneWfm;
            }
        }

        public virtual int WfmLength
        {
            get
            {
                // The record length is read for the voltage source name currently held in the
                // common inputs. A change of that source therefore changes the length returned
                // here.
                int rl = 0;
                try
                {
                    // Any failure reading the record length of the voltage source is turned into
                    // PWRException "E110", and the original exception is discarded.
                    rl = PWR2App.Application.WfmChunkModule.getRecordLength(VoltageSource);
                }
                catch(Exception)
                {
                    throw new PWRException("E110");
                }
                return rl;
            }
        }

        public override bool FreeRun
        {
            get
            {
                // Free-run is allowed only for live sources. Reference sources are measured once.
                if(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Single acquisition, and single without acquisition, are always supported.
        /// </summary>
        public override bool Single
        {
            get
            {
                return true;
            }
        }

        public override bool SingleNoAcq
        {
            get
            {
                return true;
            }
        }
                


        public virtual bool SwitchingLossCursorGatingEnabled
        {
            get
            {
                return cursorGatingEnabled;
            }
            set
            {
                bool bckup = cursorGatingEnabled;
                if (bckup != value)
                {
                    cursorGatingEnabled = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_CURSOR_GATING_ENABLED);
                    OnPropertyChange(args);
                    // Booleans go through the bool overload, which sends "true" and "false", the
                    // strings propertyChange expects for this command.
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_CURSOR_GATING, bckup, value);
                }
            }
        }

        public virtual bool SwitchingLossFilterEnabled
        {
            get
            {
                return isFilterEnabled;
            }
            set
            {
                bool bckup = isFilterEnabled;
                // Local callers can change the filter flag on any channel count and in any voltage
                // mode. The gating rules apply only to remote requests.
                if (bckup != value)
                {
                    isFilterEnabled = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_FILTER_ENABLED);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_FILTER_CURRENT, bckup, value);
                }
            }
        }

        public virtual bool SwitchingLossGateVoltage
        {
            get
            {
                return gateVoltageEnabled;
            }
            set
            {
                bool bckup = gateVoltageEnabled;
                // Changing gate-voltage mode here does not itself change the filter, switch-on or
                // edge-source settings.
                if (bckup != value)
                {
                    gateVoltageEnabled = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_GATE_VOLTAGE);
                    OnPropertyChange(args);
                    // Gate voltage goes out as "VG" or "SW" rather than true/false, matching the
                    // strings the remote handler accepts.
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VOLTAGE, bckup ? "VG" : "SW", value ? "VG" : "SW");
                }
            }
        }

        public virtual bool SwitchingLossPFCEnabled
        {
            get
            {
                return powerFactorCorrectionEnabled;
            }
            set
            {
                bool bckup = powerFactorCorrectionEnabled;
                if (bckup != value)
                {
                    // The two-channel restriction on variable duty is enforced only in
                    // propertyChange. A local caller can enable power factor correction on any
                    // instrument.
                    powerFactorCorrectionEnabled = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_PFC_ENABLED);
                    OnPropertyChange(args);
                    // The power factor correction flag goes out as "Variable" (on) or "Fixed"
                    // (off), the duty strings the handler maps back to this flag.
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DUTY, bckup ? "Variable" : "Fixed", value ? "Variable" : "Fixed");
                }
            }
        }

        public virtual bool SwitchingLossrdsOnValueEnabled
        {
            get
            {
                return rdsOnValueEnabled;
            }
            set
            {
                bool bckup = rdsOnValueEnabled;
                // Turning the user value off keeps rdsOnValue and deviceType as stored. It only
                // blocks further remote changes to them.
                if (bckup != value)
                {
                    rdsOnValueEnabled = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_RDSON_VALUE_ENABLED);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_USER, bckup, value);
                }
            }
        }

        public virtual bool SwitchingLossSignalConditionEnabled
        {
            get
            {
                return signalConditionEnabled;
            }
            set
            {
                bool bckup = signalConditionEnabled;
                if (bckup != value)
                {
                    signalConditionEnabled = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_SIGNAL_CONDITION_ENABLED);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_SIGNAL_CONDITIONING, bckup, value);
                }
            }
        }

        public virtual bool SwitchingLossswitchOnEnabled
        {
            get
            {
                return switchOnEnabled;
            }
            set
            {
                bool bckup = switchOnEnabled;
                // Locally, switch-on can be enabled without gate-voltage mode. That requirement is
                // checked only for remote requests.
                if (bckup != value)
                {
                    switchOnEnabled = value;
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(PropertyNameConstants.SWITCHING_LOSS_SWITCH_ON_ENABLED);
                    OnPropertyChange(args);
                    sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_SWITCHON, bckup, value);
                }
            }
        }    

        #endregion

        #region RGPIB
        /// <summary>
        /// Publishes the starting value of every switching-loss setting with a null old value. The
        /// fallback strings used in propertyChange match these values.
        /// </summary>
        public void intializeRGPIBCommands()
        {
            // Every value goes through the string overload, so it is sent exactly as written and
            // only while remote GPIB is enabled. The stored fields are not touched here.
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_CURSOR_GATING, null, "false");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DUTY, null, "false");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_USER, null, "true");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DEVICE_TYPE, null, "MOSFET");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_RDSON, null, "20e-3");
            // VCE is published as "2.0", but propertyChange sends no fallback for VCE, so this is
            // the only place the starting value is announced.
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VCE, null, "2.0");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_SIGNAL_CONDITIONING, null, "true");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_FILTER_CURRENT, null, "true");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VOLTAGE, null, "SW");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_REF_UNITS, null, "Percentage");
            // Both ref levels start at "50", while the hysteresis starts at "10" in percentage
            // units and "5" in absolute units.
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL, null, "50");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_HYSTERISIS, null, "10");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_REF_LEVEL, null, "50");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_HYSTERISIS, null, "5");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DEVICE_CHANNEL, null, "N-Channel");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VI_UNITS, null, "Percentage");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_VLEVEL, null, "5");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_ILEVEL, null, "5");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_VLEVEL, null, "5");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_ILEVEL, null, "1");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_SWITCHON, null, "false");
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VGLEVEL, null, "1.5");
        }
        #endregion

        #region RGPIB command handling methods
        /// <summary>
        /// Nothing is dispatched unless remote GPIB is enabled in the application. The local value
        /// changes either way.
        /// </summary>
        protected void sendRGPIBCommand(String VariableName, String OldValue, String NewValue)
        {
            // EnableRGPIB is checked at each call. Values changed while it was off are not resent
            // when it is later turned on.
            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
            }
        }

        /// <summary>
        /// Used by the numeric setters. With a culture whose decimal separator is a point, a change
        /// from 0.02 to 0.025 goes out as "0.02" and "0.025".
        /// </summary>
        protected void sendRGPIBCommand(String VariableName, double OldValue, double NewValue)
        {
            if (PWR2App.EnableRGPIB)
            {
                // Doubles are sent using ToString, so the text follows the current culture's
                // number format.
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
            }
        }

        /// <summary>
        /// Booleans go out as lowercase "true" and "false", the same strings propertyChange
        /// accepts.
        /// </summary>
        protected void sendRGPIBCommand(String VariableName, bool OldValue, bool NewValue)
        {
            // The strings are built by hand, because bool.ToString would give "True" and "False",
            // which the exact comparisons in propertyChange would not match.
            string strOldVal = OldValue ? "true" : "false";
            string strNewVal = NewValue ? "true" : "false";

            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, strOldVal, strNewVal);
            }
        }
        #endregion

        //*********CR0540 changes end*************/
    }
}
