using System.ComponentModel;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.UI.CommonControls;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    public partial class AbstractRippleConfigPane
    {
        ///Required designer variable
        private IContainer components = null;
        protected PWRMPKControl m_objSwitchFreqBeltaraDisplay;
        private BeltaraPanel m_objCouplingPanel;
        protected BeltaraButtonPad m_objCouplingButtonPad;
        protected BeltaraButtonPad m_objBandWidthLimitButtonPad;
        protected BeltaraButtonPad m_objAcqModeButtonPad;
        private BeltaraLine m_beltaraLine1;
        private BeltaraLine beltaraLine1;
        protected BeltaraButtonPad m_objRippleFreqButtonPad;
        private BeltaraLine beltaraLine2;
        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Section: Component Designer generated code

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.m_objCouplingPanel = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.m_objCouplingButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_objBandWidthLimitButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_objAcqModeButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_objSwitchFreqBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objRippleFreqButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objCouplingPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_objCouplingPanel
            // 
            this.m_objCouplingPanel.Controls.Add(this.beltaraLine2);
            this.m_objCouplingPanel.Controls.Add(this.beltaraLine1);
            this.m_objCouplingPanel.Controls.Add(this.m_beltaraLine1);
            this.m_objCouplingPanel.Controls.Add(this.m_objCouplingButtonPad);
            this.m_objCouplingPanel.Controls.Add(this.m_objBandWidthLimitButtonPad);
            this.m_objCouplingPanel.Controls.Add(this.m_objSwitchFreqBeltaraDisplay);
            this.m_objCouplingPanel.Controls.Add(this.m_objRippleFreqButtonPad);
            this.m_objCouplingPanel.Controls.Add(this.m_objAcqModeButtonPad);
            this.m_objCouplingPanel.Location = new System.Drawing.Point(97, 50);
            this.m_objCouplingPanel.Name = "m_objCouplingPanel";
            this.m_objCouplingPanel.Size = new System.Drawing.Size(590, 190);
            this.m_objCouplingPanel.TabIndex = 0;
            this.m_objCouplingPanel.Text = "PWR:Config:AbstractRipple:Coupling:Panel";
            // 
            // m_objCouplingButtonPad
            // 
            this.m_objCouplingButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.UIProperty;
            this.m_objCouplingButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objCouplingButtonPad.ButtonImageList = null;
            this.m_objCouplingButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.No_Label;
            this.m_objCouplingButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("AC", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("DC", new System.Drawing.Point(0, 50), true, "")});
            this.m_objCouplingButtonPad.Caption = "Coupling";
            this.m_objCouplingButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objCouplingButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.TextFirst;
            this.m_objCouplingButtonPad.Location = new System.Drawing.Point(24, 44);
            this.m_objCouplingButtonPad.Name = "m_objCouplingButtonPad";
            this.m_objCouplingButtonPad.Size = new System.Drawing.Size(104, 104);
            this.m_objCouplingButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Static;
            this.m_objCouplingButtonPad.TabIndex = 20;
            this.m_objCouplingButtonPad.Text = "PWR:Config:AbstractRipple:Coupling:ButtonPad";
            this.m_objCouplingButtonPad.UIParamID = null;
            this.m_objCouplingButtonPad.UIParamIndex = 0;
            this.m_objCouplingButtonPad.UICurrentEnum = 0;
            this.m_objCouplingButtonPad.UICurrentStringValue = null;
            this.m_objCouplingButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objCouplingButtonPad_ButtonClicked);
            // 
            // m_objBandWidthLimitButtonPad
            // 
            this.m_objBandWidthLimitButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.UIProperty;
            this.m_objBandWidthLimitButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objBandWidthLimitButtonPad.ButtonImageList = null;
            this.m_objBandWidthLimitButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.No_Label;
            this.m_objBandWidthLimitButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("20MHz", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("250MHz", new System.Drawing.Point(0, 50), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Full", new System.Drawing.Point(0, 0), true, "")});
            this.m_objBandWidthLimitButtonPad.Caption = "Bandwidth Limit";
            this.m_objBandWidthLimitButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objBandWidthLimitButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.TextFirst;
            this.m_objBandWidthLimitButtonPad.Location = new System.Drawing.Point(158, 44);
            this.m_objBandWidthLimitButtonPad.Name = "m_objBandWidthLimitButtonPad";
            this.m_objBandWidthLimitButtonPad.Size = new System.Drawing.Size(132, 144);
            this.m_objBandWidthLimitButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Static;
            this.m_objBandWidthLimitButtonPad.TabIndex = 20;
            this.m_objBandWidthLimitButtonPad.Text = "PWR:Config:AbstractRipple:BandwidthLimit:ButtonPad";
            this.m_objBandWidthLimitButtonPad.UIParamID = null;
            this.m_objBandWidthLimitButtonPad.UIParamIndex = 0;
            this.m_objBandWidthLimitButtonPad.UICurrentEnum = 0;
            this.m_objBandWidthLimitButtonPad.UICurrentStringValue = null;
            this.m_objBandWidthLimitButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objBandWidthLimitButtonPad_ButtonClicked);
            // 
            // m_objAcqModeButtonPad
            // 
            this.m_objAcqModeButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.UIProperty;
            this.m_objAcqModeButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objAcqModeButtonPad.ButtonImageList = null;
            this.m_objAcqModeButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.No_Label;
            this.m_objAcqModeButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Hi Res", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Pk Detect", new System.Drawing.Point(0, 50), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Sample", new System.Drawing.Point(0, 0), true, "")});
            this.m_objAcqModeButtonPad.Caption = "Acquisition Mode";
            this.m_objAcqModeButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objAcqModeButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.TextFirst;
            this.m_objAcqModeButtonPad.Location = new System.Drawing.Point(469, 44);
            this.m_objAcqModeButtonPad.Name = "m_objAcqModeButtonPad";
            this.m_objAcqModeButtonPad.Size = new System.Drawing.Size(136, 144);
            this.m_objAcqModeButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Static;
            this.m_objAcqModeButtonPad.TabIndex = 20;
            this.m_objAcqModeButtonPad.Text = "PWR:Config:AbstractRipple:AcquisitionMode:ButtonPad";
            this.m_objAcqModeButtonPad.UIParamID = null;
            this.m_objAcqModeButtonPad.UIParamIndex = 0;
            this.m_objAcqModeButtonPad.UICurrentEnum = 0;
            this.m_objAcqModeButtonPad.UICurrentStringValue = null;
            this.m_objAcqModeButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objAcqModeButtonPad_ButtonClicked);
            // 
            // m_objSwitchFreqBeltaraDisplay
            // 
            this.m_objSwitchFreqBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objSwitchFreqBeltaraDisplay.Caption = "Switching Frequency";
            this.m_objSwitchFreqBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.User_Capable;
            this.m_objSwitchFreqBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objSwitchFreqBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objSwitchFreqBeltaraDisplay.Location = new System.Drawing.Point(304, 47);
            this.m_objSwitchFreqBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.MPK;
            this.m_objSwitchFreqBeltaraDisplay.Name = "m_objSwitchFreqBeltaraDisplay";
            this.m_objSwitchFreqBeltaraDisplay.Size = new System.Drawing.Size(122, 48);
            this.m_objSwitchFreqBeltaraDisplay.TabIndex = 29;
            this.m_objSwitchFreqBeltaraDisplay.Text = "PWR:Config:AbstractRipple:SwitchingFreq:BeltaraDisplay";
            this.m_objSwitchFreqBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_beltaraLine1
            // 
            this.m_beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.VERTICAL;
            this.m_beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_beltaraLine1.Location = new System.Drawing.Point(136, 19);
            this.m_beltaraLine1.Name = "m_beltaraLine1";
            this.m_beltaraLine1.Size = new System.Drawing.Size(1, 154);
            this.m_beltaraLine1.SQEName = "";
            this.m_beltaraLine1.TabIndex = 53;
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.VERTICAL;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine1.Location = new System.Drawing.Point(295, 18);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(1, 154);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 54;
            // 
            // m_objRippleFreqButtonPad
            // 
            this.m_objRippleFreqButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.UIProperty;
            this.m_objRippleFreqButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objRippleFreqButtonPad.ButtonImageList = null;
            this.m_objRippleFreqButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.No_Label;
            this.m_objRippleFreqButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("50Hz", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("60Hz", new System.Drawing.Point(0, 50), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("400Hz", new System.Drawing.Point(0, 0), true, "")});
            this.m_objRippleFreqButtonPad.Caption = "Ripple Freq";
            this.m_objRippleFreqButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objRippleFreqButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.TextFirst;
            this.m_objRippleFreqButtonPad.Location = new System.Drawing.Point(320, 44);
            this.m_objRippleFreqButtonPad.Name = "m_objRippleFreqButtonPad";
            this.m_objRippleFreqButtonPad.Size = new System.Drawing.Size(112, 144);
            this.m_objRippleFreqButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Static;
            this.m_objRippleFreqButtonPad.TabIndex = 20;
            this.m_objRippleFreqButtonPad.Text = "PWR:Config:AbstractRipple:RippleFreq:ButtonPad";
            this.m_objRippleFreqButtonPad.UIParamID = null;
            this.m_objRippleFreqButtonPad.UIParamIndex = 0;
            this.m_objRippleFreqButtonPad.UICurrentEnum = 0;
            this.m_objRippleFreqButtonPad.UICurrentStringValue = null;
            this.m_objRippleFreqButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objRippleFreqButtonPad_ButtonClicked);
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.VERTICAL;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine2.Location = new System.Drawing.Point(440, 24);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(1, 154);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 55;
            // 
            // AbstractRipple
            // 
            this.Controls.Add(this.m_objCouplingPanel);
            this.Name = "AbstractRippleConfigPane";
            this.Size = new System.Drawing.Size(808, 248);
            this.m_objCouplingPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
