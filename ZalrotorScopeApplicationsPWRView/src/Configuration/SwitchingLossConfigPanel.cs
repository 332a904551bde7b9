using System.Drawing;
using System.Windows.Forms;

using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.meas;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
	/// <summary>
	/// Summary description for SwitchingLossConfigPanel.
	/// </summary>
    public class SwitchingLossConfigPanel : AbstractDeviceLossConfigPane
	{		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// The base constructor runs before InitializeComponent, so base setup cannot depend on
        /// this panel's name or size.
        /// </summary>
        public SwitchingLossConfigPanel()
            : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here. The base class disposes the child
			// controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.Name = "SwitchingLossConfigPanel";
            this.Size = new System.Drawing.Size(816, 248);
        }
        #endregion

        /// <summary>
        /// Returns the switching-loss algorithm as this pane's model. The cast throws
        /// InvalidCastException if the algorithm registered under SWITCHING_LOSS is not a
        /// SwitchingLossAdvancedAlgorithm.
        /// </summary>
        protected override PeakPowerFinder GetModel()
        {
            return  (SwitchingLossAdvancedAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS); 
        }

	}
}
