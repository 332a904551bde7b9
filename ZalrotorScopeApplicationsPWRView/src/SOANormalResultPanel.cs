/*
 * Shows SOA normal results with a small half-screen XY plot. InitResultsData renders the plot
 * model's half-screen hit grid into an off-screen bitmap. The inner plot panel's Paint handler
 * copies that bitmap to the screen, so the panel shows the last rendering until InitResultsData
 * runs again. View Plot asks the XY plot model to notify its UI.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.XYplots;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.View
{
	public class SOANormalResultPanel : Applications.UI.CommonControls.NavigationBasePane
	{
        private BeltaraLabel m_label;
        private BeltaraPushButton m_viewPlot;
        private BeltaraLabel m_maskTest;
        private System.Windows.Forms.Panel m_ObjHSAnnotPanel;
        private System.Windows.Forms.Panel m_ObjHSPlotPanel;
        /// <summary>
        /// Off-screen image that Plot draws into and the Paint handler draws from.
        /// </summary>
        protected Bitmap m_BmpPlotHS = new Bitmap(XYPlotConstants_Fields.WIDTH, XYPlotConstants_Fields.HEIGHT);
        private System.ComponentModel.Container components;
		
        public SOANormalResultPanel()
        {
            InitializeComponent();
            // Hooked after InitializeComponent, since the plot panel exists only after that call.
            m_ObjHSPlotPanel.Paint +=new PaintEventHandler(m_ObjHSPlotPanel_Paint);
        }

        public void InitResultsData()
        {
            // Drawing goes into the bitmap only; no Invalidate is made here, so the panel shows
            // the new image on its next Paint.
            Plot(Graphics.FromImage(m_BmpPlotHS),
            PWR2App.Application.XYPlotController.XYPlotModel.XYPlot.HalfScreenPlotPointers);
        }

        /// <summary>
        /// Clears to black, then draws a yellow 1x1 rectangle with a 2-pixel pen for each grid cell
        /// whose count is above zero. plotPtrs must span HALF_SCREEN_WIDTH columns and
        /// HALF_SCREEN_HEIGHT rows. Y is flipped so the origin sits at the bottom: with height h,
        /// y=0 is drawn at row h-1.
        /// </summary>
        public virtual void Plot(Graphics gObj, int[][] plotPtrs)
        {
            gObj.Clear(Color.Black);
            Pen p1 = new Pen(new SolidBrush(Color.Yellow), 2);
            for (int x = 0; (x < XYPlotConstants_Fields.HALF_SCREEN_WIDTH); x++)
            {
                for (int y = 0; (y < XYPlotConstants_Fields.HALF_SCREEN_HEIGHT); y++)
                {
                    if (plotPtrs[x][y] > 0)
                    {
                        gObj.DrawRectangle(p1, x, ((XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - 1) - y), 1, 1);
                    }
                }
            }

        }

		#region Designer Generated Code


        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


		/// <summary>
		/// This method initializes the UI Controls
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
		/// </summary>
        private void InitializeComponent()
        {
            this.m_label = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_viewPlot = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_maskTest = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_ObjHSAnnotPanel = new System.Windows.Forms.Panel();
            this.m_ObjHSPlotPanel = new System.Windows.Forms.Panel();
            this.m_ObjHSAnnotPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_label
            // 
            this.m_label.BackColor = System.Drawing.Color.Transparent;
            this.m_label.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_label.Location = new System.Drawing.Point(308, 32);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(192, 40);
            this.m_label.TabIndex = 0;
            this.m_label.Text = "SOA Normal Results";
            this.m_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_viewPlot
            // 
            this.m_viewPlot.BackColor = System.Drawing.Color.Transparent;
            this.m_viewPlot.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.NONE;
            this.m_viewPlot.ButtonText = "View Plot";
            this.m_viewPlot.Caption = "";
    		this.m_viewPlot.Font = new Font("Arial", 9F, FontStyle.Bold);
    		this.m_viewPlot.Location = new System.Drawing.Point(356, 128);
    		this.m_viewPlot.Name = "m_viewPlot";
    		this.m_viewPlot.Size = new System.Drawing.Size(96, 40);
            this.m_viewPlot.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_viewPlot.TabIndex = 1;
            this.m_viewPlot.Text = "PWR:Result:PowerDevice:SOANormal:ViewPlot";
            this.m_viewPlot.UICurrentStringValue = null;
            this.m_viewPlot.UIParamID = null;
            this.m_viewPlot.UIParamIndex = 0;
            this.m_viewPlot.VectorImageSource = null;
            this.m_viewPlot.Click += new System.EventHandler(this.m_viewPlot_Click);
            // 
            // m_maskTest
            // 
            this.m_maskTest.BackColor = System.Drawing.Color.Transparent;
            this.m_maskTest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_maskTest.Location = new System.Drawing.Point(520, 128);
            this.m_maskTest.Name = "m_maskTest";
            this.m_maskTest.Size = new System.Drawing.Size(192, 24);
            this.m_maskTest.TabIndex = 2;
            this.m_maskTest.Text = "Mask Test: ";
            // 
            // m_ObjHSAnnotPanel
            // 
            this.m_ObjHSAnnotPanel.BackColor = System.Drawing.Color.White;
            this.m_ObjHSAnnotPanel.Controls.Add(this.m_ObjHSPlotPanel);
            this.m_ObjHSAnnotPanel.Location = new System.Drawing.Point(8, 8);
            this.m_ObjHSAnnotPanel.Name = "m_ObjHSAnnotPanel";
            this.m_ObjHSAnnotPanel.Size = new System.Drawing.Size(232, 232);
            this.m_ObjHSAnnotPanel.TabIndex = 3;
            // 
            // m_ObjHSPlotPanel
            // 
            this.m_ObjHSPlotPanel.BackColor = System.Drawing.Color.Black;
            this.m_ObjHSPlotPanel.Location = new System.Drawing.Point(22, 21);
            this.m_ObjHSPlotPanel.Name = "m_ObjHSPlotPanel";
            this.m_ObjHSPlotPanel.Size = new System.Drawing.Size(190, 190);
            this.m_ObjHSPlotPanel.TabIndex = 0;
            // 
            // SOANormalResultPanel
            // 
            this.Controls.Add(this.m_ObjHSAnnotPanel);
            this.Controls.Add(this.m_maskTest);
            this.Controls.Add(this.m_viewPlot);
            this.Controls.Add(this.m_label);
            this.Name = "SOANormalResultPanel";
            this.Size = new System.Drawing.Size(808, 248);
            this.Text = "PWR:Result:PowerDevice:SOANormal";
            this.m_ObjHSAnnotPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private void m_viewPlot_Click(object sender, EventArgs e)
        {
            PWR2App.Application.XYPlotController.XYPlotModel.XYPlot.notifyUI();
        }

        private void m_ObjHSPlotPanel_Paint(object sender, PaintEventArgs e)
        {
            // Drawn unscaled at the top-left corner; any part beyond the 190x190 panel is clipped.
            e.Graphics.DrawImage(m_BmpPlotHS, 0, 0);
        }
    }
}
