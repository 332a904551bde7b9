/*
 * Shows one peak-to-peak ripple reading on a result panel. The reading comes from one of two
 * algorithms, looked up by key in the current measurement: line ripple or switching ripple. Both
 * init methods write to the same value label, so whichever ran last sets what is shown. The
 * fetched algorithm is also kept in a field.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.UI.CommonControls;

using beltara.util;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.UI.CommonControls;
using beltara.apps.dso;

namespace Zalrotor.Scope.Applications.PWR.View
{
    /// <summary>
    /// Summary description for RippleResultPanel.
    /// </summary>
    public class RippleResultPanel : NavigationBasePane
    {

        private Zalrotor.Scope.UI.CommonControls.BeltaraPanel beltaraPanel1;

        // Model object
        private RippleLineAlgorithm m_algorithm = null;
        private RippleAlgorithm m_switchingAlgorithm = null;

        /// <summary>
        /// Formatter for number
        /// </summary>
        private NumberToScientificFormatter m_formatter = new NumberToScientificFormatter();

        private BeltaraLabel m_label;
        /// <summary>
        /// Shared output label for both ripple kinds; the designer code gives it no text, so it
        /// stays blank until an init method finds its algorithm.
        /// </summary>
        private BeltaraLabel m_p2pRipple;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public RippleResultPanel()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        public void InitLineResultsData()
        {
            // The "as" cast gives null when no algorithm is stored under the key or it has another
            // type, and the label then keeps its earlier text.
            m_algorithm  = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.LINE_RIPPLE) as RippleLineAlgorithm;
            if (m_algorithm != null)
            {
                // Appends a "V" to the engineering-formatted value.
                m_p2pRipple.Text = m_algorithm.RippleLinePKTPKResultvalue.getEnggValue() + "V";
            }
        }

        public void InitSwitichingResultsData()
        {
            m_switchingAlgorithm = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.SWITCHING_RIPPLE) as RippleAlgorithm;
            if (m_switchingAlgorithm != null)
            {
                // Reads the switching value through a method call, not a property as in the line
                // case.
                m_p2pRipple.Text = m_switchingAlgorithm.getRipplePKTPKResultvalue().getEnggValue() + "V";
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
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
            this.beltaraPanel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.m_label = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_p2pRipple = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.beltaraPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // beltaraPanel1
            // 
            this.beltaraPanel1.BackColor = System.Drawing.Color.Transparent;
            this.beltaraPanel1.Controls.Add(this.m_label);
            this.beltaraPanel1.Controls.Add(this.m_p2pRipple);
            this.beltaraPanel1.Location = new System.Drawing.Point(96, 80);
            this.beltaraPanel1.Name = "beltaraPanel1";
            this.beltaraPanel1.Size = new System.Drawing.Size(480, 136);
            this.beltaraPanel1.TabIndex = 0;
            this.beltaraPanel1.Text = "PWR:Result:PowerDevice:Ripple:Panel";
            // 
            // m_label
            // 
            this.m_label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(194)), ((System.Byte)(224)), ((System.Byte)(255)));
            this.m_label.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_label.ForeColor = System.Drawing.Color.Navy;
            this.m_label.Location = new System.Drawing.Point(159, 43);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(163, 15);
            this.m_label.TabIndex = 15;
            this.m_label.Text = "Peak To Peak Ripple";
            this.m_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_p2pRipple
            // 
            this.m_p2pRipple.BackColor = System.Drawing.Color.White;
            this.m_p2pRipple.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_p2pRipple.ForeColor = System.Drawing.Color.Navy;
            this.m_p2pRipple.Location = new System.Drawing.Point(159, 69);
            this.m_p2pRipple.Name = "m_p2pRipple";
            this.m_p2pRipple.Size = new System.Drawing.Size(163, 25);
            this.m_p2pRipple.TabIndex = 16;
            this.m_p2pRipple.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RippleResultPanel
            // 
            this.Controls.Add(this.beltaraPanel1);
            this.Name = "RippleResultPanel";
            this.Size = new System.Drawing.Size(808, 248);
            this.Text = "PWR:Result:PowerDevice:Ripple";

            this.beltaraPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    
    }
}
