
/*
 * Shows a titled results page for spectral analysis with a single View Plot push button.
 * InitializeComponent wires that button's Click event to m_viewPlot_Click, and the constructor
 * builds both controls through it.
 */
namespace Zalrotor.Scope.Applications.PWR.View
{
	using System;

	using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
	using Zalrotor.Scope.Applications.UI.CommonControls;

  using System.Drawing;

  /// <summary>
  /// Summary description for SpectralResultPanel.
  /// </summary>
  public class SpectralResultPanel : NavigationBasePane
  {
    /// <summary>
    /// Push button captioned View Plot, 96 by 40 pixels, below the title label.
    /// </summary>
    private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_viewPlot;
    private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_label;

		/// <summary>
		/// Required designer variable.
		/// </summary>
    private System.ComponentModel.Container components = null;

    public SpectralResultPanel()
      : base()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		    // Releases the designer container only on an explicit dispose, then lets the base
		    // class clean up.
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
      this.m_viewPlot = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
      this.m_label = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
      this.SuspendLayout();
      // 
      // m_viewPlot
      // 
      this.m_viewPlot.BackColor = System.Drawing.Color.Transparent;
      this.m_viewPlot.ButtonMode = 0;
      this.m_viewPlot.ButtonText = "View Plot";
      this.m_viewPlot.Caption = "";
      this.m_viewPlot.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
      this.m_viewPlot.Location = new System.Drawing.Point(356, 104);
      this.m_viewPlot.Name = "m_viewPlot";
      this.m_viewPlot.Size = new System.Drawing.Size(96, 40);
      this.m_viewPlot.SizeMode = 0;
      this.m_viewPlot.TabIndex = 0;
      this.m_viewPlot.Text = "View Plot";
      this.m_viewPlot.UICurrentStringValue = null;
      this.m_viewPlot.UIParamID = null;
      this.m_viewPlot.UIParamIndex = 0;
      this.m_viewPlot.VectorImageSource = null;
      this.m_viewPlot.Click += new System.EventHandler(this.m_viewPlot_Click);

      // 
      // m_label
      // 
      this.m_label.BackColor = System.Drawing.Color.Transparent;
      this.m_label.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
      this.m_label.Location = new System.Drawing.Point(296, 32);
      this.m_label.Name = "m_label";
      this.m_label.Size = new System.Drawing.Size(216, 40);
      this.m_label.TabIndex = 1;
      this.m_label.Text = "Spectral Analysis Results";
      this.m_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;


      this.Controls.Add(this.m_label);
      this.Controls.Add(this.m_viewPlot);


      this.Name = "SpectralResultPanel";
      this.Size = new System.Drawing.Size(808, 248);
      this.Text = "PWR:Result:PowerDevice:Spectral";
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Runs on each click of m_viewPlot.
    /// </summary>
    private void m_viewPlot_Click(object sender, System.EventArgs e)
    {
    }
  }
}
