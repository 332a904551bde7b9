/*
 * Builds a two-tab configuration pane for core-saturation magnetic properties and keeps its
 * controls and the CoreSaturationAlgorithm model in step in both directions. The constructor lays
 * out the controls, seeds them from DefaultValues, configures the knobs, and only then subscribes
 * to model events. User edits go from button-pad clicks, drop-down ChangeString events and knob
 * ValueChangedEvent callbacks straight into model setters. Model PropertyChange events come back
 * through MeasConfig_PropertyChanged, which reselects items, checks buttons, enables controls and
 * swaps knob limits. Paired model values (percentage or absolute levels, SI or CGS sizes) share
 * one knob, and the unit strings held in the model decide which value a knob writes and shows. A
 * source-type change in the common input configuration rebuilds the source drop-down lists.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using beltara.dso.meas;

using Zalrotor.Scope.Applications;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.UI;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.UI.CommonControls;
using Color = System.Drawing.Color;
using DefaultValues = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields;

#endregion

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    /// <summary>
    /// A NavigationBasePane whose child controls are created in InitializeComponent. The fields
    /// below are those controls plus the caption constants that the click and sync handlers compare
    /// against.
    /// </summary>
    public class MagneticPropertyConfigPane : NavigationBasePane
    {
        #region Private Member Variables

        /// <summary>
        /// The BeltaraLine fields here and below are only vertical divider lines;
        /// InitializeComponent places them and nothing else in this class reads them.
        /// </summary>
        private BeltaraLine m_beltaraLine1;
        protected BeltaraLine beltaraLine1;
        private BeltaraLine beltaraLine2;
        private BeltaraLine beltaraLine3;
        private BeltaraLine beltaraLine4;
        /// <summary>
        /// Read by Initialize and by the gating branch of MeasConfig_PropertyChanged to check the
        /// On or Off button.
        /// </summary>
        protected BeltaraButtonPad m_cursorGatingButtonPad;
        private BeltaraLabel m_switchingAnalysisLabel;
        private BeltaraPushButton m_deskewButton;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Sits on the pane itself, outside the tabs, and Initialize does not seed it; it keeps the
        /// designer's index 0 until the model reports a math destination.
        /// </summary>
        private BeltaraDropDown m_mathDestDropDown;
        protected BeltaraLine beltaraLine5;
        private BeltaraDropDown m_edgeSourceUnitsDropDown;
        /// <summary>
        /// One knob for two model values, the percentage level or the absolute level; the model's
        /// reference-unit string picks which one, both when writing and when the unit changes.
        /// </summary>
        private PWRMPKControl m_refLevelBeltaraDisplay;
        /// <summary>
        /// Uses the same unit as the reference-level knob, so hysteresis is always shown in the
        /// level's unit.
        /// </summary>
        private PWRMPKControl m_hysBeltaraDisplay;
        private BeltaraLabel m_edgeSourceLabel;
        private BeltaraLabel beltaraLabel1;
        private BeltaraLine beltaraLine6;
        /// <summary>
        /// Holds the type panel and the physical-characteristics panel at the same location; the
        /// tab definitions come from the resource file rather than from code.
        /// </summary>
        private TabEx m_objConfigTabbedPane;
        private BeltaraPanelEx m_objTypePanel;
        private BeltaraButtonPad m_objFreqAndDutyButtonPad;
        private BeltaraPanelEx m_objPhyCharsPanel;
        private BeltaraDropDown m_objPhyCharUnitsDropDown;
        /// <summary>
        /// Magnetic length and cross-section area each stand for an SI and a CGS model property,
        /// selected by the magnetic-property units string.
        /// </summary>
        private PWRMPKControl m_objMagneticLengthBeltaraDisplay;
        private PWRMPKControl m_objCrossSectionAreaBeltaraDisplay;
        /// <summary>
        /// Its item list is replaced at start-up and on every source-type change, so the designer's
        /// twelve items are not what the user sees at run time.
        /// </summary>
        private BeltaraDropDown m_objEdgeSourceDropDown;
        private PWRMPKControl m_objPhyCharNumOfTurnsBeltaraDisplay;
        /// <summary>
        /// Two items: index 1 means the winding prompt is on and index 0 means off. Initialize, the
        /// ChangeString handler and the prompt sync branch all use this mapping.
        /// </summary>
        private BeltaraDropDown m_objMultiWindingsDropDown;
        private BeltaraDropDown m_objMagnetisingCurrentDropDown;
        /// <summary>
        /// Turn counts for the second and third windings; these knobs are enabled and disabled
        /// together with the matching source drop-downs.
        /// </summary>
        private PWRMPKControl m_objSource2BeltaraDisplay;
        private BeltaraDropDown m_objSource2DropDown;
        private PWRMPKControl m_objSource3BeltaraDisplay;
        protected BeltaraButtonPad m_objNumOfWindingsButtonPad;
        /// <summary>
        /// After a source-type change its list is four channels plus "Unused", and "Unused" becomes
        /// the selection.
        /// </summary>
        private BeltaraDropDown m_objSource3DropDown;

        /// <summary>
        /// These caption strings must equal the ButtonTextItem captions in InitializeComponent
        /// exactly, because LocateControls and the click handlers compare them with case-sensitive
        /// Equals. A mismatch leaves the button unchecked and makes a click write false.
        /// </summary>
        protected static readonly string FIXED = "Fixed";
        protected static readonly string VARIABLE = "Variable";

        /// <summary>
        /// For example, clicking the button captioned "On" makes
        /// buttonText.Equals(CURSOR_GATING_ON) true and enables cursor gating in the model.
        /// </summary>
        protected static readonly string CURSOR_GATING_ON = "On";
        protected static readonly string CURSOR_GATING_OFF = "Off";
        protected static readonly string SINGLE = "Single";
        protected static readonly string MULTIPLE = "Multiple";
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// The order matters: Initialize reads and sets controls that exist only after
        /// InitializeComponent has run.
        /// </summary>
        public MagneticPropertyConfigPane()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Applies the default values to every control before hooking the model events, so these
        /// initial selections are not echoed back from the model. Knob limits are set in
        /// InitBeltaraDisplays.
        /// </summary>
        private void Initialize()
        {
            //Initialize self control
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // ResizeRedraw repaints the whole pane on any resize, not just the newly exposed area.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            // Combined with UserPaint and DoubleBuffer, AllPaintingInWmPaint sends painting
            // through a single buffered WM_PAINT pass, which is the usual WinForms way to avoid
            // flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // Only the button matching the default is checked. Nothing here clears the other one,
            // so exclusion relies on the button pad itself.
            LocateControls(m_objFreqAndDutyButtonPad, DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_PFC_REQ ?
                VARIABLE : FIXED, true);
            // Same pattern for gating: the default boolean picks which caption is checked.
            LocateControls(m_cursorGatingButtonPad, DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_GATING_ENABLED ?
                CURSOR_GATING_ON : CURSOR_GATING_OFF, true);

            // Kept in a local because the same flag both selects the button and decides the
            // enabled state of the six controls below.
            bool multipleEnabled = DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_ENABLED;
            LocateControls(m_objNumOfWindingsButtonPad, multipleEnabled ?
                MULTIPLE : SINGLE, true);

            // At start-up all six multiple-winding controls follow this default alone. The prompt
            // default is not consulted here, whereas the model-change handler also takes the
            // prompt into account for the source controls.
            m_objMultiWindingsDropDown.Enabled = multipleEnabled;
            m_objMagnetisingCurrentDropDown.Enabled = multipleEnabled;
            m_objSource2DropDown.Enabled = multipleEnabled;
            m_objSource2BeltaraDisplay.Enabled = multipleEnabled;
            m_objSource3DropDown.Enabled = multipleEnabled;
            m_objSource3BeltaraDisplay.Enabled = multipleEnabled;

            // The list is replaced before the lookup, so the default is searched in the
            // live-and-math list rather than in the designer list.
            m_objEdgeSourceDropDown.Items = Constants_Fields.CHANNELS_LIVE_MATH;
            string drpDefaultItem = DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_EDGE_SOURCE;
            // For example, if the default sits at position 2 of the list, drpIndex is 2; if it is
            // absent, drpIndex is -1 and the next line selects 0.
            int drpIndex = FindItemInDropDown(m_objEdgeSourceDropDown, drpDefaultItem);
            // A default missing from the list falls back to the first item rather than leaving
            // nothing selected.
            m_objEdgeSourceDropDown.SelectedIndex = drpIndex > -1 ? drpIndex : 0;

            // Looked up in the designer's two-item list, with Percentage at index 0 and Absolute
            // at index 1.
            drpDefaultItem = DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_REF_UNITS;
            drpIndex = FindItemInDropDown(m_edgeSourceUnitsDropDown, drpDefaultItem);
            m_edgeSourceUnitsDropDown.SelectedIndex = drpIndex > -1 ? drpIndex : 0;

            // Looked up in the designer's list, with SI at index 0 and CGS at index 1.
            drpDefaultItem = DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_UNITS;
            drpIndex = FindItemInDropDown(m_objPhyCharUnitsDropDown, drpDefaultItem);
            m_objPhyCharUnitsDropDown.SelectedIndex = drpIndex > -1 ? drpIndex : 0;

            bool promptEnabledDefValue = DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_PROMPT_ENABLED;
            // Items[1] stands for the prompt-enabled choice and Items[0] for prompt off; the same
            // index convention is used by the change and sync handlers.
            drpIndex = FindItemInDropDown(m_objMultiWindingsDropDown,
                promptEnabledDefValue ? m_objMultiWindingsDropDown.Items[1] : m_objMultiWindingsDropDown.Items[0]);
            // The searched text is taken from the list itself, so the lookup finds it at index 1
            // or 0 as long as the list keeps its two designer items.
            m_objMultiWindingsDropDown.SelectedIndex = drpIndex > -1 ? drpIndex : 0;

            // Looked up among Ref1 to Ref4, the designer list for the magnetising-current
            // destination.
            drpDefaultItem = DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_MAG_CURRENT_REF_DESTN;
            drpIndex = FindItemInDropDown(m_objMagnetisingCurrentDropDown, drpDefaultItem);
            m_objMagnetisingCurrentDropDown.SelectedIndex = drpIndex > -1 ? drpIndex : 0;

            // Searched in Source2's four-channel designer list.
            drpDefaultItem = DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_SRC2;
            drpIndex = FindItemInDropDown(m_objSource2DropDown, drpDefaultItem);
            m_objSource2DropDown.SelectedIndex = drpIndex > -1 ? drpIndex : 0;

            // Source3's designer list also has "Unused" at index 4, so that default can be matched
            // too.
            drpDefaultItem = DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_SRC3;
            drpIndex = FindItemInDropDown(m_objSource3DropDown, drpDefaultItem);
            m_objSource3DropDown.SelectedIndex = drpIndex > -1 ? drpIndex : 0;

            // Knobs are configured after the drop-downs and before InitConnections, so model
            // events cannot hit knobs that are not yet set up.
            InitBeltaraDisplays();
            // Because the subscriptions are made last, any model event raised while the controls
            // above were being seeded reaches no handler of this pane.
            InitConnections();
        }

        #region Component Designer generated code
        /// <summary>
        /// components is disposed only on an explicit Dispose, when disposing is true. base.Dispose
        /// runs in both paths and disposes the child controls through the Control hierarchy.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer Generated Code
        /// <summary>
        /// Designer layout. The pane holds the math-destination drop-down, the deskew button and
        /// the tabbed pane, which in turn holds the two panels. SuspendLayout and
        /// ResumeLayout(false) bracket the setup so layout is not recomputed for each property.
        /// Several SelectedIndex values set here are overwritten afterwards by Initialize.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MagneticPropertyConfigPane));
            this.m_objConfigTabbedPane = new TabEx();
            this.m_objTypePanel = new BeltaraPanelEx();
            this.m_edgeSourceUnitsDropDown = new BeltaraDropDown();
            this.m_refLevelBeltaraDisplay = new PWRMPKControl();
            this.m_hysBeltaraDisplay = new PWRMPKControl();
            this.m_objEdgeSourceDropDown = new BeltaraDropDown();
            this.m_edgeSourceLabel = new BeltaraLabel();
            this.beltaraLine5 = new BeltaraLine();
            this.m_beltaraLine1 = new BeltaraLine();
            this.m_objFreqAndDutyButtonPad = new BeltaraButtonPad();
            this.m_cursorGatingButtonPad = new BeltaraButtonPad();
            this.beltaraLine1 = new BeltaraLine();
            this.m_objNumOfWindingsButtonPad = new BeltaraButtonPad();
            this.m_objPhyCharsPanel = new BeltaraPanelEx();
            this.m_objSource3BeltaraDisplay = new PWRMPKControl();
            this.m_objMagnetisingCurrentDropDown = new BeltaraDropDown();
            this.beltaraLine6 = new BeltaraLine();
            this.m_objSource3DropDown = new BeltaraDropDown();
            this.m_objSource2BeltaraDisplay = new PWRMPKControl();
            this.m_objSource2DropDown = new BeltaraDropDown();
            this.beltaraLabel1 = new BeltaraLabel();
            this.m_objMultiWindingsDropDown = new BeltaraDropDown();
            this.m_objPhyCharNumOfTurnsBeltaraDisplay = new PWRMPKControl();
            this.m_objCrossSectionAreaBeltaraDisplay = new PWRMPKControl();
            this.m_objMagneticLengthBeltaraDisplay = new PWRMPKControl();
            this.beltaraLine2 = new BeltaraLine();
            this.m_objPhyCharUnitsDropDown = new BeltaraDropDown();
            this.beltaraLine4 = new BeltaraLine();
            this.beltaraLine3 = new BeltaraLine();
            this.m_switchingAnalysisLabel = new BeltaraLabel();
            this.m_deskewButton = new BeltaraPushButton();
            this.m_mathDestDropDown = new BeltaraDropDown();
            this.m_objConfigTabbedPane.SuspendLayout();
            this.m_objTypePanel.SuspendLayout();
            this.m_objPhyCharsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_objConfigTabbedPane
            // 
            this.m_objConfigTabbedPane.BackColor = System.Drawing.Color.Transparent;
            this.m_objConfigTabbedPane.Controls.Add(this.m_objTypePanel);
            this.m_objConfigTabbedPane.Controls.Add(this.m_objPhyCharsPanel);
            this.m_objConfigTabbedPane.Location = new System.Drawing.Point(1, 50);
            this.m_objConfigTabbedPane.Name = "m_objConfigTabbedPane";
            this.m_objConfigTabbedPane.Size = new System.Drawing.Size(687, 192);
            this.m_objConfigTabbedPane.TabIndex = 1;
            this.m_objConfigTabbedPane.Tabs = ((System.Collections.IEnumerator)(resources.GetObject("m_objConfigTabbedPane.Tabs")));
            this.m_objConfigTabbedPane.Text = "PWR:Config:MagneticProperty:TabbedPane";
            // 
            // m_objTypePanel
            // 
            this.m_objTypePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_objTypePanel.BackColor = System.Drawing.Color.Transparent;
            this.m_objTypePanel.Controls.Add(this.m_objNumOfWindingsButtonPad);
            this.m_objTypePanel.Controls.Add(this.beltaraLine1);
            this.m_objTypePanel.Controls.Add(this.m_cursorGatingButtonPad);
            this.m_objTypePanel.Controls.Add(this.m_objFreqAndDutyButtonPad);
            this.m_objTypePanel.Controls.Add(this.m_beltaraLine1);
            this.m_objTypePanel.Controls.Add(this.beltaraLine5);
            this.m_objTypePanel.Controls.Add(this.m_edgeSourceLabel);
            this.m_objTypePanel.Controls.Add(this.m_objEdgeSourceDropDown);
            this.m_objTypePanel.Controls.Add(this.m_hysBeltaraDisplay);
            this.m_objTypePanel.Controls.Add(this.m_refLevelBeltaraDisplay);
            this.m_objTypePanel.Controls.Add(this.m_edgeSourceUnitsDropDown);
            this.m_objTypePanel.Location = new System.Drawing.Point(96, 0);
            this.m_objTypePanel.Name = "m_objTypePanel";
            this.m_objTypePanel.Size = new System.Drawing.Size(590, 190);
            this.m_objTypePanel.TabIndex = 0;
            this.m_objTypePanel.Text = "PWR:Config:MagneticProperty:Type:Panel";
            // 
            // m_edgeSourceUnitsDropDown
            // 
            this.m_edgeSourceUnitsDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_edgeSourceUnitsDropDown.Caption = "Units";
            this.m_edgeSourceUnitsDropDown.CaptionSource = CaptionSourceOption.Internal;
            this.m_edgeSourceUnitsDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_edgeSourceUnitsDropDown.Items = new string[] {
        "Percentage",
        "Absolute"};
            this.m_edgeSourceUnitsDropDown.ListItemSource = CaptionSourceOption.Internal;
            this.m_edgeSourceUnitsDropDown.Location = new System.Drawing.Point(480, 32);
            this.m_edgeSourceUnitsDropDown.Name = "m_edgeSourceUnitsDropDown";
            this.m_edgeSourceUnitsDropDown.SelectedIndex = 0;
            this.m_edgeSourceUnitsDropDown.Size = new System.Drawing.Size(104, 44);
            this.m_edgeSourceUnitsDropDown.SizeMode = ControlSizeOption.DRL;
            this.m_edgeSourceUnitsDropDown.TabIndex = 49;
            this.m_edgeSourceUnitsDropDown.Text = "PWR:Config:MagneticProperty:OnOffLevel:Units1:DropDown";
            this.m_edgeSourceUnitsDropDown.UICurrentEnum = ((long)(0));
            this.m_edgeSourceUnitsDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_edgeSourceUnitsDropDown.UICurrentNumericValue = 0;
            this.m_edgeSourceUnitsDropDown.UICurrentStringValue = "";
            this.m_edgeSourceUnitsDropDown.UIParamID = null;
            this.m_edgeSourceUnitsDropDown.UIParamIndex = -1;
            this.m_edgeSourceUnitsDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_edgeSourceUnitsDropDown_ChangeString);
            // 
            // m_refLevelBeltaraDisplay
            // 
            this.m_refLevelBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_refLevelBeltaraDisplay.Caption = "Ref Level";
            this.m_refLevelBeltaraDisplay.CaptionSource = CaptionSourceOption.Load;
            this.m_refLevelBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_refLevelBeltaraDisplay.IncDecButtonEnable = false;
            this.m_refLevelBeltaraDisplay.Location = new System.Drawing.Point(461, 88);
            this.m_refLevelBeltaraDisplay.MPKConnection = MPKConnectionType.INPUT_R1_VERTICAL_STACK_BOTTOM;
            this.m_refLevelBeltaraDisplay.Name = "m_refLevelBeltaraDisplay";
            this.m_refLevelBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
            this.m_refLevelBeltaraDisplay.TabIndex = 50;
            this.m_refLevelBeltaraDisplay.Text = "PWR:Config:MagneticProperty:RefLevel:BeltaraDisplay";
            this.m_refLevelBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_hysBeltaraDisplay
            // 
            this.m_hysBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_hysBeltaraDisplay.Caption = "Hysteresis";
            this.m_hysBeltaraDisplay.CaptionSource = CaptionSourceOption.Load;
            this.m_hysBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_hysBeltaraDisplay.IncDecButtonEnable = false;
            this.m_hysBeltaraDisplay.Location = new System.Drawing.Point(461, 144);
            this.m_hysBeltaraDisplay.MPKConnection = MPKConnectionType.INPUT_V_OFFSET;
            this.m_hysBeltaraDisplay.Name = "m_hysBeltaraDisplay";
            this.m_hysBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_hysBeltaraDisplay.TabIndex = 51;
            this.m_hysBeltaraDisplay.Text = "PWR:Config:MagneticProperty:Hys:BeltaraDisplay";
            this.m_hysBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_objEdgeSourceDropDown
            // 
            this.m_objEdgeSourceDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_objEdgeSourceDropDown.Caption = "Source";
            this.m_objEdgeSourceDropDown.CaptionSource = CaptionSourceOption.Internal;
            this.m_objEdgeSourceDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objEdgeSourceDropDown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4",
        "Math1",
        "Math2",
        "Math3",
        "Math4",
        "Ref1",
        "Ref2",
        "Ref3",
        "Ref4"};
            this.m_objEdgeSourceDropDown.ListItemSource = CaptionSourceOption.Internal;
            this.m_objEdgeSourceDropDown.Location = new System.Drawing.Point(390, 32);
            this.m_objEdgeSourceDropDown.Name = "m_objEdgeSourceDropDown";
            this.m_objEdgeSourceDropDown.SelectedIndex = 4;
            this.m_objEdgeSourceDropDown.Size = new System.Drawing.Size(80, 44);
            this.m_objEdgeSourceDropDown.SizeMode = ControlSizeOption.DRL;
            this.m_objEdgeSourceDropDown.TabIndex = 52;
            this.m_objEdgeSourceDropDown.Text = "PWR:Config:MagneticProperty:EdgeSource:DropDown";
            this.m_objEdgeSourceDropDown.UICurrentEnum = ((long)(0));
            this.m_objEdgeSourceDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_objEdgeSourceDropDown.UICurrentNumericValue = 0;
            this.m_objEdgeSourceDropDown.UICurrentStringValue = "";
            this.m_objEdgeSourceDropDown.UIParamID = null;
            this.m_objEdgeSourceDropDown.UIParamIndex = -1;
            this.m_objEdgeSourceDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_objEdgeSourceDropDown_ChangeString);
            // 
            // m_edgeSourceLabel
            // 
            this.m_edgeSourceLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_edgeSourceLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_edgeSourceLabel.Location = new System.Drawing.Point(456, 16);
            this.m_edgeSourceLabel.Name = "m_edgeSourceLabel";
            this.m_edgeSourceLabel.Size = new System.Drawing.Size(80, 16);
            this.m_edgeSourceLabel.TabIndex = 53;
            this.m_edgeSourceLabel.Text = "Edge Source";
            // 
            // beltaraLine5
            // 
            this.beltaraLine5.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.beltaraLine5.LineDirection = EnumLineDirection.Vertical;
            this.beltaraLine5.LineType = EnumLineType.Solid;
            this.beltaraLine5.Location = new System.Drawing.Point(381, 19);
            this.beltaraLine5.Name = "beltaraLine5";
            this.beltaraLine5.Size = new System.Drawing.Size(1, 154);
            this.beltaraLine5.SQEName = "";
            this.beltaraLine5.TabIndex = 47;
            // 
            // m_beltaraLine1
            // 
            this.m_beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.m_beltaraLine1.LineDirection = EnumLineDirection.Vertical;
            this.m_beltaraLine1.LineType = EnumLineType.Solid;
            this.m_beltaraLine1.Location = new System.Drawing.Point(128, 19);
            this.m_beltaraLine1.Name = "m_beltaraLine1";
            this.m_beltaraLine1.Size = new System.Drawing.Size(1, 154);
            this.m_beltaraLine1.SQEName = "";
            this.m_beltaraLine1.TabIndex = 16;
            // 
            // m_objFreqAndDutyButtonPad
            // 
            this.m_objFreqAndDutyButtonPad.ActionType = ActionType.Set;
            this.m_objFreqAndDutyButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objFreqAndDutyButtonPad.ButtonImageList = null;
            this.m_objFreqAndDutyButtonPad.ButtonLabel = ButtonLabelOption.Left;
            this.m_objFreqAndDutyButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Fixed", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Variable", new System.Drawing.Point(0, 50), true, "")});
            this.m_objFreqAndDutyButtonPad.Caption = "Freq and Duty";
            this.m_objFreqAndDutyButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objFreqAndDutyButtonPad.LayoutOrder = LayoutOrder.Vertical;
            this.m_objFreqAndDutyButtonPad.Location = new System.Drawing.Point(13, 44);
            this.m_objFreqAndDutyButtonPad.Name = "m_objFreqAndDutyButtonPad";
            this.m_objFreqAndDutyButtonPad.Size = new System.Drawing.Size(115, 104);
            this.m_objFreqAndDutyButtonPad.SizeMode = ControlSizeOption.PopupOption;
            this.m_objFreqAndDutyButtonPad.TabIndex = 19;
            this.m_objFreqAndDutyButtonPad.Text = "PWR:Config:MagneticProperty:FreqAndDuty:ButtonPad";
            this.m_objFreqAndDutyButtonPad.UICurrentEnum = ((long)(0));
            this.m_objFreqAndDutyButtonPad.UICurrentStringValue = null;
            this.m_objFreqAndDutyButtonPad.UIParamID = null;
            this.m_objFreqAndDutyButtonPad.UIParamIndex = 0;
            this.m_objFreqAndDutyButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objFreqAndDutyButtonPad_ButtonClicked);
            // 
            // m_cursorGatingButtonPad
            // 
            this.m_cursorGatingButtonPad.ActionType = ActionType.Set;
            this.m_cursorGatingButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_cursorGatingButtonPad.ButtonImageList = null;
            this.m_cursorGatingButtonPad.ButtonLabel = ButtonLabelOption.Left;
            this.m_cursorGatingButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("On", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Off", new System.Drawing.Point(0, 0), true, "")});
            this.m_cursorGatingButtonPad.Caption = "Cursor Gating";
            this.m_cursorGatingButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_cursorGatingButtonPad.LayoutOrder = LayoutOrder.Vertical;
            this.m_cursorGatingButtonPad.Location = new System.Drawing.Point(138, 44);
            this.m_cursorGatingButtonPad.Name = "m_cursorGatingButtonPad";
            this.m_cursorGatingButtonPad.Size = new System.Drawing.Size(113, 104);
            this.m_cursorGatingButtonPad.SizeMode = ControlSizeOption.PopupOption;
            this.m_cursorGatingButtonPad.TabIndex = 20;
            this.m_cursorGatingButtonPad.Text = "PWR:Config:MagneticProperty:CursorGating:ButtonPad";
            this.m_cursorGatingButtonPad.UICurrentEnum = ((long)(0));
            this.m_cursorGatingButtonPad.UICurrentStringValue = null;
            this.m_cursorGatingButtonPad.UIParamID = null;
            this.m_cursorGatingButtonPad.UIParamIndex = 0;
            this.m_cursorGatingButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_cursorGatingButtonPad_ButtonClicked);
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.beltaraLine1.LineDirection = EnumLineDirection.Vertical;
            this.beltaraLine1.LineType = EnumLineType.Solid;
            this.beltaraLine1.Location = new System.Drawing.Point(254, 19);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(1, 154);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 21;
            // 
            // m_objNumOfWindingsButtonPad
            // 
            this.m_objNumOfWindingsButtonPad.ActionType = ActionType.Set;
            this.m_objNumOfWindingsButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objNumOfWindingsButtonPad.ButtonImageList = null;
            this.m_objNumOfWindingsButtonPad.ButtonLabel = ButtonLabelOption.Left;
            this.m_objNumOfWindingsButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Single", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Multiple", new System.Drawing.Point(0, 0), true, "")});
            this.m_objNumOfWindingsButtonPad.Caption = "# of Windings";
            this.m_objNumOfWindingsButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objNumOfWindingsButtonPad.LayoutOrder = LayoutOrder.Vertical;
            this.m_objNumOfWindingsButtonPad.Location = new System.Drawing.Point(264, 44);
            this.m_objNumOfWindingsButtonPad.Name = "m_objNumOfWindingsButtonPad";
            this.m_objNumOfWindingsButtonPad.Size = new System.Drawing.Size(113, 107);
            this.m_objNumOfWindingsButtonPad.SizeMode = ControlSizeOption.PopupOption;
            this.m_objNumOfWindingsButtonPad.TabIndex = 23;
            this.m_objNumOfWindingsButtonPad.Text = "PWR:Config:MagneticProperty:Component:ButtonPad";
            this.m_objNumOfWindingsButtonPad.UICurrentEnum = ((long)(0));
            this.m_objNumOfWindingsButtonPad.UICurrentStringValue = null;
            this.m_objNumOfWindingsButtonPad.UIParamID = null;
            this.m_objNumOfWindingsButtonPad.UIParamIndex = 0;
            this.m_objNumOfWindingsButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objNumOfWindingsButtonPad_ButtonClicked);
            // 
            // m_objPhyCharsPanel
            // 
            this.m_objPhyCharsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_objPhyCharsPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_objPhyCharsPanel.Controls.Add(this.m_objPhyCharUnitsDropDown);
            this.m_objPhyCharsPanel.Controls.Add(this.beltaraLine2);
            this.m_objPhyCharsPanel.Controls.Add(this.m_objMagneticLengthBeltaraDisplay);
            this.m_objPhyCharsPanel.Controls.Add(this.m_objCrossSectionAreaBeltaraDisplay);
            this.m_objPhyCharsPanel.Controls.Add(this.m_objPhyCharNumOfTurnsBeltaraDisplay);
            this.m_objPhyCharsPanel.Controls.Add(this.m_objMultiWindingsDropDown);
            this.m_objPhyCharsPanel.Controls.Add(this.beltaraLabel1);
            this.m_objPhyCharsPanel.Controls.Add(this.m_objSource2DropDown);
            this.m_objPhyCharsPanel.Controls.Add(this.m_objSource2BeltaraDisplay);
            this.m_objPhyCharsPanel.Controls.Add(this.m_objSource3DropDown);
            this.m_objPhyCharsPanel.Controls.Add(this.beltaraLine6);
            this.m_objPhyCharsPanel.Controls.Add(this.m_objMagnetisingCurrentDropDown);
            this.m_objPhyCharsPanel.Controls.Add(this.m_objSource3BeltaraDisplay);
            this.m_objPhyCharsPanel.Location = new System.Drawing.Point(96, 0);
            this.m_objPhyCharsPanel.Name = "m_objPhyCharsPanel";
            this.m_objPhyCharsPanel.Size = new System.Drawing.Size(590, 190);
            this.m_objPhyCharsPanel.TabIndex = 1;
            this.m_objPhyCharsPanel.Text = "PWR:Config:MagneticProperty:PhyChar:Panel";
            // 
            // m_objSource3BeltaraDisplay
            // 
            this.m_objSource3BeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objSource3BeltaraDisplay.Caption = "# of Turns";
            this.m_objSource3BeltaraDisplay.CaptionSource = CaptionSourceOption.Load;
            this.m_objSource3BeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objSource3BeltaraDisplay.IncDecButtonEnable = false;
            this.m_objSource3BeltaraDisplay.Location = new System.Drawing.Point(456, 133);
            this.m_objSource3BeltaraDisplay.MPKConnection = MPKConnectionType.INPUT_R1_VERTICAL_STACK_BOTTOM;
            this.m_objSource3BeltaraDisplay.Name = "m_objSource3BeltaraDisplay";
            this.m_objSource3BeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_objSource3BeltaraDisplay.TabIndex = 61;
            this.m_objSource3BeltaraDisplay.Text = "PWR:Config:MagneticProperty:Phychars:NumOfTurns3:BeltaraDisplay";
            this.m_objSource3BeltaraDisplay.UIParamIndex = 0;
            // 
            // m_objMagnetisingCurrentDropDown
            // 
            this.m_objMagnetisingCurrentDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_objMagnetisingCurrentDropDown.Caption = "Magnetising Current";
            this.m_objMagnetisingCurrentDropDown.CaptionSource = CaptionSourceOption.Internal;
            this.m_objMagnetisingCurrentDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objMagnetisingCurrentDropDown.Items = new string[] {
        "Ref1",
        "Ref2",
        "Ref3",
        "Ref4"};
            this.m_objMagnetisingCurrentDropDown.ListItemSource = CaptionSourceOption.Internal;
            this.m_objMagnetisingCurrentDropDown.Location = new System.Drawing.Point(263, 116);
            this.m_objMagnetisingCurrentDropDown.Name = "m_objMagnetisingCurrentDropDown";
            this.m_objMagnetisingCurrentDropDown.SelectedIndex = 0;
            this.m_objMagnetisingCurrentDropDown.Size = new System.Drawing.Size(88, 56);
            this.m_objMagnetisingCurrentDropDown.SizeMode = ControlSizeOption.DRL;
            this.m_objMagnetisingCurrentDropDown.TabIndex = 60;
            this.m_objMagnetisingCurrentDropDown.Text = "PWR:Config:MagneticProperty:Phychars:MagCurrent:DropDown";
            this.m_objMagnetisingCurrentDropDown.UICurrentEnum = ((long)(0));
            this.m_objMagnetisingCurrentDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_objMagnetisingCurrentDropDown.UICurrentNumericValue = 0;
            this.m_objMagnetisingCurrentDropDown.UICurrentStringValue = "";
            this.m_objMagnetisingCurrentDropDown.UIParamID = null;
            this.m_objMagnetisingCurrentDropDown.UIParamIndex = -1;
            this.m_objMagnetisingCurrentDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_objMagnetisingCurrentDropDown_ChangeString);
            // 
            // beltaraLine6
            // 
            this.beltaraLine6.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.beltaraLine6.LineDirection = EnumLineDirection.Vertical;
            this.beltaraLine6.LineType = EnumLineType.Solid;
            this.beltaraLine6.Location = new System.Drawing.Point(363, 53);
            this.beltaraLine6.Name = "beltaraLine6";
            this.beltaraLine6.Size = new System.Drawing.Size(1, 125);
            this.beltaraLine6.SQEName = "";
            this.beltaraLine6.TabIndex = 59;
            // 
            // m_objSource3DropDown
            // 
            this.m_objSource3DropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_objSource3DropDown.Caption = "Winding3 Source";
            this.m_objSource3DropDown.CaptionSource = CaptionSourceOption.Internal;
            this.m_objSource3DropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objSource3DropDown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4",
        "Unused"};
            this.m_objSource3DropDown.ListItemSource = CaptionSourceOption.Internal;
            this.m_objSource3DropDown.Location = new System.Drawing.Point(374, 121);
            this.m_objSource3DropDown.Name = "m_objSource3DropDown";
            this.m_objSource3DropDown.SelectedIndex = 0;
            this.m_objSource3DropDown.Size = new System.Drawing.Size(82, 51);
            this.m_objSource3DropDown.SizeMode = ControlSizeOption.DRL;
            this.m_objSource3DropDown.TabIndex = 57;
            this.m_objSource3DropDown.Text = "PWR:Config:MagneticProperty:Phychars:Source3:DropDown";
            this.m_objSource3DropDown.UICurrentEnum = ((long)(0));
            this.m_objSource3DropDown.UICurrentEnumIndex = ((long)(0));
            this.m_objSource3DropDown.UICurrentNumericValue = 0;
            this.m_objSource3DropDown.UICurrentStringValue = "";
            this.m_objSource3DropDown.UIParamID = null;
            this.m_objSource3DropDown.UIParamIndex = -1;
            this.m_objSource3DropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_objSource3DropDown_ChangeString);
            // 
            // m_objSource2BeltaraDisplay
            // 
            this.m_objSource2BeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objSource2BeltaraDisplay.Caption = "# of Turns";
            this.m_objSource2BeltaraDisplay.CaptionSource = CaptionSourceOption.Load;
            this.m_objSource2BeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objSource2BeltaraDisplay.IncDecButtonEnable = false;
            this.m_objSource2BeltaraDisplay.Location = new System.Drawing.Point(456, 60);
            this.m_objSource2BeltaraDisplay.MPKConnection = MPKConnectionType.INPUT_R1_VERTICAL_STACK_BOTTOM;
            this.m_objSource2BeltaraDisplay.Name = "m_objSource2BeltaraDisplay";
            this.m_objSource2BeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_objSource2BeltaraDisplay.TabIndex = 56;
            this.m_objSource2BeltaraDisplay.Text = "PWR:Config:MagneticProperty:Phychars:NumOfTurns2:BeltaraDisplay";
            this.m_objSource2BeltaraDisplay.UIParamIndex = 0;
            // 
            // m_objSource2DropDown
            // 
            this.m_objSource2DropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_objSource2DropDown.Caption = "Winding2 Source";
            this.m_objSource2DropDown.CaptionSource = CaptionSourceOption.Internal;
            this.m_objSource2DropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objSource2DropDown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4"};
            this.m_objSource2DropDown.ListItemSource = CaptionSourceOption.Internal;
            this.m_objSource2DropDown.Location = new System.Drawing.Point(374, 43);
            this.m_objSource2DropDown.Name = "m_objSource2DropDown";
            this.m_objSource2DropDown.SelectedIndex = 0;
            this.m_objSource2DropDown.Size = new System.Drawing.Size(82, 56);
            this.m_objSource2DropDown.SizeMode = ControlSizeOption.DRL;
            this.m_objSource2DropDown.TabIndex = 55;
            this.m_objSource2DropDown.Text = "PWR:Config:MagneticProperty:Phychars:Source2:DropDown";
            this.m_objSource2DropDown.UICurrentEnum = ((long)(0));
            this.m_objSource2DropDown.UICurrentEnumIndex = ((long)(0));
            this.m_objSource2DropDown.UICurrentNumericValue = 0;
            this.m_objSource2DropDown.UICurrentStringValue = "";
            this.m_objSource2DropDown.UIParamID = null;
            this.m_objSource2DropDown.UIParamIndex = -1;
            this.m_objSource2DropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_objSource2DropDown_ChangeString);
            // 
            // beltaraLabel1
            // 
            this.beltaraLabel1.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.beltaraLabel1.Location = new System.Drawing.Point(368, 14);
            this.beltaraLabel1.Name = "beltaraLabel1";
            this.beltaraLabel1.Size = new System.Drawing.Size(112, 16);
            this.beltaraLabel1.TabIndex = 54;
            this.beltaraLabel1.Text = "Multiple Windings";
            // 
            // m_objMultiWindingsDropDown
            // 
            this.m_objMultiWindingsDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_objMultiWindingsDropDown.Caption = "# of Windings";
            this.m_objMultiWindingsDropDown.CaptionSource = CaptionSourceOption.Internal;
            this.m_objMultiWindingsDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objMultiWindingsDropDown.Items = new string[] {
        "Two",
        "More"};
            this.m_objMultiWindingsDropDown.ListItemSource = CaptionSourceOption.Internal;
            this.m_objMultiWindingsDropDown.Location = new System.Drawing.Point(263, 43);
            this.m_objMultiWindingsDropDown.Name = "m_objMultiWindingsDropDown";
            this.m_objMultiWindingsDropDown.SelectedIndex = 0;
            this.m_objMultiWindingsDropDown.Size = new System.Drawing.Size(88, 56);
            this.m_objMultiWindingsDropDown.SizeMode = ControlSizeOption.DRL;
            this.m_objMultiWindingsDropDown.TabIndex = 49;
            this.m_objMultiWindingsDropDown.Text = "PWR:Config:MagneticProperty:Phychars:Windings:DropDown";
            this.m_objMultiWindingsDropDown.UICurrentEnum = ((long)(0));
            this.m_objMultiWindingsDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_objMultiWindingsDropDown.UICurrentNumericValue = 0;
            this.m_objMultiWindingsDropDown.UICurrentStringValue = "";
            this.m_objMultiWindingsDropDown.UIParamID = null;
            this.m_objMultiWindingsDropDown.UIParamIndex = -1;
            this.m_objMultiWindingsDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_objMultiWindingsDropDown_ChangeString);
            // 
            // m_objPhyCharNumOfTurnsBeltaraDisplay
            // 
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.Caption = "# of Turns";
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.CaptionSource = CaptionSourceOption.Load;
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.Location = new System.Drawing.Point(-6, 21);
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.MPKConnection = MPKConnectionType.INPUT_R1_VERTICAL_STACK_BOTTOM;
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.Name = "m_objPhyCharNumOfTurnsBeltaraDisplay";
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.TabIndex = 37;
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.Text = "PWR:Config:MagneticProperty:Phychars:NumOfTurns:BeltaraDisplay";
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_objCrossSectionAreaBeltaraDisplay
            // 
            this.m_objCrossSectionAreaBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objCrossSectionAreaBeltaraDisplay.Caption = "Cross section Area (sqm)";
            this.m_objCrossSectionAreaBeltaraDisplay.CaptionSource = CaptionSourceOption.Load;
            this.m_objCrossSectionAreaBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objCrossSectionAreaBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objCrossSectionAreaBeltaraDisplay.Location = new System.Drawing.Point(112, 67);
            this.m_objCrossSectionAreaBeltaraDisplay.MPKConnection = MPKConnectionType.INPUT_R1_VERTICAL_STACK_BOTTOM;
            this.m_objCrossSectionAreaBeltaraDisplay.Name = "m_objCrossSectionAreaBeltaraDisplay";
            this.m_objCrossSectionAreaBeltaraDisplay.Size = new System.Drawing.Size(120, 48);
            this.m_objCrossSectionAreaBeltaraDisplay.TabIndex = 32;
            this.m_objCrossSectionAreaBeltaraDisplay.Text = "PWR:Config:MagneticProperty:Phychars:XSectionArea:BeltaraDisplay";
            this.m_objCrossSectionAreaBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_objMagneticLengthBeltaraDisplay
            // 
            this.m_objMagneticLengthBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objMagneticLengthBeltaraDisplay.Caption = "Magnetic Length (m)";
            this.m_objMagneticLengthBeltaraDisplay.CaptionSource = CaptionSourceOption.Load;
            this.m_objMagneticLengthBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objMagneticLengthBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objMagneticLengthBeltaraDisplay.Location = new System.Drawing.Point(112, 123);
            this.m_objMagneticLengthBeltaraDisplay.MPKConnection = MPKConnectionType.INPUT_V_OFFSET;
            this.m_objMagneticLengthBeltaraDisplay.Name = "m_objMagneticLengthBeltaraDisplay";
            this.m_objMagneticLengthBeltaraDisplay.Size = new System.Drawing.Size(120, 48);
            this.m_objMagneticLengthBeltaraDisplay.TabIndex = 33;
            this.m_objMagneticLengthBeltaraDisplay.Text = "PWR:Config:MagneticProperty:Phychars:MagLen:BeltaraDisplay";
            this.m_objMagneticLengthBeltaraDisplay.UIParamIndex = 0;
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.beltaraLine2.LineDirection = EnumLineDirection.Vertical;
            this.beltaraLine2.LineType = EnumLineType.Solid;
            this.beltaraLine2.Location = new System.Drawing.Point(250, 16);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(1, 162);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 34;
            // 
            // m_objPhyCharUnitsDropDown
            // 
            this.m_objPhyCharUnitsDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_objPhyCharUnitsDropDown.Caption = "Units";
            this.m_objPhyCharUnitsDropDown.CaptionSource = CaptionSourceOption.Internal;
            this.m_objPhyCharUnitsDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objPhyCharUnitsDropDown.Items = new string[] {
        "SI",
        "CGS"};
            this.m_objPhyCharUnitsDropDown.ListItemSource = CaptionSourceOption.Internal;
            this.m_objPhyCharUnitsDropDown.Location = new System.Drawing.Point(131, 16);
            this.m_objPhyCharUnitsDropDown.Name = "m_objPhyCharUnitsDropDown";
            this.m_objPhyCharUnitsDropDown.SelectedIndex = 0;
            this.m_objPhyCharUnitsDropDown.Size = new System.Drawing.Size(88, 44);
            this.m_objPhyCharUnitsDropDown.SizeMode = ControlSizeOption.DRL;
            this.m_objPhyCharUnitsDropDown.TabIndex = 36;
            this.m_objPhyCharUnitsDropDown.Text = "PWR:Config:MagneticProperty:Phychars:Units:DropDown";
            this.m_objPhyCharUnitsDropDown.UICurrentEnum = ((long)(0));
            this.m_objPhyCharUnitsDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_objPhyCharUnitsDropDown.UICurrentNumericValue = 0;
            this.m_objPhyCharUnitsDropDown.UICurrentStringValue = "";
            this.m_objPhyCharUnitsDropDown.UIParamID = null;
            this.m_objPhyCharUnitsDropDown.UIParamIndex = -1;
            this.m_objPhyCharUnitsDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_objPhyCharUnitsDropDown_ChangeString);
            // 
            // beltaraLine4
            // 
            this.beltaraLine4.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.beltaraLine4.LineDirection = EnumLineDirection.Vertical;
            this.beltaraLine4.LineType = EnumLineType.Solid;
            this.beltaraLine4.Location = new System.Drawing.Point(287, 15);
            this.beltaraLine4.Name = "beltaraLine4";
            this.beltaraLine4.Size = new System.Drawing.Size(1, 162);
            this.beltaraLine4.SQEName = "";
            this.beltaraLine4.TabIndex = 38;
            // 
            // beltaraLine3
            // 
            this.beltaraLine3.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.beltaraLine3.LineDirection = EnumLineDirection.Vertical;
            this.beltaraLine3.LineType = EnumLineType.Solid;
            this.beltaraLine3.Location = new System.Drawing.Point(144, 16);
            this.beltaraLine3.Name = "beltaraLine3";
            this.beltaraLine3.Size = new System.Drawing.Size(1, 162);
            this.beltaraLine3.SQEName = "";
            this.beltaraLine3.TabIndex = 35;
            // 
            // m_switchingAnalysisLabel
            // 
            this.m_switchingAnalysisLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_switchingAnalysisLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_switchingAnalysisLabel.Location = new System.Drawing.Point(56, 32);
            this.m_switchingAnalysisLabel.Name = "m_switchingAnalysisLabel";
            this.m_switchingAnalysisLabel.Size = new System.Drawing.Size(40, 16);
            this.m_switchingAnalysisLabel.TabIndex = 40;
            this.m_switchingAnalysisLabel.Text = "Filter";
            // 
            // m_deskewButton
            // 
            this.m_deskewButton.BackColor = System.Drawing.Color.Transparent;
            this.m_deskewButton.ButtonMode = ButtonTypes.Momentary;
            this.m_deskewButton.ButtonText = "Deskew";
            this.m_deskewButton.Caption = "Utility";
            this.m_deskewButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_deskewButton.Location = new System.Drawing.Point(699, 88);
            this.m_deskewButton.Name = "m_deskewButton";
            this.m_deskewButton.Size = new System.Drawing.Size(65, 48);
            this.m_deskewButton.SizeMode = ControlSizeOption.PopupOption;
            this.m_deskewButton.TabIndex = 2;
            this.m_deskewButton.Text = "PWR:Config:MagneticProperty:Deskew:Button";
            this.m_deskewButton.UICurrentStringValue = null;
            this.m_deskewButton.UIParamID = null;
            this.m_deskewButton.UIParamIndex = 0;
            this.m_deskewButton.VectorImageSource = null;
            this.m_deskewButton.Click += new System.EventHandler(this.m_deskewButton_Click);
            // 
            // m_mathDestDropDown
            // 
            this.m_mathDestDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_mathDestDropDown.Caption = "Math Destination";
            this.m_mathDestDropDown.CaptionSource = CaptionSourceOption.Internal;
            this.m_mathDestDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_mathDestDropDown.Items = new string[] {
        "Math1",
        "Math2",
        "Math3",
        "Math4"};
            this.m_mathDestDropDown.ListItemSource = CaptionSourceOption.Internal;
            this.m_mathDestDropDown.Location = new System.Drawing.Point(692, 152);
            this.m_mathDestDropDown.Name = "m_mathDestDropDown";
            this.m_mathDestDropDown.SelectedIndex = 0;
            this.m_mathDestDropDown.Size = new System.Drawing.Size(80, 56);
            this.m_mathDestDropDown.SizeMode = ControlSizeOption.DRL;
            this.m_mathDestDropDown.TabIndex = 38;
            this.m_mathDestDropDown.Text = "PWR:Config:MagneticProperty:MathDestination:DropDown";
            this.m_mathDestDropDown.UICurrentEnum = ((long)(0));
            this.m_mathDestDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_mathDestDropDown.UICurrentNumericValue = 0;
            this.m_mathDestDropDown.UICurrentStringValue = "";
            this.m_mathDestDropDown.UIParamID = null;
            this.m_mathDestDropDown.UIParamIndex = -1;
            this.m_mathDestDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_mathDestDropDown_ChangeString);
            // 
            // MagneticPropertyConfigPane
            // 
            this.Controls.Add(this.m_mathDestDropDown);
            this.Controls.Add(this.m_deskewButton);
            this.Controls.Add(this.m_objConfigTabbedPane);
            this.Name = "MagneticPropertyConfigPane";
            this.Size = new System.Drawing.Size(816, 256);
            this.m_objConfigTabbedPane.ResumeLayout(false);
            this.m_objTypePanel.ResumeLayout(false);
            this.m_objPhyCharsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        #endregion

        #region Private Properties

        /// <summary>
        /// Looked up on every access, not cached, so it always refers to the current core
        /// saturation configuration.
        /// </summary>
        private CoreSaturationAlgorithm Model => PWR2App.Application.DataController.CoreSaturationConfigInterface;

        #endregion

        #region Private Methods

        #region Init Methods

        /// <summary>
        /// Subscriptions are never removed in Dispose, so the model keeps a reference to this pane
        /// for as long as the model lives.
        /// </summary>
        private void InitConnections()
        {
            // The subscription is made on the instance Model returns at this moment; later writes
            // look Model up again each time.
            this.Model.PropertyChange += this.MeasConfig_PropertyChanged;
            // A second event source: only the source-type property of the common inputs is acted
            // on, in Source_PropertyChanged.
            PWR2App.Application.DataController.CommonInputsConfigInterface.PropertyChange += this.Source_PropertyChanged;
        }

        /// <summary>
        /// Hooks each knob to UpdateDisplayValueInModel and sets its default range, step, unit and
        /// starting value. The reference level is 10 to 90 % (start 50) and hysteresis is 5 to 40 %
        /// (start 10); turns run from 1 to 1,000,000.
        /// </summary>
        private void InitBeltaraDisplays()
        {
            //OnOffLevel1
            this.m_refLevelBeltaraDisplay.Model.ValueChangedEvent += UpdateDisplayValueInModel;
            // Percentage limits for the reference level; the same numbers are passed again
            // whenever the units switch back to percentage.
            this.m_refLevelBeltaraDisplay.Model.MaximumValue = 90.000000000000;
            this.m_refLevelBeltaraDisplay.Model.MinimumValue = 10.000000000000000;
            // Resolution and FineResolution are both 10, so coarse and fine steps are the same
            // size on this knob.
            this.m_refLevelBeltaraDisplay.Model.Resolution = 10.000;
            this.m_refLevelBeltaraDisplay.Model.FineResolution = 10.000;
            this.m_refLevelBeltaraDisplay.Model.Units = "%";
            // The handler was hooked just above, so if setting Value raises ValueChangedEvent,
            // this default reaches UpdateDisplayValueInModel and the model.
            this.m_refLevelBeltaraDisplay.Model.Value = 50.000000000000000;
            this.m_refLevelBeltaraDisplay.UICurrentNumericValue = 50;
            this.m_refLevelBeltaraDisplay.UICurrentStringValue = "50";
            this.m_refLevelBeltaraDisplay.UIParamIndex = 0;
            this.m_refLevelBeltaraDisplay.Caption = "Ref Level";
            // All knobs carry this same UIParamID, so it cannot tell them apart;
            // UpdateDisplayValueInModel identifies the knob by its model reference instead.
            this.m_refLevelBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

            //Hysterisis
            this.m_hysBeltaraDisplay.Model.ValueChangedEvent += UpdateDisplayValueInModel;
            // In percentage mode, hysteresis runs from 5 to 40.
            this.m_hysBeltaraDisplay.Model.MaximumValue = 40.000000000000;
            this.m_hysBeltaraDisplay.Model.MinimumValue = 5.000000000000000;
            this.m_hysBeltaraDisplay.Model.Resolution = 10.000;
            this.m_hysBeltaraDisplay.Model.FineResolution = 10.000;
            this.m_hysBeltaraDisplay.Model.Units = "%";
            this.m_hysBeltaraDisplay.Model.Value = 10.000000000000000;
            this.m_hysBeltaraDisplay.UICurrentNumericValue = 10;
            this.m_hysBeltaraDisplay.UICurrentStringValue = "10";
            this.m_hysBeltaraDisplay.UIParamIndex = 0;
            this.m_hysBeltaraDisplay.Caption = "Hysteresis";
            this.m_hysBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

            //# of Turns//Magnetic Length//Xs-Area
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.Model.ValueChangedEvent += UpdateDisplayValueInModel;
            // Turn counts run from 1 to 1,000,000 in steps of 10.
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.Model.MaximumValue = 1000000.000000000000;
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.Model.MinimumValue = 1.000000000000;
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.Model.Resolution = 10.000;
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.Model.FineResolution = 10.000;
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.Model.Units = "";
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.Model.Value = 1.000000000000;
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.UICurrentNumericValue = 1;
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.UICurrentStringValue = "1";
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.UIParamIndex = 0;
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.Caption = "# of Turns";
            this.m_objPhyCharNumOfTurnsBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

            this.m_objCrossSectionAreaBeltaraDisplay.Model.ValueChangedEvent += UpdateDisplayValueInModel;
            this.m_objCrossSectionAreaBeltaraDisplay.Model.MaximumValue = 1000000.000000000000;
            // The lower limit of 1e-9 keeps area and length above zero.
            this.m_objCrossSectionAreaBeltaraDisplay.Model.MinimumValue = 0.000000001;
            // A step of 1e-8 is ten times the minimum value of 1e-9.
            this.m_objCrossSectionAreaBeltaraDisplay.Model.Resolution = 0.000000010;
            this.m_objCrossSectionAreaBeltaraDisplay.Model.FineResolution = 0.000000010;
            this.m_objCrossSectionAreaBeltaraDisplay.Model.Units = "";
            // The default area is 1 in whichever unit system is active; SI and CGS share these
            // limits.
            this.m_objCrossSectionAreaBeltaraDisplay.Model.Value = 1.000000000000;
            this.m_objCrossSectionAreaBeltaraDisplay.UICurrentNumericValue = 1;
            this.m_objCrossSectionAreaBeltaraDisplay.UICurrentStringValue = "1";
            this.m_objCrossSectionAreaBeltaraDisplay.UIParamIndex = 0;
            this.m_objCrossSectionAreaBeltaraDisplay.Caption = "Cross section Area (sqm)";
            this.m_objCrossSectionAreaBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

            //Magnetic Length (m)
            this.m_objMagneticLengthBeltaraDisplay.Model.ValueChangedEvent += UpdateDisplayValueInModel;
            // Same limits, steps and default as the area knob.
            this.m_objMagneticLengthBeltaraDisplay.Model.MaximumValue = 1000000.000000000000;
            this.m_objMagneticLengthBeltaraDisplay.Model.MinimumValue = 0.000000001;
            this.m_objMagneticLengthBeltaraDisplay.Model.Resolution = 0.000000010;
            this.m_objMagneticLengthBeltaraDisplay.Model.FineResolution = 0.000000010;
            this.m_objMagneticLengthBeltaraDisplay.Model.Units = "";
            this.m_objMagneticLengthBeltaraDisplay.Model.Value = 1.000000000000;
            this.m_objMagneticLengthBeltaraDisplay.UICurrentNumericValue = 1;
            this.m_objMagneticLengthBeltaraDisplay.UICurrentStringValue = "1";
            this.m_objMagneticLengthBeltaraDisplay.UIParamIndex = 0;
            this.m_objMagneticLengthBeltaraDisplay.Caption = "Magnetic Length (m)";
            this.m_objMagneticLengthBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

            //Source2//Source3
            this.m_objSource2BeltaraDisplay.Model.ValueChangedEvent += UpdateDisplayValueInModel;
            // Second-winding turns use the same 1 to 1,000,000 range as the main turn count.
            this.m_objSource2BeltaraDisplay.Model.MaximumValue = 1000000.000000000000;
            this.m_objSource2BeltaraDisplay.Model.MinimumValue = 1.000000000000;
            this.m_objSource2BeltaraDisplay.Model.Resolution = 10.000;
            this.m_objSource2BeltaraDisplay.Model.FineResolution = 10.000;
            this.m_objSource2BeltaraDisplay.Model.Units = "";
            this.m_objSource2BeltaraDisplay.Model.Value = 1.000000000000;
            this.m_objSource2BeltaraDisplay.UICurrentNumericValue = 1;
            this.m_objSource2BeltaraDisplay.UICurrentStringValue = "1";
            this.m_objSource2BeltaraDisplay.UIParamIndex = 0;
            this.m_objSource2BeltaraDisplay.Caption = "# of Turns";
            this.m_objSource2BeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

            // Third-winding turns, with settings identical to the second winding.
            this.m_objSource3BeltaraDisplay.Model.ValueChangedEvent += UpdateDisplayValueInModel;
            this.m_objSource3BeltaraDisplay.Model.MaximumValue = 1000000.000000000000;
            this.m_objSource3BeltaraDisplay.Model.MinimumValue = 1.000000000000;
            this.m_objSource3BeltaraDisplay.Model.Resolution = 10.000;
            this.m_objSource3BeltaraDisplay.Model.FineResolution = 10.000;
            this.m_objSource3BeltaraDisplay.Model.Units = "";
            this.m_objSource3BeltaraDisplay.Model.Value = 1.000000000000;
            this.m_objSource3BeltaraDisplay.UICurrentNumericValue = 1;
            this.m_objSource3BeltaraDisplay.UICurrentStringValue = "1";
            this.m_objSource3BeltaraDisplay.UIParamIndex = 0;
            this.m_objSource3BeltaraDisplay.Caption = "# of Turns";
            this.m_objSource3BeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
        }
        #endregion

        #region Update koblo values
        /// <summary>
        /// One handler serves every knob. The sender is the knob's model, matched by reference, and
        /// that decides which model property is written.
        /// </summary>
        private void UpdateDisplayValueInModel(object sender, double p_Value)
        {
            // A null sender is ignored, so nothing is written.
            if (sender != null)
            {
                // A hard cast: the handler expects to be hooked only to PWRKnobControllerModel
                // events, so any other sender throws here.
                var knobCntrlModel = (PWRKnobControllerModel)sender;
                // Compares by reference against each knob's Model. The first match wins, and a
                // sender that matches no knob writes nothing.
                if (knobCntrlModel == this.m_refLevelBeltaraDisplay.Model)
                {
                    string refLevelUnit = this.Model.CoreSaturationmagneticPropertyRefUnits;
                    // The value goes to the property for the unit currently in the model. If the
                    // unit is neither percentage nor absolute, the edit is dropped.
                    if (CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_LEVEL_PERCENTAGE.Equals(refLevelUnit))
                    {
                        this.Model.CoreSaturationmagneticPropertyRefLevel = p_Value;
                    }
                    if (CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_ABSOLUTE.Equals(refLevelUnit))
                    {
                        this.Model.CoreSaturationmagneticPropertyAbsoluteRefLevel = p_Value;
                    }
                }
                else if (knobCntrlModel == this.m_hysBeltaraDisplay.Model)
                {
                    // Hysteresis also follows the reference units; there is no separate hysteresis
                    // unit.
                    string refLevelUnit = this.Model.CoreSaturationmagneticPropertyRefUnits;
                    if (CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_LEVEL_PERCENTAGE.Equals(refLevelUnit))
                    {
                        this.Model.CoreSaturationmagneticPropertyHysterisis = p_Value;
                    }
                    if (CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_ABSOLUTE.Equals(refLevelUnit))
                    {
                        this.Model.CoreSaturationmagneticPropertyAbsoluteHysterisis = p_Value;
                    }
                }
                else if (knobCntrlModel == this.m_objPhyCharNumOfTurnsBeltaraDisplay.Model)//# of Turns
                {
                    // The cast truncates toward zero, for example 12.9 turns becomes 12.
                    this.Model.CoreSaturationmagneticPropertyNumberofTurns = (int)p_Value;
                }
                else if (knobCntrlModel == this.m_objCrossSectionAreaBeltaraDisplay.Model)//Xs-Area
                {
                    // Area and length use the magnetic-property units string (SI or CGS), not the
                    // reference units.
                    string xsectionAreaUnit = this.Model.CoreSaturationmagneticPropertyMagneticPropertyUnits;
                    if (CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_SI_UNITS.Equals(xsectionAreaUnit))
                    {
                        this.Model.CoreSaturationmagneticPropertySIXsectionArea = p_Value;
                    }
                    if (CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_CGS_UNITS.Equals(xsectionAreaUnit))
                    {
                        this.Model.CoreSaturationmagneticPropertyCGSXsectionArea = p_Value;
                    }
                }
                else if (knobCntrlModel == this.m_objMagneticLengthBeltaraDisplay.Model)//Length
                {
                    // For example, with CGS units a knob value of 12.5 is stored in
                    // CoreSaturationmagneticPropertyCGSMagneticLength and the SI length is left
                    // unchanged.
                    string lengthUnit = this.Model.CoreSaturationmagneticPropertyMagneticPropertyUnits;
                    if (CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_SI_UNITS.Equals(lengthUnit))
                    {
                        this.Model.CoreSaturationmagneticPropertySIMagneticLength = p_Value;
                    }
                    if (CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_CGS_UNITS.Equals(lengthUnit))
                    {
                        this.Model.CoreSaturationmagneticPropertyCGSMagneticLength = p_Value;
                    }
                }
                else if (knobCntrlModel == this.m_objSource2BeltaraDisplay.Model)//Source2 # of Turns
                {
                    // Truncated like the main turn count, so 3.7 is stored as 3.
                    this.Model.CoreSaturationmagneticPropertyMWSimTurns2 = (int)p_Value;
                }
                else if (knobCntrlModel == this.m_objSource3BeltaraDisplay.Model)//Source3 # of Turns
                {
                    this.Model.CoreSaturationmagneticPropertyMWSimTurns3 = (int)p_Value;
                }
            }
        }
        #endregion

        #region Private Event Handlers

        #region deskewButton
        /// <summary>
        /// Opens the deskew configuration pane; it does not change this pane's model.
        /// </summary>
        private void m_deskewButton_Click(object sender, EventArgs e)
        {

            // Without the AIL layer, the deskew pane is opened directly on the application's
            // control window. Otherwise the control window is looked up through the application
            // registered under this app's name.
            if (PWR2App.NoAIL)
            {
                // The return keeps the AIL lookup below from running.
                PWRAppCW.AppCW.SetDeskewConfigPaneVisible(true);
                return;
            }

            // The 'as' cast gives null when the registered application is not a
            // PWRBeltaraApplication, and the next line then throws NullReferenceException.
            var beltaraApp = AILClass.Instance.GetApplication(PWR2App.Application.AppName) as PWRBeltaraApplication;
            // Likewise, a control window that is not a PWRAppCW yields null, and the call below
            // then throws.
            var cw = beltaraApp.GetControlWindow() as PWRAppCW;
            cw.SetDeskewConfigPaneVisible(true);
        }
        #endregion

        #region beltaraButtonPadLayout Changed
        /// <summary>
        /// The selected text is stored unchanged; MeasConfig_PropertyChanged maps it back to an
        /// index when the model reports it.
        /// </summary>
        private void m_mathDestDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            this.Model.CoreSaturationMathDestination = p_strValue;
        }

        private void m_objFreqAndDutyButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            // The sender is cast to the radio button that was clicked, and its caption is compared
            // against the constants, so the button captions and these constants must stay
            // identical.
            string buttonText = ((BeltaraRadioButton)p_objParent).ButtonText;
            // Only the exact "Variable" caption sets PFC required; anything else clears it.
            this.Model.CoreSaturationmagneticPropertyPFCReqd = buttonText.Equals(VARIABLE);
        }

        private void m_cursorGatingButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            // A sender that is not a BeltaraRadioButton throws InvalidCastException here. Any
            // caption other than "On", including "Off", disables gating.
            string buttonText = ((BeltaraRadioButton)p_objParent).ButtonText;
            this.Model.CoreSaturationmagneticPropertyCursorGatingEnabled = buttonText.Equals(CURSOR_GATING_ON);
        }

        private void m_objNumOfWindingsButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            // Only "Multiple" enables multiple windings. The winding controls are enabled or
            // disabled only when the model reports the change back.
            string buttonText = ((BeltaraRadioButton)p_objParent).ButtonText;
            this.Model.CoreSaturationmagneticPropertyMWEnabled = buttonText.Equals(MULTIPLE);
        }
        #endregion

        #region beltaraDropDown Change
        /// <summary>
        /// set change value in ConfigInstance, when beltaraDropDown value changed
        /// </summary>
        private void m_objEdgeSourceDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            // The source text is stored as shown, for example "Ch2" or "Ref1", depending on which
            // list the drop-down currently holds.
            this.Model.CoreSaturationmagneticPropertyEdgeSource = p_strValue;
        }

        private void m_edgeSourceUnitsDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            // Storing a new unit does not retune the knobs here; their limits swap only when the
            // model reports REF_UNITS back to MeasConfig_PropertyChanged.
            this.Model.CoreSaturationmagneticPropertyRefUnits = p_strValue;
        }

        private void m_objPhyCharUnitsDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            // The same applies to SI and CGS: the knob captions and values change in the MEAS_UNIT
            // sync branch.
            this.Model.CoreSaturationmagneticPropertyMagneticPropertyUnits = p_strValue;
        }

        private void m_objMultiWindingsDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            // Prompt is true only when the second item is chosen; any other text, including an
            // empty one, means false.
            this.Model.CoreSaturationmagneticPropertyMWPrompt = p_strValue.Equals(m_objMultiWindingsDropDown.Items[1]);
        }

        private void m_objMagnetisingCurrentDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            this.Model.CoreSaturationmagneticPropertyMWMagCurrentDestn = p_strValue;
        }

        private void m_objSource2DropDown_ChangeString(object p_objParent, string p_strValue)
        {
            // Stored as the text of the chosen channel or reference.
            this.Model.CoreSaturationmagneticPropertyMWSimSrc2 = p_strValue;
        }

        private void m_objSource3DropDown_ChangeString(object p_objParent, string p_strValue)
        {
            // For Source3 the stored text can also be "Unused".
            this.Model.CoreSaturationmagneticPropertyMWSimSrc3 = p_strValue;
        }
        #endregion
        #endregion

        #region Utility functions
        /// <summary>
        /// Sets Checked to p_bool on each radio button whose caption equals p_id, and leaves every
        /// other button untouched. If no caption matches, nothing changes.
        /// </summary>
        private void LocateControls(BeltaraButtonPad p_controls, string p_id, bool p_bool)
        {
            // Only direct children of the pad are visited; radio buttons nested deeper are not
            // reached.
            foreach (System.Windows.Forms.Control ctrl in p_controls.Controls)
            {
                // Children of any other type are skipped.
                if (ctrl is BeltaraRadioButton)
                {
                    BeltaraRadioButton radioBtn = (BeltaraRadioButton)ctrl;
                    // The comparison is exact and case-sensitive, so "on" would not match "On".
                    if (radioBtn.ButtonText.Equals(p_id))
                    {
                        radioBtn.Checked = p_bool;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first exact, case-sensitive match, or -1 when there is none; callers map -1
        /// to index 0.
        /// </summary>
        private int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem)
        {
            var dropDownItems = p_dropDown.Items;
            // -1 is the not-found marker, which every caller tests with "> -1".
            int ItemIndex = -1;
            // The scan runs from index 0, so with duplicate items the lowest index wins. For
            // example, searching "Ch3" in Ch1, Ch2, Ch3, Ch4, Unused returns 2.
            for (int i = 0; i <= dropDownItems.Length - 1; i++)
            {
                // Equals is called on the list item, so a null p_findItem never matches and -1 is
                // returned.
                if (dropDownItems[i].Equals(p_findItem))
                {
                    ItemIndex = i;
                    break;
                }
            }
            return ItemIndex;
        }
        #endregion

        #region To Handle Model Property Changed model
        /// <summary>
        /// Mirrors every model property change back into the controls so the pane stays in sync
        /// with changes made elsewhere. Events raised off the UI thread are re-posted with
        /// BeginInvoke and handled later, in order, on the control's thread; property names not
        /// listed here are ignored.
        /// </summary>
        private void MeasConfig_PropertyChanged(object sender, PWRPropertyChangedEventArgs e)
        {
            // False on the thread that created the pane's handle, where the controls may be
            // changed directly.
            if (!InvokeRequired)
            {
                // Each branch below compares against one PropertyNameConstants value with
                // case-sensitive Equals; the first match handles the event.
                string propertyName = e.PropertyName;

                // An unknown math destination falls back to index 0, the designer's Math1; this
                // list is never rebuilt.
                if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MATH_DESTINATION))
                {
                    string dropDownValChanged = (string)e.NewValue;
                    int drpIndex = this.FindItemInDropDown(this.m_mathDestDropDown, dropDownValChanged);
                    this.m_mathDestDropDown.SelectedIndex = drpIndex > -1 ? drpIndex : 0;
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_PFC_REQD))
                {
                    // Convert.ToBoolean accepts a boxed bool or text such as "True"; a null
                    // NewValue gives false, which checks Fixed.
                    bool pfcReq = Convert.ToBoolean(e.NewValue);
                    LocateControls(this.m_objFreqAndDutyButtonPad, pfcReq ? VARIABLE : FIXED, true);
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_GATING_ENABLED))
                {
                    // True checks On; false, or a null value, checks Off.
                    bool gatingEnabled = Convert.ToBoolean(e.NewValue);
                    LocateControls(this.m_cursorGatingButtonPad, gatingEnabled ? CURSOR_GATING_ON : CURSOR_GATING_OFF,
                      true);
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_ENABLED))
                {
                    // For example, true with the prompt off enables all six controls. True with
                    // the prompt on enables the windings and current drop-downs but disables both
                    // sources and both turn knobs.
                    bool isMultipleEnabled = Convert.ToBoolean(e.NewValue);

                    LocateControls(this.m_objNumOfWindingsButtonPad, isMultipleEnabled ? MULTIPLE : SINGLE, true);

                    this.m_objMultiWindingsDropDown.Enabled = isMultipleEnabled;
                    this.m_objMagnetisingCurrentDropDown.Enabled = isMultipleEnabled;

                    // The winding source controls are enabled only when multiple windings are on
                    // and the prompt is off; the windings and magnetising-current drop-downs
                    // depend on the multiple flag alone.
                    isMultipleEnabled = isMultipleEnabled && (!this.Model.CoreSaturationmagnecticPropertyMWPromptEnabled);
                    this.m_objSource2DropDown.Enabled = isMultipleEnabled;
                    this.m_objSource2BeltaraDisplay.Enabled = isMultipleEnabled;
                    this.m_objSource3DropDown.Enabled = isMultipleEnabled;
                    this.m_objSource3BeltaraDisplay.Enabled = isMultipleEnabled;
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_EDGE_SOURCE))
                {
                    // A NewValue that is not a string throws InvalidCastException here; null
                    // passes through and falls back to index 0.
                    string edgeSourceAfterMeasConfigInstanceChnage = (string)e.NewValue;
                    int edgesrcIndex = this.FindItemInDropDown(this.m_objEdgeSourceDropDown, edgeSourceAfterMeasConfigInstanceChnage);
                    this.m_objEdgeSourceDropDown.SelectedIndex = edgesrcIndex > -1 ? edgesrcIndex : 0;
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_REF_UNITS))
                {
                    string edgeSourceUnitsAfterMeasConfigInstanceChnage = (string)e.NewValue;
                    // An unknown unit selects Percentage at index 0 but leaves both knobs
                    // unchanged, because neither branch below runs.
                    int refUnitIndex = this.FindItemInDropDown(this.m_edgeSourceUnitsDropDown, edgeSourceUnitsAfterMeasConfigInstanceChnage);
                    this.m_edgeSourceUnitsDropDown.SelectedIndex = refUnitIndex > -1 ? refUnitIndex : 0;
                    // Switching units swaps the limits, steps and unit of both knobs and loads the
                    // value stored for the new unit. Percentage and absolute levels are kept as
                    // separate model properties, so neither overwrites the other.
                    if (CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_LEVEL_PERCENTAGE.Equals(edgeSourceUnitsAfterMeasConfigInstanceChnage))
                    {
                        // The ranges repeat the percentage settings from InitBeltaraDisplays: 10
                        // to 90 and 5 to 40, both in steps of 10. The knobs start from the stored
                        // percentage values.
                        PWR2App.Application.ChangeBeltaraDisplayUnits(this.m_refLevelBeltaraDisplay, 10.0, 90.0, 10.0, 10.0, this.Model.CoreSaturationmagneticPropertyRefLevel, "%");
                        PWR2App.Application.ChangeBeltaraDisplayUnits(this.m_hysBeltaraDisplay, 5.0, 40.0, 10.0, 10.0, this.Model.CoreSaturationmagneticPropertyHysterisis, "%");
                    }
                    else if (CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_ABSOLUTE.Equals(edgeSourceUnitsAfterMeasConfigInstanceChnage))
                    {
                        // Absolute mode is in volts: the reference level may be negative (-5990 to
                        // 5990 V) but hysteresis is 0 to 3000 V, both in 0.01 V steps.
                        PWR2App.Application.ChangeBeltaraDisplayUnits(this.m_refLevelBeltaraDisplay, -5990.0, 5990.0, 0.010, 0.010, this.Model.CoreSaturationmagneticPropertyAbsoluteRefLevel, "V");
                        // Hysteresis uses the stored absolute hysteresis, independent of the
                        // percentage value.
                        PWR2App.Application.ChangeBeltaraDisplayUnits(this.m_hysBeltaraDisplay, 0.0, 3000.0, 0.010, 0.010, this.Model.CoreSaturationmagneticPropertyAbsoluteHysterisis, "V");
                    }
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_REF_LEVEL))
                {
                    // KeypadMode is on only for the duration of this write, and only when the
                    // application is in stress mode, and is always turned off again afterwards.
                    // The same on, set, off pattern is used for every knob value written from the
                    // model below.
                    this.m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    this.m_refLevelBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    // Leaving KeypadMode set would leave it on for later user edits of this knob.
                    this.m_refLevelBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_HYSTERISIS))
                {
                    this.m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    this.m_hysBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    this.m_hysBeltaraDisplay.Model.KeypadMode = false;
                }

                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_ABSOLUTE_REF_LEVEL))
                {
                    // The absolute reference level shares this knob with the percentage level and
                    // uses the same KeypadMode pattern.
                    this.m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    this.m_refLevelBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    this.m_refLevelBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_ABSOLUTE_HYSTERISIS))
                {
                    this.m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    this.m_hysBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    this.m_hysBeltaraDisplay.Model.KeypadMode = false;
                }

                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MEAS_UNIT))
                {
                    string mpcLenUnit = (string)e.NewValue;

                    // For example, "CGS" is found at index 1. An unknown unit selects SI at index
                    // 0 and leaves both knob captions unchanged.
                    int lenUnitIndex = this.FindItemInDropDown(this.m_objPhyCharUnitsDropDown, mpcLenUnit);
                    this.m_objPhyCharUnitsDropDown.SelectedIndex = lenUnitIndex > -1 ? lenUnitIndex : 0;
                    // SI and CGS values are stored separately; only the caption changes between
                    // m/sqm and cm/sqcm, and the numeric limits are the same for both systems.
                    if (CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_SI_UNITS.Equals(mpcLenUnit))
                    {
                        // Both unit systems pass identical limits; only the stored value and the
                        // caption differ.
                        PWR2App.Application.ChangeBeltaraDisplayUnits(this.m_objCrossSectionAreaBeltaraDisplay, 0.000000001, 1000000.000000000000, 0.000000010, 0.000000010, this.Model.CoreSaturationmagneticPropertySIXsectionArea, "");
                        PWR2App.Application.ChangeBeltaraDisplayUnits(this.m_objMagneticLengthBeltaraDisplay, 0.000000001, 1000000.000000000000, 0.000000010, 0.000000010, this.Model.CoreSaturationmagneticPropertySIMagneticLength, "");
                        this.m_objCrossSectionAreaBeltaraDisplay.Caption = "Cross section Area (sqm)";
                        this.m_objMagneticLengthBeltaraDisplay.Caption = "Magnetic Length (m)";
                    }
                    else if (CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_CGS_UNITS.Equals(mpcLenUnit))
                    {
                        PWR2App.Application.ChangeBeltaraDisplayUnits(this.m_objCrossSectionAreaBeltaraDisplay, 0.000000001, 1000000.000000000000, 0.000000010, 0.000000010, this.Model.CoreSaturationmagneticPropertyCGSXsectionArea, "");
                        PWR2App.Application.ChangeBeltaraDisplayUnits(this.m_objMagneticLengthBeltaraDisplay, 0.000000001, 1000000.000000000000, 0.000000010, 0.000000010, this.Model.CoreSaturationmagneticPropertyCGSMagneticLength, "");
                        this.m_objCrossSectionAreaBeltaraDisplay.Caption = "Cross section Area (sqcm)";
                        this.m_objMagneticLengthBeltaraDisplay.Caption = "Magnetic Length (cm)";
                    }
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_NUMBER_TURN))
                {
                    // Same KeypadMode pattern as for the levels.
                    this.m_objPhyCharNumOfTurnsBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    // Turn counts arrive as integers and are widened to Int64 before they reach
                    // the double-valued knob.
                    this.m_objPhyCharNumOfTurnsBeltaraDisplay.Model.Value = Convert.ToInt64(e.NewValue);
                    this.m_objPhyCharNumOfTurnsBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_XSECTION_AREA_SI))
                {
                    // SI and CGS area updates both land on the one area knob, whichever unit
                    // system is showing.
                    this.m_objCrossSectionAreaBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    this.m_objCrossSectionAreaBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    this.m_objCrossSectionAreaBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_XSECTION_AREA_CGS))
                {
                    this.m_objCrossSectionAreaBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    this.m_objCrossSectionAreaBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    this.m_objCrossSectionAreaBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MAGNETIC_LENGTH_SI))
                {
                    // Likewise, SI and CGS length updates both write the length knob.
                    this.m_objMagneticLengthBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    this.m_objMagneticLengthBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    this.m_objMagneticLengthBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MAGNETIC_LENGTH_CGS))
                {
                    this.m_objMagneticLengthBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    this.m_objMagneticLengthBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    this.m_objMagneticLengthBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_SIM_TURNS2))
                {
                    this.m_objSource2BeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    // Second-winding turn count, widened to Int64 like the main turn count.
                    this.m_objSource2BeltaraDisplay.Model.Value = Convert.ToInt64(e.NewValue);
                    this.m_objSource2BeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_SIM_TURNS3))
                {
                    this.m_objSource3BeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    // Third-winding turn count, handled the same way.
                    this.m_objSource3BeltaraDisplay.Model.Value = Convert.ToInt64(e.NewValue);
                    this.m_objSource3BeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_PROMPT_ENABLED))
                {
                    // A null value gives false and selects index 0.
                    bool promptEnabled = Convert.ToBoolean(e.NewValue);
                    // Items[1] and Items[0] are the drop-down's own entries, so the lookup finds
                    // them.
                    int mwPromptIndex = this.FindItemInDropDown(this.m_objMultiWindingsDropDown, promptEnabled ? this.m_objMultiWindingsDropDown.Items[1] : this.m_objMultiWindingsDropDown.Items[0]);
                    this.m_objMultiWindingsDropDown.SelectedIndex = mwPromptIndex > -1 ? mwPromptIndex : 0;

                    // These four controls follow only the prompt flag here, so with Single
                    // windings selected a prompt change can still enable them. Their state depends
                    // on which of the two events arrived last.
                    this.m_objSource2DropDown.Enabled = !promptEnabled;
                    this.m_objSource2BeltaraDisplay.Enabled = !promptEnabled;
                    this.m_objSource3DropDown.Enabled = !promptEnabled;
                    this.m_objSource3BeltaraDisplay.Enabled = !promptEnabled;
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_MAG_CURRENT_DESTN))
                {
                    string magCurrCurrentChangedInModelInstance = (string)e.NewValue;
                    // The magnetising-current list stays Ref1 to Ref4 and is not rebuilt on source
                    // changes, so an unknown name selects Ref1.
                    int mwMagCurrDestIndex = this.FindItemInDropDown(this.m_objMagnetisingCurrentDropDown, magCurrCurrentChangedInModelInstance);
                    this.m_objMagnetisingCurrentDropDown.SelectedIndex = mwMagCurrDestIndex > -1 ? mwMagCurrDestIndex : 0;
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_SIM_SRC2))
                {
                    string src2ChangedInModel = (string)e.NewValue;
                    // Source2's list depends on the last source-type change, so a live channel
                    // name that arrives while references are listed falls back to index 0.
                    int src2Index = this.FindItemInDropDown(this.m_objSource2DropDown, src2ChangedInModel);
                    this.m_objSource2DropDown.SelectedIndex = src2Index > -1 ? src2Index : 0;
                }
                else if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_SIM_SRC3))
                {
                    string src3ChangedInModel = (string)e.NewValue;
                    // "Unused" stays in Source3's list in both the live and the reference variant,
                    // so that value always matches.
                    int src3Index = this.FindItemInDropDown(this.m_objSource3DropDown, src3ChangedInModel);
                    this.m_objSource3DropDown.SelectedIndex = src3Index > -1 ? src3Index : 0;
                }
            }
            else
            {
                // BeginInvoke, not Invoke, so the raising thread never blocks waiting for the UI
                // thread; the handler re-enters itself with the same sender and arguments.
                this.BeginInvoke(new PWRPropertyChangedEventHandler(this.MeasConfig_PropertyChanged), new object[] { sender, e });
            }
        }

        /// <summary>
        /// To keep drop down items of Source, MathSource and IM Source up to date
        /// </summary>
        private void Source_PropertyChanged(object sender, PWRPropertyChangedEventArgs e)
        {
            // Uses the same thread check and BeginInvoke re-post as the model handler.
            if (!InvokeRequired)
            {
                string propertyName = e.PropertyName;

                // Only the source-type property is handled; other common-input changes are
                // ignored.
                if (propertyName.Equals(CommonInputsConfigInterface_Fields.COMMON_CONFIG_SOURCE_TYPE))
                {
                    string sourceType = (string)e.NewValue;
                    // Any value other than the live type takes the reference branch; a null
                    // NewValue throws at Equals.
                    bool isLiveChannel = sourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE);

                    if (isLiveChannel)
                    {
                        // In live mode the edge source offers both channels and math.
                        this.m_objEdgeSourceDropDown.Items = Constants_Fields.CHANNELS_LIVE_MATH;
                        // The drop-down selection goes back to the default, not the previous pick,
                        // since that pick may not exist in the new list. If the default is
                        // missing, index 0 is used.
                        sourceType = DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_EDGE_SOURCE;
                    }
                    else
                    {
                        // In reference mode only references are listed, with Ref1 as the preferred
                        // selection.
                        this.m_objEdgeSourceDropDown.Items = Constants_Fields.CHANNELS_REF;
                        sourceType = Constants.REF1;
                    }
                    // At this point sourceType no longer holds the source type; it carries the
                    // item to select.
                    int drpIndex = this.FindItemInDropDown(this.m_objEdgeSourceDropDown, sourceType);
                    this.m_objEdgeSourceDropDown.SelectedIndex = drpIndex > -1 ? drpIndex : 0;

                    if (isLiveChannel)
                    {
                        // In live mode Winding2 lists only live channels, without math.
                        this.m_objSource2DropDown.Items = Constants_Fields.CHANNELS_LIVE;
                        sourceType = DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_LOSS_MW_SIM_SRC2;
                    }
                    else
                    {
                        this.m_objSource2DropDown.Items = Constants_Fields.CHANNELS_REF;
                        // With references, Winding2 defaults to REF3; for live channels it uses
                        // the default from the magnetic loss setting.
                        sourceType = Constants.REF3;
                    }
                    drpIndex = this.FindItemInDropDown(this.m_objSource2DropDown, sourceType);
                    this.m_objSource2DropDown.SelectedIndex = drpIndex > -1 ? drpIndex : 0;

                    //Source3
                    string[] dsOptsChangedBasedOnSourceType = new string[5];
                    string closeSrcSelStr = "Unused";

                    // Indices 0 to 3 copy the first four entries of the chosen list, which must
                    // have at least four items or this throws IndexOutOfRangeException.
                    for (int indx = 0; indx <= 3; indx++)
                    {
                        if (isLiveChannel)
                        {
                            dsOptsChangedBasedOnSourceType[indx] = Constants_Fields.CHANNELS_LIVE[indx];
                        }
                        else
                        {
                            dsOptsChangedBasedOnSourceType[indx] = Constants_Fields.CHANNELS_REF[indx];
                        }
                    }

                    dsOptsChangedBasedOnSourceType[4] = closeSrcSelStr;
                    // Source3 gets a list built here, not a constant list, because of the extra
                    // "Unused" entry.
                    this.m_objSource3DropDown.Items = dsOptsChangedBasedOnSourceType;

                    sourceType = closeSrcSelStr;
                    drpIndex = this.FindItemInDropDown(this.m_objSource3DropDown, sourceType);
                    // "Unused" is always at index 4, so Source3 resets to Unused after every
                    // source-type change, whatever was picked before.
                    this.m_objSource3DropDown.SelectedIndex = drpIndex > -1 ? drpIndex : 0;
                }
            }
            else
            {
                // Re-posted to the UI thread with the same arguments, as in
                // MeasConfig_PropertyChanged.
                this.BeginInvoke(new PWRPropertyChangedEventHandler(this.Source_PropertyChanged), new object[] { sender, e });
            }
        }
        #endregion

        #endregion
    }
}
