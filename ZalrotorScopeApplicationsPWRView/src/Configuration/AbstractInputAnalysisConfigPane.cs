/*
 * Configures current-harmonics input analysis in a WinForms pane: the standard type, line
 * frequency, class and harmonic table, the three AMD14 knob displays, the iProbe impedance table,
 * the math waveform destinations and a deskew shortcut. A subclass supplies the configuration
 * model through GetModel. The constructor builds the controls, seeds them from
 * DefaultValues_Fields, creates the two table editors, subscribes to the model's PropertyChange
 * and configures the displays. User actions write to the model, or to the total power quality
 * interface, and the model's change events come back through MeasConfig_PropertyChanged, which
 * moves to the UI thread and resyncs the controls. ValidateEditButton and
 * ValidateAmd14BeltaraDisplays recompute the enable states from the model's current standard and
 * class.
 */
using System;
using System.Collections.Generic;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.UI.CommonControls;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
  /// <summary>
  /// The base constructor calls Initialize, which calls GetModel. In C# that virtual call reaches
  /// the subclass override before the subclass constructor body has run, so the override must
  /// already return a usable model at that point, for example from a field initializer.
  /// </summary>
  public abstract class AbstractInputAnalysisConfigPane : Zalrotor.Scope.Applications.UI.CommonControls.NavigationBasePane
  {

    /// <summary>
    /// Property name raised through this pane's own PropertyChange event each time
    /// ValidateEditButton runs for a non-MIL standard. The constant's value is its own name, so
    /// listeners compare the event's PropertyName against it.
    /// </summary>
    public const string PROP_INPUT_ANALYSIS_LIMIT_TABLE_EDIT = "PROP_INPUT_ANALYSIS_LIMIT_TABLE_EDIT";

    /// <summary>
    /// value = 25
    /// </summary>
    public const double INPUT_POWER_LIMIT = 25.0;
    
    /// <summary>
    /// Hosts the standard, iProbe impedance and math destination panels. All three share location
    /// (96, 0) and size 600x190, and the tab strip definitions are loaded from the class resources.
    /// </summary>
    protected Zalrotor.Scope.Applications.UI.CommonControls.TabEx m_objTabbedPane;

    protected Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx m_objStandardPanel;

    /// <summary>
    /// Radio button pad for the standard. Its button captions double as standard IDs, both when a
    /// click writes the model and when LocateControls re-checks a button from a model value.
    /// </summary>
    private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_objTypeButtonPad;

    /// <summary>
    /// Holds two frequency buttons. Its captions are replaced whenever the standard changes, with
    /// the MIL pair under MIL and the 50/60 Hz pair otherwise.
    /// </summary>
    private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_objLineFrequencyButtonPad;
    
    /// <summary>
    /// Its selected text, not the model, supplies the class for the Set button and for the Class C
    /// and D checks in the input power handler. SelectedIndex is cast to int and used directly as
    /// an index into Items.
    /// </summary>
    private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_objClassDropDown;

    /// <summary>
    /// Selects one of ten limit tables. A change is stored against the IEC or AMD14 table,
    /// depending on the active standard.
    /// </summary>
    private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_objHarmonicDropDown;

    /// <summary>
    /// Applies the class shown in the class dropdown to the active standard's harmonic table. It is
    /// disabled under MIL.
    /// </summary>
    private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objSetButton;

    private Zalrotor.Scope.UI.CommonControls.BeltaraPanel m_objControlPanel;

    /// <summary>
    /// The ValueChangedEvent of each of the three knob displays is routed to
    /// UpdateDisplayValueInModel. That method tells them apart by comparing model references.
    /// </summary>
    private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objFundamentalCurrentBeltaraDisplay;

    private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objPowerFactorBeltaraDisplay;

    private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objInputPowerBeltaraDisplay;

    private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_objBeltaraLine1;

    private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_objBeltaraLine2;

    /// <summary>
    /// Opens the harmonic table editor. Its Enabled state is decided last by ValidateEditButton,
    /// after any handler that sets it directly.
    /// </summary>
    private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objHarmonicEditButton;

    protected Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx m_objIProbeImpedancePanel;

    private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objImpedanceEditButton;

    private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_objImpedanceDropDown;

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Created once in Initialize with this pane's model and reused on every Edit click, so its
    /// state carries over between openings.
    /// </summary>
    protected HarmonicTableEditorOCW m_objHarmonicTableEditorOCW;

    private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_beltaraLine1;

    private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;

    private Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel1;

    private Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel2;

    /// <summary>
    /// Built the same way as the harmonic editor, with the same 816x544 size and the same model
    /// reference.
    /// </summary>
    protected ImpedanceTableEditorOCW m_objImpedanceTableEditorOCW;
    
    protected Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx m_objMathDestPanel;

    private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_objMathWfmDestLabel;

    /// <summary>
    /// Writes through to the total power quality interface. Model events for that destination still
    /// arrive at this pane, so the dropdown resyncs from them.
    /// </summary>
    private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_objEnergyWfmDestDropDown;

    private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_objPowerWfmDestDropDown;
    private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
    private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine3;
    private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine5;
    private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine6;
    /// <summary>
    /// Added directly to the pane at x = 699, outside the tabbed pane, so it stays visible
    /// whichever tab is active.
    /// </summary>
    private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_deskewButton;
    private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine4;
    private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine7;
    private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine8;
    private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine9;
    /// <summary>
    /// Shown only while the AMD14 standard is selected. Clicking it stores its new Checked state as
    /// the AMD14 filter flag.
    /// </summary>
    private System.Windows.Forms.CheckBox m_objFilterButton;
    /// <summary>
    /// Its checked state and the Enabled state of the impedance dropdown and impedance Edit button
    /// come from the same boolean. This holds both at initialisation and when the IProbe table
    /// enabled event arrives.
    /// </summary>
    private System.Windows.Forms.CheckBox m_objTransferButton;

    /// <summary>
    /// Called again on nearly every read and write instead of being cached. It should return the
    /// same instance each time, because the PropertyChange subscription and both editors are bound
    /// to the instance returned during Initialize.
    /// </summary>
    protected abstract Zalrotor.Scope.Applications.PWR.currentharmonics.CurrentHarmonicsConfigInputs GetModel();

    public AbstractInputAnalysisConfigPane()
      : base()
    {
      InitializeComponent();
      // Runs after InitializeComponent because every step in it reads or changes controls that
      // InitializeComponent creates.
      Initialize();
    }

    /// <summary>
    /// Initializes the Standard selection pane appropriately.
    /// </summary>
    private void Initialize()
    {
      // These four styles together give double-buffered, fully user-drawn painting that redraws
      // the whole control on resize.
      this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
      this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
      this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
      this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
      // Selects the default standard on the type pad. This requires the default ID to equal one of
      // the type button captions.
      LocateControls(m_objTypeButtonPad, Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_STANDARD, true);
      // The frequency choices follow the model's current standard, which can differ from the
      // default standard just selected on the pad.
      bool bIsMilStd = GetModel().CurrentHarmonicsStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL);
      // Clearing and refilling the captions removes the designer's 50Hz and 60Hz pair. Any
      // previous selection on the pad is lost, so it is re-selected below.
      m_objLineFrequencyButtonPad.ButtonTextArray.Clear();
      if (bIsMilStd)
      {
        m_objLineFrequencyButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
			        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_60HZ_FREQUENCY, new System.Drawing.Point(0, 0), true, ""),
			        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_400HZ_FREQUENCY, new System.Drawing.Point(0, 0), true, "")});
      }
      else
      {
        m_objLineFrequencyButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
			        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_50HZ_FREQUENCY, new System.Drawing.Point(0, 0), true, ""),
			        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_60HZ_FREQUENCY, new System.Drawing.Point(0, 0), true, "")});
      }
      // The default signal type checks a button only if it equals one of the captions just added.
      // Under MIL, if the default is not a MIL caption, no frequency button is checked.
      LocateControls(m_objLineFrequencyButtonPad, Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_SIGNAL_TYPE, true);

      //init Power Harmonics - Harmonic Dropdown
      string strDefaultValue = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_HARMONIC_TABLE;
      int index = FindItemInDropDown(m_objHarmonicDropDown, strDefaultValue);
      // A default that is not in Items falls back to the first entry, "Table 1".
      m_objHarmonicDropDown.SelectedIndex = (index > -1) ? index : 0;

      //init Power Harmonics - Class Dropdown
      strDefaultValue = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_EQUIP_CLASS;
      index = FindItemInDropDown(m_objClassDropDown, strDefaultValue);
      m_objClassDropDown.SelectedIndex = (index > -1) ? index : 0;

      //init Amendment 14 Checkboxes
      m_objFilterButton.Checked = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_AMENDMENT14_FILTER_ENABLED;
      // Filter visibility and display enables follow the default standard here.
      // ValidateAmd14BeltaraDisplays at the end recomputes the display enables from the model.
      bool bAmendment14StdType = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_STANDARD.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14);
      // Under AMD14 the filter checkbox is shown and the three displays start enabled. Under any
      // other default standard, the checkbox is hidden and the displays start disabled.
      m_objFilterButton.Visible = bAmendment14StdType;
      m_objPowerFactorBeltaraDisplay.Enabled = bAmendment14StdType;
      m_objFundamentalCurrentBeltaraDisplay.Enabled = bAmendment14StdType;
      m_objInputPowerBeltaraDisplay.Enabled = bAmendment14StdType;

      m_objHarmonicTableEditorOCW = new HarmonicTableEditorOCW();
      // The editor is sized here rather than in the designer code, at 816x544, which is larger
      // than the pane's 808x248.
      m_objHarmonicTableEditorOCW.Size = new System.Drawing.Size(816, 544);
      m_objHarmonicTableEditorOCW.Closed += new System.EventHandler(this.m_objHarmonicTableEditorOCW_Closed);
      // Hiding the editor and closing it both lead to the same update method.
      m_objHarmonicTableEditorOCW.VisibleChanged += new EventHandler(m_objHarmonicTableEditorOCW_VisibleChanged);
      // Both editors share this pane's model. They are created once and reused on each Edit click.
      m_objHarmonicTableEditorOCW.Model = GetModel();

      m_objImpedanceTableEditorOCW = new ImpedanceTableEditorOCW();
      m_objImpedanceTableEditorOCW.Size = new System.Drawing.Size(816, 544);
      m_objImpedanceTableEditorOCW.Closed += new System.EventHandler(this.m_objImpedanceTableEditorOCW_Closed);
      m_objImpedanceTableEditorOCW.VisibleChanged += new EventHandler(m_objImpedanceTableEditorOCW_VisibleChanged);
      // Both editors receive the same model object that the pane uses.
      m_objImpedanceTableEditorOCW.Model = GetModel();

      //init iProbe Transfer - Impedance Dropdown
      strDefaultValue = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_IPROBE_TABLE;
      index = FindItemInDropDown(m_objImpedanceDropDown, strDefaultValue);
      // Same fallback as the other dropdowns: an unknown default table selects "Table 1".
      m_objImpedanceDropDown.SelectedIndex = ((index > -1) ? index : 0);

      //Init CurrentHarmonics - Imepdance Transfer
      bool bStatusEnabled = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CURRENT_HARMONICS_IPROBE_TABLE_STATUS;
      // The Checked assignment is made in code, not by a click, so the Click handler does not run
      // and the model is not written here.
      m_objTransferButton.Checked = bStatusEnabled;
      m_objImpedanceDropDown.Enabled = bStatusEnabled;
      m_objImpedanceEditButton.Enabled = bStatusEnabled;


      //init Math Waveform Destination -- Energy
      strDefaultValue = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_TPQ_ENERGY_MATH_DESTINATION;
      index = FindItemInDropDown(m_objEnergyWfmDestDropDown, strDefaultValue);
      // For example, if the default destination is "Math3", FindItemInDropDown returns 2, and any
      // value outside "Math1" to "Math4" selects "Math1".
      m_objEnergyWfmDestDropDown.SelectedIndex = ((index > -1) ? index : 0);

      //init Math Waveform Destination -- Power
      strDefaultValue = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_TPQ_POWER_MATH_DESTINATION;
      index = FindItemInDropDown(m_objPowerWfmDestDropDown, strDefaultValue);
      m_objPowerWfmDestDropDown.SelectedIndex = ((index > -1) ? index : 0);

      // Model events are hooked before the displays are configured. Value changes made in
      // InitBeltaraDisplays can therefore raise model events while the pane is still being set up.
      InitConnections();
      InitBeltaraDisplays();
      // This runs last so the display enable states reflect the model's standard and class,
      // overriding the defaults set above.
      ValidateAmd14BeltaraDisplays();
    }

    /// <summary>
    /// Disposes the designer container only on an explicit dispose with a non-null container, then
    /// lets the base class release its own resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the control tree with layout suspended on every container. Each container is resumed
    /// with ResumeLayout(false), so the controls keep their designer coordinates without a forced
    /// layout pass.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AbstractInputAnalysisConfigPane));
      m_objTabbedPane = new Zalrotor.Scope.Applications.UI.CommonControls.TabEx();
      m_objStandardPanel = new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx();
      beltaraLine9 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
      beltaraLine8 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
      beltaraLine7 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
      beltaraLine4 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
      beltaraLabel2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
      beltaraLabel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
      beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
      m_beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
      m_objHarmonicDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
      m_objClassDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
      m_objLineFrequencyButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
      m_objTypeButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
      m_objBeltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
      m_objBeltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
      m_objControlPanel = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
      m_objFundamentalCurrentBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
      m_objPowerFactorBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
      m_objInputPowerBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
      m_objHarmonicEditButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
      m_objSetButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
      m_objFilterButton = new System.Windows.Forms.CheckBox();
      m_objIProbeImpedancePanel = new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx();
      m_objTransferButton = new System.Windows.Forms.CheckBox();
      m_objImpedanceEditButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
      m_objImpedanceDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
      beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
      beltaraLine3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
      beltaraLine5 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
      beltaraLine6 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
      m_objMathDestPanel = new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx();
      m_objMathWfmDestLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
      m_objEnergyWfmDestDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
      m_objPowerWfmDestDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
      m_deskewButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
      m_objTabbedPane.SuspendLayout();
      m_objStandardPanel.SuspendLayout();
      m_objControlPanel.SuspendLayout();
      m_objIProbeImpedancePanel.SuspendLayout();
      m_objMathDestPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_objTabbedPane
      // 
      m_objTabbedPane.BackColor = System.Drawing.Color.Transparent;
      m_objTabbedPane.Controls.Add(m_objStandardPanel);
      m_objTabbedPane.Controls.Add(m_objIProbeImpedancePanel);
      m_objTabbedPane.Controls.Add(m_objMathDestPanel);
      m_objTabbedPane.Location = new System.Drawing.Point(1, 50);
      m_objTabbedPane.Name = "m_objTabbedPane";
      m_objTabbedPane.Size = new System.Drawing.Size(697, 192);
      m_objTabbedPane.TabIndex = 0;
      m_objTabbedPane.Tabs = (System.Collections.IEnumerator)resources.GetObject("m_objTabbedPane.Tabs");
      m_objTabbedPane.Text = "PWR:Config:AbstractInputAnalysis:TabbedPane";
      // 
      // m_objStandardPanel
      // 
      m_objStandardPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
      m_objStandardPanel.BackColor = System.Drawing.Color.Transparent;
      m_objStandardPanel.Controls.Add(beltaraLine9);
      m_objStandardPanel.Controls.Add(beltaraLine8);
      m_objStandardPanel.Controls.Add(beltaraLine7);
      m_objStandardPanel.Controls.Add(beltaraLine4);
      m_objStandardPanel.Controls.Add(beltaraLabel2);
      m_objStandardPanel.Controls.Add(beltaraLabel1);
      m_objStandardPanel.Controls.Add(beltaraLine1);
      m_objStandardPanel.Controls.Add(m_beltaraLine1);
      m_objStandardPanel.Controls.Add(m_objHarmonicDropDown);
      m_objStandardPanel.Controls.Add(m_objClassDropDown);
      m_objStandardPanel.Controls.Add(m_objLineFrequencyButtonPad);
      m_objStandardPanel.Controls.Add(m_objTypeButtonPad);
      m_objStandardPanel.Controls.Add(m_objBeltaraLine2);
      m_objStandardPanel.Controls.Add(m_objBeltaraLine1);
      m_objStandardPanel.Controls.Add(m_objControlPanel);
      m_objStandardPanel.Controls.Add(m_objHarmonicEditButton);
      m_objStandardPanel.Controls.Add(m_objSetButton);
      m_objStandardPanel.Controls.Add(m_objFilterButton);
      m_objStandardPanel.Location = new System.Drawing.Point(96, 0);
      m_objStandardPanel.Name = "m_objStandardPanel";
      m_objStandardPanel.Size = new System.Drawing.Size(600, 190);
      m_objStandardPanel.TabIndex = 0;
      m_objStandardPanel.Text = "PWR:Config:AbstractInputAnalysis:Standard:Panel";
      // 
      // beltaraLine9
      // 
      beltaraLine9.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
      beltaraLine9.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
      beltaraLine9.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.solid;
      beltaraLine9.Location = new System.Drawing.Point(515, 58);
      beltaraLine9.Name = "beltaraLine9";
      beltaraLine9.Size = new System.Drawing.Size(3, 40);
      beltaraLine9.SQEName = "";
      beltaraLine9.TabIndex = 59;
      // 
      // beltaraLine8
      // 
      beltaraLine8.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
      beltaraLine8.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
      beltaraLine8.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.solid;
      beltaraLine8.Location = new System.Drawing.Point(212, 96);
      beltaraLine8.Name = "beltaraLine8";
      beltaraLine8.Size = new System.Drawing.Size(20, 2);
      beltaraLine8.SQEName = "";
      beltaraLine8.TabIndex = 58;
      // 
      // beltaraLine7
      // 
      beltaraLine7.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
      beltaraLine7.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
      beltaraLine7.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.solid;
      beltaraLine7.Location = new System.Drawing.Point(498, 96);
      beltaraLine7.Name = "beltaraLine7";
      beltaraLine7.Size = new System.Drawing.Size(20, 2);
      beltaraLine7.SQEName = "";
      beltaraLine7.TabIndex = 57;
      // 
      // beltaraLine4
      // 
      beltaraLine4.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
      beltaraLine4.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
      beltaraLine4.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.solid;
      beltaraLine4.Location = new System.Drawing.Point(485, 39);
      beltaraLine4.Name = "beltaraLine4";
      beltaraLine4.Size = new System.Drawing.Size(20, 2);
      beltaraLine4.SQEName = "";
      beltaraLine4.TabIndex = 56;
      // 
      // beltaraLabel2
      // 
      beltaraLabel2.BackColor = System.Drawing.Color.Transparent;
      beltaraLabel2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
      beltaraLabel2.Location = new System.Drawing.Point(100, 20);
      beltaraLabel2.Name = "beltaraLabel2";
      beltaraLabel2.Size = new System.Drawing.Size(96, 16);
      beltaraLabel2.TabIndex = 55;
      beltaraLabel2.Text = "Line Frequency";
      // 
      // beltaraLabel1
      // 
      beltaraLabel1.BackColor = System.Drawing.Color.Transparent;
      beltaraLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
      beltaraLabel1.Location = new System.Drawing.Point(34, 20);
      beltaraLabel1.Name = "beltaraLabel1";
      beltaraLabel1.Size = new System.Drawing.Size(40, 16);
      beltaraLabel1.TabIndex = 54;
      beltaraLabel1.Text = "Type";
      // 
      // beltaraLine1
      // 
      beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
      beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.solid;
      beltaraLine1.Location = new System.Drawing.Point(196, 19);
      beltaraLine1.Name = "beltaraLine1";
      beltaraLine1.Size = new System.Drawing.Size(1, 154);
      beltaraLine1.SQEName = "";
      beltaraLine1.TabIndex = 53;
      // 
      // m_beltaraLine1
      // 
      m_beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      m_beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
      m_beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.solid;
      m_beltaraLine1.Location = new System.Drawing.Point(93, 19);
      m_beltaraLine1.Name = "m_beltaraLine1";
      m_beltaraLine1.Size = new System.Drawing.Size(1, 154);
      m_beltaraLine1.SQEName = "";
      m_beltaraLine1.TabIndex = 52;
      // 
      // m_objHarmonicDropDown
      // 
      m_objHarmonicDropDown.BackColor = System.Drawing.Color.Transparent;
      m_objHarmonicDropDown.Caption = "Harmonic";
      m_objHarmonicDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UI;
      m_objHarmonicDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      m_objHarmonicDropDown.Items = new string[] {
        "Table 1",
        "Table 2",
        "Table 3",
        "Table 4",
        "Table 5",
        "Table 6",
        "Table 7",
        "Table 8",
        "Table 9",
        "Table 10"
    };
      m_objHarmonicDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UI;
      m_objHarmonicDropDown.Location = new System.Drawing.Point(400, 14);
      m_objHarmonicDropDown.Name = "m_objHarmonicDropDown";
      m_objHarmonicDropDown.SelectedIndex = 0L;
      m_objHarmonicDropDown.Size = new System.Drawing.Size(85, 40);
      m_objHarmonicDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DropDown_85x40;
      m_objHarmonicDropDown.TabIndex = 42;
      m_objHarmonicDropDown.Text = "PWR:Config:AbstractInputAnalysis:Harmonic:DropDown";
      m_objHarmonicDropDown.UICurrentEnum = 0L;
      m_objHarmonicDropDown.UICurrentEnumIndex = 0L;
      m_objHarmonicDropDown.UICurrentNumericValue = 0;
      m_objHarmonicDropDown.UICurrentStringValue = "";
      m_objHarmonicDropDown.UIParamID = null;
      m_objHarmonicDropDown.UIParamIndex = -1;
      m_objHarmonicDropDown.ChangeString += new ChangeStringHandler(m_objHarmonicDropDown_ChangeString);
      // 
      // m_objClassDropDown
      // 
      m_objClassDropDown.BackColor = System.Drawing.Color.Transparent;
      m_objClassDropDown.Caption = "Class";
      m_objClassDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UI;
      m_objClassDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      m_objClassDropDown.Items = new string[] {
        "Class A",
        "Class B",
        "Class C",
        "Class D"
    };
      m_objClassDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UI;
      m_objClassDropDown.Location = new System.Drawing.Point(208, 14);
      m_objClassDropDown.Name = "m_objClassDropDown";
      m_objClassDropDown.SelectedIndex = 0L;
      m_objClassDropDown.Size = new System.Drawing.Size(85, 40);
      m_objClassDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DropDown_85x40;
      m_objClassDropDown.TabIndex = 41;
      m_objClassDropDown.Text = "PWR:Config:AbstractInputAnalysis:Class:DropDown";
      m_objClassDropDown.UICurrentEnum = 0L;
      m_objClassDropDown.UICurrentEnumIndex = 0L;
      m_objClassDropDown.UICurrentNumericValue = 0;
      m_objClassDropDown.UICurrentStringValue = "";
      m_objClassDropDown.UIParamID = null;
      m_objClassDropDown.UIParamIndex = -1;
      m_objClassDropDown.ChangeString += new ChangeStringHandler(m_objClassDropDown_ChangeString);
      // 
      // m_objLineFrequencyButtonPad
      // 
      m_objLineFrequencyButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Set;
      m_objLineFrequencyButtonPad.BackColor = System.Drawing.Color.Transparent;
      m_objLineFrequencyButtonPad.ButtonImageList = null;
      m_objLineFrequencyButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.OFF;
      m_objLineFrequencyButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
			        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("50Hz", new System.Drawing.Point(0, 0), true, ""),
			        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("60Hz", new System.Drawing.Point(0, 0), true, "")});
      m_objLineFrequencyButtonPad.Caption = "";
      m_objLineFrequencyButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      m_objLineFrequencyButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.RowMajor;
      m_objLineFrequencyButtonPad.Location = new System.Drawing.Point(102, 38);
      m_objLineFrequencyButtonPad.Name = "m_objLineFrequencyButtonPad";
      m_objLineFrequencyButtonPad.Size = new System.Drawing.Size(80, 90);
      m_objLineFrequencyButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NormalButton_55x28;
      m_objLineFrequencyButtonPad.TabIndex = 21;
      m_objLineFrequencyButtonPad.Text = "PWR:Config:AbstractInputAnalysis:LineFrequency:ButtonPad";
      m_objLineFrequencyButtonPad.UICurrentEnum = 0L;
      m_objLineFrequencyButtonPad.UICurrentStringValue = null;
      m_objLineFrequencyButtonPad.UIParamID = null;
      m_objLineFrequencyButtonPad.UIParamIndex = 0;
      m_objLineFrequencyButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objLineFrequencyButtonPad_ButtonClicked);
      // 
      // m_objTypeButtonPad
      // 
      m_objTypeButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Set;
      m_objTypeButtonPad.BackColor = System.Drawing.Color.Transparent;
      m_objTypeButtonPad.ButtonImageList = null;
      m_objTypeButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.OFF;
      m_objTypeButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
			        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("61000-3-2", new System.Drawing.Point(0, 0), true, ""), 
			        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("AM14", new System.Drawing.Point(0, 0), true,""), 
			        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("MIL 1399", new System.Drawing.Point(0, 0), true, "")});
      m_objTypeButtonPad.Caption = "";
      m_objTypeButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      m_objTypeButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.RowMajor;
      m_objTypeButtonPad.Location = new System.Drawing.Point(7, 38);
      m_objTypeButtonPad.Name = "m_objTypeButtonPad";
      m_objTypeButtonPad.Size = new System.Drawing.Size(80, 128);
      m_objTypeButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ButtonPad_80x128;
      m_objTypeButtonPad.TabIndex = 20;
      m_objTypeButtonPad.Text = "PWR:Config:AbstractInputAnalysis:Type:ButtonPad";
      m_objTypeButtonPad.UICurrentEnum = 0L;
      m_objTypeButtonPad.UICurrentStringValue = null;
      m_objTypeButtonPad.UIParamID = null;
      m_objTypeButtonPad.UIParamIndex = 0;
      m_objTypeButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objTypeButtonPad_ButtonClicked);
      // 
      // m_objBeltaraLine2
      // 
      m_objBeltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
      m_objBeltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
      m_objBeltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.solid;
      m_objBeltaraLine2.Location = new System.Drawing.Point(293, 40);
      m_objBeltaraLine2.Name = "m_objBeltaraLine2";
      m_objBeltaraLine2.Size = new System.Drawing.Size(20, 2);
      m_objBeltaraLine2.SQEName = "";
      m_objBeltaraLine2.TabIndex = 51;
      // 
      // m_objBeltaraLine1
      // 
      m_objBeltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
      m_objBeltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
      m_objBeltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.solid;
      m_objBeltaraLine1.Location = new System.Drawing.Point(214, 58);
      m_objBeltaraLine1.Name = "m_objBeltaraLine1";
      m_objBeltaraLine1.Size = new System.Drawing.Size(3, 40);
      m_objBeltaraLine1.SQEName = "";
      m_objBeltaraLine1.TabIndex = 50;
      // 
      // m_objControlPanel
      // 
      m_objControlPanel.Controls.Add(m_objFundamentalCurrentBeltaraDisplay);
      m_objControlPanel.Controls.Add(m_objPowerFactorBeltaraDisplay);
      m_objControlPanel.Controls.Add(m_objInputPowerBeltaraDisplay);
      m_objControlPanel.Location = new System.Drawing.Point(229, 80);
      m_objControlPanel.Name = "m_objControlPanel";
      m_objControlPanel.Size = new System.Drawing.Size(272, 104);
      m_objControlPanel.TabIndex = 49;
      m_objControlPanel.Text = "PWR:Config:AbstractInputAnalysis:Control:Panel";
      // 
      // m_objFundamentalCurrentBeltaraDisplay
      // 
      m_objFundamentalCurrentBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
      m_objFundamentalCurrentBeltaraDisplay.Caption = "Fund. Current";
      m_objFundamentalCurrentBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Model;
      m_objFundamentalCurrentBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      m_objFundamentalCurrentBeltaraDisplay.IncDecButtonEnable = false;
      m_objFundamentalCurrentBeltaraDisplay.Location = new System.Drawing.Point(77, 58);
      m_objFundamentalCurrentBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Internal;
      m_objFundamentalCurrentBeltaraDisplay.Name = "m_objFundamentalCurrentBeltaraDisplay";
      m_objFundamentalCurrentBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
      m_objFundamentalCurrentBeltaraDisplay.TabIndex = 50;
      m_objFundamentalCurrentBeltaraDisplay.Text = "PWR:Config:AbstractInputAnalysis:FundamentalCurrent:BeltaraDisplay";
      m_objFundamentalCurrentBeltaraDisplay.UIParamIndex = 0;
      // 
      // m_objPowerFactorBeltaraDisplay
      // 
      m_objPowerFactorBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
      m_objPowerFactorBeltaraDisplay.Caption = "Power Factor";
      m_objPowerFactorBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Model;
      m_objPowerFactorBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      m_objPowerFactorBeltaraDisplay.IncDecButtonEnable = false;
      m_objPowerFactorBeltaraDisplay.Location = new System.Drawing.Point(140, 10);
      m_objPowerFactorBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Internal;
      m_objPowerFactorBeltaraDisplay.Name = "m_objPowerFactorBeltaraDisplay";
      m_objPowerFactorBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
      m_objPowerFactorBeltaraDisplay.TabIndex = 49;
      m_objPowerFactorBeltaraDisplay.Text = "PWR:Config:AbstractInputAnalysis:PowerFactor:BeltaraDisplay";
      m_objPowerFactorBeltaraDisplay.UIParamIndex = 0;
      // 
      // m_objInputPowerBeltaraDisplay
      // 
      m_objInputPowerBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
      m_objInputPowerBeltaraDisplay.Caption = "Input Power";
      m_objInputPowerBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Model;
      m_objInputPowerBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      m_objInputPowerBeltaraDisplay.IncDecButtonEnable = false;
      m_objInputPowerBeltaraDisplay.Location = new System.Drawing.Point(12, 10);
      m_objInputPowerBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Internal;
      m_objInputPowerBeltaraDisplay.Name = "m_objInputPowerBeltaraDisplay";
      m_objInputPowerBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
      m_objInputPowerBeltaraDisplay.TabIndex = 48;
      m_objInputPowerBeltaraDisplay.Text = "PWR:Config:AbstractInputAnalysis:InputPower:BeltaraDisplay";
      m_objInputPowerBeltaraDisplay.UIParamIndex = 0;
      // 
      // m_objHarmonicEditButton
      // 
      m_objHarmonicEditButton.BackColor = System.Drawing.Color.Transparent;
      m_objHarmonicEditButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Flat;
      m_objHarmonicEditButton.ButtonText = "Edit";
      m_objHarmonicEditButton.Caption = "";
      m_objHarmonicEditButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
      m_objHarmonicEditButton.Location = new System.Drawing.Point(507, 26);
      m_objHarmonicEditButton.Name = "m_objHarmonicEditButton";
      m_objHarmonicEditButton.Size = new System.Drawing.Size(55, 28);
      m_objHarmonicEditButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NormalButton_55x28;
      m_objHarmonicEditButton.TabIndex = 44;
      m_objHarmonicEditButton.Text = "PWR:Config:AbstractInputAnalysis:Edit:Button";
      m_objHarmonicEditButton.UICurrentStringValue = null;
      m_objHarmonicEditButton.UIParamID = null;
      m_objHarmonicEditButton.UIParamIndex = 0;
      m_objHarmonicEditButton.VectorImageSource = null;
      m_objHarmonicEditButton.Click += new System.EventHandler(this.m_objHarmonicEditButton_Click);
      // 
      // m_objSetButton
      // 
      m_objSetButton.BackColor = System.Drawing.Color.Transparent;
      m_objSetButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Flat;
      m_objSetButton.ButtonText = "Set";
      m_objSetButton.Caption = "";
      m_objSetButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
      m_objSetButton.Location = new System.Drawing.Point(314, 26);
      m_objSetButton.Name = "m_objSetButton";
      m_objSetButton.Size = new System.Drawing.Size(55, 28);
      m_objSetButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NormalButton_55x28;
      m_objSetButton.TabIndex = 43;
      m_objSetButton.Text = "PWR:Config:AbstractInputAnalysis:Set:Button";
      m_objSetButton.UICurrentStringValue = null;
      m_objSetButton.UIParamID = null;
      m_objSetButton.UIParamIndex = 0;
      m_objSetButton.VectorImageSource = null;
      m_objSetButton.Click += new System.EventHandler(this.m_objSetButton_Click);
      // 
      // m_objFilterButton
      // 
      m_objFilterButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
      m_objFilterButton.Location = new System.Drawing.Point(515, 147);
      m_objFilterButton.Name = "m_objFilterButton";
      m_objFilterButton.Size = new System.Drawing.Size(56, 24);
      m_objFilterButton.TabIndex = 60;
      m_objFilterButton.Text = "Filter";
      m_objFilterButton.Click += new System.EventHandler(this.m_objFilterButton_Click);
      // 
      // m_objIProbeImpedancePanel
      // 
      m_objIProbeImpedancePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
      m_objIProbeImpedancePanel.BackColor = System.Drawing.Color.Transparent;
      m_objIProbeImpedancePanel.Controls.Add(m_objTransferButton);
      m_objIProbeImpedancePanel.Controls.Add(m_objImpedanceEditButton);
      m_objIProbeImpedancePanel.Controls.Add(m_objImpedanceDropDown);
      m_objIProbeImpedancePanel.Controls.Add(beltaraLine2);
      m_objIProbeImpedancePanel.Controls.Add(beltaraLine3);
      m_objIProbeImpedancePanel.Controls.Add(beltaraLine5);
      m_objIProbeImpedancePanel.Controls.Add(beltaraLine6);
      m_objIProbeImpedancePanel.Location = new System.Drawing.Point(96, 0);
      m_objIProbeImpedancePanel.Name = "m_objIProbeImpedancePanel";
      m_objIProbeImpedancePanel.Size = new System.Drawing.Size(600, 190);
      m_objIProbeImpedancePanel.TabIndex = 1;
      m_objIProbeImpedancePanel.Text = "PWR:Config:AbstractInputAnalysis:IProbeImpedance:Panel";
      // 
      // m_objTransferButton
      // 
      m_objTransferButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
      m_objTransferButton.Location = new System.Drawing.Point(24, 72);
      m_objTransferButton.Name = "m_objTransferButton";
      m_objTransferButton.Size = new System.Drawing.Size(151, 24);
      m_objTransferButton.TabIndex = 61;
      m_objTransferButton.Text = "Use Impedance Table";
      m_objTransferButton.Click += new System.EventHandler(this.m_objTransferButton_Click);
      // 
      // m_objImpedanceEditButton
      // 
      m_objImpedanceEditButton.BackColor = System.Drawing.Color.Transparent;
      m_objImpedanceEditButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Flat;
      m_objImpedanceEditButton.ButtonText = "Edit";
      m_objImpedanceEditButton.Caption = "";
      m_objImpedanceEditButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
      m_objImpedanceEditButton.Location = new System.Drawing.Point(248, 102);
      m_objImpedanceEditButton.Name = "m_objImpedanceEditButton";
      m_objImpedanceEditButton.Size = new System.Drawing.Size(55, 28);
      m_objImpedanceEditButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NormalButton_55x28;
      m_objImpedanceEditButton.TabIndex = 50;
      m_objImpedanceEditButton.Text = "PWR:Config:AbstractInputAnalysis:IProbeImpedance:Impedance:Edit:Button";
      m_objImpedanceEditButton.UICurrentStringValue = null;
      m_objImpedanceEditButton.UIParamID = null;
      m_objImpedanceEditButton.UIParamIndex = 0;
      m_objImpedanceEditButton.VectorImageSource = null;
      m_objImpedanceEditButton.Click += new System.EventHandler(this.m_objImpedanceEditButton_Click);
      // 
      // m_objImpedanceDropDown
      // 
      m_objImpedanceDropDown.BackColor = System.Drawing.Color.Transparent;
      m_objImpedanceDropDown.Caption = "Impedance";
      m_objImpedanceDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UI;
      m_objImpedanceDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      m_objImpedanceDropDown.Items = new string[] {
        "Table 1",
        "Table 2",
        "Table 3",
        "Table 4",
        "Table 5",
        "Table 6",
        "Table 7",
        "Table 8",
        "Table 9",
        "Table 10"
    };
      m_objImpedanceDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UI;
      m_objImpedanceDropDown.Location = new System.Drawing.Point(232, 49);
      m_objImpedanceDropDown.Name = "m_objImpedanceDropDown";
      m_objImpedanceDropDown.SelectedIndex = 0L;
      m_objImpedanceDropDown.Size = new System.Drawing.Size(85, 40);
      m_objImpedanceDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DropDown_85x40;
      m_objImpedanceDropDown.TabIndex = 49;
      m_objImpedanceDropDown.Text = "PWR:Config:AbstractInputAnalysis:IProbeImpedance:Impedance:DropDown";
      m_objImpedanceDropDown.UICurrentEnum = 0L;
      m_objImpedanceDropDown.UICurrentEnumIndex = 0L;
      m_objImpedanceDropDown.UICurrentNumericValue = 0;
      m_objImpedanceDropDown.UICurrentStringValue = "";
      m_objImpedanceDropDown.UIParamID = null;
      m_objImpedanceDropDown.UIParamIndex = -1;
      m_objImpedanceDropDown.ChangeString += new ChangeStringHandler(m_objImpedanceDropDown_ChangeString);
      // 
      // beltaraLine2
      // 
      beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
      beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.solid;
      beltaraLine2.Location = new System.Drawing.Point(184, 24);
      beltaraLine2.Name = "beltaraLine2";
      beltaraLine2.Size = new System.Drawing.Size(1, 154);
      beltaraLine2.SQEName = "";
      beltaraLine2.TabIndex = 53;
      // 
      // beltaraLine3
      // 
      beltaraLine3.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
      beltaraLine3.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
      beltaraLine3.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.solid;
      beltaraLine3.Location = new System.Drawing.Point(200, 81);
      beltaraLine3.Name = "beltaraLine3";
      beltaraLine3.Size = new System.Drawing.Size(1, 40);
      beltaraLine3.SQEName = "";
      beltaraLine3.TabIndex = 54;
      // 
      // beltaraLine5
      // 
      beltaraLine5.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
      beltaraLine5.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
      beltaraLine5.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.solid;
      beltaraLine5.Location = new System.Drawing.Point(200, 82);
      beltaraLine5.Name = "beltaraLine5";
      beltaraLine5.Size = new System.Drawing.Size(24, 1);
      beltaraLine5.SQEName = "";
      beltaraLine5.TabIndex = 56;
      // 
      // beltaraLine6
      // 
      beltaraLine6.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
      beltaraLine6.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
      beltaraLine6.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.solid;
      beltaraLine6.Location = new System.Drawing.Point(200, 120);
      beltaraLine6.Name = "beltaraLine6";
      beltaraLine6.Size = new System.Drawing.Size(24, 1);
      beltaraLine6.SQEName = "";
      beltaraLine6.TabIndex = 57;
      // 
      // m_objMathDestPanel
      // 
      m_objMathDestPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
      m_objMathDestPanel.BackColor = System.Drawing.Color.Transparent;
      m_objMathDestPanel.Controls.Add(m_objMathWfmDestLabel);
      m_objMathDestPanel.Controls.Add(m_objEnergyWfmDestDropDown);
      m_objMathDestPanel.Controls.Add(m_objPowerWfmDestDropDown);
      m_objMathDestPanel.Location = new System.Drawing.Point(96, 0);
      m_objMathDestPanel.Name = "m_objMathDestPanel";
      m_objMathDestPanel.Size = new System.Drawing.Size(600, 190);
      m_objMathDestPanel.TabIndex = 2;
      // 
      // m_objMathWfmDestLabel
      // 
      m_objMathWfmDestLabel.BackColor = System.Drawing.Color.Transparent;
      m_objMathWfmDestLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
      m_objMathWfmDestLabel.Location = new System.Drawing.Point(32, 16);
      m_objMathWfmDestLabel.Name = "m_objMathWfmDestLabel";
      m_objMathWfmDestLabel.Size = new System.Drawing.Size(144, 16);
      m_objMathWfmDestLabel.TabIndex = 46;
      m_objMathWfmDestLabel.Text = " Math Wfm Destination";
      // 
      // m_objEnergyWfmDestDropDown
      // 
      m_objEnergyWfmDestDropDown.BackColor = System.Drawing.Color.Transparent;
      m_objEnergyWfmDestDropDown.Caption = "Energy";
      m_objEnergyWfmDestDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UI;
      m_objEnergyWfmDestDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      m_objEnergyWfmDestDropDown.Items = new string[] {
        "Math1",
        "Math2",
        "Math3",
        "Math4"
    };
      m_objEnergyWfmDestDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UI;
      m_objEnergyWfmDestDropDown.Location = new System.Drawing.Point(56, 128);
      m_objEnergyWfmDestDropDown.Name = "m_objEnergyWfmDestDropDown";
      m_objEnergyWfmDestDropDown.SelectedIndex = 0L;
      m_objEnergyWfmDestDropDown.Size = new System.Drawing.Size(80, 40);
      m_objEnergyWfmDestDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DropDown_85x40;
      m_objEnergyWfmDestDropDown.TabIndex = 45;
      m_objEnergyWfmDestDropDown.Text = "PWR:Config:AbstractInputAnalysis:MathWfmDestination:Energy:DropDown";
      m_objEnergyWfmDestDropDown.UICurrentEnum = 0L;
      m_objEnergyWfmDestDropDown.UICurrentEnumIndex = 0L;
      m_objEnergyWfmDestDropDown.UICurrentNumericValue = 0;
      m_objEnergyWfmDestDropDown.UICurrentStringValue = "";
      m_objEnergyWfmDestDropDown.UIParamID = null;
      m_objEnergyWfmDestDropDown.UIParamIndex = -1;
      m_objEnergyWfmDestDropDown.ChangeString += new ChangeStringHandler(m_objEnergyWfmDestDropDown_ChangeString);
      // 
      // m_objPowerWfmDestDropDown
      // 
      m_objPowerWfmDestDropDown.BackColor = System.Drawing.Color.Transparent;
      m_objPowerWfmDestDropDown.Caption = "Power";
      m_objPowerWfmDestDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UI;
      m_objPowerWfmDestDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      m_objPowerWfmDestDropDown.Items = new string[] {
        "Math1",
        "Math2",
        "Math3",
        "Math4"
    };
      m_objPowerWfmDestDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UI;
      m_objPowerWfmDestDropDown.Location = new System.Drawing.Point(56, 56);
      m_objPowerWfmDestDropDown.Name = "m_objPowerWfmDestDropDown";
      m_objPowerWfmDestDropDown.SelectedIndex = 0L;
      m_objPowerWfmDestDropDown.Size = new System.Drawing.Size(80, 40);
      m_objPowerWfmDestDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DropDown_85x40;
      m_objPowerWfmDestDropDown.TabIndex = 44;
      m_objPowerWfmDestDropDown.Text = "PWR:Config:AbstractInputAnalysis:MathWfmDestination:Power:DropDown";
      m_objPowerWfmDestDropDown.UICurrentEnum = 0L;
      m_objPowerWfmDestDropDown.UICurrentEnumIndex = 0L;
      m_objPowerWfmDestDropDown.UICurrentNumericValue = 0;
      m_objPowerWfmDestDropDown.UICurrentStringValue = "";
      m_objPowerWfmDestDropDown.UIParamID = null;
      m_objPowerWfmDestDropDown.UIParamIndex = -1;
      m_objPowerWfmDestDropDown.ChangeString += new ChangeStringHandler(m_objPowerWfmDestDropDown_ChangeString);
      // 
      // m_deskewButton
      // 
      m_deskewButton.BackColor = System.Drawing.Color.Transparent;
      m_deskewButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Latch;
      m_deskewButton.ButtonText = "Deskew";
      m_deskewButton.Caption = "Utility";
      m_deskewButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
      m_deskewButton.Location = new System.Drawing.Point(699, 88);
      m_deskewButton.Name = "m_deskewButton";
      m_deskewButton.Size = new System.Drawing.Size(65, 48);
      m_deskewButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NormalButton_55x28;
      m_deskewButton.TabIndex = 3;
      m_deskewButton.Text = "PWR:Config:AbstractDeviceLoss:Deskew:Button";
      m_deskewButton.UICurrentStringValue = null;
      m_deskewButton.UIParamID = null;
      m_deskewButton.UIParamIndex = 0;
      m_deskewButton.VectorImageSource = null;
      m_deskewButton.Click += new System.EventHandler(this.m_deskewButton_Click);
      // 
      // AbstractInputAnalysisConfigPane
      // 
      this.Controls.Add(m_deskewButton);
      this.Controls.Add(m_objTabbedPane);
      this.Name = "AbstractInputAnalysisConfigPane";
      this.Size = new System.Drawing.Size(808, 248);
      m_objTabbedPane.ResumeLayout(false);
      m_objStandardPanel.ResumeLayout(false);
      m_objControlPanel.ResumeLayout(false);
      m_objIProbeImpedancePanel.ResumeLayout(false);
      m_objMathDestPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    private void InitConnections()
    {
      // Every model property change, including any raised by the remaining Initialize steps,
      // reaches MeasConfig_PropertyChanged from here on.
      GetModel().PropertyChange += MeasConfig_PropertyChanged;
    }

    /**
    * member initializations
    */
    private void InitBeltaraDisplays()
    {
      /**
       * configure the Input Power display
       */
      m_objInputPowerBeltaraDisplay.Model.ValueChangedEvent += UpdateDisplayValueInModel;
      // Input power range is 0 to 600 W in 0.1 W steps. The initial 100 W is at or above
      // INPUT_POWER_LIMIT, so for Class C the power factor and current start enabled.
      m_objInputPowerBeltaraDisplay.Model.MaximumValue = 600;
      // The 0 to 600 W range at a 0.1 W resolution gives 6001 selectable values, from 0.0 to
      // 600.0.
      m_objInputPowerBeltaraDisplay.Model.MinimumValue = 0;
      m_objInputPowerBeltaraDisplay.Model.Resolution = 0.1;
      m_objInputPowerBeltaraDisplay.Model.FineResolution = 0.1;
      m_objInputPowerBeltaraDisplay.Model.Units = "W";
      // If the display model raises ValueChangedEvent on this assignment,
      // UpdateDisplayValueInModel writes 100 into the model's AMD14 input power, because the
      // handler is already attached.
      m_objInputPowerBeltaraDisplay.Model.Value = 100;
      // The UI mirror fields hold the same starting value as the model: an integer 100 and the
      // string "100".
      m_objInputPowerBeltaraDisplay.UICurrentNumericValue = (int)100;
      m_objInputPowerBeltaraDisplay.UICurrentStringValue = "100";
      m_objInputPowerBeltaraDisplay.UIParamIndex = 0;
      m_objInputPowerBeltaraDisplay.Caption = "Input Power";
      // All three displays share this parameter ID and parameter index 0. They are told apart only
      // by their model references.
      m_objInputPowerBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

      /**
       * configure the Power Factor display
       */
      m_objPowerFactorBeltaraDisplay.Model.ValueChangedEvent += UpdateDisplayValueInModel;
      // Power factor range is 0 to 1, starting at 1.
      m_objPowerFactorBeltaraDisplay.Model.MaximumValue = 1;
      m_objPowerFactorBeltaraDisplay.Model.MinimumValue = 0;
      // On the 0 to 1 range a 0.1 resolution gives eleven steps: 0.0, 0.1, and so on up to 1.0.
      m_objPowerFactorBeltaraDisplay.Model.Resolution = 0.1;
      m_objPowerFactorBeltaraDisplay.Model.FineResolution = 0.1;
      // The units string is a single space rather than empty, so the power factor is shown with no
      // unit.
      m_objPowerFactorBeltaraDisplay.Model.Units = " ";
      m_objPowerFactorBeltaraDisplay.Model.Value = 1.0;
      m_objPowerFactorBeltaraDisplay.UICurrentNumericValue = (int)1;
      m_objPowerFactorBeltaraDisplay.UICurrentStringValue = "1";
      m_objPowerFactorBeltaraDisplay.UIParamIndex = 0;
      m_objPowerFactorBeltaraDisplay.Caption = "Power Factor";
      m_objPowerFactorBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

      /**
       * configure the Fundamental Current display
       */
      m_objFundamentalCurrentBeltaraDisplay.Model.ValueChangedEvent += UpdateDisplayValueInModel;
      // Fundamental current range is 0 to 16 A. It starts at the maximum.
      m_objFundamentalCurrentBeltaraDisplay.Model.MaximumValue = 16;
      m_objFundamentalCurrentBeltaraDisplay.Model.MinimumValue = 0;
      // The 0 to 16 A range at 0.1 A gives 161 selectable values, and the display starts at the
      // top one.
      m_objFundamentalCurrentBeltaraDisplay.Model.Resolution = 0.1;
      m_objFundamentalCurrentBeltaraDisplay.Model.FineResolution = 0.1;
      m_objFundamentalCurrentBeltaraDisplay.Model.Units = "Amp";
      m_objFundamentalCurrentBeltaraDisplay.Model.Value = 16;
      m_objFundamentalCurrentBeltaraDisplay.UICurrentNumericValue = (int)16;
      m_objFundamentalCurrentBeltaraDisplay.UICurrentStringValue = "16";
      m_objFundamentalCurrentBeltaraDisplay.UIParamIndex = 0;
      m_objFundamentalCurrentBeltaraDisplay.Caption = "Fund. Current";
      m_objFundamentalCurrentBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
    }

    /// <summary>
    /// Routes a knob value to the matching AMD14 model property by comparing model references. A
    /// sender that is neither null nor a PWRKnobControllerModel throws at the cast. A model that
    /// matches none of the three displays is ignored.
    /// </summary>
    private void UpdateDisplayValueInModel(Object sender, double p_Value)
    {
      // A null sender is ignored, so no model property is written.
      if (sender != null)
      {
        Zalrotor.Scope.Applications.UI.CommonControls.PWRKnobControllerModel objModel = (Zalrotor.Scope.Applications.UI.CommonControls.PWRKnobControllerModel)sender;
        // Casting both sides to object forces a reference comparison, so the branch depends only
        // on which display's model raised the event.
        if ((object)objModel == (object)m_objInputPowerBeltaraDisplay.Model)
        {
          // This write makes the model raise its AMD14 input power change, which reaches
          // MeasConfig_PropertyChanged and re-applies the Class C and D enables.
          GetModel().CurrentHarmonicsAmendment14InputPower = p_Value;
        }
        else if ((object)objModel == (object)m_objPowerFactorBeltaraDisplay.Model)
        {
          GetModel().CurrentHarmonicsAmendment14PowerFactor = p_Value;
        }
        else if ((object)objModel == (object)m_objFundamentalCurrentBeltaraDisplay.Model)
        {
          GetModel().CurrentHarmonicsAmendment14FundamentalCurrent = p_Value;
        }
      }
    }
    /**
    * Event Handlers
    */
    private void m_objTypeButtonPad_ButtonClicked(object p_objParent, System.EventArgs e)
    {
      // The clicked button's text is passed straight to the model as the standard ID, so the
      // button captions must equal the standard constants.
      string strID = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;
      // The model's standard change event brings control back to MeasConfig_PropertyChanged, which
      // re-checks the type pad and rebuilds the frequency pad.
      GetModel().CurrentHarmonicsStandard = strID;
    }

    private void m_objLineFrequencyButtonPad_ButtonClicked(object p_objParent, System.EventArgs e)
    {
      // The pad passes the clicked radio button as the sender, and its caption is used directly as
      // the signal type value.
      string strID = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;
      // A frequency click is stored against the active standard only. If the standard is none of
      // the three, the click is dropped.
      String strTypeSelected = GetModel().CurrentHarmonicsStandard;
      // A null standard in the model would throw here, before any signal type is written.
      if (strTypeSelected.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
      {
        GetModel().CurrentHarmonicsSignalType = strID;
      }
      else if (strTypeSelected.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
      {
        GetModel().CurrentHarmonicsAmendment14SignalType = strID;
      }
      else if (strTypeSelected.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
      {
        GetModel().CurrentHarmonicsMILSignalType = strID;
      }
    }

    /// <summary>
    /// Changing the class dropdown writes nothing to the model. The selected class is applied only
    /// when Set is pressed.
    /// </summary>
    private void m_objClassDropDown_ChangeString(object p_objParent, string p_strValue)
    {
    }

    private void m_objSetButton_Click(object sender, System.EventArgs e)
    {
      String strStd = GetModel().CurrentHarmonicsStandard;
      // The class is taken from the dropdown text, not the model. The table is only applied for
      // IEC or AMD14; MIL ignores Set.
      String strClass = m_objClassDropDown.Items[(Int32)m_objClassDropDown.SelectedIndex];
      if (strStd.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
      {
        // Any change events the model raises for this call come back through
        // MeasConfig_PropertyChanged, which updates the dropdowns and the edit button.
        GetModel().setCurrentHarmonicsSelectedHarmonicTabletoIECStandard(strClass);
      }
      else if (strStd.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
      {
        GetModel().setCurrentHarmonicsAmendment14SelectedHarmonicTabletoIECStandard(strClass);
      }
    }


    private void m_objHarmonicDropDown_ChangeString(object p_objParent, string p_strValue)
    {
      // The standard is read again at the moment of the change, so the same dropdown feeds
      // whichever table belongs to the active standard.
      String strStd = GetModel().CurrentHarmonicsStandard;

      // Under MIL the harmonic selection is not stored.
      if (strStd.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
      {
        GetModel().CurrentHarmonicsHarmonicTable = p_strValue;
      }
      else if (strStd.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
      {
        GetModel().CurrentHarmonicsAmendment14HarmonicTable = p_strValue;
      }
    }

    private void m_objHarmonicEditButton_Click(object sender, System.EventArgs e)
    {
      //open the editor up
      InvokeHarmonicTableEditor();
    }

    private void m_objFilterButton_Click(object sender, System.EventArgs e)
    {
      // A WinForms CheckBox with automatic checking toggles Checked before it raises Click, so
      // this stores the state the user has just selected.
      GetModel().CurrentHarmonicsAmendment14FilterEnabled = m_objFilterButton.Checked;
    }

    private void m_objPowerWfmDestDropDown_ChangeString(object p_objParent, String p_strValue)
    {
      // Math destinations go to the total power quality interface, not to GetModel(). The matching
      // change events still reach this pane through the handler below.
      PWR2App.Application.DataController.TotalPowerQualityConfigInterface.TotalPowerQuailtyPowerMathDestination = p_strValue;
    }

    private void m_objEnergyWfmDestDropDown_ChangeString(object p_objParent, String p_strValue)
    {
      // This writes to the same total power quality interface as the power destination handler,
      // and neither goes through GetModel.
      PWR2App.Application.DataController.TotalPowerQualityConfigInterface.TotalPowerQuailtyEnergyMathDestination = p_strValue;
    }

    private void m_objTransferButton_Click(object sender, System.EventArgs e)
    {
      // As with the filter box, Checked already holds the new state when Click fires. The model's
      // IProbe enabled event then enables or disables the dropdown and Edit button.
      GetModel().CurrentHarmonicsIProbeTableEnabled = m_objTransferButton.Checked;
    }

    private void m_objImpedanceDropDown_ChangeString(object p_objParent, String p_strValue)
    {
      // The selected table text is stored as-is. It comes back in the IProbe table event, which
      // looks it up again with FindItemInDropDown.
      GetModel().CurrentHarmonicsIProbeTable = p_strValue;
    }

    private void m_objImpedanceEditButton_Click(object sender, System.EventArgs e)
    {
      InvokeImpedanceTableEditor();
    }

    private void m_objHarmonicTableEditorOCW_Closed(object sender, System.EventArgs e)
    {
      // Closing and hiding the editor both call the same method.
      UpdateHarmonicEditorModel();
    }

    private void m_objHarmonicTableEditorOCW_VisibleChanged(object sender, EventArgs e)
    {
      // Both Closed and hiding run the same update, so it can run twice for one close.
      if (!m_objHarmonicTableEditorOCW.Visible)
        UpdateHarmonicEditorModel();
    }

    private void UpdateHarmonicEditorModel()
    {
    }

    private void m_objImpedanceTableEditorOCW_Closed(object sender, System.EventArgs e)
    {
      UpdateImpedanceEditorModel();
    }

    private void m_objImpedanceTableEditorOCW_VisibleChanged(object sender, EventArgs e)
    {
      // Only the transition to hidden triggers the update. Showing the editor with
      // InvokeImpedanceTableEditor also raises VisibleChanged, but it is ignored.
      if (!m_objImpedanceTableEditorOCW.Visible)
        UpdateImpedanceEditorModel();
    }

    private void UpdateImpedanceEditorModel()
    {
    }


    /// <summary>
    /// Sets Checked to p_bool on every radio button in the pad whose text equals p_id. Other
    /// buttons are left as they are, and no match means no change. A null p_id throws only if the
    /// pad contains a radio button, because Equals is called on the button text.
    /// </summary>
    private void LocateControls(Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad p_controls, String p_id, bool p_bool)
    {
      // The search runs over the child controls actually present in the pad, not over
      // ButtonTextArray, and skips anything that is not a radio button.
      foreach (System.Windows.Forms.Control obj in p_controls.Controls)
      {
        if (obj is Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)
        {
          Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton rButton = (Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)obj;
          if (rButton.ButtonText.Equals(p_id))
          {
            // Every caller shown passes true, so this method only checks buttons. Whether other
            // buttons in the pad become unchecked is left to the radio button controls.
            rButton.Checked = p_bool;
          }
        }
      }
    }

    /// <summary>
    /// Returns the first exact, case-sensitive match, or -1 if there is none. Callers map -1 to
    /// index 0.
    /// </summary>
    private int FindItemInDropDown(Zalrotor.Scope.UI.CommonControls.BeltaraDropDown p_dropDown, String p_findItem)
    {
      String[] items = p_dropDown.Items;
      int index = -1;
      // For example, searching the class dropdown for "Class C" returns 2. "class c" returns -1
      // because the comparison is case-sensitive, and callers then select "Class A".
      for (int i = 0; i < items.Length; i++)
      {
        // A null entry in Items would throw here. A null p_findItem simply never matches.
        if (items[i].Equals(p_findItem))
        {
          index = i;
          break;
        }
      }
      return index;
    }

    /// <summary>
    /// Runs on each standard change event. It rebuilds the frequency captions and re-selects the
    /// frequency, class and table from the model, then re-derives the filter visibility and display
    /// enables.
    /// </summary>
    private void UpdateOnStandardTypeChange()
    {
      String strStandard = GetModel().CurrentHarmonicsStandard;
      // A null standard throws here, and no control is updated.
      bool bIsMilStd = strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL);
      // The caption rebuild repeats the one in Initialize, so both places must keep the same
      // frequency constants.
      m_objLineFrequencyButtonPad.ButtonTextArray.Clear();
      if (bIsMilStd)
      {
        m_objLineFrequencyButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
			        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_60HZ_FREQUENCY, new System.Drawing.Point(0, 0), true, ""),
			        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_400HZ_FREQUENCY, new System.Drawing.Point(0, 0), true, "")});
      }
      else
      {
        m_objLineFrequencyButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
			        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_50HZ_FREQUENCY, new System.Drawing.Point(0, 0), true, ""),
			        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_60HZ_FREQUENCY, new System.Drawing.Point(0, 0), true, "")});
      }

      //Get the type of standard, used below
      string strSignalType = "";
      string strClassType = "";
      string strHarmonicType = "";
      // The class and table are read only for IEC and AMD14. Under MIL they stay empty, and the
      // dropdowns are disabled below instead of being resynced.
      if (strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
      {
        // The IEC class and table come from the selected IEC table structure, not from the plain
        // table property.
        strSignalType = GetModel().CurrentHarmonicsSignalType;
        strClassType = GetModel().CurrentHarmonicsSelectedHarmonicTableStructure.EquipClass;
        strHarmonicType = GetModel().CurrentHarmonicsSelectedHarmonicTableStructure.getHarmonicLimitTable();
      }
      else if (strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
      {
        // AMD14 keeps its own signal type and table structure, so switching between IEC and AMD14
        // restores each standard's own selections.
        strSignalType = GetModel().CurrentHarmonicsAmendment14SignalType;
        strClassType = GetModel().CurrentHarmonicsAmendment14SelectedHarmonicTableStructure.EquipClass;
        strHarmonicType = GetModel().CurrentHarmonicsAmendment14SelectedHarmonicTableStructure.getHarmonicLimitTable();
      }
      else if (strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
      {
        // Under MIL only the signal type is known, so strClassType and strHarmonicType stay empty.
        strSignalType = GetModel().CurrentHarmonicsMILSignalType;
      }


      // LocateControls only checks a button whose text matches. If the signal type is empty or
      // unknown, no button is changed.
      LocateControls(m_objLineFrequencyButtonPad, strSignalType, true);

      // Under MIL these controls are disabled but keep whatever they last showed, because the
      // resync below is skipped.
      m_objClassDropDown.Enabled = !bIsMilStd;
      m_objSetButton.Enabled = !bIsMilStd;
      m_objHarmonicDropDown.Enabled = !bIsMilStd;

      // The class dropdown is resynced before the harmonic dropdown. An unknown value in either
      // selects index 0.
      if (!bIsMilStd)
      {
        //init Power Harmonics - Class Dropdown
        int index = FindItemInDropDown(m_objClassDropDown, strClassType);
        m_objClassDropDown.SelectedIndex = (index > -1) ? index : 0;

        //init Power Harmonics - Harmonic Dropdown
        index = FindItemInDropDown(m_objHarmonicDropDown, strHarmonicType);
        m_objHarmonicDropDown.SelectedIndex = (index > -1) ? index : 0;
      }

      //Hide the filter Button
      bool bAmendment14Selected = strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14);
      // The filter checkbox is shown only for AMD14. Its checked state is left unchanged when it
      // is hidden.
      m_objFilterButton.Visible = bAmendment14Selected;

      // This must run after the filter visibility and dropdown updates, because it re-derives the
      // display enable states from the newly selected standard.
      ValidateAmd14BeltaraDisplays();
    }

    /// <summary>
    /// Every model change ends up here. If the event is raised off the UI thread, the handler
    /// re-posts itself with BeginInvoke and returns, so all control updates below run on the thread
    /// that owns the pane. Nothing is touched from the raising thread.
    /// </summary>
    private void MeasConfig_PropertyChanged(object sender, PWRPropertyChangedEventArgs e)
    {
      // Every branch below touches controls, so the work runs only on the thread that owns the
      // pane.
      if (!this.InvokeRequired)
      {
        // Holds the text of the information message shown after the Set events complete. It stays
        // empty for every other property.
        string strError = "";

        string propertyName = e.PropertyName;
        // A standard change rechecks the type pad, rebuilds the frequency pad, then revalidates
        // the edit button. ValidateEditButton reads the standard from the model, so the model must
        // already hold the new value.
        if (propertyName.Equals(PropertyNameConstants.CURRENT_HARMONICS_STANDARD_TYPE))
        {
          // NewValue must be a string. Any other type throws InvalidCastException at the cast.
          string strID = (string)e.NewValue;
          LocateControls(m_objTypeButtonPad, strID, true);
          UpdateOnStandardTypeChange();
          ValidateEditButton();
        }
        else if (propertyName.Equals(PropertyNameConstants.CURRENT_HARMONICS_SIGNAL_TYPE))
        {
          // All three signal type events update the one frequency pad, whichever standard is
          // active. An IEC signal type change while AMD14 is selected can therefore check an IEC
          // caption if it matches.
          LocateControls(m_objLineFrequencyButtonPad, (String)e.NewValue, true);
        }
        else if (propertyName.Equals(PropertyNameConstants.CURRENT_HARMONICS_AMENDMENT14_SIGNAL_TYPE))
        {
          LocateControls(m_objLineFrequencyButtonPad, (string)e.NewValue, true);
        }
        else if (propertyName.Equals(PropertyNameConstants.CURRENT_HARMONICS_MIL_SIGNAL_TYPE))
        {
          LocateControls(m_objLineFrequencyButtonPad, (string)e.NewValue, true);
        }
        else if (propertyName.Equals(PropertyNameConstants.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE))
        {
          // The IEC and AMD14 class events both drive the single class dropdown, so the last event
          // received decides what it shows.
          string strClassType = (string)e.NewValue;

          //init Power Harmonics - Class Dropdown
          int index = FindItemInDropDown(m_objClassDropDown, strClassType);
          m_objClassDropDown.SelectedIndex = (index > -1) ? index : 0;
        }
        else if (propertyName.Equals(PropertyNameConstants.CURRENT_HARMONICS_AMENDMENT14_CLASS_TYPE))
        {
          string strClassType = (string)e.NewValue;

          //init Power Harmonics - Class Dropdown
          int index = FindItemInDropDown(m_objClassDropDown, strClassType);
          m_objClassDropDown.SelectedIndex = (index > -1) ? index : 0;
        }
        else if (propertyName.Equals(PropertyNameConstants.CURRENT_HARMONICS_HARMONIC_TABLE))
        {
          string strHarmonicType = (string)e.NewValue;

          //init Power Harmonics - Harmonic Dropdown
          int index = FindItemInDropDown(m_objHarmonicDropDown, strHarmonicType);
          // An unknown table name selects "Table 1".
          m_objHarmonicDropDown.SelectedIndex = (index > -1) ? index : 0;

          // After a table change, the class dropdown follows the class stored in the selected
          // table structure, not the previous dropdown selection.
          strHarmonicType = GetModel().CurrentHarmonicsSelectedHarmonicTableStructure.EquipClass;
          //init Power Harmonics - Class Dropdown
          index = FindItemInDropDown(m_objClassDropDown, strHarmonicType);
          m_objClassDropDown.SelectedIndex = (index > -1) ? index : 0;

          // The class shown may have changed along with the table, so the edit button is
          // revalidated from the model.
          ValidateEditButton();
        }
        else if (propertyName.Equals(PropertyNameConstants.CURRENT_HARMONICS_AMENDMENT14_HARMONIC_TABLE))
        {
          string strHarmonicType = (string)e.NewValue;

          //init Power Harmonics - Harmonic Dropdown
          int index = FindItemInDropDown(m_objHarmonicDropDown, strHarmonicType);
          m_objHarmonicDropDown.SelectedIndex = (index > -1) ? index : 0;

          // The AMD14 branch reads the class from the AMD14 table structure, so the dropdown
          // follows the table that was actually changed.
          strHarmonicType = GetModel().CurrentHarmonicsAmendment14SelectedHarmonicTableStructure.EquipClass;
          //init Power Harmonics - Class Dropdown
          index = FindItemInDropDown(m_objClassDropDown, strHarmonicType);
          m_objClassDropDown.SelectedIndex = (index > -1) ? index : 0;

          ValidateEditButton();
        }
        else if (propertyName.Equals(PropertyNameConstants.CURRENT_HARMONICS_AMENDMENT14_FILTER_ENABLED))
        {
          // Convert.ToBoolean accepts a bool or the strings "True" and "False". A null NewValue
          // gives false, which unchecks the box.
          m_objFilterButton.Checked = Convert.ToBoolean(e.NewValue);
        }
        else if (propertyName.Equals(PropertyNameConstants.CURRENT_HARMONICS_AMENDMENT14_INPUT_POWER))
        {
          // KeypadMode is taken from the stress-mode flag only while the new value is pushed into
          // the display model, then it is cleared again. This matches the power factor and current
          // branches below, where it suppresses out-of-range popups during stress mode.
          m_objInputPowerBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
          double dInputPower = Convert.ToDouble(e.NewValue);
          m_objInputPowerBeltaraDisplay.Model.Value = dInputPower;
          m_objInputPowerBeltaraDisplay.Model.KeypadMode = false;
          // The Class C and D rules read the class currently shown in the dropdown, not the
          // model's table structure. The SelectedIndex is cast to int and used directly as an
          // array index, so it must be within the Items range.
          string strClass = m_objClassDropDown.Items[(int)m_objClassDropDown.SelectedIndex];
          // Only Classes C and D change the enables here. For Class A or B the two displays keep
          // their previous Enabled state.
          if (strClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C))
          {
            // For Class C, input power below INPUT_POWER_LIMIT disables the power factor and
            // fundamental current displays. Example: 24.9 W disables them, while 25.0 W enables
            // them because the comparison is strictly less-than.
            if (dInputPower < INPUT_POWER_LIMIT)
            {
              m_objPowerFactorBeltaraDisplay.Enabled = false;
              m_objFundamentalCurrentBeltaraDisplay.Enabled = false;
            }
            else
            {
              m_objPowerFactorBeltaraDisplay.Enabled = true;
              m_objFundamentalCurrentBeltaraDisplay.Enabled = true;
            }
          }
          else if (strClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
          {
            // For Class D, only input power stays editable, whatever its value.
            m_objPowerFactorBeltaraDisplay.Enabled = false;
            m_objFundamentalCurrentBeltaraDisplay.Enabled = false;
          }
        }
        else if (propertyName.Equals(PropertyNameConstants.CURRENT_HARMONICS_AMENDMENT14_POWER_FACTOR))
        {
          //Prevents error popups for out of range values while
          //in stress mode.
          m_objPowerFactorBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;

          // The power factor and current branches only update the displayed value and do not
          // change any Enabled state.
          m_objPowerFactorBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
          m_objPowerFactorBeltaraDisplay.Model.KeypadMode = false;
        }
        else if (propertyName.Equals(PropertyNameConstants.CURRENT_HARMONICS_AMENDMENT14_FUNDAMENTAL_CURRENT))
        {
          //Prevents error popups for out of range values while
          //in stress mode.
          m_objFundamentalCurrentBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;

          m_objFundamentalCurrentBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
          m_objFundamentalCurrentBeltaraDisplay.Model.KeypadMode = false;
        }
        else if (propertyName.Equals(PropertyNameConstants.CURRENT_HARMONICS_IPROBE_TABLE))
        {
          //init iProbe Transfer - Impedance Dropdown
          string strImpedanceTable = (string)e.NewValue;
          int index = FindItemInDropDown(m_objImpedanceDropDown, strImpedanceTable);
          // An unknown impedance table selects "Table 1" without writing to the model.
          m_objImpedanceDropDown.SelectedIndex = (index > -1) ? index : 0;
        }
        else if (propertyName.Equals(PropertyNameConstants.CURRENT_HARMONICS_IPROBE_TABLE_ENABLED))
        {
          //init iProbe Transfer - Status Enabled
          bool isEnabled = Convert.ToBoolean(e.NewValue);
          m_objTransferButton.Checked = isEnabled;
          // The impedance dropdown and Edit button follow the model's enabled flag, not the
          // checkbox's own click.
          m_objImpedanceDropDown.Enabled = isEnabled;
          m_objImpedanceEditButton.Enabled = isEnabled;
        }
        else if (propertyName.Equals(PropertyNameConstants.CURRENT_HARMONICS_SET_TO_IEC_STD_EVENT_COMPLETE))
        {
          //This should be used or the control wont get set
          // or at least, the Harmonics Limits Button will not be enabled.
          // the combination of CLASS and HARMONIC selections are the basis of the dropdowns

          if (!PWR2App.Application.InStressMode)
          {
            // The harmonic and class texts come from the dropdowns, so the message reflects what
            // is shown on screen. Both SelectedIndex values must be valid indexes into Items.
            string strDisplay = m_objHarmonicDropDown.Items[(int)m_objHarmonicDropDown.SelectedIndex];
            // The class text decides which message is shown. A class outside A to D shows no
            // message.
            string clsDisplay = m_objClassDropDown.Items[(int)m_objClassDropDown.SelectedIndex];

            if (clsDisplay.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C))
            {
              strError = "The limits will be set after calculation of Power Factor.";
              // When the application has no parent form, a new Form is passed as the message owner
              // so that ShowMessage still receives an owner.
              if (PWR2App.Application.PWRAppParentForm != null)
                Zalrotor.Scope.UI.Error.BeltaraMessageNotifier.GetNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm,
                Zalrotor.Scope.UI.Constants.ErrorDialogType.Message_Alert,
                strError, null, Zalrotor.Scope.UI.Constants.ErrorIcons.ICON_INFOICON, string.Empty, string.Empty, -1, null, true);
              else
                Zalrotor.Scope.UI.Error.BeltaraMessageNotifier.GetNotifier.ShowMessage(new System.Windows.Forms.Form(),
                Zalrotor.Scope.UI.Constants.ErrorDialogType.Message_Alert,
                strError, null, Zalrotor.Scope.UI.Constants.ErrorIcons.ICON_INFOICON, string.Empty, string.Empty, -1, null, true);

              m_objHarmonicEditButton.Enabled = false;

            }
            else if (clsDisplay.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
            {
              strError = "The limits will be set after calculation of Input Power.";
              if (PWR2App.Application.PWRAppParentForm != null)
                Zalrotor.Scope.UI.Error.BeltaraMessageNotifier.GetNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm,
                Zalrotor.Scope.UI.Constants.ErrorDialogType.Message_Alert,
                strError, null, Zalrotor.Scope.UI.Constants.ErrorIcons.ICON_INFOICON, string.Empty, string.Empty, -1, null, true);
              else
                Zalrotor.Scope.UI.Error.BeltaraMessageNotifier.GetNotifier.ShowMessage(new System.Windows.Forms.Form(),
                Zalrotor.Scope.UI.Constants.ErrorDialogType.Message_Alert,
                strError, null, Zalrotor.Scope.UI.Constants.ErrorIcons.ICON_INFOICON, string.Empty, string.Empty, -1, null, true);

              m_objHarmonicEditButton.Enabled = false;
            }
            else if (clsDisplay.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A) ||
            clsDisplay.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_B))
            {
              // For example, with "Table 3" and "Class A" selected the message reads "Table 3 is
              // set to Class A as per IEC 61000-3-2 Standard."
              strError = strDisplay + " is set to " + clsDisplay + " as per IEC 61000-3-2 Standard.";
              if (PWR2App.Application.PWRAppParentForm != null)
                Zalrotor.Scope.UI.Error.BeltaraMessageNotifier.GetNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm,
                Zalrotor.Scope.UI.Constants.ErrorDialogType.Message_Alert,
                strError, null, Zalrotor.Scope.UI.Constants.ErrorIcons.ICON_INFOICON, string.Empty, string.Empty, -1, null, true);
              else
                Zalrotor.Scope.UI.Error.BeltaraMessageNotifier.GetNotifier.ShowMessage(new System.Windows.Forms.Form(),
                Zalrotor.Scope.UI.Constants.ErrorDialogType.Message_Alert,
                strError, null, Zalrotor.Scope.UI.Constants.ErrorIcons.ICON_INFOICON, string.Empty, string.Empty, -1, null, true);

              m_objHarmonicEditButton.Enabled = false;
            }
          }
          // ValidateEditButton runs after the branches above, so its class-based rule decides the
          // final Enabled state of the edit button.
          ValidateEditButton();
        }
        else if (propertyName.Equals(PropertyNameConstants.CURRENT_HARMONICS_AMENDMENT14_SET_TO_IEC_STD_EVENT_COMPLETE))
        {
          //This should be used or the control wont get set
          // or at least, the Harmonics Limits Button will not be enabled.
          // the combination of CLASS and HARMONIC selections are the basis of the dropdowns

          if (!PWR2App.Application.InStressMode)
          {
            string strDisplay = m_objHarmonicDropDown.Items[(int)m_objHarmonicDropDown.SelectedIndex];
            // The AMD14 completion event uses the same dropdown reads and the same Class C and D
            // wording as the IEC branch. Only the Class A and B message text differs.
            string clsDisplay = m_objClassDropDown.Items[(int)m_objClassDropDown.SelectedIndex];

            if (clsDisplay.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C))
            {
              strError = "The limits will be set after calculation of Power Factor.";
              if (PWR2App.Application.PWRAppParentForm != null)
                Zalrotor.Scope.UI.Error.BeltaraMessageNotifier.GetNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm,
                Zalrotor.Scope.UI.Constants.ErrorDialogType.Message_Alert,
                strError, null, Zalrotor.Scope.UI.Constants.ErrorIcons.ICON_INFOICON, string.Empty, string.Empty, -1, null, true);
              else
                Zalrotor.Scope.UI.Error.BeltaraMessageNotifier.GetNotifier.ShowMessage(new System.Windows.Forms.Form(),
                Zalrotor.Scope.UI.Constants.ErrorDialogType.Message_Alert,
                strError, null, Zalrotor.Scope.UI.Constants.ErrorIcons.ICON_INFOICON, string.Empty, string.Empty, -1, null, true);

              m_objHarmonicEditButton.Enabled = false;
            }
            else if (clsDisplay.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
            {
              strError = "The limits will be set after calculation of Input Power.";
              if (PWR2App.Application.PWRAppParentForm != null)
                Zalrotor.Scope.UI.Error.BeltaraMessageNotifier.GetNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm,
                Zalrotor.Scope.UI.Constants.ErrorDialogType.Message_Alert,
                strError, null, Zalrotor.Scope.UI.Constants.ErrorIcons.ICON_INFOICON, string.Empty, string.Empty, -1, null, true);
              else
                Zalrotor.Scope.UI.Error.BeltaraMessageNotifier.GetNotifier.ShowMessage(new System.Windows.Forms.Form(),
                Zalrotor.Scope.UI.Constants.ErrorDialogType.Message_Alert,
                strError, null, Zalrotor.Scope.UI.Constants.ErrorIcons.ICON_INFOICON, string.Empty, string.Empty, -1, null, true);

              m_objHarmonicEditButton.Enabled = false;
            }
            else if (clsDisplay.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A) ||
            clsDisplay.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_B))
            {
              // For example, with "Table 5" and "Class B" selected the message reads "Table 5 is
              // set to Class B as per IEC 61000-3-2 Amendment14 Standard."
              strError = strDisplay + " is set to " + clsDisplay + " as per IEC 61000-3-2 Amendment14 Standard.";
              if (PWR2App.Application.PWRAppParentForm != null)
                Zalrotor.Scope.UI.Error.BeltaraMessageNotifier.GetNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm,
                Zalrotor.Scope.UI.Constants.ErrorDialogType.Message_Alert,
                strError, null, Zalrotor.Scope.UI.Constants.ErrorIcons.ICON_INFOICON, string.Empty, string.Empty, -1, null, true);
              else
                Zalrotor.Scope.UI.Error.BeltaraMessageNotifier.GetNotifier.ShowMessage(new System.Windows.Forms.Form(),
                Zalrotor.Scope.UI.Constants.ErrorDialogType.Message_Alert,
                strError, null, Zalrotor.Scope.UI.Constants.ErrorIcons.ICON_INFOICON, string.Empty, string.Empty, -1, null, true);

              m_objHarmonicEditButton.Enabled = false;
            }
          }
          // As in the IEC branch, this final validation overrides the Enabled state set by the
          // message branches.
          ValidateEditButton();
        }
        else if (propertyName.Equals(PropertyNameConstants.TOTAL_POWER_QUALITY_ENERGY_MATH_DESTINATION))
        {
          string strNewValue = (string)e.NewValue;
          int index = FindItemInDropDown(m_objEnergyWfmDestDropDown, strNewValue);
          // The destination event resyncs the energy dropdown. An unknown destination selects
          // "Math1".
          m_objEnergyWfmDestDropDown.SelectedIndex = (index > -1) ? index : 0;
        }
        else if (propertyName.Equals(PropertyNameConstants.TOTAL_POWER_QUALITY_POWER_MATH_DESTINATION))
        {
          string strNewValue = (string)e.NewValue;
          int index = FindItemInDropDown(m_objPowerWfmDestDropDown, strNewValue);
          m_objPowerWfmDestDropDown.SelectedIndex = (index > -1) ? index : 0;
        }
      }
      else
      {
        // BeginInvoke queues the call and does not wait for it, so the model thread is not
        // blocked. The consequence is that the pane may briefly show the old value after the model
        // has already changed.
        base.BeginInvoke(new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged), new object[] { sender, e });
      }
    }

    private void InvokeHarmonicTableEditor()
    {
      // The editor is loaded before it is shown, so the first frame displays current values.
      m_objHarmonicTableEditorOCW.EditHarmonicValues();
      // The editor is shown and raised above its siblings on each click. The same instance is
      // reused, so repeated clicks re-show it instead of creating another.
      m_objHarmonicTableEditorOCW.Visible = true;
      m_objHarmonicTableEditorOCW.BringToFront();
    }

    private void InvokeImpedanceTableEditor()
    {
      // The impedance editor is loaded with current values before it becomes visible, in the same
      // order as the harmonic editor.
      m_objImpedanceTableEditorOCW.EditImpedanceValues();
      m_objImpedanceTableEditorOCW.Visible = true;
      m_objImpedanceTableEditorOCW.BringToFront();
    }

    /// <summary>
    /// Protected, so subclasses can rerun the edit-button and display rules after changing the
    /// model themselves.
    /// </summary>
    protected void ValidateEditButton()
    {
      // The model is read once and held in a local variable, and every read below uses it.
      CurrentHarmonicsConfigInterface configInterface = GetModel();
      string strStandard = configInterface.CurrentHarmonicsStandard;


      if (!strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
      {
        // If the standard is neither IEC nor AMD14, for example an unknown ID, strClass stays
        // empty. It then matches neither C nor D, and the edit button is enabled.
        string strClass = "";
        if (strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
          strClass = configInterface.CurrentHarmonicsSelectedHarmonicTableStructure.EquipClass;
        else if (strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
          strClass = configInterface.CurrentHarmonicsAmendment14SelectedHarmonicTableStructure.EquipClass;

        // Both branches of this test set the edit button the same way: disabled for Class C or D,
        // enabled otherwise. Whether the IEC and AMD14 tables match does not change the outcome.
        if (configInterface.CurrentHarmonicsAmendment14HarmonicTable.Equals(configInterface.CurrentHarmonicsHarmonicTable))
        {
          if (strClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C) ||
            strClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
          {
            // The null check lets this method run even if the button field has not been assigned.
            if (m_objHarmonicEditButton != null)
              m_objHarmonicEditButton.Enabled = false;
          }
          else
          {
            if (m_objHarmonicEditButton != null)
              m_objHarmonicEditButton.Enabled = true;
          }
        }
        else
        {
          if (strClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C) ||
            strClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
          {
            if (m_objHarmonicEditButton != null)
              m_objHarmonicEditButton.Enabled = false;
          }
          else
          {
            if (m_objHarmonicEditButton != null)
              m_objHarmonicEditButton.Enabled = true;
          }
        }

        // Every non-MIL validation announces PROP_INPUT_ANALYSIS_LIMIT_TABLE_EDIT to this pane's
        // own listeners. The event carries no value, so listeners must read state themselves.
        PWRPropertyChangedEventArgs evtArgs = new PWRPropertyChangedEventArgs(PROP_INPUT_ANALYSIS_LIMIT_TABLE_EDIT);
        // Listeners run synchronously before ValidateEditButton goes on to revalidate the
        // displays.
        this.OnPropertyChange(evtArgs);
        // This runs only for non-MIL standards. The MIL branch below leaves the displays as they
        // are.
        ValidateAmd14BeltaraDisplays();
      }
      else
      {
        // Under MIL there is no limit table to edit, and no limit-table event is raised.
        if (m_objHarmonicEditButton != null)
          m_objHarmonicEditButton.Enabled = false;
      }

    }

    /// <summary>
    /// The stdType parameter is not read. The standard comes from the model, and under MIL this
    /// call has no effect. An unknown classType falls back to the first class entry.
    /// </summary>
    public void SetEnabledEditButtons(string stdType, string classType, bool enable)
    {
      // This compares strings with != rather than Equals. In C# that is a value comparison for two
      // string operands, matching the Equals checks used elsewhere.
      if (GetModel().CurrentHarmonicsStandard != CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL)
      {
        if (m_objHarmonicEditButton != null)
          m_objHarmonicEditButton.Enabled = enable;
        // The class dropdown is moved to classType without writing to the model. An unknown class
        // selects "Class A".
        int index = FindItemInDropDown(m_objClassDropDown, classType);
        m_objClassDropDown.SelectedIndex = (index > -1) ? index : 0;
        // The displays are revalidated from the AMD14 table structure, not from the class just
        // selected in the dropdown.
        ValidateAmd14BeltaraDisplays();
      }
    }

    /**
     * ValidateAmd14BeltaraDisplays() - apply the table limit criteria for power, power factor, and current to the stressible beltara displays
     */
    private void ValidateAmd14BeltaraDisplays()
    {
      // Applies the per-class editability rules for the three displays. The class comes from the
      // AMD14 table structure, so the IEC or MIL selection never drives these displays.
      string strStandard = GetModel().CurrentHarmonicsStandard;
      // A null standard throws here before any display is changed.
      bool bIsAmd14Standard = strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14);

      if (bIsAmd14Standard)
      {
        string strClass = "";
        // Only the AMD14 table structure's class is read here, even though IEC has its own
        // structure.
        strClass = GetModel().CurrentHarmonicsAmendment14SelectedHarmonicTableStructure.EquipClass;

        // Classes A and B make all three displays read-only, because none of these values is
        // needed for those classes.
        if (strClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A))
        {
          m_objPowerFactorBeltaraDisplay.Enabled = false;
          m_objInputPowerBeltaraDisplay.Enabled = false;
          m_objFundamentalCurrentBeltaraDisplay.Enabled = false;
        }
        else if (strClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_B))
        {
          m_objPowerFactorBeltaraDisplay.Enabled = false;
          m_objInputPowerBeltaraDisplay.Enabled = false;
          m_objFundamentalCurrentBeltaraDisplay.Enabled = false;
        }
        else if (strClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C))
        {
          // This is the same 25 W threshold as the input power handler, but here it reads the
          // display model's current value. The input power display itself stays enabled for Class
          // C either way, so the user can move it across the limit.
          if (m_objInputPowerBeltaraDisplay.Model.Value < INPUT_POWER_LIMIT)
          {
            // For example, an input power of 24.9 leaves only the input power display enabled,
            // while 25.0 or more enables all three.
            m_objInputPowerBeltaraDisplay.Enabled = true;
            m_objPowerFactorBeltaraDisplay.Enabled = false;
            m_objFundamentalCurrentBeltaraDisplay.Enabled = false;
          }
          else
          {
            m_objInputPowerBeltaraDisplay.Enabled = true;
            m_objPowerFactorBeltaraDisplay.Enabled = true;
            m_objFundamentalCurrentBeltaraDisplay.Enabled = true;
          }
        }
        else if (strClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
        {
          // For Class D only input power stays editable. This matches the Class D branch of the
          // input power handler.
          m_objInputPowerBeltaraDisplay.Enabled = true;
          m_objPowerFactorBeltaraDisplay.Enabled = false;
          m_objFundamentalCurrentBeltaraDisplay.Enabled = false;
        }
      }
      else
      {
        // For any standard other than AMD14, all three displays are disabled. This keeps them in
        // step with the Enabled states set from the default standard during initialisation.
        m_objPowerFactorBeltaraDisplay.Enabled = false;
        m_objInputPowerBeltaraDisplay.Enabled = false;
        m_objFundamentalCurrentBeltaraDisplay.Enabled = false;
      }



    }

    /// <summary>
    /// This pane's own change event, separate from the model's PropertyChange. ValidateEditButton
    /// raises it with PROP_INPUT_ANALYSIS_LIMIT_TABLE_EDIT.
    /// </summary>
    public event PWRPropertyChangedEventHandler PropertyChange;

    #region Utility

    /// <summary>
    ///  Method called to analysis property change to fire event to application.
    ///  Sub-class can override this method to do customize property changed event analysis
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnPropertyChange(PWRPropertyChangedEventArgs e)
    {
      // Without subscribers nothing happens. With subscribers, each runs on the calling thread
      // with this pane as the sender.
      if (PropertyChange != null)
        PropertyChange(this, e);
    }
    #endregion /* End Utility */

    private void m_deskewButton_Click(object sender, EventArgs e)
    {
      // NoAIL selects how the control window is reached: through the application registered under
      // the app name, or through the static PWRAppCW.AppCW instance.
      if (PWR2App.NoAIL == false)
      {
        // The registered application and its control window are obtained with as-casts to
        // PWRBeltaraApplication and PWRAppCW before the deskew pane is shown.
        PWRBeltaraApplication beltaraApp = Zalrotor.Scope.Applications.AILClassLibrary.AILClass.Instance.GetApplication(PWR2App.Application.AppName) as PWRBeltaraApplication;
        PWRAppCW appCW = beltaraApp.GetControlWindow() as PWRAppCW;
        appCW.SetDeskewConfigPaneVisible(true);
      }
      else
      {
        // Without AIL, the static control window instance shows the deskew configuration pane
        // directly.
        PWRAppCW.AppCW.SetDeskewConfigPaneVisible(true);
      }
    }
  }
}
