/*
 * Shows an empty results area: an 808x248 pane whose only control is a bold, transparent label
 * reading "No Results Yet". The class adds no behaviour beyond building that layout and releasing
 * its container.
 */
using System.Drawing;
using Zalrotor.Scope.Applications.UI.CommonControls;

namespace Zalrotor.Scope.Applications.PWR.View
{
	/// <summary>
	/// Summary description for ResultNavigationBasePane.
	/// </summary>
    public class ResultNavigationBasePane : Zalrotor.Scope.Applications.UI.CommonControls.NavigationBasePane
    {
        /// <summary>
        /// Created and added to Controls in InitializeComponent, so the base pane's disposal of its
        /// child controls covers it.
        /// </summary>
        private Zalrotor.Scope.Applications.UI.CommonControls.BeltaraAppLabel beltaraAppLabel1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ResultNavigationBasePane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes all the resources
        /// </summary>
        /// <param name="disposing">True if disposing, else false</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null because InitializeComponent never creates it, so the null
            // check skips it.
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
            this.beltaraAppLabel1 = new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraAppLabel();
            this.SuspendLayout();
            // 
            // beltaraAppLabel1
            // 
            this.beltaraAppLabel1.BackColor = System.Drawing.Color.Transparent;
            this.beltaraAppLabel1.FontType = Zalrotor.Scope.Applications.UI.CommonControls.AppFonts.Bold;
            this.beltaraAppLabel1.LabelText = "No Results Yet";
            this.beltaraAppLabel1.LabelTextAlign = ContentAlignment.TopLeft;
            this.beltaraAppLabel1.Location = new System.Drawing.Point(224, 72);
            this.beltaraAppLabel1.Name = "beltaraAppLabel1";
            this.beltaraAppLabel1.Size = new System.Drawing.Size(120, 25);
            this.beltaraAppLabel1.TabIndex = 0;
            // 
            // ResultNavigationBasePane
            // 
            this.Controls.Add(this.beltaraAppLabel1);
            this.Name = "ResultNavigationBasePane";
            this.Size = new System.Drawing.Size(808,248);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
