/*
 * Builds a WinForms pane of spectral analysis settings and keeps it bound both ways to the
 * spectral analysis config model from the application's data controller. The settings are a window
 * type list, an RBW list, start and stop frequency knob displays, Auto Setup and DC Block check
 * boxes, and an Update button. User edits go out through control event handlers that write model
 * properties or call model methods. Model PropertyChange events come back through
 * MeasConfig_PropertyChanged, which is moved onto the UI thread and updates the matching control.
 * A second subscription, to the common inputs config, reacts to voltage source changes by enabling
 * or disabling the option controls in ValidateUI. The constructor must create the controls first,
 * then apply defaults, and only then subscribe to the models.
 */
namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Zalrotor.Scope.Applications.PWR;
    using Zalrotor.Scope.Applications.PWR.interfaces.config;
    using Zalrotor.Scope.Applications.PWR.interfaces.constants;
    using Zalrotor.Scope.Applications.PWR.meas;
    using Zalrotor.Scope.Applications.UI.CommonControls;
    using Zalrotor.Scope.UI.CommonControls;

    /// <summary>
    /// Keeps no settings of its own: every value lives in Model, and the controls only mirror it.
    /// </summary>
    public class SpectralAnalysisConfigPane : NavigationBasePane
    {
        private System.ComponentModel.IContainer components;
        private BeltaraLine m_objBeltaraLine2;
        private BeltaraPanel beltaraPanel3;
        private BeltaraLabel m_objOptionsLabel;
        private BeltaraDropDown m_objWindowTypeDropDown;
        private BeltaraLabel m_objFrequencyLabel;
        /// <summary>
        /// The start and stop knob displays have their own knob models, whose ValueChangedEvent
        /// feeds UpdateDisplayValueInModel.
        /// </summary>
        private PWRMPKControl m_objStartBeltaraDisplay;
        private PWRMPKControl m_objStopBeltaraDisplay;
        private BeltaraLine beltaraLine2;
        private BeltaraDropDown m_objRBWDropDown;
        private BeltaraPushButton m_objUpdateButton;
        private BeltaraLine m_objBeltaraLine1;
        private BeltaraLine beltaraLine1;
        private BeltaraLine beltaraLine3;
        private BeltaraLine beltaraLine4;
        private BeltaraLine beltaraLine5;
        /// <summary>
        /// Both check boxes are plain WinForms CheckBox controls with handlers on Click. Setting
        /// Checked from code does not raise Click, so model-driven updates in
        /// MeasConfig_PropertyChanged are not written back to the model.
        /// </summary>
        private CheckBox m_objAutoSetupButton;
        private CheckBox m_objDCBlockButton;

        /// <summary>
        /// InitializeComponent must run first because Initialize reads the dropdown items and sets
        /// properties on the controls it creates.
        /// </summary>
        public SpectralAnalysisConfigPane()
        {
            this.InitializeComponent();
            this.Initialize();
            // Runs after Initialize, so this width overrides the one InitializeComponent set.
            this.m_objWindowTypeDropDown.Size = new Size(0x75, 0x2c);
        }

        /// <summary>
        /// Applies defaults, fills the RBW list and knob ranges, and subscribes to both models
        /// last.
        /// </summary>
        private void Initialize()
        {
            // Together these styles make the control paint through an off-screen buffer without a
            // separate background erase. ResizeRedraw repaints the whole control on every resize.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            string strText = DefaultValues_Fields.DEFAULT_SPECTRAL_ANALYSIS_WINDOW_TYPE;
            int index = this.FindItemInDropDown(this.m_objWindowTypeDropDown, strText);
            // If the default window type is not among the list items, the first item is shown
            // instead.
            this.m_objWindowTypeDropDown.SelectedIndex = (index > -1) ? ((long) index) : ((long) 0);
            this.m_objAutoSetupButton.Checked = DefaultValues_Fields.DEFAULT_SPECTRAL_ANALYSIS_AUTOSETUP_REQ;
            this.m_objDCBlockButton.Checked = DefaultValues_Fields.DEFAULT_SPECTRAL_ANALYSIS_RIPPLE_AUTOSETUP_REQ;
            // The Update button and RBW list start enabled only when auto setup defaults to on.
            // The same rule is applied again whenever auto setup changes.
            bool flag = DefaultValues_Fields.DEFAULT_SPECTRAL_ANALYSIS_AUTOSETUP_REQ;
            this.m_objUpdateButton.Enabled = flag;
            this.m_objRBWDropDown.Enabled = flag;
            // The RBW list is filled before the events are wired, so these initial assignments are
            // not echoed back through MeasConfig_PropertyChanged.
            this.InitRBWDropDown();
            this.InitBeltaraDisplays();
            this.InitConnections();
            this.beltaraPanel3.BackColor = Color.Transparent;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, places it inside beltaraPanel3 and wires the control events.
        /// Layout is suspended so the controls are added and positioned as one batch. The window
        /// type items must be spelled exactly as the model's window type strings, because
        /// FindItemInDropDown matches them case-sensitively. The Text values are colon-separated
        /// path strings, separate from the visible Caption and ButtonText.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_objBeltaraLine2 = new BeltaraLine();
            this.beltaraPanel3 = new BeltaraPanel();
            this.beltaraLine5 = new BeltaraLine();
            this.beltaraLine4 = new BeltaraLine();
            this.beltaraLine3 = new BeltaraLine();
            this.beltaraLine1 = new BeltaraLine();
            this.m_objRBWDropDown = new BeltaraDropDown();
            this.m_objUpdateButton = new BeltaraPushButton();
            this.m_objBeltaraLine1 = new BeltaraLine();
            this.m_objWindowTypeDropDown = new BeltaraDropDown();
            this.m_objFrequencyLabel = new BeltaraLabel();
            this.m_objStartBeltaraDisplay = new PWRMPKControl();
            this.m_objStopBeltaraDisplay = new PWRMPKControl();
            this.beltaraLine2 = new BeltaraLine();
            this.m_objOptionsLabel = new BeltaraLabel();
            this.m_objAutoSetupButton = new CheckBox();
            this.m_objDCBlockButton = new CheckBox();
            this.beltaraPanel3.SuspendLayout();
            base.SuspendLayout();
            this.m_objBeltaraLine2.LineColor = Color.FromArgb(0xff, 0x99, 0);
            this.m_objBeltaraLine2.LineDirection = EnumLineDirection.LineHorizontal;
            this.m_objBeltaraLine2.LineType = EnumLineType.LineSolid;
            this.m_objBeltaraLine2.Location = new Point(0x9f, 0x48);
            this.m_objBeltaraLine2.Name = "m_objBeltaraLine2";
            this.m_objBeltaraLine2.Size = new Size(30, 2);
            this.m_objBeltaraLine2.SQEName = "";
            this.m_objBeltaraLine2.TabIndex = 0x34;
            this.beltaraPanel3.Controls.Add(this.m_objDCBlockButton);
            this.beltaraPanel3.Controls.Add(this.m_objAutoSetupButton);
            this.beltaraPanel3.Controls.Add(this.beltaraLine5);
            this.beltaraPanel3.Controls.Add(this.beltaraLine4);
            this.beltaraPanel3.Controls.Add(this.beltaraLine3);
            this.beltaraPanel3.Controls.Add(this.beltaraLine1);
            this.beltaraPanel3.Controls.Add(this.m_objRBWDropDown);
            this.beltaraPanel3.Controls.Add(this.m_objUpdateButton);
            this.beltaraPanel3.Controls.Add(this.m_objBeltaraLine1);
            this.beltaraPanel3.Controls.Add(this.m_objWindowTypeDropDown);
            this.beltaraPanel3.Controls.Add(this.m_objFrequencyLabel);
            this.beltaraPanel3.Controls.Add(this.m_objStartBeltaraDisplay);
            this.beltaraPanel3.Controls.Add(this.m_objStopBeltaraDisplay);
            this.beltaraPanel3.Controls.Add(this.beltaraLine2);
            this.beltaraPanel3.Controls.Add(this.m_objOptionsLabel);
            this.beltaraPanel3.Controls.Add(this.m_objBeltaraLine2);
            this.beltaraPanel3.Location = new Point(0x61, 50);
            this.beltaraPanel3.Name = "beltaraPanel3";
            this.beltaraPanel3.Size = new Size(590, 190);
            this.beltaraPanel3.TabIndex = 0x35;
            this.beltaraPanel3.Text = "PWR:Config:SpectralAnalysis:Third:Panel";
            this.beltaraLine5.LineColor = Color.FromArgb(0xff, 0x99, 0);
            this.beltaraLine5.LineDirection = EnumLineDirection.LineHorizontal;
            this.beltaraLine5.LineType = EnumLineType.LineSolid;
            this.beltaraLine5.Location = new Point(0xfd, 0x9a);
            this.beltaraLine5.Name = "beltaraLine5";
            this.beltaraLine5.Size = new Size(30, 2);
            this.beltaraLine5.SQEName = "";
            this.beltaraLine5.TabIndex = 0x3d;
            this.beltaraLine4.LineColor = Color.FromArgb(0xff, 0x99, 0);
            this.beltaraLine4.LineDirection = EnumLineDirection.LineHorizontal;
            this.beltaraLine4.LineType = EnumLineType.LineSolid;
            this.beltaraLine4.Location = new Point(0x93, 0x90);
            this.beltaraLine4.Name = "beltaraLine4";
            this.beltaraLine4.Size = new Size(15, 2);
            this.beltaraLine4.SQEName = "";
            this.beltaraLine4.TabIndex = 60;
            this.beltaraLine3.LineColor = Color.FromArgb(0xff, 0x99, 0);
            this.beltaraLine3.LineDirection = EnumLineDirection.LineHorizontal;
            this.beltaraLine3.LineType = EnumLineType.LineSolid;
            this.beltaraLine3.Location = new Point(0x93, 0x60);
            this.beltaraLine3.Name = "beltaraLine3";
            this.beltaraLine3.Size = new Size(15, 2);
            this.beltaraLine3.SQEName = "";
            this.beltaraLine3.TabIndex = 0x3b;
            this.beltaraLine1.LineColor = Color.FromArgb(0xff, 0x99, 0);
            this.beltaraLine1.LineDirection = EnumLineDirection.LineHorizontal;
            this.beltaraLine1.LineType = EnumLineType.LineSolid;
            this.beltaraLine1.Location = new Point(158, 0x9a);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new Size(30, 2);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 0x3a;
            this.m_objRBWDropDown.BackColor = Color.Transparent;
            this.m_objRBWDropDown.Caption = "Res BW (Hz)";
            this.m_objRBWDropDown.CaptionSource = CaptionSourceOption.Standard;
            this.m_objRBWDropDown.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            BeltaraDropDown objRBWDropDown = this.m_objRBWDropDown;
            string[] strArray1 = new string[] { "0.0" };
            objRBWDropDown.Items = strArray1;
            this.m_objRBWDropDown.ListItemSource = CaptionSourceOption.Standard;
            this.m_objRBWDropDown.Location = new Point(0x11f, 0x7b);
            this.m_objRBWDropDown.Name = "m_objRBWDropDown";
            this.m_objRBWDropDown.SelectedIndex = 0L;
            this.m_objRBWDropDown.Size = new Size(0x70, 0x2c);
            this.m_objRBWDropDown.SizeMode = ControlSizeOption.Medium;
            this.m_objRBWDropDown.TabIndex = 0x39;
            this.m_objRBWDropDown.Text = "PWR:Config:SpectralAnalysis:RBW:DropDown";
            this.m_objRBWDropDown.UICurrentEnum = 0L;
            this.m_objRBWDropDown.UICurrentEnumIndex = 0L;
            this.m_objRBWDropDown.UICurrentNumericValue = 0;
            this.m_objRBWDropDown.UICurrentStringValue = "";
            this.m_objRBWDropDown.UIParamID = null;
            this.m_objRBWDropDown.UIParamIndex = -1;
            this.m_objRBWDropDown.ChangeString += new ChangeStringHandler(this.m_objRBWDropDown_ChangeString_1);
            this.m_objUpdateButton.BackColor = Color.Transparent;
            this.m_objUpdateButton.ButtonMode = ButtonTypes.Standard;
            this.m_objUpdateButton.ButtonText = "Update";
            this.m_objUpdateButton.Caption = "";
            this.m_objUpdateButton.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.m_objUpdateButton.Location = new Point(0xc3, 0x88);
            this.m_objUpdateButton.Name = "m_objUpdateButton";
            this.m_objUpdateButton.Size = new Size(0x37, 0x20);
            this.m_objUpdateButton.SizeMode = ControlSizeOption.Extra_Small;
            this.m_objUpdateButton.TabIndex = 0x37;
            this.m_objUpdateButton.Text = "PWR:Config:SpectralAnalysis:Update:Button";
            this.m_objUpdateButton.UICurrentStringValue = null;
            this.m_objUpdateButton.UIParamID = null;
            this.m_objUpdateButton.UIParamIndex = 0;
            this.m_objUpdateButton.VectorImageSource = null;
            this.m_objUpdateButton.Click += new EventHandler(this.m_objUpdateButton_Click_1);
            this.m_objBeltaraLine1.LineColor = Color.FromArgb(0xff, 0x99, 0);
            this.m_objBeltaraLine1.LineDirection = EnumLineDirection.LineHorizontal;
            this.m_objBeltaraLine1.LineType = EnumLineType.LineSolid;
            this.m_objBeltaraLine1.Location = new Point(160, 0x48);
            this.m_objBeltaraLine1.Name = "m_objBeltaraLine1";
            this.m_objBeltaraLine1.Size = new Size(1, 0x54);
            this.m_objBeltaraLine1.SQEName = "";
            this.m_objBeltaraLine1.TabIndex = 0x38;
            this.m_objWindowTypeDropDown.BackColor = Color.Transparent;
            this.m_objWindowTypeDropDown.Caption = "Window Type";
            this.m_objWindowTypeDropDown.CaptionSource = CaptionSourceOption.Standard;
            this.m_objWindowTypeDropDown.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            BeltaraDropDown objWindowTypeDropDown = this.m_objWindowTypeDropDown;
            string[] strArray2 = new string[] { "Rectangular", "Hamming", "Hanning", "Black-Harris", "Gaussian", "Flattop2", "Kaiser-Bessel", "BeltaraExp" };
            objWindowTypeDropDown.Items = strArray2;
            this.m_objWindowTypeDropDown.ListItemSource = CaptionSourceOption.Standard;
            this.m_objWindowTypeDropDown.Location = new Point(0xc3, 0x2a);
            this.m_objWindowTypeDropDown.Name = "m_objWindowTypeDropDown";
            this.m_objWindowTypeDropDown.SelectedIndex = 0L;
            this.m_objWindowTypeDropDown.Size = new Size(0x70, 0x2c);
            this.m_objWindowTypeDropDown.SizeMode = ControlSizeOption.Medium;
            this.m_objWindowTypeDropDown.TabIndex = 50;
            this.m_objWindowTypeDropDown.Text = "PWR:Config:SpectralAnalysis:WindowType:DropDown";
            this.m_objWindowTypeDropDown.UICurrentEnum = 0L;
            this.m_objWindowTypeDropDown.UICurrentEnumIndex = 0L;
            this.m_objWindowTypeDropDown.UICurrentNumericValue = 0;
            this.m_objWindowTypeDropDown.UICurrentStringValue = "";
            this.m_objWindowTypeDropDown.UIParamID = null;
            this.m_objWindowTypeDropDown.UIParamIndex = -1;
            this.m_objWindowTypeDropDown.ChangeString += new ChangeStringHandler(this.m_objWindowTypeDropDown_ChangeString);
            this.m_objFrequencyLabel.BackColor = Color.Transparent;
            this.m_objFrequencyLabel.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.m_objFrequencyLabel.Location = new Point(40, 0x20);
            this.m_objFrequencyLabel.Name = "m_objFrequencyLabel";
            this.m_objFrequencyLabel.Size = new Size(0x44, 0x10);
            this.m_objFrequencyLabel.TabIndex = 0x31;
            this.m_objFrequencyLabel.Text = "Frequency";
            this.m_objStartBeltaraDisplay.BackColor = Color.Transparent;
            this.m_objStartBeltaraDisplay.Caption = "Start";
            this.m_objStartBeltaraDisplay.CaptionSource = CaptionSourceOption.Alternate;
            this.m_objStartBeltaraDisplay.Font = new Font("Arial Narrow", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.m_objStartBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objStartBeltaraDisplay.Location = new Point(9, 0x40);
            this.m_objStartBeltaraDisplay.MPKConnection = MPKConnectionType.Left;
            this.m_objStartBeltaraDisplay.Name = "m_objStartBeltaraDisplay";
            this.m_objStartBeltaraDisplay.Size = new Size(0x7a, 40);
            this.m_objStartBeltaraDisplay.TabIndex = 0x2e;
            this.m_objStartBeltaraDisplay.Text = "PWR:Config:SpectralAnalysis:Frequency:Start:BeltaraDisplay";
            this.m_objStartBeltaraDisplay.UIParamIndex = 0;
            this.m_objStopBeltaraDisplay.BackColor = Color.Transparent;
            this.m_objStopBeltaraDisplay.Caption = "Stop";
            this.m_objStopBeltaraDisplay.CaptionSource = CaptionSourceOption.Alternate;
            this.m_objStopBeltaraDisplay.Font = new Font("Arial Narrow", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.m_objStopBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objStopBeltaraDisplay.Location = new Point(9, 120);
            this.m_objStopBeltaraDisplay.MPKConnection = MPKConnectionType.Right;
            this.m_objStopBeltaraDisplay.Name = "m_objStopBeltaraDisplay";
            this.m_objStopBeltaraDisplay.Size = new Size(120, 40);
            this.m_objStopBeltaraDisplay.TabIndex = 0x2f;
            this.m_objStopBeltaraDisplay.Text = "PWR:Config:SpectralAnalysis:Frequency:Stop:BeltaraDisplay";
            this.m_objStopBeltaraDisplay.UIParamIndex = 0;
            this.beltaraLine2.LineColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.beltaraLine2.LineDirection = EnumLineDirection.LineHorizontal;
            this.beltaraLine2.LineType = EnumLineType.LineSolid;
            this.beltaraLine2.Location = new Point(0x1a8, 0x1d);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new Size(1, 0x85);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 0x30;
            this.m_objOptionsLabel.BackColor = Color.Transparent;
            this.m_objOptionsLabel.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.m_objOptionsLabel.Location = new Point(0x1d4, 0x18);
            this.m_objOptionsLabel.Name = "m_objOptionsLabel";
            this.m_objOptionsLabel.Size = new Size(0x38, 0x10);
            this.m_objOptionsLabel.TabIndex = 0x2b;
            this.m_objOptionsLabel.Text = "Options";
            this.m_objAutoSetupButton.BackColor = Color.Transparent;
            this.m_objAutoSetupButton.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.m_objAutoSetupButton.Location = new Point(0x1c8, 0x40);
            this.m_objAutoSetupButton.Name = "m_objAutoSetupButton";
            this.m_objAutoSetupButton.Size = new Size(0x60, 0x18);
            this.m_objAutoSetupButton.TabIndex = 0x3e;
            this.m_objAutoSetupButton.Text = "Auto Setup";
            this.m_objAutoSetupButton.Click += new EventHandler(this.m_objAutoSetupButton_Click);
            this.m_objDCBlockButton.BackColor = Color.Transparent;
            this.m_objDCBlockButton.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.m_objDCBlockButton.Location = new Point(0x1c8, 0x68);
            this.m_objDCBlockButton.Name = "m_objDCBlockButton";
            this.m_objDCBlockButton.Size = new Size(0x60, 0x18);
            this.m_objDCBlockButton.TabIndex = 0x3f;
            this.m_objDCBlockButton.Text = "DC Block";
            this.m_objDCBlockButton.Click += new EventHandler(this.m_objDCBlockButton_Click);
            base.Controls.Add(this.beltaraPanel3);
            base.Name = "SpectralAnalysisConfigPane";
            base.Size = new Size(0x328, 0xf8);
            this.beltaraPanel3.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Not cached: each access goes through PWR2App.Application.DataController, so every
        /// handler uses the interface current at that moment.
        /// </summary>
        private SpectralAnalysisAlgorithm Model
        {
            get
            {
                return PWR2App.Application.DataController.SpectralAnalysisConfigInterface;
            }
        }

        /// <summary>
        /// Either handler may be called on a thread other than the control's, so each one marshals
        /// itself back to the UI thread.
        /// </summary>
        private void InitConnections()
        {
            this.Model.PropertyChange += new PWRPropertyChangedEventHandler(this.MeasConfig_PropertyChanged);
            PWR2App.Application.DataController.CommonInputsConfigInterface.PropertyChange += new PWRPropertyChangedEventHandler(this.Source_PropertyChanged);
        }

        /// <summary>
        /// Builds the RBW list text from the model's RBW array, one item per entry, in array order.
        /// Each value is formatted by string concatenation, which uses the current culture's
        /// ToString. For example, 1000.0 gives "1000" and 12.5 gives "12.5" in a culture with a dot
        /// separator.
        /// </summary>
        private void InitRBWDropDown()
        {
            int length = this.Model.SpectralAnalysisRBWArray.Length;
            string[] items = null;
            if (length > 0)
            {
                items = new string[length];
                for (int i = 0; i <= (length - 1); i++)
                {
                    double num3 = this.Model.SpectralAnalysisRBWArray[i];
                    // A zero or negative RBW entry is shown as "--". That placeholder is never
                    // sent to the model, because m_objRBWDropDown_ChangeString_1 filters it out.
                    if (num3 > 0.0)
                    {
                        items[i] = "" + num3;
                    }
                    else
                    {
                        items[i] = "--";
                    }
                }
            }
            else
            {
                // An empty RBW array still yields one "--" item, so the list is never empty and
                // SelectedIndex 0 stays valid.
                items = new string[] { "--" };
            }
            this.m_objRBWDropDown.Items = items;
            // Rebuilding the list always resets the selection to the first entry and drops any
            // earlier choice.
            this.m_objRBWDropDown.SelectedIndex = 0L;
        }

        /// <summary>
        /// Sets the range, step, units and default value of each knob, and routes both knobs' value
        /// changes to one shared handler.
        /// </summary>
        private void InitBeltaraDisplays()
        {
            // The handler is attached before Value is assigned below. If the knob model raises
            // ValueChangedEvent on assignment, these defaults are also written to the spectral
            // analysis model.
            this.m_objStartBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(this.UpdateDisplayValueInModel);
            // Start may go down to 0 Hz while stop has a 50 Hz floor. Both limits are 500 MHz and
            // both step in 50 Hz. The defaults are start 50 Hz and stop 10000 Hz.
            this.m_objStartBeltaraDisplay.Model.MaximumValue = 500000000.0;
            this.m_objStartBeltaraDisplay.Model.MinimumValue = 0.0;
            this.m_objStartBeltaraDisplay.Model.Resolution = 50.0;
            this.m_objStartBeltaraDisplay.Model.FineResolution = 50.0;
            this.m_objStartBeltaraDisplay.Model.Units = "Hz";
            this.m_objStartBeltaraDisplay.Model.Value = 50.0;
            // The UI mirror values are set by hand and must agree with Model.Value above. 0x2710
            // for stop equals 10000.
            this.m_objStartBeltaraDisplay.UICurrentNumericValue = 50;
            this.m_objStartBeltaraDisplay.UICurrentStringValue = "50";
            this.m_objStartBeltaraDisplay.UIParamIndex = 0;
            this.m_objStartBeltaraDisplay.Caption = "Start";
            this.m_objStartBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
            this.m_objStopBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(this.UpdateDisplayValueInModel);
            this.m_objStopBeltaraDisplay.Model.MaximumValue = 500000000.0;
            this.m_objStopBeltaraDisplay.Model.MinimumValue = 50.0;
            this.m_objStopBeltaraDisplay.Model.Resolution = 50.0;
            this.m_objStopBeltaraDisplay.Model.FineResolution = 50.0;
            this.m_objStopBeltaraDisplay.Model.Units = "Hz";
            this.m_objStopBeltaraDisplay.Model.Value = 10000.0;
            this.m_objStopBeltaraDisplay.UICurrentNumericValue = 0x2710;
            this.m_objStopBeltaraDisplay.UICurrentStringValue = "10000";
            this.m_objStopBeltaraDisplay.UIParamIndex = 0;
            this.m_objStopBeltaraDisplay.Caption = "Stop";
            this.m_objStopBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
        }

        private void UpdateDisplayValueInModel(object sender, double p_Value)
        {
            // Both knob models share this handler, so the sender picks which model frequency is
            // written. A sender that is neither knob model is ignored.
            if (sender != null)
            {
                // A sender of any other type makes this cast throw InvalidCastException. Only a
                // PWRKnobControllerModel that belongs to neither knob passes through both checks
                // unused.
                PWRKnobControllerModel model = (PWRKnobControllerModel) sender;
                if (model == this.m_objStartBeltaraDisplay.Model)
                {
                    this.Model.SpectralAnalysisStartFrequency = p_Value;
                }
                else if (model == this.m_objStopBeltaraDisplay.Model)
                {
                    this.Model.SpectralAnalysisStopFrequency = p_Value;
                }
            }
        }

        /// <summary>
        /// ChangeString passes the selected item's text, so the model receives one of the strings
        /// listed in InitializeComponent.
        /// </summary>
        private void m_objWindowTypeDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            this.Model.SpectralAnalysisWindowType = p_strValue;
        }

        /// <summary>
        /// An AutoCheck box has already toggled before Click is raised, so Checked holds the new
        /// state. This handler does not change which controls are enabled. That happens when the
        /// model echoes SPECTRAL_ANALYSIS_AUTOSETUP_REQ back through MeasConfig_PropertyChanged.
        /// </summary>
        private void m_objAutoSetupButton_Click(object sender, EventArgs e)
        {
            this.Model.SpectralAnalysisAutoSetupReq = this.m_objAutoSetupButton.Checked;
        }

        /// <summary>
        /// Like Auto Setup, Checked is already the new state here, and the value goes only to the
        /// model.
        /// </summary>
        private void m_objDCBlockButton_Click(object sender, EventArgs e)
        {
            this.Model.SpectralAnalysisRippleAutoSetupReq = this.m_objDCBlockButton.Checked;
        }

        /// <summary>
        /// Returns the index of the first item that matches exactly, case-sensitively, or -1 when
        /// there is no match.
        /// </summary>
        private int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem)
        {
            string[] items = p_dropDown.Items;
            int num = -1;
            for (int i = 0; i <= (items.Length - 1); i++)
            {
                // string.Equals is ordinal. A null p_findItem matches nothing, so callers fall
                // back to index 0.
                if (items[i].Equals(p_findItem))
                {
                    num = i;
                    break;
                }
            }
            return num;
        }

        /// <summary>
        /// Sends each model property change to the control that shows it, using an if/else chain on
        /// the property name. Names that match no branch are ignored.
        /// </summary>
        private void MeasConfig_PropertyChanged(object sender, PWRPropertyChangedEventArgs e)
        {
            // Model events can fire off the UI thread, so the handler re-posts itself with
            // BeginInvoke and handles the event only on the control's thread. BeginInvoke does not
            // wait for that call to finish.
            if (!base.InvokeRequired)
            {
                string propertyName = e.PropertyName;
                // e.PropertyName must not be null, since Equals is called on it.
                if (propertyName.Equals(PropertyNameConstants.SPECTRAL_ANALYSIS_START_FREQUENCY))
                {
                    // Sets KeypadMode to the application's stress-mode flag just for this write of
                    // Value, then always clears it. The knob model is left in its normal mode for
                    // later user edits.
                    this.m_objStartBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    this.m_objStartBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    this.m_objStartBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propertyName.Equals(PropertyNameConstants.SPECTRAL_ANALYSIS_STOP_FREQUENCY))
                {
                    this.m_objStopBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    this.m_objStopBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    this.m_objStopBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propertyName.Equals(PropertyNameConstants.SPECTRAL_ANALYSIS_WINDOW_TYPE))
                {
                    // A NewValue that is not a string makes this cast throw. A null value matches
                    // no item, so index 0 is selected.
                    string item = (string) e.NewValue;
                    int index = this.FindItemInDropDown(this.m_objWindowTypeDropDown, item);
                    this.m_objWindowTypeDropDown.SelectedIndex = (index > -1) ? ((long) index) : ((long) 0);
                }
                else if (propertyName.Equals(SpectralAnalysisConfigInterface_Fields.UPDDATE_RBW))
                {
                    this.InitRBWDropDown();
                }
                else if (propertyName.Equals(PropertyNameConstants.SPECTRAL_ANALYSIS_RBW))
                {
                    // The RBW arrives as a double and is compared as text, so its ToString form
                    // must match the strings InitRBWDropDown built with "" + value. If the match
                    // fails, the selection falls back to the first item rather than staying where
                    // it was.
                    string str3 = Convert.ToDouble(e.NewValue).ToString();
                    // A value of -1 rebuilds the whole list instead of selecting an entry, which
                    // resets the selection to index 0.
                    if (str3.Equals("-1"))
                    {
                        this.InitRBWDropDown();
                    }
                    else
                    {
                        int num2 = this.FindItemInDropDown(this.m_objRBWDropDown, str3);
                        this.m_objRBWDropDown.SelectedIndex = (num2 > -1) ? ((long) num2) : ((long) 0);
                    }
                }
                else if (propertyName.Equals(PropertyNameConstants.SPECTRAL_ANALYSIS_AUTOSETUP_REQ))
                {
                    bool flag = Convert.ToBoolean(e.NewValue);
                    this.m_objAutoSetupButton.Checked = Convert.ToBoolean(e.NewValue);
                    // The source is read fresh here, rather than remembered from
                    // Source_PropertyChanged, so the REF check uses the current value.
                    string commonConfigVoltageSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
                    // For REF1 to REF4 the Update button and RBW list stay disabled whatever auto
                    // setup is, matching the state ValidateUI sets for those sources.
                    if (!(Constants.REF1.Equals(commonConfigVoltageSource) || Constants.REF2.Equals(commonConfigVoltageSource)) && (!Constants.REF3.Equals(commonConfigVoltageSource) && !Constants.REF4.Equals(commonConfigVoltageSource)))
                    {
                        this.m_objUpdateButton.Enabled = flag;
                        this.m_objRBWDropDown.Enabled = flag;
                    }
                }
                else if (propertyName.Equals(PropertyNameConstants.SPECTRAL_ANALYSIS_RIPPLE_AUTOSETUP_REQ))
                {
                    this.m_objDCBlockButton.Checked = Convert.ToBoolean(e.NewValue);
                }
            }
            else
            {
                // Until the window handle exists, InvokeRequired is false, so such an event is
                // handled directly on the raising thread.
                object[] args = new object[] { sender, e };
                base.BeginInvoke(new PWRPropertyChangedEventHandler(this.MeasConfig_PropertyChanged), args);
            }
        }

        /// <summary>
        /// Of all the common input properties, only the voltage source affects this pane. The
        /// handler marshals to the UI thread in the same way as MeasConfig_PropertyChanged.
        /// </summary>
        private void Source_PropertyChanged(object sender, PWRPropertyChangedEventArgs e)
        {
            if (!base.InvokeRequired)
            {
                string propertyName = e.PropertyName;
                if (propertyName.Equals(CommonInputsConfigInterface_Fields.COMMON_CONFIG_VOLTAGE_SOURCE))
                {
                    this.ValidateUI((string) e.NewValue);
                }
            }
            else
            {
                object[] args = new object[] { sender, e };
                base.BeginInvoke(new PWRPropertyChangedEventHandler(this.Source_PropertyChanged), args);
            }
        }

        /// <summary>
        /// Changes only which controls are enabled. Checked states and list selections are left as
        /// they are. The four REF, CH and MATH names are compared with ordinal string Equals.
        /// </summary>
        private void ValidateUI(string source)
        {
            // Reference sources disable every option control, auto setup included.
            if ((Constants.REF1.Equals(source) || Constants.REF2.Equals(source)) || (Constants.REF3.Equals(source) || Constants.REF4.Equals(source)))
            {
                bool flag = false;
                this.m_objAutoSetupButton.Enabled = flag;
                this.m_objDCBlockButton.Enabled = flag;
                this.m_objUpdateButton.Enabled = flag;
                this.m_objRBWDropDown.Enabled = flag;
            }
            else if ((Constants_Fields.CH1.Equals(source) || Constants_Fields.CH2.Equals(source)) || (Constants_Fields.CH3.Equals(source) || Constants_Fields.CH4.Equals(source)))
            {
                bool flag2 = true;
                this.m_objAutoSetupButton.Enabled = flag2;
                this.m_objDCBlockButton.Enabled = flag2;
                // Channel and math sources enable both check boxes, but the Update button and RBW
                // list are enabled only when auto setup is on in the model. A source outside REF,
                // CH and MATH changes nothing.
                flag2 = this.Model.SpectralAnalysisAutoSetupReq;
                this.m_objUpdateButton.Enabled = flag2;
                this.m_objRBWDropDown.Enabled = flag2;
            }
            else if ((Constants.MATH1.Equals(source) || Constants.MATH2.Equals(source)) || (Constants.MATH3.Equals(source) || Constants.MATH4.Equals(source)))
            {
                bool flag3 = true;
                this.m_objAutoSetupButton.Enabled = flag3;
                this.m_objDCBlockButton.Enabled = flag3;
                flag3 = this.Model.SpectralAnalysisAutoSetupReq;
                this.m_objUpdateButton.Enabled = flag3;
                this.m_objRBWDropDown.Enabled = flag3;
            }
        }

        private void m_objUpdateButton_Click_1(object sender, EventArgs e)
        {
            // The wait cursor covers the synchronous RBW update. If that call throws, the cursor
            // is not restored.
            this.Cursor = Cursors.WaitCursor;
            // This call runs on the UI thread and blocks it, so the pane does not repaint or
            // respond until the model returns.
            this.Model.updateSpectralAnalysisRBW();
            this.Cursor = Cursors.Default;
        }

        private void m_objRBWDropDown_ChangeString_1(object p_objParent, string p_strValue)
        {
            // p_strValue must not be null, since Equals is called on it.
            if (!p_strValue.Equals("--"))
            {
                this.Model.setSpectralAnalysisRBW(Convert.ToDouble(p_strValue));
            }
        }
    }
}
