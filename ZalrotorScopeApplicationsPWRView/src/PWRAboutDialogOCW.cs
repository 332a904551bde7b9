using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Zalrotor.Scope.UI.ControlWindows;
using Zalrotor.Scope.UI.Interface;
using Zalrotor.Scope.UI.CommonControls;

namespace Zalrotor.Scope.Applications.PWR.View
{
	/// <summary>
	/// Summary description for PWRAboutDialogCW.
	/// </summary>
	public class PWRAboutDialogOCW : Zalrotor.Scope.UI.ControlWindows.OverlayControlWindowBase, Zalrotor.Scope.UI.Interface.IImageManager

	{
		private Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel controlWindowPanel1;
        private Label m_appName;
        private Label label1;
        private Label label2;
        private BeltaraPushButton m_okButton;
        private Label label3;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, because the lines below use the designer-created
		/// controls.
		/// </summary>
		public PWRAboutDialogOCW()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Setting the COntrolWindow properties that need not be done from the designer.
			this.m_objOCWCloseButton.Location = new System.Drawing.Point(520,8); 

			// Dynamically add the name of the application here.
			this.m_appName.Text = BeltaraISWDMgr.getVersion("DPOPWR");
			
            // This runtime text replaces the designer's "Power Measurements Application", so edit
            // the wording here rather than in InitializeComponent.
            this.label1.Text = "Power Measurement and Analysis Software";
            
            // Set this window as the owner of the chm so it will always show on top
            Zalrotor.Scope.Applications.PWR.PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.ABOUT_APP;
            // The help type is set to ABOUT_APP before this, so F1 opens the about topic while
            // this window is open. An owned form stays in front of its owner, the parent form.
            this.Owner = Zalrotor.Scope.Applications.PWR.PWR2App.Application.PWRAppParentForm;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is only disposed on an explicit Dispose, never from the finalizer
			// path. The base class is always called.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region IImageManager Members
		///<summary>
		/// Draw image onto an input graphics context.
		///
		/// @param p_objGrx reference to graphics device context
		/// @param p_eDrawMode drawing mode, ColorSchemes defines the list
		/// @return true if successful, false otherwise
		///</summary>
		public bool DrawScreenImage(System.Drawing.Graphics p_objGrx, Zalrotor.Scope.UI.Constants.ColorSchemes p_eDrawMode) 
		{
			// This returns true without drawing anything onto p_objGrx.
			return true;
		}

		#endregion

