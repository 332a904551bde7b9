/*
 * Keeps a two-tab settings pane for the turn-on time measurement in step with the shared
 * ACturnOnConfigInterface, which it reaches through PWR2App.Application.DataController. The
 * constructor builds the controls and applies default states and ranges. It wires each knob
 * model's ValueChangedEvent to UpdateDisplayValueInModel, and only then subscribes
 * MeasConfig_PropertyChanged to the config's PropertyChange event. User edits flow outward: knob
 * changes go through UpdateDisplayValueInModel, and button and dropdown handlers write their label
 * text straight into config properties. Config changes flow back through
 * MeasConfig_PropertyChanged, which moves to the UI thread and updates the control that matches
 * the property name.
 */
#region "Using"
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.View;
using beltara.dso.meas;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
#endregion
namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    /// <summary>
    /// A NavigationBasePane whose tab control holds two panels at the same position. The input
    /// panel has the converter pad and the frequency, line voltage, trigger and turn-on time knobs.
    /// The output panel has three sources, each with an On/Off pad, a channel dropdown and a
    /// voltage knob.
    /// </summary>
    public class TurnOnTimeConfigPane : Zalrotor.Scope.Applications.UI.CommonControls.NavigationBasePane
    {
        #region "Data Member Declaration"
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine3;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine4;
        /// <summary>
        /// Holds the input and output panels. Its tab list is read from the resource file in
        /// InitializeComponent rather than set in code.
        /// </summary>
        private Zalrotor.Scope.Applications.UI.CommonControls.TabEx m_objTabbedpane;
        private Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx m_objInputPanel;
        private Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx m_objOutputPanel;
        /// <summary>
        /// Two-button pad whose labels, "DC-DC" and "AC-DC", are the converter type values written
        /// to the config when clicked.
        /// </summary>
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_objConvertorButtonPad;
        /// <summary>
        /// Frequency knob in hertz, enabled only while the converter type is AC-DC.
        /// </summary>
        private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objFrequencyBeltaraDisplay;
        private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objTriggerLevelBeltaraDisplay;
        private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objMaxTurnOnTimeBeltaraDisplay;
        /// <summary>
        /// Channel selector for source 1, listing Ch1 to Ch4. It is enabled only while source 1 is
        /// On.
        /// </summary>
        private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_objSource1DropDown;
        /// <summary>
        /// Voltage knob for source 1, allowing both polarities.
        /// </summary>
        private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objSource1BeltaraDisplay;
        /// <summary>
        /// On/Off pad for source 1. The label of the clicked button becomes the source 1 state in
        /// the config.
        /// </summary>
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_objSource1ButtonPad;
        /// <summary>
        /// Sources 2 and 3 repeat the source 1 trio of pad, knob and dropdown, each with its own
        /// handlers and config properties.
        /// </summary>
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_objSource2ButtonPad;
        private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objSource2BeltaraDisplay;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_objSource2DropDown;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_objSource3DropDown;
        private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objSource3BeltaraDisplay;
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_objSource3ButtonPad;
        /// <summary>
        /// Static bold "Source" caption placed over the line voltage and trigger level knobs in the
        /// input panel.
        /// </summary>
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_objSourceLabel;
        /// <summary>
        /// Maximum line voltage knob. It is reset to a converter-specific default whenever the
        /// config reports a converter type change.
        /// </summary>
        private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objMaxVoltageBeltaraDisplay;
        /// <summary>
        /// Designer component container that Dispose releases. InitializeComponent never assigns
        /// it, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;


        #endregion
        #region "Constructor"
        /// <summary>
        /// Builds the pane completely in the constructor. When it returns, the controls show the
        /// defaults and the pane is already listening to the config, so
        /// PWR2App.Application.DataController must exist before any instance is created.
        /// </summary>
        public TurnOnTimeConfigPane()
        {

            //This call is required for the Windows Forms Designer.
            InitializeComponent();

            // This must run after InitializeComponent, because it reads and configures the
            // designer-created controls.
            Initialize();
        }

        #endregion
        #region "Methods"
        /// <summary>
        /// Puts every control into the state given by DefaultValues_Fields, not the live config.
        /// Until a PropertyChange arrives, the pane shows these defaults even if the config already
        /// holds other values.
        /// </summary>
        private void Initialize()
        {
            // Double buffering, painting only in WM_PAINT and user painting together reduce
            // flicker when the pane redraws. ResizeRedraw makes the whole pane repaint on every
            // resize.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            // The default converter and source states are applied by matching button text, so each
            // default constant must equal one of the designer labels or no button gets checked.
            LocateControls(m_objConvertorButtonPad, Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_CONVERTER_TYPE, true);

            // Checks source 1's default On or Off button by label, in the same way as the
            // converter pad.
            LocateControls(m_objSource1ButtonPad, Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT1_STATE, true);
            // FindItemInDropDown returns -1 when this channel text is not among Ch1..Ch4, and the
            // next line turns that into index 0.
            String l_strChannel1 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT1_CHANNEL;
            int l_outputIndex1 = FindItemInDropDown(m_objSource1DropDown, l_strChannel1);
            // If the default channel is not in the list, the dropdown falls back to the first
            // item, Ch1.
            m_objSource1DropDown.SelectedIndex = (l_outputIndex1 > -1) ? l_outputIndex1 : 0;


            // Source 2 takes the same steps as source 1: it checks the default state button, then
            // selects the default channel or falls back to index 0.
            LocateControls(m_objSource2ButtonPad, Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT2_STATE, true);
            String l_strChannel2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT2_CHANNEL;
            int l_outputIndex2 = FindItemInDropDown(m_objSource2DropDown, l_strChannel2);
            m_objSource2DropDown.SelectedIndex = (l_outputIndex2 > -1) ? l_outputIndex2 : 0;

            // Source 3 takes the same steps again with its own defaults.
            LocateControls(m_objSource3ButtonPad, Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT3_STATE, true);
            String l_strChannel3 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT3_CHANNEL;
            int l_outputIndex3 = FindItemInDropDown(m_objSource3DropDown, l_strChannel3);
            m_objSource3DropDown.SelectedIndex = (l_outputIndex3 > -1) ? l_outputIndex3 : 0;

            // Frequency is only editable for AC-DC, which matches the enabling rule in
            // MeasConfig_PropertyChanged.
            m_objFrequencyBeltaraDisplay.Enabled = (Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_CONVERTER_TYPE.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.ACturnOnConfigInterface_Fields.AC_TURN_ON_TIME_CONVERTER_TYPE_AC_DC));

            //Following lines are called to enable/disable drop downs depending on the radio buttons.
            bool l_bool = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT1_STATE.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.ON);
            // A source's dropdown and knob are enabled only when its default state equals ON. Any
            // other text, Off included, disables both. MeasConfig_PropertyChanged applies the same
            // rule to later state changes.
            this.m_objSource1DropDown.Enabled = l_bool;
            this.m_objSource1BeltaraDisplay.Enabled = l_bool;

            // Source 2 uses the same ON comparison to enable its dropdown and knob.
            l_bool = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT2_STATE.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.ON);
            this.m_objSource2DropDown.Enabled = l_bool;
            this.m_objSource2BeltaraDisplay.Enabled = l_bool;

            // Source 3 uses the same ON comparison to enable its dropdown and knob.
            l_bool = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT3_STATE.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.ON);
            this.m_objSource3DropDown.Enabled = l_bool;
            this.m_objSource3BeltaraDisplay.Enabled = l_bool;


            // The displays are configured first and the config event is subscribed last, so a
            // config change can only arrive once the displays have their ranges and defaults.
            InitBeltaraDisplays();
            InitConnections();
        }

        /// <summary>
        /// Configures all seven knob displays in the same order. Each one hooks the value handler,
        /// sets range and step, then units. It sets the model value and the display's numeric and
        /// string values from one default, and finally sets the index, caption and parameter ID.
        /// </summary>
        private void InitBeltaraDisplays()
        {
            // The handler is attached before Value is set below, so a ValueChangedEvent raised by
            // the initial assignment would also reach UpdateDisplayValueInModel.
            m_objFrequencyBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
            // Frequency ranges from 1 Hz to 1 MHz in 1 Hz steps.
            m_objFrequencyBeltaraDisplay.Model.MaximumValue = 1e+06;
            m_objFrequencyBeltaraDisplay.Model.MinimumValue = 1d;
            // Resolution and FineResolution are equal, so coarse and fine steps both move the
            // frequency by 1 Hz.
            m_objFrequencyBeltaraDisplay.Model.Resolution = 1d;
            m_objFrequencyBeltaraDisplay.Model.FineResolution = 1d;
            m_objFrequencyBeltaraDisplay.Model.Units = "Hz";
            // The model value, the numeric UI value and the string UI value are all taken from one
            // default, so the three views start out in agreement.
            m_objFrequencyBeltaraDisplay.Model.Value = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_ACDC_CUSTOM_FREQUENCY_VALUE;
            m_objFrequencyBeltaraDisplay.UICurrentNumericValue = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_ACDC_CUSTOM_FREQUENCY_VALUE;
            // Concatenating with "" formats the default through double.ToString, so the text
            // follows the current culture.
            m_objFrequencyBeltaraDisplay.UICurrentStringValue = "" + Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_ACDC_CUSTOM_FREQUENCY_VALUE ;
            // UIParamIndex 0 and this UIParamID are set the same way on every knob, so they cannot
            // tell the knobs apart. UpdateDisplayValueInModel tells them apart by model reference
            // instead.
            m_objFrequencyBeltaraDisplay.UIParamIndex = 0;
            m_objFrequencyBeltaraDisplay.Caption = "Frequency";
            m_objFrequencyBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

            // Max Voltage starts with DEFAULT_ACTOT_MAXIMUM_LINE_VOLTAGE, the default used for
            // AC-DC. The DC-DC default is applied only when a converter change arrives through
            // MeasConfig_PropertyChanged.
            m_objMaxVoltageBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
            // Max line voltage ranges from 1 V to 500 V in 1 V steps. Trigger Level below uses the
            // same range.
            m_objMaxVoltageBeltaraDisplay.Model.MaximumValue = 500d;
            m_objMaxVoltageBeltaraDisplay.Model.MinimumValue = 1d;
            m_objMaxVoltageBeltaraDisplay.Model.Resolution = 1d;
            m_objMaxVoltageBeltaraDisplay.Model.FineResolution = 1d;
            m_objMaxVoltageBeltaraDisplay.Model.Units = "V";
            m_objMaxVoltageBeltaraDisplay.Model.Value = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_MAXIMUM_LINE_VOLTAGE;
            m_objMaxVoltageBeltaraDisplay.UICurrentNumericValue = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_MAXIMUM_LINE_VOLTAGE;
            m_objMaxVoltageBeltaraDisplay.UICurrentStringValue ="" + Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_MAXIMUM_LINE_VOLTAGE;
            m_objMaxVoltageBeltaraDisplay.UIParamIndex = 0;
            m_objMaxVoltageBeltaraDisplay.Caption = "Max Voltage";
            m_objMaxVoltageBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

            // Trigger Level's starting default is also the AC-DC one. Its DC-DC counterpart is
            // applied only on a converter change.
            m_objTriggerLevelBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
            m_objTriggerLevelBeltaraDisplay.Model.MaximumValue = 500d;
            m_objTriggerLevelBeltaraDisplay.Model.MinimumValue = 1d;
            m_objTriggerLevelBeltaraDisplay.Model.Resolution = 1d;
            m_objTriggerLevelBeltaraDisplay.Model.FineResolution = 1d;
            m_objTriggerLevelBeltaraDisplay.Model.Units = "V";
            m_objTriggerLevelBeltaraDisplay.Model.Value = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_TRIGGER_VOLTAGE;
            m_objTriggerLevelBeltaraDisplay.UICurrentNumericValue = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_TRIGGER_VOLTAGE;
            m_objTriggerLevelBeltaraDisplay.UICurrentStringValue =""+ Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_TRIGGER_VOLTAGE ;
            m_objTriggerLevelBeltaraDisplay.UIParamIndex = 0;
            m_objTriggerLevelBeltaraDisplay.Caption = "Trigger Level";
            m_objTriggerLevelBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";


            // Max turn-on time knob, hooked to the same handler as every other knob.
            m_objMaxTurnOnTimeBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
            // Max turn-on time ranges from 1 µs to 5 s in 1 µs steps. For example, 2.5 ms is 2500
            // steps.
            m_objMaxTurnOnTimeBeltaraDisplay.Model.MaximumValue = 5d;
            m_objMaxTurnOnTimeBeltaraDisplay.Model.MinimumValue = 1e-06;
            m_objMaxTurnOnTimeBeltaraDisplay.Model.Resolution = 1e-06;
            m_objMaxTurnOnTimeBeltaraDisplay.Model.FineResolution = 1e-06;
            // Units are seconds, so the model holds the time in seconds. For example, 2.5 ms is
            // stored as 0.0025.
            m_objMaxTurnOnTimeBeltaraDisplay.Model.Units = "s";
            m_objMaxTurnOnTimeBeltaraDisplay.Model.Value = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_MAXIMUM_TURN_ON_TIME;
            m_objMaxTurnOnTimeBeltaraDisplay.UICurrentNumericValue = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_MAXIMUM_TURN_ON_TIME;
            m_objMaxTurnOnTimeBeltaraDisplay.UICurrentStringValue = "" + Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_MAXIMUM_TURN_ON_TIME;
            m_objMaxTurnOnTimeBeltaraDisplay.UIParamIndex = 0;
            m_objMaxTurnOnTimeBeltaraDisplay.Caption = "Max Turn On Time";
            m_objMaxTurnOnTimeBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

            // Source 1 knob. Its caption reads "Max Voltage", the same as the line voltage knob,
            // so captions alone do not show which value a knob edits.
            m_objSource1BeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
            // Each source voltage allows both polarities, from -5990 V to +5990 V in 0.01 V steps.
            m_objSource1BeltaraDisplay.Model.MaximumValue = 5990d;
            m_objSource1BeltaraDisplay.Model.MinimumValue = -5990d;
            // A 0.01 V step across the 11,980 V span from -5990 to 5990 gives 1,198,000 steps.
            m_objSource1BeltaraDisplay.Model.Resolution = 0.01;
            m_objSource1BeltaraDisplay.Model.FineResolution = 0.01;
            m_objSource1BeltaraDisplay.Model.Units = "V";
            // The starting value is the output 1 default, not a value read from the config.
            m_objSource1BeltaraDisplay.Model.Value = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT1_MAX_VALUE;
            m_objSource1BeltaraDisplay.UICurrentNumericValue = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT1_MAX_VALUE;
            m_objSource1BeltaraDisplay.UICurrentStringValue = "" + Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT1_MAX_VALUE;
            m_objSource1BeltaraDisplay.UIParamIndex = 0;
            m_objSource1BeltaraDisplay.Caption = "Max Voltage";
            m_objSource1BeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

            // Sources 2 and 3 use the same range, step and units as source 1, each with its own
            // output default.
            m_objSource2BeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
            m_objSource2BeltaraDisplay.Model.MaximumValue = 5990d;
            m_objSource2BeltaraDisplay.Model.MinimumValue = -5990d;
            m_objSource2BeltaraDisplay.Model.Resolution = 0.01;
            m_objSource2BeltaraDisplay.Model.FineResolution = 0.01;
            m_objSource2BeltaraDisplay.Model.Units = "V";
            m_objSource2BeltaraDisplay.Model.Value = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT2_MAX_VALUE;
            m_objSource2BeltaraDisplay.UICurrentNumericValue = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT2_MAX_VALUE;
            m_objSource2BeltaraDisplay.UICurrentStringValue = "" + Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT2_MAX_VALUE;
            m_objSource2BeltaraDisplay.UIParamIndex = 0;
            m_objSource2BeltaraDisplay.Caption = "Max Voltage";
            m_objSource2BeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

            m_objSource3BeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
            m_objSource3BeltaraDisplay.Model.MaximumValue = 5990d;
            m_objSource3BeltaraDisplay.Model.MinimumValue = -5990d;
            m_objSource3BeltaraDisplay.Model.Resolution = 0.01;
            m_objSource3BeltaraDisplay.Model.FineResolution = 0.01;
            m_objSource3BeltaraDisplay.Model.Units = "V";
            m_objSource3BeltaraDisplay.Model.Value = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT3_MAX_VALUE;
            m_objSource3BeltaraDisplay.UICurrentNumericValue = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT3_MAX_VALUE;
            m_objSource3BeltaraDisplay.UICurrentStringValue = "" + Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_OUTPUT3_MAX_VALUE;
            m_objSource3BeltaraDisplay.UIParamIndex = 0;
            m_objSource3BeltaraDisplay.Caption = "Max Voltage";
            m_objSource3BeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
        }

        /// <summary>
        /// This subscribes to config changes. It casts the config interface to
        /// MeasurementAlgorithm, so the object behind ACturnOnConfigInterface must be one, or
        /// construction throws.
        /// </summary>
        private void InitConnections()
        {
            ((MeasurementAlgorithm)PWR2App.Application.DataController.ACturnOnConfigInterface).PropertyChange += new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged);
        }

        /// <summary>
        /// This routes a changed knob value to the matching config property. It is the UI-to-config
        /// half of the two-way sync, and MeasConfig_PropertyChanged is the other half.
        /// </summary>
        private void UpdateDisplayValueInModel(object sender, double p_Value)
        {
            // A null sender is ignored, and no config property is written.
            if (sender != null)
            {
                // The sender must be a PWRKnobControllerModel, otherwise the cast throws. It is
                // matched by reference against each display's Model, so a model not owned by one
                // of these displays is silently ignored.
                PWRKnobControllerModel l_objBeltaraKnobControllerModel = (PWRKnobControllerModel)sender;

                // Only the first branch whose model reference matches runs. Trigger Level is
                // tested first, and the source branches are not in source order.
                if (l_objBeltaraKnobControllerModel == m_objTriggerLevelBeltaraDisplay.Model)
                {
                    // p_Value is passed through unchanged in the knob's units, which here is
                    // volts.
                    PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeTriggerVoltage = p_Value;
                }
                else if (l_objBeltaraKnobControllerModel == m_objMaxTurnOnTimeBeltaraDisplay.Model)
                {
                    // Written in seconds, matching the turn-on time knob's units.
                    PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeMaximumTurnOnTime = p_Value;
                }
                else if (l_objBeltaraKnobControllerModel == m_objFrequencyBeltaraDisplay.Model)
                {
                    // Written in hertz, matching the frequency knob's units.
                    PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeACDCCustomFrequencyValue = p_Value;
                }
                else if (l_objBeltaraKnobControllerModel == m_objSource2BeltaraDisplay.Model)
                {
                    PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeOutput2Voltage = p_Value;
                }
                else if (l_objBeltaraKnobControllerModel == m_objSource1BeltaraDisplay.Model)
                {
                    // Source 1 voltage, in volts, may be negative down to the knob's -5990 V
                    // limit.
                    PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeOutput1Voltage = p_Value;
                }
                else if (l_objBeltaraKnobControllerModel == m_objMaxVoltageBeltaraDisplay.Model)
                {
                    // This writes ACTurnOnTimeMaximumLineVoltage, the same property
                    // MeasConfig_PropertyChanged reads back after a trigger level change.
                    PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeMaximumLineVoltage = p_Value;
                }
                else if (l_objBeltaraKnobControllerModel == m_objSource3BeltaraDisplay.Model)
                {
                    PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeOutput3Voltage = p_Value;
                }
            }
        }
        #endregion


        /// <summary>
        /// Only the designer container is released here, and base.Dispose always runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child resources are released only on an explicit Dispose, not on the finalizer path
            // where disposing is false.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TurnOnTimeConfigPane));
            this.m_objTabbedpane = new Zalrotor.Scope.Applications.UI.CommonControls.TabEx();
            this.m_objInputPanel = new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx();
            this.m_objSourceLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_objMaxTurnOnTimeBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objTriggerLevelBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_objMaxVoltageBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objFrequencyBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_objConvertorButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_objOutputPanel = new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx();
            this.beltaraLine4 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objSource3ButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_objSource3BeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_objSource3DropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_objSource2DropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_objSource2BeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_objSource2ButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.beltaraLine3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objSource1ButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_objSource1BeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_objSource1DropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_objTabbedpane.SuspendLayout();
            this.m_objInputPanel.SuspendLayout();
            this.m_objOutputPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_objTabbedpane
            // 
            this.m_objTabbedpane.BackColor = System.Drawing.Color.Transparent;
            this.m_objTabbedpane.Controls.Add(this.m_objInputPanel);
            this.m_objTabbedpane.Controls.Add(this.m_objOutputPanel);
            this.m_objTabbedpane.Location = new System.Drawing.Point(1, 50);
            this.m_objTabbedpane.Name = "m_objTabbedpane";
            this.m_objTabbedpane.Size = new System.Drawing.Size(688, 192);
            this.m_objTabbedpane.TabIndex = 0;
            this.m_objTabbedpane.Tabs = ((System.Collections.IEnumerator)(resources.GetObject("m_objTabbedpane.Tabs")));
            this.m_objTabbedpane.Text = "PWR:Config:TurnOnTime:TabbedPane";
            // 
            // m_objInputPanel
            // 
            this.m_objInputPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.m_objInputPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_objInputPanel.Controls.Add(this.m_objConvertorButtonPad);
            this.m_objInputPanel.Controls.Add(this.m_objFrequencyBeltaraDisplay);
            this.m_objInputPanel.Controls.Add(this.beltaraLine2);
            this.m_objInputPanel.Controls.Add(this.m_objMaxVoltageBeltaraDisplay);
            this.m_objInputPanel.Controls.Add(this.m_objTriggerLevelBeltaraDisplay);
            this.m_objInputPanel.Controls.Add(this.beltaraLine1);
            this.m_objInputPanel.Controls.Add(this.m_objMaxTurnOnTimeBeltaraDisplay);
            this.m_objInputPanel.Controls.Add(this.m_objSourceLabel);
            this.m_objInputPanel.Location = new System.Drawing.Point(96, 0);
            this.m_objInputPanel.Name = "m_objInputPanel";
            this.m_objInputPanel.Size = new System.Drawing.Size(590, 190);
            this.m_objInputPanel.TabIndex = 0;
            this.m_objInputPanel.Text = "PWR:Config:TurnOnTime:Input:Panel";
            // 
            // m_objSourceLabel
            // 
            this.m_objSourceLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_objSourceLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objSourceLabel.Location = new System.Drawing.Point(208, 16);
            this.m_objSourceLabel.Name = "m_objSourceLabel";
            this.m_objSourceLabel.Size = new System.Drawing.Size(48, 16);
            this.m_objSourceLabel.TabIndex = 42;
            this.m_objSourceLabel.Text = "Source";
            // 
            // m_objMaxTurnOnTimeBeltaraDisplay
            // 
            this.m_objMaxTurnOnTimeBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objMaxTurnOnTimeBeltaraDisplay.Caption = "Max Turn On Time";
            this.m_objMaxTurnOnTimeBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Static;
            this.m_objMaxTurnOnTimeBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objMaxTurnOnTimeBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objMaxTurnOnTimeBeltaraDisplay.Location = new System.Drawing.Point(319, 37);
            this.m_objMaxTurnOnTimeBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ParameterValueWithSpecifiers;
            this.m_objMaxTurnOnTimeBeltaraDisplay.Name = "m_objMaxTurnOnTimeBeltaraDisplay";
            this.m_objMaxTurnOnTimeBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
            this.m_objMaxTurnOnTimeBeltaraDisplay.TabIndex = 41;
            this.m_objMaxTurnOnTimeBeltaraDisplay.Text = "PWR:Config:TurnOnTime:Input:Source:MaxTurnOnTime:BeltaraDisplay";
            this.m_objMaxTurnOnTimeBeltaraDisplay.UIParamIndex = 0;
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Normal;
            this.beltaraLine1.Location = new System.Drawing.Point(304, 15);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(1, 162);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 40;
            // 
            // m_objTriggerLevelBeltaraDisplay
            // 
            this.m_objTriggerLevelBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objTriggerLevelBeltaraDisplay.Caption = "Trigger Level";
            this.m_objTriggerLevelBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Static;
            this.m_objTriggerLevelBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objTriggerLevelBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objTriggerLevelBeltaraDisplay.Location = new System.Drawing.Point(170, 93);
            this.m_objTriggerLevelBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ParameterValueWithSpecifiers;
            this.m_objTriggerLevelBeltaraDisplay.Name = "m_objTriggerLevelBeltaraDisplay";
            this.m_objTriggerLevelBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
            this.m_objTriggerLevelBeltaraDisplay.TabIndex = 39;
            this.m_objTriggerLevelBeltaraDisplay.Text = "PWR:Config:TurnOnTime:Input:Source:TriggerLevel:BeltaraDisplay";
            this.m_objTriggerLevelBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_objMaxVoltageBeltaraDisplay
            // 
            this.m_objMaxVoltageBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objMaxVoltageBeltaraDisplay.Caption = "Max Voltage";
            this.m_objMaxVoltageBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Static;
            this.m_objMaxVoltageBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objMaxVoltageBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objMaxVoltageBeltaraDisplay.Location = new System.Drawing.Point(170, 37);
            this.m_objMaxVoltageBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ParameterValueWithSpecifiers;
            this.m_objMaxVoltageBeltaraDisplay.Name = "m_objMaxVoltageBeltaraDisplay";
            this.m_objMaxVoltageBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
            this.m_objMaxVoltageBeltaraDisplay.TabIndex = 38;
            this.m_objMaxVoltageBeltaraDisplay.Text = "PWR:Config:TurnOnTime:Input:Source:MaxVoltage:BeltaraDisplay";
            this.m_objMaxVoltageBeltaraDisplay.UIParamIndex = 0;
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Normal;
            this.beltaraLine2.Location = new System.Drawing.Point(160, 16);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(1, 162);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 35;
            // 
            // m_objFrequencyBeltaraDisplay
            // 
            this.m_objFrequencyBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objFrequencyBeltaraDisplay.Caption = "Frequency";
            this.m_objFrequencyBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Static;
            this.m_objFrequencyBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objFrequencyBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objFrequencyBeltaraDisplay.Location = new System.Drawing.Point(16, 136);
            this.m_objFrequencyBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ParameterValueWithSpecifiers;
            this.m_objFrequencyBeltaraDisplay.Name = "m_objFrequencyBeltaraDisplay";
            this.m_objFrequencyBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
            this.m_objFrequencyBeltaraDisplay.TabIndex = 29;
            this.m_objFrequencyBeltaraDisplay.Text = "PWR:Config:TurnOnTime:Input:Convertor:Frequency";
            this.m_objFrequencyBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_objConvertorButtonPad
            // 
            this.m_objConvertorButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.ActiveOnly;
            this.m_objConvertorButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objConvertorButtonPad.ButtonImageList = null;
            this.m_objConvertorButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.NoLabel;
            this.m_objConvertorButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("DC-DC", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("AC-DC", new System.Drawing.Point(0, 50), true, "")});
            this.m_objConvertorButtonPad.Caption = "Convertor";
            this.m_objConvertorButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objConvertorButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.TwoColumns;
            this.m_objConvertorButtonPad.Location = new System.Drawing.Point(32, 14);
            this.m_objConvertorButtonPad.Name = "m_objConvertorButtonPad";
            this.m_objConvertorButtonPad.Size = new System.Drawing.Size(120, 104);
            this.m_objConvertorButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ShrinkToFit;
            this.m_objConvertorButtonPad.TabIndex = 20;
            this.m_objConvertorButtonPad.Text = "PWR:Config:TurnOnTime:Input:Convertor:ButtonPad";
            this.m_objConvertorButtonPad.UICurrentEnum = 0;
            this.m_objConvertorButtonPad.UICurrentStringValue = null;
            this.m_objConvertorButtonPad.UIParamID = null;
            this.m_objConvertorButtonPad.UIParamIndex = 0;
            this.m_objConvertorButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objConvertorButtonPad_ButtonClicked);
            // 
            // m_objOutputPanel
            // 
            this.m_objOutputPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.m_objOutputPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_objOutputPanel.Controls.Add(this.m_objSource1DropDown);
            this.m_objOutputPanel.Controls.Add(this.m_objSource1BeltaraDisplay);
            this.m_objOutputPanel.Controls.Add(this.m_objSource1ButtonPad);
            this.m_objOutputPanel.Controls.Add(this.beltaraLine3);
            this.m_objOutputPanel.Controls.Add(this.m_objSource2ButtonPad);
            this.m_objOutputPanel.Controls.Add(this.m_objSource2BeltaraDisplay);
            this.m_objOutputPanel.Controls.Add(this.m_objSource2DropDown);
            this.m_objOutputPanel.Controls.Add(this.m_objSource3DropDown);
            this.m_objOutputPanel.Controls.Add(this.m_objSource3BeltaraDisplay);
            this.m_objOutputPanel.Controls.Add(this.m_objSource3ButtonPad);
            this.m_objOutputPanel.Controls.Add(this.beltaraLine4);
            this.m_objOutputPanel.Location = new System.Drawing.Point(96, 0);
            this.m_objOutputPanel.Name = "m_objOutputPanel";
            this.m_objOutputPanel.Size = new System.Drawing.Size(590, 190);
            this.m_objOutputPanel.TabIndex = 1;
            this.m_objOutputPanel.Text = "PWR:Config:TurnOnTime:Output:Panel";
            // 
            // beltaraLine4
            // 
            this.beltaraLine4.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.beltaraLine4.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine4.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Normal;
            this.beltaraLine4.Location = new System.Drawing.Point(385, 16);
            this.beltaraLine4.Name = "beltaraLine4";
            this.beltaraLine4.Size = new System.Drawing.Size(1, 162);
            this.beltaraLine4.SQEName = "";
            this.beltaraLine4.TabIndex = 45;
            // 
            // m_objSource3ButtonPad
            // 
            this.m_objSource3ButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.ActiveOnly;
            this.m_objSource3ButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objSource3ButtonPad.ButtonImageList = null;
            this.m_objSource3ButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.NoLabel;
            this.m_objSource3ButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("On", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Off", new System.Drawing.Point(0, 0), true, "")});
            this.m_objSource3ButtonPad.Caption = "Source3";
            this.m_objSource3ButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objSource3ButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.SingleColumn;
            this.m_objSource3ButtonPad.Location = new System.Drawing.Point(392, 12);
            this.m_objSource3ButtonPad.Name = "m_objSource3ButtonPad";
            this.m_objSource3ButtonPad.Size = new System.Drawing.Size(172, 60);
            this.m_objSource3ButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ShrinkToFit;
            this.m_objSource3ButtonPad.TabIndex = 48;
            this.m_objSource3ButtonPad.Text = "PWR:Config:TurnOnTime:Output:Source3:ButtonPad";
            this.m_objSource3ButtonPad.UICurrentEnum = 0;
            this.m_objSource3ButtonPad.UICurrentStringValue = null;
            this.m_objSource3ButtonPad.UIParamID = null;
            this.m_objSource3ButtonPad.UIParamIndex = 0;
            this.m_objSource3ButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objSource3ButtonPad_ButtonClicked);
            // 
            // m_objSource3BeltaraDisplay
            // 
            this.m_objSource3BeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objSource3BeltaraDisplay.Caption = "Max Voltage";
            this.m_objSource3BeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Static;
            this.m_objSource3BeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objSource3BeltaraDisplay.IncDecButtonEnable = false;
            this.m_objSource3BeltaraDisplay.Location = new System.Drawing.Point(409, 140);
            this.m_objSource3BeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ParameterValueWithSpecifiers;
            this.m_objSource3BeltaraDisplay.Name = "m_objSource3BeltaraDisplay";
            this.m_objSource3BeltaraDisplay.Size = new System.Drawing.Size(122, 40);
            this.m_objSource3BeltaraDisplay.TabIndex = 47;
            this.m_objSource3BeltaraDisplay.Text = "PWR:Config:TurnOnTime:Output:Source3:MaxVoltage:BeltaraDisplay";
            this.m_objSource3BeltaraDisplay.UIParamIndex = 0;
            // 
            // m_objSource3DropDown
            // 
            this.m_objSource3DropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_objSource3DropDown.Caption = "Source3";
            this.m_objSource3DropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UserText;
            this.m_objSource3DropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));

            this.m_objSource3DropDown.Items = new string[] { "Ch1", "Ch2", "Ch3", "Ch4" };
            this.m_objSource3DropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UserText;
            this.m_objSource3DropDown.Location = new System.Drawing.Point(433, 84);
            this.m_objSource3DropDown.Name = "m_objSource3DropDown";
            this.m_objSource3DropDown.SelectedIndex = 0;
            this.m_objSource3DropDown.Size = new System.Drawing.Size(80, 40);
            this.m_objSource3DropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
            this.m_objSource3DropDown.TabIndex = 46;
            this.m_objSource3DropDown.Text = "PWR:Config:TurnOnTime:Output:Source3:DropDown";
            this.m_objSource3DropDown.UICurrentEnum = 0;
            this.m_objSource3DropDown.UICurrentEnumIndex = 0;
            this.m_objSource3DropDown.UICurrentNumericValue = ((object)(0));
            this.m_objSource3DropDown.UICurrentStringValue = "";
            this.m_objSource3DropDown.UIParamID = null;
            this.m_objSource3DropDown.UIParamIndex = -1;
            this.m_objSource3DropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_objSource3DropDown_ChangeString);
            // 
            // m_objSource2DropDown
            // 
            this.m_objSource2DropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_objSource2DropDown.Caption = "Source2";
            this.m_objSource2DropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UserText;
            this.m_objSource2DropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));

            this.m_objSource2DropDown.Items = new string[] { "Ch1", "Ch2", "Ch3", "Ch4" };
            this.m_objSource2DropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UserText;
            this.m_objSource2DropDown.Location = new System.Drawing.Point(247, 84);
            this.m_objSource2DropDown.Name = "m_objSource2DropDown";
            this.m_objSource2DropDown.SelectedIndex = 0;
            this.m_objSource2DropDown.Size = new System.Drawing.Size(80, 40);
            this.m_objSource2DropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
            this.m_objSource2DropDown.TabIndex = 42;
            this.m_objSource2DropDown.Text = "PWR:Config:TurnOnTime:Output:Source2:DropDown";
            this.m_objSource2DropDown.UICurrentEnum = 0;
            this.m_objSource2DropDown.UICurrentEnumIndex = 0;
            this.m_objSource2DropDown.UICurrentNumericValue = ((object)(0));
            this.m_objSource2DropDown.UICurrentStringValue = "";
            this.m_objSource2DropDown.UIParamID = null;
            this.m_objSource2DropDown.UIParamIndex = -1;
            this.m_objSource2DropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_objSource2DropDown_ChangeString);

            // 
            // m_objSource2BeltaraDisplay
            // 
            this.m_objSource2BeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objSource2BeltaraDisplay.Caption = "Max Voltage";
            this.m_objSource2BeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Static;
            this.m_objSource2BeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objSource2BeltaraDisplay.IncDecButtonEnable = false;
            this.m_objSource2BeltaraDisplay.Location = new System.Drawing.Point(227, 140);
            this.m_objSource2BeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ParameterValueWithSpecifiers;
            this.m_objSource2BeltaraDisplay.Name = "m_objSource2BeltaraDisplay";
            this.m_objSource2BeltaraDisplay.Size = new System.Drawing.Size(122, 40);
            this.m_objSource2BeltaraDisplay.TabIndex = 43;
            this.m_objSource2BeltaraDisplay.Text = "PWR:Config:TurnOnTime:Output:Source2:MaxVoltage:BeltaraDisplay";
            this.m_objSource2BeltaraDisplay.UIParamIndex = 0;
            // 
            // m_objSource2ButtonPad
            // 
            this.m_objSource2ButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.ActiveOnly;
            this.m_objSource2ButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objSource2ButtonPad.ButtonImageList = null;
            this.m_objSource2ButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.NoLabel;
            this.m_objSource2ButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("On", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Off", new System.Drawing.Point(0, 0), true, "")});
            this.m_objSource2ButtonPad.Caption = "Source2";
            this.m_objSource2ButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objSource2ButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.SingleColumn;
            this.m_objSource2ButtonPad.Location = new System.Drawing.Point(201, 12);
            this.m_objSource2ButtonPad.Name = "m_objSource2ButtonPad";
            this.m_objSource2ButtonPad.Size = new System.Drawing.Size(178, 60);
            this.m_objSource2ButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ShrinkToFit;
            this.m_objSource2ButtonPad.TabIndex = 44;
            this.m_objSource2ButtonPad.Text = "PWR:Config:TurnOnTime:Output:Source2:ButtonPad";
            this.m_objSource2ButtonPad.UICurrentEnum = 0;
            this.m_objSource2ButtonPad.UICurrentStringValue = null;
            this.m_objSource2ButtonPad.UIParamID = null;
            this.m_objSource2ButtonPad.UIParamIndex = 0;
            this.m_objSource2ButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objSource2ButtonPad_ButtonClicked);
            // 
            // beltaraLine3
            // 
            this.beltaraLine3.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.beltaraLine3.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine3.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Normal;
            this.beltaraLine3.Location = new System.Drawing.Point(193, 16);
            this.beltaraLine3.Name = "beltaraLine3";
            this.beltaraLine3.Size = new System.Drawing.Size(1, 162);
            this.beltaraLine3.SQEName = "";
            this.beltaraLine3.TabIndex = 41;
            // 
            // m_objSource1ButtonPad
            // 
            this.m_objSource1ButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.ActiveOnly;
            this.m_objSource1ButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objSource1ButtonPad.ButtonImageList = null;
            this.m_objSource1ButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.NoLabel;
            this.m_objSource1ButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("On", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Off", new System.Drawing.Point(0, 0), true, "")});
            this.m_objSource1ButtonPad.Caption = "Source1";
            this.m_objSource1ButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objSource1ButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.SingleColumn;
            this.m_objSource1ButtonPad.Location = new System.Drawing.Point(20, 8);
            this.m_objSource1ButtonPad.Name = "m_objSource1ButtonPad";
            this.m_objSource1ButtonPad.Size = new System.Drawing.Size(172, 60);
            this.m_objSource1ButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ShrinkToFit;
            this.m_objSource1ButtonPad.TabIndex = 40;
            this.m_objSource1ButtonPad.Text = "PWR:Config:TurnOnTime:Output:Source1:ButtonPad";
            this.m_objSource1ButtonPad.UICurrentEnum = 0;
            this.m_objSource1ButtonPad.UICurrentStringValue = null;
            this.m_objSource1ButtonPad.UIParamID = null;
            this.m_objSource1ButtonPad.UIParamIndex = 0;
            this.m_objSource1ButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objSource1ButtonPad_ButtonClicked);
            // 
            // m_objSource1BeltaraDisplay
            // 
            this.m_objSource1BeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objSource1BeltaraDisplay.Caption = "Max Voltage";
            this.m_objSource1BeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Static;
            this.m_objSource1BeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objSource1BeltaraDisplay.IncDecButtonEnable = false;
            this.m_objSource1BeltaraDisplay.Location = new System.Drawing.Point(38, 136);
            this.m_objSource1BeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ParameterValueWithSpecifiers;
            this.m_objSource1BeltaraDisplay.Name = "m_objSource1BeltaraDisplay";
            this.m_objSource1BeltaraDisplay.Size = new System.Drawing.Size(122, 40);
            this.m_objSource1BeltaraDisplay.TabIndex = 39;
            this.m_objSource1BeltaraDisplay.Text = "PWR:Config:TurnOnTime:Output:Source1:MaxVoltage:BeltaraDisplay";
            this.m_objSource1BeltaraDisplay.UIParamIndex = 0;
            // 
            // m_objSource1DropDown
            // 
            this.m_objSource1DropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_objSource1DropDown.Caption = "Source1";
            this.m_objSource1DropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UserText;
            this.m_objSource1DropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));

            this.m_objSource1DropDown.Items = new string[] { "Ch1", "Ch2", "Ch3", "Ch4" };
            this.m_objSource1DropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UserText;
            this.m_objSource1DropDown.Location = new System.Drawing.Point(58, 80);
            this.m_objSource1DropDown.Name = "m_objSource1DropDown";
            this.m_objSource1DropDown.SelectedIndex = 0;
            this.m_objSource1DropDown.Size = new System.Drawing.Size(80, 40);
            this.m_objSource1DropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
            this.m_objSource1DropDown.TabIndex = 38;
            this.m_objSource1DropDown.Text = "PWR:Config:TurnOnTime:Output:Source1:DropDown";
            this.m_objSource1DropDown.UICurrentEnum = 0;
            this.m_objSource1DropDown.UICurrentEnumIndex = 0;
            this.m_objSource1DropDown.UICurrentNumericValue = ((object)(0));
            this.m_objSource1DropDown.UICurrentStringValue = "";
            this.m_objSource1DropDown.UIParamID = null;
            this.m_objSource1DropDown.UIParamIndex = -1;
            this.m_objSource1DropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_objSource1DropDown_ChangeString);
            // 
            // TurnOnTimeConfigPane
            // 
            this.Controls.Add(this.m_objTabbedpane);
            this.Name = "TurnOnTimeConfigPane";
            this.Size = new System.Drawing.Size(808, 248);
            this.m_objTabbedpane.ResumeLayout(false);
            this.m_objInputPanel.ResumeLayout(false);
            this.m_objOutputPanel.ResumeLayout(false);
            this.ResumeLayout(false);


        }
        #endregion

        /// <summary>
        /// Handles a converter button click. p_objParent is cast to BeltaraRadioButton, so the pad
        /// must pass the clicked radio button as the sender, or the cast throws.
        /// </summary>
        private void m_objConvertorButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            // The button's own label text, such as "DC-DC" or "AC-DC", is written to the config as
            // the value. Renaming a button in the designer changes the stored value, so the labels
            // must stay equal to the config constants compared in MeasConfig_PropertyChanged.
            String l_text = ((BeltaraRadioButton)p_objParent).ButtonText;
            // Nothing on the pane changes here. Frequency enabling and the voltage resets only
            // happen if the config raises the converter type change back to
            // MeasConfig_PropertyChanged.
            PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeConverterType = l_text;
        }

        /// <summary>
        /// Handles a source 1 On/Off click, casting the sender the same way as the converter
        /// handler.
        /// </summary>
        private void m_objSource1ButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            // The "On"/"Off" label is stored as the source state. The ON check elsewhere compares
            // against this same text.
            String l_text = ((BeltaraRadioButton)p_objParent).ButtonText;
            // The source 1 dropdown and knob are enabled or disabled only once the config reports
            // this state change back.
            PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeOutput1state = l_text;
        }
        /// <summary>
        /// Receives the chosen item text, such as "Ch2", and stores it as the source 1 channel.
        /// MeasConfig_PropertyChanged maps that text back to an index with FindItemInDropDown.
        /// </summary>
        private void m_objSource1DropDown_ChangeString(object p_objParent, string p_strValue)
        {
            PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeOutput1Channel = p_strValue;
        }
        /// <summary>
        /// Source 2 On/Off click, the same as source 1.
        /// </summary>
        private void m_objSource2ButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            String l_text = ((BeltaraRadioButton)p_objParent).ButtonText;
            PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeOutput2state = l_text;
        }
        /// <summary>
        /// Source 2 channel choice, stored as the item text.
        /// </summary>
        private void m_objSource2DropDown_ChangeString(object p_objParent, string p_strValue)
        {
            PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeOutput2Channel = p_strValue;
        }
        /// <summary>
        /// Source 3 On/Off click, the same as source 1.
        /// </summary>
        private void m_objSource3ButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            String l_text = ((BeltaraRadioButton)p_objParent).ButtonText;
            PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeOutput3state = l_text;
        }
        /// <summary>
        /// Source 3 channel choice, stored as the item text.
        /// </summary>
        private void m_objSource3DropDown_ChangeString(object p_objParent, string p_strValue)
        {
            PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeOutput3Channel = p_strValue;
        }

        /// <summary>
        /// This checks or unchecks every radio button in the pad whose text equals p_id. It never
        /// touches the other buttons, so any exclusivity must come from the pad itself. If no
        /// button matches, nothing changes.
        /// </summary>
        private void LocateControls(BeltaraButtonPad p_controls, string p_id, bool p_bool)
        {
            // Only direct children of the pad are searched, so radio buttons nested inside another
            // child control are not found.
            foreach (Control p_control in p_controls.Controls)
            {
                // Children that are not radio buttons are skipped.
                if (p_control is BeltaraRadioButton)
                {
                    BeltaraRadioButton l_radioButton = (BeltaraRadioButton)p_control;
                    // string.Equals is ordinal and case-sensitive, so "on" does not match a button
                    // labelled "On". A null p_id matches no button.
                    if (l_radioButton.ButtonText.Equals(p_id))
                    {
                        // Every button with a matching label gets the same value. If two buttons
                        // shared a label, both would be set.
                        l_radioButton.Checked = p_bool;
                    }
                }
            }
        }
        /// <summary>
        /// This returns the index of the first item equal to p_findItem, or -1 if there is none.
        /// Callers treat -1 as "select index 0". For example, "Ch3" in { "Ch1", "Ch2", "Ch3", "Ch4"
        /// } gives 2.
        /// </summary>
        private int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem)
        {
            // The designer gives each source dropdown a four-item array, { "Ch1", "Ch2", "Ch3",
            // "Ch4" }.
            string[] items = p_dropDown.Items;
            int l_itemIndex = -1;

            // For an empty array the loop body never runs and -1 is returned.
            for (int index = 0; index <= items.Length - 1; index++)
            {
                // A null p_findItem never equals an item, so it yields -1, and the caller selects
                // index 0.
                if (items[index].Equals(p_findItem))
                {
                    l_itemIndex = index;
                    // Stops at the first match, so with duplicate items the lowest index wins.
                    break;
                }
            }
            return l_itemIndex;
        }

        /// <summary>
        /// To handle PropertyChanged event of Measurement configuration handler.And Update the UI accordingly
        /// </summary>
        private void MeasConfig_PropertyChanged(object sender, PWRPropertyChangedEventArgs e)
        {
            // Config changes can be raised off the UI thread, and the controls may only be touched
            // on the thread that owns their handle. When this method is called from another
            // thread, it reposts itself through BeginInvoke with the same sender and arguments.
            // The caller does not wait for the UI update, and the body below only ever runs on the
            // UI thread.
            if (!InvokeRequired)
            {
                // PropertyName is the receiver of each Equals below, so it must be non-null.
                string l_propName = e.PropertyName;
                // Property names are matched in order against the known constants. A name that
                // matches none of them is ignored, so new config properties need their own branch
                // here to reach the UI.
                if (l_propName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.AC_TURN_ON_TIME_CONVERTER_TYPE))
                {
                    // NewValue must be a non-null string here, because it is cast and then
                    // compared with Equals.
                    String l_ConverterType = (string)e.NewValue;
                    // A converter change resets both Max Voltage and Trigger Level to that
                    // converter's own defaults and enables Frequency only for AC-DC. A converter
                    // type that is neither AC-DC nor DC-DC leaves every control unchanged.
                    if (l_ConverterType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.ACturnOnConfigInterface_Fields.AC_TURN_ON_TIME_CONVERTER_TYPE_AC_DC))
                    {
                        //Update turn on time line voltage kepad range depending upon the converter changes
                        m_objMaxVoltageBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                        // Each knob update here sets KeypadMode to
                        // PWR2App.Application.InStressMode, assigns Model.Value, then resets
                        // KeypadMode to false. Every numeric branch below follows this same
                        // pattern.
                        m_objMaxVoltageBeltaraDisplay.Model.Value = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_MAXIMUM_LINE_VOLTAGE;
                        m_objMaxVoltageBeltaraDisplay.Model.KeypadMode = false;

                        m_objTriggerLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                        m_objTriggerLevelBeltaraDisplay.Model.Value = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_TRIGGER_VOLTAGE;
                        m_objTriggerLevelBeltaraDisplay.Model.KeypadMode = false;
                        // Enabling Frequency only for AC-DC matches the initial rule in
                        // Initialize.
                        m_objFrequencyBeltaraDisplay.Enabled = true;
                    }
                    else if (l_ConverterType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.ACturnOnConfigInterface_Fields.AC_TURN_ON_TIME_CONVERTER_TYPE_DC_DC))
                    {
                        //Update turn on time line voltage kepad range depending upon the converter changes
                        m_objMaxVoltageBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                        // DC-DC applies its own line voltage and trigger defaults, so switching
                        // converters replaces whatever values the user had set for both knobs.
                        m_objMaxVoltageBeltaraDisplay.Model.Value = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_MAXIMUM_LINE_VOLTAGE_DC_DC;
                        m_objMaxVoltageBeltaraDisplay.Model.KeypadMode = false;

                        m_objTriggerLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                        m_objTriggerLevelBeltaraDisplay.Model.Value = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_ACTOT_TRIGGER_VOLTAGE_DC_DC;
                        m_objTriggerLevelBeltaraDisplay.Model.KeypadMode = false;
                        // For DC-DC the frequency knob is disabled, but its value is kept.
                        m_objFrequencyBeltaraDisplay.Enabled = false;
                    }
                }
                else if (l_propName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.AC_TURN_ON_TIME_AC_DC_CUSTOM_FREQUENCY_VALUE))
                {
                    //Update turn on time frequency kepad
                    m_objFrequencyBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    m_objFrequencyBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    m_objFrequencyBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (l_propName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.AC_TURN_ON_TIME_MAXIMUM_LINE_VOLTAGE))
                {
                    //Update turn on time Linemax voltage kepad
                    m_objMaxVoltageBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    // The line voltage knob takes the new value directly from the event.
                    m_objMaxVoltageBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    m_objMaxVoltageBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (l_propName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.AC_TURN_ON_TIME_TRIGGER_VOLTAGE))
                {
                    //Update turn on time Trigger Level kepad
                    m_objTriggerLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    // The trigger level knob takes the new value directly from the event.
                    m_objTriggerLevelBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    m_objTriggerLevelBeltaraDisplay.Model.KeypadMode = false;

                    //If Trigger level is getting changed make sure MaxVoltage Is also made to same.
                    m_objMaxVoltageBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    // The value is read from the config's current maximum line voltage, not from
                    // e.NewValue. The knob therefore shows whatever line voltage the config holds
                    // when the trigger event is handled.
                    m_objMaxVoltageBeltaraDisplay.Model.Value = PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeMaximumLineVoltage;
                    m_objMaxVoltageBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (l_propName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.AC_TURN_ON_TIME_MAXIMUM_TURN_ON_TIME))
                {
                    //Update turn on time turn on kepad
                    m_objMaxTurnOnTimeBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    // NewValue is taken in seconds, the knob's units.
                    m_objMaxTurnOnTimeBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    m_objMaxTurnOnTimeBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (l_propName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT1_STATE))
                {
                    // The state string is used directly as the radio-button text to check. It must
                    // match the "On"/"Off" labels set in the designer, and it must be non-null for
                    // the Equals below. A text with no matching button checks nothing, but the
                    // dropdown and display are still disabled, because only ON enables them.
                    string l_source1RadioButton = (string)e.NewValue;
                    // Only buttons whose label matches are set to checked. The other button's
                    // state is left to the pad itself.
                    LocateControls(m_objSource1ButtonPad, l_source1RadioButton, true);

                    // A null NewValue would make this Equals throw after LocateControls has
                    // already run.
                    bool l_status = l_source1RadioButton.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.ON);
                    this.m_objSource1DropDown.Enabled = l_status;
                    this.m_objSource1BeltaraDisplay.Enabled = l_status;
                }
                else if (l_propName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT1_CHANNEL))
                {
                    // A channel that is not in the Ch1..Ch4 list, including null, falls back to
                    // index 0 instead of leaving the old selection.
                    string l_value = (string)e.NewValue;
                    // For example, "Ch4" gives index 3, while "Ch5" gives -1 and selects Ch1.
                    int itemIndex = FindItemInDropDown(m_objSource1DropDown, l_value);
                    m_objSource1DropDown.SelectedIndex = (itemIndex > -1) ? itemIndex : 0;
                }
                else if (l_propName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT1_VOLTAGE))
                {
                    //Update turn on time source1 voltage kepad
                    m_objSource1BeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    // Source 1 voltage in volts, converted the same way as the other numeric
                    // branches.
                    m_objSource1BeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    m_objSource1BeltaraDisplay.Model.KeypadMode = false;
                }
                else if (l_propName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT2_STATE))
                {
                    // Source 2 state takes the same steps as source 1, on source 2's pad, dropdown
                    // and knob. The local keeps the source 1 name.
                    string l_source1RadioButton = (string)e.NewValue;
                    LocateControls(m_objSource2ButtonPad, l_source1RadioButton, true);

                    bool l_status = l_source1RadioButton.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.ON);
                    this.m_objSource2DropDown.Enabled = l_status;
                    this.m_objSource2BeltaraDisplay.Enabled = l_status;
                }
                else if (l_propName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT2_CHANNEL))
                {
                    // Source 2 channel is mapped to an index the same way, falling back to Ch1.
                    string l_value = (string)e.NewValue;
                    int itemIndex = FindItemInDropDown(m_objSource2DropDown, l_value);
                    m_objSource2DropDown.SelectedIndex = (itemIndex > -1) ? itemIndex : 0;
                }
                else if (l_propName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT2_VOLTAGE))
                {
                    //Update turn on time source2 voltage kepad
                    m_objSource2BeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    // Source 2 voltage in volts.
                    m_objSource2BeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    m_objSource2BeltaraDisplay.Model.KeypadMode = false;
                }
                else if (l_propName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT3_STATE))
                {
                    // Source 3 state takes the same steps as source 1, on source 3's controls.
                    string l_source1RadioButton = (string)e.NewValue;
                    LocateControls(m_objSource3ButtonPad, l_source1RadioButton, true);

                    bool l_status = l_source1RadioButton.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.ON);
                    this.m_objSource3DropDown.Enabled = l_status;
                    this.m_objSource3BeltaraDisplay.Enabled = l_status;
                }
                else if (l_propName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT3_CHANNEL))
                {
                    // Source 3 channel is mapped to an index the same way, falling back to Ch1.
                    string l_value = (string)e.NewValue;
                    int itemIndex = FindItemInDropDown(m_objSource3DropDown, l_value);
                    m_objSource3DropDown.SelectedIndex = (itemIndex > -1) ? itemIndex : 0;
                }
                else if (l_propName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.AC_TURN_ON_TIME_OUTPUT3_VOLTAGE))
                {
                    //Update turn on time source3 voltage kepad
                    m_objSource3BeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    // Source 3 voltage in volts, the last property name this handler recognises.
                    m_objSource3BeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    m_objSource3BeltaraDisplay.Model.KeypadMode = false;
                }
            }
            else
            {
                // When a call to the control is made from a non-UI thread

                // Invoke the delegate on the control, so that the control's handle's thread
                // will be the thread to execute the delegate
                this.BeginInvoke(new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged), new object[] { sender, e });
            }
        }
    }
}
