using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using System;
using System.Windows;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.UI.CommonControls;
namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    public abstract class AbstractDeviceLossConfigPane : Zalrotor.Scope.Applications.UI.CommonControls.NavigationBasePane
    {
        #region Private variables

        private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_beltaraLine1;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel5;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine4;
        private Zalrotor.Scope.Applications.UI.CommonControls.TabEx m_configTabbedPane;
        private Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx m_TypePanel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_PWMTypeButtonPad;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_cursorGatingButtonPad;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_deviceButtonPad;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_TypeDropDown;
        protected Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_RDSOnBeltaraDisplay;
        protected Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_vceSATBeltaraDisplay;
        private Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx m_onOffPanel;
        private Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx m_optionPanel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_edgeSourceUnitsDropDown;
        private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_refLevelBeltaraDisplay;
        private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_hysBeltaraDisplay;
        private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_VlevelBeltaraDisplay;
        private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_IlevelBeltaraDisplay;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_deviceDropDown;
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_voltageTypeButtonPad;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_vgSourceDropDown;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_edgeSourceLabel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_tonToffUnitsDropDown;
        private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_vgLevelBeltaraDisplay;
        private BeltaraPushButton m_deskewButton;
        private System.ComponentModel.IContainer components;

        #endregion
        private BeltaraDropDown m_mathDestDropDown;
        protected BeltaraPushButton m_objDetailsButton;
        protected BeltaraPushButton m_objDetails1Button;
        private System.Windows.Forms.CheckBox m_filterCurrentButton;
        protected System.Windows.Forms.CheckBox m_signalConditionButton;
        protected System.Windows.Forms.CheckBox m_switchONButton;
        protected DetailsMessageOCW m_objDetailsMessageOCW = new DetailsMessageOCW();

        #region Protected variables

        protected static readonly string PWM_FIXED  = "Fixed";
        protected static readonly string PWM_VARIABLE = "Variable";
        protected static readonly string CURSOR_GATING_ON = "On";
        protected static readonly string CURSOR_GATING_OFF = "Off";
        protected static readonly string DEVICE_AUTO = "Auto";
        protected static readonly string DEVICE_USER = "User";
        protected static readonly string VSW = "Vsw";
        protected static readonly string VG = "Vg";
        #endregion

        #region Abstract methods
        protected abstract Zalrotor.Scope.Applications.PWR.meas.PeakPowerFinder GetModel();

        #endregion

        #region Constructors

        public AbstractDeviceLossConfigPane()
        {
            InitializeComponent();

            Initialize();
        }

        #endregion

        #region Private initialization methods
        private void Initialize()
        {
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            LocateControls(m_PWMTypeButtonPad, DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PFC_ENABLED ? PWM_VARIABLE : PWM_FIXED, true);
            LocateControls(m_cursorGatingButtonPad, DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_CURSOR_GATING_ENABLED ? CURSOR_GATING_ON : CURSOR_GATING_OFF, true);
            bool rdsOnEnabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_USER_ENABLED;
            LocateControls(m_deviceButtonPad, rdsOnEnabled ? DEVICE_USER : DEVICE_AUTO, true);
            m_TypeDropDown.Enabled = rdsOnEnabled;
            m_RDSOnBeltaraDisplay.Enabled = rdsOnEnabled;
            m_vceSATBeltaraDisplay.Enabled = rdsOnEnabled;
            m_RDSOnBeltaraDisplay.Visible = true;
            m_vceSATBeltaraDisplay.Visible = false;
            bool isVg = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_GATE_VOLTAGE_ENABLED;
            LocateControls(m_voltageTypeButtonPad, isVg ? VG : VSW, true);
            m_vgSourceDropDown.Enabled = isVg;
            m_vgSourceDropDown.Items = Constants_Fields.CHANNELS_LIVE_MATH;
            m_signalConditionButton.Checked = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SIGNAL_CONDITION_ENABLED;
            m_filterCurrentButton.Checked = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_FILTER_ENABLED;
            m_switchONButton.Enabled = isVg;
            m_switchONButton.Checked = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SWITCHON_ENABLED;
            m_vgLevelBeltaraDisplay.Enabled = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_SWITCHON_ENABLED;

            InitBeltaraDisplays();

            this.Invalidate();

            InitConnections();
        }

        #endregion


        #region Material methods
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
                #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AbstractDeviceLossConfigPane));
            this.m_configTabbedPane = new Zalrotor.Scope.Applications.UI.CommonControls.TabEx();
            this.m_TypePanel = new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx();
            this.m_objDetailsButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_PWMTypeButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_cursorGatingButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_deviceButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_TypeDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_RDSOnBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_vceSATBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_onOffPanel = new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx();
            this.m_edgeSourceUnitsDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_refLevelBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_hysBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.beltaraLabel2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_VlevelBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_IlevelBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_deviceDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.beltaraLabel5 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_voltageTypeButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_vgSourceDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_edgeSourceLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_tonToffUnitsDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_optionPanel = new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx();
            this.m_vgLevelBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.beltaraLine4 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objDetails1Button = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_filterCurrentButton = new System.Windows.Forms.CheckBox();
            this.m_signalConditionButton = new System.Windows.Forms.CheckBox();
            this.m_switchONButton = new System.Windows.Forms.CheckBox();
            this.m_deskewButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_mathDestDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_configTabbedPane.SuspendLayout();
            this.m_TypePanel.SuspendLayout();
            this.m_onOffPanel.SuspendLayout();
            this.m_optionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_configTabbedPane
            // 
            this.m_configTabbedPane.BackColor = System.Drawing.Color.Transparent;
            this.m_configTabbedPane.Controls.Add(this.m_TypePanel);
            this.m_configTabbedPane.Controls.Add(this.m_onOffPanel);
            this.m_configTabbedPane.Controls.Add(this.m_optionPanel);
            this.m_configTabbedPane.Location = new System.Drawing.Point(1, 50);
            this.m_configTabbedPane.Name = "m_configTabbedPane";
            this.m_configTabbedPane.Size = new System.Drawing.Size(687, 192);
            this.m_configTabbedPane.TabIndex = 1;
            this.m_configTabbedPane.Tabs = ((System.Collections.IEnumerator)(resources.GetObject("m_configTabbedPane.Tabs")));
            this.m_configTabbedPane.Text = "PWR:Config:AbstractDeviceLoss:TabbedPane";
            // 
            // m_TypePanel
            // 
            this.m_TypePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_TypePanel.BackColor = System.Drawing.Color.Transparent;
            this.m_TypePanel.Controls.Add(this.m_objDetailsButton);
            this.m_TypePanel.Controls.Add(this.m_beltaraLine1);
            this.m_TypePanel.Controls.Add(this.m_PWMTypeButtonPad);
            this.m_TypePanel.Controls.Add(this.m_cursorGatingButtonPad);
            this.m_TypePanel.Controls.Add(this.beltaraLine1);
            this.m_TypePanel.Controls.Add(this.m_deviceButtonPad);
            this.m_TypePanel.Controls.Add(this.m_TypeDropDown);
            this.m_TypePanel.Controls.Add(this.m_RDSOnBeltaraDisplay);
            this.m_TypePanel.Controls.Add(this.m_vceSATBeltaraDisplay);
            this.m_TypePanel.Location = new System.Drawing.Point(96, 0);
            this.m_TypePanel.Name = "m_TypePanel";
            this.m_TypePanel.Size = new System.Drawing.Size(590, 190);
            this.m_TypePanel.TabIndex = 0;
            this.m_TypePanel.Text = "PWR:Config:AbstractDeviceLoss:Type:Panel";
            // 
            // m_objDetailsButton
            // 
           
            this.m_objDetailsButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objDetailsButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
            this.m_objDetailsButton.ButtonText = "Details";
            this.m_objDetailsButton.Caption = "";
            this.m_objDetailsButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objDetailsButton.Location = new System.Drawing.Point(176, 61);
            this.m_objDetailsButton.Name = "m_objDetailsButton";
            this.m_objDetailsButton.Size = new System.Drawing.Size(65, 28);
            this.m_objDetailsButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
            this.m_objDetailsButton.TabIndex = 28;
            this.m_objDetailsButton.Text = "PWR:Config:AbstractDeviceLoss: Hint:Button";
            this.m_objDetailsButton.UICurrentStringValue = null;
            this.m_objDetailsButton.UIParamID = null;
            this.m_objDetailsButton.UIParamIndex = 0;
            this.m_objDetailsButton.VectorImageSource = null;
            this.m_objDetailsButton.Visible = false;
            this.m_objDetailsButton.Click += new System.EventHandler(this.m_objDetailsButton_Click);
            // 
            // m_beltaraLine1
            // 
            this.m_beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.m_beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.m_beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Single;
            this.m_beltaraLine1.Location = new System.Drawing.Point(136, 19);
            this.m_beltaraLine1.Name = "m_beltaraLine1";
            this.m_beltaraLine1.Size = new System.Drawing.Size(1, 154);
            this.m_beltaraLine1.SQEName = "";
            this.m_beltaraLine1.TabIndex = 16;
            // 
            // m_PWMTypeButtonPad
            // 
            this.m_PWMTypeButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.IndexingButtons;
            this.m_PWMTypeButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_PWMTypeButtonPad.ButtonImageList = null;
            this.m_PWMTypeButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LabelOff;
            this.m_PWMTypeButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
                        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Fixed", new System.Drawing.Point(0, 0), true, ""),
                        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Variable", new System.Drawing.Point(0, 50), true, "")});
            this.m_PWMTypeButtonPad.Caption = "PWM Type";
            this.m_PWMTypeButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_PWMTypeButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.TopDown;
            this.m_PWMTypeButtonPad.Location = new System.Drawing.Point(29, 29);
            this.m_PWMTypeButtonPad.Name = "m_PWMTypeButtonPad";
            this.m_PWMTypeButtonPad.Size = new System.Drawing.Size(99, 104);
            this.m_PWMTypeButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
            this.m_PWMTypeButtonPad.TabIndex = 19;
            this.m_PWMTypeButtonPad.Text = "PWR:Config:AbstractDeviceLoss:Type:PWMType:ButtonPad";
            this.m_PWMTypeButtonPad.UICurrentEnum = 0;
            this.m_PWMTypeButtonPad.UICurrentStringValue = null;
            this.m_PWMTypeButtonPad.UIParamID = null;
            this.m_PWMTypeButtonPad.UIParamIndex = 0;
            this.m_PWMTypeButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.PWMType_ButtonClicked);
            // 
            // m_cursorGatingButtonPad
            // 
            this.m_cursorGatingButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.IndexingButtons;
            this.m_cursorGatingButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_cursorGatingButtonPad.ButtonImageList = null;
            this.m_cursorGatingButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LabelOff;
            this.m_cursorGatingButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
                        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("On", new System.Drawing.Point(0, 0), true, ""),
                        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Off", new System.Drawing.Point(0, 0), true, "")});
            this.m_cursorGatingButtonPad.Caption = "Cursor Gating";
            this.m_cursorGatingButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_cursorGatingButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.TopDown;
            this.m_cursorGatingButtonPad.Location = new System.Drawing.Point(159, 29);
            this.m_cursorGatingButtonPad.Name = "m_cursorGatingButtonPad";
            this.m_cursorGatingButtonPad.Size = new System.Drawing.Size(113, 104);
            this.m_cursorGatingButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
            this.m_cursorGatingButtonPad.TabIndex = 20;
            this.m_cursorGatingButtonPad.Text = "PWR:Config:AbstractDeviceLoss:Type:CursorGating:ButtonPad";
            this.m_cursorGatingButtonPad.UICurrentEnum = 0;
            this.m_cursorGatingButtonPad.UICurrentStringValue = null;
            this.m_cursorGatingButtonPad.UIParamID = null;
            this.m_cursorGatingButtonPad.UIParamIndex = 0;
            this.m_cursorGatingButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.CursorGating_ButtonClicked);
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Single;
            this.beltaraLine1.Location = new System.Drawing.Point(280, 19);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(1, 154);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 21;
            // 
            // m_deviceButtonPad
            // 
            this.m_deviceButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.IndexingButtons;
            this.m_deviceButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_deviceButtonPad.ButtonImageList = null;
            this.m_deviceButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LabelOff;
            this.m_deviceButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
                        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Auto", new System.Drawing.Point(0, 0), true, ""),
                        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("User", new System.Drawing.Point(0, 0), true, "")});
            this.m_deviceButtonPad.Caption = "Device";
            this.m_deviceButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_deviceButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.TopDown;
            this.m_deviceButtonPad.Location = new System.Drawing.Point(296, 29);
            this.m_deviceButtonPad.Name = "m_deviceButtonPad";
            this.m_deviceButtonPad.Size = new System.Drawing.Size(112, 107);
            this.m_deviceButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
            this.m_deviceButtonPad.TabIndex = 23;
            this.m_deviceButtonPad.Text = "PWR:Config:AbstractDeviceLoss:Type:Device:ButtonPad";
            this.m_deviceButtonPad.UICurrentEnum = 0;
            this.m_deviceButtonPad.UICurrentStringValue = null;
            this.m_deviceButtonPad.UIParamID = null;
            this.m_deviceButtonPad.UIParamIndex = 0;
            this.m_deviceButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.Device_ButtonClicked);
            // 
            // m_TypeDropDown
            // 
            this.m_TypeDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_TypeDropDown.Caption = "Type";
            this.m_TypeDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.LOCALCAPTION;
            this.m_TypeDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_TypeDropDown.Items = new string[] {
                "MOSFET",
                "BJT / IGBT"};
            this.m_TypeDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.LOCALCAPTION;
            this.m_TypeDropDown.Location = new System.Drawing.Point(432, 36);
            this.m_TypeDropDown.Name = "m_TypeDropDown";
            this.m_TypeDropDown.SelectedIndex = 0;
            this.m_TypeDropDown.Size = new System.Drawing.Size(104, 44);
            this.m_TypeDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DropDownOnly;
            this.m_TypeDropDown.TabIndex = 25;
            this.m_TypeDropDown.Text = "PWR:Config:AbstractDeviceLoss:Type:Type:DropDown";
            this.m_TypeDropDown.UICurrentEnum = 0;
            this.m_TypeDropDown.UICurrentEnumIndex = 0;
            this.m_TypeDropDown.UICurrentNumericValue = 0;
            this.m_TypeDropDown.UICurrentStringValue = "";
            this.m_TypeDropDown.UIParamID = null;
            this.m_TypeDropDown.UIParamIndex = -1;
            this.m_TypeDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.TypeDropDown_ChangedString);
            // 
            // m_RDSOnBeltaraDisplay
            // 
            this.m_RDSOnBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_RDSOnBeltaraDisplay.Caption = "RDS (on)";
            this.m_RDSOnBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.GLOBALCAPTION;
            this.m_RDSOnBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_RDSOnBeltaraDisplay.IncDecButtonEnable = false;
            this.m_RDSOnBeltaraDisplay.Location = new System.Drawing.Point(415, 97);
            this.m_RDSOnBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ConnectToStandardMPK;
            this.m_RDSOnBeltaraDisplay.Name = "m_RDSOnBeltaraDisplay";
            this.m_RDSOnBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_RDSOnBeltaraDisplay.TabIndex = 26;
            this.m_RDSOnBeltaraDisplay.Text = "PWR:Config:AbstractDeviceLoss: RDSOn:BeltaraDisplay";
            this.m_RDSOnBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_vceSATBeltaraDisplay
            // 
            this.m_vceSATBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_vceSATBeltaraDisplay.Caption = "Vce (SAT)";
            this.m_vceSATBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.GLOBALCAPTION;
            this.m_vceSATBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_vceSATBeltaraDisplay.IncDecButtonEnable = false;
            this.m_vceSATBeltaraDisplay.Location = new System.Drawing.Point(415, 97);
            this.m_vceSATBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ConnectToStandardMPK;
            this.m_vceSATBeltaraDisplay.Name = "m_vceSATBeltaraDisplay";
            this.m_vceSATBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_vceSATBeltaraDisplay.TabIndex = 27;
            this.m_vceSATBeltaraDisplay.Text = "PWR:Config:AbstractDeviceLoss:Type:VCE:BeltaraDisplay";
            this.m_vceSATBeltaraDisplay.UIParamIndex = 0;
            this.m_vceSATBeltaraDisplay.Visible = false;
            // 
            // m_onOffPanel
            // 
            this.m_onOffPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_onOffPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_onOffPanel.Controls.Add(this.m_edgeSourceUnitsDropDown);
            this.m_onOffPanel.Controls.Add(this.m_refLevelBeltaraDisplay);
            this.m_onOffPanel.Controls.Add(this.m_hysBeltaraDisplay);
            this.m_onOffPanel.Controls.Add(this.beltaraLabel2);
            this.m_onOffPanel.Controls.Add(this.m_VlevelBeltaraDisplay);
            this.m_onOffPanel.Controls.Add(this.m_IlevelBeltaraDisplay);
            this.m_onOffPanel.Controls.Add(this.beltaraLine2);
            this.m_onOffPanel.Controls.Add(this.m_deviceDropDown);
            this.m_onOffPanel.Controls.Add(this.beltaraLabel5);
            this.m_onOffPanel.Controls.Add(this.m_voltageTypeButtonPad);
            this.m_onOffPanel.Controls.Add(this.m_vgSourceDropDown);
            this.m_onOffPanel.Controls.Add(this.m_edgeSourceLabel);
            this.m_onOffPanel.Controls.Add(this.m_tonToffUnitsDropDown);
            this.m_onOffPanel.Location = new System.Drawing.Point(96, 0);
            this.m_onOffPanel.Name = "m_onOffPanel";
            this.m_onOffPanel.Size = new System.Drawing.Size(590, 190);
            this.m_onOffPanel.TabIndex = 1;
            this.m_onOffPanel.Text = "PWR:Config:AbstractDeviceLoss:OnOffLevel:Panel";
            // 
            // m_edgeSourceUnitsDropDown
            // 
            this.m_edgeSourceUnitsDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_edgeSourceUnitsDropDown.Caption = "Units";
            this.m_edgeSourceUnitsDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.LOCALCAPTION;
            this.m_edgeSourceUnitsDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_edgeSourceUnitsDropDown.Items = new string[] {
                "Percentage",
                "Absolute"};
            this.m_edgeSourceUnitsDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.LOCALCAPTION;
            this.m_edgeSourceUnitsDropDown.Location = new System.Drawing.Point(164, 28);
            this.m_edgeSourceUnitsDropDown.Name = "m_edgeSourceUnitsDropDown";
            this.m_edgeSourceUnitsDropDown.SelectedIndex = 0;
            this.m_edgeSourceUnitsDropDown.Size = new System.Drawing.Size(104, 44);
            this.m_edgeSourceUnitsDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DropDownOnly;
            this.m_edgeSourceUnitsDropDown.TabIndex = 27;
            this.m_edgeSourceUnitsDropDown.Text = "PWR:Config:AbstractDeviceLoss:OnOffLevel:Units1:DropDown";
            this.m_edgeSourceUnitsDropDown.UICurrentEnum = 0;
            this.m_edgeSourceUnitsDropDown.UICurrentEnumIndex = 0;
            this.m_edgeSourceUnitsDropDown.UICurrentNumericValue = 0;
            this.m_edgeSourceUnitsDropDown.UICurrentStringValue = "";
            this.m_edgeSourceUnitsDropDown.UIParamID = null;
            this.m_edgeSourceUnitsDropDown.UIParamIndex = -1;
            this.m_edgeSourceUnitsDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.EdgeSourceUnits_ChangedString);
            // 
            // m_refLevelBeltaraDisplay
            // 
            this.m_refLevelBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_refLevelBeltaraDisplay.Caption = "Ref Level";
            this.m_refLevelBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.GLOBALCAPTION;
            this.m_refLevelBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_refLevelBeltaraDisplay.IncDecButtonEnable = false;
            this.m_refLevelBeltaraDisplay.Location = new System.Drawing.Point(144, 82);
            this.m_refLevelBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ConnectToStandardMPK;
            this.m_refLevelBeltaraDisplay.Name = "m_refLevelBeltaraDisplay";
            this.m_refLevelBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
            this.m_refLevelBeltaraDisplay.TabIndex = 28;
            this.m_refLevelBeltaraDisplay.Text = "PWR:Config:AbstractDeviceLoss:OnOffLevel:RefLevel:BeltaraDisplay";
            this.m_refLevelBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_hysBeltaraDisplay
            // 
            this.m_hysBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_hysBeltaraDisplay.Caption = "Hysteresis";
            this.m_hysBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.GLOBALCAPTION;
            this.m_hysBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_hysBeltaraDisplay.IncDecButtonEnable = false;
            this.m_hysBeltaraDisplay.Location = new System.Drawing.Point(144, 138);
            this.m_hysBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ConnectToCrossCoupledMPK;
            this.m_hysBeltaraDisplay.Name = "m_hysBeltaraDisplay";
            this.m_hysBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_hysBeltaraDisplay.TabIndex = 29;
            this.m_hysBeltaraDisplay.Text = "PWR:Config:AbstractDeviceLoss:OnOffLevel:Hys:BeltaraDisplay";
            this.m_hysBeltaraDisplay.UIParamIndex = 0;
            // 
            // beltaraLabel2
            // 
            this.beltaraLabel2.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLabel2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.beltaraLabel2.Location = new System.Drawing.Point(378, 8);
            this.beltaraLabel2.Name = "beltaraLabel2";
            this.beltaraLabel2.Size = new System.Drawing.Size(128, 16);
            this.beltaraLabel2.TabIndex = 30;
            this.beltaraLabel2.Text = "Ton and Toff Levels";
            // 
            // m_VlevelBeltaraDisplay
            // 
            this.m_VlevelBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_VlevelBeltaraDisplay.Caption = "V-Level";
            this.m_VlevelBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.GLOBALCAPTION;
            this.m_VlevelBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_VlevelBeltaraDisplay.IncDecButtonEnable = false;
            this.m_VlevelBeltaraDisplay.Location = new System.Drawing.Point(442, 82);
            this.m_VlevelBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ConnectToStandardMPK;
            this.m_VlevelBeltaraDisplay.Name = "m_VlevelBeltaraDisplay";
            this.m_VlevelBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_VlevelBeltaraDisplay.TabIndex = 32;
            this.m_VlevelBeltaraDisplay.Text = "PWR:Config:AbstractDeviceLoss:OnOffLevel:Vlevel:BeltaraDisplay";
            this.m_VlevelBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_IlevelBeltaraDisplay
            // 
            this.m_IlevelBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_IlevelBeltaraDisplay.Caption = "I-Level";
            this.m_IlevelBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.GLOBALCAPTION;
            this.m_IlevelBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_IlevelBeltaraDisplay.IncDecButtonEnable = false;
            this.m_IlevelBeltaraDisplay.Location = new System.Drawing.Point(442, 138);
            this.m_IlevelBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ConnectToCrossCoupledMPK;
            this.m_IlevelBeltaraDisplay.Name = "m_IlevelBeltaraDisplay";
            this.m_IlevelBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_IlevelBeltaraDisplay.TabIndex = 33;
            this.m_IlevelBeltaraDisplay.Text = "PWR:Config:AbstractDeviceLoss:OnOffLevel:Ilevel:BeltaraDisplay";
            this.m_IlevelBeltaraDisplay.UIParamIndex = 0;
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Single;
            this.beltaraLine2.Location = new System.Drawing.Point(293, 16);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(1, 162);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 34;
            // 
            // m_deviceDropDown
            // 
            this.m_deviceDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_deviceDropDown.Caption = "Device";
            this.m_deviceDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.LOCALCAPTION;
            this.m_deviceDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_deviceDropDown.Items = new string[] {
                "N-Channel",
                "P-Channel"};
            this.m_deviceDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.LOCALCAPTION;
            this.m_deviceDropDown.Location = new System.Drawing.Point(323, 28);
            this.m_deviceDropDown.Name = "m_deviceDropDown";
            this.m_deviceDropDown.SelectedIndex = 0;
            this.m_deviceDropDown.Size = new System.Drawing.Size(104, 44);
            this.m_deviceDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DropDownOnly;
            this.m_deviceDropDown.TabIndex = 36;
            this.m_deviceDropDown.Text = "PWR:Config:AbstractDeviceLoss:OnOffLevel:Device:DropDown";
            this.m_deviceDropDown.UICurrentEnum = 0;
            this.m_deviceDropDown.UICurrentEnumIndex = 0;
            this.m_deviceDropDown.UICurrentNumericValue = 0;
            this.m_deviceDropDown.UICurrentStringValue = "";
            this.m_deviceDropDown.UIParamID = null;
            this.m_deviceDropDown.UIParamIndex = -1;
            this.m_deviceDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.Device_ChangedString);
            // 
            // beltaraLabel5
            // 
            this.beltaraLabel5.Image = ((System.Drawing.Image)(resources.GetObject("beltaraLabel5.Image")));
            this.beltaraLabel5.Location = new System.Drawing.Point(322, 104);
            this.beltaraLabel5.Name = "beltaraLabel5";
            this.beltaraLabel5.Size = new System.Drawing.Size(112, 64);
            this.beltaraLabel5.TabIndex = 38;
            // 
            // m_voltageTypeButtonPad
            // 
            this.m_voltageTypeButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.IndexingButtons;
            this.m_voltageTypeButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_voltageTypeButtonPad.ButtonImageList = null;
            this.m_voltageTypeButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LabelOff;
            this.m_voltageTypeButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
                        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Vsw", new System.Drawing.Point(0, 0), true, ""),
                        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Vg", new System.Drawing.Point(0, 0), true, "")});
            this.m_voltageTypeButtonPad.Caption = "Voltage Type";
            this.m_voltageTypeButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_voltageTypeButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.TopDown;
            this.m_voltageTypeButtonPad.Location = new System.Drawing.Point(29, 29);
            this.m_voltageTypeButtonPad.Name = "m_voltageTypeButtonPad";
            this.m_voltageTypeButtonPad.Size = new System.Drawing.Size(112, 104);
            this.m_voltageTypeButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
            this.m_voltageTypeButtonPad.TabIndex = 39;
            this.m_voltageTypeButtonPad.Text = "PWR:Config:AbstractDeviceLoss:OnOffLevel:VoltageType:ButtonPad";
            this.m_voltageTypeButtonPad.UICurrentEnum = 0;
            this.m_voltageTypeButtonPad.UICurrentStringValue = null;
            this.m_voltageTypeButtonPad.UIParamID = null;
            this.m_voltageTypeButtonPad.UIParamIndex = 0;
            this.m_voltageTypeButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.VoltageType_ButtonClicked);
            // 
            // m_vgSourceDropDown
            // 
            this.m_vgSourceDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_vgSourceDropDown.Caption = "Vg Source";
            this.m_vgSourceDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.LOCALCAPTION;
            this.m_vgSourceDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_vgSourceDropDown.Items = new string[] {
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
            this.m_vgSourceDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.LOCALCAPTION;
            this.m_vgSourceDropDown.Location = new System.Drawing.Point(35, 138);
            this.m_vgSourceDropDown.Name = "m_vgSourceDropDown";
            this.m_vgSourceDropDown.SelectedIndex = 2;
            this.m_vgSourceDropDown.Size = new System.Drawing.Size(80, 40);
            this.m_vgSourceDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DropDownOnly;
            this.m_vgSourceDropDown.TabIndex = 40;
            this.m_vgSourceDropDown.Text = "PWR:Config:AbstractDeviceLoss:OnOffLevel:VoltageSource:DropDown";
            this.m_vgSourceDropDown.UICurrentEnum = 0;
            this.m_vgSourceDropDown.UICurrentEnumIndex = 0;
            this.m_vgSourceDropDown.UICurrentNumericValue = 0;
            this.m_vgSourceDropDown.UICurrentStringValue = "";
            this.m_vgSourceDropDown.UIParamID = null;
            this.m_vgSourceDropDown.UIParamIndex = -1;
            this.m_vgSourceDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.VgSource_ChangedString);
            // 
            // m_edgeSourceLabel
            // 
            this.m_edgeSourceLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_edgeSourceLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_edgeSourceLabel.Location = new System.Drawing.Point(113, 8);
            this.m_edgeSourceLabel.Name = "m_edgeSourceLabel";
            this.m_edgeSourceLabel.Size = new System.Drawing.Size(80, 16);
            this.m_edgeSourceLabel.TabIndex = 41;
            this.m_edgeSourceLabel.Text = "Edge Source";
            // 
            // m_tonToffUnitsDropDown
            // 
            this.m_tonToffUnitsDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_tonToffUnitsDropDown.Caption = "Units";
            this.m_tonToffUnitsDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.LOCALCAPTION;
            this.m_tonToffUnitsDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_tonToffUnitsDropDown.Items = new string[] {
                "Percentage",
                "Absolute"};
            this.m_tonToffUnitsDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.LOCALCAPTION;
            this.m_tonToffUnitsDropDown.Location = new System.Drawing.Point(459, 28);
            this.m_tonToffUnitsDropDown.Name = "m_tonToffUnitsDropDown";
            this.m_tonToffUnitsDropDown.SelectedIndex = 0;
            this.m_tonToffUnitsDropDown.Size = new System.Drawing.Size(104, 44);
            this.m_tonToffUnitsDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DropDownOnly;
            this.m_tonToffUnitsDropDown.TabIndex = 42;
            this.m_tonToffUnitsDropDown.Text = "PWR:Config:AbstractDeviceLoss:OnOffLevel:Units2:DropDown";
            this.m_tonToffUnitsDropDown.UICurrentEnum = 0;
            this.m_tonToffUnitsDropDown.UICurrentEnumIndex = 0;
            this.m_tonToffUnitsDropDown.UICurrentNumericValue = 0;
            this.m_tonToffUnitsDropDown.UICurrentStringValue = "";
            this.m_tonToffUnitsDropDown.UIParamID = null;
            this.m_tonToffUnitsDropDown.UIParamIndex = -1;
            this.m_tonToffUnitsDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.TonToffUnits_ChangedString);
            // 
            // m_optionPanel
            // 
            this.m_optionPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_optionPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_optionPanel.Controls.Add(this.m_vgLevelBeltaraDisplay);
            this.m_optionPanel.Controls.Add(this.beltaraLine4);
            this.m_optionPanel.Controls.Add(this.m_objDetails1Button);
            this.m_optionPanel.Controls.Add(this.m_filterCurrentButton);
            this.m_optionPanel.Controls.Add(this.m_signalConditionButton);
            this.m_optionPanel.Controls.Add(this.m_switchONButton);
            this.m_optionPanel.Location = new System.Drawing.Point(96, 0);
            this.m_optionPanel.Name = "m_optionPanel";
            this.m_optionPanel.Size = new System.Drawing.Size(590, 190);
            this.m_optionPanel.TabIndex = 2;
            this.m_optionPanel.Text = "PWR:Config:AbstractDeviceLoss:Option:Panel";
            // 
            // m_vgLevelBeltaraDisplay
            // 
            this.m_vgLevelBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_vgLevelBeltaraDisplay.Caption = "Vg Level";
            this.m_vgLevelBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.GLOBALCAPTION;
            this.m_vgLevelBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_vgLevelBeltaraDisplay.IncDecButtonEnable = false;
            this.m_vgLevelBeltaraDisplay.Location = new System.Drawing.Point(153, 101);
            this.m_vgLevelBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ConnectToStandardMPK;
            this.m_vgLevelBeltaraDisplay.Name = "m_vgLevelBeltaraDisplay";
            this.m_vgLevelBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_vgLevelBeltaraDisplay.TabIndex = 37;
            this.m_vgLevelBeltaraDisplay.Text = "PWR:Config:AbstractDeviceLoss:Option:VgLevel:BeltaraDisplay";
            this.m_vgLevelBeltaraDisplay.UIParamIndex = 0;
            // 
            // beltaraLine4
            // 
            this.beltaraLine4.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.beltaraLine4.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine4.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Single;
            this.beltaraLine4.Location = new System.Drawing.Point(287, 15);
            this.beltaraLine4.Name = "beltaraLine4";
            this.beltaraLine4.Size = new System.Drawing.Size(1, 162);
            this.beltaraLine4.SQEName = "";
            this.beltaraLine4.TabIndex = 38;
            // 
            // m_objDetails1Button
            // 
           
            this.m_objDetails1Button.BackColor = System.Drawing.Color.Transparent;
            this.m_objDetails1Button.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
            this.m_objDetails1Button.ButtonText = "Details";
            this.m_objDetails1Button.Caption = "";
            this.m_objDetails1Button.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objDetails1Button.Location = new System.Drawing.Point(319, 59);
            this.m_objDetails1Button.Name = "m_objDetails1Button";
            this.m_objDetails1Button.Size = new System.Drawing.Size(65, 28);
            this.m_objDetails1Button.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
            this.m_objDetails1Button.TabIndex = 44;
            this.m_objDetails1Button.Text = "PWR:Config:AbstractDeviceLoss: Hint1:Button";
            this.m_objDetails1Button.UICurrentStringValue = null;
            this.m_objDetails1Button.UIParamID = null;
            this.m_objDetails1Button.UIParamIndex = 0;
            this.m_objDetails1Button.VectorImageSource = null;
            this.m_objDetails1Button.Click += new System.EventHandler(this.m_objDetails1Button_Click);
            // 
            // m_filterCurrentButton
            // 
            this.m_filterCurrentButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_filterCurrentButton.Location = new System.Drawing.Point(19, 61);
            this.m_filterCurrentButton.Name = "m_filterCurrentButton";
            this.m_filterCurrentButton.TabIndex = 45;
            this.m_filterCurrentButton.Text = "Filter Current";
            this.m_filterCurrentButton.Click += new System.EventHandler(this.m_filterCurrentButton_Click);
            // 
            // m_signalConditionButton
            // 
            this.m_signalConditionButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_signalConditionButton.Location = new System.Drawing.Point(19, 112);
            this.m_signalConditionButton.Name = "m_signalConditionButton";
            this.m_signalConditionButton.Size = new System.Drawing.Size(125, 24);
            this.m_signalConditionButton.TabIndex = 46;
            this.m_signalConditionButton.Text = "Signal Condition";
            this.m_signalConditionButton.Click += new System.EventHandler(this.m_signalConditionButton_Click);
            // 
            // m_switchONButton
            // 
            this.m_switchONButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_switchONButton.Location = new System.Drawing.Point(172, 61);
            this.m_switchONButton.Name = "m_switchONButton";
            this.m_switchONButton.TabIndex = 47;
            this.m_switchONButton.Text = "Switch ON";
            this.m_switchONButton.Click += new System.EventHandler(this.m_switchONButton_Click);
            // 
            // m_deskewButton
            // 
            this.m_deskewButton.BackColor = System.Drawing.Color.Transparent;
            this.m_deskewButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
            this.m_deskewButton.ButtonText = "Deskew";
            this.m_deskewButton.Caption = "Utility";
            this.m_deskewButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_deskewButton.Location = new System.Drawing.Point(699, 88);
            this.m_deskewButton.Name = "m_deskewButton";
            this.m_deskewButton.Size = new System.Drawing.Size(65, 48);
            this.m_deskewButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
            this.m_deskewButton.TabIndex = 2;
            this.m_deskewButton.Text = "PWR:Config:AbstractDeviceLoss:Deskew:Button";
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
            this.m_mathDestDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.LOCALCAPTION;
            this.m_mathDestDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_mathDestDropDown.Items = new string[] {
                "Math1",
                "Math2",
                "Math3",
                "Math4"};
            this.m_mathDestDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.LOCALCAPTION;
            this.m_mathDestDropDown.Location = new System.Drawing.Point(692, 152);
            this.m_mathDestDropDown.Name = "m_mathDestDropDown";
            this.m_mathDestDropDown.SelectedIndex = 0;
            this.m_mathDestDropDown.Size = new System.Drawing.Size(80, 56);
            this.m_mathDestDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DropDownOnly;
            this.m_mathDestDropDown.TabIndex = 38;
            this.m_mathDestDropDown.Text = "PWR:Config:AbstractDeviceLoss:MathDestination:DropDown";
            this.m_mathDestDropDown.UICurrentEnum = 0;
            this.m_mathDestDropDown.UICurrentEnumIndex = 0;
            this.m_mathDestDropDown.UICurrentNumericValue = 0;
            this.m_mathDestDropDown.UICurrentStringValue = "";
            this.m_mathDestDropDown.UIParamID = null;
            this.m_mathDestDropDown.UIParamIndex = -1;
            this.m_mathDestDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_mathDestDropDown_ChangeString);
            // 
            // AbstractDeviceLossConfigPane
            // 
            this.Controls.Add(this.m_mathDestDropDown);
            this.Controls.Add(this.m_deskewButton);
            this.Controls.Add(this.m_configTabbedPane);
            this.Name = "AbstractDeviceLossConfigPane";
            this.Size = new System.Drawing.Size(816, 256);
            this.m_configTabbedPane.ResumeLayout(false);
            this.m_TypePanel.ResumeLayout(false);
            this.m_onOffPanel.ResumeLayout(false);
            this.m_optionPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Private methods

        private void InitBeltaraDisplays()
        {
               #region RDSOnBeltaraDisplay
            this.m_RDSOnBeltaraDisplay.Model.ValueChangedEvent += new Zalrotor.Scope.Applications.UI.CommonControls.ValueChangedDelegate(this.UpdateDisplayValueInModel);
            this.m_RDSOnBeltaraDisplay.Model.MaximumValue = 100.0;
            this.m_RDSOnBeltaraDisplay.Model.MinimumValue = 0;
            this.m_RDSOnBeltaraDisplay.Model.Resolution = 0.001;
            this.m_RDSOnBeltaraDisplay.Model.FineResolution = 0.001;
            this.m_RDSOnBeltaraDisplay.Model.Units = "ohm";
            this.m_RDSOnBeltaraDisplay.Model.Value = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_VALUE;
            this.m_RDSOnBeltaraDisplay.UICurrentNumericValue = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_RDSON_VALUE;
            this.m_RDSOnBeltaraDisplay.UICurrentStringValue = "10";
            this.m_RDSOnBeltaraDisplay.UIParamIndex = 0;
            this.m_RDSOnBeltaraDisplay.Caption = "RDS(on)";
            this.m_RDSOnBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
            #endregion RDSOnBeltaraDisplay

            #region VCE_SAT
            this.m_vceSATBeltaraDisplay.Model.ValueChangedEvent += new Zalrotor.Scope.Applications.UI.CommonControls.ValueChangedDelegate(this.UpdateDisplayValueInModel);
            this.m_vceSATBeltaraDisplay.Model.MaximumValue = 50;
            this.m_vceSATBeltaraDisplay.Model.MinimumValue = 0.1;
            this.m_vceSATBeltaraDisplay.Model.Resolution = 1;
            this.m_vceSATBeltaraDisplay.Model.FineResolution = 1;
            this.m_vceSATBeltaraDisplay.Model.Units = "V";
            this.m_vceSATBeltaraDisplay.Model.Value = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VCE_VALUE;
            this.m_vceSATBeltaraDisplay.UICurrentNumericValue = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VCE_VALUE;
            this.m_vceSATBeltaraDisplay.UICurrentStringValue = "10";
            this.m_vceSATBeltaraDisplay.UIParamIndex = 0;
            this.m_vceSATBeltaraDisplay.Caption = "Vce (SAT)";
            this.m_vceSATBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
            #endregion VCE_SAT

            #region Ref Level
            this.m_refLevelBeltaraDisplay.Model.ValueChangedEvent += new Zalrotor.Scope.Applications.UI.CommonControls.ValueChangedDelegate(this.UpdateDisplayValueInModel);
            this.m_refLevelBeltaraDisplay.Model.MaximumValue = 90.0;
            this.m_refLevelBeltaraDisplay.Model.MinimumValue = 10.0;
            this.m_refLevelBeltaraDisplay.Model.Resolution = 10;
            this.m_refLevelBeltaraDisplay.Model.FineResolution = 10;
            this.m_refLevelBeltaraDisplay.Model.Units = "%";
            this.m_refLevelBeltaraDisplay.Model.Value = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL;
            this.m_refLevelBeltaraDisplay.UICurrentNumericValue = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL;
            this.m_refLevelBeltaraDisplay.UICurrentStringValue = "50";
            this.m_refLevelBeltaraDisplay.UIParamIndex = 0;
            this.m_refLevelBeltaraDisplay.Caption = "Ref Level";
            this.m_refLevelBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
            #endregion Ref Level

            #region Hysteresis
            this.m_hysBeltaraDisplay.Model.ValueChangedEvent += new Zalrotor.Scope.Applications.UI.CommonControls.ValueChangedDelegate(this.UpdateDisplayValueInModel);
            this.m_hysBeltaraDisplay.Model.MaximumValue = 40;
            this.m_hysBeltaraDisplay.Model.MinimumValue = 5;
            this.m_hysBeltaraDisplay.Model.Resolution = 10;
            this.m_hysBeltaraDisplay.Model.FineResolution = 10;
            this.m_hysBeltaraDisplay.Model.Units = "%";
            this.m_hysBeltaraDisplay.Model.Value = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_HYST_LEVEL;
            this.m_hysBeltaraDisplay.UICurrentNumericValue = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_HYST_LEVEL;
            this.m_hysBeltaraDisplay.UICurrentStringValue = "10";
            this.m_hysBeltaraDisplay.UIParamIndex = 0;
            this.m_hysBeltaraDisplay.Caption = "Hysteresis";
            this.m_hysBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
            #endregion Hysteresis

            #region V-Level
            this.m_VlevelBeltaraDisplay.Model.ValueChangedEvent += new Zalrotor.Scope.Applications.UI.CommonControls.ValueChangedDelegate(this.UpdateDisplayValueInModel);
            this.m_VlevelBeltaraDisplay.Model.MaximumValue = 90;
            this.m_VlevelBeltaraDisplay.Model.MinimumValue = 0.1;
            this.m_VlevelBeltaraDisplay.Model.Resolution = 1;
            this.m_VlevelBeltaraDisplay.Model.FineResolution = 1;
            this.m_VlevelBeltaraDisplay.Model.Units = "%";
            this.m_VlevelBeltaraDisplay.Model.Value = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_V_LEVEL;
            this.m_VlevelBeltaraDisplay.UICurrentNumericValue = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_V_LEVEL;
            this.m_VlevelBeltaraDisplay.UICurrentStringValue = "50";
            this.m_VlevelBeltaraDisplay.UIParamIndex = 0;
            this.m_VlevelBeltaraDisplay.Caption = "V-Level";
            this.m_VlevelBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
            #endregion V-Level

            #region I-Level
            this.m_IlevelBeltaraDisplay.Model.ValueChangedEvent += new Zalrotor.Scope.Applications.UI.CommonControls.ValueChangedDelegate(this.UpdateDisplayValueInModel);
            this.m_IlevelBeltaraDisplay.Model.MaximumValue = 90;
            this.m_IlevelBeltaraDisplay.Model.MinimumValue = 0.1;
            this.m_IlevelBeltaraDisplay.Model.Resolution = 1;
            this.m_IlevelBeltaraDisplay.Model.FineResolution = 1;
            this.m_IlevelBeltaraDisplay.Model.Units = "%";
            this.m_IlevelBeltaraDisplay.Model.Value = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_I_LEVEL;
            this.m_IlevelBeltaraDisplay.UICurrentNumericValue = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_PERCENTAGE_I_LEVEL;
            this.m_IlevelBeltaraDisplay.UICurrentStringValue = "10";
            this.m_IlevelBeltaraDisplay.UIParamIndex = 0;
            this.m_IlevelBeltaraDisplay.Caption = "I-Level";
            this.m_IlevelBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
            #endregion I-Level

            #region VgLevel
            this.m_vgLevelBeltaraDisplay.Model.ValueChangedEvent += new Zalrotor.Scope.Applications.UI.CommonControls.ValueChangedDelegate(this.UpdateDisplayValueInModel);
            this.m_vgLevelBeltaraDisplay.Model.MaximumValue = 100;
            this.m_vgLevelBeltaraDisplay.Model.MinimumValue = -100;
            this.m_vgLevelBeltaraDisplay.Model.Resolution = 1;
            this.m_vgLevelBeltaraDisplay.Model.FineResolution = 1;
            this.m_vgLevelBeltaraDisplay.Model.Units = "V";
            this.m_vgLevelBeltaraDisplay.Model.Value = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VG_LEVEL;
            this.m_vgLevelBeltaraDisplay.UICurrentNumericValue = DefaultValues_Fields.DEFAULT_SWITCHING_LOSS_VG_LEVEL;
            this.m_vgLevelBeltaraDisplay.UICurrentStringValue = "1.5";
            this.m_vgLevelBeltaraDisplay.UIParamIndex = 0;
            this.m_vgLevelBeltaraDisplay.Caption = "Vg Level";
            this.m_vgLevelBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
            #endregion VgLevel
        }
        #region Support Methods
        private void InitConnections()
        {
            GetModel().PropertyChange +=
                new PWRPropertyChangedEventHandler(
                    MeasConfig_PropertyChanged);
            PWR2App.Application.DataController.PowerDissipationAlgorithm.PropertyChange +=
                new PWRPropertyChangedEventHandler(
                    MeasConfig_PropertyChanged);
            PWR2App.Application.DataController.CommonInputsConfigInterface.PropertyChange +=
                new PWRPropertyChangedEventHandler(
                    this.Source_PropertyChanged);
        }
        private delegate void UIUpdateDelegate(object sender, double p_absValue);
        private void UpdateDisplayValueInModel(object sender, double p_Value)
        {
            if (this.InvokeRequired)
            {
                //we're not in the UI thread, so we need to call BeginInvoke
                UIUpdateDelegate UIupdate = new UIUpdateDelegate(UpdateDisplayValueInModel);
                this.BeginInvoke(UIupdate, new object[] { sender, p_Value });
                return;
            }

            if (sender != null)
            {
                PWRKnobControllerModel model = (PWRKnobControllerModel)sender;    
                if (model == this.m_refLevelBeltaraDisplay.Model)
                {
                    String switchingLossEdgeSourceType = GetModel().SwitchingLossEdgeLevelType;
                    if (PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_PERCENTAGE.Equals(switchingLossEdgeSourceType))
                    {
                        GetModel().SwitchingLossPercentageRefLevel = p_Value;
                    }
                    else if (PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_ABSOLUTE.Equals(switchingLossEdgeSourceType))
                    {
                        GetModel().SwitchingLossAbsoluteRefLevel = p_Value;
                    }
                }
                else if (model == this.m_hysBeltaraDisplay.Model)
                {
                    String switchingLossEdgeSourceType = GetModel().SwitchingLossEdgeLevelType;
                    if (PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_PERCENTAGE.Equals(switchingLossEdgeSourceType))
                    {
                        GetModel().SwitchingLossPercentageHystLevel = p_Value;
                    }
                    else if (PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_ABSOLUTE.Equals(switchingLossEdgeSourceType))
                    {
                        GetModel().SwitchingLossAbsoluteHystLevel = p_Value;
                    }
                }               
                else if (model == this.m_RDSOnBeltaraDisplay.Model)
                {
                    GetModel().SwitchingLossRdsON = p_Value;                    
                } 
                else if (model == this.m_IlevelBeltaraDisplay.Model)
                {
                    String switchingLossVnILevelType = GetModel().SwitchingLossVnILevelType;
                    if (PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE.Equals(switchingLossVnILevelType))
                    {
                        GetModel().SwitchingLossPercentageILevel = p_Value;
                    }
                    else if (PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_ABSOLUTE.Equals(switchingLossVnILevelType))
                    {
                        GetModel().SwitchingLossAbsoluteILevel = p_Value;
                    }
                } 
                else if (model == this.m_VlevelBeltaraDisplay.Model)
                {
                    String switchingLossVnILevelType = GetModel().SwitchingLossVnILevelType;
                    if (PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE.Equals(switchingLossVnILevelType))
                    {
                        GetModel().SwitchingLossPercentageVLevel = p_Value;
                    }
                    else if (PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_ABSOLUTE.Equals(switchingLossVnILevelType))
                    {
                        GetModel().SwitchingLossAbsoluteVLevel = p_Value;
                    }
                } 
                else if (model == this.m_vceSATBeltaraDisplay.Model)
                {
                    GetModel().SwitchingLossVCEValue = p_Value;
                }
                else if (model == this.m_vgLevelBeltaraDisplay.Model)
                {
                    GetModel().SwitchingLossvgLevel = p_Value;                    
                }
            }
        }
        private void PWMType_ButtonClicked(object p_objParent, EventArgs e)
        {
            String str = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;
            bool enabled = str.Equals(PWM_VARIABLE) ? true : false;
            GetModel().SwitchingLossPFCEnabled = enabled;                        
        }
        private void CursorGating_ButtonClicked(object p_objParent, EventArgs e)
        {
            String str = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;
            bool enabled = str.Equals(CURSOR_GATING_ON) ? true : false;
            GetModel().SwitchingLossCursorGatingEnabled = enabled;            
        }
        private void Device_ButtonClicked(object p_objParent, EventArgs e)
        {
            String str = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;
            bool enabled = str.Equals(DEVICE_USER) ? true : false;
            GetModel().SwitchingLossrdsOnValueEnabled = enabled;
        }
    
        /// <summary>
        /// This method updates the Device Type in the model
        /// </summary>
        private void TypeDropDown_ChangedString(object p_objParent, String p_strValue)
        {
            GetModel().SwitchingLossDeviceType = p_strValue;
        }

        /// <summary>
        /// This method updates the selected item in Vg source drop down based on the Gate Source
        /// </summary>
        private void UpdateVgSourceDropDown()
        {
            String commonSourceType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
            String source = PWR2App.Application.DataController.CommonInputsConfigInterface.GateSource;
            int index = FindItemInDropDown(m_vgSourceDropDown, source);
            if (index >= 0)
            {
                m_vgSourceDropDown.SelectedIndex = index;
            }
            else
            {
                m_vgSourceDropDown.SelectedIndex = 2;
            }
        }
        private void VoltageType_ButtonClicked(object p_objParent, EventArgs e)
        {
            String str = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;

            GetModel().SwitchingLossGateVoltage = str.Equals(VG) ? true : false;

            if (str.Equals(VG)) UpdateVgSourceDropDown();
        }

        private void VgSource_ChangedString(object p_objParent, String p_strValue)
        {   
            if (!PWR2App.Application.DataController.CommonInputsConfigInterface.GateSource.Equals(p_strValue))
                PWR2App.Application.DataController.CommonInputsConfigInterface.GateSource = p_strValue;
        }
        private void EdgeSourceUnits_ChangedString(object p_objParent, String p_strValue)
        {
            GetModel().SwitchingLossEdgeLevelType = p_strValue;
        }
        private void Device_ChangedString(object p_objParent, String p_strValue)
        {
            GetModel().SwitchingLossNPchannel = p_strValue;
        }
        private void TonToffUnits_ChangedString(object p_objParent, String p_strValue)
        {
            GetModel().SwitchingLossVnILevelType = p_strValue;
        }
        private void m_filterCurrentButton_Click(object sender, System.EventArgs e)
        {
            GetModel().SwitchingLossFilterEnabled = this.m_filterCurrentButton.Checked;          
        }
        private void m_signalConditionButton_Click(object sender, System.EventArgs e)
        {
            GetModel().SwitchingLossSignalConditionEnabled = this.m_signalConditionButton.Checked;
        }

        private void m_switchONButton_Click(object sender, System.EventArgs e)
        {
            GetModel().SwitchingLossswitchOnEnabled = this.m_switchONButton.Checked;
        }

        private void m_deskewButton_Click(object sender, System.EventArgs e)
        {
            if (!PWR2App.NoAIL)
            {
                PWRBeltaraApplication appCtrl = Zalrotor.Scope.Applications.AILClassLibrary.AILClass.Instance.GetApplication(PWR2App.Application.AppName) as PWRBeltaraApplication;
                PWRAppCW appCW = appCtrl.GetControlWindow() as PWRAppCW;
                appCW.SetDeskewConfigPaneVisible(true);
            }
            else
            {
                PWRAppCW.AppCW.SetDeskewConfigPaneVisible(true);

            }
            
        }
        private void m_mathDestDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            PWR2App.Application.DataController.PowerDissipationAlgorithm.PowerEnergyMathWaveformDestination = p_strValue;
        }        
        private void LocateControls(BeltaraButtonPad p_controls, String p_id, bool p_bool)
        {
            foreach (Control c in p_controls.Controls)
            {
                if (c is BeltaraRadioButton)
                {
                    BeltaraRadioButton button = (BeltaraRadioButton)c;
                    if (button.ButtonText.Equals(p_id))
                    {
                        button.Checked = p_bool;
                    }
                }
            }
        }

        /// <summary>
        /// This method gets the Meas configuration with updated values whenever the model changes
        /// </summary>
        private void MeasConfig_PropertyChanged(System.Object sender,
                    PWRPropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                //we're not in the UI thread, so we need to call BeginInvoke
                this.BeginInvoke(new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged),
                new object[] { sender, e });
                return;
            }

            String property = e.PropertyName;            
            if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_SIGNAL_CONDITION_ENABLED))
            {
                bool sigCond = GetModel().SwitchingLossSignalConditionEnabled;
                m_signalConditionButton.Checked = sigCond;
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_CURSOR_GATING_ENABLED))
            {
                bool cursorGating = GetModel().SwitchingLossCursorGatingEnabled;
                LocateControls(m_cursorGatingButtonPad, cursorGating ? CURSOR_GATING_ON : CURSOR_GATING_OFF, true);
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_PFC_ENABLED))
            {
                bool pfc = GetModel().SwitchingLossPFCEnabled;
                LocateControls(m_PWMTypeButtonPad, pfc ? PWM_VARIABLE : PWM_FIXED, true);
            }            
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_EDGE_SOURCE))
            {
                return;
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_GATE_VOLTAGE))
            {
                bool isVg = GetModel().SwitchingLossGateVoltage;
                LocateControls(m_voltageTypeButtonPad, isVg ? VG : VSW, true);
                ValidateOnVoltageTypeChange();
            }            
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_EDGE_LEVEL_TYPE))
            {
                String edgeLevelType = GetModel().SwitchingLossEdgeLevelType;
                int index = FindItemInDropDown(m_edgeSourceUnitsDropDown, edgeLevelType);
                m_edgeSourceUnitsDropDown.SelectedIndex = (index > -1 ? index : 0);
                if (PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_PERCENTAGE.Equals(edgeLevelType))
                {
                    PWR2App.Application.ChangeBeltaraDisplayUnits(m_refLevelBeltaraDisplay, 10.0, 90.0, 10.0, 10.0, GetModel().SwitchingLossPercentageRefLevel, "%");
                    PWR2App.Application.ChangeBeltaraDisplayUnits(m_hysBeltaraDisplay, 5.0, 40.0, 10.0, 10.0, GetModel().SwitchingLossPercentageHystLevel, "%");
                }
                else if (PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_ABSOLUTE.Equals(edgeLevelType))
                {
                    PWR2App.Application.ChangeBeltaraDisplayUnits(m_refLevelBeltaraDisplay, -5990.0, 5990.0, 0.01, 0.01, GetModel().SwitchingLossAbsoluteRefLevel, "V");
                    PWR2App.Application.ChangeBeltaraDisplayUnits(m_hysBeltaraDisplay, 0, 3000.0, 0.01, 0.01, GetModel().SwitchingLossAbsoluteHystLevel, "V");

                }
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_RDSON_VALUE))
            {
                m_RDSOnBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                m_RDSOnBeltaraDisplay.Model.Value = GetModel().SwitchingLossRdsON;
                m_RDSOnBeltaraDisplay.Model.KeypadMode = false ;  
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_PERCENTAGE_REF_LEVEL))
            {
                m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                m_refLevelBeltaraDisplay.Model.Value = GetModel().SwitchingLossPercentageRefLevel;
                m_refLevelBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_PERCENTAGE_HYST_LEVEL))
            {

                m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                m_hysBeltaraDisplay.Model.Value = GetModel().SwitchingLossPercentageHystLevel;
                m_hysBeltaraDisplay.Model.KeypadMode = false; 
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_ABSOLUTE_REF_LEVEL))
            {
                m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                m_refLevelBeltaraDisplay.Model.Value = GetModel().SwitchingLossAbsoluteRefLevel;
                m_refLevelBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_ABSOLUTE_HYST_LEVEL))
            {
                m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode ;
                m_hysBeltaraDisplay.Model.Value = GetModel().SwitchingLossAbsoluteHystLevel;
                m_hysBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_FILTER_ENABLED))
            {
                m_filterCurrentButton.Checked = GetModel().SwitchingLossFilterEnabled;
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_NPCHANNEL))
            {
                String devicePolarity = GetModel().SwitchingLossNPchannel;
                int index = FindItemInDropDown(m_deviceDropDown, devicePolarity);
                m_deviceDropDown.SelectedIndex = (index > -1 ? index : 0);
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_RDSON_VALUE_ENABLED))
            {
                bool rdsOnEnable = GetModel().SwitchingLossrdsOnValueEnabled;
                LocateControls(m_deviceButtonPad, rdsOnEnable ? DEVICE_USER : DEVICE_AUTO, true);
                m_TypeDropDown.Enabled = rdsOnEnable;
                m_RDSOnBeltaraDisplay.Enabled = rdsOnEnable;
                m_vceSATBeltaraDisplay.Enabled = rdsOnEnable; 
                GetModel().SwitchingLossDeviceType = PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_MOSFET;
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_VNI_LEVEL_TYPE))
            {
                String tonToffUnit = GetModel().SwitchingLossVnILevelType;
                int index = FindItemInDropDown(m_tonToffUnitsDropDown, tonToffUnit);
                m_tonToffUnitsDropDown.SelectedIndex = (index > -1 ? index : 0);
                if (PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE.Equals(tonToffUnit))
                {
                    PWR2App.Application.ChangeBeltaraDisplayUnits(m_VlevelBeltaraDisplay, 0.1, 90.0, 1.0, 1.0, GetModel().SwitchingLossPercentageVLevel, "%");
                    PWR2App.Application.ChangeBeltaraDisplayUnits(m_IlevelBeltaraDisplay, 0.1, 90.0, 1.0, 1.0, GetModel().SwitchingLossPercentageILevel, "%");
                }
                else if (PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_ABSOLUTE.Equals(tonToffUnit))
                {
                    PWR2App.Application.ChangeBeltaraDisplayUnits(m_VlevelBeltaraDisplay, -5990.0, 5990.0, 0.01, 0.01, GetModel().SwitchingLossAbsoluteVLevel, "V");
                    PWR2App.Application.ChangeBeltaraDisplayUnits(m_IlevelBeltaraDisplay, -100, 100, 0.01, 0.01, GetModel().SwitchingLossAbsoluteILevel, "A");
                }
            }            
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_PERCENTAGE_I_LEVEL))
            {
                m_IlevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                m_IlevelBeltaraDisplay.Model.Value = GetModel().SwitchingLossPercentageILevel;
                m_IlevelBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_PERCENTAGE_V_LEVEL))
            {
                m_VlevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                m_VlevelBeltaraDisplay.Model.Value = GetModel().SwitchingLossPercentageVLevel;
                m_VlevelBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_ABSOLUTE_I_LEVEL))
            {
                m_IlevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                m_IlevelBeltaraDisplay.Model.Value = GetModel().SwitchingLossAbsoluteILevel;
                m_IlevelBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_ABSOLUTE_V_LEVEL))
            {
                m_VlevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                m_VlevelBeltaraDisplay.Model.Value = GetModel().SwitchingLossAbsoluteVLevel;
                m_VlevelBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_DEVICE_TYPE))
            {
                String switchDeviceType = GetModel().SwitchingLossDeviceType;
                int index = FindItemInDropDown(m_TypeDropDown, switchDeviceType);
                m_TypeDropDown.SelectedIndex = (index > -1 ? index : 0);
                bool isMosfet = PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_MOSFET.Equals(switchDeviceType) ? true : false;
                m_RDSOnBeltaraDisplay.Visible = isMosfet;
                m_vceSATBeltaraDisplay.Visible = !isMosfet;
            } 
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_VCE_VALUE))
            {
                m_vceSATBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode ;
                m_vceSATBeltaraDisplay.Model.Value = GetModel().SwitchingLossVCEValue;
                m_vceSATBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_SWITCH_ON_ENABLED))
            {
                bool switchOn = GetModel().SwitchingLossswitchOnEnabled;
                m_switchONButton.Checked = switchOn;
                m_vgLevelBeltaraDisplay.Enabled = switchOn;
            }
            else if (property.Equals(PropertyNameConstants.SWITCHING_LOSS_VG_LEVEL))
            {
                m_vgLevelBeltaraDisplay.Model.KeypadMode =  PWR2App.Application.InStressMode;
                m_vgLevelBeltaraDisplay.Model.Value = GetModel().SwitchingLossvgLevel;
                m_vgLevelBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (property.Equals(PropertyNameConstants.POWER_ENERGY_MATH_WAVEFORM_DESTINATION))
            {
                String mathDest = (String)e.NewValue;
                int index = FindItemInDropDown(m_mathDestDropDown, mathDest);
                m_mathDestDropDown.SelectedIndex = (index > -1 ? index : 0);
            }
        }

        private void Source_PropertyChanged(System.Object sender, PWRPropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                //we're not in the UI thread, so we need to call BeginInvoke
                this.BeginInvoke(new PWRPropertyChangedEventHandler(Source_PropertyChanged),
                new object[] { sender, e });
                return;
            }

            String property = e.PropertyName;
            if (property.Equals(CommonInputsConfigInterface_Fields.GATE_SOURCE_PROP_CHANGE))
            {
                String gateSource = (String)e.NewValue;
                int selIndex = FindItemInDropDown(m_vgSourceDropDown, gateSource);
                if (selIndex >= 0) m_vgSourceDropDown.SelectedIndex = selIndex;
            }
            else if (property.Equals(CommonInputsConfigInterface_Fields.COMMON_CONFIG_SOURCE_TYPE))
            {
                String commonSource = (String)e.NewValue;
                if (commonSource.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
                {
                    m_vgSourceDropDown.Items = Constants_Fields.CHANNELS_LIVE_MATH;
                }
                else
                {
                    m_vgSourceDropDown.Items = Constants_Fields.CHANNELS_REF;
                }
                m_vgSourceDropDown.SelectedIndex = 2;
            }

        }
        private void ValidateOnVoltageTypeChange()
        {
            bool isVg = GetModel().SwitchingLossGateVoltage;
            m_vgSourceDropDown.Enabled = isVg ;
            if (isVg)
            {
                m_filterCurrentButton.Enabled = false;
                m_switchONButton.Enabled = true;
                m_vgLevelBeltaraDisplay.Enabled = m_switchONButton.Checked;
            }
            else
            {
                m_filterCurrentButton.Enabled = true;
                m_switchONButton.Enabled = false;
                m_vgLevelBeltaraDisplay.Enabled = false;
            }
        }
        private int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem)
        {
            String[] items = p_dropDown.Items;
            int index = -1;
            for (int i = 0; i <= items.Length - 1; i++)
            {
                String item = items[i];
                if (item.Equals(p_findItem))
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        #endregion
        private void m_objDetailsButton_Click(object sender, EventArgs e)
        {
            this.m_objDetailsMessageOCW.Size = new System.Drawing.Size(416, 296);
            this.m_objDetailsMessageOCW.InfoText = "Select PWM Type - Variable option when the Switching Device operates with a variable Duty Cycle and with or without in DCM (Discontinous conduction mode).\r\n" +
                                                    "For this analysis, Edge-Source used is the Gate Drive signal which can be selected in the \"On-Off Level\" tab.";
            this.m_objDetailsMessageOCW.Visible = true;
            this.m_objDetailsMessageOCW.BringToFront();
        }
        protected virtual void m_objDetails1Button_Click(object sender, EventArgs e)
        {
            this.m_objDetailsMessageOCW.Size = new System.Drawing.Size(416, 296);
            this.m_objDetailsMessageOCW.InfoText = "Signal Condition:\r\n" +
                "Makes switch current zero after switch OFF to next switch ON.\r\n\r\n" +
                "Filter Current:\r\n" +
                "Select this option if switch current has ringing at the low levels during switch ON.\r\n\r\n" +
                "Switch ON:\r\n" +
                "Select this option to change the default value for the start of SwitchON.  The default value is taken as 5% of max of Vg or 1.5V of Vg, whichever is earlier in time.";
            this.m_objDetailsMessageOCW.Visible = true;
            this.m_objDetailsMessageOCW.BringToFront();
        }
        #endregion
    }
}
