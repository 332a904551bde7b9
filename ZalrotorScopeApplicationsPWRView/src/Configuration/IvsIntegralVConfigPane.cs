/*
 * Provides a configuration pane with a Deskew button and a math destination drop-down for the core
 * saturation settings. Choosing a destination writes the chosen string into the core saturation
 * model. The pane also listens to that model's PropertyChange event, so a math destination change
 * made elsewhere is mirrored by selecting the matching item. Notifications arriving off the UI
 * thread are re-posted to it with BeginInvoke before any control is touched. The Deskew button
 * only makes the deskew configuration pane visible through the application's control window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.UI.CommonControls;

using beltara.dso.meas;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
	/// <summary>
	/// UI for I vs Int(dV/dt) configuration.  This pane shows up in the config pane when
    /// the measurement is selected from the navigation panel.
	/// </summary>
	public class IvsIntegralVConfigPane : NavigationBasePane
    {
        #region Constants

        protected static readonly string PWM_FIXED = "Fixed";
        protected static readonly string PWM_VARIABLE = "Variable";
        protected static readonly string CURSOR_GATING_ON = "On";
        protected static readonly string CURSOR_GATING_OFF = "Off";
        protected static readonly string DEVICE_AUTO = "Auto";
        protected static readonly string DEVICE_USER = "User";
        protected static readonly string VSW = "Vsw";
        protected static readonly string VG = "Vg";
        #endregion

        #region UI Controls
        // Controls
        private BeltaraPushButton m_deskewButton;
        #endregion

        #region Data Members
        private System.ComponentModel.IContainer components;
        #endregion

        private BeltaraDropDown m_mathDestDropDown;

        #region Constructors
		public IvsIntegralVConfigPane()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Runs after InitializeComponent because the subscription made in Initialize leads to
            // a handler that sets m_mathDestDropDown.SelectedIndex, so that control must already
            // exist.
            Initialize();
		}

        #region Method: Initialize
        private void Initialize()
        {
            // Together these styles make the control paint itself, only in WM_PAINT, through an
            // off-screen buffer, which avoids flicker when the pane is redrawn or resized.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            InitConnections();
        }
        #endregion
        #endregion

        #region Properties
        private CoreSaturationAlgorithm Model
        {
            // Fetched from the application's data controller on every access rather than cached,
            // so each use sees whatever object the controller returns at that moment.
            get { return PWR2App.Application.DataController.CoreSaturationConfigInterface; }
        }
        #endregion

        #region Method : InitConnections
        private void InitConnections()
        {
            // The handler reacts only to the math destination property and ignores every other
            // property name.
            Model.PropertyChange += new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged);
        }
        #endregion

        #region Method : Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_deskewButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_mathDestDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.SuspendLayout();
            // 
            // m_deskewButton
            // 
            this.m_deskewButton.BackColor = System.Drawing.Color.Transparent;
            this.m_deskewButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.KeypadButton;
            this.m_deskewButton.ButtonText = "Deskew";
            this.m_deskewButton.Caption = "Utility";
            this.m_deskewButton.Font = new System.Drawing.Font("Arial", 9.0F, System.Drawing.FontStyle.Bold);
            this.m_deskewButton.Location = new System.Drawing.Point(699, 88);
            this.m_deskewButton.Name = "m_deskewButton";
            this.m_deskewButton.Size = new System.Drawing.Size(65, 48);
            this.m_deskewButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Compact;
            this.m_deskewButton.TabIndex = 2;
            this.m_deskewButton.Text = "PWR:Config:IvsIntV:Deskew:Button";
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
            this.m_mathDestDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Static;
            this.m_mathDestDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_mathDestDropDown.Items = new string[] {
        "Math1",
        "Math2",
        "Math3",
        "Math4"};
            this.m_mathDestDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Static;
            this.m_mathDestDropDown.Location = new System.Drawing.Point(692, 152);
            this.m_mathDestDropDown.Name = "m_mathDestDropDown";
            this.m_mathDestDropDown.SelectedIndex = 0;
            this.m_mathDestDropDown.Size = new System.Drawing.Size(80, 56);
            this.m_mathDestDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Standard;
            this.m_mathDestDropDown.TabIndex = 38;
            this.m_mathDestDropDown.Text = "PWR:Config:IvsIntV:MathDestination:DropDown";
            this.m_mathDestDropDown.UICurrentEnum = 0;
            this.m_mathDestDropDown.UICurrentEnumIndex = 0;
            this.m_mathDestDropDown.UICurrentNumericValue = 0;
            this.m_mathDestDropDown.UICurrentStringValue = "";
            this.m_mathDestDropDown.UIParamID = null;
            this.m_mathDestDropDown.UIParamIndex = -1;
            this.m_mathDestDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_mathDestDropDown_ChangeString);
            // 
            // IvsIntegralVConfigPane
            // 
            this.Controls.Add(this.m_mathDestDropDown);
            this.Controls.Add(this.m_deskewButton);
            this.Name = "IvsIntegralVConfigPane";
            this.Size = new System.Drawing.Size(816, 256);
            this.ResumeLayout(false);

        }
        #endregion

        #region Event handling

        /// <summary>
        /// UI: Deskew 
        /// </summary>
        private void m_deskewButton_Click(object sender, EventArgs e)
        {
            // Both branches make the deskew configuration pane visible and differ only in how the
            // control window is reached: the static PWRAppCW.AppCW when NoAIL is set, otherwise
            // the control window of the application registered under this app's name in the
            // AILClass singleton.
            if (PWR2App.NoAIL)
            {
                PWRAppCW.AppCW.SetDeskewConfigPaneVisible(true);
            }
            else
            {
                PWRBeltaraApplication app = Zalrotor.Scope.Applications.AILClassLibrary.AILClass.Instance.GetApplication(PWR2App.Application.AppName) as PWRBeltaraApplication;
                PWRAppCW pwrAppCW = app.GetControlWindow() as PWRAppCW;
                pwrAppCW.SetDeskewConfigPaneVisible(true);
            }
        }

        private void m_mathDestDropDown_ChangeString(object p_objParent, string p_strValue) {
            // The model receives the item text itself, for example "Math2", not its index.
            this.Model.CoreSaturationMathDestination = p_strValue;
        }

        #endregion

        #region Private methods
        // Helper method
        private int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem) {
            // Linear search with case-sensitive string.Equals that returns the index of the first
            // match, or -1 when none matches; with items Math1 to Math4, "Math3" gives 2 and
            // "Math9" gives -1.
            string[] items = p_dropDown.Items;
            int itemIndex = -1;
            for (int i = 0; i < items.Length; i++) {
                if (items[i].Equals(p_findItem)) {
                    itemIndex = i;
                    break;
                }
            }
            return itemIndex;
        }
        #endregion

        #region Interface handlers
        private void MeasConfig_PropertyChanged(object sender, PWRPropertyChangedEventArgs e) {
            // Controls may only be changed on the thread that owns them; on any other thread the
            // same handler is queued with BeginInvoke and runs again on the UI thread, where
            // InvokeRequired is false.
            if (!InvokeRequired) {
                string propName = e.PropertyName;
                if (propName.Equals(PropertyNameConstants.CORE_SATURATION_MATH_DESTINATION)) {
                    string newDest = (string)e.NewValue;
                    int foundInDropDown = FindItemInDropDown(m_mathDestDropDown, newDest);
                    // An unknown destination falls back to index 0, so a value such as "Math9"
                    // shows Math1.
                    m_mathDestDropDown.SelectedIndex = foundInDropDown > -1 ? foundInDropDown : 0;
                }
            }
            else {
                base.BeginInvoke(new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged),
                                    new Object[] { sender, e });
            }
        }
        #endregion
	}
}
