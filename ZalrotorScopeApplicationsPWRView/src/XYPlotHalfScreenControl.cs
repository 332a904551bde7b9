/*
 * Shows an XY plot in a half-screen pane. The trace, an optional mask fail zone and the grid are
 * drawn into an offscreen bitmap, which the black grid panel then paints along with axis
 * annotation and crosshair cursors. Assigning XYModel subscribes to the linear and log plots'
 * PropertyChange events. An "updateUIPlot" change runs UpdatePlot, which picks the log or linear
 * half-screen pointer array, calls Plot to render into m_BmpPlot, then refreshes the grid so its
 * Paint handler copies the bitmap and draws labels and cursors. Mouse clicks move the model's
 * cursors. DrawScreenImage reruns the Paint handler with mIsDrawScreenImage set so annotation goes
 * to a caller-supplied Graphics.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Zalrotor.Scope.Applications.PWR.XYplots;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.Util;
using beltara.util;
using Zalrotor.Scope.Applications.PWR.SpectralPlot;
using Zalrotor.Scope.Applications.PWR.XYplots.Util;

using Zalrotor.Scope.UI.Constants;
using IImageManager = Zalrotor.Scope.UI.Interface.IImageManager;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.Error;


namespace Zalrotor.Scope.Applications.PWR.View
{
	/// <summary>
	/// Summary description for XYPlotHalfScreenControl.
	/// </summary>
	public class XYPlotHalfScreenControl : NavigationBasePane,IImageManager
	{
		/// <summary>
		/// Offscreen image the trace is rendered into. Plot both draws into it and reads its pixels
		/// back to detect mask failures. Data row j is stored at bitmap row HALF_SCREEN_HEIGHT - 1
		/// - j, so data y grows upward on screen.
		/// </summary>
		protected Bitmap m_BmpPlot = new Bitmap(XYPlotConstants_Fields.HALF_SCREEN_WIDTH, XYPlotConstants_Fields.HALF_SCREEN_HEIGHT);

		protected System.Windows.Forms.Panel m_objPlotPanel;

		/// <summary>
		/// Screen-coordinate endpoints of the reversible crosshair lines. Points 1 to 4 belong to
		/// cursor 1 (vertical 1 to 2, horizontal 3 to 4) and points 5 to 8 to cursor 2. They are
		/// kept so the same XOR line can be drawn again to erase it.
		/// </summary>
		protected Point m_pCursorCross1 = new Point(0,0);
		protected Point m_pCursorCross2 = new Point(0,0);
		protected Point m_pCursorCross3 = new Point(0,0);
		protected Point m_pCursorCross4 = new Point(0,0);
		protected Point m_pCursorCross5 = new Point(0,0);
		protected Point m_pCursorCross6 = new Point(0,0);
		protected Point m_pCursorCross7 = new Point(0,0);
		protected Point m_pCursorCross8 = new Point(0,0);

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		protected System.Windows.Forms.Panel m_objXYPlotGrid;
		protected int[][] m_arrayStartPtrs;
		private int[][] m_arrayPlotPtrs;

		/// <summary>
		/// Graphics bound to m_BmpPlot, created once in the constructor. UpdatePlot passes it to
		/// Plot, and highlightPlotConnect draws through it.
		/// </summary>
		protected System.Drawing.Graphics m_objBmpGraphics;

		protected System.Windows.Forms.Label m_objYMaxLabel;
		protected System.Windows.Forms.Label m_objYMinLabel;
		protected System.Windows.Forms.Label m_objXLabel;
		protected System.Windows.Forms.Label m_objXMinLabel;
		protected System.Windows.Forms.Label m_objXMaxLabel;

		/// <summary>
		/// Shared formatter used as set-then-read pairs. Each setValueToConvert must be followed by
		/// its own stringForValue before the next value is set.
		/// </summary>
		protected NumberToScientificFormatter numberFormatter = new NumberToScientificFormatter(4);

		/// <summary>
		/// True while cursor 1's crosshair is currently XOR-drawn on screen. DrawCursor erases the
		/// old crosshair only when this is set, and the Paint handler clears both flags.
		/// </summary>
		private bool m_bCursor1Drawn=false;
		private bool m_bCursor2Drawn=false;
		/// <summary>
		/// Set by Plot when any trace pixel lands on a fail-zone or already-red pixel; it decides
		/// the PASS/FAIL label and the remote status.
		/// </summary>
		private bool m_bMaskTestFail = false;

		private System.Windows.Forms.Label m_ObjFullScreenLabel;
		protected BeltaraLine m_objFullScreenLine;
		private BeltaraLine beltaraLine1;
		private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_ObjViewPlotButton;
		protected System.Windows.Forms.Label m_objSOAMaskTestResultLable;
		protected System.Windows.Forms.Label m_objSOAMaskTestResult;
		/// <summary>
		/// Source of the axis title and unit text used by DrawAxisAnnotation.
		/// </summary>
		protected XYConfigurations XYConfig = new XYConfigurations();

		private XYPlotModel m_objXYPlotModel;
		/// <summary>
		/// True only inside DrawScreenImage. It makes the Paint handler skip the bitmap copy and
		/// makes DrawAxisAnnotation draw onto mScreenImageGraphics instead of the live panel.
		/// </summary>
		private bool mIsDrawScreenImage = false;
		private Graphics mScreenImageGraphics;
		/// <summary>
		/// Used only by sendRGPIBCommand to forward status values.
		/// </summary>
		private AILRemoteVariableDispatcher remoteDispatcher =  AILRemoteVariableDispatcher.RemoteDispatcher;

		protected override void Dispose( bool disposing )
		{
			// Only designer components are released here before the base class disposes.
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
			this.m_objPlotPanel = new System.Windows.Forms.Panel();
			this.m_objXMaxLabel = new System.Windows.Forms.Label();
			this.m_objXMinLabel = new System.Windows.Forms.Label();
			this.m_objXLabel = new System.Windows.Forms.Label();
			this.m_objYMinLabel = new System.Windows.Forms.Label();
			this.m_objYMaxLabel = new System.Windows.Forms.Label();
			this.m_objXYPlotGrid = new System.Windows.Forms.Panel();
			this.m_ObjFullScreenLabel = new System.Windows.Forms.Label();
			this.m_ObjViewPlotButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
			this.m_objFullScreenLine = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.m_objSOAMaskTestResultLable = new System.Windows.Forms.Label();
			this.m_objSOAMaskTestResult = new System.Windows.Forms.Label();
			this.m_objPlotPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_objPlotPanel
			// 
			this.m_objPlotPanel.BackColor = System.Drawing.Color.White;
			this.m_objPlotPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_objPlotPanel.Controls.Add(this.m_objXMaxLabel);
			this.m_objPlotPanel.Controls.Add(this.m_objXMinLabel);
			this.m_objPlotPanel.Controls.Add(this.m_objXLabel);
			this.m_objPlotPanel.Controls.Add(this.m_objYMinLabel);
			this.m_objPlotPanel.Controls.Add(this.m_objYMaxLabel);
			this.m_objPlotPanel.Controls.Add(this.m_objXYPlotGrid);
			this.m_objPlotPanel.Location = new System.Drawing.Point(14, 2);
			this.m_objPlotPanel.Name = "m_objPlotPanel";
			this.m_objPlotPanel.Size = new System.Drawing.Size(266, 235);
			this.m_objPlotPanel.TabIndex = 1;
			// 
			// m_objXMaxLabel
			// 
			this.m_objXMaxLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objXMaxLabel.Location = new System.Drawing.Point(216, 215);
			this.m_objXMaxLabel.Name = "m_objXMaxLabel";
			this.m_objXMaxLabel.Size = new System.Drawing.Size(40, 16);
			this.m_objXMaxLabel.TabIndex = 7;
			this.m_objXMaxLabel.Text = "XMax";
			// 
			// m_objXMinLabel
			// 
			this.m_objXMinLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objXMinLabel.Location = new System.Drawing.Point(0, 215);
			this.m_objXMinLabel.Name = "m_objXMinLabel";
			this.m_objXMinLabel.Size = new System.Drawing.Size(64, 16);
			this.m_objXMinLabel.TabIndex = 6;
			this.m_objXMinLabel.Text = "XMin";
			this.m_objXMinLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_objXLabel
			// 
			this.m_objXLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objXLabel.ForeColor = System.Drawing.Color.DarkBlue;
			this.m_objXLabel.Location = new System.Drawing.Point(58, 215);
			this.m_objXLabel.Name = "m_objXLabel";
			this.m_objXLabel.Size = new System.Drawing.Size(174, 16);
			this.m_objXLabel.TabIndex = 5;
			this.m_objXLabel.Text = "XLabel";
			this.m_objXLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_objYMinLabel
			// 
			this.m_objYMinLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objYMinLabel.Location = new System.Drawing.Point(8, 194);
			this.m_objYMinLabel.Name = "m_objYMinLabel";
			this.m_objYMinLabel.Size = new System.Drawing.Size(40, 16);
			this.m_objYMinLabel.TabIndex = 4;
			this.m_objYMinLabel.Text = "YMin";
			this.m_objYMinLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_objYMaxLabel
			// 
			this.m_objYMaxLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objYMaxLabel.Location = new System.Drawing.Point(8, 16);
			this.m_objYMaxLabel.Name = "m_objYMaxLabel";
			this.m_objYMaxLabel.Size = new System.Drawing.Size(40, 16);
			this.m_objYMaxLabel.TabIndex = 3;
			this.m_objYMaxLabel.Text = "YMax";
			this.m_objYMaxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_objXYPlotGrid
			// 
			this.m_objXYPlotGrid.BackColor = System.Drawing.Color.Black;
			this.m_objXYPlotGrid.Location = new System.Drawing.Point(56, 18);
			this.m_objXYPlotGrid.Name = "m_objXYPlotGrid";
			this.m_objXYPlotGrid.Size = new System.Drawing.Size(190, 190);
			this.m_objXYPlotGrid.TabIndex = 2;
			this.m_objXYPlotGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.m_objXYPlotGrid_Paint);
			this.m_objXYPlotGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_objXYPlotGrid_MouseDown);
			// 
			// m_ObjFullScreenLabel
			// 
			this.m_ObjFullScreenLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_ObjFullScreenLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_ObjFullScreenLabel.Location = new System.Drawing.Point(293, 64);
			this.m_ObjFullScreenLabel.Name = "m_ObjFullScreenLabel";
			this.m_ObjFullScreenLabel.Size = new System.Drawing.Size(71, 13);
			this.m_ObjFullScreenLabel.TabIndex = 2;
			this.m_ObjFullScreenLabel.Text = "Full Screen";
			// 
			// m_ObjViewPlotButton
			// 
			this.m_ObjViewPlotButton.BackColor = System.Drawing.Color.Transparent;
			this.m_ObjViewPlotButton.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.ButtonLabelNone;
			this.m_ObjViewPlotButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
			this.m_ObjViewPlotButton.ButtonText = "";
			this.m_ObjViewPlotButton.Caption = "Label";
			this.m_ObjViewPlotButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_ObjViewPlotButton.Location = new System.Drawing.Point(299, 85);
			this.m_ObjViewPlotButton.Name = "m_ObjViewPlotButton";
			this.m_ObjViewPlotButton.Size = new System.Drawing.Size(55, 28);
			this.m_ObjViewPlotButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
			this.m_ObjViewPlotButton.TabIndex = 3;
			this.m_ObjViewPlotButton.Text = "PWR:PlotPanels:XYPlotHalfScreenControl:ViewPlot:Button";
			this.m_ObjViewPlotButton.UICurrentStringValue = null;
			this.m_ObjViewPlotButton.UIParamID = null;
			this.m_ObjViewPlotButton.UIParamIndex = 0;
			this.m_ObjViewPlotButton.VectorImageSource = null;
			this.m_ObjViewPlotButton.Click += new System.EventHandler(m_ObjViewPlotButton_Click);
			// 
			// m_objFullScreenLine
			// 
			this.m_objFullScreenLine.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.m_objFullScreenLine.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.VERTICAL;
			this.m_objFullScreenLine.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SINGLE;
			this.m_objFullScreenLine.Location = new System.Drawing.Point(368, 53);
			this.m_objFullScreenLine.Name = "m_objFullScreenLine";
			this.m_objFullScreenLine.Size = new System.Drawing.Size(3, 181);
			this.m_objFullScreenLine.SQEName = "PWR:PlotPanels:XYPlotHalfScreenControl:BeltaraLine1:BeltaraLine";
			this.m_objFullScreenLine.TabIndex = 4;
			// 
			// beltaraLine1
			// 
			this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.HORIZONTAL;
			this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SINGLE;
			this.beltaraLine1.Location = new System.Drawing.Point(296, 48);
			this.beltaraLine1.Name = "beltaraLine1";
			this.beltaraLine1.Size = new System.Drawing.Size(480, 3);
			this.beltaraLine1.SQEName = "";
			this.beltaraLine1.TabIndex = 5;
			// 
			// m_objSOAMaskTestResultLable
			// 
			this.m_objSOAMaskTestResultLable.BackColor = System.Drawing.Color.Transparent;
			this.m_objSOAMaskTestResultLable.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objSOAMaskTestResultLable.Location = new System.Drawing.Point(288, 144);
			this.m_objSOAMaskTestResultLable.Name = "m_objSOAMaskTestResultLable";
			this.m_objSOAMaskTestResultLable.Size = new System.Drawing.Size(71, 13);
			this.m_objSOAMaskTestResultLable.TabIndex = 7;
			this.m_objSOAMaskTestResultLable.Text = "Mask Test";
			this.m_objSOAMaskTestResultLable.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_objSOAMaskTestResult
			// 
			this.m_objSOAMaskTestResult.BackColor = System.Drawing.Color.White;
			this.m_objSOAMaskTestResult.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objSOAMaskTestResult.ForeColor = System.Drawing.Color.Green;
			this.m_objSOAMaskTestResult.Location = new System.Drawing.Point(298, 163);
			this.m_objSOAMaskTestResult.Name = "m_objSOAMaskTestResult";
			this.m_objSOAMaskTestResult.Size = new System.Drawing.Size(50, 20);
			this.m_objSOAMaskTestResult.TabIndex = 8;
			this.m_objSOAMaskTestResult.Text = "PASS";
			this.m_objSOAMaskTestResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// XYPlotHalfScreenControl
			// 
			this.Controls.Add(this.m_objSOAMaskTestResult);
			this.Controls.Add(this.m_objSOAMaskTestResultLable);
			this.Controls.Add(this.beltaraLine1);
			this.Controls.Add(this.m_objFullScreenLine);
			this.Controls.Add(this.m_ObjViewPlotButton);
			this.Controls.Add(this.m_ObjFullScreenLabel);
			this.Controls.Add(this.m_objPlotPanel);
			this.Name = "XYPlotHalfScreenControl";
			this.Size = new System.Drawing.Size(808, 256);
			this.m_objPlotPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Creates the half screen XY plot control.
		/// </summary>
		public XYPlotHalfScreenControl()
		{
			// Required for designer support.
			InitializeComponent();
			
			// The bitmap Graphics must exist before the first UpdatePlot, because Plot clears and
			// draws through it.
			m_objBmpGraphics = Graphics.FromImage(m_BmpPlot);
		
		}

		/// <summary>
		/// Hide data range labels.
		/// </summary>
		private void HideAxisAnnotationLabels()
		{
			// Used for harmonics and power-quality measurements, whose plots show no range or axis
			// labels.
			m_objYMinLabel.Hide();
			m_objXMinLabel.Hide();
			m_objXMaxLabel.Hide();
			m_objYMaxLabel.Hide();
			m_objXLabel.Hide();
		}

		/// <summary>
		/// Fills the range labels from the model's axis limits and draws the rotated Y-axis title.
		/// In log mode the limits are exponents, so labels show 10^value and unit text is dropped.
		/// For example, an x minimum of -2 is shown as the formatted value of 0.01. The title is
		/// drawn on the live plot panel, or on the capture Graphics during DrawScreenImage.
		/// </summary>
		protected virtual void DrawAxisAnnotation() 
		{
			// Without a model the labels keep whatever text they had.
			if(XYModel == null) return;

			string strXUnit = " ";
			string strYUnit = " ";
			// Linear labels first. The log branch below overwrites all four when LogScale is set.
			numberFormatter.setValueToConvert(XYModel.XYPlot.Incr_yAxis_MinValue);
			m_objYMinLabel.Text = numberFormatter.stringForValue();

			numberFormatter.setValueToConvert(XYModel.XYPlot.Incr_xAxis_MinValue);
			m_objXMinLabel.Text = numberFormatter.stringForValue();

			numberFormatter.setValueToConvert(XYModel.XYPlot.Incr_xAxis_MaxValue);
			m_objXMaxLabel.Text = numberFormatter.stringForValue();

			numberFormatter.setValueToConvert(XYModel.XYPlot.Incr_yAxis_MaxValue);
			m_objYMaxLabel.Text = numberFormatter.stringForValue();

			// One tenth of the x span, the size of one division of DrawGrid's ten-step linear
			// grid. For example, an axis from 0 to 50 gives 5.
			numberFormatter.setValueToConvert((XYModel.XYPlot.Incr_xAxis_MaxValue - XYModel.XYPlot.Incr_xAxis_MinValue) / 10);
			string HorMidLabel = numberFormatter.stringForValue();

			numberFormatter.setValueToConvert((XYModel.XYPlot.Incr_yAxis_MaxValue - XYModel.XYPlot.Incr_yAxis_MinValue) / 10);
			string VerMidLabel = numberFormatter.stringForValue();

			// Linear titles read "label (units)", for example "Voltage (V)".
			strXUnit = XYConfig.Xlabel + " (" + XYConfig.Xunits + ")";
			strYUnit = XYConfig.Ylabel + " (" + XYConfig.Yunits + ")";

			// Log axes hold decade exponents, so each limit is raised to the power of ten before
			// formatting.
			if (XYModel.LogScale)
			{
				numberFormatter.setValueToConvert(Math.Pow(10,XYModel.XYPlot.Incr_yAxis_MinValue));
				m_objYMinLabel.Text = numberFormatter.stringForValue();

				numberFormatter.setValueToConvert(Math.Pow(10,XYModel.XYPlot.Incr_xAxis_MinValue));
				m_objXMinLabel.Text = numberFormatter.stringForValue();

				numberFormatter.setValueToConvert(Math.Pow(10,XYModel.XYPlot.Incr_xAxis_MaxValue));
				m_objXMaxLabel.Text = numberFormatter.stringForValue();

				numberFormatter.setValueToConvert(Math.Pow(10,XYModel.XYPlot.Incr_yAxis_MaxValue));
				m_objYMaxLabel.Text = numberFormatter.stringForValue();

				strXUnit = XYConfig.Xlabel;
				strYUnit = XYConfig.Ylabel;
			}

			// Only the X title uses a Label. The Y title is drawn as rotated text below, because a
			// Label cannot show vertical text.
			m_objXLabel.Text = strXUnit;

			if(mIsDrawScreenImage)
			{
				// The capture Graphics is addressed in screen coordinates, so the panel's client
				// area is converted before it is filled with white.
				Rectangle PlotPanelDisplayRect = m_objPlotPanel.RectangleToScreen(m_objPlotPanel.ClientRectangle);
				mScreenImageGraphics.FillRectangle(new SolidBrush(System.Drawing.Color.White), PlotPanelDisplayRect);
				// Moves to a fixed origin and turns 180 degrees so the vertically formatted Y
				// title is placed and reads as on screen. The transform is reset right after that
				// single string.
				mScreenImageGraphics.TranslateTransform(155, 675);
				mScreenImageGraphics.RotateTransform(180);

				// The control's screen origin. Label Bounds are relative to the plot panel, so
				// each is shifted by this origin plus a fixed x offset to land near its on-screen
				// position.
				Rectangle PlotControlRect = ClientRectangle;
				Point pPlotControl = new Point(0,0);
				pPlotControl =  PointToScreen(pPlotControl);
				PlotControlRect.X = pPlotControl.X;
				PlotControlRect.Y = pPlotControl.Y;

				StringFormat xAxisFormat = new StringFormat();
				StringFormat yAxisFormat = new StringFormat();

				xAxisFormat.Alignment = StringAlignment.Center;
				yAxisFormat.FormatFlags = StringFormatFlags.DirectionVertical;
			
				
				Font f4 = new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));

				// Y Axis
				mScreenImageGraphics.DrawString(strYUnit, f4, System.Drawing.Brushes.DarkBlue, 0, 0, yAxisFormat);
				// Later strings must not inherit the rotation.
				mScreenImageGraphics.ResetTransform();

				// X Axis
				xAxisFormat.Alignment = StringAlignment.Center;

				Rectangle XLabelRect = new Rectangle(m_objXLabel.Bounds.Location,m_objXLabel.Bounds.Size);
				XLabelRect.X += PlotControlRect.X + 10;	
				XLabelRect.Y += PlotControlRect.Y;
				mScreenImageGraphics.DrawString(strXUnit, f4, System.Drawing.Brushes.DarkBlue, XLabelRect,xAxisFormat);
				// Right corner
				xAxisFormat.Alignment = StringAlignment.Far;

				Rectangle XMaxRect = new Rectangle(m_objXMaxLabel.Bounds.Location,m_objXMaxLabel.Bounds.Size);
				XMaxRect.X += PlotControlRect.X + 10;	
				XMaxRect.Y += PlotControlRect.Y;
				// One brush, taken from the XMax label's colour, is used for all four range
				// values.
				Brush TextBrush = new SolidBrush(m_objXMaxLabel.ForeColor);
				mScreenImageGraphics.DrawString(m_objXMaxLabel.Text, m_objXMaxLabel.Font, TextBrush, XMaxRect,xAxisFormat);
				
				Rectangle XMinRect = new Rectangle(m_objXMinLabel.Bounds.Location,m_objXMinLabel.Bounds.Size);
				XMinRect.X += PlotControlRect.X + 10;	
				XMinRect.Y += PlotControlRect.Y;
				mScreenImageGraphics.DrawString(m_objXMinLabel.Text, m_objXMinLabel.Font, TextBrush, XMinRect,xAxisFormat);

				Rectangle YMaxRect = new Rectangle(m_objYMaxLabel.Bounds.Location,m_objYMaxLabel.Bounds.Size);
				YMaxRect.X += PlotControlRect.X + 10;	
				YMaxRect.Y += PlotControlRect.Y;
				mScreenImageGraphics.DrawString(m_objYMaxLabel.Text, m_objYMaxLabel.Font, TextBrush, YMaxRect,xAxisFormat);
				
				Rectangle YMinRect = new Rectangle(m_objYMinLabel.Bounds.Location,m_objYMinLabel.Bounds.Size);
				YMinRect.X += PlotControlRect.X + 10;	
				YMinRect.Y += PlotControlRect.Y;
				mScreenImageGraphics.DrawString(m_objYMinLabel.Text, m_objYMinLabel.Font, TextBrush, YMinRect,xAxisFormat);
			}
			else
			{
				// Live path: the panel is cleared to white each time, which removes the previous
				// title before the Y title is drawn rotated -90 degrees so it reads bottom to top.
				// The text lives on the panel surface, not in a control, so it has to be redrawn
				// on every grid paint.
				Graphics grfx = m_objPlotPanel.CreateGraphics();
				grfx.Clear(Color.White);
				grfx.TranslateTransform(25, 175);
				grfx.RotateTransform(-90);
				Font f4 = new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
				grfx.DrawString(strYUnit, f4, System.Drawing.Brushes.DarkBlue, 0, 0);
				grfx.ResetTransform();
			}
			// end
		}

		/// <summary>
		/// Moves the crosshair of the cursor selected by XYModel.CursorNumber to grid-client point
		/// (iX, iY). The old crosshair is erased by XOR-drawing its saved lines again, then the new
		/// lines are drawn 8 pixels either side of the point; cursor 1 is white and cursor 2 red.
		/// For example, (100, 50) gives a vertical line from (100, 42) to (100, 58) and a
		/// horizontal line from (92, 50) to (108, 50), both converted to screen coordinates because
		/// ControlPaint draws on the screen.
		/// </summary>
		private void DrawCursor(int iX, int iY)
		{
			if(XYModel == null) return;

			// A negative coordinate, such as -1, returns before the erase, so the previous
			// crosshair stays where it was.
			if( (iX < 0) || (iY < 0) ) return;

			if(XYModel.CursorNumber == 1)
			{
				if(this.m_bCursor1Drawn == true)
				{
					ControlPaint.DrawReversibleLine(m_pCursorCross1 ,m_pCursorCross2 ,Color.White);
					ControlPaint.DrawReversibleLine(m_pCursorCross3 ,m_pCursorCross4 ,Color.White);
				}
				// The saved endpoints are zeroed once the old lines are gone.
				m_pCursorCross1.X = 0;
				m_pCursorCross1.Y = 0;
				m_pCursorCross2.X = 0;
				m_pCursorCross2.Y = 0;
				m_pCursorCross3.X = 0;
				m_pCursorCross3.Y = 0;
				m_pCursorCross4.X = 0;
				m_pCursorCross4.Y = 0;
				m_bCursor1Drawn = false;
			}
			else
			{
				if(this.m_bCursor2Drawn == true)
				{
					ControlPaint.DrawReversibleLine(m_pCursorCross5 ,m_pCursorCross6 ,Color.Red);
					ControlPaint.DrawReversibleLine(m_pCursorCross7 ,m_pCursorCross8 ,Color.Red);
				}
				m_pCursorCross5.X = 0;
				m_pCursorCross5.Y = 0;
				m_pCursorCross6.X = 0;
				m_pCursorCross6.Y = 0;
				m_pCursorCross7.X = 0;
				m_pCursorCross7.Y = 0;
				m_pCursorCross8.X = 0;
				m_pCursorCross8.Y = 0;
				m_bCursor2Drawn = false;
			}

			if( (iX >= 0 ) && (iY >= 0))
			{
				if(XYModel.CursorNumber == 1)
				{
					// Endpoints are stored in screen coordinates so the erase step can reproduce
					// exactly these lines.
					m_pCursorCross1 = m_objXYPlotGrid.PointToScreen(new Point(iX ,iY - 8));
					m_pCursorCross2 = m_objXYPlotGrid.PointToScreen(new Point(iX ,iY + 8));
					m_pCursorCross3 = m_objXYPlotGrid.PointToScreen(new Point(iX - 8 ,iY));
					m_pCursorCross4 = m_objXYPlotGrid.PointToScreen(new Point(iX + 8 ,iY));
					
					ControlPaint.DrawReversibleLine(m_pCursorCross1 ,m_pCursorCross2 ,Color.White);
					ControlPaint.DrawReversibleLine(m_pCursorCross3 ,m_pCursorCross4 ,Color.White);
					m_bCursor1Drawn = true;
				}
				else		//cursor number = 2
				{
					m_pCursorCross5 = m_objXYPlotGrid.PointToScreen(new Point(iX ,iY - 8));
					m_pCursorCross6 = m_objXYPlotGrid.PointToScreen(new Point(iX ,iY + 8));
					m_pCursorCross7 = m_objXYPlotGrid.PointToScreen(new Point(iX - 8 ,iY));
					m_pCursorCross8 = m_objXYPlotGrid.PointToScreen(new Point(iX + 8 ,iY));
					
					ControlPaint.DrawReversibleLine(m_pCursorCross5 ,m_pCursorCross6 ,Color.Red);
					ControlPaint.DrawReversibleLine(m_pCursorCross7 ,m_pCursorCross8 ,Color.Red);
					m_bCursor2Drawn = true;
				}
			}
		}


		#region Event Handlers

		/// <summary>
		/// Moves the active cursor to the click point. With the magnetic-properties measurement,
		/// either cursor 1 or cursor 2 moves and generateTwoCursorData validates the pair. Other
		/// measurements always move cursor 1 through generateDataAtCursor, which reports no data by
		/// leaving X1 at -1. On failure the previous coordinates are restored and a message is
		/// shown unless in stress mode. The crosshair is then redrawn at whatever coordinates the
		/// model holds.
		/// </summary>
		private void m_objXYPlotGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(XYModel == null) return;

			if(InvokeRequired)
			{
				object[] oArg = new object[]{sender,e};
				// Re-posts the same handler with the same arguments to the UI thread.
				BeginInvoke(new MouseEventHandler(m_objXYPlotGrid_MouseDown), oArg);
			}
			else
			{
				if(XYModel.CursorOn == true)
				{
					string msg = "Data point(s) are not properly selected";
					// Only this measurement uses two independent cursors.
					if(PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.MAGNETIC_PROP))
					{
						if(XYModel.CursorNumber == 2)
						{
							// The old position is saved so a rejected click leaves the model
							// unchanged.
							int temX2  = XYModel.XYCursorData.X2;
							int temY2  = XYModel.XYCursorData.Y2;
							XYModel.XYCursorData.X2 = e.X;
							XYModel.XYCursorData.Y2 = e.Y;
							if(!XYModel.generateTwoCursorData())
							{
								XYModel.XYCursorData.X2 = temX2;
								XYModel.XYCursorData.Y2 = temY2;
								if(!PWR2App.Application.InStressMode)
								{
									BeltaraMessageNotifier msgNotifier = BeltaraMessageNotifier.GetNotifier;
									// With no application parent form, a new Form is passed as the
									// dialog owner.
									if (PWR2App.Application.PWRAppParentForm == null)
										msgNotifier.ShowMessage(new Form(), ErrorDialogType.RunTimeError, msg, null, ErrorIcons.InformationIcon, string.Empty, string.Empty, -1, null, true);
									else
										msgNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm as IWin32Window, ErrorDialogType.RunTimeError, msg, null, ErrorIcons.InformationIcon, string.Empty, string.Empty, -1, null, true);
								}
							}
							DrawCursor(XYModel.XYCursorData.X2 ,XYModel.XYCursorData.Y2);
						}
						else				//cursor 1
						{
							int temX1  = XYModel.XYCursorData.X1;
							int temY1  = XYModel.XYCursorData.Y1;
							XYModel.XYCursorData.X1 = e.X;
							XYModel.XYCursorData.Y1 = e.Y;
							if(!XYModel.generateTwoCursorData())			
							{
								XYModel.XYCursorData.X1 = temX1;
								XYModel.XYCursorData.Y1 = temY1;
								if(!PWR2App.Application.InStressMode)
								{
									BeltaraMessageNotifier msgNotifier = BeltaraMessageNotifier.GetNotifier;
									if (PWR2App.Application.PWRAppParentForm == null)
										msgNotifier.ShowMessage(new Form(), ErrorDialogType.RunTimeError, msg, null, ErrorIcons.InformationIcon, string.Empty, string.Empty, -1, null, true);
									else
										msgNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm as IWin32Window, ErrorDialogType.RunTimeError, msg, null, ErrorIcons.InformationIcon, string.Empty, string.Empty, -1, null, true);
								}
							}
							DrawCursor(XYModel.XYCursorData.X1 ,XYModel.XYCursorData.Y1);
						}
						// Empty in this class. Overrides refresh the result readouts after a
						// cursor moves.
						UpdateResultsOnPlot();
					}
					else
					{
						// Single-cursor measurements always act on cursor 1, whatever the model's
						// cursor number was.
						XYModel.CursorNumber = 1;
						int temX1  = XYModel.XYCursorData.X1;
						int temY1  = XYModel.XYCursorData.Y1;
						XYModel.XYCursorData.X1 = e.X;
						XYModel.XYCursorData.Y1 = e.Y;
						XYModel.generateDataAtCursor();				
						// X1 of -1 is the model's signal that no data point was found.
						if(XYModel.XYCursorData.X1 == -1)			// no data present in the plot
						{
							XYModel.XYCursorData.X1 = temX1;
							XYModel.XYCursorData.Y1 = temY1;
							if(!PWR2App.Application.InStressMode)
							{
								BeltaraMessageNotifier msgNotifier = BeltaraMessageNotifier.GetNotifier;
								if (PWR2App.Application.PWRAppParentForm == null)
									msgNotifier.ShowMessage(new Form(), ErrorDialogType.RunTimeError, msg, null, ErrorIcons.InformationIcon, string.Empty, string.Empty, -1, null, true);
								else
									msgNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm as IWin32Window, ErrorDialogType.RunTimeError, msg, null, ErrorIcons.InformationIcon, string.Empty, string.Empty, -1, null, true);
							}
						}
						
						DrawCursor(XYModel.XYCursorData.X1 ,XYModel.XYCursorData.Y1);
					}
				} 
				else
					System.Console.WriteLine("Shouldn't be here!");
			}
		}

		/// <summary>
		/// Event Handler for Plot Area. Responsible for updating plot and annotations
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void m_objXYPlotGrid_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Plot bitmap image on graphics object
			if(!mIsDrawScreenImage)
				e.Graphics.DrawImage(m_BmpPlot,0,0);

			// do not draw cursors for spectral analysis
			if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.SPECTRAL_ANALYSIS))
			{
				// Spectral analysis shows annotation only and no cursors.
				DrawAxisAnnotation();
				return;
			}

			// Copying the bitmap has overwritten any crosshair on screen. Because reversible
			// drawing toggles, leaving these flags set would make DrawCursor's erase step draw a
			// stray copy instead.
			m_bCursor1Drawn = false;
			m_bCursor2Drawn = false;

			// These measurements hide the labels and draw neither annotation nor cursors.
			if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.CURRENT_HARMONICS) ||
				PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.TOTAL_POWER_QUALITY))
			{
				HideAxisAnnotationLabels();
				return;
			}

			// Annotate once update plot is done
			DrawAxisAnnotation();

			// draw cursors; inductance does not have cursors
			if(XYModel != null && !XYModel.FullScreen && 
				!PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.INDUCTANCE))
			{
				// DrawCursor picks its cursor from XYModel.CursorNumber, so the number is switched
				// to draw both. The originally active cursor is drawn last and its number stays
				// set afterwards.
				if(PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.MAGNETIC_PROP))
				{

					if(XYModel.CursorNumber == 1)
					{
						XYModel.CursorNumber = 2;
						DrawCursor(XYModel.XYCursorData.X2 ,XYModel.XYCursorData.Y2);
						XYModel.CursorNumber = 1;
						DrawCursor(XYModel.XYCursorData.X1 ,XYModel.XYCursorData.Y1);
					}
					else if(XYModel.CursorNumber == 2)
					{
						XYModel.CursorNumber = 1;
						DrawCursor(XYModel.XYCursorData.X1 ,XYModel.XYCursorData.Y1);
						XYModel.CursorNumber = 2;
						DrawCursor(XYModel.XYCursorData.X2 ,XYModel.XYCursorData.Y2);
					}
				}
				else
				{
					// All other measurements show only cursor 1.
					DrawCursor(XYModel.XYCursorData.X1 ,XYModel.XYCursorData.Y1);
				}
			}
		}

		#endregion

		/// <summary>
		/// Renders one frame into m_BmpPlot. The bitmap is cleared to black and the SOA fail
		/// polygon filled when it applies. Then each trace point is set yellow, or red if the
		/// bitmap already shows fail colour or red there, so the mask test fails when any trace
		/// pixel falls inside the fail zone. Highlights, the PASS/FAIL label and remote status
		/// follow, and the grid is drawn last on top. Pixels are written straight to m_BmpPlot
		/// while clearing and filling go through gObj, so gObj must draw on that same bitmap.
		/// </summary>
		public virtual void Plot(Graphics gObj, int[][] plotPtrs)
		{
			// highlight mask and drawing the plot (in identical code)
			m_bMaskTestFail = false;

			if(XYModel == null) return;

			// Clearing must come before the polygon fill, because the trace pass reads fail-zone
			// pixels from the bitmap.
			gObj.Clear(Color.Black);

			// The fail zone is drawn only when the mask is enabled, the algorithm is SOA, the
			// model's log setting matches the mask's, and a non-empty half-screen polygon exists.
			if (PWR2App.Application.DataController.SOAConfigInterface.MaskEnabled
				&& PWR2App.Application.Measurement.getAlgorithmName().Equals(Constants.SOA)
				&& XYModel.LogScale == XYModel.XYMaskController.XyMaskModel.Log
				&& PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.ScaledFailPolygonHalfScreen!= null
				&& PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.FailPolygonLength > 0)
			{
				gObj.FillPolygon(new SolidBrush(XYPlotConstants_Fields.FAIL_ZONE_COLOR),
					PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.ScaledFailPolygonHalfScreen);
			}

			Pen notFailPen = new Pen(new SolidBrush(Color.Yellow),2f);
			Pen FailPen = new Pen(new SolidBrush(Color.Red),2f);

			// In point mode a positive plotPtrs[i][j] marks a hit at column i, row j counted from
			// the bottom.
			if(!XYModel.DotConnect)
			{
				// In light colour mode this pixel pass is skipped, so no trace is drawn here and
				// no failure can be detected.
				if(!XYModel.LightColorMode)
				{
					for (int i = 0; i < XYPlotConstants_Fields.HALF_SCREEN_WIDTH; i++)
					{
						for (int j = 0; j < XYPlotConstants_Fields.HALF_SCREEN_HEIGHT; j++)
						{
							if (plotPtrs[i][j] > 0)
							{
								// The row is flipped. For example, j = 0 maps to the bitmap's
								// bottom row, HALF_SCREEN_HEIGHT - 1.
								if (m_BmpPlot.GetPixel(i , XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - 1 - j).ToArgb() == XYPlotConstants_Fields.FAIL_ZONE_COLOR.ToArgb() ||
									m_BmpPlot.GetPixel(i , XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - 1 - j).ToArgb() == Color.Red.ToArgb())
								{
									m_BmpPlot.SetPixel(i, XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - 1 - j,Color.Red);
									m_bMaskTestFail = true;
								}
								else
								{
									m_BmpPlot.SetPixel(i, XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - 1 - j,Color.Yellow);
								}
							}
						}
					}
				}
				// Highlighted data is painted magenta over the trace.
				if (XYModel.XYConfigurations.SecondCursorReqd)	
				{
					HighlightPlot(gObj,XYModel.XYLinearPlot.HighlightHalfScreenPointers);					// plot highlighted data
				}
			}
			else
			{
				// In connected mode the trace comes from the plot's prerendered dot-connect
				// buffer, whose yellow pixels mark the line. It is read with the same row flip.
				if(!XYModel.LightColorMode)
				{
					for (int i = 0; i < XYPlotConstants_Fields.HALF_SCREEN_WIDTH; i++)
					{
						for (int j = 0; j < XYPlotConstants_Fields.HALF_SCREEN_HEIGHT; j++)
						{
							
							if (XYModel.XYPlot.HalfScreenDotConnectBuffer.GetPixel(i,XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - 1 - j).ToArgb() == Color.Yellow.ToArgb())
							{
								if(m_BmpPlot.GetPixel(i , XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - 1 - j).ToArgb() == XYPlotConstants_Fields.FAIL_ZONE_COLOR.ToArgb() ||
									m_BmpPlot.GetPixel(i, XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - 1 - j).ToArgb() == Color.Red.ToArgb())
								{
									m_BmpPlot.SetPixel(i, XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - 1 - j,Color.Red);
									m_bMaskTestFail = true;
								}
								else
								{
									m_BmpPlot.SetPixel(i, XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - 1 - j,Color.Yellow);
								}
							}
						}
					}
				}
				// s1 and s2 for csw harmonics
				if (XYModel.XYConfigurations.SecondCursorReqd)	
				{
					// The highlight here is drawn by the plot object straight onto the bitmap's
					// Graphics.
					XYModel.XYLinearPlot.highlightPlotConnect(m_objBmpGraphics, true);	// plot highlighted data
				}
			}			

			// The result label and remote status change only while the mask is enabled. Otherwise
			// the label keeps its last text.
			if (PWR2App.Application.DataController.SOAConfigInterface.MaskEnabled)
			{
				if(m_bMaskTestFail)
				{
					m_objSOAMaskTestResult.Text = "FAIL";
					m_objSOAMaskTestResult.ForeColor = System.Drawing.Color.Red;
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SOA_STATUS, null, "Fail");
				}
				else
				{
					m_objSOAMaskTestResult.Text = "PASS";
					m_objSOAMaskTestResult.ForeColor = System.Drawing.Color.Green;
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SOA_STATUS, null, "Pass");
				}
			}

			// Draw grid
			try
			{
				// A grid failure is written to the console and the trace still shows, just without
				// a grid.
				DrawGrid(gObj);
			}
			catch(Exception e)
			{
				System.Console.WriteLine( e.StackTrace); 
			}
		}


		/// <summary>
		/// Forwards a status change to the remote dispatcher only when remote control is enabled;
		/// OldValue is passed through unchanged.
		/// </summary>
		protected void sendRGPIBCommand(String VariableName, String OldValue, String NewValue)
		{
			
			if (PWR2App.EnableRGPIB)
			{
				remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
			}

		}


		/// <summary>
		/// Sets every pixel with a positive pointer to magenta, using the same row flip as Plot.
		/// This overwrites yellow or red trace pixels after the mask test has already been decided.
		/// </summary>
		public virtual void HighlightPlot(Graphics gObj, int[][] plotPtrs)
		{
			Pen highlightPen = new Pen(new SolidBrush(Color.Magenta),2f);

			for (int i = 0; i < XYPlotConstants_Fields.HALF_SCREEN_WIDTH; i++)
			{
				for (int j = 0; j < XYPlotConstants_Fields.HALF_SCREEN_HEIGHT; j++)
				{
					if (plotPtrs[i][j] > 0)
					{
						m_BmpPlot.SetPixel(i , XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - 1 - j,Color.Magenta);
					}
				}
			}	
		}

		/// <summary>
		/// Plots major and minor grid.
		/// </summary>
		/// <param name="gObj">Graphics object. Grid is plotted on this object.</param>
		protected void DrawGrid(Graphics gObj)
		{
			// draw dotted pen
			float[] dashValues = {2, 2};
			// Dashed gray pen, 2 pixels on and 2 off, for the minor grid lines.
			Pen blackPen = new Pen(Color.Gray, 1);
			blackPen.DashPattern = dashValues;

			if(XYModel == null) return;
		
			// normal mode
			if(!XYModel.LogScale)
			{
				// Linear mode draws 11 evenly spaced lines per axis. The spacing uses integer
				// division, so a width of 250 gives 25-pixel steps, while 255 also gives 25 and
				// the last line stops 5 pixels short of the edge.
				for(int i=0; i <= 10; i++)
				{	
					PointF[] f = {new PointF(i*(XYPlotConstants_Fields.HALF_SCREEN_WIDTH/10), 0), 
									 new PointF(i*(XYPlotConstants_Fields.HALF_SCREEN_WIDTH/10), XYPlotConstants_Fields.HALF_SCREEN_HEIGHT)};
					gObj.DrawLines(blackPen,f);	// vertical lines
				}
				for(int i=0; i <= 10; i++)
				{	
					PointF[] f = {new PointF(0, i*(XYPlotConstants_Fields.HALF_SCREEN_HEIGHT/10)), 
									 new PointF(XYPlotConstants_Fields.HALF_SCREEN_WIDTH, i*(XYPlotConstants_Fields.HALF_SCREEN_HEIGHT/10))};

					gObj.DrawLines(blackPen,f);		// horizontal lines
				}

				// draw dark lines at X = 0 and Y = 0
				if((XYModel.XYPlot.Incr_yAxis_MaxValue != XYModel.XYPlot.Incr_yAxis_MinValue) && (XYModel.XYPlot.Incr_xAxis_MaxValue != XYModel.XYPlot.Incr_xAxis_MinValue))
				{
					// Pixel height of data value zero. For example, with y from -10 to 30 and
					// height 200, iYVal is 200*10/40 = 50, and the line is drawn at row 150 from
					// the top. The inequality guard above prevents division by zero. When zero
					// lies outside the range, the line falls outside the bitmap.
					int iYVal = (int)(XYPlotConstants_Fields.HALF_SCREEN_HEIGHT * (0 - XYModel.XYPlot.Incr_yAxis_MinValue)/(XYModel.XYPlot.Incr_yAxis_MaxValue - XYModel.XYPlot.Incr_yAxis_MinValue)); 
					gObj.DrawLine(new Pen(new SolidBrush(Color.LimeGreen),1), 0 ,XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - iYVal , XYPlotConstants_Fields.HALF_SCREEN_WIDTH , XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - iYVal); 
	
					int iXVal = (int)(XYPlotConstants_Fields.HALF_SCREEN_WIDTH * (0 - XYModel.XYPlot.Incr_xAxis_MinValue)/(XYModel.XYPlot.Incr_xAxis_MaxValue - XYModel.XYPlot.Incr_xAxis_MinValue)); 
					gObj.DrawLine(new Pen(new SolidBrush(Color.LimeGreen),1), iXVal, 0 ,iXVal , XYPlotConstants_Fields.HALF_SCREEN_HEIGHT);
	
					// The origin label sits at the zero crossing with a fixed vertical offset.
					gObj.DrawString(" ( 0, 0 )", new System.Drawing.Font("Arial", 10, (FontStyle.Bold), GraphicsUnit.Point), new SolidBrush(Color.LimeGreen), iXVal ,175 - iYVal);
				}
			}
			else		// log scale mode
			{
				// Pixels per decade. For example, width 200 with exponents from -1 to 3 gives 50,
				// so the line for i = 0, j = 2 lands at (0 + 0.301 + 1) * 50, about 65.
				float xFactor = (float)(XYPlotConstants_Fields.HALF_SCREEN_WIDTH/(XYModel.XYPlot.Incr_xAxis_MaxValue - XYModel.XYPlot.Incr_xAxis_MinValue));
	
				double xAxisLowerValue = Math.Floor(XYModel.XYPlot.Incr_xAxis_MinValue);
				double xAxisUpperValue = Math.Ceiling(XYModel.XYPlot.Incr_xAxis_MaxValue);

				// Runs through whole decades from floor(min) up to ceil(max) - 1, with lines at
				// log10(1) to log10(10) inside each. The j = 10 line is the next decade boundary
				// and is drawn solid; j = 1 falls on the previous boundary.
				for(int i = (int)xAxisLowerValue; i < (int)xAxisUpperValue; i++)
				{
					for (int j = 1; j <= 10; j++)					
					{
						PointF[] f = {new PointF((float)((i + Math.Log10(j) -  XYModel.XYPlot.Incr_xAxis_MinValue) * xFactor), 0),
																								new PointF((float)((i + Math.Log10(j) -  XYModel.XYPlot.Incr_xAxis_MinValue) * xFactor), XYPlotConstants_Fields.HALF_SCREEN_HEIGHT)};

						if(j == 10)
							gObj.DrawLines(new Pen(new SolidBrush(Color.Gray)),f);
						else 
   							gObj.DrawLines(blackPen,f);	// vertical lines
					}
				}

				// The same variable is reused as pixels per decade on the y axis.
				xFactor = (float)(XYPlotConstants_Fields.HALF_SCREEN_HEIGHT/(XYModel.XYPlot.Incr_yAxis_MaxValue - XYModel.XYPlot.Incr_yAxis_MinValue));	// just for faster computation
	
				double yAxisLowerValue = Math.Floor(XYModel.XYPlot.Incr_yAxis_MinValue);
				double yAxisUpperValue = Math.Ceiling(XYModel.XYPlot.Incr_yAxis_MaxValue);

				for(int i = (int)yAxisLowerValue; i < yAxisUpperValue; i++)
				{
					for (int j = 1; j <= 10; j++)					
					{
						// Y positions are measured up from the bitmap bottom, matching the trace's
						// row flip.
						PointF[] f = {new PointF(0, (float)(XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - (i + Math.Log10(j) -  XYModel.XYPlot.Incr_yAxis_MinValue) * xFactor)),
																								new PointF(XYPlotConstants_Fields.HALF_SCREEN_WIDTH, (float)(XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - (i + Math.Log10(j) -  XYModel.XYPlot.Incr_yAxis_MinValue) * xFactor))};
						if(j == 10)
							gObj.DrawLines(new Pen(new SolidBrush(Color.Gray)),f);
						else 
							gObj.DrawLines(blackPen,f);	// horizontal lines
					}
				}
				
			}
		}		

		/// <summary>
		/// Switches to full screen. With an XY model, FullScreen is set and the application
		/// controller's plot model is notified. Otherwise the power spectrum model's flag is set,
		/// if that model exists.
		/// </summary>
		private void m_ObjViewPlotButton_Click(object sender, System.EventArgs e)
		{
            if (XYModel != null)
            {
                XYModel.FullScreen = true;
                PWR2App.Application.XYPlotController.XYPlotModel.XYPlot.notifyUI();
            }
            else if (PSPlotModel.PSModel != null)
            {
                PSPlotModel.PSModel.FullScreen = true;
            }
		}

		#region Event Handling


		/// <summary>
		/// PWRPropertyChange Event
		/// </summary>
		public event PWRPropertyChangedEventHandler PropertyChange = null;
	

		/// <summary>
		/// Event Handler Method
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnPropertyChange(PWRPropertyChangedEventArgs e)
		{
			// Raised only when at least one handler is attached.
			if (null != PropertyChange)
			{
				PropertyChange(this, e);
			}
		}
		/// <summary>
		/// Empty hook, called when a plot reports "updateUICursor".
		/// </summary>
		protected virtual void UpdateOnCursor()
		{

		}
		/// <summary>
		/// Update plot in FullScreen
		/// </summary>
		public virtual void UpdateResultsOnPlot()
		{
		}

		#endregion

		#region Public methods and properties

		// Listens for datapoints registered at DataModel and updates UI
		public virtual XYPlotModel XYModel
		{
			// Returns the model last assigned, or null before any assignment.
			get
			{
				return m_objXYPlotModel;
			}
			// The value must not be null, since ZoomIn is set on it at once. The same handler is
			// attached to both the linear and log plots, so a change on either one reaches this
			// control. Each assignment adds handlers; nothing here detaches them from an earlier
			// model.
			set
			{
				m_objXYPlotModel = value;
				m_objXYPlotModel.ZoomIn = false;
				// Subscribe to PropertyChange events of DataModel.XYPlot
				((XYPlot)m_objXYPlotModel.XYLinearPlot).PropertyChange += new PWRPropertyChangedEventHandler(XYLinearPlot_PropertyChange);
				((XYPlot)m_objXYPlotModel.XYLogPlot).PropertyChange += new PWRPropertyChangedEventHandler(XYLinearPlot_PropertyChange);

				// Subscribe to PropertyChange events of XYPlotModel
				m_objXYPlotModel.PropertyChange += new PWRPropertyChangedEventHandler(m_objXYPlotModel_PropertyChange);
			}
		}

		/// <summary>
		/// Provision into the class to allow model to update plot
		/// </summary>
		public void UpdatePlot()
		{
			// Without a model the bitmap and grid are left untouched.
			if( XYModel == null)
				return;
	
			// The crosshair mouse pointer signals that clicks will place a cursor.
			if (XYModel.CursorOn ) 
			{
				m_objXYPlotGrid.Cursor = System.Windows.Forms.Cursors.Cross;
			}
			else
			{
				m_objXYPlotGrid.Cursor = System.Windows.Forms.Cursors.Default;
			}
		
			// Log and linear plots keep separate pointer arrays, so the array must match the scale
			// the grid and labels use.
			if(XYModel.LogScale)
				Plot(m_objBmpGraphics,((XYPlot)XYModel.XYLogPlot).HalfScreenPlotPointers);	// Plots data onto bitmap
			else
				Plot(m_objBmpGraphics, ((XYPlot)XYModel.XYLinearPlot).HalfScreenPlotPointers);	// Plots data onto bitmap

			// Refresh paints synchronously, so the grid shows the bitmap Plot has just produced.
			m_objXYPlotGrid.Refresh();				// calls Grid_Paint method
		}

		#endregion

		/// <summary>
		/// Handles the PropertyChange event of the XYModel.XYLinearPlot object
		/// </summary>
		/// <param name="sender">Object on which the event was raised</param>
		/// <param name="e">PWR custom event arguments</param>
		private void XYLinearPlot_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
		{
			// PWR event arguments are read as standard PropertyChangedEventArgs to get the
			// property name.
			string strProperty= ((System.ComponentModel.PropertyChangedEventArgs)e).PropertyName; 

			// Off the UI thread the whole handler is re-posted with the same arguments. On the UI
			// thread, every property change refreshes the results, since zoom changes arrive this
			// way.
			if(InvokeRequired)
			{
				object[] oArg = new object[]{sender,e};
				BeginInvoke(new PWRPropertyChangedEventHandler(XYLinearPlot_PropertyChange), oArg);
			}
			else
			{
				UpdateResultsOnPlot(); //to update result after Zoom in and Zoom out
			}

			// if e.PropertyName == "updateUIPlot" then update the plot
			if(strProperty.Equals("updateUIPlot")) 
			{
				// "updateUIPlot" re-renders the plot, and only on the UI thread, because
				// UpdatePlot touches controls.
				if(InvokeRequired)
				{
					object[] oArg = new object[]{sender,e};
					BeginInvoke(new PWRPropertyChangedEventHandler(XYLinearPlot_PropertyChange), oArg);
				}
				else
				{
					UpdatePlot();
				}
			}
			// if e.PropertyName == "updateUICursor" then update the cursor
			else if(strProperty.Equals("updateUICursor")) 
			{
				// UpdateOnCursor is called on whichever thread raised the event.
				UpdateOnCursor();
			}
		}

		/// <summary>
		/// Empty hook for model-level property changes.
		/// </summary>
		protected virtual void m_objXYPlotModel_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
		{
		}

		#region IImageManager Members

		/// <summary>
		/// Draws the image with screen size and without any template onto the given graphics object.
		/// If the control is not visible on the screen, nothing is drawn.
		/// </summary>
		/// <param name="p_objGrx">The graphics object the image will be draw on.</param>
		/// <param name="p_eDrawMode">Color Scheme of the image</param>
		/// <returns>Returns true if the image was drawn</returns>
		public bool DrawScreenImage(Graphics p_objGrx, ColorSchemes p_eDrawMode)
		{
			// Returns false and draws nothing while the control is hidden.
			if(!this.Visible)
				return false;

			// The flag routes annotation to the caller's Graphics and stops the Paint handler from
			// copying the bitmap to that Graphics at client coordinates.
			mIsDrawScreenImage = true;
			mScreenImageGraphics = p_objGrx;

			// Get all dynamic features.
			m_objXYPlotGrid_Paint(this, new PaintEventArgs(p_objGrx,this.ClientRectangle));
			// Draw the bitmap also
			mScreenImageGraphics.DrawImage(m_BmpPlot,m_objXYPlotGrid.RectangleToScreen(m_objXYPlotGrid.ClientRectangle));
			// The flag is cleared before Refresh so the normal on-screen paint that follows draws
			// the bitmap again. The bitmap copy just above places it at the grid's screen
			// rectangle, so p_objGrx is assumed to use screen coordinates.
			mIsDrawScreenImage = false;

			// Request this control to update
			this.Refresh();
			return true;
		}

		#endregion
	}
}
