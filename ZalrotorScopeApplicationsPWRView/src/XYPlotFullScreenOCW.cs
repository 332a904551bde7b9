/*
 * Shows an XY plot in a full-screen overlay window and handles rubber-band zoom, cursor placement
 * and saving of the plot as data or as an image. Assigning a model subscribes to its plots' change
 * events; an "updateUIPlot" change runs Plot, which paints the trace, mask fail zone and grid into
 * the off-screen bitmap m_BmpPlot, and then Refresh makes the grid's Paint handler copy that
 * bitmap to the screen, redraw the axis annotation and put the cursors back. Mouse down, move and
 * up on the grid panel share the zoom-box corners and the drag flag, so they must run in that
 * order for a drag to zoom. Cursor crosses are XOR-style reversible lines held in screen
 * coordinates, and the drawn flags record whether a cross is currently on screen. The save paths
 * read trace pixels back out of the bitmap by colour, so the colours Plot uses also serve as the
 * data encoding.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

//Standard Namespaces
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.UI.Error;
using Zalrotor.Scope.UI.Interface;
using Zalrotor.Scope.UI.ControlWindows;

//Namespaces Specific to this Application
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.XYplots;
using Zalrotor.Scope.Applications.PWR.XYplots.Util;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using beltara.util;

namespace Zalrotor.Scope.Applications.PWR.View
{
    /// <summary>
	/// This class defines basic functionalities which all the plot panels in XYPlot 
	/// should implement.
	/// </summary>
    public class XYPlotFullScreenOCW : OverlayControlWindowBase
    {
        /// <summary>
        /// Imported GDI copy used only by the image-save path, to copy the control window panel's
        /// current on-screen pixels into an off-screen bitmap.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "BitBlt")]
        protected static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
        
        protected bool m_bIsGridLinear = true;

        /// <summary>
        /// Ratio of the unzoomed axis span to the current span. MouseUp sets it to the full span
        /// while ZoomInCount is 0 and divides it by the new span after each zoom; for example, an X
        /// span of 100 zoomed to 25 gives 100 / 25 = 4.
        /// </summary>
        protected double m_dXZoomFactor = 1;
        protected double m_dYZoomFactor = 1;
		
        protected ControlWindowPanel m_XYPlotCWPanel;
        protected Panel m_XYPlotGrid;
        protected Panel m_PlotPanel;
        /// <summary>
        /// Off-screen plot image that Plot draws into and the grid Paint handler copies to the
        /// screen. SaveData also reads it back, so a yellow or red pixel here stands for a trace
        /// point.
        /// </summary>
        protected Bitmap m_BmpPlot = new Bitmap(XYPlotConstants_Fields.WIDTH, XYPlotConstants_Fields.HEIGHT);
		
        /// <summary>
        /// True only between a MouseDown in zoom mode with ZoomIn set and the following MouseUp.
        /// MouseMove draws the rubber-band frame only while this is set.
        /// </summary>
        protected bool m_bXYPlotGridClick = false;
        
        /// <summary>
        /// Zoom-box corners in grid-panel client coordinates. Box 1 is the anchor recorded at mouse
        /// down, and box 2 follows the mouse, clamped to 0..WIDTH and 0..HEIGHT.
        /// </summary>
        protected int m_iZoomBox1Y  = 0;
        protected int m_iZoomBox2Y = 0;
        protected int m_iZoomBox1X  = 0;
        protected int m_iZoomBox2X = 0;


        /// <summary>
        /// Cross endpoints for cursor 1 (points 1 to 4) and cursor 2 (points 5 to 8). They are
        /// stored in screen coordinates because ControlPaint's reversible lines are drawn on the
        /// screen, not inside the panel.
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
        /// Tell DrawCursor whether a cross is on screen and has to be reversed off before a new one
        /// is drawn. Paint clears them, because copying the bitmap already covers any old cross.
        /// </summary>
        private bool m_bCursor1Drawn = false;
        private bool m_bCursor2Drawn = false;

        private int tX;
        private int tY;
		
        protected int[][] m_arrayStartPtrs;    
        /// <summary>
        /// Pointer grid of the active plot, indexed [x][y] with y counted from the bottom. A value
        /// above zero marks a trace point in that pixel.
        /// </summary>
        private int[][] m_arrayPlotPtrs;       
        /// <summary>
        /// Bound to m_BmpPlot in the constructor and passed to every Plot call shown, so Plot's
        /// fills and its direct SetPixel calls land in the same bitmap.
        /// </summary>
        protected Graphics m_objBmpGraphics;
        
        protected Label m_YMinLabel;
        protected Label m_XMinLabel;
        protected Label m_XMaxLabel;
        protected Label m_YMaxLabel;
        protected Label m_XAxisLabel;

        /// <summary>
        /// Set when a trace pixel falls on the fail-zone colour. Plot resets it only while the view
        /// is unzoomed, so a zoomed redraw keeps the verdict from the full view.
        /// </summary>
        protected bool m_bMaskTestFail = false;
		
        /// <summary>
        /// Shared formatter. It is used either as a setValueToConvert / stringForValue() pair or
        /// through the stringForValue(value) overload; the pair form depends on the set call coming
        /// first.
        /// </summary>
        protected NumberToScientificFormatter h = new NumberToScientificFormatter(4);
        protected XYConfigurations XYConfig = new XYConfigurations();
        /// <summary>
        /// The filter order fixes the FilterIndex values: 1 is JPEG, 2 is BMP and 3 is all files.
        /// SavePlotData maps m_iSaveImageType with these numbers, so reordering the filters changes
        /// which format gets written.
        /// </summary>
        protected readonly string IMAGE_FILTER = "JPEG (*.jpeg)|*.jpeg|BMP (*.bmp)|*.bmp|All files (*.*)|*.*";
        protected readonly string DATA_FILTER = "Overlay Plots (*.plt)|*.plt|All files (*.*)|*.*";

        /// <summary>
        /// Axis caption strings, rebuilt from the current axis range by DrawAxisAnnotation and
        /// SaveImageForRG.
        /// </summary>
        private string m_strXAxisLabel = "";
        private string m_strYAxisLabel = "";
        
        private XYPlotModel m_objXYPlotModel = null;
        protected string m_strSaveDataPath = null;
        protected string m_strSaveImagePath = null;
        /// <summary>
        /// The 1-based FilterIndex from the last accepted save dialog, which can be the data dialog
        /// as well as the image dialog. It starts at 1, which means JPEG.
        /// </summary>
        private int m_iSaveImageType = 1;

        private System.ComponentModel.Container components;
        
        /// <summary>
        /// Constructs/ Initializes an instance of XYPlotFullScreenOCW class.
        /// </summary>
        public XYPlotFullScreenOCW()
        {
            // The controls have to exist before the constructor wires the close button. m_BmpPlot
            // is already built by its field initializer, so its Graphics can be taken right after
            // this call.
            InitializeComponent();

            m_objBmpGraphics = Graphics.FromImage(m_BmpPlot);
            m_objOCWCloseButton.Click += new EventHandler(m_objOCWCloseButton_Click);
            // The owner form set here is later passed as the parent of every warning message this
            // window shows.
            this.Owner = PWR2App.Application.PWRAppParentForm;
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

        /// <summary>
        /// Model (XYPlotModel) for this panel. View updates altered from
        /// model by updating the components here. 
        /// </summary>
        /// <value> XYPlotModel instance</value> 
		public virtual XYPlotModel XYModel
		{
            get{
                return m_objXYPlotModel;
            }    
            // Expects a non-null model, because it is dereferenced straight away. Both the linear
            // plot and the log plot are routed to the same change handler, and subscriptions are
            // added on each assignment.
            set{
                m_objXYPlotModel = value;
				// Clears any pending zoom request, so the first drag on a newly assigned model
				// does not zoom until ZoomIn is set again.
				m_objXYPlotModel.ZoomIn = false;
                (m_objXYPlotModel.XYLinearPlot as XYPlot).PropertyChange += new 
                    PWRPropertyChangedEventHandler(XYLinearPlot_PropertyChange);
                (m_objXYPlotModel.XYLogPlot as XYPlot).PropertyChange += new 
                        PWRPropertyChangedEventHandler(XYLinearPlot_PropertyChange);
                m_objXYPlotModel.PropertyChange += new 
                    PWRPropertyChangedEventHandler(m_objXYPlotModel_PropertyChange);
            }
        }
	    
        /// <summary>
        /// Method to create controls for XYPlot Full Screen CW and set their properties. 
        /// This method is called from the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_XYPlotCWPanel = new Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel();
            this.m_PlotPanel = new System.Windows.Forms.Panel();
            this.m_XAxisLabel = new System.Windows.Forms.Label();
            this.m_YMaxLabel = new System.Windows.Forms.Label();
            this.m_XMaxLabel = new System.Windows.Forms.Label();
            this.m_XMinLabel = new System.Windows.Forms.Label();
            this.m_YMinLabel = new System.Windows.Forms.Label();
            this.m_XYPlotGrid = new System.Windows.Forms.Panel();
            this.m_XYPlotCWPanel.SuspendLayout();
            this.m_PlotPanel.SuspendLayout();
            this.SuspendLayout();

            // 
            // m_objCWGripper
            // 
            this.m_objCWGripper.Name = "m_objCWGripper";

            // 
            // m_objOCWCloseButton
            // 
            this.m_objOCWCloseButton.Location = new System.Drawing.Point(968, 8);
            this.m_objOCWCloseButton.Name = "m_objOCWCloseButton";

            // 
            // m_XYPlotCWPanel
            // 
            this.m_XYPlotCWPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_XYPlotCWPanel.Caption = "Title";
            this.m_XYPlotCWPanel.CaptionBarWidth = Zalrotor.Scope.UI.ControlWindows.CaptionBarWidthEnum.Default;
            this.m_XYPlotCWPanel.Controls.Add(this.m_PlotPanel);
            this.m_XYPlotCWPanel.Location = new System.Drawing.Point(16, 32);
            this.m_XYPlotCWPanel.Name = "m_XYPlotCWPanel";
            this.m_XYPlotCWPanel.ShowDropShadow = true;
            this.m_XYPlotCWPanel.Size = new System.Drawing.Size(952, 704);
            this.m_XYPlotCWPanel.TabIndex = 2;
            this.m_XYPlotCWPanel.Text = "PWR:PlotPanels:XYPlotFullScreenCWPanel:CWPanel";

            // 
            // m_PlotPanel
            // 
            this.m_PlotPanel.BackColor = System.Drawing.Color.White;
            this.m_PlotPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_PlotPanel.Controls.Add(this.m_XAxisLabel);
            this.m_PlotPanel.Controls.Add(this.m_YMaxLabel);
            this.m_PlotPanel.Controls.Add(this.m_XMaxLabel);
            this.m_PlotPanel.Controls.Add(this.m_XMinLabel);
            this.m_PlotPanel.Controls.Add(this.m_YMinLabel); 
            this.m_PlotPanel.Controls.Add(this.m_XYPlotGrid);
            this.m_PlotPanel.Location = new System.Drawing.Point(10, 32);
            this.m_PlotPanel.Name = "m_PlotPanel";
            this.m_PlotPanel.Size = new System.Drawing.Size(658, 658);
            this.m_PlotPanel.TabIndex = 0;
            this.m_PlotPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.m_PlotPanel_Paint);

            // *****************************************
            // PWR:PlotPanels:XYPlotFullScreenOCWPanel:XAxisLabel
            // *****************************************
            this.m_XAxisLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_XAxisLabel.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_XAxisLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.m_XAxisLabel.Location = new System.Drawing.Point(112, 616);
            this.m_XAxisLabel.Name = "m_XAxisLabel";
            this.m_XAxisLabel.Size = new System.Drawing.Size(456, 24);
            this.m_XAxisLabel.TabIndex = 5;
            this.m_XAxisLabel.Text = "XAxisLabel";
            this.m_XAxisLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_YMaxLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_YMaxLabel.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_YMaxLabel.Location = new System.Drawing.Point(0, 34);
            this.m_YMaxLabel.Name = "m_YMaxLabel";
            this.m_YMaxLabel.Size = new System.Drawing.Size(45, 16);
            this.m_YMaxLabel.TabIndex = 4;
            this.m_YMaxLabel.Text = "YMax";
            this.m_YMaxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

            // 
            // m_XMaxLabel
            // 
            this.m_XMaxLabel.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_XMaxLabel.Location = new System.Drawing.Point(576, 619);
            this.m_XMaxLabel.Name = "m_XMaxLabel";
            this.m_XMaxLabel.Size = new System.Drawing.Size(64, 16);
            this.m_XMaxLabel.TabIndex = 3;
            this.m_XMaxLabel.Text = "XMax";

            // 
            // m_XMinLabel
            // 
            this.m_XMinLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_XMinLabel.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_XMinLabel.Location = new System.Drawing.Point(36, 619);
            this.m_XMinLabel.Name = "m_XMinLabel";
            this.m_XMinLabel.Size = new System.Drawing.Size(68, 16);
            this.m_XMinLabel.TabIndex = 2;
            this.m_XMinLabel.Text = "XMin";

            // 
            // m_YMinLabel
            // 
            this.m_YMinLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_YMinLabel.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_YMinLabel.Location = new System.Drawing.Point(0, 595);
            this.m_YMinLabel.Name = "m_YMinLabel";
            this.m_YMinLabel.Size = new System.Drawing.Size(45, 16);
            this.m_YMinLabel.TabIndex = 1;
            this.m_YMinLabel.Text = "YMin";
            this.m_YMinLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

            // 
            // m_XYPlotGrid
            // 
            this.m_XYPlotGrid.BackColor = System.Drawing.Color.Black;
            this.m_XYPlotGrid.Location = new System.Drawing.Point(48, 38);
            this.m_XYPlotGrid.Name = "m_XYPlotGrid";
            this.m_XYPlotGrid.Size = new System.Drawing.Size(570, 570);
            this.m_XYPlotGrid.TabIndex = 0;
            this.m_XYPlotGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_XYPlotGrid_MouseUp);
            this.m_XYPlotGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.m_XYPlotGrid_Paint);
            this.m_XYPlotGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_XYPlotGrid_MouseMove);
            this.m_XYPlotGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_XYPlotGrid_MouseDown);

            // XYPlotFullScreenCWPanel
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1000, 750);
            this.Controls.Add(this.m_XYPlotCWPanel);
            this.Location = new System.Drawing.Point(12, 9);
            this.Name = "XYPlotFullScreenOCW";
            this.Text = "PWR:PlotPanels:XYPlotFullScreenOCW:OCW";
            this.Controls.SetChildIndex(this.m_XYPlotCWPanel, 0);
            this.Controls.SetChildIndex(this.m_objOCWCloseButton, 0);
            this.Controls.SetChildIndex(this.m_objCWGripper, 0);
            this.m_XYPlotCWPanel.ResumeLayout(false);
            this.m_PlotPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	    
        /// <summary>
        /// Zooms out the model object and draw it on graph panel's Graphics object.
        /// </summary>
		protected virtual void ZoomForPlot()
		{
			// Picks the log or linear plot to match the model's scale, zooms it fully out, and
			// takes its refreshed pointer grid as the data to draw.
			if(XYModel != null && XYModel.LogScale)
			{
				(XYModel.XYLogPlot as XYPlot).zoomOut();
				m_arrayPlotPtrs = (XYModel.XYLogPlot as XYPlot).PlotPointers;
			}
			else
			{
				(XYModel.XYLinearPlot as XYPlot).zoomOut();
				m_arrayPlotPtrs = (XYModel.XYLinearPlot as XYPlot).PlotPointers;
			}
			// This draws into m_BmpPlot, and Refresh then copies it to the screen through Paint.
			Plot(m_objBmpGraphics, m_arrayPlotPtrs);
			// Refresh repaints the grid panel at once, and its Paint handler copies the freshly
			// drawn bitmap to the screen.
			m_XYPlotGrid.Refresh();
			// Cleared so that a later drag does not zoom until zoom-in is requested again.
			XYModel.ZoomIn = false;
		}
		
        /// <summary>
        /// Sets file location for save data or image.
        /// </summary>
        /// <returns>Path of selected file.</returns>
        protected string SaveFilePath(string strInitialFilePath, string p_filter)
        {
            // Returns an empty string when the dialog is cancelled. SavePlotData and SaveData both
            // treat an empty path as "do nothing".
            string strSavePath = "";

            System.Windows.Forms.SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = "Save";
            dlg.InitialDirectory = strInitialFilePath;
            dlg.Filter = p_filter;
            dlg.FilterIndex = 1;
            // RestoreDirectory puts the process's current directory back after the dialog changes
            // folders, so relative paths elsewhere are unaffected.
            dlg.RestoreDirectory = true;
            DialogResult result = dlg.ShowDialog();
            if(result == DialogResult.OK)
            {
				try
				{
					strSavePath = dlg.FileName;
                    // Side effect: the chosen filter index is stored for the image-format choice,
                    // including when this was the data dialog.
                    m_iSaveImageType = dlg.FilterIndex;
				}
				catch ( Exception ex)
				{
					Console.WriteLine("The process failed: {0}", ex.ToString());
				}

                return strSavePath;
			}
			else
				return "";
		}

        /// <summary>
        /// This property represents the folder path to save data in XYPlotFullScreenOCW panel.
        /// </summary>
        protected string SaveDataPath
        {
            get
            {
                return m_strSaveDataPath;
            }
            set
            {
                m_strSaveDataPath = value;
            }
        }

        /// <summary>
        /// This property represents the folder path to save images in XYPlotFullScreenOCW panel.
        /// </summary>
        protected string SaveImagePath
        {
            get
            {
                return m_strSaveImagePath;
            }
            set
            {
                m_strSaveImagePath = value;
            }
        }

        /// <summary>
        /// Save plot data in the file specified by the user.
        /// </summary>
        protected virtual void SavePlotData(string strDataType)
        {
            // The mode is chosen by exact string match; any other value does nothing.
            if(strDataType.Equals("OnDataButtonClick"))
            {
                // The dialog result replaces the stored path. After a cancel the stored path
                // becomes empty and SaveData writes nothing.
                m_strSaveDataPath = SaveFilePath(m_strSaveDataPath, DATA_FILTER);
                SaveData(m_strSaveDataPath);
            }
            else if(strDataType.Equals("OnImageButtonClick"))
            {
                // The capture happens before the dialog opens, so the image shows the panel
                // exactly as it is on screen now rather than a fresh render. The bitmap takes its
                // resolution from the panel's Graphics.
                Graphics g = m_XYPlotCWPanel.CreateGraphics();
                Image MyImage = new Bitmap( m_XYPlotCWPanel.ClientRectangle.Width,
                    m_XYPlotCWPanel.ClientRectangle.Height, g);
                Graphics MyOFF_Screen = Graphics.FromImage(MyImage);
                IntPtr dc1 = g.GetHdc();
                IntPtr dc2 = MyOFF_Screen.GetHdc();    
                BitBlt(dc2, 0, 0, m_XYPlotCWPanel.ClientRectangle.Width, m_XYPlotCWPanel.ClientRectangle.Height, dc1, 0, 0,
                    Convert.ToInt32(0xcc0020));
                // Both device contexts are released before either Graphics object is used again,
                // because GDI+ cannot draw on a Graphics while its HDC is held.
                g.ReleaseHdc(dc1);
                MyOFF_Screen.ReleaseHdc(dc2);

                m_strSaveImagePath = SaveFilePath(m_strSaveImagePath, IMAGE_FILTER);

                if(!m_strSaveImagePath.Equals(""))
                {
                    // FilterIndex 1 gives JPEG and 2 gives BMP. Any other index, such as "All
                    // files", falls back to JPEG, whatever extension the user typed.
                    if(m_iSaveImageType == 1)
                    {
                        MyImage.Save(m_strSaveImagePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    else if(m_iSaveImageType == 2)
                    {
                        MyImage.Save(m_strSaveImagePath, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                    else
                    {
                        MyImage.Save(m_strSaveImagePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }
            }
        }
		/// <summary>
		/// Builds a standalone 658 by 658 image with a white background, the same size as the plot
		/// panel, without opening any dialog. It copies the 570 by 570 top-left area of the plot
		/// bitmap to x = 50, draws the axis captions and the four range values, and saves the
		/// result as JPEG at the given path.
		/// </summary>
		public virtual void SaveImageForRG(string p_strImagePath)
		{
			Bitmap localBitmapForPlot = new Bitmap(658, 658);
			Graphics gObj = Graphics.FromImage(localBitmapForPlot);
			gObj.Clear(Color.White);
			RectangleF drawingArea = new RectangleF(0,0,570, 570);
			gObj.DrawImage(m_BmpPlot, 50, 0, drawingArea, GraphicsUnit.Pixel);

			if (XYModel != null)
			{
				// Writes the range texts into the on-screen labels as well as using them for the
				// image, so the visible labels are updated as a side effect.
				h.setValueToConvert(XYModel.XYPlot.Incr_yAxis_MinValue);
				m_YMinLabel.Text = h.stringForValue();
				h.setValueToConvert(XYModel.XYPlot.Incr_xAxis_MinValue);
				m_XMinLabel.Text = h.stringForValue(); 
				h.setValueToConvert(XYModel.XYPlot.Incr_xAxis_MaxValue);
				m_XMaxLabel.Text = h.stringForValue(); 
				h.setValueToConvert(XYModel.XYPlot.Incr_yAxis_MaxValue);
				m_YMaxLabel.Text = h.stringForValue(); 

				//Set the label text.
				h.setValueToConvert((XYModel.XYPlot.Incr_xAxis_MaxValue - XYModel.XYPlot.Incr_xAxis_MinValue)/10);
				string strXDivRes = h.stringForValue();
				h.setValueToConvert((XYModel.XYPlot.Incr_yAxis_MaxValue - XYModel.XYPlot.Incr_yAxis_MinValue)/10);
				string strYDivRes = h.stringForValue();

				m_strXAxisLabel = XYConfig.Xlabel + "  [ " + strXDivRes + " " + XYConfig.Xunits + " / div ]";
				m_strYAxisLabel = XYConfig.Ylabel + "  [ " + strYDivRes + " " + XYConfig.Yunits + " / div ]";

				if (XYModel.LogScale) 
				{
					// In log scale the axis limits are decade exponents, so each limit is shown as
					// 10 raised to that power; for example, a minimum of -3 is shown as 0.001. The
					// captions then show only the units, with no per-division value.
					h.setValueToConvert(Math.Pow(10, (XYModel.XYPlot.Incr_yAxis_MinValue)));
					m_YMinLabel.Text = h.stringForValue();
					h.setValueToConvert(Math.Pow(10, (XYModel.XYPlot.Incr_xAxis_MinValue)));
					m_XMinLabel.Text = h.stringForValue();
					h.setValueToConvert(Math.Pow(10, (XYModel.XYPlot.Incr_xAxis_MaxValue)));
					m_XMaxLabel.Text = h.stringForValue(); 
					h.setValueToConvert(Math.Pow(10, (XYModel.XYPlot.Incr_yAxis_MaxValue)));
					m_YMaxLabel.Text = h.stringForValue(); 
					m_strXAxisLabel = XYConfig.Xlabel + " ( " + XYConfig.Xunits + " ) ";
					m_strYAxisLabel = XYConfig.Ylabel + " ( " + XYConfig.Yunits + " ) ";
				}
			}

			// The transforms add up, and each translation is applied in the current rotated frame.
			// Rotating by -90 makes the Y caption read upward from (15, 470). Translate(-125, 200)
			// in that frame moves the origin to (215, 595), and Rotate(90) turns the frame upright
			// again for the X caption.
			gObj.TranslateTransform(15, 470);
			gObj.RotateTransform(-90);
			System.Drawing.Font YAxisLabelFont= new System.Drawing.Font("Arial", 11 ,FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			gObj.DrawString(m_strYAxisLabel,YAxisLabelFont, Brushes.DarkBlue,0, 0);

			gObj.TranslateTransform(-125, 200);
			gObj.RotateTransform(90);
			gObj.DrawString(m_strXAxisLabel,YAxisLabelFont, Brushes.DarkBlue,0, 0);

			// Tracing on from (215, 595), the origin moves to (-5, 555) for Y min, (-5, 5) for Y
			// max, (55, 585) for X min and (605, 585) for X max.
			gObj.TranslateTransform(-220, -40);
			gObj.DrawString(m_YMinLabel.Text, YAxisLabelFont, Brushes.DarkBlue, 0, 0);

			gObj.TranslateTransform(0, -550);
			gObj.DrawString(m_YMaxLabel.Text, YAxisLabelFont, Brushes.DarkBlue, 0, 0);

			gObj.TranslateTransform(60, 580);
			gObj.DrawString(m_XMinLabel.Text, YAxisLabelFont, Brushes.DarkBlue, 0, 0);

			gObj.TranslateTransform(550, 0);
			gObj.DrawString(m_XMaxLabel.Text, YAxisLabelFont, Brushes.DarkBlue, 0, 0);

			gObj.ResetTransform();

			// Always saved as JPEG, whatever the extension of the path.
			localBitmapForPlot.Save(p_strImagePath , System.Drawing.Imaging.ImageFormat.Jpeg);
		}
	    #region Plot creation/Data saving methods 

        /// <summary>
        /// Draws plot using the data passed in the argument on the Graphics object.
        /// </summary>
        /// <param name="gObj">graphics object to draw on.</param>
        /// <param name="plotPtrs">object containing the plot points of the plot generated.</param>
        protected virtual void Plot(Graphics gObj, int[][] plotPtrs)
		{
            // The fail flag is reset only for the unzoomed view, so redrawing a zoomed region
            // cannot clear a failure found on the full plot.
            if(XYModel.XYPlot.ZoomInCount == 0)
            {
                m_bMaskTestFail = false;
            }
            
            // Clearing to black comes first and the fail polygon is filled before any trace
            // pixels, so the GetPixel checks below find the fail colour exactly where the trace
            // overlaps the mask.
            gObj.Clear(Color.Black);

            // The fail zone is drawn only when the mask is enabled, the measurement algorithm is
            // SOA, the plot's log setting matches the mask's, and the scaled polygon exists and
            // has points.
            if(PWR2App.Application.DataController.SOAConfigInterface.MaskEnabled && PWR2App.Application.Measurement
                .getAlgorithmName().Equals(Constants.SOA) && (XYModel.LogScale == XYModel.XYMaskController.XyMaskModel.Log) &&
                (PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.ScaledFailPolygon != null) && 
                PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.FailPolygonLength > 0)
            {
                gObj.FillPolygon(new System.Drawing.SolidBrush(XYPlotConstants_Fields.FAIL_ZONE_COLOR),
                    PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.ScaledFailPolygon);
            }
            Pen myPen = new Pen( new System.Drawing.SolidBrush(System.Drawing.Color.Yellow), 2);
            Pen myPenRed = new Pen( new System.Drawing.SolidBrush(System.Drawing.Color.Red), 2);
            if(XYModel != null)
            {                
                // Point mode takes trace points from the pointer grid. Connected mode instead
                // treats yellow pixels of the model's full-screen dot-connect buffer as the trace.
                // In light colour mode both pixel passes are skipped, leaving only the fail zone,
                // highlight and grid.
                if(!XYModel.DotConnect)
                {
                    if(!XYModel.LightColorMode)
                    {
                        // Pointer row y maps to bitmap row HEIGHT - 1 - y, so y = 0 is the bottom
                        // pixel row. A trace point on a fail-zone or red pixel is painted red and
                        // counts as a mask failure; otherwise it is painted yellow.
                        for(int x  = 0; x < XYPlotConstants_Fields.WIDTH; x++)
                        {
                            for(int y = 0; y < XYPlotConstants_Fields.HEIGHT; y++)
                            {
                                if((plotPtrs[x][y]) > 0)
                                {
                                    if((m_BmpPlot.GetPixel(x, (XYPlotConstants_Fields.HEIGHT - 1 - y)).ToArgb() == 
                                        XYPlotConstants_Fields.FAIL_ZONE_COLOR.ToArgb()) ||
                                        (m_BmpPlot.GetPixel(x, (XYPlotConstants_Fields.HEIGHT - 1 - y)).ToArgb() == 
                                        Color.Red.ToArgb()) )
                                    {
                                        m_BmpPlot.SetPixel(x, (XYPlotConstants_Fields.HEIGHT - 1 - y), Color.Red);
                                        // In point mode the failure is recorded only when the view
                                        // is unzoomed.
                                        if(XYModel.XYPlot.ZoomInCount == 0)
                                        {
                                            m_bMaskTestFail = true;
                                        }
                                    }
                                    else
                                    {
                                        m_BmpPlot.SetPixel(x, (XYPlotConstants_Fields.HEIGHT - 1 - y), Color.Yellow);
                                    }
                                }
                            }
                        }
                    }
                    // The highlight is applied after the fail check, so magenta pixels overwrite
                    // yellow or red ones. SaveData later writes those magenta pixels as non-trace
                    // points.
                    if(XYModel.XYConfigurations.SecondCursorReqd)
                    {
                        HighlightPlot(gObj, XYModel.XYLinearPlot.HighlightPointers);
                    }
                }
                else
                {
                    if(!XYModel.LightColorMode)
                    {
                        for(int x  = 0; x < XYPlotConstants_Fields.WIDTH; x++)
                        {
                            for(int y = 0; y < XYPlotConstants_Fields.HEIGHT; y++)
                            {
                                // Only exactly yellow buffer pixels count as trace. The same row
                                // flip is applied to the buffer and to m_BmpPlot.
                                if(XYModel.XYPlot.FullScreenDotConnectBuffer.GetPixel(x, (XYPlotConstants_Fields.HEIGHT - 1 - y)).ToArgb()
                                    == Color.Yellow.ToArgb())
                                {
                                    if((m_BmpPlot.GetPixel(x, (XYPlotConstants_Fields.HEIGHT - 1 - y)).ToArgb() == 
                                        XYPlotConstants_Fields.FAIL_ZONE_COLOR.ToArgb()) ||
                                        (m_BmpPlot.GetPixel(x, (XYPlotConstants_Fields.HEIGHT - 1 - y)).ToArgb() == 
                                        Color.Red.ToArgb()) )
                                    {
                                        m_BmpPlot.SetPixel(x, (XYPlotConstants_Fields.HEIGHT - 1 - y), Color.Red);
                                        // In connected mode the failure is recorded at any zoom
                                        // level.
                                        m_bMaskTestFail = true;
                                    }
                                    else
                                    {
                                        m_BmpPlot.SetPixel(x, (XYPlotConstants_Fields.HEIGHT - 1 - y), Color.Yellow);
                                    }
                                }
                            }
                        }
                    }
                    if(XYModel.XYConfigurations.SecondCursorReqd)
                    {
                        // The connected highlight draws through m_objBmpGraphics directly, not
                        // through gObj.
                        XYModel.XYLinearPlot.highlightPlotConnect(m_objBmpGraphics, false);
                    }
                }
                // The result hook runs after the pixel pass, so m_bMaskTestFail is final. The grid
                // is drawn last so its lines lie over the trace. A grid error is only logged, and
                // the trace still shows.
                UpdateMaskTestResult();
                try
                {
                   DrawGrid(gObj);
                }
                catch(Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                }

			}
		}

        /// <summary>
        /// Hook called after every plot pass so that derived views can show the mask result; it
        /// does nothing here.
        /// </summary>
        protected virtual void UpdateMaskTestResult()
        {

        }
		
		/// <summary>
		/// Highlights the plot.
		/// </summary>
		/// <param name="gObj"></param>
		/// <param name="plotPtrs"></param>
        public virtual void HighlightPlot(Graphics gObj, int[][] plotPtrs)
		{
			Pen myPen = new Pen( new System.Drawing.SolidBrush(System.Drawing.Color.Magenta), 2);

			// Paints each pointer cell above zero in magenta, using the same bottom-origin row
			// flip as Plot.
			for(int y = 0; y < XYPlotConstants_Fields.WIDTH; y++)
			{
				for(int z = 0; z < XYPlotConstants_Fields.HEIGHT; z++)
				{
					if((plotPtrs[y][z])> 0)
					{
						m_BmpPlot.SetPixel(y, (XYPlotConstants_Fields.HEIGHT - 1 - z), Color.Magenta);
					}
				}
			}
		}
		
        /// <summary>
        /// Writes the plot values in the specified Stream object. 
        /// </summary>
        /// <param name="newPlotDataPath">Path of the plot data file.</param>
        public virtual void SaveData(String newPlotDataPath)
		{
			// An empty path means the dialog was cancelled, and nothing is written.
			if(!newPlotDataPath.Equals(""))
			{
				FileInfo tempFile = new FileInfo(newPlotDataPath);
				FileStream fileStream1 = null;

				try
				{
					// FileMode.Create overwrites any existing file. Layout: X max, X min, Y max
					// and Y min as doubles, then the log flag and the dot-connect flag as one-byte
					// bools, then WIDTH × HEIGHT doubles with x in the outer loop and y from the
					// bottom, each +1.0 for a trace pixel and -1.0 otherwise.
					fileStream1= new FileStream(newPlotDataPath, FileMode.Create);
					// BinaryWriter writes its values in little-endian order, and the 512000-byte
					// buffer collects the many per-pixel writes before they reach the file.
					BinaryWriter writer = new BinaryWriter(new BufferedStream(fileStream1, 512000));
					writer.Write(XYModel.XYPlot.Incr_xAxis_MaxValue);
					writer.Write(XYModel.XYPlot.Incr_xAxis_MinValue);
					writer.Write(XYModel.XYPlot.Incr_yAxis_MaxValue);
					writer.Write(XYModel.XYPlot.Incr_yAxis_MinValue);
					writer.Write(XYModel.LogScale);
					writer.Write(XYModel.DotConnect);
					int MaskFail = Color.Red.ToArgb();
					int AutoLevelMatch = Color.Yellow.ToArgb();
					int currentPixel = 0;
					// The data comes from the rendered pixels rather than from the pointer arrays.
					// Red (mask fail) and yellow pixels count as points; black, grid and magenta
					// pixels do not.
					Bitmap tmpBitmapObj = m_BmpPlot;
					if(XYModel.DotConnect)
					{
						tmpBitmapObj = XYModel.XYPlot.FullScreenDotConnectBuffer;
					}
					int[][] tmpPtrs = XYModel.XYPlot.StartPointers;
					for(int x  = 0; x < XYPlotConstants_Fields.WIDTH; x++)
					{
						for(int y = 0; y < XYPlotConstants_Fields.HEIGHT; y++)
						{
							currentPixel = tmpBitmapObj.GetPixel(x, (XYPlotConstants_Fields.HEIGHT - 1 - y)).ToArgb();
							if((currentPixel == MaskFail) || (currentPixel == AutoLevelMatch))
                                writer.Write(1.0);
							else
							    writer.Write(-1.0);
						}
					}
					// The flush pushes the buffered bytes into the file stream. Closing the file
					// stream alone would skip the BufferedStream's pending bytes.
					writer.Flush();
					fileStream1.Close();
					// The path is recorded on the model only when writing succeeded.
					XYModel.SaveDataPath = newPlotDataPath;
				}
				catch (Exception ex)
				{
					Console.WriteLine("SaveData : " + ex);
					// On failure the partial file is closed and deleted, and a warning is shown
					// unless the app is in stress mode.
					if(fileStream1 != null)
					{
						try
						{
							fileStream1.Close();
							tempFile.Delete();
						}
						catch (Exception)
						{
						}
					}
					if(!PWR2App.Application.InStressMode)
					{
						BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
						notifier.ShowMessage(this.Owner, ErrorDialogType.OkDialog, "Plot data could not be saved", null, ErrorIcons.WarningIcon, string.Empty, string.Empty, -1, null, true);
					}
                }
				finally
				{
					try
					{
						// Closing an already closed stream has no effect, and the empty catch
						// absorbs any exception here, including the case where the stream was
						// never created.
						fileStream1.Close();
					}	
					catch (Exception)
					{
					}
				}
			}
		}
		
        /// <summary>
        /// Returns no model; always null.
        /// </summary>
        protected XYPlotFullScreenOCW GetModel()
        {
            return null;    
        }

        /// <summary>
        /// Draws grid using the Graphics object specified in the argument.
        /// </summary>
        /// <param name="gObj"> Graphics object to draw on.</param>
        protected virtual void DrawGrid(Graphics gObj)
		{
			// Dashed pen, 2 pixels on and 2 off, for the minor grid lines in both scales.
			float[] dashValues = {2f, 2f};
			Pen regPen= new System.Drawing.Pen(System.Drawing.Color.DarkGray, 1);
			regPen.DashPattern = dashValues;
			if (XYModel != null)
			{
				if (!XYModel.LogScale) //drawing the Linear Grid
				{
					// Eleven lines per axis are placed at i × (WIDTH / 10) with integer division,
					// so a width of 575 would give 57-pixel steps and a last line at 570.
					for (int i = 0; i <= 10; i++)
					{
						PointF[] DivisionSpacing = new PointF[2];
						DivisionSpacing[0]= new PointF(i*(XYPlotConstants_Fields.WIDTH/10), 0);
						DivisionSpacing[1]= new PointF(i*(XYPlotConstants_Fields.WIDTH/10), XYPlotConstants_Fields.HEIGHT);
						gObj.DrawLines(regPen, DivisionSpacing);
					}

					for (int i = 0; i <= 10; i++)
					{
						PointF[] DivisionSpacing = new PointF[2];
						DivisionSpacing[0]= new PointF(0, i*(XYPlotConstants_Fields.HEIGHT/10));
						DivisionSpacing[1]= new PointF(XYPlotConstants_Fields.WIDTH, i*(XYPlotConstants_Fields.HEIGHT/10));
						gObj.DrawLines(regPen, DivisionSpacing);
					}

					// The zero axes are drawn only when both spans are non-zero, which avoids
					// dividing by zero. With Y from -5 to 5, y = HEIGHT / 2 and the green line
					// runs across the middle. A zero outside the range puts the line off the
					// bitmap.
					if (XYModel.XYPlot.Incr_yAxis_MaxValue != XYModel.XYPlot.Incr_yAxis_MinValue && XYModel.XYPlot.Incr_xAxis_MaxValue != XYModel.XYPlot.Incr_xAxis_MinValue)
					{
						System.Drawing.Font YAxisLabelFont= new System.Drawing.Font("Arial", 10 ,FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
						int y = (int)(XYPlotConstants_Fields.HEIGHT*(0 - XYModel.XYPlot.Incr_yAxis_MinValue)/(XYModel.XYPlot.Incr_yAxis_MaxValue - XYModel.XYPlot.Incr_yAxis_MinValue));
						gObj.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.LimeGreen),1), 0, XYPlotConstants_Fields.HEIGHT - y, XYPlotConstants_Fields.WIDTH, XYPlotConstants_Fields.HEIGHT - y);
						int x = (int) (XYPlotConstants_Fields.WIDTH*(0 - XYModel.XYPlot.Incr_xAxis_MinValue)/(XYModel.XYPlot.Incr_xAxis_MaxValue - XYModel.XYPlot.Incr_xAxis_MinValue));
						gObj.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.LimeGreen),1), x, 0, x,XYPlotConstants_Fields.HEIGHT);
						String strText = " ( 0, 0 )";
						// The "(0, 0)" text is placed vertically from a fixed 550 rather than from
						// HEIGHT.
						gObj.DrawString(strText, YAxisLabelFont,(Brush) (new SolidBrush(System.Drawing.Color.LimeGreen)), x, 550 - y);
					}
				}
				else //Drawing the Log Grid
				{
					// In log scale the axis values are decade exponents, and divChange is pixels
					// per decade. For every decade from floor(min) to ceil(max) - 1, lines go at i
					// + log10(j) for j = 1 to 10; for example, with min 0, max 2 and a width of
					// 600, divChange is 300 and the j = 2 line is at about 90.3.
					float divChange = (float)(XYPlotConstants_Fields.WIDTH/(XYModel.XYPlot.Incr_xAxis_MaxValue - XYModel.XYPlot.Incr_xAxis_MinValue));
					double xMinRoundedValue = Math.Floor(XYModel.XYPlot.Incr_xAxis_MinValue);
					double xMaxRoundedValue = Math.Ceiling(XYModel.XYPlot.Incr_xAxis_MaxValue);
					for (int i = (int)xMinRoundedValue; i < xMaxRoundedValue; i++)
					{
						for(int j = 1; j <= 10;j++)
						{
							PointF[] DivisionSpacing = new PointF[2];
							DivisionSpacing[0] = new PointF((float)(( i + System.Math.Log10((double)j) - XYModel.XYPlot.Incr_xAxis_MinValue) * divChange), 0);
							DivisionSpacing[1] = new PointF((float)(( i + System.Math.Log10((double)j) - XYModel.XYPlot.Incr_xAxis_MinValue) * divChange), XYPlotConstants_Fields.HEIGHT);
							// j = 10 is the next decade boundary and gets a solid gray line. It
							// falls on the same spot as the next decade's dashed j = 1 line, which
							// is drawn over it in the next pass.
							if(j == 10)
							{
								Pen thickPen = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Gray));
								gObj.DrawLines(thickPen, DivisionSpacing);
							}
							else
							{
								gObj.DrawLines(regPen, DivisionSpacing);
							}
						}
					}

					// Same construction for Y, measured up from the bottom as HEIGHT minus the
					// offset; the x-named variables are reused for the Y limits.
					divChange = (float)(XYPlotConstants_Fields.HEIGHT/(XYModel.XYPlot.Incr_yAxis_MaxValue - XYModel.XYPlot.Incr_yAxis_MinValue));
					xMinRoundedValue = Math.Floor(XYModel.XYPlot.Incr_yAxis_MinValue);
					xMaxRoundedValue = Math.Ceiling(XYModel.XYPlot.Incr_yAxis_MaxValue);
					for (int i = (int)xMinRoundedValue; i < xMaxRoundedValue; i++)
					{
						for(int j = 1; j <= 10;j++)
						{
							PointF[] DivisionSpacing = new PointF[2];
							DivisionSpacing[0] = new PointF(0, (float)XYPlotConstants_Fields.HEIGHT-(float)((( i + System.Math.Log10((double)j) - XYModel.XYPlot.Incr_yAxis_MinValue) * divChange)));
							DivisionSpacing[1] = new PointF(XYPlotConstants_Fields.WIDTH,(float)XYPlotConstants_Fields.HEIGHT-(float)((( i + System.Math.Log10((double)j) - XYModel.XYPlot.Incr_yAxis_MinValue) * divChange)));
							if(j==10)
							{
								Pen thickPen = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Gray));
								gObj.DrawLines(thickPen, DivisionSpacing);
							}
							else
							{
								gObj.DrawLines(regPen, DivisionSpacing);
							}
						}
					}
				}//End of Log Grid Drawing
			}
		}
        /// <summary>
        /// Template/Stub method for the method called when cursor is on in fullscreen.
        /// </summary>
		protected virtual void UpdateOnCursor()
		{
		}
        /// <summary>
        /// Template/Stub method for the method called when plot is generated.
        /// </summary>
        protected virtual void UpdateResultsOnPlot()
        {
        }
        /// <summary>
        /// Template/Stub method for the method called when zoom button is clicked.
        /// </summary>
		protected virtual void ActionPerformedOnZoomButtonClick()
		{
		}
        /// <summary>
        /// Display the mouse location in X, Y value.
        /// </summary>
        /// <param name="XCoordinate"></param>
        /// <param name="YCoordinate"></param>
		protected virtual void ShowMouseLocation(int XCoordinate, int YCoordinate)
		{
			// Erases a white strip on the plot panel and draws the readout straight onto the
			// screen, so the next DrawAxisAnnotation, which clears the panel white, also removes
			// it.
			m_PlotPanel.CreateGraphics().FillRectangle(Brushes.White, 400, 8, 300, 30);
			double resXValue;
			double resYValue;
			System.Drawing.Font LabelFont= new System.Drawing.Font("Arial", 9.75F ,FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			if(!XYModel.LogScale)
			{
				// Maps pixels to values linearly, with Y counted up from the bottom. For example,
				// X from 0 to 100 on a width of 500 with the mouse at x = 250 gives 50.
				resXValue = (XCoordinate) *(XYModel.XYPlot.Incr_xAxis_MaxValue - XYModel.XYPlot.Incr_xAxis_MinValue)/XYPlotConstants_Fields.WIDTH +  XYModel.XYPlot.Incr_xAxis_MinValue;
				resYValue = (XYPlotConstants_Fields.HEIGHT - YCoordinate) *(XYModel.XYPlot.Incr_yAxis_MaxValue - XYModel.XYPlot.Incr_yAxis_MinValue)/XYPlotConstants_Fields.HEIGHT + XYModel.XYPlot.Incr_yAxis_MinValue;
			}
			else
			{
				// The same mapping gives a decade exponent, which is then raised to a power of 10;
				// for example, an exponent range of -3 to 1 sampled halfway gives -1, shown as
				// 0.1.
				resXValue = (XCoordinate) *(XYModel.XYPlot.Incr_xAxis_MaxValue - XYModel.XYPlot.Incr_xAxis_MinValue)/XYPlotConstants_Fields.WIDTH +  XYModel.XYPlot.Incr_xAxis_MinValue; 
			    resXValue = Math.Pow(10, resXValue);
			    resYValue = (XYPlotConstants_Fields.HEIGHT - YCoordinate) *(XYModel.XYPlot.Incr_yAxis_MaxValue - XYModel.XYPlot.Incr_yAxis_MinValue)/XYPlotConstants_Fields.HEIGHT + XYModel.XYPlot.Incr_yAxis_MinValue;
				resYValue = Math.Pow(10, resYValue);
			}

			// Uses the overload that formats its argument directly, so the value held by the
			// formatter is left as it was.
			string XVal = "X: " + h.stringForValue(resXValue) + XYConfig.Xunits;
			string YVal = "Y: " + h.stringForValue(resYValue) + XYConfig.Yunits;
			
			m_PlotPanel.CreateGraphics().DrawString(XVal + ", " + YVal, LabelFont,Brushes.Black, 450, 10);
		}
	    
        #endregion
        
        /// <summary>
        /// Draw axis values on x and y axis for Linear scale.
        /// </summary>
		protected virtual void DrawAxisAnnotation()
		{
			// Runs on every grid repaint. It refreshes the four range labels and the X caption
			// label, clears the plot panel's own surface to white, and draws the rotated Y caption
			// at (15, 470) with the same transform as the saved image.
			if (XYModel != null)
			{
				Graphics gObj;

				//Load legends
				h.setValueToConvert(XYModel.XYPlot.Incr_yAxis_MinValue);
				m_YMinLabel.Text = h.stringForValue();
				h.setValueToConvert(XYModel.XYPlot.Incr_xAxis_MinValue);
				m_XMinLabel.Text = h.stringForValue();
				h.setValueToConvert(XYModel.XYPlot.Incr_xAxis_MaxValue);
				m_XMaxLabel.Text = h.stringForValue();
				h.setValueToConvert(XYModel.XYPlot.Incr_yAxis_MaxValue);
				m_YMaxLabel.Text = h.stringForValue();

				//Set the label text.
				h.setValueToConvert((XYModel.XYPlot.Incr_xAxis_MaxValue - XYModel.XYPlot.Incr_xAxis_MinValue)/10);
				string strXDivRes = h.stringForValue();
				h.setValueToConvert((XYModel.XYPlot.Incr_yAxis_MaxValue - XYModel.XYPlot.Incr_yAxis_MinValue)/10);
				string strYDivRes = h.stringForValue();

				m_strXAxisLabel = XYConfig.Xlabel + "  [ " + strXDivRes + " " + XYConfig.Xunits + " / div ]";
				m_strYAxisLabel = XYConfig.Ylabel + "  [ " + strYDivRes + " " + XYConfig.Yunits + " / div ]";

				if (XYModel.LogScale) 
				{
					h.setValueToConvert(Math.Pow(10, (XYModel.XYPlot.Incr_yAxis_MinValue)));
					m_YMinLabel.Text = h.stringForValue();
					h.setValueToConvert(Math.Pow(10, (XYModel.XYPlot.Incr_xAxis_MinValue)));
					m_XMinLabel.Text = h.stringForValue();
					h.setValueToConvert(Math.Pow(10, (XYModel.XYPlot.Incr_xAxis_MaxValue)));
					m_XMaxLabel.Text = h.stringForValue();
					h.setValueToConvert(Math.Pow(10, (XYModel.XYPlot.Incr_yAxis_MaxValue)));
					m_YMaxLabel.Text = h.stringForValue();
					m_strXAxisLabel = XYConfig.Xlabel + " ( " + XYConfig.Xunits + " ) ";
					m_strYAxisLabel = XYConfig.Ylabel + " ( " + XYConfig.Yunits + " ) ";
				}
                
                m_XAxisLabel.Text = m_strXAxisLabel;
				gObj = m_PlotPanel.CreateGraphics();
                gObj.Clear(Color.White);

				gObj.TranslateTransform(15f, 470f);
				gObj.RotateTransform(-90);
					
				System.Drawing.Font YAxisLabelFont= new System.Drawing.Font("Arial", 9.75F ,FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				gObj.DrawString(m_strYAxisLabel,YAxisLabelFont, Brushes.DarkBlue,0, 0);

				gObj.ResetTransform();
			}
		}
	    
        /// <summary>
        /// Initializes the parameters which need to be highlighted
        /// when help for OCW is called.
        /// </summary>
        /// <param name="p_strHelpFileName">help file name.</param>
        /// <param name="p_ContextID">ContextTD for the help file.</param>
        public override void OCWHelpInformation(out string p_strHelpFileName, out string p_ContextID)
        {
            // The help topic comes from the context-sensitive help controller, and the help file
            // is a fixed absolute path.
            p_ContextID = PWR2App.Application.ContextSensitiveHelpController.HelpID;
            p_strHelpFileName = "C:\\Program Files\\BeltaraApplications\\DPOPWR\\DPOPWR.chm";
        }

        /// <summary>
        /// Method to handle escape key when help context window is open.
        /// </summary>
        /// <param name="keyData">object containing key variables.</param>
        /// <remarks>Refer MSDN for further information</remarks>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape hides the window and reports Cancel. F1 opens context help unless NoAIL is
            // set. Every other key is passed to the base, but its result is discarded and true is
            // returned, so every key reaching here counts as handled.
            bool bDialogKeyProcessed = false;
            if(keyData == Keys.Escape)
            {
                this.Visible = false;
                base.DialogResult = DialogResult.Cancel; 
                bDialogKeyProcessed = true;
            }
            else if(keyData == Keys.F1)
            {
                bDialogKeyProcessed = true;
                if(!PWR2App.NoAIL)
                {
                    string strHelpFileName = "";
                    string strContextID = "";
                    OCWHelpInformation(out strHelpFileName, out strContextID);
                    (PWR2App.Application.PWRAppParentForm as IBeltaraScope).ShowHelpByContextID(strHelpFileName, strContextID);
                }
            }
            else
            {
                base.ProcessDialogKey(keyData);
                bDialogKeyProcessed = true;
            }
            return bDialogKeyProcessed;
        }

        /// <summary>
        /// The CloseButton event handler. This method will hide the control window when the control window's
        /// close button has been clicked. 
        /// </summary>
        /// <param name="p_objCloseButton">The control window's close button.</param>
        /// <param name="p_objEventArg">The control window's close button 'Click' event arguments.</param>
        protected override void OnCloseButtonClick(object p_objCloseButton, EventArgs p_objEventArg)
        {
            // With a model, the controller's plot is told to refresh its UI, and FullScreen is
            // cleared so that later "updateUIPlot" events stop bringing this window back. In both
            // cases the help context is set back to RESULT.
            if(XYModel != null) //widen and fullscreen xy plot is open
            {
                PWR2App.Application.XYPlotController.XYPlotModel.XYPlot.notifyUI();
                XYModel.FullScreen = false;
                this.Visible = false;
            }
            else//other fullscreen plots: does not depend on xymodel
            {
                this.Visible = false;
            }
            //Setting the Context Sensitive Help Type to that of when the control window
            //was in focus
            PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.RESULT;
        }
        /// <summary>
        /// Subscribed to the model's own change events; does nothing here, so derived views can
        /// react.
        /// </summary>
        protected virtual void m_objXYPlotModel_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
        {
        }
        /// <summary>
        /// Function to hide axis annotation labels on the plot panel.
        /// </summary>
        private void HideAxisAnnotationLabels()
        {
            m_YMinLabel.Hide();
            m_XMinLabel.Hide();
            m_XMaxLabel.Hide();
            m_YMaxLabel.Hide();
            m_XAxisLabel.Hide();
        }

        /// <summary>
        /// Sets values so that zoompoints can be set and zoom button can work desirably.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void m_XYPlotGrid_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The coordinate readout is suppressed for the current-harmonics and
            // total-power-quality measurements.
            if(!PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.CURRENT_HARMONICS) &&
                !PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.TOTAL_POWER_QUALITY))
            {
                ShowMouseLocation(e.X, e.Y);
            }
            if(m_bXYPlotGridClick == true)
            {
                // A reversible frame drawn twice in the same place vanishes, so the first call
                // erases the previous frame and the second draws the new one. At the first move
                // after a press box 2 equals box 1, so the erase covers a zero-size frame. For
                // example, with a width of 500 a mouse x of 620 clamps to 500 and -7 clamps to 0.
                Pen tPenBox = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.White), 2);
                Point ptSource = (sender as Control).PointToScreen(new Point(m_iZoomBox1X, m_iZoomBox1Y));
                ControlPaint.DrawReversibleFrame(new Rectangle((int)ptSource.X, (int)ptSource.Y, m_iZoomBox2X - m_iZoomBox1X, m_iZoomBox2Y - m_iZoomBox1Y), this.BackColor, FrameStyle.Dashed);
                
                m_iZoomBox2X = e.X;
                m_iZoomBox2Y = e.Y;
                if(e.X > XYPlotConstants_Fields.WIDTH)
                {
                    m_iZoomBox2X = XYPlotConstants_Fields.WIDTH;
                }
                if(e.Y > XYPlotConstants_Fields.HEIGHT)
                {
                    m_iZoomBox2Y = XYPlotConstants_Fields.HEIGHT;
                }
                if(e.X < 0)
                {
                    m_iZoomBox2X = 0;
                }
                if(e.Y < 0)
                {
                    m_iZoomBox2Y = 0;
                }
                ptSource = (sender as Control).PointToScreen(new Point(m_iZoomBox1X, m_iZoomBox1Y));
                ControlPaint.DrawReversibleFrame(new Rectangle((int)ptSource.X, (int)ptSource.Y, m_iZoomBox2X - m_iZoomBox1X, m_iZoomBox2Y - m_iZoomBox1Y), this.BackColor, FrameStyle.Dashed);
            }
        }

        /// <summary>
        /// Sets values so that zoompoints can be set and zoom button can work desirably.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void m_XYPlotGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The drag flag is cleared first, so MouseMove stops drawing even when this method
            // returns early.
            m_bXYPlotGridClick = false;
            if(XYModel == null)
            {
                return;
            }
            // While unzoomed, the zoom factors restart from the full axis spans.
            if(XYModel.XYPlot.ZoomInCount == 0 ) 
            {
                m_dXZoomFactor = XYModel.XYPlot.Incr_xAxis_MaxValue - XYModel.XYPlot.Incr_xAxis_MinValue;
                m_dYZoomFactor = XYModel.XYPlot.Incr_yAxis_MaxValue - XYModel.XYPlot.Incr_yAxis_MinValue;
            }
            // Once zoomed in, when either factor is above 10000, the box is dropped without
            // zooming and the grid is repainted.
            if (XYModel.XYPlot.ZoomInCount != 0 && (m_dXZoomFactor > 10000 || m_dYZoomFactor > 10000))
            {
                m_iZoomBox1X = m_iZoomBox2X;
                m_iZoomBox1Y = m_iZoomBox2Y;
                m_dXZoomFactor *= (XYModel.XYPlot.Incr_xAxis_MaxValue - XYModel.XYPlot.Incr_xAxis_MinValue);
                m_dYZoomFactor *= (XYModel.XYPlot.Incr_yAxis_MaxValue - XYModel.XYPlot.Incr_yAxis_MinValue);
                m_XYPlotGrid.Refresh();
                return;
            }
            string text = "Maximum zoom in limit is reached";
            if(XYModel !=null)
            {
                int m_iCurrentZoomFactor = XYModel.XYPlot.ZoomInCount;
                // Zooming needs a box with non-zero width and height and a pending zoom-in. Y
                // values are flipped to a bottom origin; for example, with HEIGHT 500 a drag from
                // y = 100 to y = 300 is passed as 400 and 200.
                if  (m_iZoomBox1X - m_iZoomBox2X != 0 && m_iZoomBox1Y - m_iZoomBox2Y !=0 && XYModel.ZoomIn)
                {

                    if ( XYModel.LogScale) 
                    {
                        (XYModel.XYLogPlot as XYPlot).setZoomInWindow(m_iZoomBox1X, (XYPlotConstants_Fields.HEIGHT - m_iZoomBox1Y), m_iZoomBox2X, (XYPlotConstants_Fields.HEIGHT - m_iZoomBox2Y));
                        m_arrayPlotPtrs =(XYModel.XYLogPlot as XYPlot).PlotPointers;
                    }
                    else 
                    {
                        (XYModel.XYLinearPlot as XYPlot).setZoomInWindow(m_iZoomBox1X, (XYPlotConstants_Fields.HEIGHT - m_iZoomBox1Y), m_iZoomBox2X, (XYPlotConstants_Fields.HEIGHT - m_iZoomBox2Y));
                        m_arrayPlotPtrs =(XYModel.XYLinearPlot as XYPlot).PlotPointers;
                    }
                    //Setting the X & Y Zoom Factor
                    m_dXZoomFactor /= (XYModel.XYPlot.Incr_xAxis_MaxValue - XYModel.XYPlot.Incr_xAxis_MinValue);
                    m_dYZoomFactor /= (XYModel.XYPlot.Incr_yAxis_MaxValue - XYModel.XYPlot.Incr_yAxis_MinValue);
                    // An unchanged zoom count means the plot refused the new window. The user is
                    // warned and the last rubber-band frame is drawn once more so that it is
                    // reversed off the screen.
                    if (m_iCurrentZoomFactor == XYModel.XYPlot.ZoomInCount)
                    {
                        if(!PWR2App.Application.InStressMode)
                        {
                            BeltaraMessageNotifier notifier; 
                            notifier = BeltaraMessageNotifier.GetNotifier; 
                            notifier.ShowMessage(this.Owner, ErrorDialogType.OkDialog, text, null, ErrorIcons.WarningIcon, string.Empty, string.Empty, -1, null, true); 
                        }
                        Point ptSource1 = (sender as Control).PointToScreen(new Point(m_iZoomBox1X, m_iZoomBox1Y));
                        System.Windows.Forms.ControlPaint.DrawReversibleFrame(new Rectangle((int)ptSource1.X, (int)ptSource1.Y, m_iZoomBox2X - m_iZoomBox1X, m_iZoomBox2Y - m_iZoomBox1Y), this.BackColor, FrameStyle.Dashed);
                    }
                }                             
                // Collapsing box 1 onto box 2 makes the next release without a fresh drag a
                // zero-size box, so it does not zoom.
                m_iZoomBox1X = m_iZoomBox2X;
                m_iZoomBox1Y = m_iZoomBox2Y;
            }
            // The hook runs on every release while a model is set, whether or not a zoom happened.
            ActionPerformedOnZoomButtonClick();            
        }

        /// <summary>
        /// Sets values so that zoompoints can be set and zoom button can work desirably.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void m_XYPlotGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(XYModel == null)
            {
                return;
            }
	        // Off the UI thread, the same handler is queued onto the UI thread with the original
	        // arguments, and nothing else is done on this call.
	        if(!InvokeRequired)
	        {
                // In zoom mode the press records the anchor; the drag flag is set only when
                // zoom-in is pending. The cursor branch is taken only when zoom mode is off.
                if (XYModel.ZoomOn)
                {
                    if(XYModel.ZoomIn)
                    {
                        m_bXYPlotGridClick = true;
                    }
                    m_iZoomBox1X = e.X;
                    m_iZoomBox1Y = e.Y;
                    m_iZoomBox2X = e.X;
                    m_iZoomBox2Y = e.Y;
                    ActionPerformedOnZoomButtonClick();
                }
                else if (XYModel.CursorOn)
                {
                    string text = "Data point(s) are not properly selected";
                    // The magnetic measurement uses two cursors. The selected cursor takes the
                    // click point, and if generating two-cursor data fails its old coordinates are
                    // restored before the cross is redrawn.
                    if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.MAGNETIC_PROP))
                    {
                        if(XYModel.CursorNumber == 2)
                        {
                            int localX = XYModel.XYCursorData.X2;
                            int localY = XYModel.XYCursorData.Y2;
                            XYModel.XYCursorData.X2 = e.X;
                            XYModel.XYCursorData.Y2 = e.Y;
                            if(!XYModel.generateTwoCursorData())
                            {
                                XYModel.XYCursorData.X2 = localX ;
                                XYModel.XYCursorData.Y2 = localY;
                                if(!PWR2App.Application.InStressMode)
                                {
                                    BeltaraMessageNotifier notifier; 
                                    notifier = BeltaraMessageNotifier.GetNotifier; 
                                    notifier.ShowMessage(this.Owner, ErrorDialogType.OkDialog, text, null, ErrorIcons.WarningIcon, string.Empty, string.Empty, -1, null, true); 
                                }
                            }
                            DrawCursor(XYModel.XYCursorData.X2, XYModel.XYCursorData.Y2);
                        }
                        else
                        {
                            int localX = XYModel.XYCursorData.X1;
                            int localY = XYModel.XYCursorData.Y1;
                            XYModel.XYCursorData.X1 = e.X;
                            XYModel.XYCursorData.Y1 = e.Y;
                            if(!XYModel.generateTwoCursorData())
                            {
                                XYModel.XYCursorData.X1 = localX;
                                XYModel.XYCursorData.Y1 = localY;
                                if(!PWR2App.Application.InStressMode)
                                {
                                    BeltaraMessageNotifier notifier; 
                                    notifier = BeltaraMessageNotifier.GetNotifier; 
                                    notifier.ShowMessage(this.Owner, ErrorDialogType.OkDialog, text, null, ErrorIcons.WarningIcon, string.Empty, string.Empty, -1, null, true); 
                                }
                            }
                            DrawCursor(XYModel.XYCursorData.X1, XYModel.XYCursorData.Y1);
                        }
                        UpdateResultsOnPlot();
                    }
                    else 
                    {
                        // Other measurements use cursor 1 only. generateDataAtCursor reports
                        // failure by setting X1 to -1, and the old position is then restored.
                        XYModel.CursorNumber = 1;
                        int localX = XYModel.XYCursorData.X1;
                        int localY = XYModel.XYCursorData.Y1;
                        XYModel.XYCursorData.X1 = e.X;
                        XYModel.XYCursorData.Y1 = e.Y;
                        XYModel.generateDataAtCursor();
                        if(XYModel.XYCursorData.X1== -1)
                        {
                            XYModel.XYCursorData.X1 = localX;
                            XYModel.XYCursorData.Y1 = localY;
                            if(!PWR2App.Application.InStressMode)
                            {
                                BeltaraMessageNotifier notifier; 
                                notifier = BeltaraMessageNotifier.GetNotifier; 
                                notifier.ShowMessage(this.Owner, ErrorDialogType.OkDialog, text, null, ErrorIcons.WarningIcon, string.Empty, string.Empty, -1, null, true); 
                            }
                        }
                        DrawCursor(XYModel.XYCursorData.X1, XYModel.XYCursorData.Y1);
                    }
                }
                else
                {
                    // Logged when a click arrives with neither zoom mode nor cursor mode on.
                    System.Console.WriteLine("Shouldn't be here!");
                }
            }
            else
            {
                object[] paramList = new object[2];
                paramList[0] = sender;
                paramList[1] = e;
		        BeginInvoke(new MouseEventHandler(m_XYPlotGrid_MouseDown), paramList);
                return;
            }
        }

        /// <summary>
        /// Virtual method to be overridden in widen view to update the displayed vlaues
        /// w.r.t cursor position.
        /// </summary>
        protected virtual void UpdateCursorResults()
        {
        }

        /// <summary>
        /// Method to show cursor on the panel screen.
        /// </summary>
        /// <param name="iX">x coordinate on the plot on which cursor has to be shown.</param>
        /// <param name="iY">y coordinate on the plot on which cursor has to be shown.</param>
        private void DrawCursor(int iX, int iY)
        {
            // Negative coordinates, such as the -1 failure marker, leave the current cross
            // untouched. Otherwise the old cross of the selected cursor is reversed off if drawn,
            // its points are zeroed, and a new cross 8 pixels each way is drawn.
            if(XYModel == null)
            {
                return;
            }
            if(iX < 0 || iY < 0)
            {
                return;
            }

            if(XYModel.CursorNumber == 1)
            {
                if(m_bCursor1Drawn)
                {
                    // Redrawing the same reversible lines removes them. White belongs to cursor 1
                    // and red to cursor 2, and the colour must match the one used to draw for the
                    // cross to cancel out.
                    ControlPaint.DrawReversibleLine(m_pCursorCross1, m_pCursorCross2, Color.White);
                    ControlPaint.DrawReversibleLine(m_pCursorCross3, m_pCursorCross4, Color.White);
                }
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
                if(m_bCursor2Drawn)
                {
                    ControlPaint.DrawReversibleLine(m_pCursorCross5, m_pCursorCross6, Color.Red);
                    ControlPaint.DrawReversibleLine(m_pCursorCross7, m_pCursorCross8, Color.Red);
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
    					
            // The earlier return already guarantees that both coordinates are non-negative.
            if(iX >= 0 && iY >= 0)
            {
                if(XYModel.CursorNumber == 1)
                {
                    // Points are converted to screen coordinates because reversible lines are
                    // drawn on the screen.
                    m_pCursorCross1 = m_XYPlotGrid.PointToScreen(new Point(iX, iY-8));
                    m_pCursorCross2 = m_XYPlotGrid.PointToScreen(new Point(iX, iY+8));
                    m_pCursorCross3 = m_XYPlotGrid.PointToScreen(new Point(iX-8, iY));
                    m_pCursorCross4 = m_XYPlotGrid.PointToScreen(new Point(iX+8, iY));
                    ControlPaint.DrawReversibleLine(m_pCursorCross1, m_pCursorCross2, Color.White);
                    ControlPaint.DrawReversibleLine(m_pCursorCross3, m_pCursorCross4, Color.White);
                    m_bCursor1Drawn = true;
                }
                else
                {
                    m_pCursorCross5 = m_XYPlotGrid.PointToScreen(new Point(iX, iY-8));
                    m_pCursorCross6 = m_XYPlotGrid.PointToScreen(new Point(iX, iY+8));
                    m_pCursorCross7 = m_XYPlotGrid.PointToScreen(new Point(iX-8, iY));
                    m_pCursorCross8 = m_XYPlotGrid.PointToScreen(new Point(iX+8, iY));
                    ControlPaint.DrawReversibleLine(m_pCursorCross5, m_pCursorCross6, Color.Red);
                    ControlPaint.DrawReversibleLine(m_pCursorCross7, m_pCursorCross8, Color.Red);
                    m_bCursor2Drawn = true;			
                }
            }		
        }
	    
        /// <summary>
        /// Gets the event when a property in the XYPlot changes and redraws the plot.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event argument containing parameters of the event.</param>
        private void XYLinearPlot_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
        {
            string strPropertyName = e.PropertyName;
            if(!InvokeRequired)
            {
                UpdateResultsOnPlot();
            }
            else
            {
                object[] paramList = new object[2];
                paramList[0] = sender;
                paramList[1] = e;
                BeginInvoke(new PWRPropertyChangedEventHandler(XYLinearPlot_PropertyChange), paramList);
            }
            if (XYModel == null)
            {
                return;
            }
            try
            {
                // "updateUIPlot" redraws from the plot that matches the model's scale and
                // repaints. "updateUICursor" hands off to the cursor hook. Any other property name
                // only runs the results hook above.
                if (strPropertyName.Equals("updateUIPlot"))
                {
			        if(!InvokeRequired)
			        {
                        if (XYModel.LogScale)
                        {
                            Plot(m_objBmpGraphics, (XYModel.XYLogPlot as XYPlot).PlotPointers);
                        }
                        else 
                        {
                            Plot(m_objBmpGraphics, (XYModel.XYLinearPlot as XYPlot).PlotPointers);
                        }
                        // In full-screen mode a plot update also shows this window if it is hidden
                        // and raises it above the others.
                        if(XYModel.FullScreen == true)
                        {
                            if(this.Visible == false)
                            {
                                base.Visible= true;
                            }
                            this.BringToFront();
                        }
                        m_XYPlotGrid.Refresh();
                    }
                    else
                    {
                        object[] paramList = new object[2];
                        paramList[0] = sender;
                        paramList[1] = e;
                        BeginInvoke(new PWRPropertyChangedEventHandler(XYLinearPlot_PropertyChange), paramList);
                    }
                }
                else if(strPropertyName.Equals("updateUICursor"))
                {
			        if(!InvokeRequired)
			        {
                        UpdateOnCursor();
                    }
                    else
                    {
                        object[] paramList = new object[2];
                        paramList[0] = sender;
                        paramList[1] = e;
                        BeginInvoke(new PWRPropertyChangedEventHandler(XYLinearPlot_PropertyChange), paramList);
                    }
                }
            } 
            catch(Exception ex)
            {
                Console.WriteLine("XYLinearPlot_PropertyChange : " + ex);
            }
        }

        /// <summary>
        /// Redraw the plot when this class pairt is displayed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void m_XYPlotGrid_Paint(object sender, PaintEventArgs e)
        {
            // The bitmap copy covers any cross drawn earlier, so both drawn flags are cleared
            // before the cursors are drawn again.
            e.Graphics.DrawImage( m_BmpPlot, 0, 0);
            
            m_bCursor1Drawn = false;
            m_bCursor2Drawn = false;
			
            // These two measurements show no axis labels, annotation or cursors.
            if(PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.CURRENT_HARMONICS) ||
                PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.TOTAL_POWER_QUALITY))
            {
                HideAxisAnnotationLabels();
                return;
            }

            DrawAxisAnnotation();

			// Cursors are redrawn only in full screen and not for the inductance measurement.
			if (XYModel !=null && XYModel.FullScreen && !PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.INDUCTANCE))
			{
				if(PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.MAGNETIC_PROP))
				{
					// DrawCursor chooses its cross from CursorNumber, so it is switched to draw
					// the other cursor first and then set back, leaving the selected cursor
					// unchanged and drawn last.
					if(XYModel.CursorNumber == 1)
					{
						XYModel.CursorNumber = 2;
						DrawCursor(XYModel.XYCursorData.X2, XYModel.XYCursorData.Y2);
						XYModel.CursorNumber = 1;
						DrawCursor(XYModel.XYCursorData.X1, XYModel.XYCursorData.Y1);
					}
					else if(XYModel.CursorNumber == 2)
					{
						XYModel.CursorNumber = 1;
						DrawCursor(XYModel.XYCursorData.X1, XYModel.XYCursorData.Y1);
						XYModel.CursorNumber = 2;
						DrawCursor(XYModel.XYCursorData.X2, XYModel.XYCursorData.Y2);
					}
				}
				else
				{
					// Single-cursor measurements force cursor 1.
					XYModel.CursorNumber = 1;
					DrawCursor(XYModel.XYCursorData.X1, XYModel.XYCursorData.Y1);
				}
			}
        }
	    
        /// <summary>
        /// Redraws the log plot and shows this window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>        
        private void XYLogPlot_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
        {
            if(XYModel == null)
            {
                return;
            }
            // Redraws from the log plot, shows the window if hidden, and repaints the grid.
            Plot(m_objBmpGraphics, (XYModel.XYLogPlot as XYPlot).PlotPointers);
            if(this.Visible == false)
            {
                this.Show();
            }
            m_XYPlotGrid.Refresh();
        }

        /// <summary>
        /// Change Focus on close
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_objOCWCloseButton_Click(object sender, EventArgs e)
        {
            // Only hides the window; the rest of the close handling is in OnCloseButtonClick.
            Visible = false;
        }

        /// <summary>
        /// Custom panel class with the purpose
        /// of display only.
        /// </summary>
        public class PlotPanel : Panel
        {
            protected override void OnPaint(PaintEventArgs e)
            {
                // Paints exactly as the base panel does.
                base.OnPaint (e);
            }
        }

        private void m_PlotPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
         
        }
    }
}
