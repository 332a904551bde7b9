namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Zalrotor.Scope.Applications.PWR.interfaces.constants;
    using Zalrotor.Scope.UI.Constants;

    /// <summary>
    /// This is the PWR app.
    /// .
    /// </summary>
    public class LineRippleConfigPane : AbstractRippleConfigPane
    {
        #region Global Variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public LineRippleConfigPane()
        {
            this.InitializeComponent();
            this.Initialize();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initialize method.
        /// </summary>
        private void Initialize()
        {
            // Painting is double-buffered and fully user-drawn so that the button pads do not
            // flicker when the pane resizes or redraws.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            m_objRippleFreqButtonPad.Visible = true;
            m_objSwitchFreqBeltaraDisplay.Visible = false;

            // Each pad starts on the line-ripple default, so the pane shows a selection before any
            // property-change notification arrives.
            this.LocateControls(m_objCouplingButtonPad, DefaultValues_Fields.DEFAULT_RIPPLE_LINE_COUPLING, true);
            this.LocateControls(m_objBandWidthLimitButtonPad, DefaultValues_Fields.DEFAULT_RIPPLE_LINE_BANDWIDTH, true);
            this.LocateControls(m_objRippleFreqButtonPad, DefaultValues_Fields.DEFAULT_RIPPLE_LINE_FREQUENCY, true);
            this.LocateControls(m_objAcqModeButtonPad, DefaultValues_Fields.DEFAULT_RIPPLE_LINE_ACQUISATION_MODE, true);

            // The pane subscribes to the shared ripple-line config so it follows changes from any
            // source; nothing shown unsubscribes it, so the config keeps it alive.
            PWR2App.Application.DataController.RippleLineConfigInterface.PropertyChange += this.MeasConfig_PropertyChanged;
        }

        /// <summary>
        /// Dispose the memory.
        /// </summary>
        /// <param name="disposing">True to dispose the memory.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "LineRippleConfigPanel";
            this.Size = new Size(536, 150);
        }
        #endregion

        #region protected methods

        /// <summary>
        /// This method is called when Coupling button pad tab switches. 
        /// </summary>
        /// <param name="p_objParent">Sender Obj</param>
        /// <param name="e">EventArgs</param>
        protected override void m_objCouplingButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            // The sender must be a BeltaraRadioButton, or the cast throws. Its visible ButtonText is
            // stored as the config value, so renaming a button label changes the stored value.
            string v_strName = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;
            PWR2App.Application.DataController.RippleLineConfigInterface.RippleLineCoupling = v_strName;
        }

        /// <summary>
        /// This method is called when Band Width button pad tab switches. 
        /// </summary>
        /// <param name="p_objParent">Sender Obj</param>
        /// <param name="e">EventArgs</param>
        protected override void m_objBandWidthLimitButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            string v_strName = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;
            PWR2App.Application.DataController.RippleLineConfigInterface.RippleLineBandWidthLimit = v_strName;
        }

        /// <summary>
        /// This method is called when Acquisition mode button pad tab switches. 
        /// </summary>
        /// <param name="p_objParent">Sender Obj</param>
        /// <param name="e">EventArgs</param>
        protected override void m_objAcqModeButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            string v_strName = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;
            PWR2App.Application.DataController.RippleLineConfigInterface.RippleLineAcquisitionMode = v_strName;
        }

        /// <summary>
        /// This method is called when rippple freq button pad tab switches. 
        /// </summary>
        /// <param name="p_objParent">Sender Obj</param>
        /// <param name="e">EventArgs</param>
        protected override void m_objRippleFreqButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            string v_strName = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;
            // Writing the model can raise a property change back to this pane, which then
            // re-selects the button already chosen.
            PWR2App.Application.DataController.RippleLineConfigInterface.RippleFreq = v_strName;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// calls when change property notification call.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">PropertyChanged argument</param>
        private void MeasConfig_PropertyChanged(object sender, PWRPropertyChangedEventArgs e)
        {
            // Controls may only be touched on the UI thread. Notifications from other threads are
            // queued back onto it with BeginInvoke and run asynchronously, so the sender does not
            // wait.
            if (this.InvokeRequired == false)
            {
                string strPropertyName = e.PropertyName;
                // Property names that match none of the four constants are ignored. NewValue must
                // be a string, or the cast throws.
                if (strPropertyName.Equals(PropertyNameConstants.RIPPLE_LINE_COUPLING_TYPE))
                {
                    string strCoupling = (string)e.NewValue;
                    // The model value is matched against the pad's button texts, which keeps
                    // display and model consistent in both directions.
                    this.LocateControls(m_objCouplingButtonPad, strCoupling, true);
                }
                else if (strPropertyName.Equals(PropertyNameConstants.RIPPLE_LINE_BANDWIDTH))
                {
                    string strBW = (string)e.NewValue;
                    this.LocateControls(m_objBandWidthLimitButtonPad, strBW, true);
                }
                else if (strPropertyName.Equals(PropertyNameConstants.RIPPLE_LINE_ACQUISATION_MODE))
                {
                    string strAcqMode = (string)e.NewValue;
                    this.LocateControls(m_objAcqModeButtonPad, strAcqMode, true);
                }
                else if (strPropertyName.Equals(PropertyNameConstants.RIPPLE_LINE_FREQUENCY_TYPE))
                {
                    string strRippleFreq = (string)e.NewValue;
                    this.LocateControls(m_objRippleFreqButtonPad, strRippleFreq, true);
                }
            }
            else
            {
                // The same handler is re-entered on the UI thread with the original arguments, and
                // then takes the branch above.
                this.BeginInvoke(new PWRPropertyChangedEventHandler(this.MeasConfig_PropertyChanged), new object[] { sender, e });
            }
        }

        #endregion
    }
}
