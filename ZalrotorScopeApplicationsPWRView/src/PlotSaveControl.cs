/*
 * A transparent panel with two push buttons, Image and Data, under a Save label. Clicking either
 * one records which was chosen and raises one shared OnSaveButtonClick event. The event carries a
 * ClickArgPlotSavePanel whose ItemName is the IMAGE or DATA constant. The sender passed on is the
 * clicked button, not this control. Callers can also reach both buttons directly through the two
 * handle properties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;

namespace Zalrotor.Scope.Applications.PWR.View 
{
	public class PlotSaveControl : System.Windows.Forms.UserControl
	{
		  /// <summary>
		  /// DATA and IMAGE are the only values ever sent as ItemName, so handlers should compare
		  /// against these constants.
		  /// </summary>
		  public const string DATA="OnDataButtonClick";
  		  public const string IMAGE="OnImageButtonClick";
		private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_SaveButton;
		private System.Windows.Forms.Label Save;
		private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_ObjImage;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds IMAGE until the first click, and every click overwrites it before the event is
		/// raised.
		/// </summary>
		private string m_strCurrentSelection = IMAGE;
		public PlotSaveControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The transparency style has to be on before BackColor becomes Transparent, or
			// WinForms rejects the assignment.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = System.Drawing.Color.Transparent;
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
			this.m_SaveButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
			this.Save = new System.Windows.Forms.Label();
			this.m_ObjImage = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
			this.SuspendLayout();
			// 
			// m_SaveButton
			// 
			this.m_SaveButton.BackColor = System.Drawing.Color.Transparent;
			this.m_SaveButton.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LabelTop;
			this.m_SaveButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
			this.m_SaveButton.ButtonText = "Data";
			this.m_SaveButton.Caption = "Label";
			this.m_SaveButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_SaveButton.Location = new System.Drawing.Point(92, 18);
			this.m_SaveButton.Name = "m_SaveButton";
			this.m_SaveButton.Size = new System.Drawing.Size(56, 28);
			this.m_SaveButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.SizeNormal;
			this.m_SaveButton.TabIndex = 1;
			this.m_SaveButton.Text = "PWR:PlotPanels:PlotSaveControl:Save:Button";
			this.m_SaveButton.UICurrentStringValue = null;
			this.m_SaveButton.UIParamID = null;
			this.m_SaveButton.UIParamIndex = 0;
			this.m_SaveButton.VectorImageSource = null;
			this.m_SaveButton.Click += new System.EventHandler(this.m_SaveButton_Click);
			// 
			// Save
			// 
			this.Save.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Save.Location = new System.Drawing.Point(54, 0);
			this.Save.Name = "Save";
			this.Save.Size = new System.Drawing.Size(40, 16);
			this.Save.TabIndex = 2;
			this.Save.Text = "Save";
			this.Save.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_ObjImage
			// 
			this.m_ObjImage.BackColor = System.Drawing.Color.Transparent;
			this.m_ObjImage.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LabelTop;
			this.m_ObjImage.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
			this.m_ObjImage.ButtonText = "Image";
			this.m_ObjImage.Caption = "Label";
			this.m_ObjImage.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_ObjImage.Location = new System.Drawing.Point(0, 18);
			this.m_ObjImage.Name = "m_ObjImage";
			this.m_ObjImage.Size = new System.Drawing.Size(56, 28);
			this.m_ObjImage.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.SizeNormal;
			this.m_ObjImage.TabIndex = 3;
			this.m_ObjImage.Text = "PWR:PlotPanels:PlotSaveControl:Image:Button";
			this.m_ObjImage.UICurrentStringValue = null;
			this.m_ObjImage.UIParamID = null;
			this.m_ObjImage.UIParamIndex = 0;
			this.m_ObjImage.VectorImageSource = null;
			this.m_ObjImage.Click += new System.EventHandler(this.m_ObjImage_Click);
			// 
			// PlotSaveControl
			// 
			this.Controls.Add(this.m_ObjImage);
			this.Controls.Add(this.Save);
			this.Controls.Add(this.m_SaveButton);
			this.Name = "PlotSaveControl";
			this.Size = new System.Drawing.Size(148, 48);
			this.ResumeLayout(false);

		}
		#endregion

		//  Save Button Click handler
		public delegate void SaveButtonClick(System.Object obj,ClickArgPlotSavePanel e);
		public event SaveButtonClick OnSaveButtonClick;

		// Save Button Click
		private void m_SaveButton_Click(object sender, System.EventArgs e)
		{
			m_strCurrentSelection = DATA;
			ClickArgPlotSavePanel cya = 
				new ClickArgPlotSavePanel(m_strCurrentSelection);
			// With no subscribers the event is skipped, but the selection is still recorded.
			if (OnSaveButtonClick != null)
				OnSaveButtonClick(sender, cya);
		}

		private void m_ObjImage_Click(object sender, System.EventArgs e)
		{
			m_strCurrentSelection = IMAGE;
			ClickArgPlotSavePanel cya = 
				new ClickArgPlotSavePanel(m_strCurrentSelection);
			if (OnSaveButtonClick != null)
				OnSaveButtonClick(sender, cya);
		}
	
		//  Public property which returns a  reference to the Data Save Button
		public Zalrotor.Scope.UI.CommonControls.BeltaraPushButton DataButtonHandle
		{
			get { return m_SaveButton; }
		}

		//  Public property which returns a  reference to the Image Save Button
		public Zalrotor.Scope.UI.CommonControls.BeltaraPushButton ImageButtonHandle
		{
			get { return m_ObjImage; }
		}


    }
	public class ClickArgPlotSavePanel : System.EventArgs
	{
		/// <summary>
		/// Set once by the constructor to the chosen constant.
		/// </summary>
		public string ItemName;
		public ClickArgPlotSavePanel(string name)
		{
		   ItemName = name;
		}
	}
}
