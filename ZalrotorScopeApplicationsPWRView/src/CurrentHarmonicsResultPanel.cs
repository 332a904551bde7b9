/*
 * Shows a single latch-style "View Results" button that, when clicked, makes the current harmonics
 * window visible and raises it. The window is taken from the static PWRAppCW.AppCW when
 * PWR2App.NoAIL is set. Otherwise it is taken from the control window of the application that
 * AILClass.Instance returns for PWR2App.Application.AppName.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.AILClassLibrary;
namespace Zalrotor.Scope.Applications.PWR.View {
    /// <summary>
    /// Result panel that opens the current harmonics results window.
    /// </summary>
    public class CurrentHarmonicsResultPanel : NavigationBasePane {
        /// <summary>
        /// Created and placed in InitializeComponent, where its Click event is wired to
        /// m_viewResults_Click.
        /// </summary>
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_viewResults;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        public CurrentHarmonicsResultPanel() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #region Code to release resources
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            // The base class is disposed on both paths, after any container of components has been
            // released.
            base.Dispose(disposing);
        }

        // Required method for Designer support - do not modify 
        // the contents of this method with the code editor.
        private void InitializeComponent() {
            this.m_viewResults = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.SuspendLayout();

            this.m_viewResults.BackColor = System.Drawing.Color.Transparent;
            this.m_viewResults.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Latch;
            this.m_viewResults.ButtonText = "View Results";
            this.m_viewResults.Caption = "";
            this.m_viewResults.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_viewResults.Location = new System.Drawing.Point(352, 104);
            this.m_viewResults.Name = "m_viewResults";
            this.m_viewResults.Size = new System.Drawing.Size(104, 40);
            this.m_viewResults.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.AutoSizeAll;
            this.m_viewResults.TabIndex = 0;
            this.m_viewResults.Text = "PWR:Result:PowerDevice:CurrentHarmonicsPanel:ViewResults";
            this.m_viewResults.UICurrentStringValue = null;
            this.m_viewResults.UIParamID = null;
            this.m_viewResults.UIParamIndex = 0;
            this.m_viewResults.VectorImageSource = null;
            this.m_viewResults.Click += new System.EventHandler(this.m_viewResults_Click);
            // 
            // CurrentHarmonicsResultPanel
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.m_viewResults);
            this.Name = "CurrentHarmonicsResultPanel";
            this.Size = new System.Drawing.Size(808, 248);
            this.Text = "PWR:Result:PowerDevice:CurrentHarmonicsPanel";
            this.ResumeLayout(false);

        }
        #endregion

        private void m_viewResults_Click(object sender, System.EventArgs e) {
            // This flag picks where the window comes from: a static instance or a lookup by
            // application name.
            if (PWR2App.NoAIL) {
                PWRAppCW.AppCW.CurrentHarmonicsOCW.Visible = true;
                PWRAppCW.AppCW.CurrentHarmonicsOCW.BringToFront();
            } else {
                PWRBeltaraApplication pwrApp =
                    AILClass.Instance.GetApplication(PWR2App.Application.AppName) as PWRBeltaraApplication;
                PWRAppCW pwrAppCW = pwrApp.GetControlWindow() as PWRAppCW;
                // The window is made visible first, then raised above its sibling windows.
                pwrAppCW.CurrentHarmonicsOCW.Visible = true;
                pwrAppCW.CurrentHarmonicsOCW.BringToFront();
            }
        }
    }
}
