/*
 * Lets the user pick which math slot, Math1 to Math4, receives the power-quality power waveform
 * and which receives the energy waveform, and opens the deskew setup. The constructor builds the
 * controls, then Initialize selects the default slots and subscribes to the power-quality
 * settings' change event. A choice in either drop-down is written straight to the settings. When
 * the settings raise a change, MeasConfig_PropertyChanged moves to the UI thread if needed and
 * selects the matching item, or the first one if the value is not listed. Both directions find
 * items with the same FindItemInDropDown lookup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.AILClassLibrary;

using beltara.dso.meas;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    /// <summary>
    /// Class to represent a Configuration input form for power quality.
    /// </summary>
    public class PowerQualityConfigPane: NavigationBasePane
    {
        #region Variables
        /// <summary>
        /// Pane that picks the math slots for the power and energy waveforms of the power-quality
        /// result and opens the deskew setup.
        /// </summary>
        protected BeltaraPanel m_objMathWfmDestPanel;
        /// <summary>
        /// Static caption over the two drop-downs; it holds no state.
        /// </summary>
        private BeltaraLabel m_objMathWfmDestLabel;
        private BeltaraDropDown m_objEnergyWfmDestDropDown;
        /// <summary>
        /// The item text the user picks here is the exact string written to the settings, so the
        /// items must match the destination strings the settings use.
        /// </summary>
        private BeltaraDropDown m_objPowerWfmDestDropDown;
        private BeltaraPushButton m_deskewButton;
        #endregion

        #region Data Members
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructors
        public PowerQualityConfigPane() 
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // This must run after InitializeComponent, because it selects items in drop-downs that
            // the designer creates.
            Initialize();
        }
        #endregion

        #region Method : Dispose

        /// <summary>
        /// Designer components are released only when disposing is true, that is, from an explicit
        /// Dispose and not from a finalizer.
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
            this.m_objMathWfmDestPanel = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.m_objMathWfmDestLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_objEnergyWfmDestDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_objPowerWfmDestDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_deskewButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_objMathWfmDestPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_objMathWfmDestPanel
            // 
            this.m_objMathWfmDestPanel.Controls.Add(this.m_objMathWfmDestLabel);
            this.m_objMathWfmDestPanel.Controls.Add(this.m_objEnergyWfmDestDropDown);
            this.m_objMathWfmDestPanel.Controls.Add(this.m_objPowerWfmDestDropDown);
            this.m_objMathWfmDestPanel.Location = new System.Drawing.Point(97, 50);
            this.m_objMathWfmDestPanel.Name = "m_objMathWfmDestPanel";
            this.m_objMathWfmDestPanel.Size = new System.Drawing.Size(590, 190);
            this.m_objMathWfmDestPanel.TabIndex = 42;
            this.m_objMathWfmDestPanel.Text = "PWR:Config:PowerQuality:MathWfmDestination:Panel";
            // 
            // m_objMathWfmDestLabel
            // 
            this.m_objMathWfmDestLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_objMathWfmDestLabel.Font = new System.Drawing.Font("Arial", 9.0F, System.Drawing.FontStyle.Bold);
            this.m_objMathWfmDestLabel.Location = new System.Drawing.Point(32, 24);
            this.m_objMathWfmDestLabel.Name = "m_objMathWfmDestLabel";
            this.m_objMathWfmDestLabel.Size = new System.Drawing.Size(140, 14);
            this.m_objMathWfmDestLabel.TabIndex = 43;
            this.m_objMathWfmDestLabel.Text = " Math Wfm Destination";
            // 
            // m_objEnergyWfmDestDropDown
            // 
            this.m_objEnergyWfmDestDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_objEnergyWfmDestDropDown.Caption = "Energy";
            this.m_objEnergyWfmDestDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Static;
            this.m_objEnergyWfmDestDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objEnergyWfmDestDropDown.Items = new string[] {
        "Math1",
        "Math2",
        "Math3",
        "Math4"};
            this.m_objEnergyWfmDestDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Static;
            this.m_objEnergyWfmDestDropDown.Location = new System.Drawing.Point(56, 130);
            this.m_objEnergyWfmDestDropDown.Name = "m_objEnergyWfmDestDropDown";
            this.m_objEnergyWfmDestDropDown.SelectedIndex = 0;
            this.m_objEnergyWfmDestDropDown.Size = new System.Drawing.Size(80, 40);
            this.m_objEnergyWfmDestDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Standard;
            this.m_objEnergyWfmDestDropDown.TabIndex = 42;
            this.m_objEnergyWfmDestDropDown.Text = "PWR:Config:PowerQuality:MathWfmDestination:Energy:DropDown";
            this.m_objEnergyWfmDestDropDown.UICurrentEnum = 0;
            this.m_objEnergyWfmDestDropDown.UICurrentEnumIndex = 0;
            this.m_objEnergyWfmDestDropDown.UICurrentNumericValue = 0;
            this.m_objEnergyWfmDestDropDown.UICurrentStringValue = "";
            this.m_objEnergyWfmDestDropDown.UIParamID = null;
            this.m_objEnergyWfmDestDropDown.UIParamIndex = -1;
            this.m_objEnergyWfmDestDropDown.ChangeString+=new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_objEnergyWfmDestDropDown_ChangeString);
            // 
            // m_objPowerWfmDestDropDown
            // 
            this.m_objPowerWfmDestDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_objPowerWfmDestDropDown.Caption = "Power";
            this.m_objPowerWfmDestDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Static;
            this.m_objPowerWfmDestDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objPowerWfmDestDropDown.Items = new string[] {
        "Math1",
        "Math2",
        "Math3",
        "Math4"};
            this.m_objPowerWfmDestDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Static;
            this.m_objPowerWfmDestDropDown.Location = new System.Drawing.Point(56, 58);
            this.m_objPowerWfmDestDropDown.Name = "m_objPowerWfmDestDropDown";
            this.m_objPowerWfmDestDropDown.SelectedIndex = 0;
            this.m_objPowerWfmDestDropDown.Size = new System.Drawing.Size(80, 40);
            this.m_objPowerWfmDestDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Standard;
            this.m_objPowerWfmDestDropDown.TabIndex = 41;
            this.m_objPowerWfmDestDropDown.Text = "PWR:Config:PowerQuality:MathWfmDestination:Power:DropDown";
            this.m_objPowerWfmDestDropDown.UICurrentEnum = 0;
            this.m_objPowerWfmDestDropDown.UICurrentEnumIndex = 0;
            this.m_objPowerWfmDestDropDown.UICurrentNumericValue = 0;
            this.m_objPowerWfmDestDropDown.UICurrentStringValue = "";
            this.m_objPowerWfmDestDropDown.UIParamID = null;
            this.m_objPowerWfmDestDropDown.UIParamIndex = -1;
            this.m_objPowerWfmDestDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_objPowerWfmDestDropDown_ChangeString);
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
            this.m_deskewButton.TabIndex = 43;
            this.m_deskewButton.Text = "PWR:Config:AbstractDeviceLoss:Deskew:Button";
            this.m_deskewButton.UICurrentStringValue = null;
            this.m_deskewButton.UIParamID = null;
            this.m_deskewButton.UIParamIndex = 0;
            this.m_deskewButton.VectorImageSource = null;
            this.m_deskewButton.Click += new System.EventHandler(this.m_deskewButton_Click);
            // 
            // PowerQualityConfigPane
            // 
            this.Controls.Add(this.m_deskewButton);
            this.Controls.Add(this.m_objMathWfmDestPanel);
            this.Name = "PowerQualityConfigPane";
            this.Size = new System.Drawing.Size(808, 248);
            this.m_objMathWfmDestPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Method : InitConnections
        /// <summary>
        /// UserPaint with AllPaintingInWmPaint makes the control do all its painting in WM_PAINT,
        /// DoubleBuffer draws off screen to avoid flicker, and ResizeRedraw repaints on every
        /// resize.
        /// </summary>
        private void Initialize()
        {
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            // The defaults are shown before the subscription starts, so the first display does not
            // depend on any event arriving.
            string mathDestEnergy = DefaultValues_Fields.DEFAULT_POWER_QUALITY_ENERGY_WAVEFORM_DESTINATION;
            // If the default were "Math3", the search would return 2 and the third item would be
            // selected.
            int index = FindItemInDropDown(m_objEnergyWfmDestDropDown, mathDestEnergy);
            // A default that is not among the listed slots falls back to the first one, Math1.
            m_objEnergyWfmDestDropDown.SelectedIndex = index > -1 ? index : 0;

            // The power drop-down goes through the same lookup and fallback with its own default.
            string mathDestPower = DefaultValues_Fields.DEFAULT_POWER_QUALITY_POWER_WAVEFORM_DESTINATION;
            index = FindItemInDropDown(m_objPowerWfmDestDropDown, mathDestPower);
            m_objPowerWfmDestDropDown.SelectedIndex = index > -1 ? index : 0;

            // The subscription is never removed in Dispose.
            InitConnections();

            // Set after layout so the pane's own background shows behind the drop-downs.
            m_objMathWfmDestPanel.BackColor = Color.Transparent;
        }

        private void InitConnections()
        {
            // The settings object is fetched once here, so the handler stays bound to this
            // instance even if the data controller later returns a different one.
            PWR2App.Application.DataController.PowerQualityConfigInterface.PropertyChange += new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged);
        }
        #endregion

        #region Event Handling Methods
        #region Method: m_objPowerWfmDestDropDown_ChangeString
        private void m_objPowerWfmDestDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            // No local copy is kept; the chosen string becomes the stored power destination at
            // once.
            PWR2App.Application.DataController.PowerQualityConfigInterface.PowerQualityPowerWaveformDestination = p_strValue;
        }
        #endregion

        #region Method: m_objEnergyWfmDestDropDown_ChangeString
        private void m_objEnergyWfmDestDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            // The two destinations are stored separately, and this pane does not stop both from
            // naming the same slot.
            PWR2App.Application.DataController.PowerQualityConfigInterface.PowerQualityEnergyWaveformDestination = p_strValue;
        }
        #endregion

        #region Method: m_deskewButton_Click

        /// <summary>
        /// UI: Deskew
        /// </summary>
        private void m_deskewButton_Click(object sender, EventArgs e)
        {
            // Without the application framework the deskew pane is reached through the static
            // control window; otherwise the window is looked up from the registered application by
            // name.
            if (PWR2App.NoAIL)
            {
                // The static control window is used directly, with no lookup by application name.
                PWRAppCW.AppCW.SetDeskewConfigPaneVisible(true);
            }
            else
            {
                // Both casts use "as", so an unexpected type gives null and the next call throws.
                PWRBeltaraApplication app = Zalrotor.Scope.Applications.AILClassLibrary.AILClass.Instance.GetApplication(PWR2App.Application.AppName) as PWRBeltaraApplication;
                PWRAppCW pwrAppCW = app.GetControlWindow() as PWRAppCW;
                pwrAppCW.SetDeskewConfigPaneVisible(true);
            }
        }
        #endregion
        #endregion

        #region Private methods
        // Helper method
        private int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem)
        {
            // Linear, case-sensitive search. It returns -1 when the item is absent, and a null
            // p_findItem always gives -1.
            string[] items = p_dropDown.Items;
            // Callers test the result with "> -1", so -1 must stay the not-found value.
            int itemIndex = -1;
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i].Equals(p_findItem))
                {
                    itemIndex = i;
                    // Stopping at the first match means duplicate items resolve to the lowest
                    // index.
                    break;
                }
            }
            return itemIndex;
        }
        #endregion

        #region Interface handlers
        /// <summary>
        /// Runs only on the UI thread; calls from other threads are re-posted with BeginInvoke.
        /// Names of properties not listed here are ignored.
        /// </summary>
        private void MeasConfig_PropertyChanged(object sender, PWRPropertyChangedEventArgs e)
        {
            // InvokeRequired is true when the event is raised on a thread other than the one that
            // created the pane.
            if (!InvokeRequired)
            {
                string propName = e.PropertyName;
                if (propName.Equals(PropertyNameConstants.POWER_QUALITY_ENERGY_WAVEFORM_DESTINATION))
                {
                    // NewValue is cast to string, so the settings must send destinations as
                    // strings. A new value "Math4" selects index 3, and an unlisted value selects
                    // index 0.
                    string newDest = (string)e.NewValue;
                    int foundInDropDown = FindItemInDropDown(m_objEnergyWfmDestDropDown, newDest);
                    m_objEnergyWfmDestDropDown.SelectedIndex = foundInDropDown > -1 ? foundInDropDown : 0;
                }
                else if (propName.Equals(PropertyNameConstants.POWER_QUALITY_POWER_WAVEFORM_DESTINATION))
                {
                    string newDest = (string)e.NewValue;
                    int foundInDropDown = FindItemInDropDown(m_objPowerWfmDestDropDown, newDest);
                    m_objPowerWfmDestDropDown.SelectedIndex = foundInDropDown > -1 ? foundInDropDown : 0;
                }
            }
            else
            {
                // BeginInvoke queues the call and returns at once, so the raiser is not blocked;
                // the same sender and arguments are replayed on the UI thread, where
                // InvokeRequired is false.
                base.BeginInvoke(new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged),
                                    new Object[] { sender, e });
            }
        }
        #endregion




    }
}
