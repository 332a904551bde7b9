/*
 * Displays a fixed SOA DPO results page made of a title and a text line saying the result is an
 * SOA plot in real time; it holds no data, state or event handling.
 */
namespace Zalrotor.Scope.Applications.PWR.View
{
	using System.ComponentModel;
	using System.Drawing;

	using Zalrotor.Scope.UI.CommonControls;


	/// <summary>
	/// Summary description for SOADPOResultPanel.
	/// </summary>
	public class SOADPOResultPanel : Zalrotor.Scope.Applications.UI.CommonControls.NavigationBasePane
	{
		// text labels
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_labelSOADPOResults;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_labelPlot ;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public SOADPOResultPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		
		/// <summary>
		/// Builds the two labels and places them on the 808 by 248 pane; no other code in this
		/// class changes them afterwards.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_labelSOADPOResults = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.m_labelPlot = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.SuspendLayout();
			// 
			// m_labelSOADPOResults
			// 
			this.m_labelSOADPOResults.BackColor = System.Drawing.Color.Transparent;
			this.m_labelSOADPOResults.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.m_labelSOADPOResults.Location = new System.Drawing.Point(276, 32);
			this.m_labelSOADPOResults.Name = "m_labelSOADPOResults";
			this.m_labelSOADPOResults.Size = new System.Drawing.Size(256, 24);
			this.m_labelSOADPOResults.TabIndex = 0;
			this.m_labelSOADPOResults.Text = "SOA DPO Results";
			this.m_labelSOADPOResults.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_labelPlot
			// 
			this.m_labelPlot.BackColor = System.Drawing.Color.Transparent;
			this.m_labelPlot.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.m_labelPlot.Location = new System.Drawing.Point(200, 84);
			this.m_labelPlot.Name = "m_labelPlot";
			this.m_labelPlot.Size = new System.Drawing.Size(408, 80);
			this.m_labelPlot.TabIndex = 1;
			this.m_labelPlot.Text = "The Result is SOA Plot in real time";
			this.m_labelPlot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SOADPOResultPanel
			// 
			this.Controls.Add(this.m_labelPlot);
			this.Controls.Add(this.m_labelSOADPOResults);
			this.Name = "SOADPOResultPanel";
			this.Size = new System.Drawing.Size(808, 248);
			this.Text = "PWR:Result:PowerDevice:SOADPO";
			this.ResumeLayout(false);

		}
	}
}
