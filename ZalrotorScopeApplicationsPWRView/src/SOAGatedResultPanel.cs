/*
 * Lays out the SOA Gated results panel: a title label, a "View Plot" button and a "Mask Test: "
 * label in an 808x248 pane. Clicking the button asks the shared XY plot to notify its UI.
 * InitResultsData looks up the SOA Gated algorithm in the current measurement.
 */
using Zalrotor.Scope.Applications.UI.CommonControls;

using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.View
{
    /// <summary>
    /// Displays the SOA Gated calculated results.
    /// </summary>
    public class SOAGatedResultPanel : NavigationBasePane
    {
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_label;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_viewPlot;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_maskTest;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Constructor
        /// </summary>
        public SOAGatedResultPanel()
        {
            // Builds the three controls and wires the button's Click to m_viewPlot_Click.
            InitializeComponent();
        }
        /// <summary>
        /// Disposes all the resources
        /// </summary>
        /// <param name="disposing">True if disposing, else false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Window Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_label = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_viewPlot = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_maskTest = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();

            this.SuspendLayout();

            // m_label properties
            //
            this.m_label.BackColor = System.Drawing.Color.Transparent;
            this.m_label.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_label.Location = new System.Drawing.Point(308, 32);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(192, 40);
            this.m_label.TabIndex = 0;
            this.m_label.Text = "SOA Gated Results";
            this.m_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // m_viewPlot properties
            //
            this.m_viewPlot.BackColor = System.Drawing.Color.Transparent;
            this.m_viewPlot.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
            this.m_viewPlot.ButtonText = "View Plot";
            this.m_viewPlot.Caption = "";
            this.m_viewPlot.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_viewPlot.Location = new System.Drawing.Point(356, 128);
            this.m_viewPlot.Name = "m_viewPlot";
            this.m_viewPlot.Size = new System.Drawing.Size(96, 40);
            this.m_viewPlot.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Small;
            this.m_viewPlot.TabIndex = 1;
            this.m_viewPlot.Text = "PWR:Result:PowerDevice:SOANormal:ViewPlot";
            this.m_viewPlot.UICurrentStringValue = null;
            this.m_viewPlot.UIParamID = null;
            this.m_viewPlot.UIParamIndex = 0;
            this.m_viewPlot.VectorImageSource = null;
            this.m_viewPlot.Click += new System.EventHandler(this.m_viewPlot_Click);

            // m_maskTest properties
            //
            this.m_maskTest.BackColor = System.Drawing.Color.Transparent;
            this.m_maskTest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_maskTest.Location = new System.Drawing.Point(520, 128);
            this.m_maskTest.Name = "m_maskTest";
            this.m_maskTest.Size = new System.Drawing.Size(192, 24);
            this.m_maskTest.TabIndex = 2;
            this.m_maskTest.Text = "Mask Test: ";
            //
            this.Controls.Add(this.m_maskTest);
            this.Controls.Add(this.m_viewPlot);
            this.Controls.Add(this.m_label);
            this.Name = "SOAGatedResultPanel";
            this.Size = new System.Drawing.Size(808, 248);
            this.Text = "PWR:Result:PowerDevice:SOAGated";
            this.ResumeLayout(false);
        }
        #endregion

        public void InitResultsData()
        {
            // The as cast yields null both when no algorithm is registered under MEAS_SOA_GATED
            // and when the registered one is another type, so neither case throws here.
            SOAGatedAlgorithm algorithm = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants_Fields.MEAS_SOA_GATED)
                as SOAGatedAlgorithm;

            // With no matching algorithm, the method does nothing.
            if (algorithm != null)
            {
                bool maskEnabled = algorithm.MaskEnabled;
            }
        }

        #region Event Handlers
        private void m_viewPlot_Click(object sender, System.EventArgs e)
        {
            // Goes through the application-wide XYPlotController rather than anything this panel
            // holds.
            PWR2App.Application.XYPlotController.XYPlotModel.XYPlot.notifyUI();
        }
        #endregion

    }
}