		#region Component_Designer_generated_code
		/// <summary>
		/// Designer support method -- to load the image.
		/// Do not modify the content of this method 
		/// with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.controlWindowPanel1 = new Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel();
            this.m_okButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_appName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.controlWindowPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_objCWGripper
            // 
            this.m_objCWGripper.Name = "m_objCWGripper";
            // 
            // m_objOCWCloseButton
            // 
            this.m_objOCWCloseButton.Location = new System.Drawing.Point(520, 8);
            this.m_objOCWCloseButton.Name = "m_objOCWCloseButton";
            this.m_objOCWCloseButton.Click += new System.EventHandler(this.m_objOCWCloseButton_Click);
            // 
            // controlWindowPanel1
            // 
            this.controlWindowPanel1.BackColor = System.Drawing.Color.Transparent;
            this.controlWindowPanel1.Caption = "DPOPWR";
            this.controlWindowPanel1.CaptionBarWidth = Zalrotor.Scope.UI.ControlWindows.CaptionBarWidthEnum.VAR;
            this.controlWindowPanel1.Controls.Add(this.label3);
            this.controlWindowPanel1.Controls.Add(this.m_okButton);
            this.controlWindowPanel1.Controls.Add(this.label2);
            this.controlWindowPanel1.Controls.Add(this.label1);
            this.controlWindowPanel1.Controls.Add(this.m_appName);
            this.controlWindowPanel1.Location = new System.Drawing.Point(56, 40);
            this.controlWindowPanel1.Name = "controlWindowPanel1";
            this.controlWindowPanel1.ShowDropShadow = true;
            this.controlWindowPanel1.Size = new System.Drawing.Size(448, 224);
            this.controlWindowPanel1.TabIndex = 2;
            this.controlWindowPanel1.Text = "controlWindowPanel1";
            // 
            // m_okButton
            // 
            this.m_okButton.BackColor = System.Drawing.Color.Transparent;
            this.m_okButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Normal;
            this.m_okButton.ButtonText = "OK";
            this.m_okButton.Caption = "Label";
            this.m_okButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_okButton.Location = new System.Drawing.Point(188, 184);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(72, 28);
            this.m_okButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_okButton.TabIndex = 3;
            this.m_okButton.Text = "AboutDialog:OK";
            this.m_okButton.UICurrentStringValue = null;
            this.m_okButton.UIParamID = null;
            this.m_okButton.UIParamIndex = 0;
            this.m_okButton.VectorImageSource = null;
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(34, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(380, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Copyright(c) 2006 Zalrotor Inc. All Rights Reserved";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(88, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(272, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Power Measurements Application";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_appName
            // 
            this.m_appName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_appName.Location = new System.Drawing.Point(88, 48);
            this.m_appName.Name = "m_appName";
            this.m_appName.Size = new System.Drawing.Size(272, 16);
            this.m_appName.TabIndex = 0;
            this.m_appName.Text = "DPOPWR Version 0.0.1";
            this.m_appName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(32, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(380, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "US Patents: 6,856,127; 6,876,936";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PWRAboutDialogOCW
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(552, 304);
            this.Controls.Add(this.controlWindowPanel1);
            this.Name = "PWRAboutDialogOCW";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "PWRAboutDialogOCW";
            this.Controls.SetChildIndex(this.m_objCWGripper, 0);
            this.Controls.SetChildIndex(this.controlWindowPanel1, 0);
            this.Controls.SetChildIndex(this.m_objOCWCloseButton, 0);
            this.controlWindowPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }
		/// <summary>
		/// When the OK button is clicked, close this window and return to the help window.
		/// </summary>
		private void m_okButton_Click(object sender, System.EventArgs e)
		{
			// The window is hidden, not disposed, so the same instance can be shown again.
			// Resetting the help type to SELECT undoes the ABOUT_APP set in the constructor. All
			// three close paths must do this, or F1 keeps pointing at the about topic.
			this.Visible = false;
			

			// Reset the ContextSensitive help
			Zalrotor.Scope.Applications.PWR.PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.SELECT; 
		}

		/// <summary>
		/// When the Close button is clicked, close this window and return to the help window.
		/// </summary>
		private void m_objOCWCloseButton_Click(object sender, System.EventArgs e)
		{
			// This is the same hide and help reset as the OK path. Keep the two in step.
			this.Visible = false;
			

			// Reset the ContextSensitive help
			Zalrotor.Scope.Applications.PWR.PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.SELECT; 

		}


		#endregion

		///<summary>
		/// This is the event handler of the close button of the window. It hides the window
		/// and resets the context sensitive help.
		/// </summary>
		protected override void OnCloseButtonClick(object p_objCloseButton, System.EventArgs p_objEventArg)
		{
			// This is the base-class close hook. It does the same hide and help reset as the click
			// handlers.
			this.Visible = false;



			// Reset the ContextSensitive help
			Zalrotor.Scope.Applications.PWR.PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.SELECT; 

		}

		///<summary>
		/// This function object is used to get the Help Information for the Help button
		/// inorder to bring to the coorect page.
		///</summary>
		public override void OCWHelpInformation(out string p_strHelpFileName, out string p_ContextID)
		{
			// The context ID depends on the help type, which the constructor sets to ABOUT_APP.
			p_ContextID = Zalrotor.Scope.Applications.PWR.PWR2App.Application.ContextSensitiveHelpController.HelpID;
			p_strHelpFileName = "C:\\Program Files\\BeltaraApplications\\DPOPWR\\DPOPWR.chm";
			


		}

		#region ------------- key handling -------------

		// overide to stop the tab key
		protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
		{	
			// This method reports every key as handled.
			bool status = false;
			
			// Overide the F1 help button with a context-sensitive help button
			if (keyData == System.Windows.Forms.Keys.F1)
			{
				// F1 is consumed even when NoAIL is set. In that case no help is shown and the key
				// goes no further.
				status = true;
				if (!Zalrotor.Scope.Applications.PWR.PWR2App.NoAIL)
				{
					string strHelpFileName;
					string ContextID;
					
					// Both out values are filled by OCWHelpInformation before ShowHelpByContextID
					// uses them.
					OCWHelpInformation(out strHelpFileName, out ContextID);  //Show the help topic for overlay Control window
					((Zalrotor.Scope.UI.Interface.IBeltaraScope)Zalrotor.Scope.Applications.PWR.PWR2App.Application.PWRAppParentForm).ShowHelpByContextID(strHelpFileName, ContextID);
				}
			}
			else
			{
				// The base result is discarded, and status is forced to true below.
				base.ProcessDialogKey(keyData);
				status = true;
			}
			return status;
		}

	
		#endregion



    }
}
