/*
 * Shows a block of read-only, multiline text under a settable caption, with an OK button, as an
 * overlay window owned by the application's parent form. The window is hidden rather than closed.
 * OK sets DialogResult to OK, and Escape sets it to Cancel. The close button only hides the
 * window. F1 opens context help from OCWHelpInformation unless NoAIL is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Zalrotor.Scope.UI.ControlWindows;
using Zalrotor.Scope.UI.Interface;
using Zalrotor.Scope.UI.CommonControls;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
	/// <summary>
	/// Summary description for DetailsMessageOCW.
	/// </summary>
	public class DetailsMessageOCW : OverlayControlWindowBase
	{
		private System.Windows.Forms.TextBox m_objTextBox;

		private ControlWindowPanel controlWindowPanel1;
		private BeltaraPushButton m_okButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region CONSTRUCTORS

		public DetailsMessageOCW()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			Initialize();
		}
 
		#endregion

		#region INITIALIZE
		private void Initialize()
		{
			// Runs after InitializeComponent, so the designer-built controls already exist when
			// the owner is assigned.
			this.Owner = PWR2App.Application.PWRAppParentForm;


		}
		#endregion // INITIALIZE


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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.controlWindowPanel1 = new Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel();
			this.m_objTextBox = new System.Windows.Forms.TextBox();
			this.m_okButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
			this.controlWindowPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_objCWGripper
			// 
			this.m_objCWGripper.Name = "m_objCWGripper";
			// 
			// m_objOCWCloseButton
			// 
			this.m_objOCWCloseButton.Location = new System.Drawing.Point(384, 8);
			this.m_objOCWCloseButton.Name = "m_objOCWCloseButton";
			// 
			// controlWindowPanel1
			// 
			this.controlWindowPanel1.BackColor = System.Drawing.Color.Transparent;
			this.controlWindowPanel1.Caption = "Details";
			this.controlWindowPanel1.CaptionBarWidth = Zalrotor.Scope.UI.ControlWindows.CaptionBarWidthEnum.Normal;
			this.controlWindowPanel1.Controls.Add(this.m_objTextBox);
			this.controlWindowPanel1.Controls.Add(this.m_okButton);
			this.controlWindowPanel1.Location = new System.Drawing.Point(28, 24);
			this.controlWindowPanel1.Name = "controlWindowPanel1";
			this.controlWindowPanel1.ShowDropShadow = true;
			this.controlWindowPanel1.Size = new System.Drawing.Size(356, 256);
			this.controlWindowPanel1.TabIndex = 4;
			this.controlWindowPanel1.Text = "PWR:Config:Hint:CWPanel";
			// 
			// m_objTextBox
			// 
			this.m_objTextBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objTextBox.Location = new System.Drawing.Point(18, 40);
			this.m_objTextBox.Multiline = true;
			this.m_objTextBox.Name = "m_objTextBox";
			this.m_objTextBox.ReadOnly = true;
			this.m_objTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_objTextBox.Size = new System.Drawing.Size(320, 168);
			this.m_objTextBox.TabIndex = 24;
			this.m_objTextBox.Text = "";
			// 
			// m_okButton
			// 
			this.m_okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.m_okButton.BackColor = System.Drawing.Color.Transparent;
			this.m_okButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
			this.m_okButton.ButtonText = "OK";
			this.m_okButton.Caption = "";
			this.m_okButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_okButton.Location = new System.Drawing.Point(276, 217);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(65, 28);
			this.m_okButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
			this.m_okButton.TabIndex = 23;
			this.m_okButton.Text = "PWR:Config:Hint:OK:Button";
			this.m_okButton.UICurrentStringValue = null;
			this.m_okButton.UIParamID = null;
			this.m_okButton.UIParamIndex = 0;
			this.m_okButton.VectorImageSource = null;
			this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
			// 
			// DetailsMessageOCW
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(416, 296);
			this.Controls.Add(this.controlWindowPanel1);
			this.Name = "DetailsMessageOCW";
			this.Text = "Details";
			this.Controls.SetChildIndex(this.m_objOCWCloseButton, 0);
			this.Controls.SetChildIndex(this.m_objCWGripper, 0);
			this.Controls.SetChildIndex(this.controlWindowPanel1, 0);
			this.controlWindowPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region CONTROL_WINDOW_BASE_OVERRIDES		
		/// <summary>
		/// Only hides the window and leaves DialogResult unchanged, unlike the Escape and OK paths.
		/// </summary>
		protected override void OnCloseButtonClick(object p_objCloseButton, EventArgs p_objEventArg)
		{
			Visible = false;
		}
		#endregion // CONTROL_WINDOW_BASE_OVERRIDES

		#region OVERRIDEN_FUNCTIONS

		/// <summary>
		/// Returns true for every key: keys other than Escape and F1 go to the base handler, but
		/// its result is discarded.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			bool returnValue = false; 
			if(keyData == Keys.Escape)
			{
				Visible = false;
				DialogResult = DialogResult.Cancel;

				returnValue = true;
			}
			else if(keyData == Keys.F1)
			{
				returnValue = true;
				// Help appears only when NoAIL is false, yet F1 counts as handled either way.
				if(PWR2App.NoAIL == false)
				{
					string strHelpFileName = "";
					string strContextID    = "";
					
					// The help file and context ID come from this class's own OCWHelpInformation
					// override.
					this.OCWHelpInformation(out strHelpFileName, out strContextID);
					((IBeltaraScope)PWR2App.Application.PWRAppParentForm).ShowHelpByContextID(strHelpFileName, strContextID);
				}
			}
			else
			{
				base.ProcessDialogKey(keyData);			
				returnValue = true;
			}
			return returnValue;
		}
		#endregion

		#region Event_Handlers

		/// <summary>
		/// The window is hidden, not disposed, so it can be shown again after setting new InfoText.
		/// </summary>
		private void m_okButton_Click(object sender, System.EventArgs e)
		{
			Visible = false;
			DialogResult = DialogResult.OK;
		}

		#endregion

		#region PUBLIC INTERFACE
		/// <summary>
		/// The text box is read-only to the user, so this property is how its content gets set.
		/// </summary>
		public string InfoText {
			set{m_objTextBox.Text = value;}
			get{return m_objTextBox.Text;}
		}

		public string Title 
		{
			set {this.controlWindowPanel1.Caption = value;}
			get {return this.controlWindowPanel1.Caption;}
		}
		
		#endregion

		public override void OCWHelpInformation(out string p_strHelpFileName, out string p_ContextID)
		{
			// The context ID is read from the help controller at call time, so it follows whatever
			// help ID is current.
			p_ContextID               = PWR2App.Application.ContextSensitiveHelpController.HelpID;
			p_strHelpFileName         = "C:\\Program Files\\BeltaraApplications\\DPOPWR\\DPOPWR.chm";
		}

	}//..!Class
}
