/*
 * Shows the cursor gating setting for the core saturation magnetic loss measurement as an On/Off
 * button pad, plus Deskew and Details buttons. At construction the pad is checked from the default
 * gating value, and the pane subscribes to the measurement model's property changes. A click on
 * the pad writes the chosen state to the model. A gating change raised by the model is moved onto
 * the UI thread and checks the matching pad button again. Deskew opens the deskew configuration
 * pane through the application's control window, and Details shows a help message window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using System.ComponentModel;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.PWR.meas;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
	public class MagneticLossConfigPane : Applications.UI.CommonControls.NavigationBasePane
	{
        /// <summary>
        /// These strings are compared with the ButtonText of the pad's radio buttons, so they must
        /// stay equal to the "On" and "Off" items added in InitializeComponent.
        /// </summary>
        protected static readonly String CURSOR_GATING_ON = "On";
        protected static readonly String CURSOR_GATING_OFF = "Off";
        private BeltaraPushButton m_deskewButton;
        private System.ComponentModel.IContainer components;

        private BeltaraPanel beltaraPanel1;
        protected BeltaraPushButton m_objDetailsButton;
        private BeltaraLine m_beltaraLine1;
        protected BeltaraButtonPad m_cursorGatingButtonPad;

        /// <summary>
        /// One message window is created with the pane and reused on every Details click.
        /// </summary>
        protected DetailsMessageOCW m_objDetailsMessageOCW = new DetailsMessageOCW();

        public MagneticLossConfigPane()
        {

            // InitializeComponent must run first, since Initialize reads m_cursorGatingButtonPad
            // and beltaraPanel1, which it creates.
            InitializeComponent();
            Initialize();

        }

        private void Initialize()
        {
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            // The start state comes from the default constant, not from the model; later model
            // changes reach the pad through MeasConfig_PropertyChanged.
            LocateControls(this.m_cursorGatingButtonPad, ((Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_LOSS_GATING_ENABLED) ? CURSOR_GATING_ON : CURSOR_GATING_OFF ), true);
            InitConnections();
            this.beltaraPanel1.BackColor = Color.Transparent;
        }

		/// <summary>
		/// Fetched anew from the application's data controller on every access, so subscribing and
		/// setting both act on whatever object it returns at that moment.
		/// </summary>
		private CoreSaturationAlgorithm Model
		{
		    get
                {
                            return Zalrotor.Scope.Applications.PWR.PWR2App.Application.DataController.CoreSaturationConfigInterface;
                }

		}
		private void InitConnections()
        {
            Model.PropertyChange += new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged);
		}

		#region Designer Generated Code

        /// <summary>
        /// Clean up any resources being used.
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
		/// This method initializes the UI Controls
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
		/// </summary>
        private void InitializeComponent()
        {
            this.m_deskewButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.beltaraPanel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.m_objDetailsButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_cursorGatingButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.beltaraPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_deskewButton
            // 
            this.m_deskewButton.BackColor = System.Drawing.Color.Transparent;
            this.m_deskewButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.ACTION;
            this.m_deskewButton.ButtonText = "Deskew";
            this.m_deskewButton.Caption = "Utility";
            this.m_deskewButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_deskewButton.Location = new System.Drawing.Point(699, 88);
            this.m_deskewButton.Name = "m_deskewButton";
            this.m_deskewButton.Size = new System.Drawing.Size(65, 48);
            this.m_deskewButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_deskewButton.TabIndex = 2;
            this.m_deskewButton.Text = "PWR:Config:MagneticLoss:Deskew:Button";
            this.m_deskewButton.UICurrentStringValue = null;
            this.m_deskewButton.UIParamID = null;
            this.m_deskewButton.UIParamIndex = 0;
            this.m_deskewButton.VectorImageSource = null;
            this.m_deskewButton.Click += new System.EventHandler(this.m_deskewButton_Click);
            // 
            // beltaraPanel1
            // 
            this.beltaraPanel1.Controls.Add(this.m_objDetailsButton);
            this.beltaraPanel1.Controls.Add(this.m_beltaraLine1);
            this.beltaraPanel1.Controls.Add(this.m_cursorGatingButtonPad);
            this.beltaraPanel1.Location = new System.Drawing.Point(97, 50);
            this.beltaraPanel1.Name = "beltaraPanel1";
            this.beltaraPanel1.Size = new System.Drawing.Size(590, 190);
            this.beltaraPanel1.TabIndex = 43;
            this.beltaraPanel1.Text = "beltaraPanel1";
            // 
            // m_objDetailsButton
            // 
            this.m_objDetailsButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objDetailsButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.ACTION;
            this.m_objDetailsButton.ButtonText = "Details";
            this.m_objDetailsButton.Caption = "";
            this.m_objDetailsButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objDetailsButton.Location = new System.Drawing.Point(192, 65);
            this.m_objDetailsButton.Name = "m_objDetailsButton";
            this.m_objDetailsButton.Size = new System.Drawing.Size(65, 28);
            this.m_objDetailsButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_objDetailsButton.TabIndex = 45;
            this.m_objDetailsButton.Text = "PWR:Config:AbstractDeviceLoss: Hint:Button";
            this.m_objDetailsButton.UICurrentStringValue = null;
            this.m_objDetailsButton.UIParamID = null;
            this.m_objDetailsButton.UIParamIndex = 0;
            this.m_objDetailsButton.VectorImageSource = null;
            this.m_objDetailsButton.Click += new System.EventHandler(this.m_objDetailsButton_Click);
            // 
            // m_beltaraLine1
            // 
            this.m_beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
            this.m_beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.m_beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_beltaraLine1.Location = new System.Drawing.Point(168, 14);
            this.m_beltaraLine1.Name = "m_beltaraLine1";
            this.m_beltaraLine1.Size = new System.Drawing.Size(1, 154);
            this.m_beltaraLine1.SQEName = "";
            this.m_beltaraLine1.TabIndex = 44;
            // 
            // m_cursorGatingButtonPad
            // 
            this.m_cursorGatingButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.ACTION;
            this.m_cursorGatingButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_cursorGatingButtonPad.ButtonImageList = null;
            this.m_cursorGatingButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LABEL_BESIDE;
            this.m_cursorGatingButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("On", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Off", new System.Drawing.Point(0, 0), true, "")});
            this.m_cursorGatingButtonPad.Caption = "Cursor Gating";
            this.m_cursorGatingButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cursorGatingButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.HORIZONTAL;
            this.m_cursorGatingButtonPad.Location = new System.Drawing.Point(40, 39);
            this.m_cursorGatingButtonPad.Name = "m_cursorGatingButtonPad";
            this.m_cursorGatingButtonPad.Size = new System.Drawing.Size(113, 104);
            this.m_cursorGatingButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_cursorGatingButtonPad.TabIndex = 43;
            this.m_cursorGatingButtonPad.Text = "PWR:Config:MagneticLoss:Type:CursorGating:ButtonPad";
            this.m_cursorGatingButtonPad.UICurrentEnum = ((long)(0));
            this.m_cursorGatingButtonPad.UICurrentStringValue = null;
            this.m_cursorGatingButtonPad.UIParamID = null;
            this.m_cursorGatingButtonPad.UIParamIndex = 0;
            this.m_cursorGatingButtonPad.ButtonClicked +=new BeltaraButtonPad.OnButtonClick(m_cursorGatingButtonPad_ButtonClicked);
            // 
            // MagneticLossConfigPane
            // 
            this.Controls.Add(this.beltaraPanel1);
            this.Controls.Add(this.m_deskewButton);
            this.Name = "MagneticLossConfigPane";
            this.Size = new System.Drawing.Size(816, 256);
            this.beltaraPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

        private void m_deskewButton_Click(object sender, EventArgs e)
        {
            // When NoAIL is set, the static control window is used directly; otherwise the running
            // application is looked up by its name and its control window is cast to PWRAppCW.
            if (PWR2App.NoAIL)
            {
                PWRAppCW.AppCW.SetDeskewConfigPaneVisible(true);
            }
            else
            {
                PWRBeltaraApplication objApp =
                    AILClass.Instance.GetApplication(PWR2App.Application.AppName) as PWRBeltaraApplication;
                PWRAppCW objAppCW = objApp.GetControlWindow() as PWRAppCW;
                objAppCW.SetDeskewConfigPaneVisible(true);
            }
        }

        private void m_cursorGatingButtonPad_ButtonClicked(Object p_objParent, EventArgs e)
        {
            // The sender is the clicked radio button, and its label decides the value: "On" gives
            // true, and any other label gives false.
            String p_id = ((BeltaraRadioButton)p_objParent).ButtonText;
            Model.CoreSaturationMagneticLossCursorGatingEnabled = p_id.Equals(CURSOR_GATING_ON);
        }

        /// <summary>
        /// Sets Checked to p_bool on every radio button in the pad whose label equals p_id; other
        /// child controls and other labels are left as they are.
        /// </summary>
        private void LocateControls(BeltaraButtonPad p_controls, String p_id, bool p_bool)
        {
            BeltaraRadioButton beltaraRadioButton;
            foreach (Control c in p_controls.Controls)
            {
                if (c is BeltaraRadioButton)
                {
                    beltaraRadioButton = (BeltaraRadioButton)c;
                    if (beltaraRadioButton.ButtonText.Equals(p_id))
                    {
                        beltaraRadioButton.Checked = p_bool;
                    }
                }
            }
        }

        private void MeasConfig_PropertyChanged(Object sender, PWRPropertyChangedEventArgs e)
        {
            // When called off the UI thread, BeginInvoke posts the same call to the control's
            // thread without waiting; there InvokeRequired is false and the body runs.
            if (!InvokeRequired)
            {
                String propertyName = ((System.ComponentModel.PropertyChangedEventArgs)e).PropertyName;
                // Only the gating property is handled; changes to other properties are ignored.
                if (propertyName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_LOSS_GATING_ENABLED))
                {
                    // For example, a NewValue of true selects "On", so the "On" button is checked.
                    bool enabled = Convert.ToBoolean(e.NewValue);
                    LocateControls(m_cursorGatingButtonPad, ((enabled) ? CURSOR_GATING_ON : CURSOR_GATING_OFF), true);
                }
            }
            else
            {
                BeginInvoke(new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged), new object[] { sender, e });
            }

        }

        private void m_objDetailsButton_Click(object sender, EventArgs e)
        {
            // Size and text are set again before each showing because the same window instance is
            // reused.
            m_objDetailsMessageOCW.Size = new System.Drawing.Size(416,296);
            m_objDetailsMessageOCW.InfoText = "Cursor Gating:\r\nSelect this option to calculate the loss for the varying frequency signals.  Place the vertical cursors to calculate the loss at the required portion of the waveform." +
            "\r\n\r\n" + 
            "Place the cursors so that the waveform data constitutes the integral number of cyles for the correct Magnetic Loss measurement.";

            m_objDetailsMessageOCW.Visible = true;
            m_objDetailsMessageOCW.BringToFront();
        }

    }
}
