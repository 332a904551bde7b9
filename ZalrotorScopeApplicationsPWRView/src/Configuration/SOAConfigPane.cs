/*
 * A Windows Forms pane for SOA settings, with an On/Off cursor-gating pad, a mask-enable checkbox,
 * and buttons that open the mask editor, the overlay window and the deskew pane. The constructor
 * builds the controls, fills them from the shared SOAConfigInterface on the data controller, and
 * only then subscribes to property-change events. User actions write straight back to that
 * interface. Property changes from the measurement controller or the SOA algorithm come back
 * through MeasConfig_PropertyChanged, which moves them onto the UI thread and updates the pad or
 * checkbox. The editor and overlay buttons also switch the context-sensitive help topic before
 * showing their window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Zalrotor.Scope.UI.CommonControls;

using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    /// <summary>
    /// Summary description for SOAConfigPane.
    /// </summary>
    public class SOAConfigPane : Zalrotor.Scope.Applications.UI.CommonControls.NavigationBasePane
    {
        #region  Constants                     
        /// <summary>
        /// These two strings serve as the gating pad's button texts and as the values compared with
        /// ButtonText in the click handler and LocateControls, so changing one changes both sides.
        /// </summary>
        private const string ON = "On";
        private const string OFF = "Off";
        #endregion
        #region  Member Variables
        /// <summary>
        /// Protected, unlike the other controls, so derived panes can reach the gating pad and the
        /// checkbox.
        /// </summary>
        protected Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_objCursorGatingButtonPad;
        protected System.Windows.Forms.CheckBox m_objEnableButton;

        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_objMaskLabel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objEditorButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_objUtilityLabel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objSOAOverlayButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPanel m_objInnerPanel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_objBeltaraLine2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_objBeltaraLine1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objDeskewButton;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created once in Initialize and reused on every Editor click, which only makes it visible
        /// again, so the editor keeps its state between openings.
        /// </summary>
        private SOAMaskEditorOCW m_objSOAMaskEditor;
        #endregion

        #region  Constructors
        public SOAConfigPane()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Runs after InitializeComponent because it writes stored values into controls that
            // must already exist.
            Initialize();
        } // End Constructors

        private void Initialize()
        {
            // Together with AllPaintingInWmPaint and UserPaint this draws the pane off-screen
            // first, and ResizeRedraw repaints the whole pane on every resize.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // The plot type stored in the data controller decides the initial gating choice; any
            // value other than the two single-shot types leaves the pad on Off.
            string p_strCursorGatingMode = PWR2App.Application.DataController.SOAConfigInterface.getSOAPlotType();
            string onOffMode = OFF;
            
            // Example: a stored SOA_PLOT_SINGLE_SHOT_GATED gives onOffMode "On", and
            // LocateControls then checks the pad's "On" button.
            if(p_strCursorGatingMode.Equals(SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT))
            {
                onOffMode = OFF;
            }
            else if(p_strCursorGatingMode.Equals(SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT_GATED))
            {
                onOffMode = ON;
            }
            // Only the matching radio button is checked; the pad is relied on to clear the other
            // one, since this never sets anything to false.
            LocateControls(m_objCursorGatingButtonPad, onOffMode, true);
            // Setting Checked in code does not raise the checkbox's Click event, so this load does
            // not write MaskEnabled back to the interface.
            this.m_objEnableButton.Checked = PWR2App.Application.DataController.SOAConfigInterface.MaskEnabled;

            // Handlers are attached only after the controls hold the stored state, so no change
            // event reaches a half-initialized pane.
            InitConnections();

			m_objSOAMaskEditor = new SOAMaskEditorOCW();

			// Makes the inner panel's area show the pane's own painted background.
			this.m_objInnerPanel.BackColor = Color.Transparent;
        }

        private void InitConnections()
        {
            // The pane listens both to the measurement controller and to the SOA algorithm itself,
            // so a change made in either place is reflected here. Neither subscription is removed
            // in Dispose.
            PWRMeasurementController.PropertyChange += new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged);
            ((beltara.dso.meas.MeasurementAlgorithm)PWR2App.Application.DataController.SOAConfigInterface).PropertyChange += new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer code never assigns components, so it stays null and the check skips it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.m_objInnerPanel = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.m_objEnableButton = new System.Windows.Forms.CheckBox();
            this.m_objSOAOverlayButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_objUtilityLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_objBeltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objEditorButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_objMaskLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_objBeltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objCursorGatingButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_objDeskewButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_objInnerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_objInnerPanel
            // 
            this.m_objInnerPanel.Controls.Add(this.m_objEnableButton);
            this.m_objInnerPanel.Controls.Add(this.m_objSOAOverlayButton);
            this.m_objInnerPanel.Controls.Add(this.m_objUtilityLabel);
            this.m_objInnerPanel.Controls.Add(this.m_objBeltaraLine2);
            this.m_objInnerPanel.Controls.Add(this.m_objEditorButton);
            this.m_objInnerPanel.Controls.Add(this.m_objMaskLabel);
            this.m_objInnerPanel.Controls.Add(this.m_objBeltaraLine1);
            this.m_objInnerPanel.Controls.Add(this.m_objCursorGatingButtonPad);
            this.m_objInnerPanel.Location = new System.Drawing.Point(97, 50);
            this.m_objInnerPanel.Name = "m_objInnerPanel";
            this.m_objInnerPanel.Size = new System.Drawing.Size(590, 190);
            this.m_objInnerPanel.TabIndex = 0;
            this.m_objInnerPanel.Text = "PWR:Config:SOA:Inner:Panel";
            // 
            // m_objEnableButton
            // 
            this.m_objEnableButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objEnableButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objEnableButton.Location = new System.Drawing.Point(176, 116);
            this.m_objEnableButton.Name = "m_objEnableButton";
            this.m_objEnableButton.Size = new System.Drawing.Size(64, 20);
            this.m_objEnableButton.TabIndex = 62;
            this.m_objEnableButton.Text = "Enable Gating";
            this.m_objEnableButton.Click += new System.EventHandler(this.m_objEnableButton_Click);
            // 
            // m_objSOAOverlayButton
            // 
            this.m_objSOAOverlayButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objSOAOverlayButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
            this.m_objSOAOverlayButton.ButtonText = "Overlay";
            this.m_objSOAOverlayButton.Caption = "";
            this.m_objSOAOverlayButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objSOAOverlayButton.Location = new System.Drawing.Point(304, 72);
            this.m_objSOAOverlayButton.Name = "m_objSOAOverlayButton";
            this.m_objSOAOverlayButton.Size = new System.Drawing.Size(80, 28);
            this.m_objSOAOverlayButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
            this.m_objSOAOverlayButton.TabIndex = 47;
            this.m_objSOAOverlayButton.Text = "PWR:Config:SOA:Utility:Overlay:Button";
            this.m_objSOAOverlayButton.UICurrentStringValue = null;
            this.m_objSOAOverlayButton.UIParamID = null;
            this.m_objSOAOverlayButton.UIParamIndex = 0;
            this.m_objSOAOverlayButton.VectorImageSource = null;
            this.m_objSOAOverlayButton.Click += new System.EventHandler(this.m_objSOAOverlayButton_Click);
            // 
            // m_objUtilityLabel
            // 
            this.m_objUtilityLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_objUtilityLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objUtilityLabel.Location = new System.Drawing.Point(324, 44);
            this.m_objUtilityLabel.Name = "m_objUtilityLabel";
            this.m_objUtilityLabel.Size = new System.Drawing.Size(40, 16);
            this.m_objUtilityLabel.TabIndex = 46;
            this.m_objUtilityLabel.Text = "Utility";
            // 
            // m_objBeltaraLine2
            // 
            this.m_objBeltaraLine2.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.m_objBeltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.eVert;
            this.m_objBeltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.eSolid;
            this.m_objBeltaraLine2.Location = new System.Drawing.Point(280, 19);
            this.m_objBeltaraLine2.Name = "m_objBeltaraLine2";
            this.m_objBeltaraLine2.Size = new System.Drawing.Size(1, 154);
            this.m_objBeltaraLine2.SQEName = "";
            this.m_objBeltaraLine2.TabIndex = 45;
            // 
            // m_objEditorButton
            // 
            this.m_objEditorButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objEditorButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
            this.m_objEditorButton.ButtonText = "Editor";
            this.m_objEditorButton.Caption = "";
            this.m_objEditorButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objEditorButton.Location = new System.Drawing.Point(168, 72);
            this.m_objEditorButton.Name = "m_objEditorButton";
            this.m_objEditorButton.Size = new System.Drawing.Size(80, 28);
            this.m_objEditorButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
            this.m_objEditorButton.TabIndex = 44;
            this.m_objEditorButton.Text = "PWR:Config:SOA:MaskEditor:Button";
            this.m_objEditorButton.UICurrentStringValue = null;
            this.m_objEditorButton.UIParamID = null;
            this.m_objEditorButton.UIParamIndex = 0;
            this.m_objEditorButton.VectorImageSource = null;
            this.m_objEditorButton.Click += new System.EventHandler(this.m_objEditorButton_Click);
            // 
            // m_objMaskLabel
            // 
            this.m_objMaskLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_objMaskLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objMaskLabel.Location = new System.Drawing.Point(188, 44);
            this.m_objMaskLabel.Name = "m_objMaskLabel";
            this.m_objMaskLabel.Size = new System.Drawing.Size(40, 16);
            this.m_objMaskLabel.TabIndex = 42;
            this.m_objMaskLabel.Text = "Mask";
            // 
            // m_objBeltaraLine1
            // 
            this.m_objBeltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.m_objBeltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.eVert;
            this.m_objBeltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.eSolid;
            this.m_objBeltaraLine1.Location = new System.Drawing.Point(136, 19);
            this.m_objBeltaraLine1.Name = "m_objBeltaraLine1";
            this.m_objBeltaraLine1.Size = new System.Drawing.Size(1, 154);
            this.m_objBeltaraLine1.SQEName = "";
            this.m_objBeltaraLine1.TabIndex = 21;
            // 
            // m_objCursorGatingButtonPad
            // 
            this.m_objCursorGatingButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.TWO;
            this.m_objCursorGatingButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objCursorGatingButtonPad.ButtonImageList = null;
            this.m_objCursorGatingButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LabelTop;
            this.m_objCursorGatingButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
                                                                                                                                 new Zalrotor.Scope.UI.CommonControls.ButtonTextItem(ON, new System.Drawing.Point(0, 0), true, ""),
                                                                                                                                 new Zalrotor.Scope.UI.CommonControls.ButtonTextItem(OFF, new System.Drawing.Point(0, 0), true, "")});
            this.m_objCursorGatingButtonPad.Caption = "Cursor Gating";
            this.m_objCursorGatingButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objCursorGatingButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Vertical;
            this.m_objCursorGatingButtonPad.Location = new System.Drawing.Point(24, 44);
            this.m_objCursorGatingButtonPad.Name = "m_objCursorGatingButtonPad";
            this.m_objCursorGatingButtonPad.Size = new System.Drawing.Size(113, 104);
            this.m_objCursorGatingButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
            this.m_objCursorGatingButtonPad.TabIndex = 22;
            this.m_objCursorGatingButtonPad.Text = "PWR:Config:SOA:CursorGating:ButtonPad";
            this.m_objCursorGatingButtonPad.UICurrentEnum = 0;
            this.m_objCursorGatingButtonPad.UICurrentStringValue = null;
            this.m_objCursorGatingButtonPad.UIParamID = null;
            this.m_objCursorGatingButtonPad.UIParamIndex = 0;
            this.m_objCursorGatingButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objCursorGatingButtonPad_ButtonClicked);
            // 
            // m_objDeskewButton
            // 
            this.m_objDeskewButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objDeskewButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.TwoStateButton;
            this.m_objDeskewButton.ButtonText = "Deskew";
            this.m_objDeskewButton.Caption = "Utility";
            this.m_objDeskewButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objDeskewButton.Location = new System.Drawing.Point(699, 88);
            this.m_objDeskewButton.Name = "m_objDeskewButton";
            this.m_objDeskewButton.Size = new System.Drawing.Size(65, 48);
            this.m_objDeskewButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
            this.m_objDeskewButton.TabIndex = 41;
            this.m_objDeskewButton.Text = "PWR:Config:SOA:Deskew:Button";
            this.m_objDeskewButton.UICurrentStringValue = null;
            this.m_objDeskewButton.UIParamID = null;
            this.m_objDeskewButton.UIParamIndex = 0;
            this.m_objDeskewButton.VectorImageSource = null;
            this.m_objDeskewButton.Click += new System.EventHandler(this.m_objDeskewButton_Click);
            // 
            // SOAConfigPane
            // 
            this.Controls.Add(this.m_objDeskewButton);
            this.Controls.Add(this.m_objInnerPanel);
            this.Name = "SOAConfigPane";
            this.Size = new System.Drawing.Size(808, 248);
            this.m_objInnerPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
        #region  Event Handlers
        /// <summary>
        /// Gating is stored twice: as a flag and as the plot type. Both are set together so the two
        /// never disagree.
        /// </summary>
        private void m_objCursorGatingButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            // The pad raises this event with the clicked radio button as sender, not with the pad.
            BeltaraRadioButton buttonClicked      = (BeltaraRadioButton) p_objParent;
            // ButtonText holds the same ON/OFF string the pad was built with, which is why it can
            // be compared with ON directly.
            string         strCursorGatingMode = buttonClicked.ButtonText;
		
            // Any text other than "On" is treated as Off.
            if(strCursorGatingMode.Equals(ON))
            {                               
                PWR2App.Application.DataController.SOAConfigInterface.CursorGatingEnabled = true;
                PWR2App.Application.DataController.SOAConfigInterface.setSOAPlotType(SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT_GATED);
            }
            else
            {
                PWR2App.Application.DataController.SOAConfigInterface.CursorGatingEnabled = false; 
                PWR2App.Application.DataController.SOAConfigInterface.setSOAPlotType(SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT);
            }
        }

        private void m_objEnableButton_Click(object sender, System.EventArgs e)
        {
            // Click is raised after the checkbox has toggled itself, so Checked already holds the
            // user's new choice.
            PWR2App.Application.DataController.SOAConfigInterface.MaskEnabled = m_objEnableButton.Checked;
        }

        private void m_objEditorButton_Click(object sender, System.EventArgs e)
        {
			// The help topic is switched before the editor is shown, so F1 inside it opens mask
			// help.
			PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.SOA_MASK;
			
			// The editor's help topic is set back to CONFIG only by m_objSOAMaskEditor_Closed.
			m_objSOAMaskEditor.Visible = true;
			m_objSOAMaskEditor.BringToFront();
        }

        private void m_objSOAOverlayButton_Click(object sender, System.EventArgs e)
        {
			PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.SOA_OVERLAY;
	
			// Without AIL the control window is reached through its static instance; with AIL it
			// is looked up by application name from the AIL registry.
			if(PWR2App.NoAIL)
			{
				PWRAppCW.AppCW.SOAOverlayOCW.Visible = true;
				PWRAppCW.AppCW.SOAOverlayOCW.BringToFront();
			}
			else
			{
				// Both "as" casts yield null if the registered application or its control window
				// is of another type, and the next line then throws.
				PWRBeltaraApplication app    = AILClassLibrary.AILClass.Instance.GetApplication(PWR2App.Application.AppName) as PWRBeltaraApplication;
				// Reaches the same overlay window as the no-AIL branch, through the application
				// that the AIL registry holds under this application's name.
				PWRAppCW mainAppControl = app.GetControlWindow() as PWRAppCW;
				mainAppControl.SOAOverlayOCW.Visible = true;
				mainAppControl.SOAOverlayOCW.BringToFront();
			}
        }

		private void m_objDeskewButton_Click(object sender, System.EventArgs e)
		{
			// Uses the same AIL and no-AIL lookup as the overlay button, but asks the control
			// window to show its deskew pane and leaves the help topic as it is.
			if(PWR2App.NoAIL)
			{
				PWRAppCW.AppCW.SetDeskewConfigPaneVisible(true);
			}	
			else
			{
				PWRBeltaraApplication app    = AILClassLibrary.AILClass.Instance.GetApplication(PWR2App.Application.AppName) as PWRBeltaraApplication;
				PWRAppCW mainAppControl = app.GetControlWindow() as PWRAppCW;
				mainAppControl.SetDeskewConfigPaneVisible(true);
			}
		}

        #endregion
        #region  Member Functions
        /// <summary>
        /// Looks only at the pad's direct child controls and skips any that are not radio buttons.
        /// Each radio button whose text equals p_id gets Checked set to p_bool. If no button
        /// matches, nothing changes, and if several match, all of them are set.
        /// </summary>
        private void LocateControls(BeltaraButtonPad p_controls, string p_id, bool p_bool)
        {
            BeltaraRadioButton rbController;

            foreach(Control c in p_controls.Controls)
            {
                if(c is BeltaraRadioButton)
                {
                    rbController = ((BeltaraRadioButton)(c));
                    if(rbController.ButtonText.Equals(p_id))
                    {
                        rbController.Checked = p_bool;
                    }//end if
                }//end if
            }//end for
        }

        /// <summary>
        /// Property change events may arrive from a non-UI thread.
        /// </summary>
        private void MeasConfig_PropertyChanged(object sender, PWRPropertyChangedEventArgs e)
        {
            // On the UI thread the event is handled here; otherwise it is posted back to the UI
            // thread, where this same method runs again with the same arguments.
            if(InvokeRequired == false)
            {			
                string propertyName = e.PropertyName;
	
                // Only three property names are handled here, and any other property change is
                // ignored.
                if(propertyName.Equals(PropertyNameConstants.SOA_PLOT_TYPE))
                {
                    // NewValue is expected to be a string for this property; the cast throws if
                    // another type is sent, and a null value throws on Equals.
                    string p_strCursorGatingMode = (string) e.NewValue;
                    string onOffMode = OFF;

                    if(p_strCursorGatingMode.Equals(SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT))
                    {
                        onOffMode = OFF;
                    }
                    else if(p_strCursorGatingMode.Equals(SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT_GATED))
                    {
                        onOffMode = ON;
                    }
                    // Uses the same plot-type-to-On/Off mapping as Initialize, applied to the
                    // value carried by the event.
                    LocateControls(m_objCursorGatingButtonPad, onOffMode, true);
                }
                else if (propertyName.Equals(PropertyNameConstants.SOA_MASK_ENABLE))
                {
                    // Convert.ToBoolean accepts a bool or a "True"/"False" string; a null value
                    // gives false.
                    bool enabled = Convert.ToBoolean(e.NewValue);
                    // As in Initialize, setting Checked here raises no Click, so the change is not
                    // written back to MaskEnabled and no event loop starts.
                    this.m_objEnableButton.Checked = enabled;
                }
                else if(propertyName.Equals("MeasPropChange"))
                {
                    // Reacts only when SOA is the current measurement, and then resets the pad
                    // from the default plot type, not from the value stored in SOAConfigInterface.
                    string measName = PWR2App.Application.PWRMeasurementController.MeasurementName;
                    if(measName.Equals(Constants.SOA))
                    {
                        // Because this is a fixed default, the branches below always pick the same
                        // On/Off result for a given build.
                        string measPlotType =  DefaultValues_Fields.DEFAULT_SOA_PLOT_TYPE;
                        string onOffMode    = OFF;
                        if(measPlotType.Equals(SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT))
                        {
                            onOffMode = OFF;
                        }
                        else if(measPlotType.Equals(SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT_GATED))
                        {
                            onOffMode = ON;
                        }
                        LocateControls(m_objCursorGatingButtonPad, onOffMode, true);
                    }
                }
            }

            else
            {
                // BeginInvoke returns at once, so the sender may see the event as handled before
                // the pane has updated.
                object[] paramObjArr = new object[2]{sender, e};
                // The argument array follows the handler's (sender, e) order, so the queued call
                // receives exactly the original arguments.
                this.BeginInvoke(new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged), paramObjArr);
            }
        }

		/// <summary>
		/// Restores the general configuration help topic when the mask editor closes; this file
		/// does not attach it to any event.
		/// </summary>
		private void m_objSOAMaskEditor_Closed(object sender, System.EventArgs e)
		{
			PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.CONFIG;
		}

		private void SOAOverlayOCW_Closed(object sender, System.EventArgs e)
		{
			// Restores the general configuration help topic, the counterpart of the SOA_OVERLAY
			// topic set when the overlay opens.
			PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.CONFIG;
		}
        #endregion
    }
}
