using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zalrotor.Scope.Applications.PWR.View
{
	/// <summary>
	/// Summary description for NotAvailableNavigationBasePane.
	/// </summary>
	public class NotAvailableNavigationBasePane : Zalrotor.Scope.Applications.UI.CommonControls.NavigationBasePane
	{
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NotAvailableNavigationBasePane()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Double buffering together with AllPaintingInWmPaint and UserPaint draws the whole
			// pane in one buffered pass, which avoids flicker. ResizeRedraw makes the pane repaint
			// completely whenever it is resized.
			SetStyle( System.Windows.Forms.ControlStyles.DoubleBuffer, true );
			SetStyle( System.Windows.Forms.ControlStyles.ResizeRedraw, true );
			SetStyle( System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( System.Windows.Forms.ControlStyles.UserPaint, true );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.beltaraLabel2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.SuspendLayout();
			// 
			// beltaraLabel2
			// 
			this.beltaraLabel2.BackColor = System.Drawing.Color.Transparent;
			this.beltaraLabel2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.beltaraLabel2.Location = new System.Drawing.Point(5, 112);
			this.beltaraLabel2.Name = "beltaraLabel2";
			this.beltaraLabel2.Size = new System.Drawing.Size(795, 16);
			this.beltaraLabel2.TabIndex = 31;
			this.beltaraLabel2.Text = "Not available for this release.";
			this.beltaraLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// NotAvailableNavigationBasePane
			// 
			this.Controls.Add(this.beltaraLabel2);
			this.Name = "NotAvailableNavigationBasePane";
			this.Size = new System.Drawing.Size(808, 248);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The property is write-only and replaces the default notice text shown across the pane.
		/// </summary>
		public string LabelText
		{
			set
			{
				beltaraLabel2.Text = value;
			}
		}
	}
}
