/*
 * Builds the configuration pane for the high power finder by reusing the device-loss pane, hiding
 * the base controls that do not apply here and keeping the details button shown. Its model is the
 * algorithm fetched from the running application's measurement. Clicking details shows a fixed
 * help message.
 */
#region

using System;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.PWR.meas;
using Constants = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants;

#endregion

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    public class HiPowerFinderConfigPane : AbstractDeviceLossConfigPane
    {
        public HiPowerFinderConfigPane()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            m_cursorGatingButtonPad.Visible = false;
            beltaraLine1.Visible = false;
            m_deviceButtonPad.Visible = false;
            m_TypeDropDown.Visible = false;
            m_vceSATBeltaraDisplay.Visible = false;
            m_RDSOnBeltaraDisplay.Visible = false;
            m_signalConditionButton.Visible = false;
            // The details button stays visible because the click handler below supplies this
            // pane's help text.
            m_objDetailsButton.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose call, not during finalization,
            // and the null check covers the case where InitializeComponent never ran.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code 
        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        protected override PeakPowerFinder GetModel()
        {
            // Each call looks up the algorithm again from the application's current measurement,
            // keyed by the high power finder constant.
            return
                (PeakFinderAlgorithm)
                PWR2App.Application.Measurement.getAlgorithm(Constants.HI_POWER_FINDER);
        }

        protected override void m_objDetails1Button_Click(object sender, EventArgs e)
        {
            m_objDetailsMessageOCW.Size = new System.Drawing.Size(416, 296);
            m_objDetailsMessageOCW.InfoText =
        "Filter Current:\r\nSelect this option "+
        "if switch current has ringing at the low levels during switch ON."+
        "\r\n\r\nSwitch ON:\r\nSelect this option to change the default value "+
        "for the start of SwitchON."+
        "  The default value is taken as 5% of max of Vg or 1.5V of Vg, whichever is earlier in time.";
           
            // Shown and brought to front so the message sits above the pane's other controls.
            m_objDetailsMessageOCW.Visible = true;
            m_objDetailsMessageOCW.BringToFront();
        }

    }
}
