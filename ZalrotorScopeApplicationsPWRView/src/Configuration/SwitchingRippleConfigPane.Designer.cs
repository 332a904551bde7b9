using System.ComponentModel;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.UI.CommonControls;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    public partial class SwitchingRippleConfigPane
    {
        ///Required designer variable
        private IContainer components = null;

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Section: Component Designer generated code

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            // 
            // LineRippleConfigPanel
            // 
            this.Name = "LineRippleConfigPanel";
            this.Size = new System.Drawing.Size(536, 150);

        }
        #endregion
    }
}
