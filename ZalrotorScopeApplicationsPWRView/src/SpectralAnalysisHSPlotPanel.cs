/*
 * Displays a spectral analysis result in a half-screen panel. It draws the trace, fills three
 * read-only grids (results, marker value, top peaks) and overlays a red marker cross. The
 * constructor builds the child controls, fills the grids and then subscribes to the shared
 * PSPlotModel.PSModel, which drives updates. Each model property change is moved onto the UI
 * thread and refreshes the grids. An UPDATE_PLOT change also redraws the trace into the inherited
 * back-buffer graphics, and a CHANGE_MARKER change redraws the cross. The Prev/Next buttons step
 * the model's marker, redraw the cross and re-evaluate which buttons are enabled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real;
using  Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.SpectralPlot;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using beltara.util;
using CommonVisualModel = Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common;

namespace Zalrotor.Scope.Applications.PWR.View
{
	/// <summary>
	/// Defines the spectral analysis plot control panel.
	/// </summary>
	public class SpectralAnalysisHSPlotPanel: XYPlotHalfScreenControl
	{
		/// <summary>
		/// Sentinel for y samples with no data. Plot skips samples equal to it, and its
		/// greater-than checks also reject any coordinate at or below it. Being int.MinValue + 1,
		/// only int.MinValue lies below it.
		/// </summary>
		private const int INVALID_PLOT_DATA = -2147483647;

		private BeltaraLine beltaraLine2;
		private System.Windows.Forms.Label m_objMarkerPositionLabel;		
		private BeltaraPushButton m_objPrevButton;
		private System.Windows.Forms.Label m_objMarkerValueLabel;
		private BeltaraGrid m_objMarkerValueGrid;	
		private BeltaraGrid m_objResultsGrid;
		/// <summary>
		/// Shared, stateful formatter. Every use is a setValueToConvert followed by stringForValue,
		/// so the two calls must stay paired and in that order.
		/// </summary>
		private NumberToScientificFormatter formatter = new NumberToScientificFormatter(6);		
		private System.Windows.Forms.Label m_objTopPeakValues;
		private BeltaraGrid m_objPeakValuesGrid;
		private BeltaraPushButton m_objNextButton;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Runs before the constructor body. The `as` cast leaves this null when the algorithm is
		/// missing or of another type, and UpdateResults then returns without touching any grid.
		/// </summary>
		private SpectralAnalysisAlgorithm objSpectralAnalysisAlgo = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.SPECTRAL_ANALYSIS) as SpectralAnalysisAlgorithm;

		/// <summary>
		/// Constructor
		/// </summary>
		public SpectralAnalysisHSPlotPanel():base()
		{
			// Must come first: the Init*Grid methods do nothing when their grid field is still
			// null.
			InitializeComponent();
			// Hides the inherited mask-test result and its label, which are not used by this plot.
			m_objSOAMaskTestResult.Visible = false;
			m_objSOAMaskTestResultLable.Visible = false;
			InitMarkerValueGrid();
			InitResultsGrid();
			InitPeakValuesGrid();
			// Subscribing after the grids are built means the first UpdateResults call always
			// finds populated cells.
			PSPlotModel.PSModel.PropertyChange += new PWRPropertyChangedEventHandler(PSModel_PropertyChange);
		}

		#region Overriden methods
		/// <summary>
		/// Clean up any resources being used
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Managed child components are released only on an explicit Dispose, not when called
			// from a finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Function to draw grid for spectral analysis.
		/// </summary>
		/// <param name="gObj"></param>
		protected void DrawGrid(Graphics gObj)
		{
			// Dash pattern of 2 units on and 2 off, in multiples of the pen width (1 px here).
			float[] array1 = {2.0f,2.0f};
			Pen objPen = new Pen(Color.Gray, 1.0F);
			objPen.DashPattern = array1;			
			// Eleven lines (0..10), so both edges are drawn. The step is divided before
			// multiplying, so an integer width that is not a multiple of 10 leaves the last line
			// short of the right edge. For example, a width of 375 gives a step of 37 and a last
			// line at 370.
			for(int iCount=0; iCount <= 10; iCount++)
			{
				PointF[] pArray = {new PointF((float)(iCount * (XYplots.XYPlotConstants_Fields.HALF_SCREEN_WIDTH/10)), 0.0f),
									  new PointF((float)(iCount * (XYplots.XYPlotConstants_Fields.HALF_SCREEN_WIDTH/10)),(float)XYplots.XYPlotConstants_Fields.HALF_SCREEN_HEIGHT)};
				gObj.DrawLines(objPen, pArray);
			}

			// Same scheme for horizontal rows. The height is integral, so a height of 235 would
			// give a step of 23 and a last row at 230.
			for(int iRow=0; iRow <= 10; iRow++)
			{
				PointF[] pArray = {new PointF(0.0f, (float)(iRow * (XYplots.XYPlotConstants_Fields.HALF_SCREEN_HEIGHT/10))),
									  new PointF((float)XYplots.XYPlotConstants_Fields.HALF_SCREEN_WIDTH,(float)(iRow * (XYplots.XYPlotConstants_Fields.HALF_SCREEN_HEIGHT/10)))};
				gObj.DrawLines(objPen, pArray);
			}
		}


		#endregion Overriden methods

		/// <summary>
		/// Method to draw the spectral analysis plot
		/// </summary>
		/// <param name="gObj">Graphics object</param>
		private void Plot(Graphics gObj)
		{
			int yPos = 0;

			// The back buffer is wiped each time, so every call redraws the grid and the full
			// trace from scratch.
			gObj.Clear(Color.Black);
			PSPlotModel objModel = PSPlotModel.PSModel;
			double diff = (objModel.MaxFrequency - objModel.MinFrequency);
			int[] xArray = objModel.XHalfScreenPlotArray;
			int[] yArray = objModel.YHalfScreenPlotArray;

			// The first peak serves as the initial "previous point", so the first segment runs
			// from it to the first valid sample.
			int xx = objModel.FirstPeakFrequency;
			// Model values grow upward while screen y grows downward: y = H - v - 1 maps v = 0 to
			// the bottom row H-1 and v = H-1 to row 0.
			int yy = (XYplots.XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - objModel.FirstPeakAmplitude - 1);
			int lastYpos = 2147483646;

			Pen pen = new Pen(new SolidBrush(Color.Yellow),2);
			DrawGrid(gObj);
			// Reads HALF_SCREEN_WIDTH entries from both arrays, so the model must supply at least
			// that many x and y values.
			for (int iPlotCount = 0; iPlotCount < XYplots.XYPlotConstants_Fields.HALF_SCREEN_WIDTH; iPlotCount++)
			{
				// Invalid samples are skipped without resetting the previous point, so the line
				// bridges gaps to the next valid sample.
				if (yArray[iPlotCount] != INVALID_PLOT_DATA)
				{
					yPos = (XYplots.XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - yArray[iPlotCount] - 1);
					if (xx > INVALID_PLOT_DATA && yy > INVALID_PLOT_DATA && yy < lastYpos)
					{
						gObj.DrawLine(pen,xx,yy, xArray[iPlotCount], yPos);
					}
					xx = xArray[iPlotCount];
					yy = yPos;
				}
			}
			
			if (diff > 0.001) // avoid displaying line for single freq sweep.
			{
				// The closing segment joins the last valid sample to the last peak, using the same
				// y flip.
				yPos = (XYplots.XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - objModel.LastPeakAmplitude - 1);
				if(xx > INVALID_PLOT_DATA && yy > INVALID_PLOT_DATA && objModel.LastPeakFrequency > INVALID_PLOT_DATA && yPos > INVALID_PLOT_DATA && yy < lastYpos)
				{	
					gObj.DrawLine(pen,xx,yy, objModel.LastPeakFrequency, yPos);
				}
			}
		}

		/// <summary>
		/// Function to Draw Axis details for Spectral Analysis plot
		/// </summary>
		protected override void DrawAxisAnnotation()
		{			
			string strXLabel = " ";
			string strYLabel = " ";
		
			// Each axis end label is the model value formatted in scientific notation by the
			// shared formatter.
			this.formatter.setValueToConvert(PSPlotModel.PSModel.MinFrequency);
			m_objXMinLabel.Text = formatter.stringForValue();

			this.formatter.setValueToConvert(PSPlotModel.PSModel.MaxFrequency);
			m_objXMaxLabel.Text = formatter.stringForValue();

			this.formatter.setValueToConvert(PSPlotModel.PSModel.MinAmplitude);
			m_objYMinLabel.Text = formatter.stringForValue();

			this.formatter.setValueToConvert(PSPlotModel.PSModel.MaxAmplitude);
			m_objYMaxLabel.Text = formatter.stringForValue();

			this.formatter.setValueToConvert((PSPlotModel.PSModel.MaxAmplitude-(PSPlotModel.PSModel.MinAmplitude))/10);
			formatter.stringForValue();

			this.formatter.setValueToConvert((PSPlotModel.PSModel.MaxFrequency-PSPlotModel.PSModel.MinFrequency)/10);
			formatter.stringForValue();

			strXLabel = PSPlotModel.PSModel.Xlabel+" ("+PSPlotModel.PSModel.Xunits+")";
			strYLabel = PSPlotModel.PSModel.Ylabel+" ("+PSPlotModel.PSModel.Yunits+")";

			m_objXLabel.Text = strXLabel;

			// The y label is painted directly onto the plot panel after clearing it white. It is
			// therefore redrawn only when this method runs, not on the panel's own repaint.
			Graphics g = m_objPlotPanel.CreateGraphics();
			g.Clear(Color.White);
			// Moving the origin to (25,172) and then rotating by -90 degrees makes the string run
			// upward from that point. ResetTransform restores the identity afterwards.
			g.TranslateTransform(25, 172);
			g.RotateTransform(-90);
			Font labelFont = new Font(  "Arial",
				8.0F,
				FontStyle.Bold,
				GraphicsUnit.Point,
				((Byte)(0)));
  
			g.DrawString( strYLabel,
				labelFont,
				System.Drawing.Brushes.DarkBlue,
				0,0);
			g.ResetTransform(); 
		}


		/// <summary>
		/// Event is fired when a data member of the class has changed.
		/// Display the spectral analysis results and plot on the plot panel.
		/// </summary>
		/// <param name="sender">
		/// Object that raised the event
		/// </param>
		/// <param name="e">
		/// Property changed event argument
		/// </param>
		private void PSModel_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
		{
			string propertyName = e.PropertyName;
			// Model events may come from another thread. On the UI thread the handler runs
			// directly; otherwise BeginInvoke re-posts the same call with the same arguments
			// without waiting, and it then takes this branch.
			if ( ! this.InvokeRequired )
			{
				// The grids are refreshed for every property name. Only the two names below also
				// touch the plot.
				UpdateResults();
				if (propertyName.Equals(PSPropertyNames_Fields.UPDATE_PLOT))
				{
					// Draws into the inherited back-buffer graphics. The Refresh makes the plot
					// grid repaint, which runs the paint override and puts the cross back on top.
					Plot(m_objBmpGraphics);
					m_objXYPlotGrid.Refresh();
				}
				else if (propertyName.Equals(PSPropertyNames_Fields.CHANGE_MARKER))
				{
					DrawMarker();

				}
			}
			else
			{
				base.BeginInvoke(new PWRPropertyChangedEventHandler(this.PSModel_PropertyChange), new object[]{sender, e});
			}
		}

		/// <summary>
		/// This method draws the marker cross on the plot
		/// </summary>
		protected void DrawMarker()
		{			
			// In full-screen mode no cross is drawn here.
			if (!PSPlotModel.PSModel.FullScreen)
			{
				int[] markerPlotIndices = PSPlotModel.PSModel.MarkerPlotIndices;
				// Marker indices are divided by 3 (integer division) before use. For example,
				// indices (300, 150) give xPos 100 and yPos (H-1)-50, and the cross spans 96..104
				// horizontally.
				int xPos = markerPlotIndices[0]/3;
				int yPos = (XYplots.XYPlotConstants_Fields.HALF_SCREEN_HEIGHT-1) - markerPlotIndices[1]/3;					

				int xTemp1 = xPos - 4;
				int xTemp2 = xPos + 4;
				int yTemp1 = yPos - 4;
				int yTemp2 = yPos + 4;

				m_pCursorCross1 = m_objXYPlotGrid.PointToScreen(new Point(xTemp1,yTemp1));
				m_pCursorCross2 = m_objXYPlotGrid.PointToScreen(new Point(xTemp2,yTemp2));
				m_pCursorCross3 = m_objXYPlotGrid.PointToScreen(new Point(xTemp1,yTemp2));
				m_pCursorCross4 = m_objXYPlotGrid.PointToScreen(new Point(xTemp2,yTemp1));
				 
				// Reversible lines invert the screen pixels they cover, so drawing the same cross
				// twice at one spot erases it.
				ControlPaint.DrawReversibleLine(m_pCursorCross1 , m_pCursorCross2, Color.Red);
				ControlPaint.DrawReversibleLine(m_pCursorCross3 , m_pCursorCross4, Color.Red);

				// The second pair is the same X shifted one pixel left, giving strokes two pixels
				// wide.
				m_pCursorCross1 = m_objXYPlotGrid.PointToScreen(new Point(xTemp1-1,yTemp1));
				m_pCursorCross2 = m_objXYPlotGrid.PointToScreen(new Point(xTemp2-1,yTemp2));
				m_pCursorCross3 = m_objXYPlotGrid.PointToScreen(new Point(xTemp1-1,yTemp2));
				m_pCursorCross4 = m_objXYPlotGrid.PointToScreen(new Point(xTemp2-1,yTemp1));
				 
				ControlPaint.DrawReversibleLine(m_pCursorCross1 , m_pCursorCross2, Color.Red);
				ControlPaint.DrawReversibleLine(m_pCursorCross3 , m_pCursorCross4, Color.Red);
			}
		}

		/// <summary>
		/// This method updates spectral analysis results on the control panel
		/// </summary>
		private void UpdateResults()
		{
			
			// Each guard returns early. A null marker grid therefore also skips the peak table and
			// the button-state update.
			if (objSpectralAnalysisAlgo == null)
				return;

			if(m_objResultsGrid == null)
				return;

			formatter.setValueToConvert(objSpectralAnalysisAlgo.SpectralAnalysisResultRBW);
			// Row 1 holds RBW in x units and row 2 holds peak-to-peak in y units, matching the
			// labels set in InitResultsGrid.
			m_objResultsGrid[1,1].Value = formatter.stringForValue()+" "+PSPlotModel.PSModel.Xunits;

			formatter.setValueToConvert(objSpectralAnalysisAlgo.SpectralAnalysisPk2Pk);
			m_objResultsGrid[2,1].Value = formatter.stringForValue()+" "+PSPlotModel.PSModel.Yunits;

			if(m_objMarkerValueGrid == null)
				return;

			formatter.setValueToConvert(PSPlotModel.PSModel.MarkerFrequency);
			// Row 0 of the marker grid holds headers, so values go in row 1: frequency in column 0
			// and amplitude in column 1.
			m_objMarkerValueGrid[1,0].Value=formatter.stringForValue()+" "+ PSPlotModel.PSModel.Xunits;

			formatter.setValueToConvert(PSPlotModel.PSModel.MarkerAmplitude);
			m_objMarkerValueGrid[1,1].Value=formatter.stringForValue()+" "+ PSPlotModel.PSModel.Yunits;


			if(m_objPeakValuesGrid == null)
				return;
				
			// Clears every data row (row 0 is the header) so that a shorter peak list than before
			// leaves no stale values.
			for (int j = 0; j < m_objPeakValuesGrid.ColumnsCount; j++)
			{
				for (int i = 1; i < m_objPeakValuesGrid.RowsCount; i++)
				{
					m_objPeakValuesGrid[i, j].Value = "--";
				}
			}

			// Peak k goes to grid row k. Each peak entry stores amplitude at [0] and frequency at
			// [1], so the columns swap them back into frequency-then-amplitude order. With 3
			// peaks, rows 1..3 are filled and rows 4..10 keep "--". The grid has 11 rows, so at
			// most 10 peaks fit.
			for (int n = PSPlotModel.PSModel.PeaksArray.Length+1, iPeakCount = 1; iPeakCount < n ; iPeakCount++)
			{
				formatter.setValueToConvert(PSPlotModel.PSModel.PeaksArray[iPeakCount-1][1]);
				m_objPeakValuesGrid[iPeakCount, 0].Value = formatter.stringForValue()+" "+ PSPlotModel.PSModel.Xunits;

				formatter.setValueToConvert(PSPlotModel.PSModel.PeaksArray[iPeakCount-1][0]);
				m_objPeakValuesGrid[iPeakCount, 1].Value = formatter.stringForValue()+" "+ PSPlotModel.PSModel.Yunits;
			}

			setMarkerButtonState();
			this.m_objXYPlotGrid.Refresh();
		}

		/// <summary>
		/// Initialize the grid listed in "Marker Value" section
		/// </summary>
		private void InitMarkerValueGrid()
		{
			// Builds a 2x2 grid of read-only text cells. With the designer size of 192x32, this
			// gives columns of 96 px and rows of 16 px.
			if( m_objMarkerValueGrid != null )
			{
				int nColumnsCount = 2;
				int nRowsCount =    2;

				m_objMarkerValueGrid.RowsCount = nRowsCount;
				m_objMarkerValueGrid.ColumnsCount = nColumnsCount;

				
				CommonVisualModel visualModel = new CommonVisualModel();
				m_objMarkerValueGrid.BorderStyle = BorderStyle.None;

				// Integer division, so any remainder pixels are left unused at the right or bottom
				// edge.
				int columnWidth = m_objMarkerValueGrid.Width/nColumnsCount;
				int rowHeight = m_objMarkerValueGrid.Height/nRowsCount;
				
				// To create and initialize the cells
				for( int col=0; col < m_objMarkerValueGrid.ColumnsCount; col++ )
				{
					m_objMarkerValueGrid.Columns[col].Width = columnWidth;
					for( int row=0; row < m_objMarkerValueGrid.RowsCount; row++ )
					{
						m_objMarkerValueGrid.Rows[row].Height = rowHeight;

						m_objMarkerValueGrid[row, col] = new Cell();

						m_objMarkerValueGrid[row, col].VisualModel = new CommonVisualModel(false);

						m_objMarkerValueGrid[row, col].DataModel = new EditorTextBox(typeof(string));
						m_objMarkerValueGrid[row, col].DataModel.EditableMode = EditableMode.None;

						m_objMarkerValueGrid[row, col].Value = "0.0";
						m_objMarkerValueGrid[row, col].VisualModel.Font = new Font( "Arial",
																					8.5F,
																					FontStyle.Regular,
																					GraphicsUnit.Point,
																					((Byte)(0)));
						m_objMarkerValueGrid[row, col].Select = false;
					}

				}

				// The indexer is [row, col], so these are the two column headers in row 0.
				m_objMarkerValueGrid[0, 0].Value = "Frequency";
				m_objMarkerValueGrid[0, 1].Value = "Amplitude";
			}

		}

		/// <summary>
		/// Initialize the grid listed in "Results" section.
		/// </summary>
		private void InitResultsGrid()
		{
			// A 3-row grid: one header row plus the RBW and Pk-Pk rows. At 192x50, rows are 16 px,
			// leaving 2 px unused.
			if( m_objResultsGrid != null )
			{
				int nColumnsCount = 2;
				int nRowsCount =    3;

				m_objResultsGrid.RowsCount = nRowsCount;
				m_objResultsGrid.ColumnsCount = nColumnsCount;

				
				CommonVisualModel visualModel = new CommonVisualModel();
				m_objResultsGrid.BorderStyle = BorderStyle.None;

				int columnWidth = m_objResultsGrid.Width/nColumnsCount;
				int rowHeight = m_objResultsGrid.Height/nRowsCount;
				
				// To create and initialize the cells
				for( int col=0; col < m_objResultsGrid.ColumnsCount; col++ )
				{
					m_objResultsGrid.Columns[col].Width = columnWidth;
					for( int row=0; row < m_objResultsGrid.RowsCount; row++ )
					{
						m_objResultsGrid.Rows[row].Height = rowHeight;

						m_objResultsGrid[row, col] = new Cell();

						m_objResultsGrid[row, col].VisualModel = new CommonVisualModel(false);

						m_objResultsGrid[row, col].DataModel = new EditorTextBox(typeof(string));
						m_objResultsGrid[row, col].DataModel.EditableMode = EditableMode.None;

						m_objResultsGrid[row, col].Value = "0.0";
						m_objResultsGrid[row, col].VisualModel.Font = new Font( "Arial",
																			   8.5F,
																			   FontStyle.Regular,
																			   GraphicsUnit.Point,
																			   ((Byte)(0)));
						m_objResultsGrid[row, col].Select = false;
					}

				}

				m_objResultsGrid[0, 0].Value = "Field";
				m_objResultsGrid[0, 1].Value = "Value";
				m_objResultsGrid[1, 0].Value = "RBW";
				m_objResultsGrid[2, 0].Value = "Pk-Pk";
			}

		}

		/// <summary>
		/// Initialize "Top Peak Values" grid.
		/// </summary>
		private void InitPeakValuesGrid()
		{
			// Eleven rows: one header plus up to ten peaks. At 161x160, this gives 80 px columns
			// and 14 px rows.
			if( m_objPeakValuesGrid != null )
			{
				int nColumnsCount = 2;
				int nRowsCount =    11;

				m_objPeakValuesGrid.RowsCount = nRowsCount;
				m_objPeakValuesGrid.ColumnsCount = nColumnsCount;

				
				CommonVisualModel visualModel = new CommonVisualModel();
				m_objPeakValuesGrid.BorderStyle = BorderStyle.None;

				int columnWidth = m_objPeakValuesGrid.Width/nColumnsCount;
				int rowHeight = m_objPeakValuesGrid.Height/nRowsCount;
				
				// To create and initialize the cells
				for( int col=0; col < m_objPeakValuesGrid.ColumnsCount; col++ )
				{
					m_objPeakValuesGrid.Columns[col].Width = columnWidth;
					for( int row=0; row < m_objPeakValuesGrid.RowsCount; row++ )
					{
						m_objPeakValuesGrid.Rows[row].Height = rowHeight;

						m_objPeakValuesGrid[row, col] = new Cell();

						m_objPeakValuesGrid[row, col].VisualModel = new CommonVisualModel(false);
						
						m_objPeakValuesGrid[row, col].DataModel = new EditorTextBox(typeof(string));
						m_objPeakValuesGrid[row, col].DataModel.EditableMode = EditableMode.None;

						m_objPeakValuesGrid[row, col].Value = "0.0";
						m_objPeakValuesGrid[row, col].VisualModel.Font = new Font( "Arial",
																					8.5F,
																					FontStyle.Regular,
																					GraphicsUnit.Point,
																					((Byte)(0)));
						m_objPeakValuesGrid[row, col].Select = false;
					}
					
				}

				// The units in the headers are read from the model once here. UpdateResults writes
				// only rows 1 and below, so later unit changes appear in the values but not the
				// headers.
				m_objPeakValuesGrid[0, 0].Value = "Frequency\n"+PSPlotModel.PSModel.Xunits;
				m_objPeakValuesGrid[0, 1].Value = "Amplitude\n"+PSPlotModel.PSModel.Yunits;
			}
		}


		#region Windows Form Designer generated code

		/// <summary>
		/// Creates the child controls at fixed pixel positions and wires the Prev/Next click
		/// handlers. All grid fields are non-null once this returns.
		/// </summary>
		private void InitializeComponent()
		{
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objResultsGrid = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
            this.m_objMarkerPositionLabel = new System.Windows.Forms.Label();
            this.m_objPrevButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_objNextButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_objMarkerValueLabel = new System.Windows.Forms.Label();
            this.m_objMarkerValueGrid = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
            this.m_objPeakValuesGrid = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
            this.m_objTopPeakValues = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_objXYPlotGrid
            // 
            this.m_objXYPlotGrid.Name = "m_objXYPlotGrid";
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.etLineSingle;
            this.beltaraLine2.Location = new System.Drawing.Point(589, 53);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(3, 181);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 6;
            // 
            // m_objResultsGrid
            // 
            this.m_objResultsGrid.AutoSizeMinHeight = 10;
            this.m_objResultsGrid.AutoSizeMinWidth = 10;
            this.m_objResultsGrid.AutoStretchColumnsToFitWidth = false;
            this.m_objResultsGrid.AutoStretchRowsToFitHeight = false;
            this.m_objResultsGrid.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.MicrosoftOutlook;
            this.m_objResultsGrid.CustomSort = false;
            this.m_objResultsGrid.GridToolTipActive = true;
            this.m_objResultsGrid.Location = new System.Drawing.Point(384, 182);
            this.m_objResultsGrid.Name = "m_objResultsGrid";
            this.m_objResultsGrid.Size = new System.Drawing.Size(192, 50);
            this.m_objResultsGrid.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)(((((((((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tab | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlTab) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlUpArrow) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlDownArrow) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlLeftArrow) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlRightArrow) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlHome) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlEnd) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlPgUp) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlPgDn) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.SpaceSelection)));
            this.m_objResultsGrid.TabIndex = 7;
            this.m_objResultsGrid.Text = "PWR:PlotPanels:SpectralAnalysisPlot:ResultsGrid:Grid";
            // 
            // m_objMarkerPositionLabel
            // 
            this.m_objMarkerPositionLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_objMarkerPositionLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objMarkerPositionLabel.Location = new System.Drawing.Point(431, 61);
            this.m_objMarkerPositionLabel.Name = "m_objMarkerPositionLabel";
            this.m_objMarkerPositionLabel.Size = new System.Drawing.Size(97, 16);
            this.m_objMarkerPositionLabel.TabIndex = 8;
            this.m_objMarkerPositionLabel.Text = "Marker Position";
            this.m_objMarkerPositionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_objPrevButton
            // 
            this.m_objPrevButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objPrevButton.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.etNoLabel;
            this.m_objPrevButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.etMomentary;
            this.m_objPrevButton.ButtonText = "<<Prev";
            this.m_objPrevButton.Caption = "Label";
            this.m_objPrevButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objPrevButton.Location = new System.Drawing.Point(383, 81);
            this.m_objPrevButton.Name = "m_objPrevButton";
            this.m_objPrevButton.Size = new System.Drawing.Size(55, 28);
            this.m_objPrevButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.etDefaultSize;
            this.m_objPrevButton.TabIndex = 9;
            this.m_objPrevButton.Text = "PWR:PlotPanels:SpectralAnalysisPlot:Prev:Button";
            this.m_objPrevButton.UICurrentStringValue = null;
            this.m_objPrevButton.UIParamID = null;
            this.m_objPrevButton.UIParamIndex = 0;
            this.m_objPrevButton.VectorImageSource = null;
            this.m_objPrevButton.Click += new System.EventHandler(this.m_objPrevButton_Click);
            // 
            // m_objNextButton
            // 
            this.m_objNextButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objNextButton.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.etNoLabel;
            this.m_objNextButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.etMomentary;
            this.m_objNextButton.ButtonText = "Next>>";
            this.m_objNextButton.Caption = "Label";
            this.m_objNextButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objNextButton.Location = new System.Drawing.Point(520, 81);
            this.m_objNextButton.Name = "m_objNextButton";
            this.m_objNextButton.Size = new System.Drawing.Size(55, 28);
            this.m_objNextButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.etDefaultSize;
            this.m_objNextButton.TabIndex = 10;
            this.m_objNextButton.Text = "PWR:PlotPanels:SpectralAnalysisPlot:Next:Button";
            this.m_objNextButton.UICurrentStringValue = null;
            this.m_objNextButton.UIParamID = null;
            this.m_objNextButton.UIParamIndex = 0;
            this.m_objNextButton.VectorImageSource = null;
            this.m_objNextButton.Click += new System.EventHandler(this.m_objNextButton_Click);
            // 
            // m_objMarkerValueLabel
            // 
            this.m_objMarkerValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_objMarkerValueLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objMarkerValueLabel.Location = new System.Drawing.Point(384, 112);
            this.m_objMarkerValueLabel.Name = "m_objMarkerValueLabel";
            this.m_objMarkerValueLabel.Size = new System.Drawing.Size(191, 16);
            this.m_objMarkerValueLabel.TabIndex = 11;
            this.m_objMarkerValueLabel.Text = "Marker Value";
            this.m_objMarkerValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_objMarkerValueGrid
            // 
            this.m_objMarkerValueGrid.AutoSizeMinHeight = 10;
            this.m_objMarkerValueGrid.AutoSizeMinWidth = 10;
            this.m_objMarkerValueGrid.AutoStretchColumnsToFitWidth = false;
            this.m_objMarkerValueGrid.AutoStretchRowsToFitHeight = false;
            this.m_objMarkerValueGrid.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.MicrosoftOutlook;
            this.m_objMarkerValueGrid.CustomSort = false;
            this.m_objMarkerValueGrid.Enabled = false;
            this.m_objMarkerValueGrid.GridToolTipActive = true;
            this.m_objMarkerValueGrid.Location = new System.Drawing.Point(384, 132);
            this.m_objMarkerValueGrid.Name = "m_objMarkerValueGrid";
            this.m_objMarkerValueGrid.Size = new System.Drawing.Size(192, 32);
            this.m_objMarkerValueGrid.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)(((((((((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tab | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlTab) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlUpArrow) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlDownArrow) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlLeftArrow) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlRightArrow) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlHome) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlEnd) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlPgUp) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlPgDn) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.SpaceSelection)));
            this.m_objMarkerValueGrid.TabIndex = 12;
            this.m_objMarkerValueGrid.Text = "PWR:PlotPanels:SpectralAnalysisPlot:MarkerValueGrid:Grid";
            // 
            // m_objPeakValuesGrid
            // 
            this.m_objPeakValuesGrid.AutoSizeMinHeight = 10;
            this.m_objPeakValuesGrid.AutoSizeMinWidth = 10;
            this.m_objPeakValuesGrid.AutoStretchColumnsToFitWidth = false;
            this.m_objPeakValuesGrid.AutoStretchRowsToFitHeight = false;
            this.m_objPeakValuesGrid.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.MicrosoftOutlook;
            this.m_objPeakValuesGrid.CustomSort = false;
            this.m_objPeakValuesGrid.GridToolTipActive = true;
            this.m_objPeakValuesGrid.Location = new System.Drawing.Point(607, 76);
            this.m_objPeakValuesGrid.Name = "m_objPeakValuesGrid";
            this.m_objPeakValuesGrid.Size = new System.Drawing.Size(161, 160);
            this.m_objPeakValuesGrid.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)(((((((((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tab | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlTab) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlUpArrow) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlDownArrow) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlLeftArrow) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlRightArrow) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlHome) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlEnd) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlPgUp) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlPgDn) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.SpaceSelection)));
            this.m_objPeakValuesGrid.TabIndex = 13;
            this.m_objPeakValuesGrid.Text = "PWR:PlotPanels:SpectralAnalysisPlot:TopPeakValuesGrid:Grid";
            // 
            // m_objTopPeakValues
            // 
            this.m_objTopPeakValues.BackColor = System.Drawing.Color.Transparent;
            this.m_objTopPeakValues.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objTopPeakValues.Location = new System.Drawing.Point(600, 54);
            this.m_objTopPeakValues.Name = "m_objTopPeakValues";
            this.m_objTopPeakValues.Size = new System.Drawing.Size(184, 16);
            this.m_objTopPeakValues.TabIndex = 14;
            this.m_objTopPeakValues.Text = "Top Peak Values";
            this.m_objTopPeakValues.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SpectralAnalysisHSPlotPanel
            // 
            this.Controls.Add(this.m_objTopPeakValues);
            this.Controls.Add(this.m_objPeakValuesGrid);
            this.Controls.Add(this.m_objMarkerValueGrid);
            this.Controls.Add(this.m_objMarkerValueLabel);
            this.Controls.Add(this.m_objNextButton);
            this.Controls.Add(this.m_objPrevButton);
            this.Controls.Add(this.m_objMarkerPositionLabel);
            this.Controls.Add(this.m_objResultsGrid);
            this.Controls.Add(this.beltaraLine2);
            this.Name = "SpectralAnalysisHSPlotPanel";
            this.Controls.SetChildIndex(this.beltaraLine2, 0);
            this.Controls.SetChildIndex(this.m_objResultsGrid, 0);
            this.Controls.SetChildIndex(this.m_objMarkerPositionLabel, 0);
            this.Controls.SetChildIndex(this.m_objPrevButton, 0);
            this.Controls.SetChildIndex(this.m_objNextButton, 0);
            this.Controls.SetChildIndex(this.m_objMarkerValueLabel, 0);
            this.Controls.SetChildIndex(this.m_objMarkerValueGrid, 0);
            this.Controls.SetChildIndex(this.m_objPeakValuesGrid, 0);
            this.Controls.SetChildIndex(this.m_objTopPeakValues, 0);
            this.ResumeLayout(false);

		}

		#endregion
		/// <summary>
		/// To turn off&on the arrows.
		/// </summary>
		private void setMarkerButtonState()
		{
			// With no markers, both buttons are off. Otherwise Prev is off at index 0 and Next is
			// off at the last index. For example, with length 3 and index 2, Prev is enabled and
			// Next disabled; with a single marker, both are disabled.
			if(PSPlotModel.PSModel.MarkerArrayLength <= 0)
			{
				this.m_objPrevButton.Enabled = false;
				this.m_objNextButton.Enabled = false;
			}
			else
			{
				/*Prev button.*/
				if(PSPlotModel.PSModel.MarkerIndex == 0)
				{
					this.m_objPrevButton.Enabled= false;
				}
				else
				{
					this.m_objPrevButton.Enabled= true;
				}

				/*Next button.*/
				if(PSPlotModel.PSModel.MarkerIndex == (PSPlotModel.PSModel.MarkerArrayLength - 1))
				{
					this.m_objNextButton.Enabled= false;
				}
				else
				{
					this.m_objNextButton.Enabled= true;
				}
			}

		}

		/// <summary>
		/// Prev button click handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_objPrevButton_Click(object sender, System.EventArgs e)
		{
			// The model moves the marker first, so the cross and button states below reflect the
			// new index.
			PSPlotModel.PSModel.previousMarker();
			DrawMarker();
			setMarkerButtonState();
		}

		/// <summary>
		/// Handler for next button click.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_objNextButton_Click(object sender, System.EventArgs e)
		{
			// Same sequence as Prev, stepping the other way.
			PSPlotModel.PSModel.nextMarker();
			DrawMarker();
			setMarkerButtonState();
		}

		/// <summary>
		/// Event is fired when a paint operation for the system.
		/// </summary>
		/// <param name="sender">
		/// Object that raised the event
		/// </param>
		/// <param name="e">
		/// Paint event argument
		/// </param> 
		protected override void m_objXYPlotGrid_Paint(object sender, PaintEventArgs e)
		{
			// The base paint runs first so the cross is drawn over whatever the base draws.
			base.m_objXYPlotGrid_Paint(sender,e);
			DrawMarker();
		}		
	}
}
