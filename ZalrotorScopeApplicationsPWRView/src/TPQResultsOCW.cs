/*
 * Shows the current-harmonics results of the total power quality measurement in a full-screen
 * window that switches between a main table, a bar graph and, for IEC Class D equipment, a
 * current-versus-angle mask plot, next to a small summary grid and extra grids for
 * partial-harmonic and mask results. The constructor builds the grids once, and InitResultsData
 * reads the standard and filter flag from configuration, fetches the algorithm objects and fills
 * every view. Button pads and the harmonics drop-down write units or margin type into the
 * algorithm, or set an even/odd filter, after which the table is rebuilt and refilled and the
 * graph redrawn.
 */
using System;
using System.Drawing;
using System.Collections.Generic ;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
using beltara.util;
using Zalrotor.Scope.Applications.PWR.XYplots ;
using Zalrotor.Scope.UI.Error ;

namespace Zalrotor.Scope.Applications.PWR.View
{
/// <summary>
/// This Class displays the Current/Harmonic Results.
/// </summary>
	public class TPQResultsOCW : XYPlotFullScreenOCW
	{
		#region Member fields

		/// <summary>
		/// Designer component container; Dispose releases it only when it was created.
		/// </summary>
		private System.ComponentModel.Container components = null;
		//Code fields
		private static int m_nNumberOfRows = 41;
		/// <summary>
		/// Column count of the plain table: Harmonic, Value, Limit, Margin and Result. Like the row
		/// count just above it, this field is static, so every instance of the window shares it;
		/// the row count is rewritten by the constructor and by RecreateMainGrid to one header row
		/// plus 40, 50, 20 or 25 harmonic rows.
		/// </summary>
		private static int m_nNumberOfColumns = 5;


		private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
		private BeltaraGrid m_resultGridSmall;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_labelResult;
		private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_selectHarmonics;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_labelHarmonics;
		private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_harmonics;
		private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_view;
		private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_units;
		private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_margin;

		/// <summary>
		/// Selected index of the harmonics drop-down, whose items are All, Even and Odd, so 0 shows
		/// every harmonic, 1 only even ones and 2 only odd ones; the table fill, bar drawing and
		/// axis-label loops all test this value.
		/// </summary>
		private int m_nHarmonicsFilter = 0;
		/// <summary>
		/// Total power quality algorithm fetched in InitResultsData; the current-harmonics and
		/// power-quality sub-algorithms below are taken from it.
		/// </summary>
		private Zalrotor.Scope.Applications.PWR.meas.TotalPowerQualityAlgo m_tpqAlgorithm;
		/// <summary>
		/// Starts as the TPQ current-harmonics object and is then replaced by its selected
		/// algorithm; every table, graph and mask routine reads its arrays, and some cast it to the
		/// IEC or IEC A14 subtype for extra data.
		/// </summary>
		private Zalrotor.Scope.Applications.PWR.meas.CurrentHarmonics m_algorithm;
		/// <summary>
		/// Source of apparent power, crest factors and power factor in the small result grid.
		/// </summary>
		private Zalrotor.Scope.Applications.PWR.meas.PWRQualityAlgo m_pwrQualityAlgorithm;

		//Amendment14 Fields
		private BeltaraGrid m_amendmentResultsGrid;
		/// <summary>
		/// Created in code rather than by the designer and shown only in the Mask view, where it
		/// lists true power and whether Class D was detected.
		/// </summary>
		private BeltaraGrid m_objMaskResultsGrid;
		/// <summary>
		/// Together with m_strStandard this picks the layout: the AMD14 standard with this flag set
		/// gets the eight-column table, the Average/Peak labels and paired bars per harmonic.
		/// </summary>
		private bool m_bFilterEnabled = false;
		/// <summary>
		/// Set after a graph or mask plot has been drawn into the bitmap.
		/// </summary>
		private bool m_bPlotsInitialized = false;
		private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_mainResultsGrid;

		private NumberToScientificFormatter formatter = new NumberToScientificFormatter(4);
		/// <summary>
		/// Standard string from configuration, compared against the MIL, IEC and AMD14 constants to
		/// choose row counts, layout and whether a Mask view exists.
		/// </summary>
		private String m_strStandard = "";
		/// <summary>
		/// Current view: "Table", "Plot" or "Mask"; AmendmentUIHelper, DrawAnnotations and the
		/// Paint handler branch on it.
		/// </summary>
		private String m_strViewType = "Table";
		/// <summary>
		/// Unit text put into the rotated y-axis label of the graph; kept in step with the
		/// algorithm units by the Units pad handler and ResetUIToDefault.
		/// </summary>
		private String m_strCHUnit = "dBuA";
		
		private Label m_labelAvgH;
		private Label m_labelPeakH;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_labelAmendment;
		/// <summary>
		/// Position of the Mask button inside the View pad, or -1 when the pad has no Mask button;
		/// CheckMaskEnable uses it to add that button once and remove it again.
		/// </summary>
		private int m_nMaskButtonIndex = -1;

		/// <summary>
		/// Lets the low-value warning in DrawCHPlots appear once per result set; InitResultsData
		/// turns it back on.
		/// </summary>
		private bool m_bShowWarning = true;

		//Output class fields.
		private PlotSaveControl m_plotSaveControl;
		
		private NumberToScientificFormatter m_formatter = new NumberToScientificFormatter();
		
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
		/// <summary>
		/// Pixels per measured unit on the bar graph, computed by DrawCHPlots and reused by
		/// DrawAnnotations to turn grid rows back into values, so annotations are only right after
		/// a plot has been computed.
		/// </summary>
		private double m_dBarScale;
		/// <summary>
		/// Bar width and gap, set in DrawCHPlots and used again by DrawAnnotations to place the
		/// harmonic numbers under the bars.
		/// </summary>
		private int m_nBarWidth;
		private int m_nBarGap;
		/// <summary>
		/// Width of each of the two narrow bars drawn per harmonic in the filtered AMD14 graph, and
		/// the gap between them.
		/// </summary>
		private int m_nTwoBarWidth;
		private int m_nTwoBarGap;
		/// <summary>
		/// Top and height the main table is given when InitMainGrid or InitMainAmendmentGrid resize
		/// it.
		/// </summary>
		private int m_nMainGridTop;
		private int m_nMainGridHeight;
		
		#endregion

