/*
 * Builds and runs the source configuration overlay window, where the user picks the voltage,
 * current and gate sources and can open one of two areas below them: math definition or
 * current-probe settings. The constructor first builds every control with InitializeComponent,
 * mostly hidden. Initialize then loads the stored selections from the common inputs configuration,
 * fills the probe drop-downs, sets up the three knob displays and hooks the events. Source
 * selections reach the configuration only when OK runs, while probe type, range and knob values
 * are written as soon as they change, and configuration PropertyChange events flow back into the
 * probe controls. ShowOCW resets the window to its collapsed layout and reapplies the enable rules
 * for the current measurement, and hiding or closing reloads the selectors from the configuration,
 * so selections not confirmed with OK are dropped.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using Zalrotor.Scope.Applications.PWR.data;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.ControlWindows;
using Zalrotor.Scope.UI.Error;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.UI.Interface;

#endregion

namespace Zalrotor.Scope.Applications.PWR.View
{
    /// <summary>
    /// Summary description for SourceConfigurationOCW.
    /// </summary>
    public class SourceConfigurationOCW : OverlayControlWindowBase
    {
        #region Private Variables

        /// <summary>
        /// Controls created in InitializeComponent. The upper row holds three input selectors with
        /// a Math Setup button under each. The lower area is shared by the math-definition controls
        /// and the current-probe controls, and the toggle handlers show only one of these sets at a
        /// time.
        /// </summary>
        private BeltaraPushButton m_okButton;
        private BeltaraLabel m_voltageLabel;
        private BeltaraInputSelector m_voltageInputSelector;
        private ControlWindowPanel m_sourceConfigPanel;
        private BeltaraLabel m_currentLabel;
        private BeltaraPushButton m_voltageMathSetupButton;
        private BeltaraLine m_beltaraLine1;
        private BeltaraLine m_beltaraLine2;
        private BeltaraPushButton m_currentMathSetupButton;
        private BeltaraInputSelector m_currentInputSelector;
        private BeltaraLabel m_gateLabel;
        private BeltaraInputSelector m_gateInputSelector;
        private BeltaraLine m_beltaraLine3;
        private BeltaraPushButton m_iProbeSettingsButton;
        private BeltaraPushButton beltaraPushButton1;
        private BeltaraPushButton m_mathApplyButton;
        private BeltaraPushButton m_mathClearButton;
        private BeltaraPushButton m_gateMathSetupButton;
        /// <summary>
        /// Container for the probe-type and range drop-downs, the three knob displays and the
        /// not-applicable label. Source_PropertyChanged chooses which of these are visible from the
        /// probe type, and the I Probe toggle shows or hides the container as a whole.
        /// </summary>
        private BeltaraPanel beltaraPanel1;
        private BeltaraLabel m_mathEditSourceLabel;
        /// <summary>
        /// Holds the math expression. It is read-only except when the User Defined entry is picked,
        /// and its text is what ApplyMathSuccess sends to the model as the user definition.
        /// </summary>
        private System.Windows.Forms.TextBox m_mathEditTextBox;
        protected BeltaraDropDown m_mathDefDropDown;
        private BeltaraRadioButton m_beltaraVPIButton;
        private BeltaraRadioButton m_TCPButton;
        private BeltaraRadioButton m_customButton;
        private BeltaraRadioButton m_shuntButton;
        private BeltaraRadioButton m_AM503SButton;
        protected BeltaraDropDown m_rangeDropDown;
        protected BeltaraDropDown m_probeTypeDropDown;
        protected PWRMPKControl m_scaleFactorBeltaraDisplay;
        protected PWRMPKControl m_propDelayBeltaraDisplay;
        protected PWRMPKControl m_transferImpBeltaraDisplay;
        private BeltaraLine m_iProbeBeltaraLine5;
        private BeltaraLine m_iprobeBeltaraLine4;
        private BeltaraLine m_mathBeltaraLine2;
        private BeltaraLine m_mathIprobeBeltaraLine1;
        
        // Variables that hold the state of Math Setup, IProbe and OCW Height
        private bool m_mathSetupVisible = false;
        /// <summary>
        /// At most one of this flag and m_mathSetupVisible is true, because each handler that opens
        /// one area clears the other flag. The window height, not these flags, decides whether a
        /// toggle click expands the window; the flags only choose between switching areas and
        /// collapsing.
        /// </summary>
        private bool m_iprobeSettingsVisible = false;
        /// <summary>
        /// Shown in place of the probe parameter controls when the chosen probe type has nothing to
        /// set, as decided in Source_PropertyChanged.
        /// </summary>
        private BeltaraLabel m_objNotApplicableLabel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        private int m_nMathSetup;
        /// <summary>
        /// Collapsed window size. The toggle handlers compare the current height with this height
        /// to decide whether to expand, to 776 x 453 (336+117), or to switch areas or collapse.
        /// Their collapse paths use the literal 336, so that literal and this height have to change
        /// together.
        /// </summary>
        private System.Drawing.Size m_origOCWSize = new System.Drawing.Size(776, 336);
        /// <summary>
        /// Panel size for the collapsed window. The expanded panel used by the toggle handlers is
        /// 712 x 378 (280+98).
        /// </summary>
        private System.Drawing.Size m_sourceConfigPanelSize = new System.Drawing.Size(712, 280);
             
        /// <summary>
        /// Entries of the math-definition drop-down. m_DefMathDropDown_ChangeString compares the
        /// picked string with these to set the text box and buttons, so they must match the Items
        /// given to m_mathDefDropDown in InitializeComponent character for character.
        /// </summary>
        private readonly string SCOPE_USER = "Scope User";
        private readonly string CH1_MINUS_CH2 = "Ch1-Ch2";
        private readonly string CH3_MINUS_CH4 = "Ch3-Ch4";
        private readonly string CH1_INTO_CH2 = "Ch1*Ch2";
        private readonly string CH3_INTO_CH4 = "Ch3*Ch4";
        private readonly string USER_DEFINED = "User Defined";
        /// <summary>
        /// Range values in amperes for the three probe types, matched index by index with the UI
        /// strings below. For example A6303Values[6] is 1.0 and A6303UIValues[6] is 1A, and
        /// A6304Values[0] is 0.5 with A6304UIValues[0] being 500mA.
        /// </summary>
        private double[] A63X2Values = {0.001, 0.002, 0.005, 0.010, 0.020, 0.050, 0.100, 0.200, 0.500, 1.0, 2.0, 5.0};
        private double[] A6303Values = {0.010, 0.020, 0.050, 0.100, 0.200, 0.500, 1.0, 2.0, 5.0, 10.0, 20.0, 50.0};
        private double[] A6304Values = {0.5, 1.0, 2.0, 5.0, 10.0, 20.0, 50.0, 100.0, 200.0};
        /// <summary>
        /// These arrays become the Items of m_rangeDropDown, chosen by probe-type index 0, 1 or 2.
        /// Each is in ascending order, so index 0, the fallback whenever a range string is not
        /// found, is always the smallest range of the list loaded.
        /// </summary>
        private string[] A63X2UIValues = {"1mA", "2mA", "5mA", "10mA", "20mA", "50mA", "100mA", "200mA", "500mA", "1A", "2A", "5A"};
        private string[] A6303UIValues = {"10mA", "20mA", "50mA", "100mA", "200mA", "500mA", "1A", "2A", "5A", "10A", "20A", "50A"};
        private string[] A6304UIValues = {"500mA", "1A", "2A", "5A", "10A", "20A", "50A", "100A", "200A"};

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// InitializeComponent has to run before Initialize, because Initialize reads and
        /// configures the controls that InitializeComponent creates; in the other order the fields
        /// would still be null.
        /// </summary>
        public SourceConfigurationOCW( )
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Applies the runtime settings that the designer code does not set. It sets captions,
        /// loads the stored source selections, sets the collapsed size and the starting enable
        /// states, hooks the selector events, fills the probe drop-downs, configures the knob
        /// displays and sets the owner form last.
        /// </summary>
        private void Initialize()
        {
            // Set the double buffering on
            base.SetStyle( ControlStyles.DoubleBuffer, true );
            // ResizeRedraw repaints the whole window whenever the toggle handlers change its size.
            // AllPaintingInWmPaint and UserPaint, together with double buffering, keep each
            // repaint in a single paint pass.
            base.SetStyle( ControlStyles.ResizeRedraw, true );
            base.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
            base.SetStyle( ControlStyles.UserPaint, true );
            // Set the push button Captions
            m_voltageMathSetupButton.Caption = "Math Setup";

            m_currentMathSetupButton.Caption = "Math Setup";

            m_iProbeSettingsButton.Caption = "I Probe Settings";

            m_gateMathSetupButton.Caption = "Math Setup";

            // The configuration stores short channel names and the selectors show long ones, so
            // each stored source goes through MapChToLongNames here. OKButton_Click maps the
            // selections back with MapChanToShortNames before storing them.
            m_voltageInputSelector.CurrentButton = PWR2App.Application.DataController.CommonInputsConfigInterface.MapChToLongNames
                ( PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource);

            m_currentInputSelector.CurrentButton = PWR2App.Application.DataController.CommonInputsConfigInterface.MapChToLongNames
                ( PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource );

            m_gateInputSelector.CurrentButton = PWR2App.Application.DataController.CommonInputsConfigInterface.MapChToLongNames
                ( PWR2App.Application.SourceConfigurationData.GateSource );

            // Set the OCW and ControlPanel Size
            base.Size = m_origOCWSize;
            m_sourceConfigPanel.Size = m_sourceConfigPanelSize;

            // Disable Math Setup Push buttons which are not associated with Math1, Math2, Math3 or Math4
            m_voltageMathSetupButton.Enabled = false;
            m_currentMathSetupButton.Enabled = false;
            // The gate selector and its label start disabled as well. ValidateMathSetups enables
            // them later, but only for switching loss and hi power finder measurements whose
            // algorithm reports gate voltage.
            m_gateInputSelector.Enabled = false;
            m_gateLabel.Enabled = false;
            m_gateMathSetupButton.Enabled = false;

            // Starts the math area in the Scope User state: the expression now on the scope, not
            // editable, with Clear and Apply off. m_DefMathDropDown_ChangeString sets the same
            // state whenever that entry is picked.
            m_mathEditTextBox.Text = PWR2App.Application.MathDefinitionModel.MathValueOnScope;
            m_mathEditTextBox.ReadOnly = true;
            m_mathClearButton.Enabled = false;
            m_mathApplyButton.Enabled = false;


            //Register for the events of the Input Selector
            m_voltageInputSelector.OnButtonClick += new BeltaraInputSelector.ButtonClickNotify
                ( m_voltageInputSelector_OnButtonClick );
            // Register for the event of the Tabs
            m_voltageInputSelector.OnTabClick += new BeltaraInputSelector.TabClickNotify
                ( m_voltageInputSelector_OnTabClick );

            // For a button click, each selector runs both this handler and the OnButtonClick
            // handler attached in InitializeComponent. The tab-click handlers are attached only
            // here, and each one checks the Ref and Math tabs before re-evaluating the Math Setup
            // button.
            m_currentInputSelector.OnButtonClick += new BeltaraInputSelector.ButtonClickNotify 
                ( m_currentInputSelector_OnButtonClick );
            m_currentInputSelector.OnTabClick += new BeltaraInputSelector.TabClickNotify
                ( m_currentInputSelector_OnTabClick );

            m_gateInputSelector.OnButtonClick += new BeltaraInputSelector.ButtonClickNotify 
                ( m_gateInputSelector_OnButtonClick );
            m_gateInputSelector.OnTabClick += new BeltaraInputSelector.TabClickNotify
                ( m_gateInputSelector_OnTabClick );

            // Update the DDs from the default values.
            m_probeTypeDropDown.Items = new string[] {Constants_Fields.AM503S_PROBE_TYPE_A63X2,
                                        Constants_Fields.AM503S_PROBE_TYPE_A6303_XL,
                                        Constants_Fields.AM503S_PROBE_TYPE_A6304_XL };

            // Replaces the designer's placeholder items with the three probe types and selects the
            // configured default. When the default string is not among the items,
            // FindItemInDropDown returns -1 and index 0 is used instead.
            string defValue = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_AM503S_PROBE_TYPE;
            int tempIndex = FindItemInDropDown(m_probeTypeDropDown, defValue);
            m_probeTypeDropDown.SelectedIndex = (tempIndex > -1) ? tempIndex : 0;
            // The index is read back from the control, so the branches below follow what the
            // drop-down actually holds. The designer code assigns Int64 values to SelectedIndex,
            // and the cast brings it to int for the comparisons.
            tempIndex = (int)m_probeTypeDropDown.SelectedIndex;
            // Each probe type has its own range list and default range. For example, index 1 loads
            // A6303UIValues and selects DEFAULT_COMMON_CONFIG_A6303_RANGE, or 10mA at index 0 if
            // that default is missing. Source_PropertyChanged repeats this selection when the
            // probe type changes, so the two blocks should stay alike.
            if (tempIndex == 0)
            {
                m_rangeDropDown.Items = A63X2UIValues;
                defValue = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_A63X2_RANGE;
                tempIndex = FindItemInDropDown(m_rangeDropDown,defValue);
                m_rangeDropDown.SelectedIndex = (tempIndex > -1) ? tempIndex : 0;
            }
            else if (tempIndex == 1)
            {
                m_rangeDropDown.Items = A6303UIValues;
                defValue = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_A6303_RANGE;
                tempIndex = FindItemInDropDown(m_rangeDropDown,defValue);
                m_rangeDropDown.SelectedIndex = (tempIndex > -1) ? tempIndex : 0;
            }
            else if (tempIndex == 2)
            {
                m_rangeDropDown.Items = A6304UIValues;
                defValue = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_A6304_RANGE;
                tempIndex = FindItemInDropDown(m_rangeDropDown,defValue);
                m_rangeDropDown.SelectedIndex = (tempIndex > -1) ? tempIndex : 0;
            }

            // This method ensures that all parts of the control are updated and visible
            InitBeltaraDisplays();

            // Connect to the interface elements
            InitConnections();

            // Set last, once every control is ready. As an owned form, the window stays in front
            // of the application's parent form and is minimized and closed with it.
            base.Owner = PWR2App.Application.PWRAppParentForm;

        }

        /// <summary>
        /// Subscribes to configuration property changes, so that probe type, range and knob values
        /// changed elsewhere refresh the controls. Also subscribes to this window's visibility and
        /// close events, which reload the selectors from the configuration.
        /// </summary>
        void InitConnections ( )
        {
            PWR2App.Application.DataController.CommonInputsConfigInterface.PropertyChange += new PWRPropertyChangedEventHandler( Source_PropertyChanged );
            
            this.VisibleChanged += new System.EventHandler(SourceConfigurationOCW_VisibleChanged);
            this.Closing += new System.ComponentModel.CancelEventHandler(SourceConfigurationOCW_Closing);
            this.Closed += new System.EventHandler(SourceConfigurationOCW_Closed);

        }

        /// <summary>
        /// To properly initialize panel with non-animated controls ( setting caption and BeltaraButton Dtat
        /// each time animation starts ).
        /// </summary>
        void InitBeltaraDisplays()
        {
            // Since Transfer Impedance is a Knob Related control 
            m_transferImpBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate( UpdateDisplayValueInModel );            
            // Transfer impedance is kept between 0.001 and 10 ohms with a step of 0.01 for both
            // normal and fine adjustment. UpdateDisplayValueInModel, attached just above, writes
            // the model's new values to CurrentShuntTransferImpedance.
            m_transferImpBeltaraDisplay.Model.MaximumValue = 10.000;
            m_transferImpBeltaraDisplay.Model.MinimumValue = .001;
            m_transferImpBeltaraDisplay.Model.Resolution = .010;
            m_transferImpBeltaraDisplay.Model.FineResolution = .010;
            m_transferImpBeltaraDisplay.Model.Units = "Ohm";
            // The model value comes from the default constant, while the UICurrent values below
            // set the text shown on the display at startup.
            m_transferImpBeltaraDisplay.Model.Value = Convert.ToDouble (DefaultValues_Fields.DEFAULT_COMMON_CONFIG_CURRENT_SHUNT_TRANSFER_IMPEDANCE);
            // Below code forces the label to be displayed at startup
            m_transferImpBeltaraDisplay.UICurrentNumericValue = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_CURRENT_SHUNT_TRANSFER_IMPEDANCE;
            m_transferImpBeltaraDisplay.UICurrentStringValue = "0.200";
            m_transferImpBeltaraDisplay.UIParamIndex = 0;
            m_transferImpBeltaraDisplay.Caption = "Transfer Impedance";
            m_transferImpBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
        

            // Set the Scale factor 
            m_scaleFactorBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate( UpdateDisplayValueInModel );    
            // Valid Scale factor range is from 0 to 1x10e10
                m_scaleFactorBeltaraDisplay.Model.MaximumValue = 1e+10;
                // The model keeps the scale factor between 1e-10 and 1e10 with a step of 1e-12.
                // Its value changes go to NonBeltaraConnectMuxFactor through
                // UpdateDisplayValueInModel.
                m_scaleFactorBeltaraDisplay.Model.MinimumValue = 1e-10;
                m_scaleFactorBeltaraDisplay.Model.Resolution = 1e-12;
                m_scaleFactorBeltaraDisplay.Model.FineResolution = 1e-12;
                m_scaleFactorBeltaraDisplay.Model.Units = " ";
                m_scaleFactorBeltaraDisplay.Model.Value = Convert.ToDouble (DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_MUX_FACTOR);

                m_scaleFactorBeltaraDisplay.UICurrentNumericValue = 1;
                m_scaleFactorBeltaraDisplay.UICurrentStringValue = "1";
                m_scaleFactorBeltaraDisplay.UIParamIndex = 0;
                m_scaleFactorBeltaraDisplay.Caption = "Scale Factor";
                m_scaleFactorBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
                
            // Set the Propagation Delay
                m_propDelayBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate( UpdateDisplayValueInModel );            
                // Valid Propagation Delay is from 0 to 150ns
                    m_propDelayBeltaraDisplay.Model.MaximumValue = 1.5e-07;
                    // Propagation delay runs from 0 to 1.5e-07 seconds (150 ns) in 5 ns steps,
                    // which is 30 steps across the range. Value changes go to
                    // NonBeltaraConnectPropagationDelay.
                    m_propDelayBeltaraDisplay.Model.MinimumValue = 0.0;
                    m_propDelayBeltaraDisplay.Model.Resolution = 5e-09;
                    m_propDelayBeltaraDisplay.Model.FineResolution = 5e-09;
                    m_propDelayBeltaraDisplay.Model.Units = "s";
                    m_propDelayBeltaraDisplay.Model.Value = Convert.ToDouble (DefaultValues_Fields.DEFAULT_COMMON_CONFIG_NON_BELTARA_CONNECT_PROPAGATION_DELAY);
                    // Below code forces the label to be displayed at startup
                    m_propDelayBeltaraDisplay.UICurrentNumericValue = 16;
                    m_propDelayBeltaraDisplay.UICurrentStringValue = "16";
                    m_propDelayBeltaraDisplay.UIParamIndex = 0;
                    m_propDelayBeltaraDisplay.Caption = "Propagation Delay";
                    m_propDelayBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
        }

        /// <summary>
        /// Shared ValueChangedEvent handler for all three knob models. The sender is cast to
        /// PWRKnobControllerModel and compared by reference with each display's Model to pick the
        /// configuration property that receives the value. A null sender or one that matches none
        /// of the models changes nothing, and a sender of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        void UpdateDisplayValueInModel(object sender, double p_Value)
        {            
            if (sender != null)
            {
                PWRKnobControllerModel odisplay = (PWRKnobControllerModel)sender;
                if (odisplay == m_transferImpBeltaraDisplay.Model)
                {
                    PWR2App.Application.DataController.CommonInputsConfigInterface.CurrentShuntTransferImpedance = p_Value;
                }
                if (odisplay == m_scaleFactorBeltaraDisplay.Model)
                {
                    PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectMuxFactor = p_Value;
                }
                if (odisplay == m_propDelayBeltaraDisplay.Model)
                {
                    PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectPropagationDelay = p_Value;
                }
            }          
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes only the designer components container here; base.Dispose then runs the
            // form's own disposal, which includes its child controls.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. It creates every control, places them in m_sourceConfigPanel or
        /// beltaraPanel1, and starts most of the lower-area controls hidden. Layout is suspended
        /// while controls are added and resumed at the end. Initialize later replaces several
        /// values set here, among them the probe and range drop-down items and the window size (776
        /// x 424 client area here, 776 x 336 after Initialize).
        /// </summary>
        private void InitializeComponent() 
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SourceConfigurationOCW));
            this.m_sourceConfigPanel = new ControlWindowPanel();
            this.m_mathIprobeBeltaraLine1 = new BeltaraLine();
            this.beltaraPanel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.m_rangeDropDown = new BeltaraDropDown();
            this.m_probeTypeDropDown = new BeltaraDropDown();
            this.m_scaleFactorBeltaraDisplay = new PWRMPKControl();
            this.m_propDelayBeltaraDisplay = new PWRMPKControl();
            this.m_transferImpBeltaraDisplay = new PWRMPKControl();
            this.m_objNotApplicableLabel = new BeltaraLabel();
            this.m_iProbeBeltaraLine5 = new BeltaraLine();
            this.m_iprobeBeltaraLine4 = new BeltaraLine();
            this.m_AM503SButton = new BeltaraRadioButton();
            this.m_customButton = new BeltaraRadioButton();
            this.m_shuntButton = new BeltaraRadioButton();
            this.m_TCPButton = new BeltaraRadioButton();
            this.m_beltaraVPIButton = new BeltaraRadioButton();
            this.m_gateMathSetupButton = new  BeltaraPushButton();
            this.m_mathApplyButton = new  BeltaraPushButton();
            this.m_mathClearButton = new  BeltaraPushButton();
            this.m_mathEditSourceLabel = new  BeltaraLabel();
            this.m_mathBeltaraLine2 = new BeltaraLine();
            this.m_mathEditTextBox = new System.Windows.Forms.TextBox();
            this.m_mathDefDropDown =  new BeltaraDropDown();
            this.m_iProbeSettingsButton = new  BeltaraPushButton();
            this.m_beltaraLine3 = new BeltaraLine();
            this.m_gateLabel = new  BeltaraLabel();
            this.m_gateInputSelector = new  BeltaraInputSelector();
            this.m_beltaraLine2 = new BeltaraLine();
            this.m_currentMathSetupButton = new  BeltaraPushButton();
            this.m_currentLabel = new  BeltaraLabel();
            this.m_currentInputSelector = new  BeltaraInputSelector();
            this.m_beltaraLine1 = new BeltaraLine();
            this.m_voltageMathSetupButton = new  BeltaraPushButton();
            this.m_voltageLabel = new  BeltaraLabel();
            this.m_voltageInputSelector = new  BeltaraInputSelector();
            this.m_okButton = new  BeltaraPushButton();
            beltaraPushButton1 = new  BeltaraPushButton();
            this.m_sourceConfigPanel.SuspendLayout();
            this.beltaraPanel1.SuspendLayout();
            this.SuspendLayout();
            this.m_objCWGripper.Name = "m_objCWGripper";
            this.m_objOCWCloseButton.Name = "m_objOCWCloseButton";
            this.m_objOCWCloseButton.Click += new System.EventHandler(this.CloseButton_Clicked);
            m_sourceConfigPanel.BackColor = Color.Transparent;
            m_sourceConfigPanel.Caption = "Source Configuration";
            m_sourceConfigPanel.CaptionBarWidth = CaptionBarWidthEnum.Horz_Wide;
            this.m_sourceConfigPanel.Controls.Add(this.m_mathIprobeBeltaraLine1);
            this.m_sourceConfigPanel.Controls.Add(this.beltaraPanel1);
            this.m_sourceConfigPanel.Controls.Add(this.m_iProbeBeltaraLine5);
            this.m_sourceConfigPanel.Controls.Add(this.m_iprobeBeltaraLine4);
            this.m_sourceConfigPanel.Controls.Add(this.m_AM503SButton);
            this.m_sourceConfigPanel.Controls.Add(this.m_customButton);
            this.m_sourceConfigPanel.Controls.Add(this.m_shuntButton);
            this.m_sourceConfigPanel.Controls.Add(this.m_TCPButton);
            this.m_sourceConfigPanel.Controls.Add(this.m_beltaraVPIButton);
            this.m_sourceConfigPanel.Controls.Add(this.m_gateMathSetupButton);
            this.m_sourceConfigPanel.Controls.Add(this.m_mathApplyButton);
            this.m_sourceConfigPanel.Controls.Add(this.m_mathClearButton);
            this.m_sourceConfigPanel.Controls.Add(this.m_mathEditSourceLabel);
            this.m_sourceConfigPanel.Controls.Add(this.m_mathBeltaraLine2);
            this.m_sourceConfigPanel.Controls.Add(this.m_mathEditTextBox);
            this.m_sourceConfigPanel.Controls.Add(this.m_mathDefDropDown);
            this.m_sourceConfigPanel.Controls.Add(this.m_iProbeSettingsButton);
            this.m_sourceConfigPanel.Controls.Add(this.m_beltaraLine3);
            this.m_sourceConfigPanel.Controls.Add(this.m_gateLabel);
            this.m_sourceConfigPanel.Controls.Add(this.m_gateInputSelector);
            this.m_sourceConfigPanel.Controls.Add(this.m_beltaraLine2);
            this.m_sourceConfigPanel.Controls.Add(this.m_currentMathSetupButton);
            this.m_sourceConfigPanel.Controls.Add(this.m_currentLabel);
            this.m_sourceConfigPanel.Controls.Add(this.m_currentInputSelector);
            this.m_sourceConfigPanel.Controls.Add(this.m_beltaraLine1);
            this.m_sourceConfigPanel.Controls.Add(this.m_voltageMathSetupButton);
            this.m_sourceConfigPanel.Controls.Add(this.m_voltageLabel);
            this.m_sourceConfigPanel.Controls.Add(this.m_voltageInputSelector);
            this.m_sourceConfigPanel.Controls.Add(this.m_okButton);
            this.m_sourceConfigPanel.Location = new System.Drawing.Point(32, 32);
            this.m_sourceConfigPanel.Name = "m_sourceConfigPanel";
            this.m_sourceConfigPanel.ShowDropShadow = true;
            this.m_sourceConfigPanel.Size = new System.Drawing.Size(712, 376);
            this.m_sourceConfigPanel.TabIndex = 2;
            this.m_sourceConfigPanel.Text = "PWR:SourceConfiguration:Panel";
            this.m_mathIprobeBeltaraLine1.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_mathIprobeBeltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.m_mathIprobeBeltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.m_mathIprobeBeltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_mathIprobeBeltaraLine1.Location = new System.Drawing.Point(1, 224);
            this.m_mathIprobeBeltaraLine1.Name = "m_mathIprobeBeltaraLine1";
            this.m_mathIprobeBeltaraLine1.Size = new System.Drawing.Size(705, 1);
            this.m_mathIprobeBeltaraLine1.SQEName = "";
            this.m_mathIprobeBeltaraLine1.TabIndex = 61;
            this.m_mathIprobeBeltaraLine1.Visible = false;
            // 
            // beltaraPanel1
            // 
            this.beltaraPanel1.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.beltaraPanel1.Controls.Add(this.m_rangeDropDown);
            this.beltaraPanel1.Controls.Add(this.m_probeTypeDropDown);
            this.beltaraPanel1.Controls.Add(this.m_scaleFactorBeltaraDisplay);
            this.beltaraPanel1.Controls.Add(this.m_propDelayBeltaraDisplay);
            this.beltaraPanel1.Controls.Add(this.m_transferImpBeltaraDisplay);
            this.beltaraPanel1.Controls.Add(this.m_objNotApplicableLabel);
            this.beltaraPanel1.Location = new System.Drawing.Point(320, 232);
            this.beltaraPanel1.Name = "beltaraPanel1";
            this.beltaraPanel1.Size = new System.Drawing.Size(344, 80);
            this.beltaraPanel1.TabIndex = 60;
            this.beltaraPanel1.Text = "beltaraPanel1";
            this.beltaraPanel1.Visible = false;
            // 
            // m_rangeDropDown
            // 
            this.m_rangeDropDown.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_rangeDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_rangeDropDown.Caption = "Range";
            this.m_rangeDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Top;
            this.m_rangeDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_rangeDropDown.Items = new string[] {
                    "Scope User",
                    "Ch1-Ch2",
                    "Ch3-Ch4",
                    "Ch1*Ch2",
                    "Ch3*Ch4",
                    "User Defined"};
            this.m_rangeDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Top;
            this.m_rangeDropDown.Location = new System.Drawing.Point(185, 18);
            this.m_rangeDropDown.Name = "m_rangeDropDown";
            this.m_rangeDropDown.SelectedIndex = ((System.Int64)(0));
            this.m_rangeDropDown.Size = new System.Drawing.Size(114, 44);
            this.m_rangeDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x44;
            this.m_rangeDropDown.TabIndex = 54;
            this.m_rangeDropDown.Text = "PWR:SourceConfiguration:Current:IProbeSettings:Range:DropDown";
            this.m_rangeDropDown.UICurrentEnum = ((System.Int64)(0));
            this.m_rangeDropDown.UICurrentEnumIndex = ((System.Int64)(0));
            this.m_rangeDropDown.UICurrentNumericValue = 0;
            this.m_rangeDropDown.UICurrentStringValue = "";
            this.m_rangeDropDown.UIParamID = null;
            this.m_rangeDropDown.UIParamIndex = -1;
            this.m_rangeDropDown.Visible = false;
            this.m_rangeDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_rangeDropDown_ChangeString);
            // 
            // m_probeTypeDropDown
            // 
            this.m_probeTypeDropDown.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_probeTypeDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_probeTypeDropDown.Caption = "Probe Type";
            this.m_probeTypeDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Top;
            this.m_probeTypeDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_probeTypeDropDown.Items = new string[] {
                    "Scope User",
                    "Ch1-Ch2",
                    "Ch3-Ch4",
                    "Ch1*Ch2",
                    "Ch3*Ch4",
                    "User Defined"};
            this.m_probeTypeDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Top;
            this.m_probeTypeDropDown.Location = new System.Drawing.Point(49, 18);
            this.m_probeTypeDropDown.Name = "m_probeTypeDropDown";
            this.m_probeTypeDropDown.SelectedIndex = ((System.Int64)(0));
            this.m_probeTypeDropDown.Size = new System.Drawing.Size(114, 44);
            this.m_probeTypeDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x44;
            this.m_probeTypeDropDown.TabIndex = 53;
            this.m_probeTypeDropDown.Text = "PWR:SourceConfiguration:Current:IProbeSettings:ProbeType:DropDown";
            this.m_probeTypeDropDown.UICurrentEnum = ((System.Int64)(0));
            this.m_probeTypeDropDown.UICurrentEnumIndex = ((System.Int64)(0));
            this.m_probeTypeDropDown.UICurrentNumericValue = 0;
            this.m_probeTypeDropDown.UICurrentStringValue = "";
            this.m_probeTypeDropDown.UIParamID = null;
            this.m_probeTypeDropDown.UIParamIndex = -1;
            this.m_probeTypeDropDown.Visible = false;
            this.m_probeTypeDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_probeTypeDropDown_ChangeString);
            // 
            // m_scaleFactorBeltaraDisplay
            // 
            this.m_scaleFactorBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_scaleFactorBeltaraDisplay.Caption = "Scale Factor";
            this.m_scaleFactorBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Bottom;
            this.m_scaleFactorBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_scaleFactorBeltaraDisplay.IncDecButtonEnable = false;            
            this.m_scaleFactorBeltaraDisplay.Location = new System.Drawing.Point(24, 16);
            this.m_scaleFactorBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Single_Spot_Size_96;
            this.m_scaleFactorBeltaraDisplay.Name = "m_scaleFactorBeltaraDisplay";
            this.m_scaleFactorBeltaraDisplay.Size = new System.Drawing.Size(120, 48);
            this.m_scaleFactorBeltaraDisplay.TabIndex = 52;
            this.m_scaleFactorBeltaraDisplay.Text = "PWR:SourceConfiguration:Current:IProbeSettings:ScaleFactor:BeltaraDisplay";
            this.m_scaleFactorBeltaraDisplay.UIParamIndex = 0;
            this.m_scaleFactorBeltaraDisplay.Visible = false;
            // 
            // m_propDelayBeltaraDisplay
            // 
            this.m_propDelayBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_propDelayBeltaraDisplay.Caption = "Propagation Delay";
            this.m_propDelayBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Bottom;
            this.m_propDelayBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_propDelayBeltaraDisplay.IncDecButtonEnable = false;            
            this.m_propDelayBeltaraDisplay.Location = new System.Drawing.Point(200, 16);
            this.m_propDelayBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Single_Spot_Size_96;
            this.m_propDelayBeltaraDisplay.Name = "m_propDelayBeltaraDisplay";
            this.m_propDelayBeltaraDisplay.Size = new System.Drawing.Size(120, 48);
            this.m_propDelayBeltaraDisplay.TabIndex = 51;
            this.m_propDelayBeltaraDisplay.Text = "PWR:SourceConfiguration:Current:IProbeSettings:PropDelay:BeltaraDisplay";
            this.m_propDelayBeltaraDisplay.UIParamIndex = 0;
            this.m_propDelayBeltaraDisplay.Visible = false;
            // 
            // m_transferImpBeltaraDisplay
            // 
            this.m_transferImpBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_transferImpBeltaraDisplay.Caption = "Transfer Impedance";
            this.m_transferImpBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Bottom;
            this.m_transferImpBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_transferImpBeltaraDisplay.IncDecButtonEnable = false;            
            this.m_transferImpBeltaraDisplay.Location = new System.Drawing.Point(112, 16);
            this.m_transferImpBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Single_Spot_Size_96;
            this.m_transferImpBeltaraDisplay.Name = "m_transferImpBeltaraDisplay";
            this.m_transferImpBeltaraDisplay.Size = new System.Drawing.Size(120, 48);
            this.m_transferImpBeltaraDisplay.TabIndex = 50;
            this.m_transferImpBeltaraDisplay.Text = "PWR:SourceConfiguration:Current:IProbeSettings:TransferImpedance:BeltaraDisplay";
            this.m_transferImpBeltaraDisplay.UIParamIndex = 0;
            this.m_transferImpBeltaraDisplay.Visible = false;
            // 
            // m_objNotApplicableLabel
            // 
            this.m_objNotApplicableLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_objNotApplicableLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_objNotApplicableLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objNotApplicableLabel.Location = new System.Drawing.Point(40, 24);
            this.m_objNotApplicableLabel.Name = "m_objNotApplicableLabel";
            this.m_objNotApplicableLabel.Size = new System.Drawing.Size(264, 32);
            this.m_objNotApplicableLabel.TabIndex = 49;
            this.m_objNotApplicableLabel.Text = "No configuration parameters are applicable for the current selection.";            
            // 
            // m_iProbeBeltaraLine5
            // 
            this.m_iProbeBeltaraLine5.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_iProbeBeltaraLine5.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.m_iProbeBeltaraLine5.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.m_iProbeBeltaraLine5.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_iProbeBeltaraLine5.Location = new System.Drawing.Point(280, 264);
            this.m_iProbeBeltaraLine5.Name = "m_iProbeBeltaraLine5";
            this.m_iProbeBeltaraLine5.Size = new System.Drawing.Size(20, 1);
            this.m_iProbeBeltaraLine5.SQEName = "";
            this.m_iProbeBeltaraLine5.TabIndex = 59;
            this.m_iProbeBeltaraLine5.Visible = false;
            // 
            // m_iprobeBeltaraLine4
            // 
            this.m_iprobeBeltaraLine4.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_iprobeBeltaraLine4.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.m_iprobeBeltaraLine4.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.m_iprobeBeltaraLine4.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_iprobeBeltaraLine4.Location = new System.Drawing.Point(272, 232);
            this.m_iprobeBeltaraLine4.Name = "m_iprobeBeltaraLine4";
            this.m_iprobeBeltaraLine4.Size = new System.Drawing.Size(1, 70);
            this.m_iprobeBeltaraLine4.SQEName = "";
            this.m_iprobeBeltaraLine4.TabIndex = 58;
            this.m_iprobeBeltaraLine4.Visible = false;
            // 
            // m_AM503SButton
            // 
            this.m_AM503SButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_AM503SButton.BackColor = System.Drawing.Color.Transparent;
            this.m_AM503SButton.ButtonText = "AM503S";
            this.m_AM503SButton.Caption = "";
            this.m_AM503SButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_AM503SButton.Location = new System.Drawing.Point(184, 272);
            this.m_AM503SButton.Name = "m_AM503SButton";
            this.m_AM503SButton.Size = new System.Drawing.Size(55, 32);
            this.m_AM503SButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x50;
            this.m_AM503SButton.TabIndex = 57;
            this.m_AM503SButton.Text = "PWR:SourceConfiguration:Current:IProbeSettings:AM503sButton";
            this.m_AM503SButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_AM503SButton.UICurrentNumericValue = null;
            this.m_AM503SButton.UICurrentStringValue = null;
            this.m_AM503SButton.UIParamID = null;
            this.m_AM503SButton.UIParamIndex = 0;
            this.m_AM503SButton.VectorImageSource = null;
            this.m_AM503SButton.Visible = false;
            this.m_AM503SButton.Click += new System.EventHandler(this.m_AM503SButton_Click);
            // 
            // m_customButton
            // 
            this.m_customButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_customButton.BackColor = System.Drawing.Color.Transparent;
            this.m_customButton.ButtonText = "Custom";
            this.m_customButton.Caption = "";
            this.m_customButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_customButton.Location = new System.Drawing.Point(104, 272);
            this.m_customButton.Name = "m_customButton";
            this.m_customButton.Size = new System.Drawing.Size(55, 32);
            this.m_customButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x50;
            this.m_customButton.TabIndex = 56;
            this.m_customButton.Text = "PWR:SourceConfiguration:Current:IProbeSettings:Custom:Button";
            this.m_customButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_customButton.UICurrentNumericValue = null;
            this.m_customButton.UICurrentStringValue = null;
            this.m_customButton.UIParamID = null;
            this.m_customButton.UIParamIndex = 0;
            this.m_customButton.VectorImageSource = null;
            this.m_customButton.Visible = false;
            this.m_customButton.Click += new System.EventHandler(this.m_customButton_Click);
            // 
            // m_shuntButton
            // 
            this.m_shuntButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_shuntButton.BackColor = System.Drawing.Color.Transparent;
            this.m_shuntButton.ButtonText = "Shunt";
            this.m_shuntButton.Caption = "";
            this.m_shuntButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_shuntButton.Location = new System.Drawing.Point(24, 272);
            this.m_shuntButton.Name = "m_shuntButton";
            this.m_shuntButton.Size = new System.Drawing.Size(55, 32);
            this.m_shuntButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x50;
            this.m_shuntButton.TabIndex = 55;
            this.m_shuntButton.Text = "PWR:SourceConfiguration:Current:IProbeSettings:Shunt:Button";
            this.m_shuntButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_shuntButton.UICurrentNumericValue = null;
            this.m_shuntButton.UICurrentStringValue = null;
            this.m_shuntButton.UIParamID = null;
            this.m_shuntButton.UIParamIndex = 0;
            this.m_shuntButton.VectorImageSource = null;
            this.m_shuntButton.Visible = false;
            this.m_shuntButton.Click += new System.EventHandler(this.m_shuntButton_Click);
            // 
            // m_TCPButton
            // 
            this.m_TCPButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_TCPButton.BackColor = System.Drawing.Color.Transparent;
            this.m_TCPButton.ButtonText = "TCP";
            this.m_TCPButton.Caption = "";
            this.m_TCPButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_TCPButton.Location = new System.Drawing.Point(104, 232);
            this.m_TCPButton.Name = "m_TCPButton";
            this.m_TCPButton.Size = new System.Drawing.Size(55, 32);
            this.m_TCPButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x50;
            this.m_TCPButton.TabIndex = 54;
            this.m_TCPButton.Text = "PWR:SourceConfiguration:Current:IProbeSettings:TCP:Button";
            this.m_TCPButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_TCPButton.UICurrentNumericValue = null;
            this.m_TCPButton.UICurrentStringValue = null;
            this.m_TCPButton.UIParamID = null;
            this.m_TCPButton.UIParamIndex = 0;
            this.m_TCPButton.VectorImageSource = null;
            this.m_TCPButton.Visible = false;
            this.m_TCPButton.CheckedChanged += new System.EventHandler(this.m_TCPButton_CheckedChanged);
            // 
            // m_beltaraVPIButton
            // 
            this.m_beltaraVPIButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_beltaraVPIButton.BackColor = System.Drawing.Color.Transparent;
            this.m_beltaraVPIButton.ButtonText = "Beltara VPI";
            this.m_beltaraVPIButton.Caption = "";
            this.m_beltaraVPIButton.Checked = true;
            this.m_beltaraVPIButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_beltaraVPIButton.Location = new System.Drawing.Point(24, 232);
            this.m_beltaraVPIButton.Name = "m_beltaraVPIButton";
            this.m_beltaraVPIButton.Size = new System.Drawing.Size(55, 32);
            this.m_beltaraVPIButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x50;
            this.m_beltaraVPIButton.TabIndex = 53;
            this.m_beltaraVPIButton.TabStop = true;
            this.m_beltaraVPIButton.Text = "PWR:SourceConfiguration:Current:IProbeSettings:BeltaraVPI:Button";
            this.m_beltaraVPIButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_beltaraVPIButton.UICurrentNumericValue = null;
            this.m_beltaraVPIButton.UICurrentStringValue = null;
            this.m_beltaraVPIButton.UIParamID = null;
            this.m_beltaraVPIButton.UIParamIndex = 0;
            this.m_beltaraVPIButton.VectorImageSource = null;
            this.m_beltaraVPIButton.Visible = false;
            this.m_beltaraVPIButton.Click += new System.EventHandler(this.m_beltaraVPIButton_Click);
            // 
            // m_gateMathSetupButton
            // 
            this.m_gateMathSetupButton.BackColor = System.Drawing.Color.Transparent;
            this.m_gateMathSetupButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Horizontal_104x48;
            this.m_gateMathSetupButton.ButtonText = "";
            this.m_gateMathSetupButton.Caption = "";
            this.m_gateMathSetupButton.FaceContents = Zalrotor.Scope.UI.CommonControls.FaceContentOption.VectorOnly;
            this.m_gateMathSetupButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_gateMathSetupButton.Image = ((System.Drawing.Image)(resources.GetObject("m_gateMathSetupButton.Image")));
            this.m_gateMathSetupButton.Location = new System.Drawing.Point(544, 168);
            this.m_gateMathSetupButton.Name = "m_gateMathSetupButton";
            this.m_gateMathSetupButton.Size = new System.Drawing.Size(104, 48);
            this.m_gateMathSetupButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x50;
            this.m_gateMathSetupButton.TabIndex = 52;
            this.m_gateMathSetupButton.Text = "PWR:SourceConfiguration:Gate:MathSetup:Button";
            this.m_gateMathSetupButton.UICurrentStringValue = null;
            this.m_gateMathSetupButton.UIParamID = null;
            this.m_gateMathSetupButton.UIParamIndex = 0;
            this.m_gateMathSetupButton.VectorImageSource = "Down";
            this.m_gateMathSetupButton.Click += new System.EventHandler(this.m_gateMathSetupButton_Click);
            // 
            // m_mathApplyButton
            // 
            this.m_mathApplyButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_mathApplyButton.BackColor = System.Drawing.Color.Transparent;
            this.m_mathApplyButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Small_Label;
            this.m_mathApplyButton.ButtonText = "Apply";
            this.m_mathApplyButton.Caption = "";
            this.m_mathApplyButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_mathApplyButton.Location = new System.Drawing.Point(585, 264);
            this.m_mathApplyButton.Name = "m_mathApplyButton";
            this.m_mathApplyButton.Size = new System.Drawing.Size(65, 28);
            this.m_mathApplyButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x50;
            this.m_mathApplyButton.TabIndex = 50;
            this.m_mathApplyButton.Text = "PWR:SourceConfiguration:Math:Define:Apply:Button";
            this.m_mathApplyButton.UICurrentStringValue = null;
            this.m_mathApplyButton.UIParamID = null;
            this.m_mathApplyButton.UIParamIndex = 0;
            this.m_mathApplyButton.VectorImageSource = null;
            this.m_mathApplyButton.Visible = false;
            this.m_mathApplyButton.Click += new System.EventHandler(this.m_mathApplyButton_Click);
            // 
            // m_mathClearButton
            // 
            this.m_mathClearButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_mathClearButton.BackColor = System.Drawing.Color.Transparent;
            this.m_mathClearButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Horizontal_104x48;
            this.m_mathClearButton.ButtonText = "Clear";
            this.m_mathClearButton.Caption = "";
            this.m_mathClearButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_mathClearButton.Location = new System.Drawing.Point(497, 264);
            this.m_mathClearButton.Name = "m_mathClearButton";
            this.m_mathClearButton.Size = new System.Drawing.Size(65, 28);
            this.m_mathClearButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x50;
            this.m_mathClearButton.TabIndex = 49;
            this.m_mathClearButton.Text = "PWR:SourceConfiguration:Math:Define:Clear:Button";
            this.m_mathClearButton.UICurrentStringValue = null;
            this.m_mathClearButton.UIParamID = null;
            this.m_mathClearButton.UIParamIndex = 0;
            this.m_mathClearButton.VectorImageSource = null;
            this.m_mathClearButton.Visible = false;
            this.m_mathClearButton.Click += new System.EventHandler(this.m_mathClearButton_Click);
            // 
            // m_mathEditSourceLabel
            // 
            this.m_mathEditSourceLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_mathEditSourceLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_mathEditSourceLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_mathEditSourceLabel.Location = new System.Drawing.Point(281, 248);
            this.m_mathEditSourceLabel.Name = "m_mathEditSourceLabel";
            this.m_mathEditSourceLabel.Size = new System.Drawing.Size(128, 16);
            this.m_mathEditSourceLabel.TabIndex = 48;
            this.m_mathEditSourceLabel.Text = "Edit Math Definition";
            this.m_mathEditSourceLabel.Visible = false;
            // 
            // m_mathBeltaraLine2
            // 
            this.m_mathBeltaraLine2.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_mathBeltaraLine2.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.m_mathBeltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.m_mathBeltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_mathBeltaraLine2.Location = new System.Drawing.Point(161, 240);
            this.m_mathBeltaraLine2.Name = "m_mathBeltaraLine2";
            this.m_mathBeltaraLine2.Size = new System.Drawing.Size(1, 70);
            this.m_mathBeltaraLine2.SQEName = "";
            this.m_mathBeltaraLine2.TabIndex = 47;
            this.m_mathBeltaraLine2.Visible = false;
            // 
            // m_mathEditTextBox
            // 
            this.m_mathEditTextBox.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_mathEditTextBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_mathEditTextBox.Location = new System.Drawing.Point(185, 272);
            this.m_mathEditTextBox.Name = "m_mathEditTextBox";
            this.m_mathEditTextBox.Size = new System.Drawing.Size(288, 21);
            this.m_mathEditTextBox.TabIndex = 46;
            this.m_mathEditTextBox.Text = "";
            this.m_mathEditTextBox.Visible = false;
            this.m_mathEditTextBox.DoubleClick += new System.EventHandler(this.m_editMathtextBox_DoubleClick);
            // 
            // m_mathDefDropDown
            // 
            this.m_mathDefDropDown.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_mathDefDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_mathDefDropDown.Caption = "Define Math";
            this.m_mathDefDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Top;
            this.m_mathDefDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_mathDefDropDown.Items = new string[] {
                    "Scope User",
                    "Ch1-Ch2",
                    "Ch3-Ch4",
                    "Ch1*Ch2",
                    "Ch3*Ch4",
                    "User Defined"};
            this.m_mathDefDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Top;
            this.m_mathDefDropDown.Location = new System.Drawing.Point(24, 248);
            this.m_mathDefDropDown.Name = "m_mathDefDropDown";
            this.m_mathDefDropDown.SelectedIndex = 0;
            this.m_mathDefDropDown.Size = new System.Drawing.Size(114, 44);
            this.m_mathDefDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x44;
            this.m_mathDefDropDown.TabIndex = 45;
            this.m_mathDefDropDown.Text = "PWR:SourceConfiguration:Math:Define:ComboBox";
            this.m_mathDefDropDown.UICurrentEnum = 0;
            this.m_mathDefDropDown.UICurrentEnumIndex = 0;
            this.m_mathDefDropDown.UICurrentNumericValue = ((System.Int64)(0));
            this.m_mathDefDropDown.UICurrentStringValue = "Scope User";
            this.m_mathDefDropDown.UIParamID = null;
            this.m_mathDefDropDown.UIParamIndex = -1;
            this.m_mathDefDropDown.Visible = false;
            this.m_mathDefDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_DefMathDropDown_ChangeString);
            // 
            // m_iProbeSettingsButton
            // 
            this.m_iProbeSettingsButton.BackColor = System.Drawing.Color.Transparent;
            this.m_iProbeSettingsButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Horizontal_104x48;
            this.m_iProbeSettingsButton.ButtonText = "";
            this.m_iProbeSettingsButton.Caption = "";
            this.m_iProbeSettingsButton.FaceContents = Zalrotor.Scope.UI.CommonControls.FaceContentOption.VectorOnly;
            this.m_iProbeSettingsButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_iProbeSettingsButton.Location = new System.Drawing.Point(349, 168);
            this.m_iProbeSettingsButton.Name = "m_iProbeSettingsButton";
            this.m_iProbeSettingsButton.Size = new System.Drawing.Size(104, 48);
            this.m_iProbeSettingsButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x50;
            this.m_iProbeSettingsButton.TabIndex = 23;
            this.m_iProbeSettingsButton.Text = "PWR:SourceConfiguration:Current:IProbeSettings:Button";
            this.m_iProbeSettingsButton.UICurrentStringValue = null;
            this.m_iProbeSettingsButton.UIParamID = null;
            this.m_iProbeSettingsButton.UIParamIndex = 0;
            this.m_iProbeSettingsButton.VectorImageSource = "Down";
            this.m_iProbeSettingsButton.Click += new System.EventHandler(this.IProbeSettingsButton_Click);
            // 
            // m_beltaraLine3
            // 
            this.m_beltaraLine3.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_beltaraLine3.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.m_beltaraLine3.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.m_beltaraLine3.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_beltaraLine3.Location = new System.Drawing.Point(1, 318);
            this.m_beltaraLine3.Name = "m_beltaraLine3";
            this.m_beltaraLine3.Size = new System.Drawing.Size(705, 1);
            this.m_beltaraLine3.SQEName = "";
            this.m_beltaraLine3.TabIndex = 21;
            // 
            // m_gateLabel
            // 
            this.m_gateLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_gateLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_gateLabel.Location = new System.Drawing.Point(584, 40);
            this.m_gateLabel.Name = "m_gateLabel";
            this.m_gateLabel.Size = new System.Drawing.Size(56, 16);
            this.m_gateLabel.TabIndex = 20;
            this.m_gateLabel.Text = "Gate";
            // 
            // m_gateInputSelector
            // 
            this.m_gateInputSelector.BackColor = System.Drawing.Color.Transparent;
            this.m_gateInputSelector.CurrentButton = null;
            this.m_gateInputSelector.Location = new System.Drawing.Point(493, 64);
            this.m_gateInputSelector.Name = "m_gateInputSelector";
            this.m_gateInputSelector.SetTabsVisible = true;
            this.m_gateInputSelector.Size = new System.Drawing.Size(198, 98);
            this.m_gateInputSelector.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x50;
            this.m_gateInputSelector.TabIndex = 19;
            this.m_gateInputSelector.Text = "PWR:SourceConfig:Gate:InputSelector";
            this.m_gateInputSelector.UICurrentEnumIndex = ((System.Int64)(0));
            this.m_gateInputSelector.UICurrentNumericValue = null;
            this.m_gateInputSelector.UICurrentStringValue = null;
            this.m_gateInputSelector.UIParamIndex = -1;
            this.m_gateInputSelector.OnButtonClick += new Zalrotor.Scope.UI.CommonControls.BeltaraInputSelector.ButtonClickNotify(this.GateInputSelector_OnButtonClick);
            // 
            // m_beltaraLine2
            // 
            this.m_beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.m_beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.m_beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_beltaraLine2.Location = new System.Drawing.Point(475, 32);
            this.m_beltaraLine2.Name = "m_beltaraLine2";
            this.m_beltaraLine2.Size = new System.Drawing.Size(1, 184);
            this.m_beltaraLine2.SQEName = "";
            this.m_beltaraLine2.TabIndex = 18;
            // 
            // m_currentMathSetupButton
            // 
            this.m_currentMathSetupButton.BackColor = System.Drawing.Color.Transparent;
            this.m_currentMathSetupButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Horizontal_104x48;
            this.m_currentMathSetupButton.ButtonText = "";
            this.m_currentMathSetupButton.Caption = "";
            this.m_currentMathSetupButton.FaceContents = Zalrotor.Scope.UI.CommonControls.FaceContentOption.VectorOnly;
            this.m_currentMathSetupButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_currentMathSetupButton.Location = new System.Drawing.Point(259, 168);
            this.m_currentMathSetupButton.Name = "m_currentMathSetupButton";
            this.m_currentMathSetupButton.Size = new System.Drawing.Size(72, 48);
            this.m_currentMathSetupButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x50;
            this.m_currentMathSetupButton.TabIndex = 17;
            this.m_currentMathSetupButton.Text = "PWR:SourceConfiguration:Current:MathSetup:Button";
            this.m_currentMathSetupButton.UICurrentStringValue = null;
            this.m_currentMathSetupButton.UIParamID = null;
            this.m_currentMathSetupButton.UIParamIndex = 0;
            this.m_currentMathSetupButton.VectorImageSource = "Down";
            this.m_currentMathSetupButton.Click += new System.EventHandler(this.CurrentMathSetupButton_Click);
            // 
            // m_currentLabel
            // 
            this.m_currentLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_currentLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_currentLabel.Location = new System.Drawing.Point(339, 40);
            this.m_currentLabel.Name = "m_currentLabel";
            this.m_currentLabel.Size = new System.Drawing.Size(56, 16);
            this.m_currentLabel.TabIndex = 16;
            this.m_currentLabel.Text = "Current";
            // 
            // m_currentInputSelector
            // 
            this.m_currentInputSelector.BackColor = System.Drawing.Color.Transparent;
            this.m_currentInputSelector.CurrentButton = null;
            this.m_currentInputSelector.Location = new System.Drawing.Point(256, 64);
            this.m_currentInputSelector.Name = "m_currentInputSelector";
            this.m_currentInputSelector.SetTabsVisible = true;
            this.m_currentInputSelector.Size = new System.Drawing.Size(198, 98);
            this.m_currentInputSelector.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x50;
            this.m_currentInputSelector.TabIndex = 15;
            this.m_currentInputSelector.Text = "PWR:SourceConfig:Current:InputSelector";
            this.m_currentInputSelector.UICurrentEnumIndex = ((System.Int64)(0));
            this.m_currentInputSelector.UICurrentNumericValue = null;
            this.m_currentInputSelector.UICurrentStringValue = null;
            this.m_currentInputSelector.UIParamIndex = -1;
            this.m_currentInputSelector.OnButtonClick += new Zalrotor.Scope.UI.CommonControls.BeltaraInputSelector.ButtonClickNotify(this.CurrentInputSelector_OnButtonClick);
            // 
            // m_beltaraLine1
            // 
            this.m_beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.m_beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.m_beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_beltaraLine1.Location = new System.Drawing.Point(235, 32);
            this.m_beltaraLine1.Name = "m_beltaraLine1";
            this.m_beltaraLine1.Size = new System.Drawing.Size(1, 184);
            this.m_beltaraLine1.SQEName = "";
            this.m_beltaraLine1.TabIndex = 14;
            // 
            // m_voltageMathSetupButton
            // 
            this.m_voltageMathSetupButton.BackColor = System.Drawing.Color.Transparent;
            this.m_voltageMathSetupButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Horizontal_104x48;
            this.m_voltageMathSetupButton.ButtonText = "";
            this.m_voltageMathSetupButton.Caption = "";
            this.m_voltageMathSetupButton.FaceContents = Zalrotor.Scope.UI.CommonControls.FaceContentOption.VectorOnly;
            this.m_voltageMathSetupButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_voltageMathSetupButton.Image = ((System.Drawing.Image)(resources.GetObject("m_voltageMathSetupButton.Image")));
            this.m_voltageMathSetupButton.Location = new System.Drawing.Point(74, 168);
            this.m_voltageMathSetupButton.Name = "m_voltageMathSetupButton";
            this.m_voltageMathSetupButton.Size = new System.Drawing.Size(104, 48);
            this.m_voltageMathSetupButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x50;
            this.m_voltageMathSetupButton.TabIndex = 13;
            this.m_voltageMathSetupButton.Text = "PWR:SourceConfiguration:Voltage:MathSetup:Button";
            this.m_voltageMathSetupButton.UICurrentStringValue = null;
            this.m_voltageMathSetupButton.UIParamID = null;
            this.m_voltageMathSetupButton.UIParamIndex = 0;
            this.m_voltageMathSetupButton.VectorImageSource = "Down";
            this.m_voltageMathSetupButton.Click += new System.EventHandler(this.VoltageMathSetupButton_Click);
            // 
            // m_voltageLabel
            // 
            this.m_voltageLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_voltageLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_voltageLabel.Location = new System.Drawing.Point(106, 40);
            this.m_voltageLabel.Name = "m_voltageLabel";
            this.m_voltageLabel.Size = new System.Drawing.Size(56, 16);
            this.m_voltageLabel.TabIndex = 12;
            this.m_voltageLabel.Text = "Voltage";
            // 
            // m_voltageInputSelector
            // 
            this.m_voltageInputSelector.BackColor = System.Drawing.Color.Transparent;
            this.m_voltageInputSelector.CurrentButton = null;
            this.m_voltageInputSelector.Location = new System.Drawing.Point(18, 64);
            this.m_voltageInputSelector.Name = "m_voltageInputSelector";
            this.m_voltageInputSelector.SetTabsVisible = true;
            this.m_voltageInputSelector.Size = new System.Drawing.Size(198, 98);
            this.m_voltageInputSelector.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x50;
            this.m_voltageInputSelector.TabIndex = 1;
            this.m_voltageInputSelector.Text = "PWR:SourceConfiguration:Voltage:InputSelector";
            this.m_voltageInputSelector.UICurrentEnumIndex = ((System.Int64)(0));
            this.m_voltageInputSelector.UICurrentNumericValue = null;
            this.m_voltageInputSelector.UICurrentStringValue = null;
            this.m_voltageInputSelector.UIParamIndex = -1;
            this.m_voltageInputSelector.OnButtonClick += new Zalrotor.Scope.UI.CommonControls.BeltaraInputSelector.ButtonClickNotify(this.VoltageInputSelector_OnButtonClick);
            // 
            // m_okButton
            // 
            this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.m_okButton.BackColor = System.Drawing.Color.Transparent;
            this.m_okButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Horizontal_104x48;
            this.m_okButton.ButtonText = "OK";
            this.m_okButton.Caption = "";
            this.m_okButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_okButton.Location = new System.Drawing.Point(617, 328);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(65, 28);
            this.m_okButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x50;
            this.m_okButton.TabIndex = 0;
            this.m_okButton.Text = "PWR:SourceConfiguration:OK:Button";
            this.m_okButton.UICurrentStringValue = null;
            this.m_okButton.UIParamID = null;
            this.m_okButton.UIParamIndex = 0;
            this.m_okButton.VectorImageSource = null;
            this.m_okButton.Click += new System.EventHandler(this.OKButton_Click);
            // beltaraPushButton1
            // 
            this.beltaraPushButton1.BackColor = System.Drawing.Color.Transparent;
            this.beltaraPushButton1.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Horizontal_104x48;
            this.beltaraPushButton1.ButtonText = "PushButton";
            this.beltaraPushButton1.Caption = "Label";
            this.beltaraPushButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.beltaraPushButton1.Location = new System.Drawing.Point(0, 0);
            this.beltaraPushButton1.Name = "beltaraPushButton1";
            this.beltaraPushButton1.Size = new System.Drawing.Size(65, 55);
            this.beltaraPushButton1.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Horizontal_96x50;
            this.beltaraPushButton1.TabIndex = 0;
            this.beltaraPushButton1.UICurrentStringValue = null;
            this.beltaraPushButton1.UIParamID = null;
            this.beltaraPushButton1.UIParamIndex = 0;
            this.beltaraPushButton1.VectorImageSource = null;

            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(776, 424);
            this.Controls.Add( this.m_sourceConfigPanel );
            this.Name = "SourceConfigurationOCW";
            this.Text = "SourceConfigurationOCW";
            this.Controls.SetChildIndex(this.m_sourceConfigPanel, 0);
            this.Controls.SetChildIndex(this.m_objOCWCloseButton, 0);
            this.Controls.SetChildIndex(this.m_objCWGripper, 0);
            this.m_sourceConfigPanel.ResumeLayout(false);
            this.beltaraPanel1.ResumeLayout(false);
            this.ResumeLayout( false );

        }

        #endregion

        #region Overriden Methods

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles the Voltage Button Click Event for the InputSelector
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VoltageInputSelector_OnButtonClick(object sender, BeltaraInputSelector.ClickArg e)
        {
        }
        
        private void CurrentInputSelector_OnButtonClick(object sender, BeltaraInputSelector.ClickArg e)
        {
        }

        private void GateInputSelector_OnButtonClick(object sender, BeltaraInputSelector.ClickArg e)
        {
        }

        /// <summary>
        /// Toggles the math-definition area for the voltage source. The probe controls are hidden
        /// first, and then the window height decides the branch. A collapsed window expands and
        /// opens math for the voltage selection. An expanded window with the probe area open
        /// switches to math without resizing. An expanded window with math already open collapses.
        /// </summary>
        private void VoltageMathSetupButton_Click(object sender, System.EventArgs e)
        {

            // Because the probe controls are hidden at the start, only math controls can be
            // visible after any of the branches below.
            m_beltaraVPIButton.Visible = false;
            m_TCPButton.Visible = false;
            m_shuntButton.Visible = false;
            m_customButton.Visible = false;
            m_AM503SButton.Visible = false;
            beltaraPanel1.Visible = false;
            m_mathIprobeBeltaraLine1.Visible = false;
            m_iprobeBeltaraLine4.Visible = false;
            m_iProbeBeltaraLine5.Visible = false;
            // Only the height is compared: 336 means collapsed, and any other height is treated as
            // expanded.
            if (base.Size.Height.Equals(m_origOCWSize.Height))
            {
                // change the OCW size
                base.Size = new Size(776, 336+117);
                // Chage the size of the control panel
                m_sourceConfigPanel.Size = new Size(712, 280+98);

                // Show the Math Definition Controls
                m_mathDefDropDown.Visible = true;
                m_mathEditSourceLabel.Visible = true;
                m_mathEditTextBox.Visible = true;
                m_mathApplyButton.Visible = true;
                m_mathClearButton.Visible = true;
                m_mathIprobeBeltaraLine1.Visible = true;
                m_mathBeltaraLine2.Visible = true;

                // Also We need to disable the iprobesettings controls
                m_iprobeSettingsVisible = false;
                m_iProbeSettingsButton.VectorImageSource = "Down";

                // update the state variable 
                m_mathSetupVisible = true;
                // Update the GateMathSetupButton state also
                m_voltageMathSetupButton.VectorImageSource = "Up";
                // All three Math Setup arrows show Up while the math area is open, whichever
                // button was clicked, since the buttons share one definition area.
                m_currentMathSetupButton.VectorImageSource = "Up";
                m_gateMathSetupButton.VectorImageSource = "Up";

                // The caption reads Define followed by the voltage selector's current button text.
                // MathSource tells the math definition model which source the Apply and OK paths
                // define. SetScopeUser then returns the drop-down to the Scope User entry, so each
                // opening starts there.
                m_mathDefDropDown.Caption = "Define " + m_voltageInputSelector.CurrentButton;
                PWR2App.Application.MathDefinitionModel.MathSource = m_voltageInputSelector.CurrentButton;
                // Initialize the UI Controls on Define Math area
                SetScopeUser();

            }
            else 
            {
                // Check whether the IProbe Settings are in Open state
                if (m_iprobeSettingsVisible)
                {
                    // Show the Math Definition Controls
                    m_mathDefDropDown.Visible = true;
                    // Here the window is already expanded and the probe area was hidden at the top
                    // of the method, so only the math controls are shown. The size, caption and
                    // MathSource keep their previous values in this branch.
                    m_mathEditSourceLabel.Visible = true;
                    m_mathEditTextBox.Visible = true;
                    m_mathApplyButton.Visible = true;
                    m_mathClearButton.Visible = true;
                    m_mathIprobeBeltaraLine1.Visible = true;
                    m_mathBeltaraLine2.Visible = true;
                    // Also We need to disable the iprobesettings controls
                    m_iprobeSettingsVisible = false;
                    m_iProbeSettingsButton.VectorImageSource = "Down";

                    // update the state variable 
                    m_mathSetupVisible = true;
                    // Update the GateMathSetupButton state also
                    m_voltageMathSetupButton.VectorImageSource = "Up";
                    m_currentMathSetupButton.VectorImageSource = "Up";
                    m_gateMathSetupButton.VectorImageSource = "Up";
                }
                else
                {
                    // Change the size of the OCW 
                    base.Size = new Size ( 776, 336);
                    // Chage the size of the control panel
                    m_sourceConfigPanel.Size = new Size(712, 280);

                    // Hide the Math Definition Controls
                    m_mathDefDropDown.Visible = false;
                    // Reached when the window is expanded with the math area open. A second click
                    // on any Math Setup button collapses the window to 776 x 336 and hides the
                    // definition controls.
                    m_mathEditSourceLabel.Visible = false;
                    m_mathEditTextBox.Visible = false;
                    m_mathApplyButton.Visible = false;
                    m_mathClearButton.Visible = false;
                    m_mathIprobeBeltaraLine1.Visible = false;
                    m_mathBeltaraLine2.Visible = false;

                    // update the state variable 
                    m_mathSetupVisible = false;
                    // Update the Setup Button state also
                    m_voltageMathSetupButton.VectorImageSource = "Down";
                    m_currentMathSetupButton.VectorImageSource = "Down";
                    m_gateMathSetupButton.VectorImageSource = "Down";
                }
                    
            }
            m_nMathSetup = 0;
            
        }

        /// <summary>
        /// Same three-way toggle as VoltageMathSetupButton_Click, with the caption and MathSource
        /// taken from the current selector. Layout changes to the math area have to be repeated in
        /// all three Math Setup handlers.
        /// </summary>
        private void CurrentMathSetupButton_Click(object sender, System.EventArgs e)
        {

            m_beltaraVPIButton.Visible = false;
            m_TCPButton.Visible = false;
            m_shuntButton.Visible = false;
            m_customButton.Visible = false;
            m_AM503SButton.Visible = false;
            beltaraPanel1.Visible = false;
            m_mathIprobeBeltaraLine1.Visible = false;
            m_iprobeBeltaraLine4.Visible = false;
            m_iProbeBeltaraLine5.Visible = false;
            // As in the voltage handler, a height of 336 means collapsed, and any other height
            // leads to switching areas or collapsing, depending on m_iprobeSettingsVisible.
            if (base.Size.Height.Equals(m_origOCWSize.Height))
            {
                // change the OCW size
                base.Size = new Size(776, 336+117);
                // Chage the size of the control panel
                m_sourceConfigPanel.Size = new Size(712, 280+98);

                // Show the Math Definition Controls
                m_mathDefDropDown.Visible = true;
                m_mathEditSourceLabel.Visible = true;
                m_mathEditTextBox.Visible = true;
                m_mathApplyButton.Visible = true;
                m_mathClearButton.Visible = true;
                m_mathIprobeBeltaraLine1.Visible = true;
                m_mathBeltaraLine2.Visible = true;

                // Also We need to disable the iprobesettings controls
                m_iprobeSettingsVisible = false;
                m_iProbeSettingsButton.VectorImageSource = "Down";

                // update the state variable 
                m_mathSetupVisible = true;
                // Update the GateMathSetupButton state also
                m_currentMathSetupButton.VectorImageSource = "Up";
                m_voltageMathSetupButton.VectorImageSource = "Up";
                m_gateMathSetupButton.VectorImageSource = "Up";

                m_mathDefDropDown.Caption = "Define " + m_currentInputSelector.CurrentButton;
                PWR2App.Application.MathDefinitionModel.MathSource = m_currentInputSelector.CurrentButton;
                // Initialize the UI Controls on Define Math area
                SetScopeUser();
            }
            else 
            {
                // Check whether the IProbe Settings are in Open state
                if (m_iprobeSettingsVisible)
                {
                    // Show the Math Definition Controls
                    m_mathDefDropDown.Visible = true;
                    m_mathEditSourceLabel.Visible = true;
                    m_mathEditTextBox.Visible = true;
                    m_mathApplyButton.Visible = true;
                    m_mathClearButton.Visible = true;
                    m_mathIprobeBeltaraLine1.Visible = true;
                    m_mathBeltaraLine2.Visible = true;
                    // Also We need to disable the iprobesettings controls
                    m_iprobeSettingsVisible = false;
                    m_iProbeSettingsButton.VectorImageSource = "Down";

                    // update the state variable 
                    m_mathSetupVisible = true;
                    // Update the Setup Button state also
                    m_currentMathSetupButton.VectorImageSource = "Up";
                    m_voltageMathSetupButton.VectorImageSource = "Up";
                    m_gateMathSetupButton.VectorImageSource = "Up";
                }
                else
                {
                    // Change the size of the OCW 
                    base.Size = new Size ( 776, 336);
                    // Chage the size of the control panel
                    m_sourceConfigPanel.Size = new Size(712, 280);

                    // Hide the Math Definition Controls
                    m_mathDefDropDown.Visible = false;
                    m_mathEditSourceLabel.Visible = false;
                    m_mathEditTextBox.Visible = false;
                    m_mathApplyButton.Visible = false;
                    m_mathClearButton.Visible = false;
                    m_mathIprobeBeltaraLine1.Visible = false;
                    m_mathBeltaraLine2.Visible = false;

                    // update the state variable 
                    m_mathSetupVisible = false;
                    // Update the Setup Button state also
                    m_currentMathSetupButton.VectorImageSource = "Down";
                    m_voltageMathSetupButton.VectorImageSource = "Down";
                    m_gateMathSetupButton.VectorImageSource = "Down";
                }
                    
            }
            m_nMathSetup = 1;
            
        }

        /// <summary>
        /// Same three-way toggle for the gate source, with MathSource taken from the gate selector
        /// when the window expands from collapsed.
        /// </summary>
        private void m_gateMathSetupButton_Click(object sender, System.EventArgs e)
        {

            m_beltaraVPIButton.Visible = false;
            m_TCPButton.Visible = false;
            m_shuntButton.Visible = false;
            m_customButton.Visible = false;
            m_AM503SButton.Visible = false;
            beltaraPanel1.Visible = false;
            m_mathIprobeBeltaraLine1.Visible = false;
            m_iprobeBeltaraLine4.Visible = false;
            m_iProbeBeltaraLine5.Visible = false;
            // The collapsed or expanded test is shared with the other toggles, so opening math
            // from the gate button while the probe area is open only switches areas.
            if (base.Size.Height.Equals(m_origOCWSize.Height))
            {
                // change the OCW size
                base.Size = new Size(776, 336+117);
                // Chage the size of the control panel
                m_sourceConfigPanel.Size = new Size(712, 280+98);

                // Show the Math Definition Controls
                m_mathDefDropDown.Visible = true;
                m_mathEditSourceLabel.Visible = true;
                m_mathEditTextBox.Visible = true;
                m_mathApplyButton.Visible = true;
                m_mathClearButton.Visible = true;
                m_mathIprobeBeltaraLine1.Visible = true;
                m_mathBeltaraLine2.Visible = true;

                // Also We need to disable the iprobesettings controls
                m_iprobeSettingsVisible = false;
                m_iProbeSettingsButton.VectorImageSource = "Down";

                // update the state variable 
                m_mathSetupVisible = true;
                // Update the GateMathSetupButton state also
                m_gateMathSetupButton.VectorImageSource = "Up";
                m_currentMathSetupButton.VectorImageSource = "Up";
                m_voltageMathSetupButton.VectorImageSource = "Up";

                PWR2App.Application.MathDefinitionModel.MathSource = m_gateInputSelector.CurrentButton;
                // Initialize the UI Controls on Define Math area
                SetScopeUser();
            }
            else 
            {
                // Check whether the IProbe Settings are in Open state
                if (m_iprobeSettingsVisible)
                {
                    // Show the Math Definition Controls
                    m_mathDefDropDown.Visible = true;
                    m_mathEditSourceLabel.Visible = true;
                    m_mathEditTextBox.Visible = true;
                    m_mathApplyButton.Visible = true;
                    m_mathClearButton.Visible = true;
                    m_mathIprobeBeltaraLine1.Visible = true;
                    m_mathBeltaraLine2.Visible = true;
                    // Also We need to disable the iprobesettings controls
                    m_iprobeSettingsVisible = false;
                    m_iProbeSettingsButton.VectorImageSource = "Down";

                    // update the state variable 
                    m_mathSetupVisible = true;
                    // Update the Setup Button state also
                    m_gateMathSetupButton.VectorImageSource = "Up";
                    m_currentMathSetupButton.VectorImageSource = "Up";
                    m_voltageMathSetupButton.VectorImageSource = "Up";
                }
                else
                {
                    // Change the size of the OCW 
                    base.Size = new Size ( 776, 336);
                    // Chage the size of the control panel
                    m_sourceConfigPanel.Size = new Size(712, 280);

                    // Hide the Math Definition Controls
                    m_mathDefDropDown.Visible = false;
                    m_mathEditSourceLabel.Visible = false;
                    m_mathEditTextBox.Visible = false;
                    m_mathApplyButton.Visible = false;
                    m_mathClearButton.Visible = false;
                    m_mathIprobeBeltaraLine1.Visible = false;
                    m_mathBeltaraLine2.Visible = false;

                    // update the state variable 
                    m_mathSetupVisible = false;
                    // Update the Setup Button state also
                    m_gateMathSetupButton.VectorImageSource = "Down";
                    m_currentMathSetupButton.VectorImageSource = "Down";
                    m_voltageMathSetupButton.VectorImageSource = "Down";
                }
                    
            }
            
        }

        /// <summary>
        /// Toggle for the current-probe area, arranged like the math toggles. Math controls are
        /// hidden first. A collapsed window expands and shows the probe controls, an expanded
        /// window with math open switches to the probe controls, and an expanded window with the
        /// probe area open collapses.
        /// </summary>
        private void IProbeSettingsButton_Click(object sender, System.EventArgs e)
        {

            m_mathDefDropDown.Visible = false;
            m_mathEditSourceLabel.Visible = false;
            m_mathEditTextBox.Visible = false;
            m_mathApplyButton.Visible = false;
            m_mathClearButton.Visible = false;
            m_mathIprobeBeltaraLine1.Visible = false;
            m_mathBeltaraLine2.Visible = false;
            if (base.Size.Height.Equals(m_origOCWSize.Height))
            {
                // change the OCW size
                base.Size = new Size(776, 336+117);
                // Chage the size of the control panel
                m_sourceConfigPanel.Size = new Size(712, 280+98);

                // Hide the Math Definition Controls
                m_mathDefDropDown.Visible = false;
                m_mathEditSourceLabel.Visible = false;
                m_mathEditTextBox.Visible = false;
                m_mathApplyButton.Visible = false;
                m_mathClearButton.Visible = false;
                m_mathIprobeBeltaraLine1.Visible = false;
                m_mathBeltaraLine2.Visible = false;

                // Show the IProbe Setting Controls
                m_beltaraVPIButton.Visible = true;
                // The five radio buttons choose the probe type. Their handlers write it to the
                // configuration, and Source_PropertyChanged then picks which controls inside
                // beltaraPanel1 are visible.
                m_TCPButton.Visible = true;
                m_shuntButton.Visible = true;
                m_customButton.Visible = true;
                m_AM503SButton.Visible = true;
                // m_mathIprobeBeltaraLine1 is the horizontal divider shared by the math and probe
                // areas, so every opening path shows it and every collapse path hides it.
                m_mathIprobeBeltaraLine1.Visible = true;
                beltaraPanel1.Visible = true;
                m_iprobeBeltaraLine4.Visible = true;
                m_iProbeBeltaraLine5.Visible = true;

                // update the state variable 
                m_mathSetupVisible = false;
                // Update the Setup Button state also
                m_voltageMathSetupButton.VectorImageSource = "Down";
                m_currentMathSetupButton.VectorImageSource = "Down";
                m_gateMathSetupButton.VectorImageSource = "Down";

                // Update the IPobe Button state
                m_iprobeSettingsVisible = true;
                m_iProbeSettingsButton.VectorImageSource = "Up";
            }
            else 
            {
                // Check whether the MathSetup is in Open state
                if (m_mathSetupVisible)
                {
                    // Show the IProbe Setting Controls
                    m_beltaraVPIButton.Visible = true;
                    // Switches from the math area to the probe area in place. The window is
                    // already at its expanded size, so only visibility, flags and arrows change.
                    m_TCPButton.Visible = true;
                    m_shuntButton.Visible = true;
                    m_customButton.Visible = true;
                    m_AM503SButton.Visible = true;
                    m_mathIprobeBeltaraLine1.Visible = true;
                    beltaraPanel1.Visible = true;
                    m_iprobeBeltaraLine4.Visible = true;
                    m_iProbeBeltaraLine5.Visible = true;

                    // update the state variable 
                    m_mathSetupVisible = false;
                    // Update the Setup Button state also
                    m_voltageMathSetupButton.VectorImageSource = "Down";
                    m_currentMathSetupButton.VectorImageSource = "Down";
                    m_gateMathSetupButton.VectorImageSource = "Down";

                    // Update the IPobe Button state
                    m_iprobeSettingsVisible = true;
                    m_iProbeSettingsButton.VectorImageSource = "Up";
                }
                else
                {
                    // Change the size of the OCW 
                    base.Size = new Size ( 776, 336);
                    // Chage the size of the control panel
                    m_sourceConfigPanel.Size = new Size(712, 280);

                    // Hide the Iprobe Controls
                    m_beltaraVPIButton.Visible = false;
                    // Reached when the probe area is open and the window is expanded. The second
                    // click collapses the window and hides every probe control, including
                    // beltaraPanel1 with its drop-downs and knobs.
                    m_TCPButton.Visible = false;
                    m_shuntButton.Visible = false;
                    m_customButton.Visible = false;
                    m_AM503SButton.Visible = false;
                    beltaraPanel1.Visible = false;
                    m_mathIprobeBeltaraLine1.Visible = false;
                    m_iprobeBeltaraLine4.Visible = false;
                    m_iProbeBeltaraLine5.Visible = false;

                    // update the state variable 
                    m_iprobeSettingsVisible = false;

                    // Update the Setup Button 
                    m_iProbeSettingsButton.VectorImageSource = "Down";
                }
                    
            }

        }

        /// <summary>
        /// Confirms the dialog. It validates the source combination and stores the three selections
        /// on success, applies the math definition in every case, and hides the window with
        /// DialogResult OK only when validation passed. After a failed validation the window stays
        /// open and the stored sources keep their old values. The close button also comes here,
        /// through OnCloseButtonClick.
        /// </summary>
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            bool validated = true;
            // IsOKButtonValidated also writes CommonConfigSourceType for accepted combinations, so
            // the source type is already updated when the sources are stored below.
            if ( IsOKButtonValidated() == false)
            {
                // In stress mode no message box is shown, but validated still becomes false, so
                // the window stays open either way.
                if (!PWR2App.Application.InStressMode)
                {
                    BeltaraMessageNotifier beltaraMsgNotify = BeltaraMessageNotifier.GetNotifier;

                    string errorMsg = "Ref and Live sources cannot be\nselected together.";
                    beltaraMsgNotify.ShowMessage( PWR2App.Application.PWRAppParentForm,ErrorDialogType.BeltaraMessageBox, errorMsg, null, 
                                                ErrorIcons.Error );
                }
                validated = false;
            } 
            else // now load in the names of the sources that will be wired to the algorithm.
            {
                // All three selections are converted from long to short names and stored, the gate
                // included, whatever the enabled state of the gate selector.
                PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource = PWR2App.Application.DataController.CommonInputsConfigInterface.MapChanToShortNames
                    ( m_voltageInputSelector.CurrentButton );
                PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource = PWR2App.Application.DataController.CommonInputsConfigInterface.MapChanToShortNames
                    ( m_currentInputSelector.CurrentButton );
                PWR2App.Application.DataController.CommonInputsConfigInterface.GateSource = PWR2App.Application.DataController.CommonInputsConfigInterface.MapChanToShortNames
                    ( m_gateInputSelector.CurrentButton );

            }

            // ApplyMathSuccess will fail if math definitions do not make sense
            // ApplyMathSuccess used to be applied only on Apply Button, but can apply it here on ok button
            if (0 != m_mathDefDropDown.SelectedIndex)  // setting the math definition on scope
            {
                // Index 0 is the Scope User entry. Any other entry is checked and applied through
                // ApplyMathSuccess, which shows its own error and clears the text box when the
                // definition is rejected. Whether the window closes depends only on the source
                // validation above.
                ApplyMathSuccess();
            } 
            else // this is for scope user math, applies changes to PWR saved Math Definition.
            {
                // For Scope User, only the entry string is recorded as MathDefType, read from
                // Items at the selected index; no user definition is sent to the model.
                PWR2App.Application.MathDefinitionModel.MathDefType = m_mathDefDropDown.Items[m_mathDefDropDown.SelectedIndex];
            }

            if(validated==true)
            {
                this.Visible = false;
                this.DialogResult = DialogResult.OK;
            }

        }

        /// <summary>
        /// Decides whether the chosen sources can be used together and records the source type,
        /// live or reference, in the configuration. The measurement name picks the rule. Some
        /// measurements are always live, the frequency-type ones follow the voltage selection
        /// alone, and the rest compare the voltage and current selections. An accepted combination
        /// is then checked against the gate when a switching loss or hi power finder measurement
        /// uses gate voltage.
        /// </summary>
        private bool IsOKButtonValidated()
        {
            bool retVal = true;

            
            string algorithm = PWR2App.Application.PWRMeasurementController.MeasurementName;
            // Is the Measurement DiDt Chan1,2,3,4
            if (algorithm.Equals(Constants.DI_DT))
            {
                PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
            }
            // Are Measurements DVDT,Line Ripple,Switching Ripple Ch1,2,3,4 , TurnOnTime Dvdt,Didt Idoff Ch1,2,3,4 and Vest
            else if ( algorithm.Equals(Constants.DV_DT) 
					|| algorithm.Equals(Constants.LINE_RIPPLE) 
                    || algorithm.Equals(Constants.SWITCHING_RIPPLE) 
                    || algorithm.Equals(Constants.TURN_ON_TIME)
                    )
            {
                // then it will be Live always irrespecive of what channel we select
                PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
            }
            // Are Measurements Duty Cycle , Period , Pulse width, Frequency Vm or Spectral Analysis
            else if ( algorithm.Equals(Constants.DUTY_CYCLE)
                    || algorithm.Equals(Constants.PERIOD)
                    || algorithm.Equals(Constants.PULSE_WIDTH)
                    || algorithm.Equals(Constants.FREQUENCY)
                    || algorithm.Equals(Constants.SPECTRAL_ANALYSIS))
            {
                // The long names are classified by first letter: C for channels, R for references
                // and M for math. The | operator evaluates both StartsWith calls and gives the
                // same result as || here. A voltage selection starting with C or M is live, and
                // anything else, such as R, is reference; this group never rejects the selection.
                if ( (m_voltageInputSelector.CurrentButton.StartsWith("C")) |
                     (m_voltageInputSelector.CurrentButton.StartsWith("M"))   )
                    PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
                else
                    PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_REF;                
            }
            // Chan1,2,3,4 and Chan1,2,3,4 are Live
            else if (( m_voltageInputSelector.CurrentButton.StartsWith("C") ) &&
                ( m_currentInputSelector.CurrentButton.StartsWith("C") ))
            {
                // This and the next four branches look at both selectors. The pairs C/C, M/C, C/M
                // and M/M are live and R/R is reference. A pair with R on only one side, for
                // example voltage R with current C, or R with M, reaches the final else and is
                // rejected.
                PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
            }
            // Ref1,2,3,4 and Ref1,2,3,4 are Ref
            else if (( m_voltageInputSelector.CurrentButton.StartsWith("R") ) && 
                ( m_currentInputSelector.CurrentButton.StartsWith("R") ))
            {
                PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_REF;
            }
            // Math{1,2,3,4} and Ch{1,2,3,4} are Live
            else if (( m_voltageInputSelector.CurrentButton.StartsWith("M") ) && 
                ( m_currentInputSelector.CurrentButton.StartsWith("C") ))
            {
                PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
            }
            // Ch{1,2,3,4} and Math{1,2,3,4} are Live 
            else if (( m_voltageInputSelector.CurrentButton.StartsWith("C") && 
                ( m_currentInputSelector.CurrentButton.StartsWith("M") )))
            {
                PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
            }
            // Math{1,2,3,4} and Math{1,2,3,4} are Live 
            else if (( m_voltageInputSelector.CurrentButton.StartsWith("M") && 
                ( m_currentInputSelector.CurrentButton.StartsWith("M") )))
            {
                PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
            }
            // Else Error
            else
            {
                // A false result makes OKButton_Click show the message about Ref and Live sources
                // and keeps the window open.
                retVal = false;
            }
            if(retVal == true)
            {
                // Only combinations already accepted reach this check. When the measurement's gate
                // voltage option is on, CurrentVgCheck can still reject the sources, and the
                // caller shows the same Ref and Live message.
                if (algorithm.Equals( Constants.SWITCHING_LOSS))
                {
                    // The algorithm object is fetched by measurement name and cast to its concrete
                    // type. The cast throws if getAlgorithm returns any other type for this name.
                    SwitchingLossAdvancedAlgorithm switchingLossAdvAlg =
                        (SwitchingLossAdvancedAlgorithm)PWR2App.Application.Measurement.getAlgorithm ( Constants.SWITCHING_LOSS );
                    bool switchingLossGateVoltage = switchingLossAdvAlg.SwitchingLossGateVoltage;
                    if (switchingLossGateVoltage == true)
                    {
                        retVal = CurrentVgCheck();
                    }                    
                }
                // Switching Loss also has SwitchingLossGageVoltage So we need to Check for Hi Power Finder	
                else if (algorithm.Equals( Constants.HI_POWER_FINDER ))
                {
                    PeakFinderAlgorithm page = 
                        (PeakFinderAlgorithm)PWR2App.Application.Measurement.getAlgorithm ( Constants.HI_POWER_FINDER );
                    bool switchingLossGateVoltage = page.SwitchingLossGateVoltage;
                    if (switchingLossGateVoltage == true)
                    {
                        retVal = CurrentVgCheck();
                    }                                    
                }
            }
            return retVal;
        }

        /// <summary>
        /// Applies the live and reference pairing rule to the voltage and gate selections. C/C,
        /// R/R, M/C, C/M and M/M pass, and any pair that mixes R with C or M fails. For example, a
        /// voltage selection starting with R and a gate selection starting with C returns false.
        /// </summary>
        private bool CurrentVgCheck()
        {
            if
                (
                ( (m_voltageInputSelector.CurrentButton.StartsWith("C")==true) &&
                    (m_gateInputSelector.CurrentButton.StartsWith("C")==true) )
                ||
                ( (m_voltageInputSelector.CurrentButton.StartsWith("R")==true) &&
                    (m_gateInputSelector.CurrentButton.StartsWith("R")==true) )
                ||
                ( (m_voltageInputSelector.CurrentButton.StartsWith("M")==true) &&
                    (m_gateInputSelector.CurrentButton.StartsWith("C")==true) )
                ||
                ( (m_voltageInputSelector.CurrentButton.StartsWith("C")==true) &&
                    (m_gateInputSelector.CurrentButton.StartsWith("M")==true) )
                ||
                ( (m_voltageInputSelector.CurrentButton.StartsWith("M")==true) &&
                    (m_gateInputSelector.CurrentButton.StartsWith("M")==true) )
                )
                return true;
            else
                return false;
        }
        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Keeps the probe controls in line with the configuration. PropertyChange events for the
        /// probe type, the AM503S type and range, and the three knob values are copied into the
        /// matching controls, whichever code made the change.
        /// </summary>
        private void Source_PropertyChanged(object sender, PWRPropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            if (propertyName.Equals(CommonInputsConfigInterface_Fields.COMMON_CONFIG_CURRENT_SOURCE))
            {
            }
            else if (propertyName.Equals(CommonInputsConfigInterface_Fields.COMMON_CONFIG_VOLTAGE_SOURCE))
            {
            }
            else if (propertyName.Equals(CommonInputsConfigInterface_Fields.GATE_SOURCE_PROP_CHANGE))
            {
            }
            else if (propertyName.Equals(CommonInputsConfigInterface_Fields.COMMON_CONFIG_IPROBE_TYPE))
            {
                // Chooses which I-probe controls are shown for the new probe type. AM503S shows
                // probe type and range, Shunt shows transfer impedance, Custom shows scale factor
                // and delay, and TCP and Beltara VPI show only the not-applicable label. Any other
                // value leaves the visibility unchanged.
                string value = (string)e.NewValue;
				if (value.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
				{
					m_objNotApplicableLabel.Visible = false;
					m_scaleFactorBeltaraDisplay.Visible = false;
					m_propDelayBeltaraDisplay.Visible = false;
					m_transferImpBeltaraDisplay.Visible = false;
					m_probeTypeDropDown.Visible = true;
					m_rangeDropDown.Visible = true;
				}
				else if (value.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
				{
					m_objNotApplicableLabel.Visible = false;
					m_scaleFactorBeltaraDisplay.Visible = false;
					m_propDelayBeltaraDisplay.Visible = false;
					m_probeTypeDropDown.Visible = false;
					m_rangeDropDown.Visible = false;
					m_transferImpBeltaraDisplay.Visible = true;
				}
				else if (value.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE))
				{
					m_transferImpBeltaraDisplay.Visible = false;
					m_scaleFactorBeltaraDisplay.Visible = false;
					m_propDelayBeltaraDisplay.Visible = false;
					m_probeTypeDropDown.Visible = false;
					m_rangeDropDown.Visible = false;
					m_objNotApplicableLabel.Visible = true;
				}
				else if (value.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
				{
					m_objNotApplicableLabel.Visible = false;
					m_probeTypeDropDown.Visible = false;
					m_rangeDropDown.Visible = false;
					m_transferImpBeltaraDisplay.Visible = false;
					m_scaleFactorBeltaraDisplay.Visible = true;
					m_propDelayBeltaraDisplay.Visible = true;
				}
				else if (value.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_BELTARA_VPI))
				{
					m_transferImpBeltaraDisplay.Visible = false;
					m_scaleFactorBeltaraDisplay.Visible = false;
					m_propDelayBeltaraDisplay.Visible = false;
					m_probeTypeDropDown.Visible = false;
					m_rangeDropDown.Visible = false;
					m_objNotApplicableLabel.Visible = true;
				}

            }
            // AM503S Properties /////////////////////////////////////////////////////
            else if (propertyName.Equals(CommonInputsConfigInterface_Fields.AM503S_PROBE_TYPE))
            {
                // The incoming type name is looked up in the drop-down, with index 0 as the
                // fallback. The range list is then replaced and set to that type's default range,
                // so a range chosen for the previous type is not carried over.
                string value = (string)e.NewValue;
                int tempIndex = FindItemInDropDown(m_probeTypeDropDown, value);
                m_probeTypeDropDown.SelectedIndex = (tempIndex>-1) ? tempIndex : 0;
                tempIndex = (int)m_probeTypeDropDown.SelectedIndex;
                if (tempIndex == 0)
                {
                    m_rangeDropDown.Items = A63X2UIValues;
                    value = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_A63X2_RANGE;
                    tempIndex = FindItemInDropDown(m_rangeDropDown,value);
                    m_rangeDropDown.SelectedIndex = (tempIndex > -1) ? tempIndex : 0;
                }
                else if (tempIndex == 1)
                {
                    m_rangeDropDown.Items = A6303UIValues;
                    value = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_A6303_RANGE;
                    tempIndex = FindItemInDropDown(m_rangeDropDown,value);
                    m_rangeDropDown.SelectedIndex = (tempIndex > -1) ? tempIndex : 0;
                }
                else if (tempIndex == 2)
                {
                    m_rangeDropDown.Items = A6304UIValues;
                    value = DefaultValues_Fields.DEFAULT_COMMON_CONFIG_A6304_RANGE;
                    tempIndex = FindItemInDropDown(m_rangeDropDown,value);
                    m_rangeDropDown.SelectedIndex = (tempIndex > -1) ? tempIndex : 0;
                }
            }
            else if (propertyName.Equals(CommonInputsConfigInterface_Fields.AM503S_PROBE_RANGE))
            {
                // An unknown range string selects index 0, the smallest range of the list
                // currently loaded; with A63X2UIValues loaded that is 1mA.
                string value = (string)e.NewValue;
                int tempIndex  = FindItemInDropDown(m_rangeDropDown,value);
                m_rangeDropDown.SelectedIndex = (tempIndex>-1) ? tempIndex : 0;                
            }
            ////////////////////////////////////////////////////////////////////////////////////
            else if (propertyName.Equals(CommonInputsConfigInterface_Fields.CURRENT_SHUNT_TRANSFER_IMPEDANCE))
            {
                m_transferImpBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                m_transferImpBeltaraDisplay.Model.Value = Convert.ToDouble ( e.NewValue );
                m_transferImpBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (propertyName.Equals(CommonInputsConfigInterface_Fields.NON_BELTARA_CONNECT_DELAY))
            {
                // Same KeypadMode pattern as the transfer impedance branch above, applied to the
                // propagation delay knob.
                m_propDelayBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                m_propDelayBeltaraDisplay.Model.Value = Convert.ToDouble ( e.NewValue );
                m_propDelayBeltaraDisplay.Model.KeypadMode = false;
                
            }
            else if (propertyName.Equals(CommonInputsConfigInterface_Fields.NON_BELTARA_CONNECT_MUX_FACTOR))
            {
                m_scaleFactorBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                m_scaleFactorBeltaraDisplay.Model.Value = Convert.ToDouble ( e.NewValue );
                m_scaleFactorBeltaraDisplay.Model.KeypadMode = false;
            }

        }

        /// <summary>
        /// Reloads the input selections from the properties when the OCW is hidden
        /// </summary>
        private void SourceConfigurationOCW_VisibleChanged(object sender, System.EventArgs e)
        {
            // It would be misleading to load old property values to the UI
            if (this.Visible == false)
                UpdateUI();
        }

        private void SourceConfigurationOCW_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Closing also reloads the selectors from the stored configuration, the same way the
        /// VisibleChanged handler does when the window is hidden.
        /// </summary>
        private void SourceConfigurationOCW_Closed(object sender, EventArgs e)
        {
            UpdateUI();
        }


        /// <summary>
        /// Sets the three selectors from the stored configuration, mapping short names to long
        /// ones. Because it runs when the window is hidden or closed, any selection the user
        /// changed without a successful OK is replaced by the stored value.
        /// </summary>
        public void UpdateUI()
        {
            m_voltageInputSelector.CurrentButton = PWR2App.Application.DataController.CommonInputsConfigInterface.MapChToLongNames
                ( PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource);

            m_currentInputSelector.CurrentButton = PWR2App.Application.DataController.CommonInputsConfigInterface.MapChToLongNames
                ( PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource );

            m_gateInputSelector.CurrentButton = PWR2App.Application.DataController.CommonInputsConfigInterface.MapChToLongNames
                ( PWR2App.Application.DataController.CommonInputsConfigInterface.GateSource );
        }

        
        private void CloseButton_Clicked(object sender, EventArgs e)
        {            
        }
        /// <summary>
        /// Called by the framework when the close button is clicked; handled like the OK button
        /// </summary>
        protected override void OnCloseButtonClick( object p_objCloseButton, EventArgs p_objEventArg )
        {
            // So the close button stores and applies valid sources like OK does, and a failed
            // validation keeps the window open.
            OKButton_Click( p_objCloseButton, p_objEventArg );
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            bool retValue = false;


            // Escape cancels: the window is hidden with DialogResult Cancel, and the
            // VisibleChanged handler then reloads the stored selections.
            if ( keyData == Keys.Escape )
            {
                this.Visible = false;
                this.DialogResult = DialogResult.Cancel;
                retValue = true;
            }
            // Trap the F1 keys which automatically show the HMS DOM as this is not required
            else if ( keyData == Keys.F1 )
            {
                retValue = true;
                // F1 is always consumed. When NoAIL is false, OCWHelpInformation supplies the help
                // file and context ID, and the parent form, cast to IBeltaraScope, shows the help;
                // the cast throws if the parent form does not implement that interface.
                if (PWR2App.NoAIL == false)
                {
                    // But we still need the ability to expand the DOM to view all contents
                    string strHelpFileName = "";
                    string strContextID    = "";
                    // Find the current help id and file name
                    OCWHelpInformation ( out strHelpFileName, out strContextID );
                    // Pass the OCW Help ID and FileName to the Highlander
                    ((IBeltaraScope)(PWR2App.Application.PWRAppParentForm)).ShowHelpByContextID ( strHelpFileName, strContextID );
                }
            }
            else
            {
                base.ProcessDialogKey(keyData);
                retValue = true;
            }
            return retValue;

        }                                






        /// <summary>
        /// Sets the text box and buttons for the chosen math definition entry. Scope User and User
        /// Defined both show the expression currently on the scope, but only User Defined makes it
        /// editable and enables Clear. Each fixed entry, such as Ch1-Ch2, shows its own text
        /// read-only with only Apply enabled. A string matching no entry changes nothing.
        /// </summary>
        private void m_DefMathDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            string sKey = p_strValue;
            if ( SCOPE_USER.Equals ( sKey ) )
            {
                m_mathEditTextBox.Text = PWR2App.Application.MathDefinitionModel.MathValueOnScope;
                m_mathEditTextBox.ReadOnly = true;
                m_mathClearButton.Enabled = false;
                m_mathApplyButton.Enabled = false;
            }
            else if ( CH1_MINUS_CH2.Equals ( sKey ) )
            {
                m_mathEditTextBox.Text = CH1_MINUS_CH2;
                m_mathEditTextBox.ReadOnly = true;
                m_mathClearButton.Enabled = false;
                m_mathApplyButton.Enabled = true;
            }
            else if ( CH1_INTO_CH2.Equals ( sKey ) )
            {
                m_mathEditTextBox.Text = CH1_INTO_CH2;
                m_mathEditTextBox.ReadOnly = true;
                m_mathClearButton.Enabled = false;
                m_mathApplyButton.Enabled = true;
            }
            else if ( CH3_MINUS_CH4.Equals ( sKey ) )
            {
                m_mathEditTextBox.Text = CH3_MINUS_CH4;
                m_mathEditTextBox.ReadOnly = true;
                m_mathClearButton.Enabled = false;
                m_mathApplyButton.Enabled = true;            
            }
            else if ( CH3_INTO_CH4.Equals ( sKey ) )
            {
                m_mathEditTextBox.Text = CH3_INTO_CH4;
                m_mathEditTextBox.ReadOnly = true;
                m_mathClearButton.Enabled = false;
                m_mathApplyButton.Enabled = true;
            }
            else if ( USER_DEFINED.Equals ( sKey ) )
            {
                m_mathEditTextBox.Text = PWR2App.Application.MathDefinitionModel.MathValueOnScope;
                m_mathEditTextBox.ReadOnly = false;
                m_mathClearButton.Enabled = true;
                m_mathApplyButton.Enabled = true;
            }
        }
        private void m_editMathtextBox_DoubleClick(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Only empties the text box; the model is updated only when Apply or OK calls
        /// ApplyMathSuccess.
        /// </summary>
        private void m_mathClearButton_Click(object sender, EventArgs e)
        {
            m_mathEditTextBox.Text="";
        }

        private void m_mathApplyButton_Click(object sender, System.EventArgs e)
        {
            ApplyMathSuccess();
        }

        /// <summary>
        /// Sends the text box content to the model as the user definition and then reads
        /// MathDefined to learn whether the model accepted it. On rejection it clears the text box,
        /// shows an error unless in stress mode, and returns false. On success it stores the
        /// selected drop-down entry as MathDefType and returns true.
        /// </summary>
        private bool ApplyMathSuccess()
        {
            bool retValue = false;
            
            PWR2App.Application.MathDefinitionModel.UserDefinition = m_mathEditTextBox.Text;
                
            if(PWR2App.Application.MathDefinitionModel.MathDefined==false)
            {
                m_mathEditTextBox.Text="";
                if (!PWR2App.Application.InStressMode)
                {
                    BeltaraMessageNotifier beltaraMsgNotify = BeltaraMessageNotifier.GetNotifier;
                    string errMsg = "Invalid Math Definition.  Redefine Math.";
                    // A new Form is used as the message owner when there is no parent form, so the
                    // message can still be shown.
                    if ( PWR2App.Application.PWRAppParentForm != null )
                        beltaraMsgNotify.ShowMessage( PWR2App.Application.PWRAppParentForm, ErrorDialogType.BeltaraMessageBox, errMsg, null, 
                                                ErrorIcons.Error );
                    else
                        beltaraMsgNotify.ShowMessage( new System.Windows.Forms.Form(), ErrorDialogType.BeltaraMessageBox, errMsg, null, 
                                                ErrorIcons.Error );
                }
                retValue = false;
            }
            else
            {
                PWR2App.Application.MathDefinitionModel.MathDefType = m_mathDefDropDown.Items[m_mathDefDropDown.SelectedIndex];
                retValue = true;
            }
            return retValue;
        }

        /// <summary>
        /// Each probe-type radio button writes its type constant to CommonConfigIProbeType.
        /// Source_PropertyChanged switches the visible probe controls when the configuration
        /// reports the COMMON_CONFIG_IPROBE_TYPE change.
        /// </summary>
        private void m_beltaraVPIButton_Click(object sender, System.EventArgs e)
        {
            PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType = 
                Constants_Fields.COMMON_CONFIG_IPROBE_BELTARA_VPI;
        }

        private void m_TCPButton_CheckedChanged(object sender, System.EventArgs e)
        {
            PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType = 
                Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE;
        }

        private void m_shuntButton_Click(object sender, System.EventArgs e)
        {
            PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType = 
                Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT;
        }

        private void m_customButton_Click(object sender, System.EventArgs e)
        {
            PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType = 
                Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT;
        }

        private void m_AM503SButton_Click(object sender, System.EventArgs e)
        {
            PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType = 
                Constants_Fields.COMMON_CONFIG_IPROBE_AM503S;
        }

        /// <summary>
        /// Enables a Math Setup button only when its selector shows MATH1 to MATH4. For the gate
        /// selector, the current measurement must also use gate voltage. A math selection also
        /// becomes the model's MathSource, updates the caption and resets the drop-down to Scope
        /// User. Any other selection collapses the window and closes both lower areas.
        /// </summary>
        private void ValidateMathSetupEnabled( BeltaraInputSelector p_BeltaraInputSelector, BeltaraPushButton p_BeltaraPushButton )
        {
            string outputChB = p_BeltaraInputSelector.CurrentButton;
            bool isMath = false;
            if ( outputChB.Equals(Constants_Fields.MATH1)  
                || outputChB.Equals(Constants_Fields.MATH2)
                || outputChB.Equals(Constants_Fields.MATH3)
                || outputChB.Equals(Constants_Fields.MATH4) )
            {
                isMath = true;
                PWR2App.Application.MathDefinitionModel.MathSource = p_BeltaraInputSelector.CurrentButton;
                m_mathDefDropDown.Caption = "Define " + PWR2App.Application.MathDefinitionModel.MathSource;
                SetScopeUser();
            }
            else
            {
                // Hide all except the Input Selectors
                HideAllExceptInputSelectors();

            }

            // However if the selected control is Gate Input do a detailed validation
            if ( p_BeltaraInputSelector == m_gateInputSelector )
            {
                // isMath stays true only when the selection is math and the switching loss or hi
                // power finder algorithm reports gate voltage. Other measurements leave isGateMeas
                // false, so the gate button is disabled for them.
                bool isGateMeas = false;
                if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.SWITCHING_LOSS))
                {
                    SwitchingLossAdvancedAlgorithm switchingLossAdvAlg =
                        (SwitchingLossAdvancedAlgorithm)PWR2App.Application.Measurement.getAlgorithm ( Constants.SWITCHING_LOSS );
                    isGateMeas = switchingLossAdvAlg.SwitchingLossGateVoltage;

                }                
                    // Switching Loss also has SwitchingLossGageVoltage So we need to Check for Hi Power Finder	
                else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.HI_POWER_FINDER ))
                {
                    PeakFinderAlgorithm page = (PeakFinderAlgorithm)PWR2App.Application.Measurement.getAlgorithm ( Constants.HI_POWER_FINDER );
                    isGateMeas = page.SwitchingLossGateVoltage;
                }

                // if the measurement is either of switching loss or high power finder
                if (isGateMeas && isMath)
                    isMath = true;
                else
                    isMath = false;

            }

            // Enable or disable the Math Setup buttons
            p_BeltaraPushButton.Enabled = isMath;
        }

        /// <summary>
        /// This will validate the corresponding math setup button is enabled to current button
        /// when user is trying to toggle between the Input SElector Tabs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_voltageInputSelector_OnButtonClick(object sender, BeltaraInputSelector.ClickArg e)
        {
            ValidateMathSetupEnabled ( m_voltageInputSelector, m_voltageMathSetupButton );
        }

        /// <summary>
        /// A tab click first checks whether the Ref or Math tab applies to the current algorithm
        /// and then re-evaluates the Math Setup button for the new selection.
        /// </summary>
        private void m_voltageInputSelector_OnTabClick(object sender, BeltaraInputSelector.ClickArg e)
        {
            // validate the input sources
            ValidateInputsInSource(sender);
            // Validate the Math setup button against the sources
            ValidateMathSetupEnabled ( m_voltageInputSelector, m_voltageMathSetupButton );
        }

        /// <summary>
        /// This will validate the input sources in to the pwr algortihms which are allowed which
        /// are enabled as part of Common Configuration.
        /// </summary>
        /// <param name="sender"></param>
        private void ValidateInputsInSource(object sender)
        {
            // Shows an error when the user opens the Ref tab for an algorithm without reference
            // support, or the Math tab for one without math voltage sources. The sender must be a
            // BeltaraInputSelector, since it is cast directly, and its CurrentTab is compared with
            // the literal tab names Ref and Math.
            PWRAlgorithm currentDynAlgorithm = PWR2App.Application.Measurement.PWRAlgorithm;
            // get the inputs which are required by the algorithm
            bool iscommonConfigRefApplicable = currentDynAlgorithm.CommonConfigRefApplicable;
            bool iscommonConfigMathSourceReqForVoltage = currentDynAlgorithm.CommonConfigMathSourceReqForVoltage;
            // inputs to this algorithm
            BeltaraInputSelector source = (BeltaraInputSelector)sender;            
            string currTagValue = "";

            // After a Ref error the method returns, so at most one message is shown for each tab
            // click.
            if ( (!iscommonConfigRefApplicable) 
                && ( source.CurrentTab.Equals ("Ref") ) )
            {
                if (!PWR2App.Application.InStressMode)
                {
                    BeltaraMessageNotifier beltaraMsgNotify = BeltaraMessageNotifier.GetNotifier;

                    currTagValue = "Ref source not applicable.";
                    beltaraMsgNotify.ShowMessage(PWR2App.Application.PWRAppParentForm, ErrorDialogType.BeltaraMessageBox, currTagValue, null,
                                            ErrorIcons.Error);
                }
                string currInput = source.CurrentButton;
                source.CurrentButton = currInput; 
                return;
            }

            if ( !iscommonConfigMathSourceReqForVoltage 
                && source.CurrentTab.Equals ("Math") ) 
            {
                if (!PWR2App.Application.InStressMode)
                {
                    BeltaraMessageNotifier beltaraMsgNotify = BeltaraMessageNotifier.GetNotifier;

                    currTagValue = "Math source not applicable.";
                    beltaraMsgNotify.ShowMessage(PWR2App.Application.PWRAppParentForm, ErrorDialogType.BeltaraMessageBox, currTagValue, null, 
                                            ErrorIcons.Error);
                }
                string currInput = source.CurrentButton ;
                source.CurrentButton = currInput;
            }

        }

        private void m_currentInputSelector_OnButtonClick(object sender, BeltaraInputSelector.ClickArg e)
        {
            // A current source whose long name starts with M disables the probe settings button,
            // and any other selection enables it, before the Math Setup button is re-evaluated.
            if (m_currentInputSelector.CurrentButton.StartsWith("M"))
            {
                m_iProbeSettingsButton.Enabled = false;

            }
            else
            {
                m_iProbeSettingsButton.Enabled = true;				
            }
			
            ValidateMathSetupEnabled ( m_currentInputSelector, m_currentMathSetupButton );
        }

        private void m_currentInputSelector_OnTabClick(object sender, BeltaraInputSelector.ClickArg e)
        {
            // validate the input sources
            ValidateInputsInSource(m_currentInputSelector);
            // Validate the Math setup button against the sources
            ValidateMathSetupEnabled ( m_currentInputSelector, m_currentMathSetupButton );
        }

        private void m_gateInputSelector_OnButtonClick(object sender, BeltaraInputSelector.ClickArg e)
        {
            ValidateMathSetupEnabled ( m_gateInputSelector, m_gateMathSetupButton );
        }

        private void m_gateInputSelector_OnTabClick(object sender, BeltaraInputSelector.ClickArg e)
        {
            ValidateInputsInSource(m_gateInputSelector);
            ValidateMathSetupEnabled ( m_gateInputSelector, m_gateMathSetupButton );
        }

        /// <summary>
        /// Enables the voltage selector and the current selector, each with its label, only when
        /// the current algorithm requires that source.
        /// </summary>
        private void ValidateSourceTypes()
        {
            // Get the Pwr Alg
            PWRAlgorithm currentDynAlgorithm = PWR2App.Application.Measurement.PWRAlgorithm;
            // does the current algorithm require inputs set by common config
            bool iscommonConfigVoltageSourceReq = currentDynAlgorithm.CommonConfigVoltageSourceReq;
            bool iscommonConfigCurrentSourceReq = currentDynAlgorithm.CommonConfigCurrentSourceReq;
            bool iscommonConfigLiveApplicable   = currentDynAlgorithm.CommonConfigLiveApplicable;
            bool iscommonConfigRefApplicable    = currentDynAlgorithm.CommonConfigRefApplicable;

            // Enable or Disable the Inputs Selectors Accordingly
            m_voltageInputSelector.Enabled = iscommonConfigVoltageSourceReq;                
            m_voltageLabel.Enabled = iscommonConfigVoltageSourceReq;
            m_currentInputSelector.Enabled = iscommonConfigCurrentSourceReq;
            m_currentLabel.Enabled = iscommonConfigCurrentSourceReq;
        }

        /// <summary>
        /// Works from the stored configuration rather than the selectors. Each Math Setup button is
        /// enabled when its stored source is MATH1 to MATH4 and the measurement uses that source.
        /// The probe settings button and the gate selector are enabled or disabled by measurement
        /// type.
        /// </summary>
        private void ValidateMathSetups()
        {
            // Get the Pwr Alg
            PWRAlgorithm currentDynAlgorithm = PWR2App.Application.Measurement.PWRAlgorithm;
            bool iscommonConfigVoltageSourceReq = currentDynAlgorithm.CommonConfigVoltageSourceReq;
            bool iscommonConfigCurrentSourceReq = currentDynAlgorithm.CommonConfigCurrentSourceReq;
            bool iscommonConfigMathSourceReqForVoltage = currentDynAlgorithm.CommonConfigMathSourceReqForVoltage;
            bool iscommonConfigLiveApplicable   = currentDynAlgorithm.CommonConfigLiveApplicable;
            bool iscommonConfigRefApplicable    = currentDynAlgorithm.CommonConfigRefApplicable;

            string tempValue = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
            bool validate = false;
            // For example, a stored voltage source equal to MATH2 enables the voltage button only
            // when CommonConfigVoltageSourceReq is true.
            if ( (iscommonConfigVoltageSourceReq) && 
                 ( ( tempValue.Equals ( Constants_Fields.MATH1 ) ) 
                 | ( tempValue.Equals ( Constants_Fields.MATH2 ) )
                 | ( tempValue.Equals ( Constants_Fields.MATH3 ) )
                 | ( tempValue.Equals ( Constants_Fields.MATH4 ) ) ) )
            {
                validate = true;
            }
            
            m_voltageMathSetupButton.Enabled = validate;
            
            tempValue = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
            validate = false;            
            // The current button does not depend on CommonConfigCurrentSourceReq. A stored math
            // current source enables it unless the measurement is one of the six names listed
            // below.
            if ( ( ( tempValue.Equals ( Constants_Fields.MATH1 ) ) 
                 || ( tempValue.Equals ( Constants_Fields.MATH2 ) )
                 || ( tempValue.Equals ( Constants_Fields.MATH3 ) )
                 || ( tempValue.Equals ( Constants_Fields.MATH4 ) ) ) )    
            { //another place were we are checking for which algorithms don't care about the current source
                // Removed check for MeasAlg.VALTAGE Check, as Voltage track also needs the Math current source
                if ( ( PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.DV_DT) )
                    | ( PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.DI_DT) )
                    | ( PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.PULSE_WIDTH) )
                    | ( PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.DUTY_CYCLE) )
                    | ( PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.PERIOD) )
                    | ( PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.FREQUENCY) )
                        )
                {
                    validate = false;
                }
                else
                {
                    validate = true;
                }
            }
            
            m_currentMathSetupButton.Enabled = validate;
            
            // The same six measurement names disable the probe settings button; every other
            // measurement enables it.
            if ( ( PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.DV_DT) )
                | ( PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.DI_DT) )
                | ( PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.PULSE_WIDTH) )
                | ( PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.DUTY_CYCLE) )
                | ( PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.PERIOD) )
                | ( PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.FREQUENCY) )
                )
            {
                m_iProbeSettingsButton.Enabled = false;

            }
            else
            {
                m_iProbeSettingsButton.Enabled = true;				
            }

            // Modified the code for Switching loss, after the addition of Switching Loss Advanced
            // In that case the Gate Zone is applicable not for Switching Loss ( alg belong to both )
            // but SwitchingLossAdvanced
            validate = false;
            bool isVgApplicable = false;
            // Only switching loss and hi power finder can enable the gate selector, and only when
            // their algorithm object reports SwitchingLossGateVoltage. Every other measurement
            // disables the gate selector, its label and its Math Setup button.
            if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.SWITCHING_LOSS))
            {
                SwitchingLossAdvancedAlgorithm switchingLossAdvAlg =
                    (SwitchingLossAdvancedAlgorithm)PWR2App.Application.Measurement.getAlgorithm ( Constants.SWITCHING_LOSS );
                isVgApplicable = switchingLossAdvAlg.SwitchingLossGateVoltage;
            }
                // Switching Loss also has SwitchingLossGageVoltage So we need to Check for Hi Power Finder	
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.HI_POWER_FINDER ))
            {
                PeakFinderAlgorithm page = (PeakFinderAlgorithm)PWR2App.Application.Measurement.getAlgorithm ( Constants.HI_POWER_FINDER );
                isVgApplicable = page.SwitchingLossGateVoltage;
            }
            m_gateInputSelector.Enabled = isVgApplicable;
            m_gateLabel.Enabled = isVgApplicable;
            tempValue = PWR2App.Application.DataController.CommonInputsConfigInterface.GateSource;
            // The gate Math Setup button needs both an applicable gate and a stored gate source of
            // MATH1 to MATH4.
            if ( ( isVgApplicable ) && ( ( tempValue.Equals ( Constants_Fields.MATH1 ) ) 
                | ( tempValue.Equals ( Constants_Fields.MATH2 ) )
                | ( tempValue.Equals ( Constants_Fields.MATH3 ) )
                | ( tempValue.Equals ( Constants_Fields.MATH4 ) ) ) )
            {
                validate = true;
            }
            m_gateMathSetupButton.Enabled = validate;

        }

        /// <summary>
        /// Shows the window. It collapses the window, closes both lower areas and resets all arrows
        /// to Down. It then reapplies the enable rules for the current measurement, reloads the
        /// selectors from the configuration and sets the first selector's label before making the
        /// window visible.
        /// </summary>
        public void ShowOCW()
        {
            base.Size = new Size(776, 336);
            m_sourceConfigPanel.Size = new Size(712, 280);

            // Hide the Math Definition Controls
            m_mathDefDropDown.Visible = false;
            m_mathEditSourceLabel.Visible = false;
            m_mathEditTextBox.Visible = false;
            m_mathApplyButton.Visible = false;
            m_mathClearButton.Visible = false;
            m_mathIprobeBeltaraLine1.Visible = false;
            m_mathBeltaraLine2.Visible = false;

            // Hide the Current Probe Setting Controls
            m_beltaraVPIButton.Visible = false;
            m_TCPButton.Visible = false;
            m_shuntButton.Visible = false;
            m_customButton.Visible = false;
            m_AM503SButton.Visible = false;
            m_mathIprobeBeltaraLine1.Visible = false;
            beltaraPanel1.Visible = false;
            m_iprobeBeltaraLine4.Visible = false;
            m_iProbeBeltaraLine5.Visible = false;

            // Update the states of the buttons
            m_mathSetupVisible = false;
            m_iprobeSettingsVisible = false;
            m_voltageMathSetupButton.VectorImageSource = "Down";
            m_currentMathSetupButton.VectorImageSource = "Down";
            m_gateMathSetupButton.VectorImageSource = "Down";
            m_iProbeSettingsButton.VectorImageSource = "Down";


            // Validate the Math setup button against the sources
            ValidateMathSetups();
            // Validate the Source Selection bog
            ValidateSourceTypes();
    
            // Load the updated UI
            CommonInputs commonInput = PWR2App.Application.DataController.CommonInputsConfigInterface;
            // The selectors are reloaded after the enable checks; those checks read the stored
            // configuration directly, so this order does not change their result.
            m_voltageInputSelector.CurrentButton = commonInput.MapChToLongNames(commonInput.CommonConfigVoltageSource);
            m_currentInputSelector.CurrentButton = commonInput.MapChToLongNames(commonInput.CommonConfigCurrentSource);
            m_gateInputSelector.CurrentButton = commonInput.MapChToLongNames(commonInput.GateSource);
            // depending on which measurement is being made change the text on the voltagelabal
            string currentMeasurementName = PWR2App.Application.PWRMeasurementController.MeasurementName;
            // The five frequency-type measurements label the first selector Source instead of
            // Voltage. They are the same five names that IsOKButtonValidated judges by the voltage
            // selection alone.
            if ( currentMeasurementName.Equals(Constants.DUTY_CYCLE))
            {
                m_voltageLabel.Text = "Source";
            }
            else if ( currentMeasurementName.Equals(Constants.PERIOD))
            {
                m_voltageLabel.Text = "Source";
            }
            else if ( currentMeasurementName.Equals(Constants.PULSE_WIDTH))
            {
                m_voltageLabel.Text = "Source";
            }
            else if ( currentMeasurementName.Equals(Constants.FREQUENCY))
            {
                m_voltageLabel.Text = "Source";
            }
            else if ( currentMeasurementName.Equals(Constants.SPECTRAL_ANALYSIS))
            {
                m_voltageLabel.Text = "Source";
            }
            else
            {
                m_voltageLabel.Text = "Voltage";
            }

            this.Visible = true;
        }


        /// <summary>
        /// Forwards the selected AM503S probe type to the common inputs configuration.
        /// </summary>
        /// <param name="p_objParent"></param>
        /// <param name="p_strValue"></param>
        private void m_probeTypeDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            PWR2App.Application.DataController.CommonInputsConfigInterface.setAM503SProbeType(p_strValue);
        }

        /// <summary>
        /// Forwards the chosen range string unchanged, for example 20mA, to the configuration.
        /// </summary>
        private void m_rangeDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            PWR2App.Application.DataController.CommonInputsConfigInterface.setAM503SProbeRange(p_strValue);
        }
        /// <summary>
        /// Linear search for an exact, case-sensitive match that returns the first matching index,
        /// or -1 when there is none; every caller turns -1 into index 0. For example, searching
        /// A6304UIValues for 2A returns 2.
        /// </summary>
        private int FindItemInDropDown(BeltaraDropDown p_dropDown,string p_findItem)
        {
            string[] itemss = p_dropDown.Items;
            int retValue = -1;
            for (int i=0;i<=itemss.Length-1;i++)
            {
                if (itemss[i].Equals(p_findItem))
                {
                    retValue = i;
                    break;
                }
            }
            return retValue;
        }

                /// <summary>
        /// Helper function to set Math Source = Scope User
        /// </summary>
        private void SetScopeUser()
        {
            // In the designer items Scope User is also index 0, so the fallback selects the same
            // entry.
            string sScopeUser = SCOPE_USER;
            int iScopeUser = FindItemInDropDown ( m_mathDefDropDown, sScopeUser );
            m_mathDefDropDown.SelectedIndex = ( iScopeUser > -1 ? iScopeUser : 0 );
        }

        /// <summary>
        /// Returns the window to its collapsed size and closes both lower areas, setting both state
        /// flags to false and all four arrows to Down. ValidateMathSetupEnabled calls it when a
        /// selector moves to a source that is not math.
        /// </summary>
        private void HideAllExceptInputSelectors()
        {
            // change the OCW size
            base.Size = m_origOCWSize;
            // Chage the size of the control panel
            m_sourceConfigPanel.Size = m_sourceConfigPanelSize;

            // Hide IProbe Settings Controls 
            m_beltaraVPIButton.Visible = false;
            m_TCPButton.Visible = false;
            m_shuntButton.Visible = false;
            m_customButton.Visible = false;
            m_AM503SButton.Visible = false;
            m_mathIprobeBeltaraLine1.Visible = false;
            beltaraPanel1.Visible = false;
            m_iprobeBeltaraLine4.Visible = false;
            m_iProbeBeltaraLine5.Visible = false;

            // Update the IPobe Setting State
            m_iprobeSettingsVisible = false ;
            m_iProbeSettingsButton.VectorImageSource = "Down";

            // Hide the Math Definition Controls
            m_mathDefDropDown.Visible = false;
            m_mathEditSourceLabel.Visible = false;
            m_mathEditTextBox.Visible = false;
            m_mathApplyButton.Visible = false;
            m_mathClearButton.Visible = false;
            m_mathIprobeBeltaraLine1.Visible = false;
            m_mathBeltaraLine2.Visible = false;

            // update the state variable 
            m_mathSetupVisible = false ;
            // Update the Setup Button state also
            m_voltageMathSetupButton.VectorImageSource = "Down";
            m_currentMathSetupButton.VectorImageSource = "Down";
            m_gateMathSetupButton.VectorImageSource = "Down";
 
        }
        /// <summary>
        /// Supplies the help target for F1: the context ID comes from the application's help
        /// controller, and the help file name is a fixed path.
        /// </summary>
        public override void OCWHelpInformation(out string p_strHelpFileName, out string p_ContextID)
        {
			p_ContextID = PWR2App.Application.ContextSensitiveHelpController.HelpID;
			p_strHelpFileName = "C:\\Program Files\\BeltaraApplications\\DPOPWR\\DPOPWR.chm";

        }

        #endregion

    }
}
