/*
 * A Windows Forms pane that lays out the pulse-modulation settings: edge-type and polarity button
 * pads, edge-level and hysteresis numeric displays, units and reference-destination drop-downs,
 * and a gating check box. The constructor first builds and wires the controls, then sets paint
 * styles, preselects Rise and Positive, gives both displays their ranges and starting values, and
 * finally calls InitConnections. Each event wired here goes to a protected virtual method that
 * does nothing in this class, so a subclass adds behaviour by overriding those methods. Two
 * helpers let subclasses check pad buttons by their text and turn a drop-down string into its
 * index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.UI.CommonControls;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    /// <summary>
    /// Base pane with no behaviour of its own: the handlers below are empty virtuals that
    /// subclasses override to push the choices to the application.
    /// </summary>
    public class AbstractPulseModulationConfigPane : NavigationBasePane
    {
        /// <summary>
        /// These four strings equal the ButtonTextItem texts given to the two pads in
        /// InitializeComponent, so subclasses can compare a pad's button text against them.
        /// </summary>
        readonly protected string RISE = "Rise";
        readonly protected string FALL = "Fall";
        readonly protected string POSITIVE = "Positive";
        readonly protected string NEGATIVE = "Negative";

        /// <summary>
        /// Holds every other control of the pane, placed at (97, 50) inside it; Initialize later
        /// makes it transparent.
        /// </summary>
        private Zalrotor.Scope.UI.CommonControls.BeltaraPanel m_innerPanel1;

        protected Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_edgeTypeButtonPad;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_polarityButtonPad;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Protected so that subclasses can read or change the hysteresis model; Initialize sets
        /// its range and starting value through InitBeltaraDisplays.
        /// </summary>
        protected Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_hysBeltaraDisplay;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_edgeSourceUnitsDropDown;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_refLevelLabel;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_refDestDropDown;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine3;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine4;
        protected Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_refLevelBeltaraDisplay;
        /// <summary>
        /// A plain WinForms CheckBox rather than a Beltara control; its Click event goes to
        /// m_enableGatingButton_Click.
        /// </summary>
        protected CheckBox m_enableGatingButton;

        public AbstractPulseModulationConfigPane()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it sets values on controls that the designer
            // creates; called the other way round, every field here would still be null.
            Initialize();
        }

        private void Initialize()
        {
            // DoubleBuffer together with AllPaintingInWmPaint and UserPaint makes the control
            // paint off-screen in one pass, which cuts flicker; ResizeRedraw repaints the whole
            // control whenever its size changes.
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            base.SetStyle(ControlStyles.ResizeRedraw, true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            base.SetStyle(ControlStyles.UserPaint, true);

            // Preselects the first button of each pad, matching the string constants against the
            // designer button text, so renaming either one alone silently leaves nothing checked.
            LocateControls(m_edgeTypeButtonPad, RISE, true);
            LocateControls(m_polarityButtonPad, POSITIVE, true);
            // The displays are set up before InitConnections runs, so overrides of InitConnections
            // already see the configured ranges and values.
            InitBeltaraDisplays();
            InitConnections();
            // Set here and not in the designer code; Invalidate then asks for a repaint so the new
            // styles and transparency show.
            this.m_innerPanel1.BackColor = Color.Transparent;
            this.Invalidate();
        }

        /// <summary>
        /// Virtual so subclasses can change ranges or units, for example when absolute units are
        /// chosen; an override that skips the base call also drops the event wiring.
        /// </summary>
        protected virtual void InitBeltaraDisplays()
        {
            // Both displays report edits through UpdateDisplayValueInModel, so an override must
            // tell the sender apart to know which setting changed.
            m_refLevelBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
            // The edge level is limited to 1 to 99 percent in whole steps, starting at 50.
            m_refLevelBeltaraDisplay.Model.MaximumValue = 99;
            m_refLevelBeltaraDisplay.Model.MinimumValue = 1;
            m_refLevelBeltaraDisplay.Model.Resolution = 1;
            m_refLevelBeltaraDisplay.Model.FineResolution = 1;
            m_refLevelBeltaraDisplay.Model.Units = "%";
            // The model value and the UI numeric and string values are set together so the display
            // starts out showing the same 50 the model holds.
            m_refLevelBeltaraDisplay.Model.Value = 50;
            m_refLevelBeltaraDisplay.UICurrentNumericValue = 50;
            m_refLevelBeltaraDisplay.UICurrentStringValue = "50";
            m_refLevelBeltaraDisplay.UIParamIndex = 0;
            m_refLevelBeltaraDisplay.Caption = "Ref Level";
            m_refLevelBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

            m_hysBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
            // Hysteresis is limited to 5 to 50 percent in whole steps, starting at 10.
            m_hysBeltaraDisplay.Model.MaximumValue = 50;
            m_hysBeltaraDisplay.Model.MinimumValue = 5;
            m_hysBeltaraDisplay.Model.Resolution = 1;
            m_hysBeltaraDisplay.Model.FineResolution = 1;
            m_hysBeltaraDisplay.Model.Units = "%";
            m_hysBeltaraDisplay.Model.Value = 10;
            m_hysBeltaraDisplay.UICurrentNumericValue = 10;
            m_hysBeltaraDisplay.UICurrentStringValue = "10";
            m_hysBeltaraDisplay.UIParamIndex = 0;
            m_hysBeltaraDisplay.Caption = "Hysteresis";
            m_hysBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
        }

        /// <summary>
        /// Receives the new value as a double from either display model, for example 75 when the
        /// edge level is edited to 75; it does nothing here, so such edits are not passed on unless
        /// a subclass overrides it.
        /// </summary>
        protected virtual void UpdateDisplayValueInModel(object sender, double p_Value)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // The components container is never assigned in this class, so the check keeps Dispose
            // from failing on null.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_innerPanel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.m_refLevelBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.beltaraLine4 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_refDestDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_hysBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_edgeSourceUnitsDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_refLevelLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_edgeTypeButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_polarityButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_enableGatingButton = new System.Windows.Forms.CheckBox();
            this.m_innerPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_innerPanel1
            // 
            this.m_innerPanel1.Controls.Add(this.m_enableGatingButton);
            this.m_innerPanel1.Controls.Add(this.m_refLevelBeltaraDisplay);
            this.m_innerPanel1.Controls.Add(this.beltaraLine4);
            this.m_innerPanel1.Controls.Add(this.beltaraLine3);
            this.m_innerPanel1.Controls.Add(this.beltaraLine2);
            this.m_innerPanel1.Controls.Add(this.beltaraLine1);
            this.m_innerPanel1.Controls.Add(this.m_refDestDropDown);
            this.m_innerPanel1.Controls.Add(this.m_hysBeltaraDisplay);
            this.m_innerPanel1.Controls.Add(this.m_edgeSourceUnitsDropDown);
            this.m_innerPanel1.Controls.Add(this.m_refLevelLabel);
            this.m_innerPanel1.Controls.Add(this.m_edgeTypeButtonPad);
            this.m_innerPanel1.Controls.Add(this.m_polarityButtonPad);
            this.m_innerPanel1.Location = new System.Drawing.Point(97, 50);
            this.m_innerPanel1.Name = "m_innerPanel1";
            this.m_innerPanel1.Size = new System.Drawing.Size(590, 190);
            this.m_innerPanel1.TabIndex = 43;
            this.m_innerPanel1.Text = "PWR:Config:AbstractPulseModulation:Inner1:Panel";
            // 
            // m_refLevelBeltaraDisplay
            // 
            this.m_refLevelBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_refLevelBeltaraDisplay.Caption = "Ref Level";
            this.m_refLevelBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UICaption;
            this.m_refLevelBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_refLevelBeltaraDisplay.IncDecButtonEnable = false;
            this.m_refLevelBeltaraDisplay.Location = new System.Drawing.Point(209, 79);
            this.m_refLevelBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.AlwaysConnected;
            this.m_refLevelBeltaraDisplay.Name = "m_refLevelBeltaraDisplay";
            this.m_refLevelBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
            this.m_refLevelBeltaraDisplay.TabIndex = 53;
            this.m_refLevelBeltaraDisplay.Text = "PWR:Config:AbstractDeviceLoss:OnOffLevel:RefLevel:BeltaraDisplay";
            this.m_refLevelBeltaraDisplay.UIParamIndex = 0;
            // 
            // beltaraLine4
            // 
            this.beltaraLine4.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine4.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine4.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Dashed;
            this.beltaraLine4.Location = new System.Drawing.Point(382, 126);
            this.beltaraLine4.Name = "beltaraLine4";
            this.beltaraLine4.Size = new System.Drawing.Size(125, 1);
            this.beltaraLine4.SQEName = "";
            this.beltaraLine4.TabIndex = 52;
            // 
            // beltaraLine3
            // 
            this.beltaraLine3.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine3.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine3.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Dashed;
            this.beltaraLine3.Location = new System.Drawing.Point(30, 126);
            this.beltaraLine3.Name = "beltaraLine3";
            this.beltaraLine3.Size = new System.Drawing.Size(125, 1);
            this.beltaraLine3.SQEName = "";
            this.beltaraLine3.TabIndex = 51;
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Dashed;
            this.beltaraLine2.Location = new System.Drawing.Point(358, 18);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(1, 154);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 50;
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Dashed;
            this.beltaraLine1.Location = new System.Drawing.Point(185, 16);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(1, 154);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 49;
            // 
            // m_refDestDropDown
            // 
            this.m_refDestDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_refDestDropDown.Caption = "Ref Dest";
            this.m_refDestDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ItemCaption;
            this.m_refDestDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_refDestDropDown.Items = new string[] {
        "Ref1",
        "Ref2",
        "Ref3",
        "Ref4"};
            this.m_refDestDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ItemCaption;
            this.m_refDestDropDown.Location = new System.Drawing.Point(406, 136);
            this.m_refDestDropDown.Name = "m_refDestDropDown";
            this.m_refDestDropDown.SelectedIndex = ((long)(0));
            this.m_refDestDropDown.Size = new System.Drawing.Size(88, 40);
            this.m_refDestDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ShrinkToFit;
            this.m_refDestDropDown.TabIndex = 48;
            this.m_refDestDropDown.Text = "PWR:Config:AbstractPulseModulation:RefDest:DropDown";
            this.m_refDestDropDown.UICurrentEnum = ((long)(0));
            this.m_refDestDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_refDestDropDown.UICurrentNumericValue = 0;
            this.m_refDestDropDown.UICurrentStringValue = "";
            this.m_refDestDropDown.UIParamID = null;
            this.m_refDestDropDown.UIParamIndex = -1;
            this.m_refDestDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_refDestDropDown_ChangeString);
            // 
            // m_hysBeltaraDisplay
            // 
            this.m_hysBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_hysBeltaraDisplay.Caption = "Hysteresis";
            this.m_hysBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UICaption;
            this.m_hysBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_hysBeltaraDisplay.IncDecButtonEnable = false;
            this.m_hysBeltaraDisplay.Location = new System.Drawing.Point(209, 135);
            this.m_hysBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.StateConnected;
            this.m_hysBeltaraDisplay.Name = "m_hysBeltaraDisplay";
            this.m_hysBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_hysBeltaraDisplay.TabIndex = 46;
            this.m_hysBeltaraDisplay.Text = "PWR:Config:AbstractPulseModulation:Hysteresis:BeltaraDisplay";
            this.m_hysBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_edgeSourceUnitsDropDown
            // 
            this.m_edgeSourceUnitsDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_edgeSourceUnitsDropDown.Caption = "Units";
            this.m_edgeSourceUnitsDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ItemCaption;
            this.m_edgeSourceUnitsDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_edgeSourceUnitsDropDown.Items = new string[] {
        "Percentage",
        "Absolute"};
            this.m_edgeSourceUnitsDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ItemCaption;
            this.m_edgeSourceUnitsDropDown.Location = new System.Drawing.Point(217, 28);
            this.m_edgeSourceUnitsDropDown.Name = "m_edgeSourceUnitsDropDown";
            this.m_edgeSourceUnitsDropDown.SelectedIndex = ((long)(0));
            this.m_edgeSourceUnitsDropDown.Size = new System.Drawing.Size(104, 44);
            this.m_edgeSourceUnitsDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ShrinkToFit;
            this.m_edgeSourceUnitsDropDown.TabIndex = 44;
            this.m_edgeSourceUnitsDropDown.Text = "PWR:Config:AbstractPulseModulation:Units:DropDown";
            this.m_edgeSourceUnitsDropDown.UICurrentEnum = ((long)(0));
            this.m_edgeSourceUnitsDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_edgeSourceUnitsDropDown.UICurrentNumericValue = 0;
            this.m_edgeSourceUnitsDropDown.UICurrentStringValue = "";
            this.m_edgeSourceUnitsDropDown.UIParamID = null;
            this.m_edgeSourceUnitsDropDown.UIParamIndex = -1;
            this.m_edgeSourceUnitsDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_edgeSourceUnitsDropDown_ChangeString);
            // 
            // m_refLevelLabel
            // 
            this.m_refLevelLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_refLevelLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_refLevelLabel.Location = new System.Drawing.Point(241, 8);
            this.m_refLevelLabel.Name = "m_refLevelLabel";
            this.m_refLevelLabel.Size = new System.Drawing.Size(72, 16);
            this.m_refLevelLabel.TabIndex = 47;
            this.m_refLevelLabel.Text = "Edge Level";
            // 
            // m_edgeTypeButtonPad
            // 
            this.m_edgeTypeButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Select;
            this.m_edgeTypeButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_edgeTypeButtonPad.ButtonImageList = null;
            this.m_edgeTypeButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.ButtonText;
            this.m_edgeTypeButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Rise", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Fall", new System.Drawing.Point(0, 50), true, "")});
            this.m_edgeTypeButtonPad.Caption = "Edge Type";
            this.m_edgeTypeButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_edgeTypeButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.RowMajor;
            this.m_edgeTypeButtonPad.Location = new System.Drawing.Point(44, 16);
            this.m_edgeTypeButtonPad.Name = "m_edgeTypeButtonPad";
            this.m_edgeTypeButtonPad.Size = new System.Drawing.Size(115, 104);
            this.m_edgeTypeButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_edgeTypeButtonPad.TabIndex = 22;
            this.m_edgeTypeButtonPad.Text = "PWR:Config:AbstractPulseModulation:EdgeType:ButtonPad";
            this.m_edgeTypeButtonPad.UICurrentEnum = ((long)(0));
            this.m_edgeTypeButtonPad.UICurrentStringValue = null;
            this.m_edgeTypeButtonPad.UIParamID = null;
            this.m_edgeTypeButtonPad.UIParamIndex = 0;
            this.m_edgeTypeButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_edgeTypeButtonPad_ButtonClicked);
            // 
            // m_polarityButtonPad
            // 
            this.m_polarityButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Select;
            this.m_polarityButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_polarityButtonPad.ButtonImageList = null;
            this.m_polarityButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.ButtonText;
            this.m_polarityButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Positive", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Negative", new System.Drawing.Point(0, 50), true, "")});
            this.m_polarityButtonPad.Caption = "Polarity";
            this.m_polarityButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_polarityButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.RowMajor;
            this.m_polarityButtonPad.Location = new System.Drawing.Point(398, 16);
            this.m_polarityButtonPad.Name = "m_polarityButtonPad";
            this.m_polarityButtonPad.Size = new System.Drawing.Size(114, 104);
            this.m_polarityButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_polarityButtonPad.TabIndex = 20;
            this.m_polarityButtonPad.Text = "PWR:Config:AbstractPulseModulation:Polarity:ButtonPad";
            this.m_polarityButtonPad.UICurrentEnum = ((long)(0));
            this.m_polarityButtonPad.UICurrentStringValue = null;
            this.m_polarityButtonPad.UIParamID = null;
            this.m_polarityButtonPad.UIParamIndex = 0;
            this.m_polarityButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_polarityButtonPad_ButtonClicked);
            // 
            // m_enableGatingButton
            // 
            this.m_enableGatingButton.BackColor = System.Drawing.Color.Transparent;
            this.m_enableGatingButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_enableGatingButton.Location = new System.Drawing.Point(42, 146);
            this.m_enableGatingButton.Name = "m_enableGatingButton";
            this.m_enableGatingButton.Size = new System.Drawing.Size(110, 26);
            this.m_enableGatingButton.TabIndex = 61;
            this.m_enableGatingButton.Text = "Enable Gating";
            this.m_enableGatingButton.Click += new System.EventHandler(this.m_enableGatingButton_Click);
            // 
            // AbstractPulseModulationConfigPane
            // 
            this.Controls.Add(this.m_innerPanel1);
            this.Name = "AbstractPulseModulationConfigPane";
            this.Size = new System.Drawing.Size(808, 248);
            this.m_innerPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        # endregion

        #region Empty virtual methods

        /// <summary>
        /// Called last in construction, after the controls and displays are set up, so overrides
        /// can rely on them.
        /// </summary>
        protected virtual void InitConnections()
        {
        }

        /// <summary>
        /// Wired to the pad's ButtonClicked in InitializeComponent; it receives the pad's parent
        /// argument and base EventArgs.
        /// </summary>
        protected virtual void m_edgeTypeButtonPad_ButtonClicked(object p_objParent, System.EventArgs e)
        {
        }

        protected virtual void m_polarityButtonPad_ButtonClicked(object p_objParent, System.EventArgs e)
        {
        }

        protected virtual void m_enableGatingButton_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// An override can pass the received string to FindItemInDropDown: with the items set in
        /// InitializeComponent, "Percentage" maps to 0 and "Absolute" maps to 1.
        /// </summary>
        protected virtual void m_edgeSourceUnitsDropDown_ChangeString(object p_objParent, string p_strValue)
        {
        }

        /// <summary>
        /// With the designer items, FindItemInDropDown maps "Ref1" to "Ref4" onto indexes 0 to 3.
        /// </summary>
        protected virtual void m_refDestDropDown_ChangeString(object p_objParent, string p_strValue)
        {
        }

        #endregion Empty virtual methods

        #region Protected Helper Methods
        /// <summary>
        /// Sets Checked on every BeltaraRadioButton in the pad whose ButtonText equals p_id; controls
        /// of other types are skipped, and no match leaves the pad unchanged.
        /// </summary>
        protected void LocateControls(BeltaraButtonPad p_controls, string p_id, bool p_bool)
        {
            // Only the pad's direct child controls are searched; radio buttons nested inside other
            // child controls are not reached.
            foreach (Control ctrl in p_controls.Controls)
            {
                if(ctrl is BeltaraRadioButton)
                {
                    BeltaraRadioButton button = (BeltaraRadioButton)ctrl;
                    // string.Equals compares ordinally and is case-sensitive, so "rise" does not
                    // match the button text "Rise".
                    if (button.ButtonText.Equals(p_id))
                    {
                        // Only matching buttons are touched; this method never unchecks the other
                        // buttons, and passing false clears a match without checking any other
                        // button.
                        button.Checked = p_bool;
                    }
                }
            }
        }

        /// <summary>
        /// Returns index of first match
        /// </summary>
        protected int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem)
        {
            // Returns -1 when the item is absent or the list is empty; only the first match is
            // reported when items repeat.
            string[] items = p_dropDown.Items;
            int retval = -1;
            // The same as i < items.Length; an empty Items array runs the loop zero times and
            // leaves -1.
            for(int i =0; i <= items.Length -1 ; i++)
            {
                // Case-sensitive ordinal match; for example, searching for "Ref3" in Ref1, Ref2,
                // Ref3, Ref4 stops at i = 2 and returns 2.
                if(items[i].Equals(p_findItem))
                {
                    retval =i;
                    break;
                }
            }
            return retval;
        }

        #endregion Protected Helper Methods

        private void m_refDestDropDown_ChangeString_1(object p_objParent, string p_strValue)
        {

        }

        private void m_edgeSourceUnitsDropDown_ChangeString_1(object p_objParent, string p_strValue)
        {
        }
    }
}
