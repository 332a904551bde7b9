/*
 * Shows a title and three rows of caption and value labels. Captions are right-aligned at x 0 and
 * values sit at x 112, with rows at y 24, 56 and 88. The labels are public fields, so the owning
 * view writes captions and results straight into their Text, replacing the placeholder texts set
 * below.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zalrotor.Scope.Applications.PWR.View
{
	/// <summary>
	/// Summary description for ResultsLabelPanel.
	/// </summary>
	public class ResultsLabelPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Fields pair row by row: m_ResultsLabel1 with m_Result1, m_ResultsLabel2 with m_Result2,
		/// and m_ResultLabel3 with m_Result3.
		/// </summary>
		public System.Windows.Forms.Label m_ResultsLabel1;
		public System.Windows.Forms.Label m_Result1;
		public System.Windows.Forms.Label m_ResultsLabel2;
		public System.Windows.Forms.Label m_Result2;
		public System.Windows.Forms.Label m_ResultLabel3;
		public System.Windows.Forms.Label m_Result3;
        public System.Windows.Forms.Label m_ResultsTitle;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ResultsLabelPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The style has to come first, since a transparent BackColor is rejected without it.
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			this.BackColor = Color.Transparent;
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
            this.m_ResultsTitle = new System.Windows.Forms.Label();
            this.m_ResultsLabel1 = new System.Windows.Forms.Label();
            this.m_Result1 = new System.Windows.Forms.Label();
            this.m_ResultsLabel2 = new System.Windows.Forms.Label();
            this.m_Result2 = new System.Windows.Forms.Label();
            this.m_ResultLabel3 = new System.Windows.Forms.Label();
            this.m_Result3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_ResultsTitle
            // 
            this.m_ResultsTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ResultsTitle.Location = new System.Drawing.Point(64, 0);
            this.m_ResultsTitle.Name = "m_ResultsTitle";
            this.m_ResultsTitle.Size = new System.Drawing.Size(160, 16);
            this.m_ResultsTitle.TabIndex = 0;
            this.m_ResultsTitle.Text = "ResultsTitle";
            // 
            // m_ResultsLabel1
            // 
            this.m_ResultsLabel1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ResultsLabel1.Location = new System.Drawing.Point(0, 24);
            this.m_ResultsLabel1.Name = "m_ResultsLabel1";
            this.m_ResultsLabel1.Size = new System.Drawing.Size(104, 16);
            this.m_ResultsLabel1.TabIndex = 1;
            this.m_ResultsLabel1.Text = "Result Label1:";
            this.m_ResultsLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_Result1
            // 
            this.m_Result1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Result1.Location = new System.Drawing.Point(112, 24);
            this.m_Result1.Name = "m_Result1";
            this.m_Result1.Size = new System.Drawing.Size(120, 23);
            this.m_Result1.TabIndex = 2;
            this.m_Result1.Text = "Result1";
            // 
            // m_ResultsLabel2
            // 
            this.m_ResultsLabel2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ResultsLabel2.Location = new System.Drawing.Point(0, 56);
            this.m_ResultsLabel2.Name = "m_ResultsLabel2";
            this.m_ResultsLabel2.Size = new System.Drawing.Size(104, 16);
            this.m_ResultsLabel2.TabIndex = 3;
            this.m_ResultsLabel2.Text = "Result Label2:";
            this.m_ResultsLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_Result2
            // 
            this.m_Result2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Result2.Location = new System.Drawing.Point(112, 56);
            this.m_Result2.Name = "m_Result2";
            this.m_Result2.Size = new System.Drawing.Size(120, 23);
            this.m_Result2.TabIndex = 4;
            this.m_Result2.Text = "Result2";
            // 
            // m_ResultLabel3
            // 
            this.m_ResultLabel3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ResultLabel3.Location = new System.Drawing.Point(0, 88);
            this.m_ResultLabel3.Name = "m_ResultLabel3";
            this.m_ResultLabel3.Size = new System.Drawing.Size(104, 16);
            this.m_ResultLabel3.TabIndex = 5;
            this.m_ResultLabel3.Text = "Result Label3:";
            this.m_ResultLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_Result3
            // 
            this.m_Result3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Result3.Location = new System.Drawing.Point(112, 88);
            this.m_Result3.Name = "m_Result3";
            this.m_Result3.Size = new System.Drawing.Size(120, 23);
            this.m_Result3.TabIndex = 6;
            this.m_Result3.Text = "Result3";
            // 
            // ResultsLabelPanel
            // 
            this.Controls.Add(this.m_Result3);
            this.Controls.Add(this.m_ResultLabel3);
            this.Controls.Add(this.m_Result2);
            this.Controls.Add(this.m_ResultsLabel2);
            this.Controls.Add(this.m_Result1);
            this.Controls.Add(this.m_ResultsLabel1);
            this.Controls.Add(this.m_ResultsTitle);
            this.Name = "ResultsLabelPanel";
            this.Size = new System.Drawing.Size(248, 120);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