		#region Constructor, Inits, and Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public TPQResultsOCW()
		{
			// InitializeComponent must run first, because every following step touches controls it
			// creates.
			InitializeComponent();
			
			//Disable image buttom when there is no plots shown.
			m_plotSaveControl.ImageButtonHandle.Enabled = false;
			// The data button stays usable in every view, while the image button starts disabled
			// because the table view has no plot to save.
			m_plotSaveControl.DataButtonHandle.Enabled = true;
	
			//Rearrange grids showing
			m_XYPlotGrid.Controls.Remove(m_mainResultsGrid);
			// Ensures the main table is a child of the window itself and not of the plot grid, so
			// hiding the plot grid in Table view leaves the table visible; the table is then
			// raised above it.
			this.Controls.Add(m_mainResultsGrid);
			m_XYPlotGrid.SendToBack();
			m_XYPlotGrid.Visible = false;
			m_mainResultsGrid.Visible = true;
			m_mainResultsGrid.BringToFront();

			//Just to eliminate the flicker
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			// UserPaint plus SupportsTransparentBackColor are needed before BackColor can be set
			// to Transparent; Windows Forms rejects a transparent back color on a control without
			// that style.
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;

			//This is very important call: this defines the shape and location of radio buttons.
			InitDefaultButtons();
		
			//Checking standard CurrentHarmonics or Amendment14 currentHarmonics
			m_strStandard = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsStandard;
			// Standard and filter flag are read here for the initial grid layout and read again in
			// InitResultsData, since configuration can change between result sets.
			m_bFilterEnabled = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsAmendment14FilterEnabled;
			// MIL results have 50 harmonics and the others 40, so the table gets one header row
			// plus 50 or 40 data rows.
			if (m_strStandard.Equals(
				Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
			{
				m_nNumberOfRows = 51;
			}
			else
			{
				m_nNumberOfRows = 41;
			}
		
			//Initialize tables for showing result values.
			InitAmendmentResultGrid();
			// The amendment grid is added to the window and the mask grid to m_XYPlotCWPanel, and
			// both exist before AmendmentUIHelper or ShowMaskViewItems can touch them.
			InitMaskResultGrid();

			//Two cases for UI initialization.
			if (m_strStandard.Equals(
				Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14)
				&& m_bFilterEnabled)
			{
				// The AMD14 standard with the filter enabled needs the eight-column table; both
				// other cases use the five-column one.
				InitMainAmendmentGrid();
			}
			else if (m_strStandard.Equals(
				Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14)
				&& !m_bFilterEnabled)
			{
				InitMainGrid();
			}
			else
			{
				InitMainGrid();
			}

			// Sets the Average/Peak header labels and the amendment label for the chosen standard
			// before the first display.
			AmendmentUIHelper();
			InitResultsGrid();
			// Runs after all grids are created so that every grid that is a direct child of the
			// window gets a fixed header row and single-column selection.
			InitGridSelectionProperties();
			
			//Mouse event handler
			m_XYPlotGrid.MouseUp += new MouseEventHandler(m_XYPlotGrid_MouseUp);
			// These handlers are overridden further down with empty bodies, so mouse actions on
			// the plot grid do nothing in this window.
			m_XYPlotGrid.MouseMove += new MouseEventHandler(m_XYPlotGrid_MouseMove);
			m_XYPlotGrid.MouseDown += new MouseEventHandler(m_XYPlotGrid_MouseDown);
			
			//Main results grid is the only table view which should be half size now. 
			m_nMainGridTop = 64;
			m_nMainGridHeight = 658;

		}


		/// <summary>
		/// Refreshes the whole window for a new result set; nothing past fetching the algorithms
		/// runs when the selected current-harmonics algorithm is null.
		/// </summary>
		public void InitResultsData()
		{
			//Initial warning
			m_bShowWarning = true;

			//Checking standard CurrentHarmonics or Amendment14 currentHarmonics
			m_strStandard = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsStandard;
			// Re-read on each call because the standard can change between measurements, and the
			// layout, row counts and Mask availability depend on it.
			m_bFilterEnabled = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsAmendment14FilterEnabled;

			//Set Algorithm pointers
			m_tpqAlgorithm = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(
				Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_TOTAL_POWER_QUALITY) as meas.TotalPowerQualityAlgo;
			// m_algorithm briefly holds the TPQ current-harmonics object only so its selected
			// algorithm can be taken from it below; the cast yields null when the selected
			// algorithm is of another type.
			m_algorithm = m_tpqAlgorithm.TPQCurrentHarmonics;
			m_pwrQualityAlgorithm = m_tpqAlgorithm.TPQPowerQuality;
			m_algorithm = m_algorithm.CurrentHarmonicsSelectedAlgo as meas.CurrentHarmonics;
			
			if (m_algorithm != null)
			{
				//Sets appropriate caption on the results window.
				m_XYPlotCWPanel.Caption = "Total Power Quality Results (" + m_strStandard + 
					", " + m_algorithm.CurrentHarmonicsEquipClassType + ")";

				//Resets all radio buttons each time before showing results
				ResetUIToDefault();

				//Enable/Disable Mask view in case of IEC standard
				if (m_strStandard.Equals(
					Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
				{
					// Only the IEC standard can offer the Mask view; CheckMaskEnable then narrows
					// it further to Class D equipment.
					CheckMaskEnable(true);
				}
				else
				{
					CheckMaskEnable(false);
				}

				//Resets harmonics listbox to default
				InitDefaultButtons();

				//Sets appropriate values on the tables.
				RefreshMainResultsGrid();
				// Rows 1 to 7 of the small grid come from the current-harmonics algorithm and rows
				// 8 to 11 from the power-quality algorithm.
				DisplayResultGridValues();

				//Sets default view
				m_XYPlotGrid.Visible = false;
				// Every new result set opens in Table view, matching the Table button checked by
				// InitDefaultButtons.
				m_XYPlotGrid.SendToBack();
				m_mainResultsGrid.Visible = true;
				m_mainResultsGrid.BringToFront();
			
				//Margin button is enable only in Table view.
				EnableMarginButtonPad(true);

				// The label helper runs last, after the table was possibly rebuilt, and
				// Invalidate(true) followed by Update repaints children right away instead of
				// waiting for the message loop.
				AmendmentUIHelper();
				Invalidate(true);
				Update();
			}
	
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here; the base class then releases its own
			// resources.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.m_resultGridSmall = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
			this.m_labelResult = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.m_selectHarmonics = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
			this.m_labelHarmonics = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.m_harmonics = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
			this.m_view = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
			this.m_units = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
			this.m_margin = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
			this.m_plotSaveControl = new Zalrotor.Scope.Applications.PWR.View.PlotSaveControl();
			this.m_mainResultsGrid = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
			this.m_labelAvgH = new System.Windows.Forms.Label();
			this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.m_labelAmendment = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.m_labelPeakH = new System.Windows.Forms.Label();
			this.m_XYPlotCWPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_XYPlotCWPanel
			// 
			this.m_XYPlotCWPanel.Caption = "Total Power Quality";
			this.m_XYPlotCWPanel.Controls.Add(this.m_labelPeakH);
			this.m_XYPlotCWPanel.Controls.Add(this.m_labelAmendment);
			this.m_XYPlotCWPanel.Controls.Add(this.beltaraLine1);
			this.m_XYPlotCWPanel.Controls.Add(this.m_plotSaveControl);
			this.m_XYPlotCWPanel.Controls.Add(this.m_margin);
			this.m_XYPlotCWPanel.Controls.Add(this.m_units);
			this.m_XYPlotCWPanel.Controls.Add(this.m_view);
			this.m_XYPlotCWPanel.Controls.Add(this.beltaraLine2);
			this.m_XYPlotCWPanel.Controls.Add(this.m_resultGridSmall);
			this.m_XYPlotCWPanel.Controls.Add(this.m_labelResult);
			this.m_XYPlotCWPanel.Controls.Add(this.m_selectHarmonics);
			this.m_XYPlotCWPanel.Controls.Add(this.m_labelHarmonics);
			this.m_XYPlotCWPanel.Controls.Add(this.m_harmonics);
			this.m_XYPlotCWPanel.Controls.Add(this.m_labelAvgH);
			this.m_XYPlotCWPanel.Name = "m_XYPlotCWPanel";
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_labelAvgH, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_PlotPanel, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_harmonics, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_labelHarmonics, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_selectHarmonics, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_labelResult, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_resultGridSmall, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.beltaraLine2, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_view, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_units, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_margin, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_plotSaveControl, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.beltaraLine1, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_labelAmendment, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_labelPeakH, 0);
			// 
			// m_XYPlotGrid
			// 
			this.m_XYPlotGrid.Name = "m_XYPlotGrid";
			// 
			// m_PlotPanel
			// 
			this.m_PlotPanel.Name = "m_PlotPanel";
			this.m_PlotPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.m_PlotPanel_Paint);
			// 
			// m_YMinLabel
			// 
			this.m_YMinLabel.Name = "m_YMinLabel";
			// 
			// m_XMinLabel
			// 
			this.m_XMinLabel.Name = "m_XMinLabel";
			// 
			// m_XMaxLabel
			// 
			this.m_XMaxLabel.Name = "m_XMaxLabel";
			// 
			// m_YMaxLabel
			// 
			this.m_YMaxLabel.Name = "m_YMaxLabel";
			// 
			// m_XAxisLabel
			// 
			this.m_XAxisLabel.Name = "m_XAxisLabel";
			// 
			// m_objCWGripper
			// 
			this.m_objCWGripper.Name = "m_objCWGripper";
			// 
			// m_objOCWCloseButton
			// 
			this.m_objOCWCloseButton.Name = "m_objOCWCloseButton";
			// 
			// beltaraLine2
			// 
			this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.HorizontalLine;
			this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Normal;
			this.beltaraLine2.Location = new System.Drawing.Point(690, 370);
			this.beltaraLine2.Name = "beltaraLine2";
			this.beltaraLine2.Size = new System.Drawing.Size(224, 1);
			this.beltaraLine2.SQEName = "";
			this.beltaraLine2.TabIndex = 56;
			// 
			// m_resultGridSmall
			// 
			this.m_resultGridSmall.AutoSizeMinHeight = 10;
			this.m_resultGridSmall.AutoSizeMinWidth = 10;
			this.m_resultGridSmall.AutoStretchColumnsToFitWidth = false;
			this.m_resultGridSmall.AutoStretchRowsToFitHeight = false;
			this.m_resultGridSmall.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.GridMenu;
			this.m_resultGridSmall.CustomSort = false;
			this.m_resultGridSmall.Enabled = false;
			this.m_resultGridSmall.GridToolTipActive = true;
			this.m_resultGridSmall.Location = new System.Drawing.Point(712, 53);
			this.m_resultGridSmall.Name = "m_resultGridSmall";
			this.m_resultGridSmall.Size = new System.Drawing.Size(203, 183);
			this.m_resultGridSmall.SpecialKeys = Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Default;
			this.m_resultGridSmall.TabIndex = 40;
			this.m_resultGridSmall.Text = "PWR:Result:CurrentHarmonics:ResultSmallGrid";
			// 
			// m_labelResult
			// 
			this.m_labelResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_labelResult.Location = new System.Drawing.Point(760, 30);
			this.m_labelResult.Name = "m_labelResult";
			this.m_labelResult.Size = new System.Drawing.Size(104, 23);
			this.m_labelResult.TabIndex = 39;
			this.m_labelResult.Text = "Result";
			this.m_labelResult.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_selectHarmonics
			// 
			this.m_selectHarmonics.BackColor = System.Drawing.Color.Transparent;
			this.m_selectHarmonics.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.ButtonExecute;
			this.m_selectHarmonics.ButtonText = "Select";
			this.m_selectHarmonics.Caption = "";
			this.m_selectHarmonics.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
			this.m_selectHarmonics.Location = new System.Drawing.Point(680, 544);
			this.m_selectHarmonics.Name = "m_selectHarmonics";
			this.m_selectHarmonics.Size = new System.Drawing.Size(72, 28);
			this.m_selectHarmonics.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ActualSize;
			this.m_selectHarmonics.TabIndex = 53;
			this.m_selectHarmonics.Text = "PWR:Result:CurrentHarmonics:SelectHarmonics";
			this.m_selectHarmonics.UICurrentStringValue = null;
			this.m_selectHarmonics.UIParamID = null;
			this.m_selectHarmonics.UIParamIndex = 0;
			this.m_selectHarmonics.VectorImageSource = null;
			this.m_selectHarmonics.Visible = false;
			this.m_selectHarmonics.Click += new System.EventHandler(this.m_selectHarmonics_Click);
			// 
			// m_labelHarmonics
			// 
			this.m_labelHarmonics.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_labelHarmonics.Location = new System.Drawing.Point(760, 515);
			this.m_labelHarmonics.Name = "m_labelHarmonics";
			this.m_labelHarmonics.Size = new System.Drawing.Size(96, 16);
			this.m_labelHarmonics.TabIndex = 52;
			this.m_labelHarmonics.Text = "Harmonics";
			this.m_labelHarmonics.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_harmonics
			// 
			this.m_harmonics.BackColor = System.Drawing.Color.Transparent;
			this.m_harmonics.Caption = "";
			this.m_harmonics.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Manual;
			this.m_harmonics.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_harmonics.Items = new string[] {
			        "All",
			        "Even",
			        "Odd"};
			this.m_harmonics.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Manual;
			this.m_harmonics.Location = new System.Drawing.Point(768, 539);
			this.m_harmonics.Name = "m_harmonics";
			this.m_harmonics.SelectedIndex = 0;
			this.m_harmonics.Size = new System.Drawing.Size(72, 22);
			this.m_harmonics.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ActualSize2;
			this.m_harmonics.TabIndex = 51;
			this.m_harmonics.Text = "PWR:Result:CurrentHarmonics:Harmonics";
			this.m_harmonics.UICurrentEnum = 0;
			this.m_harmonics.UICurrentEnumIndex = 0;
			this.m_harmonics.UICurrentNumericValue = 0;
			this.m_harmonics.UICurrentStringValue = "";
			this.m_harmonics.UIParamID = null;
			this.m_harmonics.UIParamIndex = -1;
			this.m_harmonics.ChangeValue += new Zalrotor.Scope.UI.CommonControls.ChangeValueHandler(this.m_harmonics_ChangeValue);
			// 
			// m_view
			// 
			this.m_view.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.ActiveOnly;
			this.m_view.BackColor = System.Drawing.Color.Transparent;
			this.m_view.ButtonImageList = null;
			this.m_view.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.UseTranslatedText;
			this.m_view.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
			            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Table", new System.Drawing.Point(0, 0), true, ""),
			            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Graph", new System.Drawing.Point(0, 0), true, ""),
			            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Mask", new System.Drawing.Point(0, 0), false, "")});
			this.m_view.Caption = "View";
			this.m_view.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_view.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Caption_ButtonArea;
			this.m_view.Location = new System.Drawing.Point(720, 376);
			this.m_view.Name = "m_view";
			this.m_view.Size = new System.Drawing.Size(184, 56);
			this.m_view.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ActualSize;
			this.m_view.TabIndex = 57;
			this.m_view.Text = "PWR:Result:CurrentHarmonics:View";
			this.m_view.UICurrentEnum = ((long)(0));
			this.m_view.UICurrentStringValue = null;
			this.m_view.UIParamID = null;
			this.m_view.UIParamIndex = 0;
			this.m_view.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_view_ButtonClicked);
			// 
			// m_units
			// 
			this.m_units.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.ActiveOnly;
			this.m_units.BackColor = System.Drawing.Color.Transparent;
			this.m_units.ButtonImageList = null;
			this.m_units.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.UseTranslatedText;
			this.m_units.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
			            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("dBuA", new System.Drawing.Point(0, 0), true, ""),
			            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("A", new System.Drawing.Point(0, 0), true, "")});
			this.m_units.Caption = "Units";
			this.m_units.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_units.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Caption_ButtonArea;
			this.m_units.Location = new System.Drawing.Point(720, 448);
			this.m_units.Name = "m_units";
			this.m_units.Size = new System.Drawing.Size(184, 56);
			this.m_units.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ActualSize;
			this.m_units.TabIndex = 58;
			this.m_units.Text = "PWR:Result:CurrentHarmonics:Units";
			this.m_units.UICurrentEnum = ((long)(0));
			this.m_units.UICurrentStringValue = null;
			this.m_units.UIParamID = null;
			this.m_units.UIParamIndex = 0;
			this.m_units.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_units_ButtonClicked);
			// 
			// m_margin
			// 
			this.m_margin.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.ActiveOnly;
			this.m_margin.BackColor = System.Drawing.Color.Transparent;
			this.m_margin.ButtonImageList = null;
			this.m_margin.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.UseTranslatedText;
			this.m_margin.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
			            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Diff", new System.Drawing.Point(0, 0), true, ""),
			            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("% of F", new System.Drawing.Point(0, 0), true, "")});
			this.m_margin.Caption = "Margin";
			this.m_margin.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_margin.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Caption_ButtonArea;
			this.m_margin.Location = new System.Drawing.Point(720, 571);
			this.m_margin.Name = "m_margin";
			this.m_margin.Size = new System.Drawing.Size(184, 56);
			this.m_margin.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ActualSize;
			this.m_margin.TabIndex = 59;
			this.m_margin.Text = "PWR:Result:CurrentHarmonics:Margin";
			this.m_margin.UICurrentEnum = ((long)(0));
			this.m_margin.UICurrentStringValue = null;
			this.m_margin.UIParamID = null;
			this.m_margin.UIParamIndex = 0;
			this.m_margin.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_margin_ButtonClicked);
			// 
			// m_plotSaveControl
			// 
			this.m_plotSaveControl.BackColor = System.Drawing.Color.Transparent;
			this.m_plotSaveControl.Location = new System.Drawing.Point(733, 648);
			this.m_plotSaveControl.Name = "m_plotSaveControl";
			this.m_plotSaveControl.Size = new System.Drawing.Size(184, 48);
			this.m_plotSaveControl.TabIndex = 60;
			this.m_plotSaveControl.OnSaveButtonClick += new PlotSaveControl.SaveButtonClick(this.m_plotSaveControl_OnSaveButtonClick);
			// 
			// m_mainResultsGrid
			// 
			this.m_mainResultsGrid.AutoSizeMinHeight = 10;
			this.m_mainResultsGrid.AutoSizeMinWidth = 10;
			this.m_mainResultsGrid.AutoStretchColumnsToFitWidth = false;
			this.m_mainResultsGrid.AutoStretchRowsToFitHeight = false;
			this.m_mainResultsGrid.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.m_mainResultsGrid.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.GridMenu;
			this.m_mainResultsGrid.CustomSort = false;
			this.m_mainResultsGrid.GridToolTipActive = true;
			this.m_mainResultsGrid.Location = new System.Drawing.Point(26, 64);
			this.m_mainResultsGrid.Name = "m_mainResultsGrid";
			this.m_mainResultsGrid.Size = new System.Drawing.Size(658, 658);
			this.m_mainResultsGrid.SpecialKeys = Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Default;
			this.m_mainResultsGrid.TabIndex = 4;
			this.m_mainResultsGrid.Text = "beltaraGrid1";
			// 
			// m_labelAvgH
			// 
			this.m_labelAvgH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_labelAvgH.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
			this.m_labelAvgH.Location = new System.Drawing.Point(10, 32);
			this.m_labelAvgH.Name = "m_labelAvgH";
			this.m_labelAvgH.Size = new System.Drawing.Size(328, 23);
			this.m_labelAvgH.TabIndex = 63;
			this.m_labelAvgH.Text = "           Average Filtered Harmonics";
			this.m_labelAvgH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_labelAvgH.Visible = false;
			// 
			// beltaraLine1
			// 
			this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.HorizontalLine;
			this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Normal;
			this.beltaraLine1.Location = new System.Drawing.Point(690, 640);
			this.beltaraLine1.Name = "beltaraLine1";
			this.beltaraLine1.Size = new System.Drawing.Size(224, 1);
			this.beltaraLine1.SQEName = "";
			this.beltaraLine1.TabIndex = 61;
			// 
			// m_labelAmendment
			// 
			this.m_labelAmendment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_labelAmendment.Location = new System.Drawing.Point(760, 268);
			this.m_labelAmendment.Name = "m_labelAmendment";
			this.m_labelAmendment.Size = new System.Drawing.Size(104, 21);
			this.m_labelAmendment.TabIndex = 62;
			this.m_labelAmendment.Text = "Amendment 14";
			this.m_labelAmendment.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_labelAmendment.Visible = false;
			// 
			// m_labelPeakH
			// 
			this.m_labelPeakH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_labelPeakH.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
			this.m_labelPeakH.Location = new System.Drawing.Point(338, 32);
			this.m_labelPeakH.Name = "m_labelPeakH";
			this.m_labelPeakH.Size = new System.Drawing.Size(329, 23);
			this.m_labelPeakH.TabIndex = 65;
			this.m_labelPeakH.Text = "Peak Filtered Harmonics              ";
			this.m_labelPeakH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_labelPeakH.Visible = false;
			// 
			// TPQResultsOCW
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1000, 750);
			this.Controls.Add(this.m_mainResultsGrid);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "TPQResultsOCW";
			this.Text = "TPQResultsOCW";
			this.Controls.SetChildIndex(this.m_XYPlotCWPanel, 0);
			this.Controls.SetChildIndex(this.m_objOCWCloseButton, 0);
			this.Controls.SetChildIndex(this.m_objCWGripper, 0);
			this.Controls.SetChildIndex(this.m_mainResultsGrid, 0);
			this.m_XYPlotCWPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Private methods
		
		//Sets default radio buttons based on use preferences.
		private void InitDefaultButtons()
		{
			// Checks the default radio buttons. None of these texts is "Mask", so LocateControls
			// does not fire a view switch, which matters in the constructor where the Mask branch
			// would reach ShowMaskViewItems before the mask grid exists.
			LocateControls(m_view, "Table", true);
			LocateControls(m_units, "dBuA", true);
			LocateControls(m_margin, "Diff", true);
		}

		/// <summary>
		/// Puts the stored view type and unit back to the defaults that InitDefaultButtons shows on
		/// the pads.
		/// </summary>
		private void ResetUIToDefault()
		{
			//Set states
			m_strViewType = "Table";
			m_strCHUnit = "dBuA";

			//This is very important call: this defines the shape and location of radio buttons.
			ShowMaskViewItems(true);

			// Margin type and units are written into the algorithm itself, so the margin and value
			// arrays read afterwards match the default Diff and dBuA buttons.
			m_algorithm.CurrentHarmonicsMarginType = 
				Zalrotor.Scope.Applications.PWR.interfaces.results.CurrentHarmonicsResultsInterface_Fields.MARGIN_DIFFERENCE;
			
			m_algorithm.CurrentHarmonicsUnits = 
				Zalrotor.Scope.Applications.PWR.interfaces.results.CurrentHarmonicsResultsInterface_Fields.UNITS_dBuA;			
		}
		
		/**
		* Sets the checked state of the radio button with the given text
		* in the given button pad.
		* bchecked = true to make a button selected.
		*/
		private void LocateControls(Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad beltaraButtonPad, string buttonText, bool bChecked)
		{
			// Visits only the pad's direct children and changes every radio button whose text
			// matches exactly; with no match nothing changes.
			foreach (Control control in beltaraButtonPad.Controls)
			{
				if (control is Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)
				{
					Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton button = control as Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton;
					if (button.ButtonText.Equals(buttonText))
					{
						button.Checked = bChecked;
						// Checking a button in code does not run the view logic, so for "Mask" the
						// click handler is called directly to switch the window into Mask view.
						if (buttonText.Equals("Mask"))
						{
							m_view_ButtonClicked(button, new EventArgs());
						}
					}
				}
			}
		}

		/// <summary>
		/// This method enables or disables Margin button pad.
		/// </summary>
		/// <remarks>
		/// It is called whenever Table, Plots or Mask is clicked. 
		/// Margin button is enable only in Table view.
		/// </remarks>
		private void EnableMarginButtonPad(bool bEnabled)
		{
			// The pad and each radio button are disabled separately, so the buttons grey out
			// whatever the pad itself does with Enabled.
			m_margin.Enabled = bEnabled;
			foreach (Control control in m_margin.Controls)
			{
				if (control is Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)
				{
					Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton button = control as Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton;
					button.Enabled = bEnabled;
				}
			}
		}

		/// <summary>
		/// Rebuilds the five-column table from scratch: every cell is created again holding "0.0",
		/// so callers must fill values afterwards, as the Display methods do.
		/// </summary>
		private void InitMainGrid()
		{
			if (m_mainResultsGrid != null)
			{
				m_mainResultsGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			
				// Row count comes from the static field, so RecreateMainGrid must set it before
				// calling this.
				m_mainResultsGrid.RowsCount = m_nNumberOfRows;
				m_mainResultsGrid.ColumnsCount = m_nNumberOfColumns;

				//The only main grid with half size now
				m_mainResultsGrid.Height = m_nMainGridHeight;
				m_mainResultsGrid.Top = m_nMainGridTop;

				// Row 0 stays fixed as the header while the rest scrolls; selection covers one
				// whole column at a time.
				m_mainResultsGrid.FixedRows = 1;
				m_mainResultsGrid.Selection.SelectionMode = GridSelectionMode.Column;
				m_mainResultsGrid.Selection.EnableMultiSelection = false;

				for (int nC = 0; nC < m_mainResultsGrid.ColumnsCount; nC++)
				{
					if (nC == 0)
					{
						// Each column gets a fifth of the grid width minus a little: at a width of
						// 658 that is 131 - 6 = 125 for Harmonic and 128 for the others, 637
						// pixels in all, leaving room for border and scroll bar.
						m_mainResultsGrid.Columns[nC].Width = (m_mainResultsGrid.Width / 5) - 6;
					}
					else
					{
						m_mainResultsGrid.Columns[nC].Width = (m_mainResultsGrid.Width / 5) - 3;
					}

					for (int nR = 0; nR < m_mainResultsGrid.RowsCount; nR++)
					{
						// Each row is a twentieth of the grid height, so about twenty rows are
						// visible at once whatever the row count.
						m_mainResultsGrid.Rows[nR].Height = m_mainResultsGrid.Height / 20;

						// Cells are plain text editors using a bold 9 pt Arial font, and every new
						// cell starts at "0.0".
						m_mainResultsGrid[nR, nC] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
						m_mainResultsGrid[nR, nC].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
						m_mainResultsGrid[nR, nC].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(string));
						m_mainResultsGrid[nR, nC].DataModel.EditableMode = EditableMode.SimpleEdit;
						m_mainResultsGrid[nR, nC].Value = "0.0";
						m_mainResultsGrid[nR, nC].VisualModel.Font = new System.Drawing.Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
					}
				}

				//Header row values
				m_mainResultsGrid[0, 0].Value = "Harmonic";
				m_mainResultsGrid[0, 1].Value = "Value";
				m_mainResultsGrid[0, 2].Value = "Limit";
				m_mainResultsGrid[0, 3].Value = "Margin";
				m_mainResultsGrid[0, 4].Value = "Result";
		
			}
		}

		/// <summary>
		/// Eight-column variant for the AMD14 standard with the filter: columns 1 to 3 hold the
		/// plain values, limits and margins, and columns 4 to 6 the filtered ones.
		/// </summary>
		private void InitMainAmendmentGrid()
		{
			if (m_mainResultsGrid != null)
			{
				//Resizting and relocation
				m_mainResultsGrid.Height = m_nMainGridHeight - m_labelAvgH.Height;
				m_mainResultsGrid.Top = m_nMainGridTop + m_labelAvgH.Height;
			
				m_mainResultsGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			
				m_mainResultsGrid.RowsCount = m_nNumberOfRows;
				
				//Changed to 8 for Amendment 14
				m_mainResultsGrid.ColumnsCount = 8;
			
				// Widths are fractions of the grid width: at 658 pixels, Harmonic gets (int)(658 *
				// 0.142) = 93 and each other column (int)(658 * 0.120) = 78, 639 pixels in all.
				for (int nC = 0; nC < m_mainResultsGrid.ColumnsCount; nC++)
				{
					
					if (nC == 0)
					{
						m_mainResultsGrid.Columns[nC].Width = (int)(m_mainResultsGrid.Width * 0.142);
					}
					else if (nC == 7)
					{
						m_mainResultsGrid.Columns[nC].Width = (int)(m_mainResultsGrid.Width * 0.120);
					}
					else
					{
						m_mainResultsGrid.Columns[nC].Width = (int)(m_mainResultsGrid.Width * 0.120);
					}

					for (int nR = 0; nR < m_mainResultsGrid.RowsCount; nR++)
					{
						m_mainResultsGrid.Rows[nR].Height = m_mainResultsGrid.Height / 20;

						m_mainResultsGrid[nR, nC] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
						m_mainResultsGrid[nR, nC].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
						m_mainResultsGrid[nR, nC].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(string));
						m_mainResultsGrid[nR, nC].DataModel.EditableMode = EditableMode.SimpleEdit;
						m_mainResultsGrid[nR, nC].Value = "0.0";
						m_mainResultsGrid[nR, nC].VisualModel.Font = new System.Drawing.Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
					}
				}

				//Header row values
				m_mainResultsGrid[0, 0].Value = "Harmonic";
				// Columns 4 to 6 repeat the Value, Limit and Margin headers for the filtered
				// results; which group is which is shown only by the labels placed above the
				// table.
				m_mainResultsGrid[0, 1].Value = "Value";
				m_mainResultsGrid[0, 2].Value = "Limit";
				m_mainResultsGrid[0, 3].Value = "Margin";
				m_mainResultsGrid[0, 4].Value = "Value";
				m_mainResultsGrid[0, 5].Value = "Limit";
				m_mainResultsGrid[0, 6].Value = "Margin";
				m_mainResultsGrid[0, 7].Value = "Result";
			}
		}

		/// <summary>
		/// Builds the 12 by 2 summary grid: a header row and eleven named fields, whose values are
		/// written by DisplayResultGridValues.
		/// </summary>
		private void InitResultsGrid()
		{
			if (m_resultGridSmall != null)
			{
				m_resultGridSmall.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			
				m_resultGridSmall.RowsCount = 12;
				m_resultGridSmall.ColumnsCount = 2;
			
				//Resizing for headers are done here
				int width = m_resultGridSmall.Width, height = m_resultGridSmall.Height;
				// The grid grows by 30 pixels to fit the taller header: at the designer height of
				// 183 it becomes 213, enough for 23 + 11 * 17 = 210 pixels of rows.
				m_resultGridSmall.Size = new Size(width, height + 30);
		
				for (int nC = 0; nC < m_resultGridSmall.ColumnsCount; nC++)
				{
					if (nC == 0)
					{
						// The two columns take 50 % and 49.2 % of the width: at 203 pixels that
						// gives 101 and 99.
						m_resultGridSmall.Columns[nC].Width = (int)(m_resultGridSmall.Width * 0.5);
					}
					else
					{
						m_resultGridSmall.Columns[nC].Width = (int)(m_resultGridSmall.Width * (0.488 + 0.004));
					}

					for (int nR = 0; nR < m_resultGridSmall.RowsCount; nR++)
					{
						if (nR == 0)
						{
							// Header row is 23 pixels and data rows 17 pixels.
							m_resultGridSmall.Rows[nR].Height = 23;
						}
						else
						{
							m_resultGridSmall.Rows[nR].Height = 17;
						}
						m_resultGridSmall[nR, nC] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
						m_resultGridSmall[nR, nC].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
						m_resultGridSmall[nR, nC].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(string));
						m_resultGridSmall[nR, nC].DataModel.EditableMode = EditableMode.SimpleEdit;
						m_resultGridSmall[nR, nC].Value = "0.0";
						m_resultGridSmall[nR, nC].VisualModel.Font = new System.Drawing.Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
					}
				}

				//Header row values
				m_resultGridSmall[0, 0].Value = "Field";
				m_resultGridSmall[0, 1].Value = "Value";
			
				//Measurement fileds
				m_resultGridSmall[1, 0].Value = "Class";
				m_resultGridSmall[2, 0].Value = "V-THD";
				m_resultGridSmall[3, 0].Value = "I-THD";
				m_resultGridSmall[4, 0].Value = "Line Frequency";
				m_resultGridSmall[5, 0].Value = "Vrms";
				m_resultGridSmall[6, 0].Value = "Irms";
				m_resultGridSmall[7, 0].Value = "True Power";
				m_resultGridSmall[8, 0].Value = "Apparent Power";
				m_resultGridSmall[9, 0].Value = "V Crest Factor";
				m_resultGridSmall[10, 0].Value = "I Crest Factor";
				m_resultGridSmall[11, 0].Value = "Power Factor";
			}
		}

		/**
		* Amendment 14 Result Grid
		*/
		private void InitAmendmentResultGrid()
		{
			// Partial-harmonic result grid built in code, disabled so that it only displays, and
			// added to the window rather than to the panel.
			m_amendmentResultsGrid = new BeltaraGrid();
			m_amendmentResultsGrid.AutoSizeMinHeight = 10;
			m_amendmentResultsGrid.AutoSizeMinWidth = 10;
			m_amendmentResultsGrid.AutoStretchColumnsToFitWidth = false;
			m_amendmentResultsGrid.AutoStretchRowsToFitHeight = false;
			m_amendmentResultsGrid.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.GridMenu;
			m_amendmentResultsGrid.CustomSort = false;
			m_amendmentResultsGrid.GridToolTipActive = true;
			m_amendmentResultsGrid.Location = new System.Drawing.Point(730, 320);
			m_amendmentResultsGrid.Name = "m_amendmentResultsGrid";
			m_amendmentResultsGrid.Size = new System.Drawing.Size(200, 75);
			m_amendmentResultsGrid.SpecialKeys = Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Default;
			m_amendmentResultsGrid.TabIndex = 40;
			m_amendmentResultsGrid.Text = "PWR:Result:CurrentHarmonics:AmendmentResultGrid";
			m_amendmentResultsGrid.Enabled = false;
			// Added before cells are built so the grid exists as a child of the window when sizes
			// are applied.
			this.Controls.Add(m_amendmentResultsGrid);
			if (m_amendmentResultsGrid != null)
			{
				m_amendmentResultsGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			
				// Header plus three rows of 18 pixels each: 72 pixels inside the 75-pixel height.
				m_amendmentResultsGrid.RowsCount = 4;
				m_amendmentResultsGrid.ColumnsCount = 2;
			
				for (int nC = 0; nC < m_amendmentResultsGrid.ColumnsCount; nC++)
				{
					// Both columns get 49 % of the width: (int)(200 * 0.49) = 98 pixels each.
					m_amendmentResultsGrid.Columns[nC].Width = (int)(m_amendmentResultsGrid.Width * 0.49);

					for (int nR = 0; nR < m_amendmentResultsGrid.RowsCount; nR++)
					{
						m_amendmentResultsGrid.Rows[nR].Height = 18;
						m_amendmentResultsGrid[nR, nC] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
						m_amendmentResultsGrid[nR, nC].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
						m_amendmentResultsGrid[nR, nC].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(string));
						m_amendmentResultsGrid[nR, nC].DataModel.EditableMode = EditableMode.SimpleEdit;
						m_amendmentResultsGrid[nR, nC].Value = "0.0";
						m_amendmentResultsGrid[nR, nC].VisualModel.Font = new System.Drawing.Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
					}
				}

				//Header row values
				m_amendmentResultsGrid[0, 0].Value = "Field";
				m_amendmentResultsGrid[0, 1].Value = "Value";
			
				//Measurement fileds
				m_amendmentResultsGrid[1, 0].Value = "POHC Value";
				m_amendmentResultsGrid[2, 0].Value = "POHC Limit";
				m_amendmentResultsGrid[3, 0].Value = "POHC Result";
			}

		}
		
		/**
		* Mask Result Grid
		*/
		private void InitMaskResultGrid()
		{
			// Mask result grid built in code, disabled so that it only displays, and placed inside
			// m_XYPlotCWPanel at the top of the side area.
			m_objMaskResultsGrid = new BeltaraGrid();
			m_objMaskResultsGrid.AutoSizeMinHeight = 10;
			m_objMaskResultsGrid.AutoSizeMinWidth = 10;
			m_objMaskResultsGrid.AutoStretchColumnsToFitWidth = false;
			m_objMaskResultsGrid.AutoStretchRowsToFitHeight = false;
			m_objMaskResultsGrid.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.GridMenu;
			m_objMaskResultsGrid.CustomSort = false;
			m_objMaskResultsGrid.GridToolTipActive = true;
			m_objMaskResultsGrid.Location = new System.Drawing.Point(712, 64);
			m_objMaskResultsGrid.Name = "m_MaskResultsGrid";
			m_objMaskResultsGrid.Size = new System.Drawing.Size(203, 57);
			m_objMaskResultsGrid.SpecialKeys = Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Default;
			m_objMaskResultsGrid.TabIndex = 40;
			m_objMaskResultsGrid.Text = "PWR:Result:CurrentHarmonics:MaskResultGrid";
			m_objMaskResultsGrid.Enabled = false;
			// Being a child of the panel rather than the window, this grid is not visited by
			// InitGridSelectionProperties.
			this.m_XYPlotCWPanel.Controls.Add(m_objMaskResultsGrid);
			if (m_objMaskResultsGrid != null)
			{
				m_objMaskResultsGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			
				// Header plus two rows of 18 pixels: 54 pixels inside the 57-pixel height.
				m_objMaskResultsGrid.RowsCount = 3;
				m_objMaskResultsGrid.ColumnsCount = 2;
			
				for (int nC = 0; nC < m_objMaskResultsGrid.ColumnsCount; nC++)
				{
					if (nC == 0)
					{
						// Column widths at 203 pixels: (int)(203 * 0.56) = 113 for the field name
						// and (int)(203 * 0.432) = 87 for the value.
						m_objMaskResultsGrid.Columns[nC].Width = (int)(m_objMaskResultsGrid.Width * 0.56 );
					}
					else
					{
						m_objMaskResultsGrid.Columns[nC].Width = (int)(m_objMaskResultsGrid.Width * 0.432 );
					}

					for (int nR = 0; nR < m_objMaskResultsGrid.RowsCount; nR++)
					{
						m_objMaskResultsGrid.Rows[nR].Height = 18;
						m_objMaskResultsGrid[nR, nC] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
						m_objMaskResultsGrid[nR, nC].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
						m_objMaskResultsGrid[nR, nC].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(string));
						m_objMaskResultsGrid[nR, nC].DataModel.EditableMode = EditableMode.SimpleEdit;
						m_objMaskResultsGrid[nR, nC].Value = "0.0";
						m_objMaskResultsGrid[nR, nC].VisualModel.Font = new System.Drawing.Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
					}
				}

				//Header row values
				m_objMaskResultsGrid[0, 0].Value = "Field";
				m_objMaskResultsGrid[0, 1].Value = "Value";
			
				//Measurement fileds
				m_objMaskResultsGrid[1, 0].Value = "True Power";
				m_objMaskResultsGrid[2, 0].Value = "Class D Detected";
			}
		}

		/// <summary>
		/// Shows or hides the Average/Peak column labels and the amendment label from the standard,
		/// the filter flag and the current view.
		/// </summary>
		private void AmendmentUIHelper()
		{
			if (m_strStandard.Equals(
				Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14)
				&& m_bFilterEnabled)
			{
				// The two column-group labels only make sense over the eight-column table, so they
				// are shown in Table view and hidden and sent back in Plot and Mask views.
				if (m_strViewType.Equals( "Table" ))
				{
					m_labelAvgH.Visible = true;
					m_labelPeakH.Visible = true;
					m_labelPeakH.BringToFront();
					m_labelAvgH.BringToFront();
				}
				else
				{
					m_labelAvgH.Visible = false;
					m_labelPeakH.Visible = false;
					m_labelPeakH.SendToBack();
					m_labelAvgH.SendToBack();
				}
				// The amendment label stays visible in every view while the AMD14 standard is
				// active.
				m_labelAmendment.Visible = true;
				m_labelAmendment.BringToFront();
			}
			else if (m_strStandard.Equals(
				Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14)
				&& !m_bFilterEnabled)
			{
				// AMD14 without the filter uses the five-column table, so there are no
				// column-group labels, but the amendment label is still shown.
				m_labelAvgH.Visible = false;
				m_labelPeakH.Visible = false;
				m_labelAmendment.Visible = true;
				m_labelAmendment.BringToFront();
			}
			else
			{
				// Every other standard hides all three labels.
				m_labelAvgH.Visible = false;
				m_labelPeakH.Visible = false;
				m_labelAmendment.Visible = false;
			}
		}
		#endregion

		#region Private method for buttons listener


		/// <summary>
		/// Switches between Table, Mask and Plot views; the sender must be a BeltaraRadioButton
		/// because its text selects the branch.
		/// </summary>
		private void m_view_ButtonClicked(Object p_objParent, EventArgs e)
		{
			//Get selected button's text
			String buttonText = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;
			// Table view hides the plot grid and shows the main table; Margin is enabled only here
			// because only the table shows margins.
			if (buttonText.Equals("Table"))
			{
				m_strViewType = "Table";
				// Set graph plot grid to not show
				m_XYPlotGrid.Visible = false;
				m_XYPlotGrid.SendToBack();
				// Set CH stats to show
				m_mainResultsGrid.Visible = true;
				m_mainResultsGrid.BringToFront();
			
				EnableMarginButtonPad(true);
				ShowMaskViewItems(true);
				// Disable image save in this view.
				m_plotSaveControl.ImageButtonHandle.Enabled = false;
			}
			else if (buttonText.Equals("Mask"))
			{
				// Mask view draws the current-versus-angle plot and fills the mask grid only when
				// an algorithm is loaded; the view is switched in any case.
				m_strViewType = "Mask";
				if (m_algorithm != null) 
				{
					DrawCHMaskPlot();
					DisplayMaskResultGridValues();
				}

				// ShowMaskViewItems(false) hides units, harmonics, margin, the save control and
				// the summary grid and shows the mask grid, so the image button's state does not
				// matter in this view.
				EnableMarginButtonPad(false);
				ShowMaskViewItems(false);

				// Set graph plot grid to show
				m_XYPlotGrid.Visible = true;
				// Set CH stats to not show
				m_mainResultsGrid.Visible = false;
				m_mainResultsGrid.SendToBack();
				m_XYPlotGrid.BringToFront();

			}
			else
			{
				// Any text other than Table or Mask, which here is the Graph button, counts as the
				// bar-graph view and turns the image save button on.
				m_strViewType = "Plot";
				if (m_algorithm != null)
				{
					DrawCHPlots();
				}
				EnableMarginButtonPad(false);
				ShowMaskViewItems(true);

				// Set graph plot grid to show
				m_XYPlotGrid.Visible = true;
				// Set CH stats to not show
				m_mainResultsGrid.Visible = false;
				m_mainResultsGrid.SendToBack();
				m_XYPlotGrid.BringToFront();
				//Enable image save
				m_plotSaveControl.ImageButtonHandle.Enabled = true;
			}

			// Label visibility depends on m_strViewType, so it is refreshed after the view type
			// has been set.
			AmendmentUIHelper();
			Invalidate(true);
			Update();
		}

		/// <summary>
		/// Draws the harmonic bar graph into the base class bitmap, one bar per harmonic or two
		/// narrow bars for the filtered AMD14 standard, colored by pass/fail status, with a yellow
		/// mark at each limit.
		/// </summary>
		private void DrawCHPlots()
		{
			string strHighValuesWarningMessage = 
				"The measured Harmonic value(s) are low." +
				"\nYou may not be able to see those values properly.";
			
            // Null unless m_algorithm is the IEC A14 type; the filtered AMD14 branches below
            // depend on it being that type whenever that standard and the filter are configured.
            meas.CurrentHarmonicsIECA14Algorithm objAmendmentAlgorithm =
                m_algorithm as meas.CurrentHarmonicsIECA14Algorithm;
			int nPlotNumbers;

			//MIL standard plots 50 harmonics, the others 40
			if (m_strStandard.Equals(
				Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
			{
				// Harmonic count matches the table: 50 for MIL and 40 otherwise, and the value
				// arrays must hold at least that many entries.
				nPlotNumbers = 50;
			}
			else
			{
				nPlotNumbers = 40;
			}

			int nWidth = 
				Zalrotor.Scope.Applications.PWR.XYplots.XYPlotConstants_Fields.WIDTH,
				nHeight = 
				Zalrotor.Scope.Applications.PWR.XYplots.XYPlotConstants_Fields.HEIGHT;

			// Each slot is the plot width divided by the harmonic count, with 60 % used by the
			// bar: for a width of 800 and 40 harmonics, the bar is (int)(0.6 * 800 / 40) = 12 and
			// the gap 800 / 40 - 12 = 8.
			m_nBarWidth = (int)(0.6 * nWidth / nPlotNumbers);
			m_nBarGap = nWidth / nPlotNumbers - m_nBarWidth;
	
			// Clearing to black removes the previous graph or mask plot from the shared bitmap.
			m_objBmpGraphics.Clear(Color.Black);

			if (m_strStandard.Equals(
				Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14)
				&& m_bFilterEnabled)
			{
				// m_dBarScale first collects the largest value among measured values, limits and,
				// in this branch, filtered values and filtered limits over all plotted harmonics;
				// only afterwards is it turned into pixels per unit.
				m_dBarScale = GetMax(m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[0], 
					m_algorithm.CurrentHarmonicsLimitValuesAsArray[0]);
				m_dBarScale = GetMax(m_dBarScale, GetMax(objAmendmentAlgorithm.CurrentHarmonicsA14FilLimitValuesAsArray[0], 
					objAmendmentAlgorithm.CurrentHarmonicsA14FilValuesAsArray[0]));

				double dMaxHarmonic = 0;
				// Starts at index 1, so dMaxHarmonic, used for the low-value warning, leaves out
				// the first harmonic while the scale includes it.
				for (int i = 1; i < nPlotNumbers; i++)
				{
					m_dBarScale = GetMax(m_dBarScale, GetMax(m_algorithm.CurrentHarmonicsLimitValuesAsArray[i], 
						m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]));			
					m_dBarScale = GetMax(m_dBarScale, GetMax(objAmendmentAlgorithm.CurrentHarmonicsA14FilLimitValuesAsArray[i],
						objAmendmentAlgorithm.CurrentHarmonicsA14FilValuesAsArray[i]));

					dMaxHarmonic = GetMax(dMaxHarmonic, m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]);
					dMaxHarmonic = GetMax(dMaxHarmonic, objAmendmentAlgorithm.CurrentHarmonicsA14FilValuesAsArray[i]);
				}

				// Warns once when every other harmonic is below 1 % of the largest value, such as
				// 0.5 against a maximum of 100, because such bars would be only a few pixels tall.
				if (m_bShowWarning && (dMaxHarmonic < m_dBarScale / 100))
				{
					// In stress mode the dialog is skipped, but the flag below is still cleared,
					// so the warning stays off for this result set.
					if (!PWR2App.Application.InStressMode)
					{
						BeltaraMessageNotifier messageNotifier = BeltaraMessageNotifier.GetNotifier;
						messageNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm, 
							Zalrotor.Scope.UI.Constants.ErrorDialogType.AutoClear4Sec,
							strHighValuesWarningMessage, null, Zalrotor.Scope.UI.Constants.ErrorIcons.Warning, 
							string.Empty, string.Empty, -1, null, true);
					}
					m_bShowWarning = false;
				}
				// Converts the maximum into pixels per unit with 25 % headroom: with a height of
				// 500 and a maximum of 10, the scale is 500 / 12.5 = 40, so the largest bar is 400
				// pixels, or 80 % of the height.
				m_dBarScale = nHeight / (1.25 * m_dBarScale);
			}
			else
			{
				// Unfiltered standards use only the measured values and limits for the scale and
				// the warning.
				m_dBarScale = GetMax(m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[0], 
					m_algorithm.CurrentHarmonicsLimitValuesAsArray[0]);

				double dMaxHarmonic = 0;
				for (int i = 1; i < nPlotNumbers; i++)
				{
					m_dBarScale = GetMax(m_dBarScale, GetMax(m_algorithm.CurrentHarmonicsLimitValuesAsArray[i], 
						m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]));			

					dMaxHarmonic = GetMax(dMaxHarmonic, m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]);
				}
				if (m_bShowWarning && (dMaxHarmonic < m_dBarScale / 100))
				{
					if (!PWR2App.Application.InStressMode)
					{
						BeltaraMessageNotifier messageNotifier = BeltaraMessageNotifier.GetNotifier;
						messageNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm, 
							Zalrotor.Scope.UI.Constants.ErrorDialogType.AutoClear4Sec,
							strHighValuesWarningMessage, null, Zalrotor.Scope.UI.Constants.ErrorIcons.Warning,
							string.Empty, string.Empty, -1, null, true);
					}
					m_bShowWarning = false;
				}
				m_dBarScale = nHeight / (1.25 * m_dBarScale);
			}

			Pen cPen = new Pen(new SolidBrush(Color.White), 1);
			// Four white lines split the height into five equal bands, matching the five value
			// labels drawn by DrawAnnotations.
			for (int i = 1; i < 5; i++)
			{
				m_objBmpGraphics.DrawLine(cPen, 0, nHeight / 5 * i, nWidth, nHeight / 5 * i);
			}

			for (int i = 0; i < nPlotNumbers; i++)
			{
				// i is zero-based, so index 0 is harmonic 1: the Even filter skips even indices
				// (harmonics 1, 3, 5 …) and the Odd filter skips odd indices (harmonics 2, 4 …).
				if (m_nHarmonicsFilter == 1 && i % 2 == 0 ||
					m_nHarmonicsFilter == 2 && i % 2 != 0)
					continue;

				if (m_strStandard.Equals(
					Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14)
					&& m_bFilterEnabled)
				{
					// Two 3-pixel bars 2 pixels apart: the plain bar starts at the slot position
					// and the filtered bar 5 pixels to its right.
					m_nTwoBarGap = 2;
					m_nTwoBarWidth = 3;
					// Gray bars are limits; the measured bars drawn next over them show how far
					// each value reaches toward its limit.
					m_objBmpGraphics.FillRectangle(new SolidBrush(Color.Gray),
						8 + (m_nBarWidth + m_nBarGap) * i,
						nHeight - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsLimitValuesAsArray[i]),
						m_nTwoBarWidth,
						(int)(m_dBarScale * m_algorithm.CurrentHarmonicsLimitValuesAsArray[i]));

					m_objBmpGraphics.FillRectangle(new SolidBrush(Color.Gray),
						8 + (m_nBarWidth + m_nBarGap) * i + (m_nTwoBarWidth + m_nTwoBarGap),
						nHeight - (int)(m_dBarScale * objAmendmentAlgorithm.CurrentHarmonicsA14FilLimitValuesAsArray[i]),
						m_nTwoBarWidth,
						(int)(m_dBarScale * objAmendmentAlgorithm.CurrentHarmonicsA14FilLimitValuesAsArray[i]));

					// Color comes from the plain pass/fail status of that harmonic and is used for
					// both its plain and filtered bars; a status other than "-NA-", "Fail" or
					// "Pass" leaves out the value bars but keeps the limit bar and mark.
					if (m_algorithm.CurrentHarmonicsPASSFAILStatusArray[i] == "-NA-")
					{
						m_objBmpGraphics.FillRectangle(new SolidBrush(Color.FromArgb(128,165,198)),
							8 + (m_nBarWidth + m_nBarGap) * i,
							nHeight - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]),
							m_nTwoBarWidth,
							(int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]));

						m_objBmpGraphics.FillRectangle(new SolidBrush(Color.FromArgb(128,165,198)),
							8 + (m_nBarWidth + m_nBarGap) * i + (m_nTwoBarWidth + m_nTwoBarGap),
							nHeight - (int)(m_dBarScale * objAmendmentAlgorithm.CurrentHarmonicsA14FilValuesAsArray[i]),
							m_nTwoBarWidth,
							(int)(m_dBarScale * objAmendmentAlgorithm.CurrentHarmonicsA14FilValuesAsArray[i]));
					}
					else if (m_algorithm.CurrentHarmonicsPASSFAILStatusArray[i] == "Fail")
					{
						m_objBmpGraphics.FillRectangle(new SolidBrush(Color.Red),
							8 + (m_nBarWidth + m_nBarGap) * i,
							nHeight - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]),
							m_nTwoBarWidth,
							(int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]));

						m_objBmpGraphics.FillRectangle(new SolidBrush(Color.Red),
							8 + (m_nBarWidth + m_nBarGap) * i + (m_nTwoBarWidth + m_nTwoBarGap),
							nHeight - (int)(m_dBarScale * objAmendmentAlgorithm.CurrentHarmonicsA14FilValuesAsArray[i]),
							m_nTwoBarWidth,
							(int)(m_dBarScale * objAmendmentAlgorithm.CurrentHarmonicsA14FilValuesAsArray[i]));
					}
					else if (m_algorithm.CurrentHarmonicsPASSFAILStatusArray[i] == "Pass")
					{
						m_objBmpGraphics.FillRectangle(new SolidBrush(Color.GreenYellow),
							8 + (m_nBarWidth + m_nBarGap) * i,
							nHeight - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]),
							m_nTwoBarWidth,
							(int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]));

						m_objBmpGraphics.FillRectangle(new SolidBrush(Color.GreenYellow),
							8 + (m_nBarWidth + m_nBarGap) * i + (m_nTwoBarWidth + m_nTwoBarGap),
							nHeight - (int)(m_dBarScale * objAmendmentAlgorithm.CurrentHarmonicsA14FilValuesAsArray[i]),
							m_nTwoBarWidth,
							(int)(m_dBarScale * objAmendmentAlgorithm.CurrentHarmonicsA14FilValuesAsArray[i]));
					}
				
					// Yellow marker line at the limit level.
					m_objBmpGraphics.FillRectangle(new SolidBrush(Color.Yellow), 
						8 + (m_nBarWidth + m_nBarGap) * i,
						nHeight - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsLimitValuesAsArray[i]),
						m_nTwoBarWidth, 
						1);

					m_objBmpGraphics.FillRectangle(new SolidBrush(Color.Yellow), 
						8 + (m_nBarWidth + m_nBarGap) * i + (m_nTwoBarWidth + m_nTwoBarGap),
						nHeight - (int)(m_dBarScale * objAmendmentAlgorithm.CurrentHarmonicsA14FilLimitValuesAsArray[i]),
						m_nTwoBarWidth, 
						1);
				}
				else //Standard Case, Not Amendment14
				{
					// Standard case: one gray limit bar per harmonic, covered by a value bar of
					// the same width, all starting 8 pixels from the left edge.
					m_objBmpGraphics.FillRectangle(new SolidBrush(Color.Gray),
						8 + (m_nBarWidth + m_nBarGap) * i,
						nHeight - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsLimitValuesAsArray[i]),
						m_nBarWidth,
						(int)(m_dBarScale * m_algorithm.CurrentHarmonicsLimitValuesAsArray[i]));

					// Status strings are compared exactly; "-NA-" draws a steel-blue bar, "Fail"
					// red and "Pass" green-yellow.
					if (m_algorithm.CurrentHarmonicsPASSFAILStatusArray[i] == "-NA-")
					{
						m_objBmpGraphics.FillRectangle(new SolidBrush(Color.FromArgb(128,165,198)),
							8 + (m_nBarWidth + m_nBarGap) * i,
							nHeight - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]),
							m_nBarWidth,
							(int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]));
					}
					else if (m_algorithm.CurrentHarmonicsPASSFAILStatusArray[i] == "Fail")
					{
						m_objBmpGraphics.FillRectangle(new SolidBrush(Color.Red),
							8 + (m_nBarWidth + m_nBarGap) * i,
							nHeight - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]),
							m_nBarWidth,
							(int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]));
					}
					else if (m_algorithm.CurrentHarmonicsPASSFAILStatusArray[i] == "Pass")
					{
						m_objBmpGraphics.FillRectangle(new SolidBrush(Color.GreenYellow),
							8 + (m_nBarWidth + m_nBarGap) * i,
							nHeight - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]),
							m_nBarWidth,
							(int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]));
					}
				
					// Yellow marker line at the limit level.
					m_objBmpGraphics.FillRectangle(new SolidBrush(Color.Yellow), 
						8 + (m_nBarWidth + m_nBarGap) * i,
						nHeight - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsLimitValuesAsArray[i]),
						m_nBarWidth, 
						1);
				}
			}
			// The bitmap is drawn straight onto the control surface instead of through Paint, so
			// it stays only until the next repaint of m_XYPlotGrid.
			m_XYPlotGrid.CreateGraphics().DrawImage(m_BmpPlot, 0, 0, nWidth, nHeight);

			m_bPlotsInitialized = true;
			// Axis numbers and labels go onto m_PlotPanel around the plot grid and use the bar
			// geometry and scale just computed.
			DrawAnnotations();
		}

		/// <summary>
		/// Returns dV1 only when it is strictly greater, so on a tie or a NaN comparison the second
		/// argument is returned.
		/// </summary>
		private double GetMax(double dV1, double dV2)
		{
			if (dV1 > dV2)
				return dV1;
			return dV2;
		}

		private void DrawAnnotations()
		{
			// Text is drawn directly on the panel surface, so it is lost on the next repaint; the
			// Paint handler calls this again for that reason.
			Graphics gr = m_PlotPanel.CreateGraphics();
			int nPlotNumbers;
			if (m_strStandard.Equals(
				Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
			{
				nPlotNumbers = 50;
			}
			else
			{
				nPlotNumbers = 40;
			}

			// Both branches above set a positive count, so this return is never taken for these
			// standards.
			if (nPlotNumbers <= 0) return;

			//Harmonic Number
			for (int i = 1; i <= nPlotNumbers; i++)
			{
				// Numbering is 1-based here: All labels every fifth harmonic (5, 10, 15 …), Even
				// labels 2, 4, 6 … and Odd labels 1, 3, 5 …, matching the bars kept by
				// DrawCHPlots.
				if ( m_nHarmonicsFilter == 0 && i % 5 != 0 ||
					m_nHarmonicsFilter == 1 && i % 2 != 0 ||
					m_nHarmonicsFilter == 2 && i % 2 == 0 )
					continue;
				// Label position follows the bar slots plus a fixed panel offset: with a bar of 12
				// and a gap of 8, harmonic 5 is drawn at x = 30 + 8 + 5 * 20 = 138.
				gr.DrawString(i.ToString(), this.Font, Brushes.Black, 
					(float)(30 + m_nBarGap +  i * (m_nBarWidth + m_nBarGap)), (float)(m_PlotPanel.Height - 46 ));
			}
			Font rFont = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			// Axis title and color legend appear only in Plot view; the Table view never shows the
			// plot panel, and Mask view gets its own annotations on repaint.
			if (m_strViewType.Equals( "Plot" ))
			{
				gr.DrawString(" Harmonic Number", rFont, Brushes.Black, 
					(float)250, (float)(m_PlotPanel.Height - 30));
				gr.DrawString("Legend:", 
					rFont, Brushes.Black, (float)250, (float)10);

				rFont = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
				gr.FillRectangle( new SolidBrush(Color.Gray), 320, 10, 10, 15);
				gr.FillRectangle( new SolidBrush(Color.Yellow), 320, 11, 10, 2);
				gr.DrawString("Limit", rFont, Brushes.Black, (float)331, (float)10);
				gr.FillRectangle( new SolidBrush(Color.GreenYellow), 375, 10, 10, 15);
				gr.DrawString("Value (Passed)", rFont, Brushes.Black, (float)387, (float)10);
				gr.FillRectangle( new SolidBrush(Color.Red), 495, 10, 10, 15);
				gr.DrawString("Value (Failed)", rFont, Brushes.Black, (float)507, (float)10);
				gr.FillRectangle( new SolidBrush(Color.FromArgb(128,165,198)), 605, 10, 10, 15);
				gr.DrawString("N/A", rFont, Brushes.Black, (float)617, (float)10);
			}

			//Harmonic Values
			for (int i = 1; i <= 5; i++)
			{
				// Each grid band is HEIGHT / 5 pixels, and dividing by the pixels-per-unit scale
				// turns it back into a value: with a band of 100 pixels and a scale of 40, the
				// labels read 2.5, 5, 7.5, 10 and 12.5.
				gr.DrawString(m_formatter.stringForValue(i * (Zalrotor.Scope.Applications.PWR.XYplots.XYPlotConstants_Fields.HEIGHT / 5) / m_dBarScale),
					this.Font, Brushes.Black, 18, (float)(m_PlotPanel.Height - 50 - i * (Zalrotor.Scope.Applications.PWR.XYplots.XYPlotConstants_Fields.HEIGHT / 5)));
			}

			rFont = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			
			// Moves the origin down the left edge and rotates by -90 degrees so the y-axis title
			// reads bottom to top; ResetTransform restores normal drawing afterwards.
			gr.TranslateTransform(1, m_PlotPanel.Height * 7 / 10);
			gr.RotateTransform(-90);
			gr.DrawString("Harmonic Value ( " + m_strCHUnit + " ) [ " + m_formatter.stringForValue(Zalrotor.Scope.Applications.PWR.XYplots.XYPlotConstants_Fields.HEIGHT / 5 / m_dBarScale) + 
			    " " + m_strCHUnit + " / div ]", rFont, Brushes.Black, 0, 0);
			gr.ResetTransform();
		}

		/// <summary>
		/// Mask-view axis text: angles 0 to 180 degrees in steps of 30 spaced 93 pixels apart, and
		/// current ratios 0 to 1.0 in steps of 0.2 spaced 112 pixels apart.
		/// </summary>
		private void DrawMaskAnnotations()
		{
			Graphics gr = m_PlotPanel.CreateGraphics();
			int nPlots = 6;

			//Angle values
			for (int i = 0; i <= nPlots; i++)
			{
				// Seven labels, i from 0 to 6, give 0, 30, … 180.
				gr.DrawString((i * 30).ToString(), this.Font, Brushes.Black,
					(float)( 45 + i * 93), (float)(m_PlotPanel.Height - 46));
			}

			Font rFont = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			gr.DrawString( " Angle (Deg.)", rFont, Brushes.Black, (float)(320 ), (float)(m_PlotPanel.Height - 30));

			//Harmonic Values
			for (int i = 0; i <= 5; i++)
			{
				// (i * 0.2).ToString() gives 0, 0.2, 0.4 … 1, formatted with the current culture.
				gr.DrawString((i * 0.2).ToString(), this.Font, Brushes.Black, 
					21, (float)(m_PlotPanel.Height - 55 - i * 112));
			}

			rFont = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			
			gr.TranslateTransform(1, m_PlotPanel.Height * 5 / 10);
			gr.RotateTransform(-90);
			gr.DrawString("i / ipeak ", rFont, Brushes.Black, 0, 0); 
			gr.ResetTransform();
		}

		/// <summary>
		/// Draws the IEC Class D mask plot: the shaded mask region with a red outline, dashed grid
		/// lines and the normalised input current against angle as a yellow line.
		/// </summary>
		private void DrawCHMaskPlot()
		{
            // Depends on m_algorithm being the IEC type; the Mask button that leads here is added
            // only for the IEC standard with Class D equipment.
            meas.CurrentHarmonicsIECAlgorithm objCHAlgorithm =
                m_algorithm as meas.CurrentHarmonicsIECAlgorithm;
			
			double[] pdAngle = objCHAlgorithm.AngleArray;
			double[] pdCurrent = objCHAlgorithm.InputCurrentArray;
			double[] pdMaskValues = objCHAlgorithm.MaskValuesArray;

			// The x range comes from the smallest and largest angles in the data, while the y
			// range is fixed at 0 to 1.02 so a current ratio of 1.0 stays just below the top.
			double xAxisMax = double.MinValue, xAxisMin = double.MaxValue;	
			double yAxisMax = 1.02, yAxisMin = 0.0;

			m_objBmpGraphics.Clear(Color.Black);

			//Find the xAxis min and max value
			for (int i = 0; i < pdAngle.Length; i++)
			{
				if (pdAngle[i] < xAxisMin)	xAxisMin = pdAngle[i];	
				if (pdAngle[i] > xAxisMax)	xAxisMax = pdAngle[i];	
			}

			int nXRes = Zalrotor.Scope.Applications.PWR.XYplots.XYPlotConstants_Fields.WIDTH, 
				nYRes = Zalrotor.Scope.Applications.PWR.XYplots.XYPlotConstants_Fields.HEIGHT ;

			// Values per pixel: dYScale spreads the 1.02 y range over nXRes pixels and dXScale
			// spreads the angle range over nYRes pixels, and every conversion below divides by
			// these.
			double dYScale = (yAxisMax - yAxisMin) / nXRes;
			double dXScale = (xAxisMax - xAxisMin) / nYRes;

			System.Drawing.Pen pcPen = 
				new System.Drawing.Pen(new SolidBrush(System.Drawing.Color.Yellow),1);
			System.Drawing.Pen pcColor= new Pen(new SolidBrush(Color.FromArgb( 38, 79, 117)), 1);
			System.Drawing.Pen redPen =
				new Pen(new SolidBrush(Color.Red), 1);

			//Intial values
			short Xvalue, Yvalue, xAxis60, xAxis120, xMaskPoint, yMaskPoint;
            short nCurrentXVal = -1;
            short nCurrentYVal = -1;

			// Pixel columns of the 60 and 120 degree edges: for angles from 0 to 180 over 600
			// pixels, dXScale is 0.3, so they fall at 200 and 400.
			xAxis60 = (short) Math.Round((60.0 - xAxisMin) / dXScale);
			xAxis120 = (short) Math.Round((120 - xAxisMin) / dXScale);
			// Pixel heights of the mask level taken from the first mask value and of the full 1.0
			// level; both are later subtracted from nYRes because bitmap y grows downward.
			xMaskPoint = (short) Math.Round((pdMaskValues[0] - yAxisMin) / dYScale);
			yMaskPoint = (short) Math.Round((1.0 - yAxisMin) / dYScale);

			//Small Rectangle, representing mask area
			m_objBmpGraphics.FillRectangle(pcColor.Brush, 0, 0, xAxis60, nYRes - xMaskPoint);
			m_objBmpGraphics.FillRectangle(pcColor.Brush, xAxis120, 0, nXRes - xAxis120, nYRes - xMaskPoint);
			m_objBmpGraphics.FillRectangle(pcColor.Brush, xAxis60, 0, xAxis120 - xAxis60, nYRes - yMaskPoint);

			// Five red segments trace the edge of that region: across at the mask level, up at 60
			// degrees, across at 1.0, down at 120 degrees and across again to the right edge.
			m_objBmpGraphics.DrawLine(redPen, 0, nYRes - xMaskPoint, xAxis60, nYRes - xMaskPoint);
			m_objBmpGraphics.DrawLine(redPen, xAxis60, nYRes - xMaskPoint, xAxis60, nYRes - yMaskPoint);
			m_objBmpGraphics.DrawLine(redPen, xAxis60, nYRes - yMaskPoint, xAxis120, nYRes - yMaskPoint);
			m_objBmpGraphics.DrawLine(redPen, xAxis120, nYRes - yMaskPoint, xAxis120, nYRes - xMaskPoint);
			m_objBmpGraphics.DrawLine(redPen, xAxis120, nYRes - xMaskPoint, nXRes, nYRes - xMaskPoint);
			
			// The grid is drawn after the mask fill so its dashed lines stay visible on top of it.
			DrawMaskGrid(dYScale);
			
			for (int i = 0; i < pdCurrent.Length; i++)
			{
				// Each sample becomes a pixel position using the same offsets and scales as the
				// mask edges.
				Xvalue = (short) Math.Round((pdAngle[i] - xAxisMin) / dXScale);
				Yvalue = (short) Math.Round((pdCurrent[i] - yAxisMin) / dYScale);

				// Samples outside the bitmap are skipped without resetting the previous point, so
				// the line joins the last point inside to the next one inside.
				if ((Xvalue >= 0) && (Xvalue < Zalrotor.Scope.Applications.PWR.XYplots.XYPlotConstants_Fields.WIDTH) 
					&& (Yvalue >= 0) && (Yvalue < Zalrotor.Scope.Applications.PWR.XYplots.XYPlotConstants_Fields.HEIGHT))
				{
					// -1 marks that no point has been accepted yet, so the first sample only sets
					// the starting point.
					if ( nCurrentXVal >= 0 && nCurrentYVal >= 0)
					{
						// Plain line between back to back points, no interpolation against the mask.
						m_objBmpGraphics.DrawLine(pcPen, (int) nCurrentXVal, (int) nCurrentYVal, (int) Xvalue, nYRes - Yvalue);

					}
					nCurrentXVal = Xvalue;
					// Stored already flipped, so the next segment starts from the screen position
					// of this point.
					nCurrentYVal = (short)(nYRes - Yvalue); 				
				}
			}
			// The finished bitmap is copied onto the plot grid surface, and DrawAnnotations then
			// draws harmonic-graph text, leaving out the Plot-only legend because the view type is
			// "Mask".
			m_XYPlotGrid.CreateGraphics().DrawImage(m_BmpPlot, 0, 0, nXRes, nYRes);
			m_bPlotsInitialized = true;
			DrawAnnotations();
		}

		/// <summary>
		/// Draws the dashed mask grid and the y axis values.
		/// </summary>
		/// <param name="yScale">Value per pixel on the y axis.</param>
		protected void DrawMaskGrid(double yScale)
		{
			//drawing a light grey vertical lines
			float [] fPattern ={2f,2f};
			// Five dashed vertical lines split the width into six equal parts, in step with the
			// six 30-degree angle intervals labelled by DrawMaskAnnotations.
			System.Drawing.Pen gridPen = 
				new System.Drawing.Pen(System.Drawing.Color.Gray, 1);
			gridPen.DashPattern = fPattern;
			for( int i = 1 ; i < 6; i++ )
			{
				System.Drawing.PointF [] points = new System.Drawing.PointF[2]; 
				points[0] = new System.Drawing.PointF(
					(float)(i * (Zalrotor.Scope.Applications.PWR.XYplots.XYPlotConstants_Fields.WIDTH/6)), 0 ); 
				points[1] = new System.Drawing.PointF(
					(float)(i * (Zalrotor.Scope.Applications.PWR.XYplots.XYPlotConstants_Fields.WIDTH/6)), 
					Zalrotor.Scope.Applications.PWR.XYplots.XYPlotConstants_Fields.HEIGHT );
				m_objBmpGraphics.DrawLines( gridPen, points );			
			}

			//draw horizontal Mask grid lines
			float  dYScaleInv = (float)(0.2 / yScale);
			// Horizontal lines are 0.2 units apart: with yScale at 0.002 units per pixel,
			// dYScaleInv is 100, so lines fall 100, 200 … 500 pixels above the bottom.
			for( int i = 1 ; i < 6; i++ )
			{
				System.Drawing.PointF [] points = new System.Drawing.PointF[2]; 
				points[0] = new System.Drawing.PointF(0, 
					Zalrotor.Scope.Applications.PWR.XYplots.XYPlotConstants_Fields.HEIGHT - i * dYScaleInv); 
				points[1] = new System.Drawing.PointF(
					(float) Zalrotor.Scope.Applications.PWR.XYplots.XYPlotConstants_Fields.WIDTH, 
					Zalrotor.Scope.Applications.PWR.XYplots.XYPlotConstants_Fields.HEIGHT - i * dYScaleInv );
				m_objBmpGraphics.DrawLines( gridPen, points );

			}

			//Writing the values on the Y axis
			Font rFont = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			Graphics gr = m_PlotPanel.CreateGraphics();
			// Clears the whole panel to white before writing the y values, which also wipes any
			// graph annotations left on it.
			gr.Clear(Color.White);
			for (int i = 0; i <= 5; i++)
			{
				// Labels 0 to 1.0 in steps of 0.2 at the same pixel spacing as the grid lines,
				// offset by the panel's fixed 50-pixel bottom margin.
				gr.DrawString(m_formatter.stringForValue(i * 0.2),
					this.Font, Brushes.Black, 18, m_PlotPanel.Height - 50 - i * dYScaleInv);
			}

			rFont = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			
			// Rotated title drawn like the graph y-axis title, and the transform is reset
			// afterwards.
			gr.TranslateTransform(1, m_PlotPanel.Height * 7 / 10);
			gr.RotateTransform(-90);
			gr.DrawString("i/i peak", rFont, Brushes.Black, 0, 0);
			gr.ResetTransform();
		}

		/// <summary>
		/// Fills the partial-harmonic grid with current, limit and the result text from the IEC A14
		/// algorithm; callers only reach this for the AMD14 standard.
		/// </summary>
		private void DisplayAmendmentResultGridValues()
		{
			if (m_amendmentResultsGrid != null)
			{
                meas.CurrentHarmonicsIECA14Algorithm objAmendmentAlgorithm =
                    m_algorithm as meas.CurrentHarmonicsIECA14Algorithm;
				String strValue = "";
				double dValue = 0.0;
				
				dValue = objAmendmentAlgorithm.CurrentHarmonicsA14PartialHarmonicCurrent;
				m_formatter.setValueToConvert(dValue);
				strValue = m_formatter.stringForValue();
				m_amendmentResultsGrid[1, 1].Value = strValue;
				
				dValue = objAmendmentAlgorithm.CurrentHarmonicsA14PartialHarmonicLimit;
				m_formatter.setValueToConvert(dValue);
				strValue = m_formatter.stringForValue();
				m_amendmentResultsGrid[2, 1].Value = strValue;
				
				// The result is shown as the algorithm returns it, without formatting or coloring.
				m_amendmentResultsGrid[3, 1].Value = objAmendmentAlgorithm.CurrentHarmonicsA14PartialHarmonicResult;
			}
			// Made visible and raised here because RefreshMainResultsGrid hides it for the other
			// standards.
			m_amendmentResultsGrid.Visible = true;
			m_amendmentResultsGrid.BringToFront();
		}

		/// <summary>
		/// Fills the mask grid: true power in watts and YES or NO for Class D detection, the latter
		/// read from the result controller rather than from m_algorithm.
		/// </summary>
		private void DisplayMaskResultGridValues()
		{
			if (m_objMaskResultsGrid != null)
			{
				String strValue = "";
				double dValue = 0.0;
				
				dValue = m_algorithm.CurrentHarmonicsTruePower;
				m_formatter.setValueToConvert(dValue);
				strValue = m_formatter.stringForValue();
				// Unit suffix is added straight after the formatted number, with no space.
				m_objMaskResultsGrid[1, 1].Value = strValue + "W";
				
				bool bClassDDeteced = PWR2App.Application.ResultController.CurrentHarmonicsIECResultsInterface.
					CurrentHarmonicsClassDDeteced;
				if (bClassDDeteced)
				{
					strValue = "YES";
				}
				else
				{
					strValue = "NO";
				}
				m_objMaskResultsGrid[2, 1].Value = strValue;
				m_objMaskResultsGrid.Visible = true;
				m_objMaskResultsGrid.BringToFront();
			}
		}

		/// <summary>
		/// Picks the full or half-size eight-column table from the filter: All rebuilds 41 or 51
		/// rows in the original order, while Even or Odd rebuilds 21 or 26 rows and fills them with
		/// every second harmonic.
		/// </summary>
		private void DisplayMainAmendmentGridValues()
		{
			bool bAllSelected = true;
			if (m_nHarmonicsFilter == 0)
			{
				bAllSelected = true;
				RecreateMainGrid(bAllSelected);
				DisplayAmendmentUnFilteredHarmonics();
			}
			else
			{
				bAllSelected = false;
				RecreateMainGrid(bAllSelected);
				DisplayAmendmentFilteredHarmonics();
			}
		}
		
		/// <summary>
		/// Fills the eight-column table with only even or only odd harmonics, one per row, walking
		/// the harmonic number by two down each column.
		/// </summary>
		private void DisplayAmendmentFilteredHarmonics()
		{
			// Get and cast algorithm interface to Amendment14 Algorithm Interface
			meas.CurrentHarmonicsIECA14Algorithm objAmendmentAlgorithm =
				m_algorithm as meas.CurrentHarmonicsIECA14Algorithm;
			String strValue = "";
			double dValue = 0.0;
			String strHarmonics = "";

			int nNumberOfHarmonics = 
				(m_algorithm as meas.CurrentHarmonics).CurrentHarmonicsMeasuredValuesAsArray.Length;
			// Harmonic numbers are 1-based, so array index nHarmonicIndex - 1 is used for every
			// read below.
			int nHarmonicIndex = 1;

			if (m_mainResultsGrid != null)
			{
				for (int nColumn = 0; nColumn < m_mainResultsGrid.ColumnsCount; nColumn++)
				{

					// Each column restarts the walk: Even starts at harmonic 2 and Odd at harmonic
					// 1, so all eight columns of a row show the same harmonic.
					if (m_nHarmonicsFilter != 0)
					{
						if (m_nHarmonicsFilter == 1)
						{
							nHarmonicIndex = 2;
						}
						else if (m_nHarmonicsFilter == 2)
						{
							nHarmonicIndex = 1;
						}
					}
					// For the non-MIL Even case: 21 rows, so rows 1 to 20 show harmonics 2, 4 …
					// 40; for MIL Odd: 26 rows showing 1, 3 … 49.
					for (int nRow = 0; nRow < m_nNumberOfRows; nRow++)
					{
						// Row 0 keeps the headers; only data rows are written and advance the
						// harmonic number.
						if (nRow != 0)
						{					
							strValue = "";
							switch (nColumn)
							{
								case 0: //Harmonics						
									strHarmonics = Convert.ToString(nHarmonicIndex);
									break;

								case 1: //Value
									// Columns 1 to 3 read plain measured values, limits and
									// margins, whose units and margin type follow the settings
									// stored in the algorithm by the pad handlers.
									dValue = m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[nHarmonicIndex - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;

								case 2: //Limit
									dValue = m_algorithm.CurrentHarmonicsLimitValuesAsArray[nHarmonicIndex - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;

								case 3: //Margin
									dValue = m_algorithm.CurrentHarmonicsMarginValuesAsArray[nHarmonicIndex - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;
									
								case 4: //Value (2nd)
									// Columns 4 to 6 read the filtered values, limits and margins
									// of the A14 algorithm for the same harmonic.
									dValue = objAmendmentAlgorithm.CurrentHarmonicsA14FilValuesAsArray[nHarmonicIndex - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;

								case 5: //Limit(2nd)
									dValue = objAmendmentAlgorithm.CurrentHarmonicsA14FilLimitValuesAsArray[nHarmonicIndex - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;
									
								case 6: //Margin(2nd)
									dValue = objAmendmentAlgorithm.CurrentHarmonicsA14FilMarginValuesAsArray[nHarmonicIndex - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;

								case 7: //Results
									strHarmonics = m_algorithm.CurrentHarmonicsPASSFAILStatusArray[nHarmonicIndex - 1];
									// Only the result column is colored: red for Fail, green for
									// Pass and black for anything else.
									m_mainResultsGrid[nRow, nColumn].VisualModel.ForeColor = GetPassFailColor(strHarmonics);
									break;
							}
							m_mainResultsGrid[nRow, nColumn].Value = strHarmonics;
							// Moves two harmonics on, so each row skips the harmonics the filter
							// leaves out.
							nHarmonicIndex = nHarmonicIndex + 2;
						}
					}
				}
			}
		}

		/// <summary>
		/// Matches exactly and case-sensitively; any other text, such as "-NA-", is drawn in black.
		/// </summary>
		private Color GetPassFailColor(String strText)
		{
			if (strText.Equals("Fail"))
			{
				return Color.Red;
			}
			else if (strText.Equals("Pass"))
			{
				return Color.Green;
			}
			return Color.Black;
		}

		/// <summary>
		/// Fills the eight-column table with every harmonic in order: row n holds harmonic n, so
		/// data comes from index n - 1.
		/// </summary>
		private void DisplayAmendmentUnFilteredHarmonics()
		{
			// Get and cast algorithm interface to Amendment14 Algorithm Interface
			meas.CurrentHarmonicsIECA14Algorithm objAmendmentAlgorithm =
				m_algorithm as meas.CurrentHarmonicsIECA14Algorithm;
			String strValue = "";
			double dValue = 0.0;
			String strHarmonics = "";

			int nNumberOfHarmonics = 
				(m_algorithm as meas.CurrentHarmonics).CurrentHarmonicsMeasuredValuesAsArray.Length;
			int nHarmonicIndex = 1;

			if (m_mainResultsGrid != null)
			{
				for (int nColumn = 0; nColumn < m_mainResultsGrid.ColumnsCount; nColumn++)
				{
					// In UnFiltered Case. Turn-off the harmonics Filter
					nHarmonicIndex = 1;
					for (int nRow = 0; nRow < m_nNumberOfRows; nRow++)
					{
						if (nRow != 0)
						{					
							strValue = "";
							switch (nColumn)
							{
								case 0: //Harmonics						
									// With no filter the row number itself is the harmonic number,
									// starting at 1 below the header.
									strHarmonics = Convert.ToString(nRow);
									break;

								case 1: //Value
									// Row counts of 41 or 51 need at least 40 or 50 entries in
									// each array, or the read goes past the end.
									dValue = m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[nRow - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;

								case 2: //Limit
									dValue = m_algorithm.CurrentHarmonicsLimitValuesAsArray[nRow - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;

								case 3: //Margin
									dValue = m_algorithm.CurrentHarmonicsMarginValuesAsArray[nRow - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;
									
								case 4: //Value (2nd)
									dValue = objAmendmentAlgorithm.CurrentHarmonicsA14FilValuesAsArray[nRow - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;

								case 5: //Limit(2nd)
									dValue = objAmendmentAlgorithm.CurrentHarmonicsA14FilLimitValuesAsArray[nRow - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;
									
								case 6: //Margin(2nd)
									dValue = objAmendmentAlgorithm.CurrentHarmonicsA14FilMarginValuesAsArray[nRow - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;

								case 7: //Results
									strHarmonics = m_algorithm.CurrentHarmonicsPASSFAILStatusArray[nRow - 1];
									m_mainResultsGrid[nRow, nColumn].VisualModel.ForeColor = GetPassFailColor(strHarmonics);
									break;
							}
							if (m_nHarmonicsFilter == 1 || m_nHarmonicsFilter == 2)
							{
								m_mainResultsGrid[nHarmonicIndex++, nColumn].Value = strHarmonics;
							}
							else
							{
								m_mainResultsGrid[nRow, nColumn].Value = strHarmonics;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Five-column counterpart of DisplayMainAmendmentGridValues: the grid is rebuilt at full
		/// or half size, then filled in order or with every second harmonic.
		/// </summary>
		private void DisplayMainGridValues()
		{
			bool bAllSelected = true;
			if (m_nHarmonicsFilter == 0)
			{
				bAllSelected = true;
				RecreateMainGrid(bAllSelected);
				DisplayUnFilteredHarmonics();
			}
			else
			{
				bAllSelected = false;
				RecreateMainGrid(bAllSelected);
				DisplayFilteredHarmonics();
			}
		}

		/// <summary>
		/// Rebuilds the main grid for all or half of the harmonics.
		/// </summary>
		/// <param name="p_bAll">true to show all harmonics.</param>
		private void RecreateMainGrid(bool p_bAll)
		{
			// Rebuilding recreates every cell with "0.0" and resets column widths and row heights,
			// so callers refill values afterwards.
			m_mainResultsGrid.ResetText();
			// Row counts are one header plus the harmonics shown: MIL 51 for all and 26 for half,
			// the other standards 41 and 21.
			if (m_strStandard.Equals(
				Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
			{
				if (p_bAll)
				{
					m_nNumberOfRows = 51;
				}
				else
				{
					m_nNumberOfRows = 26;
				}
			}
			else
			{
				if (p_bAll)
				{
					m_nNumberOfRows = 41;
				}
				else
				{
					m_nNumberOfRows = 21;
				}
			}		

			//Two cases for UI initialization.
			if (m_strStandard.Equals(
				Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14)
				&& m_bFilterEnabled)
			{
				// The same layout choice as the constructor, so the table shape stays consistent
				// with the current standard and filter flag.
				InitMainAmendmentGrid();
			}
			else if (m_strStandard.Equals(
				Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14)
				&& !m_bFilterEnabled)
			{
				InitMainGrid();
			}
			else
			{
				InitMainGrid();
			}
			
			// The amendment helper runs again because the rebuilt grid may have moved under the
			// Average/Peak labels.
			AmendmentUIHelper();
		}

		/// <summary>
		/// Five-column counterpart of DisplayAmendmentFilteredHarmonics, walking harmonic numbers
		/// in steps of two from 2 for Even or 1 for Odd.
		/// </summary>
		private void DisplayFilteredHarmonics()
		{
			String strValue = "";
			double dValue = 0.0;
			String strHarmonics ="";

			int nNumberOfHarmonics = (m_algorithm as meas.CurrentHarmonics).CurrentHarmonicsMeasuredValuesAsArray.Length;
			int nHarmonicIndex = 1;

			if (m_mainResultsGrid != null)
			{
				for (int nColumn = 0; nColumn < m_mainResultsGrid.ColumnsCount; nColumn++)
				{

					// The start number is reset at the beginning of each column so that every
					// column lines up with the harmonic numbers in column 0.
					if (m_nHarmonicsFilter != 0)
					{
						if (m_nHarmonicsFilter == 1)
						{
							nHarmonicIndex = 2;
						}
						else if (m_nHarmonicsFilter == 2)
						{
							nHarmonicIndex = 1;
						}
					}
					// Uses the grid's own row count, which RecreateMainGrid has just set equal to
					// m_nNumberOfRows.
					for (int nRow = 0; nRow < m_mainResultsGrid.RowsCount; nRow++)
					{
						if (nRow != 0)
						{					
							strValue = "";
							switch (nColumn)
							{
								case 0: //Harmonics						
									// Column 0 shows the 1-based harmonic number, and the data
									// columns read index nHarmonicIndex - 1.
									strHarmonics = Convert.ToString(nHarmonicIndex);
									break;

								case 1: //Value
									dValue = m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[nHarmonicIndex - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;

								case 2: //Limit
									dValue = m_algorithm.CurrentHarmonicsLimitValuesAsArray[nHarmonicIndex - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;

								case 3: //Margin
									dValue = m_algorithm.CurrentHarmonicsMarginValuesAsArray[nHarmonicIndex - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;

								case 4: //Results
									strHarmonics = m_algorithm.CurrentHarmonicsPASSFAILStatusArray[nHarmonicIndex - 1];
									m_mainResultsGrid[nRow, nColumn].VisualModel.ForeColor = GetPassFailColor(strHarmonics);
									break;
							}
							m_mainResultsGrid[nRow, nColumn].Value = strHarmonics;
							// For non-MIL Odd, rows 1 to 20 get harmonics 1, 3 … 39.
							nHarmonicIndex = nHarmonicIndex + 2;
						}
					}
				}
			}
		}

		/// <summary>
		/// Five-column counterpart of DisplayAmendmentUnFilteredHarmonics: row n holds harmonic n.
		/// </summary>
		private void DisplayUnFilteredHarmonics()
		{
			String strValue = "";
			double dValue = 0.0;
			String strHarmonics ="";

			int nNumberOfHarmonics = (m_algorithm as meas.CurrentHarmonics).CurrentHarmonicsMeasuredValuesAsArray.Length;
			int nHarmonicIndex = 1;

			if (m_mainResultsGrid != null)
			{
				for (int nColumn = 0; nColumn < m_mainResultsGrid.ColumnsCount; nColumn++)
				{
					// In UnFiltered Case. Turn-off the harmonics Filter
					nHarmonicIndex = 1;
					for (int nRow = 0; nRow < m_nNumberOfRows; nRow++)
					{
						if (nRow != 0)
						{					
							strValue = "";
							switch (nColumn)
							{
								case 0: //Harmonics						
									// The row number is shown as the harmonic number, so rows and
									// harmonics stay in step with no separate counter.
									strHarmonics = Convert.ToString(nRow);
									break;

								case 1: //Value
									// Values come from the index one below the row because row 0
									// is the header.
									dValue = m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[nRow - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;

								case 2: //Limit
									dValue = m_algorithm.CurrentHarmonicsLimitValuesAsArray[nRow - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;

								case 3: //Margin
									dValue = m_algorithm.CurrentHarmonicsMarginValuesAsArray[nRow - 1];
									m_formatter.setValueToConvert(dValue);
									strValue = m_formatter.stringForValue();
									strHarmonics = strValue;
									break;

								case 4: //Results
									strHarmonics = m_algorithm.CurrentHarmonicsPASSFAILStatusArray[nRow - 1];
									m_mainResultsGrid[nRow, nColumn].VisualModel.ForeColor = GetPassFailColor(strHarmonics);
									break;
							}
							if (m_nHarmonicsFilter == 1 || m_nHarmonicsFilter == 2)
							{
								m_mainResultsGrid[nHarmonicIndex++, nColumn].Value = strHarmonics;
							}
							else
							{
								m_mainResultsGrid[nRow, nColumn].Value = strHarmonics;
							}
						}
					}
				}
			}
		}
	
		/// <summary>
		/// Fills the value column of the summary grid: class and line frequency as text, distortion
		/// as percentages and voltage, current and power with unit suffixes.
		/// </summary>
		private void DisplayResultGridValues()
		{
			if (m_resultGridSmall != null)
			{
				String strValue = "";
				double dValue = 0.0;
				
				// Class type and line frequency are shown as returned, without going through the
				// formatter.
				m_resultGridSmall[1, 1].Value = m_algorithm.CurrentHarmonicsEquipClassType;

				dValue = m_algorithm.CurrentHarmonicsVTotalHarmonicDistortion;
				m_formatter.setValueToConvert(dValue);
				strValue = m_formatter.stringForValue();
				// The formatted distortion gets a % suffix added directly, with no space.
				m_resultGridSmall[2, 1].Value = strValue + "%";
				
				dValue = m_algorithm.CurrentHarmonicsTotalHarmonicDistortion;
				m_formatter.setValueToConvert(dValue);
				strValue = m_formatter.stringForValue();
				m_resultGridSmall[3, 1].Value = strValue + "%";
				
				m_resultGridSmall[4, 1].Value = m_algorithm.CurrentHarmonicsLineFrequency;

				dValue = m_algorithm.CurrentHarmonicsVoltage;
				m_formatter.setValueToConvert(dValue);
				strValue = m_formatter.stringForValue();
				m_resultGridSmall[5, 1].Value = strValue + "V";

				dValue = m_algorithm.CurrentHarmonicsCurrent ;
				m_formatter.setValueToConvert(dValue);
				strValue = m_formatter.stringForValue();
				m_resultGridSmall[6, 1].Value = strValue + "A";

				dValue = m_algorithm.CurrentHarmonicsTruePower;
				m_formatter.setValueToConvert(dValue);
				strValue = m_formatter.stringForValue();
				m_resultGridSmall[7, 1].Value = strValue + "W";

				// The power-quality rows are filled from the second algorithm after the
				// current-harmonics rows.
				DisplayPowerQualityResultValues();
			}
		}

		/// <summary>
		/// Rows 8 to 11 take the engineering value text of each power-quality result followed by
		/// that result's own unit string.
		/// </summary>
		private void DisplayPowerQualityResultValues()
		{
			if (m_resultGridSmall != null)
			{				
				m_resultGridSmall[8, 1].Value = m_pwrQualityAlgorithm.PowerQualityApparentPower.getEnggValue() + 
					m_pwrQualityAlgorithm.PowerQualityApparentPower.Units;			
				m_resultGridSmall[9, 1].Value = m_pwrQualityAlgorithm.PowerQualityVoltageCrestFactor.getEnggValue() + 
					m_pwrQualityAlgorithm.PowerQualityVoltageCrestFactor.Units;			
				m_resultGridSmall[10, 1].Value = m_pwrQualityAlgorithm.PowerQualityCurrentCrestFactor.getEnggValue() +
					m_pwrQualityAlgorithm.PowerQualityCurrentCrestFactor.Units;
				m_resultGridSmall[11, 1].Value = m_pwrQualityAlgorithm.PowerQualityPowerFactor.getEnggValue() + 
					m_pwrQualityAlgorithm.PowerQualityPowerFactor.Units;			
			}
		}

		/// <summary>
		/// Data saves write results to a file chosen by the user; every other save item is passed
		/// to the base class.
		/// </summary>
		private void m_plotSaveControl_OnSaveButtonClick(Object obj, ClickArgPlotSavePanel e)
		{
			// The data button is recognized by its item name, not by which control raised the
			// event.
			if (e.ItemName.Equals("OnDataButtonClick"))
			{
				string strInitialFilePath = 
					PWR2App.Application.CHResultLogger.DestinationName;
				
				// An empty path means the dialog was cancelled, and then nothing is logged.
				string strFilePath = GetFilePath(strInitialFilePath, DATA_FILTER);
				if (strFilePath.Length != 0)
				{
					PWR2App.Application.CHResultLogger.logResults(
						Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.TOTAL_POWER_QUALITY, 
						strFilePath,
						this);
				}
			}
			else
			{
				// Image saves and any other item names are handled by the base class by name.
				base.SavePlotData(e.ItemName);
			}
		}

		/// <summary>
		/// Asks the user for the file to save the results to.
		/// </summary>
		/// <returns>The chosen path, or an empty string.</returns>
		private string GetFilePath(string strInitialFilePath, string p_filter)
		{
			// Opens a save dialog in the result logger's directory with a CSV filter selected by
			// default, and returns the chosen file name.
			string strFilePath = "";
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();

			saveFileDialog1.Title = "Save";
			saveFileDialog1.InitialDirectory = PWR2App.Application.CHResultLogger.Directory;
			// Filter index 1 is the first entry, the CSV pattern, because dialog filter indexes
			// are 1-based.
			saveFileDialog1.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
			// This is the default
			saveFileDialog1.FilterIndex = 1;
			// RestoreDirectory puts the process's working directory back after the dialog closes.
			saveFileDialog1.RestoreDirectory = true;

			// Any result other than OK, such as Cancel, returns an empty string.
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				try
				{
					strFilePath = saveFileDialog1.FileName;
				}
				catch(Exception exp)
				{
					Console.WriteLine("The process failed: {0}", exp.ToString());
				}

				return strFilePath;
			}
			return "";
		}

		/// <summary>
		/// Change plots/stats when harmonic value is changed.
		/// Does not need to recompute depending on changes.
		/// </summary>
		private void m_harmonics_ChangeValue(object p_objParent, object p_objValue)
		{	
			// The selected index is stored as the filter: 0 All, 1 Even, 2 Odd, matching the order
			// of the drop-down items.
			string strHarmonic = m_harmonics.Items[m_harmonics.SelectedIndex];

			m_nHarmonicsFilter = (int) m_harmonics.SelectedIndex;
			int nNumberOfHarmonics = (m_algorithm as meas.CurrentHarmonics).CurrentHarmonicsMeasuredValuesAsArray.Length;
			if (m_mainResultsGrid != null)
			{
				for (int nColumn = 0; nColumn < m_mainResultsGrid.ColumnsCount; nColumn++)
				{
					// Clears the old data rows first; the rebuild in RefreshMainResultsGrid then
					// creates fresh cells in any case.
					for (int nRow = 0; nRow < m_nNumberOfRows; nRow++)
					{
						if (nRow != 0)
						{					
							m_mainResultsGrid[nRow, nColumn].Value = "";
						}
					}
				}
			}
			// Table and graph are both refreshed, so switching views afterwards shows the new
			// filter without another recalculation.
			RefreshMainResultsGrid();
			
			// Redraws the graph even in Table view, into the bitmap behind the hidden plot grid,
			// so the Graph view is already current.
			DrawCHPlots();

			Invalidate(true);
			Update();
		}

		/// <summary>
		/// Does the same refresh as a drop-down change but keeps the current filter; the button
		/// itself is hidden by default.
		/// </summary>
		private void m_selectHarmonics_Click(object sender, System.EventArgs e)
		{
			int nNumberOfHarmonics = (m_algorithm as meas.CurrentHarmonics).CurrentHarmonicsMeasuredValuesAsArray.Length;
			if (m_mainResultsGrid != null)
			{
				for (int nColumn = 0; nColumn < m_mainResultsGrid.ColumnsCount; nColumn++)
				{
					for (int nRow = 0; nRow < m_nNumberOfRows; nRow++)
					{
						if (nRow != 0)
						{					
							m_mainResultsGrid[nRow, nColumn].Value = "";
						}
					}
				}
			}
			// Rebuilds and refills the table, then redraws the graph with the current settings.
			RefreshMainResultsGrid();
			
			DrawCHPlots();

			Invalidate(true);
			Update();
		}

		/// <summary>
		/// Refresh main results grid tables.
		/// </summary>
		private void RefreshMainResultsGrid()
		{
			// Chooses how to fill the tables from the standard and filter flag; both AMD14 cases
			// also fill the partial-harmonic grid.
			if (m_strStandard.Equals(
				Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14)
				&& m_bFilterEnabled)
			{
				// The filtered AMD14 case fills the eight-column table.
				DisplayMainAmendmentGridValues();
				DisplayAmendmentResultGridValues();
			}
			else if (m_strStandard.Equals(
				Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14)
				&& !m_bFilterEnabled)
			{
				// AMD14 without the filter uses the five-column table but still shows the
				// partial-harmonic results.
				DisplayMainGridValues();
				DisplayAmendmentResultGridValues();
			}
			else
			{
				DisplayMainGridValues();
				// Other standards hide the partial-harmonic grid in case it is still visible from
				// an earlier AMD14 result set.
				if (m_amendmentResultsGrid != null && m_amendmentResultsGrid.Visible)
				{
					m_amendmentResultsGrid.Visible = false;
				}
			}
		}
		
		/// <summary>
		/// Writes the chosen unit into the algorithm before the table is refilled and the graph
		/// redrawn, so both show values in the new unit.
		/// </summary>
		private void m_units_ButtonClicked(Object p_objParent, EventArgs e)
		{
			//Get selected button's text
			String buttonText = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;

			if (buttonText.Equals("dBuA"))
			{
				// The unit text must agree with the value written here, because the graph's y-axis
				// title shows m_strCHUnit.
				m_algorithm.CurrentHarmonicsUnits = 
					Zalrotor.Scope.Applications.PWR.interfaces.results.CurrentHarmonicsResultsInterface_Fields.UNITS_dBuA;
				m_strCHUnit = "dBuA";
			}
			else
			{
				m_algorithm.CurrentHarmonicsUnits = 
					Zalrotor.Scope.Applications.PWR.interfaces.results.CurrentHarmonicsResultsInterface_Fields.UNITS_A;
				m_strCHUnit = "A";
			}

			// Refilling reads the algorithm arrays again, which now follow the new units.
			RefreshMainResultsGrid();
			
			// Scale and axis values are recomputed because values in A and dBuA have very
			// different ranges.
			DrawCHPlots();

			Invalidate(true);
			Update();
		}

		/// <summary>
		/// Switches margins between a plain difference and a percentage of the fundamental in the
		/// algorithm, then refills only the table, since the graph shows no margins.
		/// </summary>
		private void m_margin_ButtonClicked(Object p_objParent, EventArgs e)
		{
			//Get selected button's text
			String buttonText = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;

			if (buttonText.Equals("Diff"))
			{
				m_algorithm.CurrentHarmonicsMarginType =
					Zalrotor.Scope.Applications.PWR.interfaces.results.CurrentHarmonicsResultsInterface_Fields.MARGIN_DIFFERENCE;
			}
			else
			{
				m_algorithm.CurrentHarmonicsMarginType =
					Zalrotor.Scope.Applications.PWR.interfaces.results.CurrentHarmonicsResultsInterface_Fields.MARGIN_PERC_FUNDAMENTAL;
			}

			// Only the table changes, so the graph is not redrawn here.
			RefreshMainResultsGrid();

			Invalidate(true);
			Update();
		}

		/// <summary>
		/// Gives each grid that is a direct child of the window a fixed header row and
		/// single-column selection.
		/// </summary>
		private void InitGridSelectionProperties()
		{
			// Grids inside m_XYPlotCWPanel, such as the summary and mask grids, are not reached by
			// this loop.
			foreach (Control control in this.Controls)
			{
				if (control is Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid)
				{
					Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid grid = 
						control as Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid;

					grid.FixedRows = 1;
					grid.Selection.SelectionMode = GridSelectionMode.Column;
					grid.Selection.EnableMultiSelection = false;
				}
			}
		}

		/// <summary>
		/// Shows the controls of the table and graph views, or the mask view items.
		/// </summary>
		/// <param name="bShow">false to show the mask view items.</param>
		private void ShowMaskViewItems(bool bShow)
		{
			// One flag drives both sides: true shows the table and graph controls and hides the
			// mask grid, false does the opposite; the mask grid must already exist.
			m_units.Visible = bShow;
			m_labelHarmonics.Visible = bShow;
			m_harmonics.Visible = bShow;
			m_margin.Visible = bShow;
			m_plotSaveControl.Visible = bShow;
			beltaraLine1.Visible = bShow;
			m_resultGridSmall.Visible = bShow;
			// The mask grid is always the inverse of the other controls, so only one of the two
			// sets is visible at a time.
			m_objMaskResultsGrid.Visible = !bShow;
		}

		#endregion

		#region General methods

		/// <summary>
		/// Adds or removes the Mask button of the view button pad.
		/// </summary>
		/// <param name="p_bEnable">true for the IEC standard.</param>
		private void CheckMaskEnable(bool p_bEnable)
		{
			// For IEC the Mask button is added for Class D and removed for other classes, and the
			// pad is resized to fit; for every other standard the pad is rebuilt with Table and
			// Graph only.
			String strEquipClass;
			if (p_bEnable)
			{
				// Requires m_algorithm to be loaded, since the equipment class is read from it.
				strEquipClass = m_algorithm.CurrentHarmonicsEquipClassType;
				// Mask only appears in case of Class D
				if (strEquipClass.Equals(
					Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
				{	
					// Adds the Mask button once; a repeat call with Class D finds a stored index
					// and adds nothing more.
					if (m_nMaskButtonIndex == -1)
					{
						m_nMaskButtonIndex = m_view.ButtonTextArray.Add(
							new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Mask", new System.Drawing.Point(0, 0), true, ""));
					}
					// The pad grows from 184 to 248 pixels wide and moves 40 pixels left to fit
					// three buttons.
					m_view.Size = new Size(248, 56);
					m_view.Location = new System.Drawing.Point(680, 376);
					// Checks Table again because changing the pad's buttons can change which one
					// is selected.
					LocateControls(m_view, "Table", true);
				}
				else
				{
					// Removal takes out the Mask button at the index recorded when it was
					// added.
					if (m_nMaskButtonIndex != -1)
					{
						// Removing by the stored index requires that no other button was inserted
						// before it since it was added.
						m_view.ButtonTextArray.RemoveAt(m_nMaskButtonIndex );
						m_nMaskButtonIndex = -1;
					}
					m_view.Size = new Size(184, 56);
					m_view.Location = new System.Drawing.Point(720, 376);
				}
			}
			else
			{
				// For non-IEC standards, the pad is cleared and rebuilt with only Table and
				// Graph.
				m_view.ButtonTextArray.Clear();
				// The pad was just cleared, so no Mask button remains and the index goes back to
				// -1.
				m_nMaskButtonIndex = -1;
				m_view.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
		            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Table", new System.Drawing.Point(0, 0), true, ""),
		            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Graph", new System.Drawing.Point(0, 0), true, "")});
				// Restores the two-button size and position used when no Mask button is present.
				m_view.Location = new System.Drawing.Point(720, 376);
				m_view.Size = new Size(184, 56);
			}
		}

		#endregion

		#region Mouse Event Handler
		/// <summary>
		/// Empty override: mouse presses on the plot grid have no effect in this window.
		/// </summary>
		protected override void m_XYPlotGrid_MouseDown(object sender, MouseEventArgs e)
		{
			//Empty
		}

	
		/// <summary>
		/// Empty override: releasing a mouse button on the plot grid does nothing here.
		/// </summary>
		protected override void m_XYPlotGrid_MouseUp(object sender, MouseEventArgs e)
		{
			//Empty
		}


		/// <summary>
		/// Empty override: mouse movement over the plot grid does nothing here.
		/// </summary>
		protected override void m_XYPlotGrid_MouseMove(object sender, MouseEventArgs e)
		{
			//Empty
		}
		

		/// <summary>
		/// Annotations are drawn through CreateGraphics and vanish when the panel repaints, so each
		/// paint draws them again, but only once an algorithm is loaded.
		/// </summary>
		private void m_PlotPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (m_algorithm != null)
			{
				// Mask view repaints the angle and ratio labels, and the other views the harmonic
				// labels and legend.
				if (m_strViewType == "Mask")
				{
					DrawMaskAnnotations();
				}
				else
				{
					DrawAnnotations();
				}
			}
		}
		#endregion

		#region close button
		/// <summary>
		/// Process for closing.
		/// </summary>
		protected override void OnCloseButtonClick(object p_objCloseButton, EventArgs p_objEventArg)
		{
			// Sets the sequencer flag and switches context help to the result topic before the
			// window is hidden.
			PWR2App.Application.Sequencer.ExceptionThrown = true;
			PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = 
				Zalrotor.Scope.Applications.PWR.ContextSensitiveHelpController.RESULT;
			// Only hides the window without disposing it, so a later InitResultsData can show it
			// again.
			this.Visible = false;
		}
		#endregion

	}
}
