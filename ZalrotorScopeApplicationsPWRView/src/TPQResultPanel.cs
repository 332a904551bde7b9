/*
 * Shows a result panel with a single View Results button, and a click makes the TPQOCW window
 * visible and brings it to the front. When PWR2App.NoAIL is set, the window is reached through the
 * static PWRAppCW.AppCW. Otherwise the click asks the AILClass singleton for the application named
 * by PWR2App.Application.AppName and takes the window from that application's control window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications;
using Zalrotor.Scope.Applications.PWR.interfaces.results ;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.UI.CommonControls;

namespace Zalrotor.Scope.Applications.PWR.View {
	public class TPQResultPanel : NavigationBasePane
	{
        /// <summary>
        /// The only child control; InitializeComponent creates it and wires its Click to
        /// m_viewResults_Click.
        /// </summary>
        private BeltaraPushButton m_viewResults;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TPQResultPanel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Clean up any resources being used.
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
            base.Dispose(disposing);
        }


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_viewResults = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.SuspendLayout();
            // 
            // m_viewResults
            // 
            this.m_viewResults.BackColor = System.Drawing.Color.Transparent;
            this.m_viewResults.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Action;
            this.m_viewResults.ButtonText = "View Results";
            this.m_viewResults.Caption = "";
            this.m_viewResults.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_viewResults.Location = new System.Drawing.Point(352, 104);
            this.m_viewResults.Name = "m_viewResults";
            this.m_viewResults.Size = new System.Drawing.Size(104, 40);
            this.m_viewResults.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Auto;
            this.m_viewResults.TabIndex = 0;
            this.m_viewResults.Text = "PWR:Result:PowerDevice:CurrentHarmonicsPanel:ViewResults";
            this.m_viewResults.UICurrentStringValue = null;
            this.m_viewResults.UIParamID = null;
            this.m_viewResults.UIParamIndex = 0;
            this.m_viewResults.VectorImageSource = null;
            this.m_viewResults.Click += new System.EventHandler(this.m_viewResults_Click);
            // 
            // TPQResultPanel
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.m_viewResults);
            this.Name = "TPQResultPanel";
            this.Size = new System.Drawing.Size(808, 248);
            this.Text = "PWR:Result:PowerDevice:CurrentHarmonicsPanel";
            this.ResumeLayout(false);

		}
		#endregion Component Designer generated code

        private void m_viewResults_Click(object sender, System.EventArgs e)
        {
            // Both paths make the window visible before calling BringToFront. This path returns
            // early, so the application lookup below runs only when NoAIL is off.
            if (PWR2App.NoAIL)
            {
                PWRAppCW.AppCW.TPQOCW.Visible = true;
                PWRAppCW.AppCW.TPQOCW.BringToFront();
                return;
            }
           
            PWRBeltaraApplication temp = Zalrotor.Scope.Applications.AILClassLibrary.AILClass.Instance.GetApplication(PWR2App.Application.AppName) as PWRBeltaraApplication;
            PWRAppCW cw = temp.GetControlWindow() as PWRAppCW;
            cw.TPQOCW.Visible = true;
            cw.TPQOCW.BringToFront();
        }
    }
}
