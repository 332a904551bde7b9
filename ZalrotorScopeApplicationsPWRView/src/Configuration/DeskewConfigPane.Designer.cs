namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
	partial class DeskewConfigPane
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_beltaraLine1;
		protected Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
		private Zalrotor.Scope.Applications.UI.CommonControls.TabEx m_configTabbedPane;
		private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_hysBeltaraDisplay;
		private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_refLevelBeltaraDisplay;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel1;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel3;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel4;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine3;
		protected Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_edgeTypeButtonPad;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine4;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine5;
		private Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx m_StaticPanel;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_dynFromLabel;
		private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_staticFromProbeDropDown;
		private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_staticToProbeDropDown;
		private Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx m_RealTimePanel;
		private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_backButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_staticToSourceDropDown;
		private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_staticFromSourceDropDown;
		private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_realTimeToDropDown;
		private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_realTimeFromDropDown;
		protected Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_sourceButtonPad;
		protected Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objDetailsButton;
		private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objEdgesBeltaraDisplay;
		private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objToHysBeltaraDisplay;
		private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objToRefLevelBeltaraDisplay;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_objHintLabel;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// This Code is automatically generated from GUI builder.
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeskewConfigPane));
            this.m_configTabbedPane = new Zalrotor.Scope.Applications.UI.CommonControls.TabEx();
            this.m_StaticPanel = new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx();
            this.m_objHintLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.beltaraLabel3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.beltaraLabel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_staticToProbeDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_staticToSourceDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_staticFromProbeDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_staticFromSourceDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_RealTimePanel = new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx();
            this.m_objEdgesBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.beltaraLine5 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine4 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_sourceButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.beltaraLine3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objToRefLevelBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_objToHysBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.beltaraLabel4 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_realTimeToDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_realTimeFromDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_refLevelBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_hysBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_dynFromLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_edgeTypeButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_backButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_objDetailsButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_configTabbedPane.SuspendLayout();
            this.m_StaticPanel.SuspendLayout();
            this.m_RealTimePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_configTabbedPane
            // 
            this.m_configTabbedPane.BackColor = System.Drawing.Color.Transparent;
            this.m_configTabbedPane.Controls.Add(this.m_StaticPanel);
            this.m_configTabbedPane.Controls.Add(this.m_RealTimePanel);
            this.m_configTabbedPane.Location = new System.Drawing.Point(1, 50);
            this.m_configTabbedPane.Name = "m_configTabbedPane";
            this.m_configTabbedPane.Size = new System.Drawing.Size(687, 192);
            this.m_configTabbedPane.TabIndex = 1;
            this.m_configTabbedPane.Tabs = ((System.Collections.IEnumerator)(resources.GetObject("m_configTabbedPane.Tabs")));
            this.m_configTabbedPane.Text = "PWR:Config:AbstractDeviceLoss:TabbedPane";
            // 
            // m_StaticPanel
            // 
            this.m_StaticPanel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.m_StaticPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_StaticPanel.Controls.Add(this.m_objHintLabel);
            this.m_StaticPanel.Controls.Add(this.beltaraLabel3);
            this.m_StaticPanel.Controls.Add(this.beltaraLabel1);
            this.m_StaticPanel.Controls.Add(this.m_staticToProbeDropDown);
            this.m_StaticPanel.Controls.Add(this.m_staticToSourceDropDown);
            this.m_StaticPanel.Controls.Add(this.m_staticFromProbeDropDown);
            this.m_StaticPanel.Controls.Add(this.m_staticFromSourceDropDown);
            this.m_StaticPanel.Controls.Add(this.m_beltaraLine1);
            this.m_StaticPanel.Controls.Add(this.beltaraLine1);
            this.m_StaticPanel.Location = new System.Drawing.Point(96, 0);
            this.m_StaticPanel.Name = "m_StaticPanel";
            this.m_StaticPanel.Size = new System.Drawing.Size(590, 190);
            this.m_StaticPanel.TabIndex = 0;
            this.m_StaticPanel.Text = "PWR:Config:Deskew:Static:Panel";
            // 
            // m_objHintLabel
            // 
            this.m_objHintLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_objHintLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objHintLabel.Location = new System.Drawing.Point(408, 64);
            this.m_objHintLabel.Name = "m_objHintLabel";
            this.m_objHintLabel.Size = new System.Drawing.Size(168, 40);
            this.m_objHintLabel.TabIndex = 47;
            this.m_objHintLabel.Text = @"Hint:                               Press Single to perform Deskew.";
            // 
            // beltaraLabel3
            // 
            this.beltaraLabel3.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLabel3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.beltaraLabel3.Location = new System.Drawing.Point(284, 24);
            this.beltaraLabel3.Name = "beltaraLabel3";
            this.beltaraLabel3.Size = new System.Drawing.Size(24, 16);
            this.beltaraLabel3.TabIndex = 46;
            this.beltaraLabel3.Text = "To";
            // 
            // beltaraLabel1
            // 
            this.beltaraLabel1.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLabel1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.beltaraLabel1.Location = new System.Drawing.Point(81, 24);
            this.beltaraLabel1.Name = "beltaraLabel1";
            this.beltaraLabel1.Size = new System.Drawing.Size(40, 16);
            this.beltaraLabel1.TabIndex = 45;
            this.beltaraLabel1.Text = "From";
            // 
            // m_staticToProbeDropDown
            // 
            this.m_staticToProbeDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_staticToProbeDropDown.Caption = "Probe";
            this.m_staticToProbeDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NoCaption;
            this.m_staticToProbeDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_staticToProbeDropDown.Items = new string[] {
        "Percentage",
        "Absolute"};
            this.m_staticToProbeDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NoCaption;
            this.m_staticToProbeDropDown.Location = new System.Drawing.Point(208, 104);
            this.m_staticToProbeDropDown.Name = "m_staticToProbeDropDown";
            this.m_staticToProbeDropDown.SelectedIndex = 0;
            this.m_staticToProbeDropDown.Size = new System.Drawing.Size(184, 44);
            this.m_staticToProbeDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Small;
            this.m_staticToProbeDropDown.TabIndex = 43;
            this.m_staticToProbeDropDown.Text = "PWR:Config:Static:To:Probe:DropDown";
            this.m_staticToProbeDropDown.UICurrentEnum = ((long)(0));
            this.m_staticToProbeDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_staticToProbeDropDown.UICurrentNumericValue = ((object)(0));
            this.m_staticToProbeDropDown.UICurrentStringValue = "";
            this.m_staticToProbeDropDown.UIParamID = null;
            this.m_staticToProbeDropDown.UIParamIndex = -1;
            this.m_staticToProbeDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_staticToProbeDropDown_ChangeString);
            // 
            // m_staticToSourceDropDown
            // 
            this.m_staticToSourceDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_staticToSourceDropDown.Caption = "Source";
            this.m_staticToSourceDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NoCaption;
            this.m_staticToSourceDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_staticToSourceDropDown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4"};
            this.m_staticToSourceDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NoCaption;
            this.m_staticToSourceDropDown.Location = new System.Drawing.Point(257, 48);
            this.m_staticToSourceDropDown.Name = "m_staticToSourceDropDown";
            this.m_staticToSourceDropDown.SelectedIndex = 1;
            this.m_staticToSourceDropDown.Size = new System.Drawing.Size(80, 40);
            this.m_staticToSourceDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Small;
            this.m_staticToSourceDropDown.TabIndex = 44;
            this.m_staticToSourceDropDown.Text = "PWR:Config:Static:To:Source:DropDown";
            this.m_staticToSourceDropDown.UICurrentEnum = ((long)(0));
            this.m_staticToSourceDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_staticToSourceDropDown.UICurrentNumericValue = ((object)(0));
            this.m_staticToSourceDropDown.UICurrentStringValue = "";
            this.m_staticToSourceDropDown.UIParamID = null;
            this.m_staticToSourceDropDown.UIParamIndex = -1;
            this.m_staticToSourceDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_staticToSource_ChangeString);
            // 
            // m_staticFromProbeDropDown
            // 
            this.m_staticFromProbeDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_staticFromProbeDropDown.Caption = "Probe";
            this.m_staticFromProbeDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NoCaption;
            this.m_staticFromProbeDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_staticFromProbeDropDown.Items = new string[] {
        "TCPA400 w/ TCP312XL ",
        "Absolute"};
            this.m_staticFromProbeDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NoCaption;
            this.m_staticFromProbeDropDown.Location = new System.Drawing.Point(8, 104);
            this.m_staticFromProbeDropDown.Name = "m_staticFromProbeDropDown";
            this.m_staticFromProbeDropDown.SelectedIndex = 0;
            this.m_staticFromProbeDropDown.Size = new System.Drawing.Size(184, 44);
            this.m_staticFromProbeDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Small;
            this.m_staticFromProbeDropDown.TabIndex = 41;
            this.m_staticFromProbeDropDown.Text = "PWR:Config:Static:From:Probe:DropDown";
            this.m_staticFromProbeDropDown.UICurrentEnum = ((long)(0));
            this.m_staticFromProbeDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_staticFromProbeDropDown.UICurrentNumericValue = ((object)(0));
            this.m_staticFromProbeDropDown.UICurrentStringValue = "";
            this.m_staticFromProbeDropDown.UIParamID = null;
            this.m_staticFromProbeDropDown.UIParamIndex = -1;
            this.m_staticFromProbeDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_staticFromProbeDropDown_ChangeString);
            // 
            // m_staticFromSourceDropDown
            // 
            this.m_staticFromSourceDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_staticFromSourceDropDown.Caption = "Source";
            this.m_staticFromSourceDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NoCaption;
            this.m_staticFromSourceDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_staticFromSourceDropDown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4"};
            this.m_staticFromSourceDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NoCaption;
            this.m_staticFromSourceDropDown.Location = new System.Drawing.Point(61, 48);
            this.m_staticFromSourceDropDown.Name = "m_staticFromSourceDropDown";
            this.m_staticFromSourceDropDown.SelectedIndex = 0;
            this.m_staticFromSourceDropDown.Size = new System.Drawing.Size(80, 40);
            this.m_staticFromSourceDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Small;
            this.m_staticFromSourceDropDown.TabIndex = 42;
            this.m_staticFromSourceDropDown.Text = "PWR:Config:Static:From:Source:DropDown";
            this.m_staticFromSourceDropDown.UICurrentEnum = ((long)(0));
            this.m_staticFromSourceDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_staticFromSourceDropDown.UICurrentNumericValue = ((object)(0));
            this.m_staticFromSourceDropDown.UICurrentStringValue = "";
            this.m_staticFromSourceDropDown.UIParamID = null;
            this.m_staticFromSourceDropDown.UIParamIndex = -1;
            this.m_staticFromSourceDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_staticFromSource_ChangeString);
            // 
            // m_beltaraLine1
            // 
            this.m_beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.m_beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_beltaraLine1.Location = new System.Drawing.Point(200, 19);
            this.m_beltaraLine1.Name = "m_beltaraLine1";
            this.m_beltaraLine1.Size = new System.Drawing.Size(1, 154);
            this.m_beltaraLine1.SQEName = "";
            this.m_beltaraLine1.TabIndex = 16;
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine1.Location = new System.Drawing.Point(400, 24);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(1, 154);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 21;
            // 
            // m_RealTimePanel
            // 
            this.m_RealTimePanel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.m_RealTimePanel.BackColor = System.Drawing.Color.Transparent;
            this.m_RealTimePanel.Controls.Add(this.m_objEdgesBeltaraDisplay);
            this.m_RealTimePanel.Controls.Add(this.beltaraLine5);
            this.m_RealTimePanel.Controls.Add(this.beltaraLine4);
            this.m_RealTimePanel.Controls.Add(this.m_sourceButtonPad);
            this.m_RealTimePanel.Controls.Add(this.beltaraLine3);
            this.m_RealTimePanel.Controls.Add(this.m_objToRefLevelBeltaraDisplay);
            this.m_RealTimePanel.Controls.Add(this.m_objToHysBeltaraDisplay);
            this.m_RealTimePanel.Controls.Add(this.beltaraLabel4);
            this.m_RealTimePanel.Controls.Add(this.m_realTimeToDropDown);
            this.m_RealTimePanel.Controls.Add(this.m_realTimeFromDropDown);
            this.m_RealTimePanel.Controls.Add(this.m_refLevelBeltaraDisplay);
            this.m_RealTimePanel.Controls.Add(this.m_hysBeltaraDisplay);
            this.m_RealTimePanel.Controls.Add(this.beltaraLine2);
            this.m_RealTimePanel.Controls.Add(this.m_dynFromLabel);
            this.m_RealTimePanel.Controls.Add(this.m_edgeTypeButtonPad);
            this.m_RealTimePanel.Location = new System.Drawing.Point(96, 0);
            this.m_RealTimePanel.Name = "m_RealTimePanel";
            this.m_RealTimePanel.Size = new System.Drawing.Size(590, 190);
            this.m_RealTimePanel.TabIndex = 1;
            this.m_RealTimePanel.Text = "PWR:Config:Deskew:RealTime:Panel";
            // 
            // m_objEdgesBeltaraDisplay
            // 
            this.m_objEdgesBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objEdgesBeltaraDisplay.Caption = "Edges";
            this.m_objEdgesBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Top;
            this.m_objEdgesBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objEdgesBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objEdgesBeltaraDisplay.Location = new System.Drawing.Point(294, 140);
            this.m_objEdgesBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Left;
            this.m_objEdgesBeltaraDisplay.Name = "m_objEdgesBeltaraDisplay";
            this.m_objEdgesBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
            this.m_objEdgesBeltaraDisplay.TabIndex = 57;
            this.m_objEdgesBeltaraDisplay.Text = "PWR:Config:Deskew:Edges:BeltaraDisplay";
            this.m_objEdgesBeltaraDisplay.UIParamIndex = 0;
            // 
            // beltaraLine5
            // 
            this.beltaraLine5.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine5.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine5.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine5.Location = new System.Drawing.Point(295, 130);
            this.beltaraLine5.Name = "beltaraLine5";
            this.beltaraLine5.Size = new System.Drawing.Size(280, 1);
            this.beltaraLine5.SQEName = "";
            this.beltaraLine5.TabIndex = 56;
            // 
            // beltaraLine4
            // 
            this.beltaraLine4.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine4.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine4.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine4.Location = new System.Drawing.Point(403, 16);
            this.beltaraLine4.Name = "beltaraLine4";
            this.beltaraLine4.Size = new System.Drawing.Size(1, 100);
            this.beltaraLine4.SQEName = "";
            this.beltaraLine4.TabIndex = 55;
            // 
            // m_sourceButtonPad
            // 
            this.m_sourceButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.RadioGroup;
            this.m_sourceButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_sourceButtonPad.ButtonImageList = null;
            this.m_sourceButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Inline;
            this.m_sourceButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
                        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Internal", new System.Drawing.Point(0, 0), true,""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("External", new System.Drawing.Point(0, 0), true,"")});
            this.m_sourceButtonPad.Caption = "Source";
            this.m_sourceButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_sourceButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.VerticalRVerC;
            this.m_sourceButtonPad.Location = new System.Drawing.Point(416, 10);
            this.m_sourceButtonPad.Name = "m_sourceButtonPad";
            this.m_sourceButtonPad.Size = new System.Drawing.Size(112, 107);
            this.m_sourceButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_sourceButtonPad.TabIndex = 53;
            this.m_sourceButtonPad.Text = "PWR:Config:Deskew:Source:ButtonPad";
            this.m_sourceButtonPad.UICurrentEnum = ((long)(0));
            this.m_sourceButtonPad.UICurrentStringValue = null;
            this.m_sourceButtonPad.UIParamID = null;
            this.m_sourceButtonPad.UIParamIndex = 0;
            this.m_sourceButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_sourceButtonPad_ButtonClicked);
            // 
            // beltaraLine3
            // 
            this.beltaraLine3.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine3.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine3.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine3.Location = new System.Drawing.Point(285, 16);
            this.beltaraLine3.Name = "beltaraLine3";
            this.beltaraLine3.Size = new System.Drawing.Size(1, 154);
            this.beltaraLine3.SQEName = "";
            this.beltaraLine3.TabIndex = 51;
            // 
            // m_objToRefLevelBeltaraDisplay
            // 
            this.m_objToRefLevelBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objToRefLevelBeltaraDisplay.Caption = "Ref Level";
            this.m_objToRefLevelBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Top;
            this.m_objToRefLevelBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objToRefLevelBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objToRefLevelBeltaraDisplay.Location = new System.Drawing.Point(149, 84);
            this.m_objToRefLevelBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Left;
            this.m_objToRefLevelBeltaraDisplay.Name = "m_objToRefLevelBeltaraDisplay";
            this.m_objToRefLevelBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
            this.m_objToRefLevelBeltaraDisplay.TabIndex = 49;
            this.m_objToRefLevelBeltaraDisplay.Text = "PWR:Config:DeskewTo:RefLevel:BeltaraDisplay";
            this.m_objToRefLevelBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_objToHysBeltaraDisplay
            // 
            this.m_objToHysBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objToHysBeltaraDisplay.Caption = "Hysteresis";
            this.m_objToHysBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Top;
            this.m_objToHysBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objToHysBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objToHysBeltaraDisplay.Location = new System.Drawing.Point(149, 140);
            this.m_objToHysBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Left2;
            this.m_objToHysBeltaraDisplay.Name = "m_objToHysBeltaraDisplay";
            this.m_objToHysBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_objToHysBeltaraDisplay.TabIndex = 50;
            this.m_objToHysBeltaraDisplay.Text = "PWR:Config:Deskew:To:Hys:BeltaraDisplay";
            this.m_objToHysBeltaraDisplay.UIParamIndex = 0;
            // 
            // beltaraLabel4
            // 
            this.beltaraLabel4.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLabel4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.beltaraLabel4.Location = new System.Drawing.Point(200, 8);
            this.beltaraLabel4.Name = "beltaraLabel4";
            this.beltaraLabel4.Size = new System.Drawing.Size(24, 16);
            this.beltaraLabel4.TabIndex = 48;
            this.beltaraLabel4.Text = "To";
            // 
            // m_realTimeToDropDown
            // 
            this.m_realTimeToDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_realTimeToDropDown.Caption = "Source";
            this.m_realTimeToDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NoCaption;
            this.m_realTimeToDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_realTimeToDropDown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4"};
            this.m_realTimeToDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NoCaption;
            this.m_realTimeToDropDown.Location = new System.Drawing.Point(168, 34);
            this.m_realTimeToDropDown.Name = "m_realTimeToDropDown";
            this.m_realTimeToDropDown.SelectedIndex = 1;
            this.m_realTimeToDropDown.Size = new System.Drawing.Size(80, 40);
            this.m_realTimeToDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Small;
            this.m_realTimeToDropDown.TabIndex = 47;
            this.m_realTimeToDropDown.Text = "PWR:Config:Deskew:Dynamic:To:Source:DropDown";
            this.m_realTimeToDropDown.UICurrentEnum = ((long)(0));
            this.m_realTimeToDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_realTimeToDropDown.UICurrentNumericValue = ((object)(0));
            this.m_realTimeToDropDown.UICurrentStringValue = "";
            this.m_realTimeToDropDown.UIParamID = null;
            this.m_realTimeToDropDown.UIParamIndex = -1;
            this.m_realTimeToDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_realTimeToDropDown_ChangeString);
            // 
            // m_realTimeFromDropDown
            // 
            this.m_realTimeFromDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_realTimeFromDropDown.Caption = "Source";
            this.m_realTimeFromDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NoCaption;
            this.m_realTimeFromDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_realTimeFromDropDown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4"};
            this.m_realTimeFromDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NoCaption;
            this.m_realTimeFromDropDown.Location = new System.Drawing.Point(32, 34);
            this.m_realTimeFromDropDown.Name = "m_realTimeFromDropDown";
            this.m_realTimeFromDropDown.SelectedIndex = 0;
            this.m_realTimeFromDropDown.Size = new System.Drawing.Size(80, 40);
            this.m_realTimeFromDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Small;
            this.m_realTimeFromDropDown.TabIndex = 43;
            this.m_realTimeFromDropDown.Text = "PWR:Config:Deskew:Dynamic:From:Source:DropDown";
            this.m_realTimeFromDropDown.UICurrentEnum = ((long)(0));
            this.m_realTimeFromDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_realTimeFromDropDown.UICurrentNumericValue = ((object)(0));
            this.m_realTimeFromDropDown.UICurrentStringValue = "";
            this.m_realTimeFromDropDown.UIParamID = null;
            this.m_realTimeFromDropDown.UIParamIndex = -1;
            this.m_realTimeFromDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_realTimeFromDropDown_ChangeString);
            // 
            // m_refLevelBeltaraDisplay
            // 
            this.m_refLevelBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_refLevelBeltaraDisplay.Caption = "Ref Level";
            this.m_refLevelBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Top;
            this.m_refLevelBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_refLevelBeltaraDisplay.IncDecButtonEnable = false;
            this.m_refLevelBeltaraDisplay.Location = new System.Drawing.Point(6, 82);
            this.m_refLevelBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Left;
            this.m_refLevelBeltaraDisplay.Name = "m_refLevelBeltaraDisplay";
            this.m_refLevelBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
            this.m_refLevelBeltaraDisplay.TabIndex = 28;
            this.m_refLevelBeltaraDisplay.Text = "PWR:Config:Deskew:From:RefLevel:BeltaraDisplay";
            this.m_refLevelBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_hysBeltaraDisplay
            // 
            this.m_hysBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_hysBeltaraDisplay.Caption = "Hysteresis";
            this.m_hysBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Top;
            this.m_hysBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_hysBeltaraDisplay.IncDecButtonEnable = false;
            this.m_hysBeltaraDisplay.Location = new System.Drawing.Point(6, 138);
            this.m_hysBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Left2;
            this.m_hysBeltaraDisplay.Name = "m_hysBeltaraDisplay";
            this.m_hysBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_hysBeltaraDisplay.TabIndex = 29;
            this.m_hysBeltaraDisplay.Text = "PWR:Config:Deskew:From:Hys:BeltaraDisplay";
            this.m_hysBeltaraDisplay.UIParamIndex = 0;
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine2.Location = new System.Drawing.Point(136, 19);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(1, 154);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 34;
            // 
            // m_dynFromLabel
            // 
            this.m_dynFromLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_dynFromLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_dynFromLabel.Location = new System.Drawing.Point(56, 8);
            this.m_dynFromLabel.Name = "m_dynFromLabel";
            this.m_dynFromLabel.Size = new System.Drawing.Size(39, 16);
            this.m_dynFromLabel.TabIndex = 41;
            this.m_dynFromLabel.Text = "From";
            // 
            // m_edgeTypeButtonPad
            // 
            this.m_edgeTypeButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.RadioGroup;
            this.m_edgeTypeButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_edgeTypeButtonPad.ButtonImageList = null;
            this.m_edgeTypeButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Inline;
            this.m_edgeTypeButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
                        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Rise", new System.Drawing.Point(0, 0), true,""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Fall", new System.Drawing.Point(0, 50), true,"")});
            this.m_edgeTypeButtonPad.Caption = "Slope";
            this.m_edgeTypeButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_edgeTypeButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.VerticalRVerC;
            this.m_edgeTypeButtonPad.Location = new System.Drawing.Point(296, 10);
            this.m_edgeTypeButtonPad.Name = "m_edgeTypeButtonPad";
            this.m_edgeTypeButtonPad.Size = new System.Drawing.Size(104, 104);
            this.m_edgeTypeButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_edgeTypeButtonPad.TabIndex = 54;
            this.m_edgeTypeButtonPad.Text = "PWR:Config:Deskew:Slope:ButtonPad";
            this.m_edgeTypeButtonPad.UICurrentEnum = ((long)(0));
            this.m_edgeTypeButtonPad.UICurrentStringValue = null;
            this.m_edgeTypeButtonPad.UIParamID = null;
            this.m_edgeTypeButtonPad.UIParamIndex = 0;
            this.m_edgeTypeButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_edgeTypeButtonPad_ButtonClicked);
            // 
            // m_backButton
            // 
            this.m_backButton.BackColor = System.Drawing.Color.Transparent;
            this.m_backButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Time;
            this.m_backButton.ButtonText = "Back";
            this.m_backButton.Caption = "";
            this.m_backButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_backButton.Location = new System.Drawing.Point(699, 108);
            this.m_backButton.Name = "m_backButton";
            this.m_backButton.Size = new System.Drawing.Size(65, 28);
            this.m_backButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_backButton.TabIndex = 2;
            this.m_backButton.Text = "PWR:Config:Deskew:Back:Button";
            this.m_backButton.UICurrentStringValue = null;
            this.m_backButton.UIParamID = null;
            this.m_backButton.UIParamIndex = 0;
            this.m_backButton.VectorImageSource = null;
            this.m_backButton.Click += new System.EventHandler(this.m_backButton_Click);
            // 
            // m_objDetailsButton
            // 
            this.m_objDetailsButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objDetailsButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Time;
            this.m_objDetailsButton.ButtonText = "Details";
            this.m_objDetailsButton.Caption = "";
            this.m_objDetailsButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objDetailsButton.Location = new System.Drawing.Point(699, 152);
            this.m_objDetailsButton.Name = "m_objDetailsButton";
            this.m_objDetailsButton.Size = new System.Drawing.Size(65, 28);
            this.m_objDetailsButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_objDetailsButton.TabIndex = 29;
            this.m_objDetailsButton.Text = "PWR:Config:Deskew:Hint:Button";
            this.m_objDetailsButton.UICurrentStringValue = null;
            this.m_objDetailsButton.UIParamID = null;
            this.m_objDetailsButton.UIParamIndex = 0;
            this.m_objDetailsButton.VectorImageSource = null;
            this.m_objDetailsButton.Click += new System.EventHandler(this.m_objDetailsButton_Click);
            // 
            // DeskewConfigPane
            // 
            this.Controls.Add(this.m_objDetailsButton);
            this.Controls.Add(this.m_backButton);
            this.Controls.Add(this.m_configTabbedPane);
            this.Name = "DeskewConfigPane";
            this.Size = new System.Drawing.Size(816, 256);
            this.m_configTabbedPane.ResumeLayout(false);
            this.m_StaticPanel.ResumeLayout(false);
            this.m_RealTimePanel.ResumeLayout(false);
            this.ResumeLayout(false);
}
		#endregion
	}
}
