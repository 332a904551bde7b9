/*
 * Runs a power-dissipation measurement by handing its work to one of two sub-algorithms, a peak
 * finder and an advanced switching-loss algorithm. Both are taken from the parent PWRMeasurement
 * in initialize, and one of them is held as the current selection. Setting the measurement type
 * changes that selection, and once setupInit has run it also resets the parent's results and scope
 * parameters first. The lifecycle calls setupInit, triggerSetup, preExecute, execute and
 * resultsReady go to the selected algorithm, and most configuration properties pass straight
 * through to it as well. Settings for both sub-algorithms are saved and restored together in two
 * formats, a line-based text section and an XML section. Each holds the type, the math destination
 * and the same 23 values for each sub-algorithm.
 */
namespace Zalrotor.Scope.Applications.PWR.meas
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Collections;
    using Zalrotor.Scope.Applications.AILClassLibrary;

    using TM = beltara.dso.meas;

    using TU = beltara.util;
    using apiConstants = Zalrotor.Scope.Applications.PWR.interfaces.constants;

    /// <summary>
    /// Power and Energy Measurement Algorithm
    /// </summary>
    public class PowerDissipationAlgorithm : PWRAlgorithm, Zalrotor.Scope.Applications.PWR.interfaces.config.PowerEnergyConfigInterface,
        TU.SaveRecallObject, TU.Programmable, ISaveRecall
    {
        // Peak finder algorithm
        private PeakFinderAlgorithm aPeakFinderAlgorithm;

        // Advanced switching loss algorithm
        private SwitchingLossAdvancedAlgorithm aSwitchingLossAlgorithm;

        // Algorithm currently selected by the measurement type
        private PeakPowerFinder aSelectedAlgorithm;

        // To Store Type values as per the Application Requirements
        private string measType = apiConstants.DefaultValues_Fields.DEFAULT_POWER_ENERGY_TYPE;

        // To Store Waveform Destinations values as per the Application Requirements
        private string mathDestination = apiConstants.DefaultValues_Fields.DEFAULT_POWER_ENERGY_MATH_DESTINATION;

        // AUTORESET State Machine to execute the reset task only after programming to calculate measurements are done once
        public bool isMeasurementRun = false;

        /// <summary>
        /// Peak finder algorithm
        /// </summary>
        protected internal virtual PeakFinderAlgorithm APeakFinderAlgorithm
        {
            // Returns the peak-finder instance fetched in initialize even while the switching-loss
            // algorithm is selected. The value is null only if the parent's lookup returned null,
            // because a null passes the cast in initialize.
            get
            {
                return aPeakFinderAlgorithm;
            }
        }

        /// <summary>
        /// Name of the measurement
        /// </summary>
        public override string Name
        {
            get
            {
                // The name is a fixed constant that does not depend on which sub-algorithm is
                // currently selected.
                return apiConstants.Constants_Fields.MEAS_POWER_DISSIPATION;
            }
        }

        /// <summary>
        /// Math waveform destination
        /// </summary>
        public virtual string PowerEnergyMathWaveformDestination
        {
            get
            {
                return mathDestination;
            }
            set
            {
                string oldDestination = mathDestination;
                // The comparison is by string content, so assigning the current destination again
                // raises no change event. A recall that restores an unchanged destination
                // therefore notifies nobody.
                if (oldDestination != value)
                {
                    mathDestination = value;
                    // The event carries the previous and new destination strings under the
                    // math-waveform-destination property name, so listeners can tell what the
                    // destination moved from.
                    PWRPropertyChangedEventArgs args = new PWRPropertyChangedEventArgs(
                        apiConstants.PropertyNameConstants.POWER_ENERGY_MATH_WAVEFORM_DESTINATION, oldDestination, value);
                    OnPropertyChange(args);
                }
            }
        }

        /// <summary>
        /// Measurement type, selects the algorithm to be used
        /// </summary>
        public virtual string PowerEnergyMeasurementType
        {
            get
            {
                return measType;
            }
            set
            {
                string oldType = measType;
                // The stored type is updated before the matching below. Any string is therefore
                // kept and returned by the getter, even one that names neither algorithm; in that
                // case the selection stays as it was.
                measType = value;
                // Equals is called on the incoming value, so a null type throws
                // NullReferenceException after measType has already been set to null.
                if (value.Equals(apiConstants.Constants_Fields.MEAS_POWER_ENERGY_PEAKFINDR))
                {
                    // performReset runs before the reference is swapped and does nothing until
                    // setupInit has set isMeasurementRun. Choosing a type during construction or
                    // before the first run clears no results. Choosing the type that is already
                    // selected still resets once the flag is set.
                    performReset();
                    aSelectedAlgorithm = aPeakFinderAlgorithm;
                }
                else if (value.Equals(apiConstants.Constants_Fields.MEAS_POWER_ENERGY_SWITCHINGLOSS_ADVANCED))
                {
                    performReset();
                    // Selecting this instance is what lets FreeRun report true, because FreeRun
                    // compares against this exact reference.
                    aSelectedAlgorithm = aSwitchingLossAlgorithm;
                }
                // The change event is raised on every assignment, including one that repeats the
                // current type or matches neither algorithm.
                firePropertyChange(apiConstants.PropertyNameConstants.POWER_ENERGY_MEASUREMENT_TYPE, oldType, value);
            }
        }

        /// <summary>
        /// Currently selected algorithm
        /// </summary>
        public virtual PeakPowerFinder SelectedAlgorithm
        {
            get
            {
                // Returns whatever reference was last stored, either by the type setter, by
                // initialize or by the setter below.
                return aSelectedAlgorithm;
            }
            set
            {
                // Assigning here bypasses PowerEnergyMeasurementType: measType, performReset and
                // the change event are all skipped. The stored type can then name a different
                // algorithm from the one that executes, and FreeRun is true only if the assigned
                // object is the switching-loss instance itself.
                aSelectedAlgorithm = value;
            }
        }

        /// <summary>
        /// This property and the other SwitchingLoss properties below forward to whichever
        /// algorithm is selected at the moment of the call. The same property therefore reads or
        /// writes peak-finder settings in one mode and switching-loss settings in the other. Each
        /// throws NullReferenceException if initialize left the selection null.
        /// </summary>
        public virtual double SwitchingLossAbsoluteHystLevel
        {
            get
            {
                // Reading and writing use different members of the selected algorithm: the getter
                // reads absoluteHystLevel, while the setter goes through
                // SwitchingLossAbsoluteHystLevel. Renaming either member means updating only its
                // own side here.
                return aSelectedAlgorithm.absoluteHystLevel;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossAbsoluteHystLevel = value;
            }
        }

        /// <summary>
        /// Both directions go through the selected algorithm's SwitchingLossAbsoluteILevel
        /// property. Saved sections store it under "Absolute I Level" for each sub-algorithm.
        /// </summary>
        public virtual double SwitchingLossAbsoluteILevel
        {
            get
            {
                return aSelectedAlgorithm.SwitchingLossAbsoluteILevel;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossAbsoluteILevel = value;
            }
        }

        /// <summary>
        /// Both directions use the selected algorithm's SwitchingLossAbsoluteRefLevel property. To
        /// change the other algorithm's value, either select it first or go through the recall
        /// routines, which write both instances directly.
        /// </summary>
        public virtual double SwitchingLossAbsoluteRefLevel
        {
            get
            {
                return aSelectedAlgorithm.SwitchingLossAbsoluteRefLevel;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossAbsoluteRefLevel = value;
            }
        }

        /// <summary>
        /// Both directions use the selected algorithm's SwitchingLossAbsoluteVLevel property. The
        /// value is restored from the "Absolute V Level" entry of each block.
        /// </summary>
        public virtual double SwitchingLossAbsoluteVLevel
        {
            get
            {
                return aSelectedAlgorithm.SwitchingLossAbsoluteVLevel;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossAbsoluteVLevel = value;
            }
        }

        /// <summary>
        /// The getter reads the deviceType member and the setter the SwitchingLossDeviceType
        /// property. The text recall replaces an entry reading "invalid" with
        /// DEFAULT_SWITCHING_LOSS_DEVICE_TYPE, while the XML load passes the stored string through
        /// unchanged.
        /// </summary>
        public virtual string SwitchingLossDeviceType
        {
            get
            {
                return aSelectedAlgorithm.deviceType;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossDeviceType = value;
            }
        }

        /// <summary>
        /// The getter reads edgeLevelType and the setter uses SwitchingLossEdgeLevelType on the
        /// selected algorithm. The text recall falls back to DEFAULT_SWITCHING_LOSS_EDGE_LEVEL_TYPE
        /// on "invalid".
        /// </summary>
        public virtual string SwitchingLossEdgeLevelType
        {
            get
            {
                return aSelectedAlgorithm.edgeLevelType;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossEdgeLevelType = value;
            }
        }

        /// <summary>
        /// The getter reads edgeSource and the setter uses SwitchingLossEdgeSource on the selected
        /// algorithm. In the text recall an "invalid" entry becomes
        /// DEFAULT_SWITCHING_LOSS_EDGE_SOURCE.
        /// </summary>
        public virtual string SwitchingLossEdgeSource
        {
            get
            {
                return aSelectedAlgorithm.edgeSource;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossEdgeSource = value;
            }
        }

        /// <summary>
        /// This property is read-only here. The recall routines set the channel by calling each
        /// sub-algorithm's own SwitchingLossNPchannel setter, not through the selection.
        /// </summary>
        public virtual string SwitchingLossNPchannel
        {
            get
            {
                return aSelectedAlgorithm.NPchannel;
            }
        }

        /// <summary>
        /// The getter reads percentageHystLevel while the setter goes through
        /// SwitchingLossPercentageHystLevel on the selected algorithm.
        /// </summary>
        public virtual double SwitchingLossPercentageHystLevel
        {
            get
            {
                return aSelectedAlgorithm.percentageHystLevel;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossPercentageHystLevel = value;
            }
        }

        /// <summary>
        /// The getter reads percentageILevel while the setter goes through
        /// SwitchingLossPercentageILevel on the selected algorithm.
        /// </summary>
        public virtual double SwitchingLossPercentageILevel
        {
            get
            {
                return aSelectedAlgorithm.percentageILevel;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossPercentageILevel = value;
            }
        }

        /// <summary>
        /// The getter reads percentageRefLevel while the setter goes through
        /// SwitchingLossPercentageRefLevel on the selected algorithm.
        /// </summary>
        public virtual double SwitchingLossPercentageRefLevel
        {
            get
            {
                return aSelectedAlgorithm.percentageRefLevel;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossPercentageRefLevel = value;
            }
        }

        /// <summary>
        /// The getter reads percentageVLevel while the setter goes through
        /// SwitchingLossPercentageVLevel on the selected algorithm.
        /// </summary>
        public virtual double SwitchingLossPercentageVLevel
        {
            get
            {
                return aSelectedAlgorithm.percentageVLevel;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossPercentageVLevel = value;
            }
        }

        /// <summary>
        /// The power factor type is not among the values written by saveToStream, SetProperties or
        /// defaultSettingString, so a recall leaves it as it is on both sub-algorithms.
        /// </summary>
        public virtual string SwitchingLossPowerFactorType
        {
            get
            {
                return aSelectedAlgorithm.powerFactorType;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossPowerFactorType = value;
            }
        }

        /// <summary>
        /// The getter reads rdsOnValue and the setter uses SwitchingLossRdsON. Saved sections store
        /// it under "RDS on Value", with the companion boolean kept separately as "RDS on User
        /// Enabled".
        /// </summary>
        public virtual double SwitchingLossRdsON
        {
            get
            {
                return aSelectedAlgorithm.rdsOnValue;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossRdsON = value;
            }
        }

        /// <summary>
        /// The getter reads vceValue and the setter uses SwitchingLossVCEValue on the selected
        /// algorithm. It is saved as "VCE Value" in both blocks.
        /// </summary>
        public virtual double SwitchingLossVCEValue
        {
            get
            {
                return aSelectedAlgorithm.vceValue;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossVCEValue = value;
            }
        }

        /// <summary>
        /// The getter reads VnILevelType and the setter uses SwitchingLossVnILevelType. The text
        /// recall substitutes DEFAULT_SWITCHING_LOSS_VNI_LEVEL_TYPE for "invalid".
        /// </summary>
        public virtual string SwitchingLossVnILevelType
        {
            get
            {
                return aSelectedAlgorithm.VnILevelType;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossVnILevelType = value;
            }
        }

        /// <summary>
        /// Free run only for switching loss on a live source
        /// </summary>
        public override bool FreeRun
        {
            get
            {
                // ReferenceEquals compares identity, so free run is reported only when the
                // selection is the very instance fetched in initialize, not just another object of
                // the same type.
                if (ReferenceEquals(aSelectedAlgorithm, aSwitchingLossAlgorithm))
                {
                    // The source type is read from the application's common input configuration on
                    // every call. Changing that configuration between live and another source
                    // changes the answer without touching this object.
                    if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(
                        apiConstants.Constants_Fields.SOURCE_TYPE_LIVE))
                    {
                        return true;
                    }
                }
                // Peak-finder mode, and switching-loss mode on any non-live source, both end here
                // with false.
                return false;
            }
        }

        /// <summary>
        /// This property wraps the public isMeasurementRun field. The field becomes false in
        /// initialize and finalize and true at the end of setupInit, and performReset acts only
        /// while it is true.
        /// </summary>
        protected internal virtual bool IsMeasurementRun
        {
            get
            {
                return isMeasurementRun;
            }
            set
            {
                isMeasurementRun = value;
            }
        }

        /// <summary>
        /// Always true, whichever sub-algorithm is selected.
        /// </summary>
        public override bool Single
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Always true, like Single, and independent of the selection and of FreeRun.
        /// </summary>
        public override bool SingleNoAcq
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The getter reads cursorGatingEnabled and the setter uses
        /// SwitchingLossCursorGatingEnabled on the selected algorithm.
        /// </summary>
        public virtual bool SwitchingLossCursorGatingEnabled
        {
            get
            {
                return aSelectedAlgorithm.cursorGatingEnabled;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossCursorGatingEnabled = value;
            }
        }

        /// <summary>
        /// The getter reads isFilterEnabled and the setter uses SwitchingLossFilterEnabled on the
        /// selected algorithm.
        /// </summary>
        public virtual bool SwitchingLossFilterEnabled
        {
            get
            {
                return aSelectedAlgorithm.isFilterEnabled;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossFilterEnabled = value;
            }
        }

        /// <summary>
        /// The getter reads gateVoltageEnabled and the setter uses SwitchingLossGateVoltage. In
        /// saved sections the peak-finder copy uses a key with no space after "Finder".
        /// </summary>
        public virtual bool SwitchingLossGateVoltage
        {
            get
            {
                return aSelectedAlgorithm.gateVoltageEnabled;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossGateVoltage = value;
            }
        }

        /// <summary>
        /// The getter reads powerFactorCorrectionEnabled and the setter uses
        /// SwitchingLossPFCEnabled on the selected algorithm.
        /// </summary>
        public virtual bool SwitchingLossPFCEnabled
        {
            get
            {
                return aSelectedAlgorithm.powerFactorCorrectionEnabled;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossPFCEnabled = value;
            }
        }

        /// <summary>
        /// The getter reads rdsOnValueEnabled and the setter uses SwitchingLossrdsOnValueEnabled.
        /// This is the boolean saved as "RDS on User Enabled".
        /// </summary>
        public virtual bool SwitchingLossrdsOnValueEnabled
        {
            get
            {
                return aSelectedAlgorithm.rdsOnValueEnabled;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossrdsOnValueEnabled = value;
            }
        }

        /// <summary>
        /// The getter reads signalConditionEnabled and the setter uses
        /// SwitchingLossSignalConditionEnabled on the selected algorithm.
        /// </summary>
        public virtual bool SwitchingLossSignalConditionEnabled
        {
            get
            {
                return aSelectedAlgorithm.signalConditionEnabled;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossSignalConditionEnabled = value;
            }
        }

        /// <summary>
        /// This property is set-only, so the value cannot be read back through this class. It calls
        /// the same setHysterisisBandLevel as PowerEnergyPowerLossHsyteresisLevel, so whichever of
        /// the two is set last decides the band on the selected algorithm.
        /// </summary>
        public virtual double PowerEnergyHsyteresisLevel
        {
            set
            {
                aSelectedAlgorithm.setHysterisisBandLevel(value);
            }
        }

        /// <summary>
        /// This property is set-only and writes HighRefLevel on the selected algorithm. None of the
        /// save formats store it.
        /// </summary>
        public virtual double PowerEnergyPowerLossHighLevel
        {
            set
            {
                aSelectedAlgorithm.HighRefLevel = value;
            }
        }

        /// <summary>
        /// This property shares setHysterisisBandLevel with PowerEnergyHsyteresisLevel, so both
        /// write the same band on the selected algorithm.
        /// </summary>
        public virtual double PowerEnergyPowerLossHsyteresisLevel
        {
            set
            {
                aSelectedAlgorithm.setHysterisisBandLevel(value);
            }
        }

        /// <summary>
        /// This property is set-only and writes RefLevelType on the selected algorithm. It has no
        /// entry in the saved sections.
        /// </summary>
        public virtual string PowerEnergyPowerLossLevelType
        {
            set
            {
                aSelectedAlgorithm.RefLevelType = value;
            }
        }

        /// <summary>
        /// Unlike the high level, the low level goes through the setlowRefLevel method rather than
        /// a property assignment.
        /// </summary>
        public virtual double PowerEnergyPowerLossLowLevel
        {
            set
            {
                aSelectedAlgorithm.setlowRefLevel(value);
            }
        }

        /// <summary>
        /// This property is set-only and forwards the push-pull flag to the selected algorithm's
        /// PushPullState.
        /// </summary>
        public virtual bool PowerEnergyPowerLossPushPullState
        {
            set
            {
                aSelectedAlgorithm.PushPullState = value;
            }
        }

        /// <summary>
        /// This property and PowerEnergyRefLevel both assign RefLevel on the selected algorithm, so
        /// the later of the two assignments is the one kept.
        /// </summary>
        public virtual double PowerEnergyPowerLossRefLevel
        {
            set
            {
                aSelectedAlgorithm.RefLevel = value;
            }
        }

        /// <summary>
        /// This property shares RefLevel with PowerEnergyPowerLossRefLevel, so either one
        /// overwrites the other.
        /// </summary>
        public virtual double PowerEnergyRefLevel
        {
            set
            {
                aSelectedAlgorithm.RefLevel = value;
            }
        }

        /// <summary>
        /// The getter reads vgLevel and the setter uses SwitchingLossvgLevel. Saved keys for it
        /// carry a trailing space, as in "VG Level ".
        /// </summary>
        public virtual double SwitchingLossvgLevel
        {
            get
            {
                return aSelectedAlgorithm.vgLevel;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossvgLevel = value;
            }
        }

        /// <summary>
        /// The getter reads switchOnEnabled and the setter uses SwitchingLossswitchOnEnabled. Its
        /// saved keys also end with a space, as in "SwitchON Enabled ".
        /// </summary>
        public virtual bool SwitchingLossswitchOnEnabled
        {
            get
            {
                return aSelectedAlgorithm.switchOnEnabled;
            }
            set
            {
                aSelectedAlgorithm.SwitchingLossswitchOnEnabled = value;
            }
        }

        /// <summary>
        /// Constructor for initializing Power and Energy Class
        /// </summary>
        /// <param name="aParent"></param>
        public PowerDissipationAlgorithm(TM.AbstractMeasurement aParent)
            : base(aParent)
        {
            // Remote command registration only happens when the "beltaraProgrammable" property is
            // present; otherwise the object works without remote control.
            if ((Object) null != SupportClass.GetProperties().Get("beltaraProgrammable"))
            {
                // Registration happens before initialize, so the dispatcher already holds this
                // object while its sub-algorithm references are still unset.
                TU.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);

                intializeRGPIBCommands();
            }
            // initialize runs last and is virtual. It casts Parent to PWRMeasurement and fetches
            // both sub-algorithms, and until it returns every forwarding property would find a
            // null selection.
            initialize();
        }

        /// <summary>
        /// To Provide Settings String while Recall Setup
        /// </summary>
        /// <returns></returns>
        public virtual string defaultSettingString()
        {
            System.Text.StringBuilder strBuf = new System.Text.StringBuilder();

            // The bracketed header is what recallFromReader looks for in the first line it reads,
            // so this text can be passed directly to a text recall.
            strBuf.Append("[PowerDissipationAlgorithm]").Append(apiConstants.Constants_Fields.CRLF);

            // Lines follow the order in which recallFromReader consumes them: type, destination,
            // then 23 peak-finder values, then the same 23 switching-loss values.
            strBuf.Append("Select Type=").Append(apiConstants.DefaultValues_Fields.DEFAULT_POWER_ENERGY_TYPE).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Waveform Destination=").Append(apiConstants.DefaultValues_Fields.DEFAULT_POWER_ENERGY_MATH_DESTINATION).
                Append(apiConstants.Constants_Fields.CRLF);

            // Each entry is written as key, "=", then the default constant's text, ending with
            // CRLF.
            strBuf.Append("Peak Finder Signal Condition Enabled=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SIGNAL_CONDITION_ENABLED).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Cursor Gating Enabled=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_CURSOR_GATING_ENABLED).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder PFC Enabled=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PFC_ENABLED).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Device Type=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_DEVICE_TYPE).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder RDS on Value=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_VALUE).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder RDS on User Enabled=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_USER_ENABLED).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder VCE Value=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VCE_VALUE).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Edge Source=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_SOURCE).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Gate Voltage Enabled=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_GATE_VOLTAGE_ENABLED).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Edge Level Type=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_LEVEL_TYPE).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Absolute Ref Level=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_REF_LEVEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Absoulte Hysteresis Level=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_HYST_LEVEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Percentage Ref Level=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Percentage Hystersis Level=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_HYST_LEVEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Filter Enabled=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_FILTER_ENABLED).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder VandI Level Type=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VNI_LEVEL_TYPE).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Absolute V Level=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_V_LEVEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Absoulte I Level=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_I_LEVEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Percentage V Level=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_V_LEVEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Percentage I Level=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_I_LEVEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder NPChannel=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_NPCHANNEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder SwitchON Enabled =").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SWITCHON_ENABLED).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder VG Level =").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VG_LEVEL).
               Append(apiConstants.Constants_Fields.CRLF);

            // The switching-loss block repeats the peak-finder defaults constant for constant, so
            // both sub-algorithms start from identical settings.
            strBuf.Append("Switching Loss Signal Condition Enabled=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SIGNAL_CONDITION_ENABLED).
               Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Cursor Gating Enabled=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_CURSOR_GATING_ENABLED).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss PFC Enabled=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PFC_ENABLED).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Device Type=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_DEVICE_TYPE).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss RDS on Value=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_VALUE).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss RDS on User Enabled=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_USER_ENABLED).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss VCE Value=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VCE_VALUE).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Edge Source=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_SOURCE).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Gate Voltage Enabled=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_GATE_VOLTAGE_ENABLED).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Edge Level Type=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_LEVEL_TYPE).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Absolute Ref Level=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_REF_LEVEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Absoulte Hysteresis Level=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_HYST_LEVEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Percentage Ref Level=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Percentage Hystersis Level=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_HYST_LEVEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Filter Enabled=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_FILTER_ENABLED).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss VandI Level Type=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VNI_LEVEL_TYPE).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Absolute V Level=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_V_LEVEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Absoulte I Level=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_I_LEVEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Percentage V Level=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_V_LEVEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Percentage I Level=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_I_LEVEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss NPChannel=").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_NPCHANNEL).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss SwitchON Enabled =").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SWITCHON_ENABLED).
                Append(apiConstants.Constants_Fields.CRLF);
            // The second CRLF leaves an empty line after the last value, which recallFromReader
            // consumes with its final ReadLine.
            strBuf.Append("Switching Loss VG Level =").Append(apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VG_LEVEL).
               Append(apiConstants.Constants_Fields.CRLF).Append(apiConstants.Constants_Fields.CRLF);

            // The returned text is built afresh from constants on each call and does not read any
            // current setting.
            return strBuf.ToString();
        }

        /// <summary>
        /// Implementation of Power dissipation measurement execution to be handled
        /// </summary>
        public override void execute()
        {
            // Execution goes to whichever algorithm was selected last. pwrExecute in this class
            // does nothing of its own.
            SelectedAlgorithm.execute();
        }
        /// <summary>
        /// Initialize Power and Energy RGPIB Commands
        /// </summary>
        private void intializeRGPIBCommands()
        {
        }

        /// <summary>
        /// Implementation of Measurement options change to initialize Remote Interface Commands - MEAS SELECT
        /// </summary>
        /// <param name="event_sender"></param>
        /// <param name="anEvt"></param>
        public override void propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
        {
            try
            {
                // A null event is ignored before any of its fields is read.
                if ((Object) null == anEvt)
                {
                    return;
                }

                // A null property name makes the Equals below throw, and the catch at the end
                // reports that instead of passing it on.
                string propertyName = anEvt.PropertyName;
           
                // Measurment Options Parameters
                // Implementation of MEAS SELECT command
                if (propertyName.Equals(apiConstants.RGPIBPropertyNames_Fields.RGPIB_PD_MEAS_TYPE))
                {
                    //	Set the Result at next opportunity
                    string result = (string) anEvt.NewValue;
                    // NewValue is cast directly to string, so a value of another type throws
                    // InvalidCastException into the catch. A null value skips both branches, and
                    // no acknowledgement is fired.
                    if ((Object) null != result)
                    {
                        // Only the exact, case-sensitive text "Switching Loss" changes the
                        // measurement type. Any other text, including a peak-finder name, leaves
                        // the selection as it is.
                        if (result.Equals("Switching Loss"))
                        {
                            // Going through the property means the switch resets the parent once
                            // setupInit has run, and it raises the measurement-type change event.
                            PowerEnergyMeasurementType = apiConstants.Constants_Fields.MEAS_POWER_ENERGY_SWITCHINGLOSS_ADVANCED;
                            // After the switch, the remote property is fired again with a null old
                            // value and an empty new value, the same acknowledgement the other
                            // branch sends.
                            firePropertyChange(apiConstants.RGPIBPropertyNames_Fields.RGPIB_PD_MEAS_TYPE, null, "");
                        }
                        else
                        {
                            // For text other than "Switching Loss", only the acknowledgement is
                            // sent, and the type and selection stay unchanged.
                            firePropertyChange(apiConstants.RGPIBPropertyNames_Fields.RGPIB_PD_MEAS_TYPE, null, "");
                        }
                    }

                }
            }
            catch (System.Exception exception)
            {
                // Every exception in this handler, including bad casts and nulls, is written as a
                // stack trace to standard output and is not rethrown.
                SupportClass.WriteStackTrace(exception, System.Console.Out);
            }
        }

        /// <summary>
        /// Implementation of MEAS SELECT command to RGPIB 
        /// </summary>
        /// <returns></returns>
        public override ArrayList submitPropertyNames()
        {
            // Only the measurement-type property is registered. The list is wrapped with
            // ArrayList.Synchronized, and the capacity of 10 is just an initial size for its
            // single entry.
            ArrayList tempArrayList = System.Collections.ArrayList.Synchronized(new ArrayList(10));
            tempArrayList.Add(apiConstants.RGPIBPropertyNames_Fields.RGPIB_PD_MEAS_TYPE);
            return tempArrayList;
        }
        
        /// <summary>
        /// This is an ordinary overridden method, not the C# destructor. Clearing the flag makes
        /// later type changes skip performReset until setupInit runs again.
        /// </summary>
        public override void finalize()
        {
            isMeasurementRun = false;
        }

        /// <summary>
        /// Exception Catch
        /// </summary>
        /// <param name="exception"></param>
        private void handleException(System.Exception exception)
        {
            // The stack trace goes to standard output, the same place propertyChange writes its
            // exceptions.
            SupportClass.WriteStackTrace(exception, System.Console.Out);
        }

        /// <summary>
        /// Initialize the Power and Energy
        /// </summary>
        protected internal virtual void initialize()
        {
            // Parent must be a PWRMeasurement; otherwise this cast throws InvalidCastException
            // while the constructor is still running.
            PWRMeasurement parent = (PWRMeasurement) Parent;
            // The casts require getAlgorithm to return these concrete types for the two keys. A
            // null return passes the cast and leaves the field null.
            aPeakFinderAlgorithm = (PeakFinderAlgorithm)parent.getAlgorithm(apiConstants.Constants.HI_POWER_FINDER);
            aSwitchingLossAlgorithm = (SwitchingLossAdvancedAlgorithm)parent.getAlgorithm(apiConstants.Constants.SWITCHING_LOSS);
            // The peak finder is selected here whatever measType holds. measType starts from
            // DEFAULT_POWER_ENERGY_TYPE, so the two agree only if that default names the peak
            // finder or the type is set later.
            aSelectedAlgorithm = aPeakFinderAlgorithm;
            // The flag starts false, so type changes made before the first setupInit never reset
            // the parent.
            isMeasurementRun = false;
        }

        /// <summary>
        /// To Perform reset the state before acquiring on Math Trace
        ///  Sequence of calculations is performed avoiding dependency problem
        /// </summary>
        protected internal virtual void performReset()
        {
            // The guard keeps resets from reaching the parent before any setup has run. Once
            // setupInit has set the flag, results are cleared first and the scope parameters are
            // reset after them.
            if (isMeasurementRun)
            {
                ((PWRMeasurement) Parent).resetResults();
                ((PWRMeasurement) Parent).resetScopeParameters();
            }
        }

        /// <summary>
        /// To execute before Waveform Acquisition
        /// </summary>
        /// <param name="currentItem"></param>
        public override void preExecute(object currentItem)
        {
            // The item passed in goes unchanged to the selected algorithm's preExecute.
            SelectedAlgorithm.preExecute(currentItem);
        }

        /// <summary>
        /// Implementation of process to performed after Waveform Acquisition
        /// </summary>
        public override void pwrExecute()
        {
        }

        /// <summary>
        /// To recall measurement settings of power and energy from saved setup file
        /// </summary>
        /// <param name="aReader"></param>
        public virtual void recallFromReader(StreamReader aReader)
        {
            string line, str;
            double val;
            int index = 0;

            Pwr2SaveRecallDispatcher saveRecallDispatcher = PWR2App.Application.SaveRecallDispatcher;

            try
            {
                // A null from ReadLine at end of stream becomes an empty string, so the header
                // test fails and the method returns without changing anything.
                line = aReader.ReadLine() ?? "";
            }
            catch (IOException ioExcpt)
            {
                // A read failure is treated like an empty line and leads to the same early return.
                line = "";
            }

            // The header is searched for anywhere in the first line, so text before the bracket is
            // tolerated. That line has been consumed whether or not it matches.
            index = line.IndexOf("[PowerDissipationAlgorithm]");

            // When the header is missing, the reader has still moved on by one line, which a
            // caller trying another section must allow for.
            if (-1 == index)
            {
                // Not the power and energy saved recall data section
                return;
            }

            // Power and Energy Type
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            // The literal text "invalid" is replaced with the default type. Any other string, even
            // one that names neither algorithm, is applied as read.
            if (str.Equals("invalid"))
            {
                str = apiConstants.DefaultValues_Fields.DEFAULT_POWER_ENERGY_TYPE;
            }
            // Setting the type through the property may reset the parent's results, and it changes
            // the selection before any sub-algorithm value is restored.
            PowerEnergyMeasurementType = str;


            // Power and Energy Overview Waveform Destination
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            // The destination gets the same "invalid" fallback, and its setter raises an event
            // only when the value actually changes.
            if (str.Equals("invalid"))
            {
                str = apiConstants.DefaultValues_Fields.DEFAULT_POWER_ENERGY_MATH_DESTINATION;
            }
            PowerEnergyMathWaveformDestination = str;

            // Peak Finder Config Parameters
            // Peak Finder Signal Condition Enabled
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            // The text "true" in any letter case enables the option; any other text, including
            // "invalid", leaves it disabled.
            if (str.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                // Each read takes the next line of the section, so the order here must match
                // saveToStream and defaultSettingString exactly. Adding or removing a setting on
                // one side shifts every later value onto the wrong field.
                aPeakFinderAlgorithm.SwitchingLossSignalConditionEnabled = true;
            }
            else
            {
                aPeakFinderAlgorithm.SwitchingLossSignalConditionEnabled = false;
            }

            // Peak Finder Cursor Gating Enabled
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                aPeakFinderAlgorithm.SwitchingLossCursorGatingEnabled = true;
            }
            else
            {
                aPeakFinderAlgorithm.SwitchingLossCursorGatingEnabled = false;
            }

            //****** PFC Configurations ******** 
            // Peak Finder PFC Enabled
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                aPeakFinderAlgorithm.SwitchingLossPFCEnabled = true;
            }
            else
            {
                aPeakFinderAlgorithm.SwitchingLossPFCEnabled = false;
            }

            // Peak Finder Device Type
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("invalid"))
            {
                str = apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_DEVICE_TYPE;
            }
            // Peak-finder values are written to that instance directly rather than through the
            // forwarding properties, so both sub-algorithms are restored whichever type was
            // selected above.
            aPeakFinderAlgorithm.SwitchingLossDeviceType = str;

            // Peak Finder RdsON Value
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            // Numeric values are applied exactly as the dispatcher returns them, with no "invalid"
            // substitution or range check.
            aPeakFinderAlgorithm.SwitchingLossRdsON = val;

            // Peak Finder RDS on Value
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            // This boolean comes right after the RdsON value in the stream and matches the "RDS on
            // User Enabled" line.
            if (str.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                aPeakFinderAlgorithm.SwitchingLossrdsOnValueEnabled = true;
            }
            else
            {
                aPeakFinderAlgorithm.SwitchingLossrdsOnValueEnabled = false;
            }

            // Peak Finder VCE Value
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aPeakFinderAlgorithm.SwitchingLossVCEValue = val;

            // Peak Finder Edge Source
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("invalid"))
            {
                str = apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_SOURCE;
            }
            // String settings are the only ones with a fallback: "invalid" is replaced by the
            // edge-source default.
            aPeakFinderAlgorithm.SwitchingLossEdgeSource = str;

            //Peak Finder Gate Voltage Enabled
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                aPeakFinderAlgorithm.SwitchingLossGateVoltage = true;
            }
            else
            {
                aPeakFinderAlgorithm.SwitchingLossGateVoltage = false;
            }

            //Peak Finder Edge Level Type
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("invalid"))
            {
                str = apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_LEVEL_TYPE;
            }
            // The edge level type gets its own default when the stored text is "invalid".
            aPeakFinderAlgorithm.SwitchingLossEdgeLevelType = str;


            // Peak Finder Absolute Ref Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aPeakFinderAlgorithm.SwitchingLossAbsoluteRefLevel = val;

            // Peak Finder Absoulte Hysteresis Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            // Reference and hysteresis levels come in pairs, absolute first and then percentage,
            // matching the write order.
            aPeakFinderAlgorithm.SwitchingLossAbsoluteHystLevel = val;

            // Peak Finder Percentage Ref Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aPeakFinderAlgorithm.SwitchingLossPercentageRefLevel = val;

            // Peak Finder Percentage Hystersis Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aPeakFinderAlgorithm.SwitchingLossPercentageHystLevel = val;

            // Peak Finder Filter Enabled
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                aPeakFinderAlgorithm.SwitchingLossFilterEnabled = true;
            }
            else
            {
                aPeakFinderAlgorithm.SwitchingLossFilterEnabled = false;
            }

            //Peak Finder VandI Level Type
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("invalid"))
            {
                str = apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VNI_LEVEL_TYPE;
            }
            // "invalid" here becomes the default V-and-I level type.
            aPeakFinderAlgorithm.SwitchingLossVnILevelType = str;

            // Peak Finder Absolute V Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aPeakFinderAlgorithm.SwitchingLossAbsoluteVLevel = val;

            // Peak Finder Absolute I Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aPeakFinderAlgorithm.SwitchingLossAbsoluteILevel = val;

            // Peak Finder Percentage V Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aPeakFinderAlgorithm.SwitchingLossPercentageVLevel = val;

            // Peak Finder Percentage I Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aPeakFinderAlgorithm.SwitchingLossPercentageILevel = val;

            // Peak Finder NPChannel
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("invalid"))
            {
                str = apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_NPCHANNEL;
            }
            // The NP channel falls back to DEFAULT_SWITCHING_LOSS_NPCHANNEL and is set through the
            // sub-algorithm's own setter, which this class does not expose.
            aPeakFinderAlgorithm.SwitchingLossNPchannel = str;

            // Peak Finder SwitchON Enabled
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                aPeakFinderAlgorithm.SwitchingLossswitchOnEnabled = true;
            }
            else
            {
                aPeakFinderAlgorithm.SwitchingLossswitchOnEnabled = false;
            }

            // Peak Finder VG Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            // This is the 23rd and last peak-finder value; the next line starts the switching-loss
            // block in the same order.
            aPeakFinderAlgorithm.SwitchingLossvgLevel = val;

            // Switching Loss Config Parameters
            //Switching Loss Signal Condition Enabled
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                // The switching-loss block mirrors the peak-finder block field for field and is
                // applied directly to aSwitchingLossAlgorithm.
                aSwitchingLossAlgorithm.SwitchingLossSignalConditionEnabled = true;
            }
            else
            {
                aSwitchingLossAlgorithm.SwitchingLossSignalConditionEnabled = false;
            }

            // Switching Loss Cursor Gating Enabled
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                aSwitchingLossAlgorithm.SwitchingLossCursorGatingEnabled = true;
            }
            else
            {
                aSwitchingLossAlgorithm.SwitchingLossCursorGatingEnabled = false;
            }

            //****** PFC Configurations ********
            // Switching Loss PFC Enabled
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                aSwitchingLossAlgorithm.SwitchingLossPFCEnabled = true;
            }
            else
            {
                aSwitchingLossAlgorithm.SwitchingLossPFCEnabled = false;
            }

            //Switching Loss Device Type
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("invalid"))
            {
                str = apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_DEVICE_TYPE;
            }
            // As in the peak-finder block, an "invalid" device type falls back to the shared
            // default constant.
            aSwitchingLossAlgorithm.SwitchingLossDeviceType = str;

            // Switching Loss RdsON Value
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aSwitchingLossAlgorithm.SwitchingLossRdsON = val;

            // Switching Loss RDS on Value
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                aSwitchingLossAlgorithm.SwitchingLossrdsOnValueEnabled = true;
            }
            else
            {
                aSwitchingLossAlgorithm.SwitchingLossrdsOnValueEnabled = false;
            }

            //Switching Loss VCE Value
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aSwitchingLossAlgorithm.SwitchingLossVCEValue = val;

            // Switching Loss Edge Source
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("invalid"))
            {
                str = apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_SOURCE;
            }
            // The same edge-source default serves both blocks.
            aSwitchingLossAlgorithm.SwitchingLossEdgeSource = str;

            //Switching Loss Gate Voltage Enabled
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                aSwitchingLossAlgorithm.SwitchingLossGateVoltage = true;
            }
            else
            {
                aSwitchingLossAlgorithm.SwitchingLossGateVoltage = false;
            }

            //Switching Loss Edge Level Type
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("invalid"))
            {
                str = apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_LEVEL_TYPE;
            }
            aSwitchingLossAlgorithm.SwitchingLossEdgeLevelType = str;

            // Switching Loss Absolute Ref Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aSwitchingLossAlgorithm.SwitchingLossAbsoluteRefLevel = val;

            // Switching Loss Absoulte Hysteresis Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aSwitchingLossAlgorithm.SwitchingLossAbsoluteHystLevel = val;

            // Switching Loss Percentage Ref Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aSwitchingLossAlgorithm.SwitchingLossPercentageRefLevel = val;

            // Switching Loss Percentage Hystersis Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aSwitchingLossAlgorithm.SwitchingLossPercentageHystLevel = val;

            // Switching Loss Filter Enabled
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                aSwitchingLossAlgorithm.SwitchingLossFilterEnabled = true;
            }
            else
            {
                aSwitchingLossAlgorithm.SwitchingLossFilterEnabled = false;
            }

            //Switching Loss VandI Level Type
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("invalid"))
            {
                str = apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VNI_LEVEL_TYPE;
            }
            aSwitchingLossAlgorithm.SwitchingLossVnILevelType = str;

            // Switching Loss Absolute V Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aSwitchingLossAlgorithm.SwitchingLossAbsoluteVLevel = val;

            // Switching Loss Absolute I Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aSwitchingLossAlgorithm.SwitchingLossAbsoluteILevel = val;

            // Switching Loss Percentage V Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aSwitchingLossAlgorithm.SwitchingLossPercentageVLevel = val;

            // Switching Loss Percentage I Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            aSwitchingLossAlgorithm.SwitchingLossPercentageILevel = val;

            // Switching Loss NPChannel
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("invalid"))
            {
                str = apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_NPCHANNEL;
            }
            // The switching-loss NP channel also uses the shared default when "invalid" is read.
            aSwitchingLossAlgorithm.SwitchingLossNPchannel = str;

            // Switching Loss SwitchON Enabled
            str = TU.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (str.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                aSwitchingLossAlgorithm.SwitchingLossswitchOnEnabled = true;
            }
            else
            {
                aSwitchingLossAlgorithm.SwitchingLossswitchOnEnabled = false;
            }

            // Switching Loss VG Level
            val = TU.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
            // This is the last of the 48 values after the header; two belong to the measurement
            // and 23 to each sub-algorithm.
            aSwitchingLossAlgorithm.SwitchingLossvgLevel = val;
            // Only this final read is guarded. A failure in any earlier read propagates to the
            // caller, with the settings before it already applied. This read consumes the empty
            // line that ends a saved section.
            try
            {
                // Read End of Power and Energy Setup 
                line = aReader.ReadLine();
            }
            catch (IOException e)
            {
                // An I/O failure on the closing line is written as a stack trace to standard
                // error, and the restored settings remain.
                SupportClass.WriteStackTrace(e, Console.Error);
            }
            catch (Exception exception)
            {
                // Any other failure prints only the type name followed by ".propertyChange:" to
                // standard output, without the exception details.
                Console.Out.WriteLine(GetType().FullName + ".propertyChange:");
            }
        }
        
        /// <summary>
        /// To Manage Results of the execution of Message
        /// </summary>
        public override void resultsReady()
        {
            // Results handling goes to the currently selected algorithm, matching execute and
            // preExecute.
            SelectedAlgorithm.resultsReady();
        }

        /// <summary>
        /// To Save the property values to Setup
        /// </summary>
        /// <param name="srXmlDocument"></param>
        public void SetProperties(XmlDocument srXmlDocument)
        {
            // When no section comes back, the document is left unchanged and no value is written.
            XmlElement xmlSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "PowerDissipationAlgorithm");
            if (null != xmlSection)
            {
                // The keys here must match LoadProperties character for character, because
                // GetValue looks up the same literals. That includes the missing space in "Peak
                // FinderGate Voltage Enabled" and the trailing spaces after "SwitchON Enabled" and
                // "VG Level". The type written is the stored string, which can differ from the
                // running algorithm if SelectedAlgorithm was set directly.
                bool valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Select Type",
                            PowerEnergyMeasurementType.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Waveform Destination",
                                         PowerEnergyMathWaveformDestination.ToString());
                // bool.ToString gives "True" or "False", which bool.Parse in LoadProperties
                // accepts.
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Signal Condition Enabled",
                                         aPeakFinderAlgorithm.SwitchingLossSignalConditionEnabled.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Cursor Gating Enabled",
                                         aPeakFinderAlgorithm.SwitchingLossCursorGatingEnabled.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder PFC Enabled",
                                         aPeakFinderAlgorithm.SwitchingLossPFCEnabled.ToString());
                // ToString on a string setting throws NullReferenceException if the sub-algorithm
                // holds null. That stops the section part-way, with the earlier keys already
                // written.
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Device Type",
                                          aPeakFinderAlgorithm.SwitchingLossDeviceType.ToString());
                // double.ToString uses the current culture, and LoadProperties parses with
                // double.Parse in the current culture. A file therefore round-trips only under the
                // same number format; for example, 0.5 is written as "0,5" under a culture with a
                // comma decimal separator.
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder RDS on Value",
                                         aPeakFinderAlgorithm.SwitchingLossRdsON.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder RDS on User Enabled",
                                         aPeakFinderAlgorithm.SwitchingLossrdsOnValueEnabled.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder VCE Value",
                                         aPeakFinderAlgorithm.SwitchingLossVCEValue.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Edge Source",
                                         aPeakFinderAlgorithm.SwitchingLossEdgeSource.ToString());
                // This key has no space between "Finder" and "Gate"; LoadProperties reads the
                // identical spelling.
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak FinderGate Voltage Enabled",
                                         aPeakFinderAlgorithm.SwitchingLossGateVoltage.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Edge Level Type",
                                         aPeakFinderAlgorithm.SwitchingLossEdgeLevelType.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Absolute Ref Level",
                                         aPeakFinderAlgorithm.SwitchingLossAbsoluteRefLevel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Absoulte Hysteresis Level",
                                         aPeakFinderAlgorithm.SwitchingLossAbsoluteHystLevel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Percentage Ref Level",
                                         aPeakFinderAlgorithm.SwitchingLossPercentageRefLevel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Percentage Hystersis Level",
                                         aPeakFinderAlgorithm.SwitchingLossPercentageHystLevel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Filter Enabled",
                                         aPeakFinderAlgorithm.SwitchingLossFilterEnabled.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder VandI Level Type",
                                         aPeakFinderAlgorithm.SwitchingLossVnILevelType.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Absolute V Level",
                                         aPeakFinderAlgorithm.SwitchingLossAbsoluteVLevel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Absolute I Level",
                                         aPeakFinderAlgorithm.SwitchingLossAbsoluteILevel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Percentage V Level",
                                         aPeakFinderAlgorithm.SwitchingLossPercentageVLevel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Percentage I Level",
                                         aPeakFinderAlgorithm.SwitchingLossPercentageILevel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder NPChannel",
                                         aPeakFinderAlgorithm.SwitchingLossNPchannel.ToString());
                // The trailing space is part of the key and must be kept on both the save and the
                // load side.
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder SwitchON Enabled ",
                                         aPeakFinderAlgorithm.SwitchingLossswitchOnEnabled.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder VG Level ",
                                         aPeakFinderAlgorithm.SwitchingLossvgLevel.ToString());
                // The switching-loss values follow under the same key suffixes, read from
                // aSwitchingLossAlgorithm directly rather than from the selection.
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Signal Condition Enabled",
                                         aSwitchingLossAlgorithm.SwitchingLossSignalConditionEnabled.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Cursor Gating Enabled",
                                         aSwitchingLossAlgorithm.SwitchingLossCursorGatingEnabled.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss PFC Enabled",
                                         aSwitchingLossAlgorithm.SwitchingLossPFCEnabled.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Device Type",
                                          aSwitchingLossAlgorithm.SwitchingLossDeviceType.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss RDS on Value",
                                         aSwitchingLossAlgorithm.SwitchingLossRdsON.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss RDS on User Enabled",
                                         aSwitchingLossAlgorithm.SwitchingLossrdsOnValueEnabled.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss VCE Value",
                                         aSwitchingLossAlgorithm.SwitchingLossVCEValue.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Edge Source",
                                         aSwitchingLossAlgorithm.SwitchingLossEdgeSource.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Gate Voltage Enabled",
                                         aSwitchingLossAlgorithm.SwitchingLossGateVoltage.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Edge Level Type",
                                         aSwitchingLossAlgorithm.SwitchingLossEdgeLevelType.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Absolute Ref Level",
                                         aSwitchingLossAlgorithm.SwitchingLossAbsoluteRefLevel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Absoulte Hysteresis Level",
                                         aSwitchingLossAlgorithm.SwitchingLossAbsoluteHystLevel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Percentage Ref Level",
                                         aSwitchingLossAlgorithm.SwitchingLossPercentageRefLevel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Percentage Hystersis Level",
                                         aSwitchingLossAlgorithm.SwitchingLossPercentageHystLevel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Filter Enabled",
                                         aSwitchingLossAlgorithm.SwitchingLossFilterEnabled.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss VandI Level Type",
                                         aSwitchingLossAlgorithm.SwitchingLossVnILevelType.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Absolute V Level",
                                         aSwitchingLossAlgorithm.SwitchingLossAbsoluteVLevel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Absolute I Level",
                                         aSwitchingLossAlgorithm.SwitchingLossAbsoluteILevel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Percentage V Level",
                                         aSwitchingLossAlgorithm.SwitchingLossPercentageVLevel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Percentage I Level",
                                         aSwitchingLossAlgorithm.SwitchingLossPercentageILevel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss NPChannel",
                                         aSwitchingLossAlgorithm.SwitchingLossNPchannel.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss SwitchON Enabled ",
                                         aSwitchingLossAlgorithm.SwitchingLossswitchOnEnabled.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss VG Level ",
                                         aSwitchingLossAlgorithm.SwitchingLossvgLevel.ToString());
            }
        }

        /// <summary>
        /// To Set Default property values to setup file
        /// </summary>
        /// <param name="srXmlDocument"></param>
        public void SetDefaultProperties(XmlDocument srXmlDocument)
        {
            // This uses the same section name and keys as SetProperties, so LoadProperties can
            // read either result.
            XmlElement xmlSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "PowerDissipationAlgorithm");
            if (null != xmlSection)
            {
                // Every value here comes from the default constants, not from the current settings
                // of either sub-algorithm.
                bool valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Select Type",
                            apiConstants.DefaultValues_Fields.DEFAULT_POWER_ENERGY_TYPE.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Waveform Destination",
                                         apiConstants.DefaultValues_Fields.DEFAULT_POWER_ENERGY_MATH_DESTINATION.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Signal Condition Enabled",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SIGNAL_CONDITION_ENABLED.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Cursor Gating Enabled",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_CURSOR_GATING_ENABLED.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder PFC Enabled",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PFC_ENABLED.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Device Type",
                                          apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_DEVICE_TYPE.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder RDS on Value",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_VALUE.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder RDS on User Enabled",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_USER_ENABLED.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder VCE Value",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VCE_VALUE.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Edge Source",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_SOURCE.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak FinderGate Voltage Enabled",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_GATE_VOLTAGE_ENABLED.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Edge Level Type",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_LEVEL_TYPE.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Absolute Ref Level",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_REF_LEVEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Absoulte Hysteresis Level",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_HYST_LEVEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Percentage Ref Level",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Percentage Hystersis Level",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_HYST_LEVEL.ToString());
                // The peak-finder filter entry is written as the literal False, while the
                // switching-loss filter entry below uses DEFAULT_SWITCHING_LOSS_FILTER_ENABLED.
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Filter Enabled",
                                         false.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder VandI Level Type",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VNI_LEVEL_TYPE.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Absolute V Level",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_V_LEVEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Absolute I Level",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_I_LEVEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Percentage V Level",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_V_LEVEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder Percentage I Level",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_I_LEVEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder NPChannel",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_NPCHANNEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder SwitchON Enabled ",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SWITCHON_ENABLED.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Peak Finder VG Level ",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VG_LEVEL.ToString());
                // The switching-loss defaults repeat the peak-finder constants in the same key
                // order.
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Signal Condition Enabled",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SIGNAL_CONDITION_ENABLED.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Cursor Gating Enabled",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_CURSOR_GATING_ENABLED.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss PFC Enabled",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PFC_ENABLED.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Device Type",
                                          apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_DEVICE_TYPE.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss RDS on Value",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_VALUE.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss RDS on User Enabled",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_USER_ENABLED.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss VCE Value",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VCE_VALUE.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Edge Source",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_SOURCE.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Gate Voltage Enabled",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_GATE_VOLTAGE_ENABLED.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Edge Level Type",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_EDGE_LEVEL_TYPE.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Absolute Ref Level",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_REF_LEVEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Absoulte Hysteresis Level",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_HYST_LEVEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Percentage Ref Level",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Percentage Hystersis Level",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_HYST_LEVEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Filter Enabled",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_FILTER_ENABLED.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss VandI Level Type",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VNI_LEVEL_TYPE.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Absolute V Level",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_V_LEVEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Absolute I Level",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_ABSOLUTE_I_LEVEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Percentage V Level",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_V_LEVEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss Percentage I Level",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_I_LEVEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss NPChannel",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_NPCHANNEL.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss SwitchON Enabled ",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SWITCHON_ENABLED.ToString());
                valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Switching Loss VG Level ",
                                         apiConstants.DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VG_LEVEL.ToString());
            }
        }


        /// <summary>
        /// Restores the settings from the XML section written by SetProperties or
        /// SetDefaultProperties. A missing section leaves every setting unchanged.
        /// </summary>
        public void LoadProperties(XmlDocument srXmlDocument)
        {
            XmlElement xmlSection = SaveRecallXmlUtility.GetSection(srXmlDocument, "PowerDissipationAlgorithm");
            if (null != xmlSection)
            {
                // Power and Energy Type
                string str = SaveRecallXmlUtility.GetValue(xmlSection, "Select Type");
              
                // Unlike the text recall, there is no "invalid" fallback: the stored string goes
                // to the property as it is. If GetValue returns null, the setter's Equals call
                // throws.
                PowerEnergyMeasurementType = str;

                // Power and Energy Overview Waveform Destination
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Waveform Destination");
               
                // The destination setter raises its change event only when the loaded value
                // differs from the current one.
                PowerEnergyMathWaveformDestination = str;

                // Peak Finder Config Parameters
                // Peak Finder Signal Condition Enabled
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder Signal Condition Enabled");
                // bool.Parse accepts "True" or "False" in any letter case, with surrounding
                // whitespace, and throws FormatException for any other text. Nothing here catches
                // it, so the caller receives the exception with the earlier settings already
                // applied.
                if (bool.Parse(str))
                {
                    aPeakFinderAlgorithm.SwitchingLossSignalConditionEnabled = true;
                }
                else
                {
                    aPeakFinderAlgorithm.SwitchingLossSignalConditionEnabled = false;
                }

                // Peak Finder Cursor Gating Enabled
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder Cursor Gating Enabled");
                if (bool.Parse(str))
                {
                    aPeakFinderAlgorithm.SwitchingLossCursorGatingEnabled = true;
                }
                else
                {
                    aPeakFinderAlgorithm.SwitchingLossCursorGatingEnabled = false;
                }

                //****** PFC Configurations ******** 
                // Peak Finder PFC Enabled
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder PFC Enabled");
                if (bool.Parse(str))
                {
                    aPeakFinderAlgorithm.SwitchingLossPFCEnabled = true;
                }
                else
                {
                    aPeakFinderAlgorithm.SwitchingLossPFCEnabled = false;
                }

                // Peak Finder Device Type
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder Device Type");
                // String settings are applied as read, with no substitution, straight onto the
                // peak-finder instance.
                aPeakFinderAlgorithm.SwitchingLossDeviceType = str;

                // Peak Finder RdsON Value
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder RDS on Value");
                // double.Parse throws FormatException for text that is not a number in the current
                // culture, which stops the load at this key.
                aPeakFinderAlgorithm.SwitchingLossRdsON = double.Parse(str);

                // Peak Finder RDS on Value
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder RDS on User Enabled");
                if (bool.Parse(str))
                {
                    aPeakFinderAlgorithm.SwitchingLossrdsOnValueEnabled = true;
                }
                else
                {
                    aPeakFinderAlgorithm.SwitchingLossrdsOnValueEnabled = false;
                }

                // Peak Finder VCE Value
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder VCE Value");
                aPeakFinderAlgorithm.SwitchingLossVCEValue = double.Parse(str);

                // Peak Finder Edge Source
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder Edge Source");
                aPeakFinderAlgorithm.SwitchingLossEdgeSource = str;

                //Peak Finder Gate Voltage Enabled
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak FinderGate Voltage Enabled");
                if (bool.Parse(str))
                {
                    aPeakFinderAlgorithm.SwitchingLossGateVoltage = true;
                }
                else
                {
                    aPeakFinderAlgorithm.SwitchingLossGateVoltage = false;
                }

                //Peak Finder Edge Level Type
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder Edge Level Type");
                aPeakFinderAlgorithm.SwitchingLossEdgeLevelType = str;

                // Peak Finder Absolute Ref Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder Absolute Ref Level");
                aPeakFinderAlgorithm.SwitchingLossAbsoluteRefLevel = double.Parse(str);

                // Peak Finder Absoulte Hysteresis Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder Absoulte Hysteresis Level");
                aPeakFinderAlgorithm.SwitchingLossAbsoluteHystLevel = double.Parse(str);

                // Peak Finder Percentage Ref Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder Percentage Ref Level");
                aPeakFinderAlgorithm.SwitchingLossPercentageRefLevel = double.Parse(str);

                // Peak Finder Percentage Hystersis Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder Percentage Hystersis Level");
                aPeakFinderAlgorithm.SwitchingLossPercentageHystLevel = double.Parse(str);

                // Peak Finder Filter Enabled
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder Filter Enabled");
                if (bool.Parse(str))
                {
                    aPeakFinderAlgorithm.SwitchingLossFilterEnabled = true;
                }
                else
                {
                    aPeakFinderAlgorithm.SwitchingLossFilterEnabled = false;
                }

                //Peak Finder VandI Level Type
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder VandI Level Type");
                aPeakFinderAlgorithm.SwitchingLossVnILevelType = str;

                // Peak Finder Absolute V Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder Absolute V Level");
                aPeakFinderAlgorithm.SwitchingLossAbsoluteVLevel = double.Parse(str);

                // Peak Finder Absolute I Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder Absolute I Level");
                aPeakFinderAlgorithm.SwitchingLossAbsoluteILevel = double.Parse(str);

                // Peak Finder Percentage V Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder Percentage V Level");
                aPeakFinderAlgorithm.SwitchingLossPercentageVLevel = double.Parse(str);

                // Peak Finder Percentage I Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder Percentage I Level");
                aPeakFinderAlgorithm.SwitchingLossPercentageILevel = double.Parse(str);

                // Peak Finder NPChannel
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder NPChannel");
                aPeakFinderAlgorithm.SwitchingLossNPchannel = str;

                // Peak Finder SwitchON Enabled
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder SwitchON Enabled ");
                if (bool.Parse(str))
                {
                    aPeakFinderAlgorithm.SwitchingLossswitchOnEnabled = true;
                }
                else
                {
                    aPeakFinderAlgorithm.SwitchingLossswitchOnEnabled = false;
                }

                // Peak Finder VG Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Peak Finder VG Level ");
                aPeakFinderAlgorithm.SwitchingLossvgLevel = double.Parse(str);

                // Switching Loss Config Parameters
                //Switching Loss Signal Condition Enabled
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss Signal Condition Enabled");
                // From here on, values go directly to aSwitchingLossAlgorithm, so both algorithms
                // are loaded whichever one the type selected.
                if (bool.Parse(str))
                {
                    aSwitchingLossAlgorithm.SwitchingLossSignalConditionEnabled = true;
                }
                else
                {
                    aSwitchingLossAlgorithm.SwitchingLossSignalConditionEnabled = false;
                }

                // Switching Loss Cursor Gating Enabled
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss Cursor Gating Enabled");
                if (bool.Parse(str))
                {
                    aSwitchingLossAlgorithm.SwitchingLossCursorGatingEnabled = true;
                }
                else
                {
                    aSwitchingLossAlgorithm.SwitchingLossCursorGatingEnabled = false;
                }

                //****** PFC Configurations ******** 
                // Switching Loss PFC Enabled
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss PFC Enabled");
                if (bool.Parse(str))
                {
                    aSwitchingLossAlgorithm.SwitchingLossPFCEnabled = true;
                }
                else
                {
                    aSwitchingLossAlgorithm.SwitchingLossPFCEnabled = false;
                }

                //Switching Loss Device Type
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss Device Type");
                aSwitchingLossAlgorithm.SwitchingLossDeviceType = str;

                // Switching Loss RdsON Value
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss RDS on Value");
                aSwitchingLossAlgorithm.SwitchingLossRdsON = double.Parse(str);

                // Switching Loss RDS on Value
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss RDS on User Enabled");
                if (bool.Parse(str))
                {
                    aSwitchingLossAlgorithm.SwitchingLossrdsOnValueEnabled = true;
                }
                else
                {
                    aSwitchingLossAlgorithm.SwitchingLossrdsOnValueEnabled = false;
                }

                //Switching Loss VCE Value
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss VCE Value");
                aSwitchingLossAlgorithm.SwitchingLossVCEValue = double.Parse(str);

                // Switching Loss Edge Source
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss Edge Source");
                aSwitchingLossAlgorithm.SwitchingLossEdgeSource = str;

                //Switching Loss Gate Voltage Enabled
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss Gate Voltage Enabled");
                if (bool.Parse(str))
                {
                    aSwitchingLossAlgorithm.SwitchingLossGateVoltage = true;
                }
                else
                {
                    aSwitchingLossAlgorithm.SwitchingLossGateVoltage = false;
                }

                //Switching Loss Edge Level Type
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss Edge Level Type");
                aSwitchingLossAlgorithm.SwitchingLossEdgeLevelType = str;

                // Switching Loss Absolute Ref Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss Absolute Ref Level");
                aSwitchingLossAlgorithm.SwitchingLossAbsoluteRefLevel = double.Parse(str);

                // Switching Loss Absoulte Hysteresis Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss Absoulte Hysteresis Level");
                aSwitchingLossAlgorithm.SwitchingLossAbsoluteHystLevel = double.Parse(str);

                // Switching Loss Percentage Ref Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss Percentage Ref Level");
                aSwitchingLossAlgorithm.SwitchingLossPercentageRefLevel = double.Parse(str);

                // Switching Loss Percentage Hystersis Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss Percentage Hystersis Level");
                aSwitchingLossAlgorithm.SwitchingLossPercentageHystLevel = double.Parse(str);

                // Switching Loss Filter Enabled
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss Filter Enabled");
                if (bool.Parse(str))
                {
                    aSwitchingLossAlgorithm.SwitchingLossFilterEnabled = true;
                }
                else
                {
                    aSwitchingLossAlgorithm.SwitchingLossFilterEnabled = false;
                }

                //Switching Loss VandI Level Type
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss VandI Level Type");
                aSwitchingLossAlgorithm.SwitchingLossVnILevelType = str;

                // Switching Loss Absolute V Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss Absolute V Level");
                aSwitchingLossAlgorithm.SwitchingLossAbsoluteVLevel = double.Parse(str);

                // Switching Loss Absolute I Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss Absolute I Level");
                aSwitchingLossAlgorithm.SwitchingLossAbsoluteILevel = double.Parse(str);

                // Switching Loss Percentage V Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss Percentage V Level");
                aSwitchingLossAlgorithm.SwitchingLossPercentageVLevel = double.Parse(str);

                // Switching Loss Percentage I Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss Percentage I Level");
                aSwitchingLossAlgorithm.SwitchingLossPercentageILevel = double.Parse(str);

                // Switching Loss NPChannel
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss NPChannel");
                aSwitchingLossAlgorithm.SwitchingLossNPchannel = str;

                // Switching Loss SwitchON Enabled
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss SwitchON Enabled ");
                if (bool.Parse(str))
                {
                    aSwitchingLossAlgorithm.SwitchingLossswitchOnEnabled = true;
                }
                else
                {
                    aSwitchingLossAlgorithm.SwitchingLossswitchOnEnabled = false;
                }

                // Switching Loss VG Level
                str = SaveRecallXmlUtility.GetValue(xmlSection, "Switching Loss VG Level ");
                // This is the last key of the section; the switching-loss values follow the same
                // parse rules as the peak-finder ones.
                aSwitchingLossAlgorithm.SwitchingLossvgLevel = double.Parse(str);
            }
        }


        /// <summary>
        /// Save contents of PowerDissipationAlgorithm into a stream.
        /// </summary>
        /// <param name="aStream">The BinaryWriter.</param>
        public virtual void saveToStream(BinaryWriter aStream)
        {
            string str;
            System.Text.StringBuilder strBuf = new System.Text.StringBuilder();
            // The header is the marker recallFromReader searches for in the first line it reads
            // back.
            strBuf.Append("[PowerDissipationAlgorithm]").Append(apiConstants.Constants_Fields.CRLF);

            // Type and destination come first because recallFromReader applies them before any
            // sub-algorithm value.
            strBuf.Append("Select Type=").Append(PowerEnergyMeasurementType).Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Waveform Destination=").Append(PowerEnergyMathWaveformDestination).Append(apiConstants.Constants_Fields.CRLF);

            // StringBuilder.Append(bool) writes "True" or "False", which recallFromReader accepts
            // through its case-insensitive comparison with "true".
            strBuf.Append("Peak Finder Signal Condition Enabled=").Append(aPeakFinderAlgorithm.SwitchingLossSignalConditionEnabled).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Cursor Gating Enabled=").Append(aPeakFinderAlgorithm.SwitchingLossCursorGatingEnabled).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder PFC Enabled=").Append(aPeakFinderAlgorithm.SwitchingLossPFCEnabled).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Device Type=").Append(aPeakFinderAlgorithm.SwitchingLossDeviceType).Append(apiConstants.Constants_Fields.CRLF);
            // Doubles are appended in the current culture's number format.
            strBuf.Append("Peak Finder RDS on Value=").Append(aPeakFinderAlgorithm.SwitchingLossRdsON).Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder RDS on User Enabled=").Append(aPeakFinderAlgorithm.SwitchingLossrdsOnValueEnabled).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder VCE Value=").Append(aPeakFinderAlgorithm.SwitchingLossVCEValue).Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Edge Source=").Append(aPeakFinderAlgorithm.SwitchingLossEdgeSource).Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak FinderGate Voltage Enabled=").Append(aPeakFinderAlgorithm.SwitchingLossGateVoltage).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Edge Level Type=").Append(aPeakFinderAlgorithm.SwitchingLossEdgeLevelType).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Absolute Ref Level=").Append(aPeakFinderAlgorithm.SwitchingLossAbsoluteRefLevel).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Absoulte Hysteresis Level=").Append(aPeakFinderAlgorithm.SwitchingLossAbsoluteHystLevel).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Percentage Ref Level=").Append(aPeakFinderAlgorithm.SwitchingLossPercentageRefLevel).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Percentage Hystersis Level=").Append(aPeakFinderAlgorithm.SwitchingLossPercentageHystLevel)
                .Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Filter Enabled=").Append(aPeakFinderAlgorithm.SwitchingLossFilterEnabled).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder VandI Level Type=").Append(aPeakFinderAlgorithm.SwitchingLossVnILevelType).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Absolute V Level=").Append(aPeakFinderAlgorithm.SwitchingLossAbsoluteVLevel).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Absolute I Level=").Append(aPeakFinderAlgorithm.SwitchingLossAbsoluteILevel).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finderv Percentage V Level=").Append(aPeakFinderAlgorithm.SwitchingLossPercentageVLevel).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder Percentage I Level=").Append(aPeakFinderAlgorithm.SwitchingLossPercentageILevel).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder NPChannel=").Append(aPeakFinderAlgorithm.SwitchingLossNPchannel).Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder SwitchON Enabled =").Append(aPeakFinderAlgorithm.SwitchingLossswitchOnEnabled).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Peak Finder VG Level =").Append(aPeakFinderAlgorithm.SwitchingLossvgLevel).Append(
                apiConstants.Constants_Fields.CRLF);

            // The switching-loss block starts here with the same 23 settings, in the same order as
            // the peak-finder block.
            strBuf.Append("Switching Loss Signal Condition Enabled=").Append(aSwitchingLossAlgorithm.SwitchingLossSignalConditionEnabled).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Cursor Gating Enabled=").Append(aSwitchingLossAlgorithm.SwitchingLossCursorGatingEnabled).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss PFC Enabled=").Append(aSwitchingLossAlgorithm.SwitchingLossPFCEnabled).
                Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Device Type=").Append(aSwitchingLossAlgorithm.SwitchingLossDeviceType).Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss RDS on Value=").Append(aSwitchingLossAlgorithm.SwitchingLossRdsON).Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss RDS on User Enabled=").Append(aSwitchingLossAlgorithm.SwitchingLossrdsOnValueEnabled).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss VCE Value=").Append(aSwitchingLossAlgorithm.SwitchingLossVCEValue).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Edge Source=").Append(aSwitchingLossAlgorithm.SwitchingLossEdgeSource).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Gate Voltage Enabled=").Append(aSwitchingLossAlgorithm.SwitchingLossGateVoltage).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Edge Level Type=").Append(aSwitchingLossAlgorithm.SwitchingLossEdgeLevelType).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Absolute Ref Level=").Append(aSwitchingLossAlgorithm.SwitchingLossAbsoluteRefLevel).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Absoulte Hysteresis Level=").Append(aSwitchingLossAlgorithm.SwitchingLossAbsoluteHystLevel)
                .Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Percentage Ref Level=").Append(aSwitchingLossAlgorithm.SwitchingLossPercentageRefLevel)
                .Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Percentage Hystersis Level=").Append(aSwitchingLossAlgorithm.SwitchingLossPercentageHystLevel)
                .Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Filter Enabled=").Append(aSwitchingLossAlgorithm.SwitchingLossFilterEnabled).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss VandI Level Type=").Append(aSwitchingLossAlgorithm.SwitchingLossVnILevelType).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Absolute V Level=").Append(aSwitchingLossAlgorithm.SwitchingLossAbsoluteVLevel).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Absolute I Level=").Append(aSwitchingLossAlgorithm.SwitchingLossAbsoluteILevel).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Percentage V Level=").Append(aSwitchingLossAlgorithm.SwitchingLossPercentageVLevel)
                .Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss Percentage I Level=").Append(aSwitchingLossAlgorithm.SwitchingLossPercentageILevel)
                .Append(apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss NPChannel=").Append(aSwitchingLossAlgorithm.SwitchingLossNPchannel).Append(
                apiConstants.Constants_Fields.CRLF);
            strBuf.Append("Switching Loss SwitchON Enabled =").Append(aSwitchingLossAlgorithm.SwitchingLossswitchOnEnabled).Append(
                apiConstants.Constants_Fields.CRLF);
            // The final double CRLF leaves the empty line that recallFromReader reads after the
            // last value.
            strBuf.Append("Switching Loss VG Level =").Append(aSwitchingLossAlgorithm.SwitchingLossvgLevel).Append(
                apiConstants.Constants_Fields.CRLF).Append(apiConstants.Constants_Fields.CRLF);
           
            str = strBuf.ToString();

            try
            {
                // The save dispatcher's writer puts the text in the file as plain lines.
                aStream.Write(str);
            }
            catch (IOException ioe)
            {
                // A write failure is reported to standard error and not rethrown.
                Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
            }
            catch (Exception exception)
            {
                // Other failures print only the type name followed by ".propertyChange:" to
                // standard output and are not rethrown.
                Console.Out.WriteLine(GetType().FullName + ".propertyChange:");
            }
        }
        /// <summary>
        /// Implementation of SetupInit of the power and energy such as MeasTypeChanged and Run the Measurements
        /// </summary>
        public override void setupInit()
        {
            // The base setup runs before the selected algorithm's own setup.
            base.setupInit();
            SelectedAlgorithm.setupInit();
            // Raising the flag last lets later type changes trigger performReset. If either setup
            // throws, the flag keeps its previous value.
            isMeasurementRun = true;
        }

        /// <summary>
        /// To Switch Off Math Trace when the user has already configured Configure Voltage as None .. run the state where math channels if on would be switched off.
        /// </summary>
        public virtual void switchOffMath()
        {
            beltara.apps.dso.proxies.VerticalSystemInterface _verticalProxy;
            // The vertical-system proxy comes from the shared registry and is used both to query
            // each math waveform's state and to switch it off.
            beltara.apps.dso.proxies.ScopeProxyRegistry _registry = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry;
            _verticalProxy = _registry.VerticalSystemProxy;

            // The number of math channels decides which waveforms are examined; only the counts 4
            // and 2 are handled.
            int numberOfMathChannel = PWR2App.Application.ApplicationInpts.NOOFmathChannel;
            // "1" is the state text compared with the proxy's report for each math waveform; only
            // waveforms reporting exactly "1" are switched off.
            string state = "1";
            // Whichever math waveform is configured as the voltage source stays on even while it
            // is selected.
            string voltageSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;

            // With four math channels, MATH4 and MATH3 are checked here and MATH2 and MATH1 in the
            // next block. With two channels only the next block runs, and any other count turns
            // nothing off.
            if (4 == numberOfMathChannel)
            {
                // For example, with four channels, MATH1 and MATH3 on and MATH3 as the voltage
                // source, MATH3 is skipped and only MATH1 is set to OFF.
                if (state.Equals(_verticalProxy.getSelectedStateForWaveform(apiConstants.Constants_Fields.MATH4)) &&
                    !(voltageSource.Equals(apiConstants.Constants_Fields.MATH4)))
                {
                    _verticalProxy.setSelectedStateForWaveform(apiConstants.Constants_Fields.MATH4, apiConstants.Constants_Fields.OFF);
                }
                if (state.Equals(_verticalProxy.getSelectedStateForWaveform(apiConstants.Constants_Fields.MATH3)) &&
                    !(voltageSource.Equals(apiConstants.Constants_Fields.MATH3)))
                {
                    _verticalProxy.setSelectedStateForWaveform(apiConstants.Constants_Fields.MATH3, apiConstants.Constants_Fields.OFF);
                }
            }
            // This block serves both the four-channel and the two-channel case, so MATH1 and MATH2
            // are checked whenever there are two or four channels.
            if (4 == numberOfMathChannel || 2 == numberOfMathChannel)
            {
                if (state.Equals(_verticalProxy.getSelectedStateForWaveform(apiConstants.Constants_Fields.MATH2)) &&
                    !(voltageSource.Equals(apiConstants.Constants_Fields.MATH2)))
                {
                    _verticalProxy.setSelectedStateForWaveform(apiConstants.Constants_Fields.MATH2, apiConstants.Constants_Fields.OFF);
                }
                if (state.Equals(_verticalProxy.getSelectedStateForWaveform(apiConstants.Constants_Fields.MATH1)) &&
                    !(voltageSource.Equals(apiConstants.Constants_Fields.MATH1)))
                {
                    _verticalProxy.setSelectedStateForWaveform(apiConstants.Constants_Fields.MATH1, apiConstants.Constants_Fields.OFF);
                }
            }
        }

        /// <summary>
        /// Trigger setup is delegated as well, so it follows the algorithm selected at the moment
        /// of the call.
        /// </summary>
        public override void triggerSetup()
        {
            SelectedAlgorithm.triggerSetup();
        }
    }
}
