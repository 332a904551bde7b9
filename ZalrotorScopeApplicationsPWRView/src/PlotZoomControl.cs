/*
 * Provides In, Out and Reset buttons that zoom a plot, and sends each click to one of two plot
 * models. Every handler reads the measurement name from the application's measurement controller.
 * For spectral analysis it works on the shared PSPlotModel instance; otherwise it uses the
 * XYPlotModel that the owner must assign through XYModel first. The Out and Reset handlers keep
 * the Reset button's Enabled state in step with the model's zoom count, and Out shows a warning
 * once nothing is left to undo.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.PWR.XYplots;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.UI.Error;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.SpectralPlot;


namespace Zalrotor.Scope.Applications.PWR.View
{
	/// <summary>
	/// Summary description for PlotZoomControl.
	/// </summary>
	public class PlotZoomControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label m_ZoomLabel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_ZoomInButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_ZoomOutButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_ResetButton;
		/// <summary>
		/// Plot model for every non-spectral measurement; it stays null until XYModel is assigned,
		/// and any click outside spectral analysis needs it.
		/// </summary>
		XYPlotModel m_objXYPlotModel;

		/// <summary>
		/// Owner window for the zoom-out warning, filled only through the ZoomControlParentForm
		/// setter.
		/// </summary>
		private System.Windows.Forms.Form m_objParentForm;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PlotZoomControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Reset starts disabled because there is no zoom to undo yet.
			m_ResetButton.Enabled = false;
			// The style must be set before BackColor becomes transparent, since WinForms rejects a
			// transparent back colour on a control without it.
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

		public Form ZoomControlParentForm
		{
			get
			{
				return m_objParentForm;
			}
			set
			{
				// The assigned value is not stored; the field always takes the application's
				// parent form, so every assignment gives the same result.
				m_objParentForm = PWR2App.Application.PWRAppParentForm;
			}
		}

		public XYPlotModel XYModel
		{
			get
			{
				return m_objXYPlotModel;
			}
			set
			{
				m_objXYPlotModel = value;
			}
		}
        public PSPlotModel PSPLModel
        {
            get
            {
                // Returns the static PSPlotModel.PSModel, so every instance of this control drives
                // the same spectral model.
                return PSPlotModel.PSModel;
            }
        }

        public BeltaraPushButton ZoomInButtonHandle
        {
            get
            {
                return m_ZoomInButton;
            }
        }

        /// <summary>
        /// Lets outside code change the Reset button's state alongside the handlers below.
        /// </summary>
        public BeltaraPushButton ResetButtonHandle
        {
            get
            {
                return m_ResetButton;
            }
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_ZoomLabel = new System.Windows.Forms.Label();
            this.m_ZoomInButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_ZoomOutButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_ResetButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.SuspendLayout();
            // 
            // m_ZoomLabel
            // 
            this.m_ZoomLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ZoomLabel.Location = new System.Drawing.Point(60, 0);
            this.m_ZoomLabel.Name = "m_ZoomLabel";
            this.m_ZoomLabel.Size = new System.Drawing.Size(120, 16);
            this.m_ZoomLabel.TabIndex = 0;
            this.m_ZoomLabel.Text = "Zoom";
            this.m_ZoomLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_ZoomInButton
            // 
            this.m_ZoomInButton.BackColor = System.Drawing.Color.Transparent;
            this.m_ZoomInButton.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.ShowButtonLabel;
            this.m_ZoomInButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
            this.m_ZoomInButton.ButtonText = "In";
            this.m_ZoomInButton.Caption = "Label";
            this.m_ZoomInButton.Font = new System.Drawing.Font("Arial", 9.0F, System.Drawing.FontStyle.Bold);
            this.m_ZoomInButton.Location = new System.Drawing.Point(0, 20);
            this.m_ZoomInButton.Name = "m_ZoomInButton";
            this.m_ZoomInButton.Size = new System.Drawing.Size(56, 32);
            this.m_ZoomInButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Pushbutton;
            this.m_ZoomInButton.TabIndex = 1;
            this.m_ZoomInButton.Text = "PWR:PlotPanels:PlotZoomControl:ZooIn:Button";
            this.m_ZoomInButton.UICurrentStringValue = null;
            this.m_ZoomInButton.UIParamID = null;
            this.m_ZoomInButton.UIParamIndex = 0;
            this.m_ZoomInButton.VectorImageSource = null;
            this.m_ZoomInButton.Click += new System.EventHandler(this.m_ZoomInButton_Click);
            // 
            // m_ZoomOutButton
            // 
            this.m_ZoomOutButton.BackColor = System.Drawing.Color.Transparent;
            this.m_ZoomOutButton.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.ShowButtonLabel;
            this.m_ZoomOutButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
            this.m_ZoomOutButton.ButtonText = "Out";
            this.m_ZoomOutButton.Caption = "Label";
            this.m_ZoomOutButton.Font = new System.Drawing.Font("Arial", 9.0F, System.Drawing.FontStyle.Bold);
            this.m_ZoomOutButton.Location = new System.Drawing.Point(92, 20);
            this.m_ZoomOutButton.Name = "m_ZoomOutButton";
            this.m_ZoomOutButton.Size = new System.Drawing.Size(56, 32);
            this.m_ZoomOutButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Pushbutton;
            this.m_ZoomOutButton.TabIndex = 2;
            this.m_ZoomOutButton.Text = "PWR:PlotPanels:PlotZoomControl:ZooOut:Button";
            this.m_ZoomOutButton.UICurrentStringValue = null;
            this.m_ZoomOutButton.UIParamID = null;
            this.m_ZoomOutButton.UIParamIndex = 0;
            this.m_ZoomOutButton.VectorImageSource = null;
            this.m_ZoomOutButton.Click += new System.EventHandler(this.m_ZoomOutButton_Click);
            // 
            // m_ResetButton
            // 
            this.m_ResetButton.BackColor = System.Drawing.Color.Transparent;
            this.m_ResetButton.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.ShowButtonLabel;
            this.m_ResetButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
            this.m_ResetButton.ButtonText = "Reset";
            this.m_ResetButton.Caption = "Label";
            this.m_ResetButton.Font = new System.Drawing.Font("Arial", 9.0F, System.Drawing.FontStyle.Bold);
            this.m_ResetButton.Location = new System.Drawing.Point(184, 20);
            this.m_ResetButton.Name = "m_ResetButton";
            this.m_ResetButton.Size = new System.Drawing.Size(56, 32);
            this.m_ResetButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Pushbutton;
            this.m_ResetButton.TabIndex = 3;
            this.m_ResetButton.Text = "PWR:PlotPanels:PlotZoomControl:Reset:Button";
            this.m_ResetButton.UICurrentStringValue = null;
            this.m_ResetButton.UIParamID = null;
            this.m_ResetButton.UIParamIndex = 0;
            this.m_ResetButton.VectorImageSource = null;
            this.m_ResetButton.Click += new System.EventHandler(this.m_ResetButton_Click);
            // 
            // PlotZoomControl
            // 
            this.Controls.Add(this.m_ResetButton);
            this.Controls.Add(this.m_ZoomOutButton);
            this.Controls.Add(this.m_ZoomInButton);
            this.Controls.Add(this.m_ZoomLabel);
            this.Name = "PlotZoomControl";
            this.Size = new System.Drawing.Size(240, 56);
            this.ResumeLayout(false);

		}
		#endregion

		private void m_ZoomInButton_Click(object sender, System.EventArgs e)
		{
            // Only the model's ZoomIn flag is set; this handler neither changes the plot nor
            // touches the Reset button.
            if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.SPECTRAL_ANALYSIS))
			{
                PSPLModel.ZoomIn = true;
			}
			else
			{
				XYModel.ZoomIn = true;
			}
		}

		private void m_ZoomOutButton_Click(object sender, System.EventArgs e)
		{
            string zoomMessage = "Maximum Zoom-Out limit reached.";
            if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.SPECTRAL_ANALYSIS))
            {
                PSPLModel.ZoomIn = false;
                // The flag is cleared before zooming out, and ZoomCount is read afterwards, so the
                // check below sees the count left after this step.
                PSPLModel.zoomOutPlot();
                // Reset stays enabled while zoom steps remain to undo.
                if (PSPLModel.ZoomCount > 0)
                {
                    m_ResetButton.Enabled = true;
                }
                else
                {
                    // The warning shows only if Reset was already disabled, so hitting the limit
                    // takes two presses: with a count of 1, one press brings it to 0 and silently
                    // disables Reset, and the next press, still at 0, shows the message. Stress
                    // mode suppresses it.
                    if (!m_ResetButton.Enabled && !PWR2App.Application.InStressMode)
                    {
                        BeltaraMessageNotifier errorNotifier = BeltaraMessageNotifier.GetNotifier;
                        if (m_objParentForm != null)
                        {
                            errorNotifier.ShowMessage(m_objParentForm,
                                ErrorDialogType.MESSAGE,
                                zoomMessage,
                                null,
                                ErrorIcons.WARNING,
                                string.Empty,
                                string.Empty,
                                -1,
                                null,
                                true);
                        }
                        else
                        {
                            // With no parent form, a newly created Form is passed as the message
                            // owner.
                            errorNotifier.ShowMessage(new System.Windows.Forms.Form (),
                                ErrorDialogType.MESSAGE,
                                zoomMessage,
                                null,
                                ErrorIcons.WARNING,
                                string.Empty,
                                string.Empty,
                                -1,
                                null,
                                true);
                        }
                    }
                    // Reset is disabled at zero whether or not the warning appeared.
                    m_ResetButton.Enabled = false;
                }
            }
            else
            {
                // Same sequence as the spectral branch, but the remaining count comes from the XY
                // plot's ZoomInCount.
                XYModel.ZoomIn = false;
                XYModel.XYPlot.zoomOut();
                if (XYModel.XYPlot.ZoomInCount > 0)
                {
                    m_ResetButton.Enabled = true;
                }
                else
                {
                    if (!m_ResetButton.Enabled && !PWR2App.Application.InStressMode)
                    {
                        BeltaraMessageNotifier errorNotifier = BeltaraMessageNotifier.GetNotifier;
                        if (m_objParentForm != null)
                        {
                            errorNotifier.ShowMessage(m_objParentForm,
                                ErrorDialogType.MESSAGE,
                                zoomMessage,
                                null,
                                ErrorIcons.WARNING,
                                string.Empty,
                                string.Empty,
                                -1,
                                null,
                                true);
                        }
                        else
                        {
                            errorNotifier.ShowMessage(new System.Windows.Forms.Form (),
                                ErrorDialogType.MESSAGE,
                                zoomMessage,
                                null,
                                ErrorIcons.WARNING,
                                string.Empty,
                                string.Empty,
                                -1,
                                null,
                                true);
                        }
                    }
                    m_ResetButton.Enabled = false;
                }
            }	
		}

		private void m_ResetButton_Click(object sender, System.EventArgs e)
		{
            if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.SPECTRAL_ANALYSIS))
			{
                // The spectral reset calls the model's execute method instead of a reset call.
                // ZoomIn is then set back to true.
                PSPLModel.execute();
                PSPLModel.ZoomIn = true;
                m_ResetButton.Enabled = false;
			}
			else
			{
				// Reset is disabled after either branch. Only a later zoom-out that leaves steps,
				// or outside code through ResetButtonHandle, enables it again.
				XYModel.XYPlot.resetZoom();
				XYModel.ZoomIn = true;
                m_ResetButton.Enabled = false;
			}
		}
	}
}
