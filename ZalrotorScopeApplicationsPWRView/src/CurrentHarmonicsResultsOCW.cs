/*
 * Shows current harmonics results in a full-screen window as a table, a bar graph or, for IEC
 * class D equipment, a mask plot of input current against angle. InitResultsData loads the
 * selected algorithm, resets the buttons and fills the summary and main grids. The view, units,
 * margin and harmonics controls then rebuild the grids through RefreshResultsGrid and redraw
 * through DrawCHPlots. The standard and the Amendment 14 filter flag choose a five- or
 * eight-column main grid, and m_nHarmonicsFilter chooses all, even or odd rows. DrawCHPlots sets
 * m_dBarScale, which DrawAnnotations reads, and most handlers need m_algorithm to be set first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.ControlWindows;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real;
using Zalrotor.Scope.Applications.PWR.XYplots;
using Zalrotor.Scope.Applications.PWR.meas;
using beltara.util;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics;
using Zalrotor.Scope.UI.Error;
using Zalrotor.Scope.Applications.PWR.interfaces;

namespace Zalrotor.Scope.Applications.PWR.View
{
	/// <summary>
	/// The window draws on members it inherits and does not declare here: the off-screen bitmap
	/// m_BmpPlot and its m_objBmpGraphics, the plot grid m_XYPlotGrid, the label panel m_PlotPanel
	/// and the caption panel m_XYPlotCWPanel. The table view works by raising m_mainResultsGrid
	/// over the plot grid, and the graph views by raising the plot grid over the table.
	/// </summary>
	public class CurrentHarmonicsResultsOCW : XYPlotFullScreenOCW
	{

        #region members

        /// <summary>
        /// Axis labels in DrawMaskGrid and DrawAnnotations use this formatter through
        /// stringForValue(value). The grid cells use m_formatter instead, so the two can be changed
        /// separately.
        /// </summary>
        beltara.util.NumberToScientificFormatter formatter = new NumberToScientificFormatter(4);
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
        /// <summary>
        /// A summary table of eight rows and two columns, filled by DisplayResultGridValues. It
        /// shares its top-right position with the mask grid, and ShowMaskViewItems always shows
        /// exactly one of the two.
        /// </summary>
        private Applications.UI.CommonControls.Grid.BeltaraGrid m_resultGridSmall;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_labelResult;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_selectHarmonics;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_labelHarmonics;
        /// <summary>
        /// Its SelectedIndex (All, Even, Odd) is copied into m_nHarmonicsFilter by
        /// m_harmonics_ChangeValue. That filter then decides the row count and the harmonics listed
        /// in every table and graph.
        /// </summary>
        private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_harmonics;
        /// <summary>
        /// The Table and Graph entries come from InitializeComponent, and CheckMaskEnable adds or
        /// removes a third Mask entry at runtime. m_view_ButtonClicked treats any text other than
        /// Table or Mask as the graph view.
        /// </summary>
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_view;
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_units;
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_margin;
        /// <summary>
        /// The main grid's row count, header row included. The display methods and the clearing
        /// loops in the two harmonics handlers count rows up to this value, so it has to match the
        /// grid's RowsCount after each rebuild. The constructor and RecreateMainGrid are the code
        /// here that sets it.
        /// </summary>
        private static int m_nNumberOfRows = 41;
        /// <summary>
        /// Column count for the five-column layout only. InitMainAmendmentGrid sets eight columns
        /// directly and leaves this field unchanged.
        /// </summary>
        private static int m_nNumberOfColumns = 5;
        /// <summary>
        /// Starts at 0, which matches the drop-down's starting SelectedIndex of 0. InitResultsData
        /// and ResetUIToDefault do not reset it, so a filter the user chose carries over to the
        /// next set of results.
        /// </summary>
        private int m_nHarmonicsFilter;
        /// <summary>
        /// Null until InitResultsData finds a selected algorithm. The units, margin and harmonics
        /// handlers, DrawCHPlots and the Display methods all dereference it without a check. Only
        /// m_view_ButtonClicked and m_PlotPanel_Paint test it for null.
        /// </summary>
        private CurrentHarmonics m_algorithm;
        /// <summary>
        /// Built in code by InitAmendmentResultGrid and added straight to the form, not to the
        /// caption panel. It shows the POHC value, limit and result for Amendment 14.
        /// </summary>
        private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_amendmentResultsGrid;
        /// <summary>
        /// Built in code by InitMaskResultGrid and placed inside m_XYPlotCWPanel. It shows true
        /// power and the class D flag in the Mask view.
        /// </summary>
        private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_objMaskResultsGrid;
        /// <summary>
        /// Read from the configuration in both the constructor and InitResultsData. Together with
        /// m_strStandard it decides between the filtered eight-column layout and the plain
        /// five-column layout.
        /// </summary>
        private bool m_bFilterEnabled;
        private bool m_bPlotsInitialized;
        private bool m_bMaskPlotsInitialized;
        /// <summary>
        /// Holds -1 while no Mask entry exists. Otherwise it holds the index that
        /// ButtonTextArray.Add returned. The removal code only acts on index 2, the slot after
        /// Table and Graph.
        /// </summary>
        private int m_nMaskButtonIndex = -1;
        /// <summary>
        /// DrawCHPlots uses this field for two things in turn: first the largest value seen, then
        /// pixels per value unit. After DrawCHPlots finishes, DrawAnnotations divides pixel
        /// distances by it to get the tick values.
        /// </summary>
        private double m_dBarScale;
        /// <summary>
        /// Width of one bar and of the gap after it, both in pixels. DrawCHPlots computes them, and
        /// DrawAnnotations reuses them to place the harmonic numbers under the bars.
        /// </summary>
        private int m_nBarWidth;
        private int m_nBarGap;
        /// <summary>
        /// These are fixed at 3 and 2 inside DrawCHPlots and are used only in the two-bar layout
        /// for filtered Amendment 14.
        /// </summary>
        private int m_nTwoBarWidth;
        private int m_nTwoBarGap;
        /// <summary>
        /// Layout base for the main grid. InitMainGrid uses the two values as they are, and
        /// InitMainAmendmentGrid moves the grid down and shortens it by the label height.
        /// </summary>
        private int m_nMainGridTop;
        private int m_nMainGridHeight;
        /// <summary>
        /// Standard string read from the configuration. Each layout choice compares it against the
        /// MIL, IEC and Amendment 14 constants.
        /// </summary>
        private string m_strStandard = "";
        /// <summary>
        /// Holds "Table", "Plot" or "Mask". The Graph button stores "Plot", and AmendmentUIHelper,
        /// DrawAnnotations and the paint handler compare against these exact strings.
        /// </summary>
        private string m_strViewType = "Table";
        /// <summary>
        /// Unit text shown in the Y-axis title of the bar graph. The units handler keeps it in step
        /// with the algorithm's unit setting.
        /// </summary>
        private string m_strCHUnit = "dBuA";
        /// <summary>
        /// The data-save button is enabled at all times. The image-save button is enabled only when
        /// the graph view is chosen.
        /// </summary>
        private PlotSaveControl m_plotSaveControl;
        /// <summary>
        /// Set to true by InitResultsData and cleared by DrawCHPlots once the low-value warning has
        /// been considered, so the warning comes up at most once per load.
        /// </summary>
        private bool m_bShowWarning = true;
        /// <summary>
        /// Shown in place of the plot for the table view. Every rebuild recreates all of its cells.
        /// </summary>
        private Applications.UI.CommonControls.Grid.BeltaraGrid m_mainResultsGrid;        
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_labelAmendment;
        /// <summary>
        /// A single formatter used by every grid fill as the pair setValueToConvert then
        /// stringForValue(). The value is held inside the formatter between the two calls, so the
        /// two calls must stay next to each other.
        /// </summary>
        private beltara.util.NumberToScientificFormatter m_formatter = new NumberToScientificFormatter();
        /// <summary>
        /// Captions above the eight-column grid that are placed over its two groups of filtered
        /// columns. AmendmentUIHelper shows them only for Amendment 14 with the filter enabled, in
        /// the table view.
        /// </summary>
        private System.Windows.Forms.Label m_labelAvgH;
        private System.Windows.Forms.Label m_labelPeakH;
        private System.ComponentModel.Container components;
        #endregion												// members

		/// <summary>
		/// Builds the window but loads no results. The grids are laid out with placeholder values,
		/// and InitResultsData has to be called before any measured values, captions or graphs
		/// appear.
		/// </summary>
		public CurrentHarmonicsResultsOCW()
		{
			// Every later step uses controls created here, so this call has to come first.
			InitializeComponent();		
						
			// The window starts in the table view, where saving an image has no plot to save. The
			// Graph branch of m_view_ButtonClicked enables this button again.
			m_plotSaveControl.ImageButtonHandle.Enabled = false;
			m_plotSaveControl.DataButtonHandle.Enabled = true;

            // The results grid is moved out of the plot grid and onto the form itself, so it can
            // be shown in place of the plot and raised above it.
            m_XYPlotGrid.Controls.Remove(m_mainResultsGrid);            
            this.Controls.Add(m_mainResultsGrid);
            m_XYPlotGrid.SendToBack();
            m_XYPlotGrid.Visible = false;
            m_mainResultsGrid.Visible = true;
            m_mainResultsGrid.BringToFront();

            // WinForms accepts a Transparent BackColor only when SupportsTransparentBackColor is
            // set, so this call has to come before the BackColor assignment below. Double
            // buffering cuts flicker on the Invalidate and Update pairs the handlers use.
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw
					| ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint									
					| ControlStyles.SupportsTransparentBackColor, true);

			this.BackColor = System.Drawing.Color.Transparent;

            // Checks Table, dBuA and Diff so that the pads match the defaults that
            // ResetUIToDefault later writes to the algorithm.
            InitDefaultButtons();

			// This first read decides the starting layout. InitResultsData reads the standard
			// again, and the grid follows any change on its next RecreateMainGrid.
			m_strStandard = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard;
            m_bFilterEnabled = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsAmendment14FilterEnabled;

			// The starting row count is one header row plus 50 harmonics for the MIL standard or
			// 40 for the others. The Even and Odd counts are set later by RecreateMainGrid.
			if( m_strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
				m_nNumberOfRows = 51;
			else
				m_nNumberOfRows = 41;			

            // The amendment and mask grids must exist before AmendmentUIHelper and
            // ShowMaskViewItems use them. Neither method checks for null.
            InitAmendmentResultGrid();
            // The mask grid is created here but stays hidden until ShowMaskViewItems(false) runs,
            // which happens only on a switch to the Mask view.
            InitMaskResultGrid();
            
            // Only Amendment 14 with the filter enabled gets the eight-column grid. Amendment 14
            // without the filter and every other standard share the five-column grid.
            if( m_strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14) &&  m_bFilterEnabled ) 
                InitMainAmendmentGrid();
            else if( m_strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14) &&  !m_bFilterEnabled )
                InitMainGrid();
            else
                InitMainGrid();


            // At this point m_strViewType is still "Table". The Average and Peak labels therefore
            // appear at once when the filtered layout is in use.
            AmendmentUIHelper();
			// Builds the eight-row summary grid with field names in column 0 and "0.0" in column
			// 1.
			InitResultsGrid();                        

            // Must run after the grids are added to the form. It sets the header row and
            // single-column selection on every grid it finds there.
            InitGridSelectionProperties();

            //  Graph specific mouse events in base class
            m_XYPlotGrid.MouseUp += new MouseEventHandler(m_XYPlotGrid_MouseUp);
            // The three handlers are overridden further down with empty bodies, so these
            // subscriptions do nothing in this window.
            m_XYPlotGrid.MouseMove += new MouseEventHandler(m_XYPlotGrid_MouseMove);
            m_XYPlotGrid.MouseDown += new MouseEventHandler(m_XYPlotGrid_MouseDown);

            // These values are set after the grids are first built, so that first build used a
            // height and top of 0. The grid gets its real layout from the next RecreateMainGrid.
            m_nMainGridTop = 64;
            m_nMainGridHeight = 658;

		}		

        /// <summary>
        /// Puts the view type, the unit text, the side controls and the algorithm's margin and unit
        /// settings back to their defaults. It does not touch the radio buttons or the harmonics
        /// filter; InitResultsData calls InitDefaultButtons afterwards for the buttons.
        /// </summary>
        private void ResetUIToDefault()
        {
            m_strViewType = "Table";
            m_strCHUnit = "dBuA";
            ShowMaskViewItems(true);
            // The algorithm is set back to difference margins and dBuA so that the arrays it
            // reports match the Diff and dBuA buttons that InitDefaultButtons checks afterwards.
            m_algorithm.CurrentHarmonicsMarginType = CurrentHarmonicsResultsInterface_Fields.MARGIN_DIFFERENCE;
            m_algorithm.CurrentHarmonicsUnits = CurrentHarmonicsResultsInterface_Fields.UNITS_dBuA;   
        }

        /// <summary>
        /// Entry point for loading a new set of results. It swaps in the selected algorithm, resets
        /// the controls, fills every grid, brings the table forward and repaints. When no selected
        /// algorithm is found, only the warning flag, the standard and the filter flag change.
        /// </summary>
        public void InitResultsData()
		{
            // Re-arms the low-value warning so that DrawCHPlots can show it once for this set of
            // results.
            m_bShowWarning = true;
            m_strStandard = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard;

            // getAlgorithm's result is cast and used without a null check. Only the selected
            // algorithm it points to is checked below.
            CurrentHarmonics objMeasAlgo = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants_Fields.MEAS_CURRENT_HARMONICS) as CurrentHarmonics;
            // The filter flag is read again as well. The next RecreateMainGrid (reached through
            // RefreshResultsGrid below) picks the matching column layout.
            m_bFilterEnabled = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsAmendment14FilterEnabled;

            // m_algorithm ends up as the selected algorithm. When it is null, the window keeps its
            // earlier state and nothing is refreshed.
            CurrentHarmonics objSelectedAlgo = objMeasAlgo.CurrentHarmonicsSelectedAlgo as CurrentHarmonics;
            if( objSelectedAlgo != null ) 
            {
                m_algorithm = objSelectedAlgo;
                ResetUIToDefault();
                // The caption joins the standard string and the algorithm's equipment class, for
                // example "Current Harmonics Results (<standard>, <class>)".
                m_XYPlotCWPanel.Caption = "Current Harmonics Results (" + m_strStandard + ", " + m_algorithm.CurrentHarmonicsEquipClassType + ")";

                // Only the IEC standard can offer the Mask view, and CheckMaskEnable then limits
                // it further to class D equipment.
                if( m_strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
                    CheckMaskEnable(true);
                else
                    CheckMaskEnable(false);

                // Runs after CheckMaskEnable because CheckMaskEnable may add or remove the Mask
                // entry and resize the view pad. The default checks are applied to the buttons
                // that exist after that change.
                InitDefaultButtons();
					
                // The grid values are filled before the table is brought forward, and the margin
                // pad is enabled again because the Graph and Mask views disable it.
                RefreshResultsGrid();           
                // Fills the summary grid from the new algorithm. RefreshResultsGrid above has
                // already rebuilt and filled the main grid and, for Amendment 14, the POHC grid.
                DisplayResultGridValues();

                m_XYPlotGrid.Visible = false;
                m_XYPlotGrid.SendToBack();
                m_mainResultsGrid.Visible = true;
                m_mainResultsGrid.BringToFront();

                EnableMarginButtonPad(true);

                // Called again because RefreshResultsGrid, the view switch and the filter flag may
                // all have changed which caption labels and amendment grid should be shown.
                AmendmentUIHelper();

                // Invalidate(true) marks the window and all of its children for repainting, and
                // Update paints them before this method returns.
                this.Invalidate(true);
                this.Update();
            }
		}		

        /// <summary>
        /// Sets the help type to RESULT before the base class works out the help file name and
        /// context ID from it.
        /// </summary>
        public override void OCWHelpInformation(out string p_strHelpFileName, out string p_ContextID)
		{
            // Set Context Sensitive Help type for CH Manager and Results
            PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.RESULT;
			base.OCWHelpInformation (out p_strHelpFileName, out p_ContextID);
		}		

		protected override void OnCloseButtonClick(object p_objCloseButton, EventArgs p_objEventArg)
		{
			// Closing the window sets the sequencer's ExceptionThrown flag before hiding the
			// window, and the window itself is not disposed.
			PWR2App.Application.Sequencer.ExceptionThrown = true;
            // The help type is set to RESULT here as well, the same value OCWHelpInformation uses.
            PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType	=	ContextSensitiveHelpController.RESULT; 
			this.Visible = false;
		}		
		
		/// <summary>
		/// Disposes the components container when it exists. base.Dispose then disposes the form
		/// together with the controls in its Controls collection.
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


        #region windows_form_designer
        /// <summary>
        /// Creates the side controls and places them at fixed pixel positions inside
        /// m_XYPlotCWPanel; the inherited controls only receive names here. Each SetChildIndex(x,
        /// 0) moves x to the front of the z-order, so controls set later lie above those set
        /// earlier. The button pads get their entries from ButtonTextArray, and the handlers
        /// compare those entry texts.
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
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_labelAmendment = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_labelAvgH = new System.Windows.Forms.Label();
            this.m_labelPeakH = new System.Windows.Forms.Label();
            this.m_XYPlotCWPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_XYPlotCWPanel
            // 
            this.m_XYPlotCWPanel.Caption = "Current Harmonics";
            this.m_XYPlotCWPanel.Controls.Add(this.m_labelPeakH);
            this.m_XYPlotCWPanel.Controls.Add(this.m_labelAvgH);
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
            this.m_XYPlotCWPanel.Name = "m_XYPlotCWPanel";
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
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_labelAvgH, 0);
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
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine2.Location = new System.Drawing.Point(682, 336);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(250, 1);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 56;
            // 
            // m_resultGridSmall
            // 
            this.m_resultGridSmall.AutoSizeMinHeight = 10;
            this.m_resultGridSmall.AutoSizeMinWidth = 10;
            this.m_resultGridSmall.AutoStretchColumnsToFitWidth = false;
            this.m_resultGridSmall.AutoStretchRowsToFitHeight = false;
            this.m_resultGridSmall.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
            this.m_resultGridSmall.CustomSort = false;
            this.m_resultGridSmall.Enabled = false;
            this.m_resultGridSmall.GridToolTipActive = true;
            this.m_resultGridSmall.Location = new System.Drawing.Point(708, 64);
            this.m_resultGridSmall.Name = "m_resultGridSmall";
            this.m_resultGridSmall.Size = new System.Drawing.Size(204, 145);
            this.m_resultGridSmall.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)((((((((((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tab | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.ShiftTab)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlTab)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Esc)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Return)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Delete)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Arrows)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlArrows)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlEnter)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Space)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.PageUpDown)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlC)));
            this.m_resultGridSmall.TabIndex = 40;
            this.m_resultGridSmall.Text = "PWR:Result:CurrentHarmonics:ResultSmallGrid";
            // 
            // m_labelResult
            // 
            this.m_labelResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelResult.Location = new System.Drawing.Point(758, 40);
            this.m_labelResult.Name = "m_labelResult";
            this.m_labelResult.Size = new System.Drawing.Size(104, 23);
            this.m_labelResult.TabIndex = 39;
            this.m_labelResult.Text = "Result";
            this.m_labelResult.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_selectHarmonics
            // 
            this.m_selectHarmonics.BackColor = System.Drawing.Color.Transparent;
            this.m_selectHarmonics.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.ExecuteButton;
            this.m_selectHarmonics.ButtonText = "Select";
            this.m_selectHarmonics.Caption = "";
            this.m_selectHarmonics.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_selectHarmonics.Location = new System.Drawing.Point(680, 544);
            this.m_selectHarmonics.Name = "m_selectHarmonics";
            this.m_selectHarmonics.Size = new System.Drawing.Size(72, 28);
            this.m_selectHarmonics.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ConfigSize;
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
            this.m_labelHarmonics.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelHarmonics.Location = new System.Drawing.Point(758, 486);
            this.m_labelHarmonics.Name = "m_labelHarmonics";
            this.m_labelHarmonics.Size = new System.Drawing.Size(104, 16);
            this.m_labelHarmonics.TabIndex = 52;
            this.m_labelHarmonics.Text = "Harmonics";
            this.m_labelHarmonics.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_harmonics
            // 
            this.m_harmonics.BackColor = System.Drawing.Color.Transparent;
            this.m_harmonics.Caption = "";
            this.m_harmonics.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ConfigCaption;
            this.m_harmonics.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_harmonics.Items = new string[] {
        "All",
        "Even",
        "Odd"};
            this.m_harmonics.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ConfigCaption;
            this.m_harmonics.Location = new System.Drawing.Point(774, 513);
            this.m_harmonics.Name = "m_harmonics";
            this.m_harmonics.SelectedIndex = 0;
            this.m_harmonics.Size = new System.Drawing.Size(72, 22);
            this.m_harmonics.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ListFit;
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
            this.m_view.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Set;
            this.m_view.BackColor = System.Drawing.Color.Transparent;
            this.m_view.ButtonImageList = null;
            this.m_view.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.NoLabel;
            this.m_view.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Table", new System.Drawing.Point(0, 0), true, ""),
        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Graph", new System.Drawing.Point(0, 0), true, "")});
            this.m_view.Caption = "View";
            this.m_view.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_view.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.VerticalWithCaption;
            this.m_view.Location = new System.Drawing.Point(720, 346);
            this.m_view.Name = "m_view";
            this.m_view.Size = new System.Drawing.Size(192, 56);
            this.m_view.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ConfigSize;
            this.m_view.TabIndex = 57;
            this.m_view.Text = "PWR:Result:CurrentHarmonics:View";
            this.m_view.UICurrentEnum = 0;
            this.m_view.UICurrentStringValue = null;
            this.m_view.UIParamID = null;
            this.m_view.UIParamIndex = 0;
            this.m_view.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_view_ButtonClicked);
            // 
            // m_units
            // 
            this.m_units.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Set;
            this.m_units.BackColor = System.Drawing.Color.Transparent;
            this.m_units.ButtonImageList = null;
            this.m_units.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.NoLabel;
            this.m_units.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("dBuA", new System.Drawing.Point(0, 0), true, ""),
        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("A", new System.Drawing.Point(0, 0), true, "")});
            this.m_units.Caption = "Units";
            this.m_units.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_units.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.VerticalWithCaption;
            this.m_units.Location = new System.Drawing.Point(720, 417);
            this.m_units.Name = "m_units";
            this.m_units.Size = new System.Drawing.Size(192, 56);
            this.m_units.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ConfigSize;
            this.m_units.TabIndex = 58;
            this.m_units.Text = "PWR:Result:CurrentHarmonics:Units";
            this.m_units.UICurrentEnum = 0;
            this.m_units.UICurrentStringValue = null;
            this.m_units.UIParamID = null;
            this.m_units.UIParamIndex = 0;
            this.m_units.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_units_ButtonClicked);
            // 
            // m_margin
            // 
            this.m_margin.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Set;
            this.m_margin.BackColor = System.Drawing.Color.Transparent;
            this.m_margin.ButtonImageList = null;
            this.m_margin.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.NoLabel;
            this.m_margin.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Diff", new System.Drawing.Point(0, 0), true, ""),
        new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("% of F", new System.Drawing.Point(0, 0), true, "")});
            this.m_margin.Caption = "Margin";
            this.m_margin.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_margin.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.VerticalWithCaption;
            this.m_margin.Location = new System.Drawing.Point(720, 548);
            this.m_margin.Name = "m_margin";
            this.m_margin.Size = new System.Drawing.Size(192, 56);
            this.m_margin.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ConfigSize;
            this.m_margin.TabIndex = 59;
            this.m_margin.Text = "PWR:Result:CurrentHarmonics:Margin";
            this.m_margin.UICurrentEnum = 0;
            this.m_margin.UICurrentStringValue = null;
            this.m_margin.UIParamID = null;
            this.m_margin.UIParamIndex = 0;
            this.m_margin.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_margin_ButtonClicked);
            // 
            // m_plotSaveControl
            // 
            this.m_plotSaveControl.BackColor = System.Drawing.Color.Transparent;
            this.m_plotSaveControl.Location = new System.Drawing.Point(728, 632);
            this.m_plotSaveControl.Name = "m_plotSaveControl";
            this.m_plotSaveControl.Size = new System.Drawing.Size(152, 48);
            this.m_plotSaveControl.TabIndex = 60;
            this.m_plotSaveControl.OnSaveButtonClick += new Zalrotor.Scope.Applications.PWR.View.PlotSaveControl.SaveButtonClick(this.m_plotSaveControl_OnSaveButtonClick);
            // 
            // m_mainResultsGrid
            // 
            this.m_mainResultsGrid.AutoSizeMinHeight = 10;
            this.m_mainResultsGrid.AutoSizeMinWidth = 10;
            this.m_mainResultsGrid.AutoStretchColumnsToFitWidth = false;
            this.m_mainResultsGrid.AutoStretchRowsToFitHeight = false;
            this.m_mainResultsGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.m_mainResultsGrid.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
            this.m_mainResultsGrid.CustomSort = false;
            this.m_mainResultsGrid.GridToolTipActive = true;
            this.m_mainResultsGrid.Location = new System.Drawing.Point(26, 64);
            this.m_mainResultsGrid.Name = "m_mainResultsGrid";
            this.m_mainResultsGrid.Size = new System.Drawing.Size(658, 658);
            this.m_mainResultsGrid.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)((((((((((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tab | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.ShiftTab)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlTab)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Esc)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Return)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Delete)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Arrows)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlArrows)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlEnter)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Space)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.PageUpDown)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlC)));
            this.m_mainResultsGrid.TabIndex = 4;
            this.m_mainResultsGrid.Text = "beltaraGrid1";
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine1.Location = new System.Drawing.Point(682, 619);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(250, 1);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 61;
            // 
            // m_labelAmendment
            // 
            this.m_labelAmendment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelAmendment.Location = new System.Drawing.Point(758, 225);
            this.m_labelAmendment.Name = "m_labelAmendment";
            this.m_labelAmendment.Size = new System.Drawing.Size(104, 21);
            this.m_labelAmendment.TabIndex = 62;
            this.m_labelAmendment.Text = "Amendment 14";
            this.m_labelAmendment.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_labelAmendment.Visible = false;
            // 
            // m_labelAvgH
            // 
            this.m_labelAvgH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_labelAvgH.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_labelAvgH.Location = new System.Drawing.Point(10, 32);
            this.m_labelAvgH.Name = "m_labelAvgH";
            this.m_labelAvgH.Size = new System.Drawing.Size(328, 23);
            this.m_labelAvgH.TabIndex = 63;
            this.m_labelAvgH.Text = "           Average Filtered Harmonics";
            this.m_labelAvgH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_labelAvgH.Visible = false;
            // 
            // m_labelPeakH
            // 
            this.m_labelPeakH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_labelPeakH.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_labelPeakH.Location = new System.Drawing.Point(338, 32);
            this.m_labelPeakH.Name = "m_labelPeakH";
            this.m_labelPeakH.Size = new System.Drawing.Size(329, 23);
            this.m_labelPeakH.TabIndex = 65;
            this.m_labelPeakH.Text = "Peak Filtered Harmonics              ";
            this.m_labelPeakH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_labelPeakH.Visible = false;
            // 
            // CurrentHarmonicsResultsOCW
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1000, 750);
            this.Controls.Add(this.m_mainResultsGrid);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "CurrentHarmonicsResultsOCW";
            this.Text = "CurrentHarmonicsResultsOCW";
            this.Controls.SetChildIndex(this.m_XYPlotCWPanel, 0);
            this.Controls.SetChildIndex(this.m_objOCWCloseButton, 0);
            this.Controls.SetChildIndex(this.m_objCWGripper, 0);
            this.Controls.SetChildIndex(this.m_mainResultsGrid, 0);
            this.m_XYPlotCWPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion		

        #region private_methods

        /// <summary>
        /// Checks the default button in each of the three pads. None of the three texts is Mask, so
        /// LocateControls does not call the view handler from here.
        /// </summary>
        private void InitDefaultButtons()
        {
            LocateControls(m_view, "Table", true);
            LocateControls(m_units, "dBuA", true);
            LocateControls(m_margin, "Diff", true);
        }

        /// <summary>
        /// Walks the pad's child controls and sets Checked on each BeltaraRadioButton whose
        /// ButtonText equals buttonText. The match is exact and case-sensitive. Buttons that do not
        /// match are not touched by this method, and nothing happens when no button matches.
        /// </summary>
        private void LocateControls(Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad beltaraButtonPad, string buttonText, bool bChecked)
        {
            foreach (Control childControl in beltaraButtonPad.Controls)
            {
                if (childControl is Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)
                {
                    Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton objBeltaraRadioButton = (Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)childControl;

                    if (objBeltaraRadioButton.ButtonText.Equals(buttonText))
                    {
                        objBeltaraRadioButton.Checked = bChecked;
                        // Only checking the Mask button runs the view handler directly. Table is
                        // assumed to be the state already shown.
                        if (buttonText.Equals("Mask"))
                        {
                            m_view_ButtonClicked(objBeltaraRadioButton, new EventArgs());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets Enabled on the pad and also on each of its radio buttons one by one. The Table view
        /// turns them on, while the Graph and Mask views turn them off because the margin only
        /// changes the table values.
        /// </summary>
        private void EnableMarginButtonPad(bool bEnabled)
        {
            m_margin.Enabled = bEnabled;
            foreach (Control childControl in m_margin.Controls)
            {
                if (childControl is Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)
                {
                    Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton objBeltaraRadioButton = (Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)childControl;
                    objBeltaraRadioButton.Enabled = bEnabled;
                }
            }
        }

        /// <summary>
        /// Replaces the short button texts Diff and "% of F" with longer captions. Once the texts
        /// are blank, neither m_margin_ButtonClicked nor LocateControls finds "Diff" by its text
        /// any more.
        /// </summary>
        private void SetMarginButtonPadCaptions()
        {
            foreach (Control childControl in m_margin.Controls)
            {
                if (childControl is Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)
                {
                    Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton objBeltaraRadioButton = (Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)childControl;
                    if (objBeltaraRadioButton.ButtonText.Equals("Diff"))
                    {
                        // Each caption is matched on its original button text, and that text is
                        // cleared afterwards. A second call therefore finds no match and changes
                        // nothing.
                        objBeltaraRadioButton.ButtonText = "";
                        objBeltaraRadioButton.Caption = "Difference";
                    }
                    else if (objBeltaraRadioButton.ButtonText.Equals("% of F"))
                    {
                        objBeltaraRadioButton.ButtonText = "";
                        objBeltaraRadioButton.Caption = "% Of Fundamental";
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the five-column grid: Harmonic, Value, Limit, Margin and Result. Every cell is
        /// replaced with a new non-editable text cell holding "0.0", which also clears the
        /// Pass/Fail colors set earlier. Row 0 then gets the header texts.
        /// </summary>
        private  void InitMainGrid()
		{
            if( m_mainResultsGrid != null )
			{
                m_mainResultsGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				// The row count comes from m_nNumberOfRows, which RecreateMainGrid sets just
				// before calling this method (41 or 51 for All, 21 or 26 for Even or Odd).
				m_mainResultsGrid.RowsCount = m_nNumberOfRows;
				m_mainResultsGrid.ColumnsCount = m_nNumberOfColumns;				
                m_mainResultsGrid.Height = m_nMainGridHeight;
                m_mainResultsGrid.Top = m_nMainGridTop;

				// Row 0, the header row, is the only fixed row, and clicks select whole columns
				// one at a time.
				m_mainResultsGrid.FixedRows = 1;               							
				m_mainResultsGrid.Selection.SelectionMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSelectionMode.Column;
				m_mainResultsGrid.Selection.EnableMultiSelection = false;

				for(int nCol=0;nCol<m_mainResultsGrid.ColumnsCount;nCol++)
				{
					// The widths come from a fifth of the grid width, minus 6 px for the first
					// column and 3 px for the rest. For example, a width of 658 gives 658/5 = 131,
					// so the first column is 125 px and the other four are 128 px each, 637 px in
					// all.
					if( nCol == 0 )
						m_mainResultsGrid.Columns[nCol].Width = m_mainResultsGrid.Width/5 - 6;
					else
						m_mainResultsGrid.Columns[nCol].Width = m_mainResultsGrid.Width/5 - 3;

					for(int nRow=0;nRow<m_mainResultsGrid.RowsCount;nRow++)
					{
						// Each row is one twentieth of the grid height, so about 20 rows are
						// visible and the rest scroll.
						m_mainResultsGrid.Rows[nRow].Height = m_mainResultsGrid.Height / 20;
						// New cell, visual model and data model objects are made for every
						// position on each rebuild. A color or value from the previous layout
						// therefore cannot carry over into the new one.
						m_mainResultsGrid[nRow,nCol] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
						m_mainResultsGrid[nRow,nCol].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
						m_mainResultsGrid[nRow,nCol].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(string));
						((Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.ICellVirtual)m_mainResultsGrid[nRow,nCol]).DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.None;
						m_mainResultsGrid[nRow,nCol].Value = "0.0";

						((Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.ICellVirtual)m_mainResultsGrid[nRow,nCol]).VisualModel.Font =
							new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))),
							System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
					}					
				}

                m_mainResultsGrid[0,0].Value = "Harmonic";
                m_mainResultsGrid[0,1].Value = "Value";
                m_mainResultsGrid[0,2].Value = "Limit";
                m_mainResultsGrid[0,3].Value = "Margin";
                m_mainResultsGrid[0,4].Value = "Result";
			}
		}

        /// <summary>
        /// Rebuilds the grid with eight columns: the harmonic number, then measured Value, Limit
        /// and Margin, then the filtered Value, Limit and Margin, and finally Result. The header
        /// row repeats Value, Limit and Margin for the two groups, and the Average and Peak labels
        /// above the grid tell the groups apart.
        /// </summary>
        private void InitMainAmendmentGrid()
        {
            if (m_mainResultsGrid != null)
            {
                // The amendment grid is shifted down and shortened by the height of the
                // Average/Peak caption labels, so those labels fit above it.
                m_mainResultsGrid.Height = m_nMainGridHeight - m_labelAvgH.Height;
                // For example, with a base top of 64, a base height of 658 and the 23 px label
                // height set in InitializeComponent, the grid sits at top 87 and is 635 px tall.
                m_mainResultsGrid.Top = m_nMainGridTop + m_labelAvgH.Height;
                m_mainResultsGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                m_mainResultsGrid.RowsCount = m_nNumberOfRows;
                m_mainResultsGrid.ColumnsCount = 8;


                // The first column gets 14.2% of the width and the others 12% each. For a width of
                // 658, that is 93 px plus seven columns of 78 px, 639 px in all.
                for (int nCol = 0; nCol < m_mainResultsGrid.ColumnsCount; nCol++)
                {
                    if (nCol == 0)
                        m_mainResultsGrid.Columns[nCol].Width = (int)(m_mainResultsGrid.Width * 0.142);
                    else if (nCol == 7)
                        m_mainResultsGrid.Columns[nCol].Width = (int)(m_mainResultsGrid.Width * 0.12);
                    else
                        m_mainResultsGrid.Columns[nCol].Width = (int)(m_mainResultsGrid.Width * 0.120);

                    for (int nRow = 0; nRow < m_mainResultsGrid.RowsCount; nRow++)
                    {
                        m_mainResultsGrid.Rows[nRow].Height = m_mainResultsGrid.Height / 20;
                        m_mainResultsGrid[nRow, nCol] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
                        m_mainResultsGrid[nRow, nCol].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                        m_mainResultsGrid[nRow, nCol].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(string));
                        ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.ICellVirtual)m_mainResultsGrid[nRow, nCol]).DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.None;
                        m_mainResultsGrid[nRow, nCol].Value = "0.0";

                        ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.ICellVirtual)m_mainResultsGrid[nRow, nCol]).VisualModel.Font =
                            new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))),
                            System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                    }
                }

                m_mainResultsGrid[0, 0].Value = "Harmonic";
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
		/// Builds the summary grid with field names in column 0 and values in column 1.
		/// DisplayResultGridValues later writes rows 1 to 7 of column 1 by fixed position, so the
		/// row order here and there must match.
		/// </summary>
		private void InitResultsGrid()
		{
            if (m_resultGridSmall != null)
			{
                m_resultGridSmall.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                m_resultGridSmall.RowsCount = 8;
				m_resultGridSmall.ColumnsCount = 2;

				for(int nCol=0;nCol<m_resultGridSmall.ColumnsCount;nCol++)
				{
					// For the designer width of 204 px, the columns come to 102 px and 100 px. A
					// 23 px header plus seven 17 px rows adds up to 142 px, which fits inside the
					// 145 px height.
					if( nCol == 0 )
						m_resultGridSmall.Columns[nCol].Width = (int) (m_resultGridSmall.Width * 0.5);
					else
						m_resultGridSmall.Columns[nCol].Width = (int) (m_resultGridSmall.Width * 0.492);

					for(int nRow=0;nRow<m_resultGridSmall.RowsCount;nRow++)
					{
						if( nRow == 0 )
							m_resultGridSmall.Rows[nRow].Height = 23;
						else
							m_resultGridSmall.Rows[nRow].Height = 17;

						m_resultGridSmall[nRow,nCol] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
						m_resultGridSmall[nRow,nCol].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
						m_resultGridSmall[nRow,nCol].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(string));
						((Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.ICellVirtual)m_resultGridSmall[nRow,nCol]).DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.None;
						m_resultGridSmall[nRow,nCol].Value = "0.0";

						((Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.ICellVirtual)m_resultGridSmall[nRow,nCol]).VisualModel.Font =
							new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))),
							System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
					}					
				}

                m_resultGridSmall[0,0].Value = "Field";
                m_resultGridSmall[0,1].Value = "Value";

                m_resultGridSmall[1,0].Value = "Class";
                m_resultGridSmall[2,0].Value = "V-THD";
                m_resultGridSmall[3,0].Value = "I-THD";
                m_resultGridSmall[4,0].Value = "Line Frequency";
                m_resultGridSmall[5,0].Value = "Vrms";
                m_resultGridSmall[6,0].Value = "Irms";
                m_resultGridSmall[7,0].Value = "True Power";
			}
		}

        /// <summary>
        /// Creates the POHC grid in code at a fixed position on the form: four rows of 18 px (72 px
        /// in the 75 px height) and two columns of 99 px. Row 0 holds the headers, and rows 1 to 3
        /// are filled by DisplayAmendmentResultGridValues.
        /// </summary>
        private void InitAmendmentResultGrid()
        {           
            m_amendmentResultsGrid = new Applications.UI.CommonControls.Grid.BeltaraGrid();                     
            m_amendmentResultsGrid.AutoSizeMinHeight = 10;
            m_amendmentResultsGrid.AutoSizeMinWidth = 10;
            m_amendmentResultsGrid.AutoStretchColumnsToFitWidth = false;
            m_amendmentResultsGrid.AutoStretchRowsToFitHeight = false;
            m_amendmentResultsGrid.ContextMenuStyle = Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
            m_amendmentResultsGrid.CustomSort = false;            
            m_amendmentResultsGrid.GridToolTipActive = true;
            m_amendmentResultsGrid.Location = new System.Drawing.Point(728, 280);
            m_amendmentResultsGrid.Name = "m_amendmentResultsGrid";
            m_amendmentResultsGrid.Size = new System.Drawing.Size(204, 75);
            m_amendmentResultsGrid.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)((((((((((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tab | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.ShiftTab)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlTab)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Esc)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Return)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Delete)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Arrows)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlArrows)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlEnter)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Space)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.PageUpDown)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlC)));
            m_amendmentResultsGrid.TabIndex = 40;
            m_amendmentResultsGrid.Text = "PWR:Result:CurrentHarmonics:AmendmentResultGrid";
            m_amendmentResultsGrid.Enabled = false;
            // The grid goes on the form itself, not into m_XYPlotCWPanel. That placement is why
            // InitGridSelectionProperties later picks it up and why AmendmentUIHelper can raise it
            // with BringToFront.
            this.Controls.Add(m_amendmentResultsGrid);            

            if ( m_amendmentResultsGrid != null)
            {
                m_amendmentResultsGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                m_amendmentResultsGrid.RowsCount = 4;
                m_amendmentResultsGrid.ColumnsCount = 2;

                for (int nCol = 0; nCol < m_amendmentResultsGrid.ColumnsCount; nCol++)
                {
                    m_amendmentResultsGrid.Columns[nCol].Width = (int)(m_amendmentResultsGrid.Width * 0.49);
                    for (int nRow = 0; nRow < m_amendmentResultsGrid.RowsCount; nRow++)
                    {
                        m_amendmentResultsGrid.Rows[nRow].Height = 18;
                        m_amendmentResultsGrid[nRow, nCol] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
                        m_amendmentResultsGrid[nRow, nCol].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                        m_amendmentResultsGrid[nRow, nCol].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(string));
                        ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.ICellVirtual)m_amendmentResultsGrid[nRow, nCol]).DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.None;
                        m_amendmentResultsGrid[nRow, nCol].Value = "0.0";

                        ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.ICellVirtual)m_amendmentResultsGrid[nRow, nCol]).VisualModel.Font =
                            new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))),
                            System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                    }
                }

                m_amendmentResultsGrid[0, 0].Value = "Field";
                m_amendmentResultsGrid[0, 1].Value = "Value";

                m_amendmentResultsGrid[1, 0].Value = "POHC Value";
                m_amendmentResultsGrid[2, 0].Value = "POHC Limit";
                m_amendmentResultsGrid[3, 0].Value = "POHC Result";
            }
        }

        /// <summary>
        /// Creates the mask result grid with three rows of 18 px (54 px in the 57 px height). The
        /// columns take 56% and 43.2% of 203 px, which comes to 113 px and 87 px.
        /// </summary>
        private void InitMaskResultGrid()
        {
            m_objMaskResultsGrid = new Applications.UI.CommonControls.Grid.BeltaraGrid();            
            m_objMaskResultsGrid.AutoSizeMinHeight = 10;
            m_objMaskResultsGrid.AutoSizeMinWidth = 10;
            m_objMaskResultsGrid.AutoStretchColumnsToFitWidth = false;
            m_objMaskResultsGrid.AutoStretchRowsToFitHeight = false;
            m_objMaskResultsGrid.ContextMenuStyle = Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
            m_objMaskResultsGrid.CustomSort = false;
            m_objMaskResultsGrid.GridToolTipActive = true;
            m_objMaskResultsGrid.Location = new System.Drawing.Point(712, 64);
            m_objMaskResultsGrid.Name = "m_MaskResultsGrid";
            m_objMaskResultsGrid.Size = new System.Drawing.Size(203, 57);
            m_objMaskResultsGrid.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)((((((((((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tab | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.ShiftTab)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlTab)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Esc)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Return)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Delete)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Arrows)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlArrows)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlEnter)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Space)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.PageUpDown)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlC)));
            m_objMaskResultsGrid.TabIndex = 40;
            m_objMaskResultsGrid.Text = "PWR:Result:CurrentHarmonics:MaskResultGrid";
            m_objMaskResultsGrid.Enabled = false;
            // Placed in the caption panel at nearly the same spot as the summary grid.
            // ShowMaskViewItems swaps the two by visibility instead of moving either one.
            this.m_XYPlotCWPanel.Controls.Add(m_objMaskResultsGrid);

            if (m_objMaskResultsGrid != null)
            {
                m_objMaskResultsGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                m_objMaskResultsGrid.RowsCount = 3;
                m_objMaskResultsGrid.ColumnsCount = 2;

                for (int nCol = 0; nCol < m_objMaskResultsGrid.ColumnsCount; nCol++)
                {
                    if (nCol == 0)
                        m_objMaskResultsGrid.Columns[nCol].Width = (int)(m_objMaskResultsGrid.Width * 0.56);
                    else
                        m_objMaskResultsGrid.Columns[nCol].Width = (int)(m_objMaskResultsGrid.Width * 0.432);

                    for (int nRow = 0; nRow < m_objMaskResultsGrid.RowsCount; nRow++)
                    {
                        m_objMaskResultsGrid.Rows[nRow].Height = 18;
                        m_objMaskResultsGrid[nRow, nCol] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
                        m_objMaskResultsGrid[nRow, nCol].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                        m_objMaskResultsGrid[nRow, nCol].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(string));
                        ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.ICellVirtual)m_objMaskResultsGrid[nRow, nCol]).DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.None;
                        m_objMaskResultsGrid[nRow, nCol].Value = "0.0";

                        ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.ICellVirtual)m_objMaskResultsGrid[nRow, nCol]).VisualModel.Font =
                            new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))),
                            System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                    }
                }

                m_objMaskResultsGrid[0, 0].Value = "Field";
                m_objMaskResultsGrid[0, 1].Value = "Value";

                m_objMaskResultsGrid[1, 0].Value = "True Power";
                m_objMaskResultsGrid[2, 0].Value = "Class D Detected";
            }
        }

        /// <summary>
        /// Sets the visibility of the Average/Peak labels, the Amendment 14 label and the POHC grid
        /// from the standard, the filter flag and m_strViewType. For Amendment 14 the POHC grid is
        /// shown in every view, while the Average/Peak labels are shown only above the filtered
        /// table.
        /// </summary>
        private void AmendmentUIHelper()
        {
            // In table view, the Average and Peak caption labels only make sense above the
            // eight-column filtered grid, so they are hidden in the other views.
            if( m_strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14) && m_bFilterEnabled )
            {
                if (m_strViewType.Equals("Table"))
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

                // BringToFront keeps the POHC grid, which lives on the form, above the panel and
                // plot controls that share its area.
                m_amendmentResultsGrid.Visible = true;
                m_amendmentResultsGrid.BringToFront();
                m_labelAmendment.Visible = true;
                m_labelAmendment.BringToFront();
            }			
            else if( m_strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14) && !m_bFilterEnabled  )
            {
                m_labelAvgH.Visible = false;
                m_labelPeakH.Visible = false;
                m_labelAmendment.Visible = true;
                m_labelAmendment.BringToFront();
                m_amendmentResultsGrid.Visible = true;
                m_amendmentResultsGrid.BringToFront();
            }
            else
            {
                // For any standard other than Amendment 14, every Amendment 14 item is hidden, and
                // the POHC grid is also sent to the back.
                m_labelAvgH.Visible = false;
                m_labelPeakH.Visible = false;
                m_labelAmendment.Visible = false;
                m_amendmentResultsGrid.Visible = false;
                m_amendmentResultsGrid.SendToBack();
            }                
        }

        /// <summary>
        /// Switches views by the clicked button's text. Each branch records m_strViewType, raises
        /// either the table or the plot grid, sets the margin pad and the side controls, and then
        /// lets AmendmentUIHelper place the Amendment 14 items for the new view.
        /// </summary>
        private void m_view_ButtonClicked(object p_objParent, EventArgs e)
        {
            string strButtonName = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;
            if (strButtonName.Equals("Table"))
            {
                // In the Table view, nothing new is drawn. The table already holds the values from
                // the last RefreshResultsGrid.
                m_strViewType = "Table";

                m_XYPlotGrid.Visible = false;
                m_XYPlotGrid.SendToBack();
                m_mainResultsGrid.Visible = true;
                m_mainResultsGrid.BringToFront();

                EnableMarginButtonPad(true);

                ShowMaskViewItems(true);
                m_plotSaveControl.ImageButtonHandle.Enabled = false;

            }
            else if (strButtonName.Equals("Mask"))
            {
                // The Mask branch does not change the image-save button. It keeps the state left
                // by the previous view, although ShowMaskViewItems(false) hides the save control
                // anyway.
                m_strViewType = "Mask";

                if (m_algorithm != null)
                {
                    // The plot is drawn first and the mask grid is filled second. If no algorithm
                    // is loaded, the view still switches but shows whatever the bitmap held
                    // before.
                    DrawCHMaskPlot();
                    DisplayMaskResultGridValues();                   
                }                
                EnableMarginButtonPad(false);            
                ShowMaskViewItems(false);
                m_XYPlotGrid.Visible = true;                
                m_mainResultsGrid.Visible = false;
                m_mainResultsGrid.SendToBack();
                m_XYPlotGrid.BringToFront();

            }
            else
            {
                // Any text other than Table or Mask, which in practice is Graph, selects the bar
                // graph. The view type stored for it is "Plot", not "Graph".
                m_strViewType = "Plot";

                m_plotSaveControl.ImageButtonHandle.Enabled = true;
                if (m_algorithm != null)
                    DrawCHPlots();

                EnableMarginButtonPad(false);
                ShowMaskViewItems(true);
                m_XYPlotGrid.Visible = true;
                m_mainResultsGrid.Visible = false;
                m_mainResultsGrid.SendToBack();
                m_XYPlotGrid.BringToFront();
            }
            AmendmentUIHelper();

            this.Invalidate(true);
            this.Update();
        }

        /// <summary>
        /// Draws the bar graph into the off-screen bitmap: it works out the bar geometry and
        /// m_dBarScale, clears the bitmap, draws four grid lines and one bar group per harmonic
        /// that passes the filter, copies the bitmap to the plot grid and adds the annotations. The
        /// value, limit and status arrays must hold at least 40 entries (50 for MIL).
        /// </summary>
        private void DrawCHPlots()
        {
            string strConstantThresholdWarning = "The measured Harmonic value(s) are low.\nYou may not be able to see those values properly.";
            int numOfHarmonics;
            // amendmentAlgo is non-null only when the loaded algorithm is the Amendment 14 type.
            // It is read only inside the branches for Amendment 14 with the filter, which are
            // meant for that algorithm.
            CurrentHarmonicsIECA14Algorithm amendmentAlgo = m_algorithm as CurrentHarmonicsIECA14Algorithm;
            if (m_strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
                numOfHarmonics = 50;
            else
                numOfHarmonics = 40;

            int nP = XYPlotConstants_Fields.WIDTH;
            int nQ = XYPlotConstants_Fields.HEIGHT;
            // Bars are laid out in equal slots of WIDTH / numOfHarmonics pixels, and 60% of each
            // slot is bar. For example, with WIDTH 600 and 40 harmonics, each slot is 15 px, the
            // bar is 9 px and the gap is 6 px. Integer division truncates both values, so a few
            // pixels on the right may stay unused.
            m_nBarWidth = (int)(0.6 * nP / numOfHarmonics);
            m_nBarGap = nP / numOfHarmonics - m_nBarWidth;

            m_objBmpGraphics.Clear(System.Drawing.Color.Black);

            if(m_strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14) && m_bFilterEnabled )
            {                
                // below to auto-scale the results from the column corresponding to the maximum harmonic filtered result.                
                m_dBarScale = GetMax(m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[0], m_algorithm.CurrentHarmonicsLimitValuesAsArray[0]);
                // This line compares element 0 of the filtered-limit array against itself. Element
                // 0 of the filtered values is only included by the loop below, which starts at 1.
                m_dBarScale = GetMax(m_dBarScale, GetMax(amendmentAlgo.CurrentHarmonicsA14FilLimitValuesAsArray[0], amendmentAlgo.CurrentHarmonicsA14FilLimitValuesAsArray[0]));

                // In this branch the scale also covers the filtered values and filtered limits, so
                // the measured bars and the filtered bars share one vertical scale.
                double dMaxValue = 0.0;
                // The loop starts at 1 because element 0 was already folded into the scale above.
                // dMaxValue, however, never looks at element 0, so the fundamental is left out of
                // the low-value test.
                for (int nHrmnc = 1; nHrmnc < numOfHarmonics; nHrmnc++)
                {
                    m_dBarScale = GetMax(m_dBarScale, GetMax(m_algorithm.CurrentHarmonicsLimitValuesAsArray[nHrmnc], m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[nHrmnc]));
                    m_dBarScale = GetMax(m_dBarScale, GetMax(amendmentAlgo.CurrentHarmonicsA14FilLimitValuesAsArray[nHrmnc], amendmentAlgo.CurrentHarmonicsA14FilValuesAsArray[nHrmnc]));

                    // Get maximum measured value.
                    dMaxValue = GetMax(dMaxValue, m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[nHrmnc]);
                    // The low-value test looks at both measured and filtered values but never at
                    // the limits, which only enter the scale.
                    dMaxValue = GetMax(dMaxValue, amendmentAlgo.CurrentHarmonicsA14FilValuesAsArray[nHrmnc]);
                }

                // The low-value warning fires when every measured harmonic is below 1% of the
                // scale maximum. m_bShowWarning limits it to once per InitResultsData call, so
                // redraws from filter, unit or view changes do not repeat it. The flag is cleared
                // even in stress mode, where no dialog is shown.
                if (m_bShowWarning && dMaxValue < m_dBarScale / 100)
                {
                    // In stress mode the dialog is skipped and no user input is needed, but the
                    // flag below is still cleared.
                    if (!PWR2App.Application.InStressMode)
                    {
                        BeltaraMessageNotifier objBeltaraMessageNotifier = BeltaraMessageNotifier.GetNotifier;
                        objBeltaraMessageNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm, Zalrotor.Scope.UI.Constants.ErrorDialogType.NotifierDialog,
                                                                strConstantThresholdWarning, null, Zalrotor.Scope.UI.Constants.ErrorIcons.WarningIcon,
                                                                String.Empty, String.Empty, -1, null, true);
                    }
                    m_bShowWarning = false;
                }
                // Scale up bars with a value 1.25, to give some space in above maximum measured value.
                m_dBarScale = nQ / (m_dBarScale * 1.25f);
            }
            else
            {                
                // below to auto-scale the results from the column corresponding to the maximum harmonic. (Dpreciated for Amd14 )
                m_dBarScale = GetMax(m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[0], m_algorithm.CurrentHarmonicsLimitValuesAsArray[0]);
                // The scale first gathers the largest limit or measured value. After the warning
                // check it becomes pixels per unit, nQ / (max × 1.25). For example, with HEIGHT
                // 500 and a largest value of 80, the scale is 500 / 100 = 5, so the bar for 80 is
                // 400 px tall and 100 px stay free above it. If every value and limit is 0, the
                // divisor is 0 and the scale becomes infinite.
                double dMaxValue = 0.0;
                for (int nHrmnc = 1; nHrmnc < numOfHarmonics; nHrmnc++)
                {
                    m_dBarScale = GetMax(m_dBarScale, GetMax(m_algorithm.CurrentHarmonicsLimitValuesAsArray[nHrmnc], m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[nHrmnc]));
                    // Only measured values count toward dMaxValue here. A tall limit raises the
                    // scale but cannot stop the warning.
                    dMaxValue = GetMax(dMaxValue, m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[nHrmnc]);
                }
                // For example, if the largest limit is 200 and every measured harmonic above the
                // fundamental is below 2, the bars would be under 1% of the plot height, so the
                // warning is shown.
                if (m_bShowWarning && dMaxValue < m_dBarScale / 100)
                {
                    if (!PWR2App.Application.InStressMode)
                    {
                        BeltaraMessageNotifier objBeltaraMessageNotifier = BeltaraMessageNotifier.GetNotifier;
                        objBeltaraMessageNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm, Zalrotor.Scope.UI.Constants.ErrorDialogType.NotifierDialog,
                                                                strConstantThresholdWarning, null, Zalrotor.Scope.UI.Constants.ErrorIcons.WarningIcon,
                                                                String.Empty, String.Empty, -1, null, true);
                    }
                    m_bShowWarning = false;
                }
                // Scale up bars with a value 1.25, to give some space in above maximum measured value.
                m_dBarScale = nQ / (m_dBarScale * 1.25f);
            
            }



            // The four white lines fall at nQ/5 × i, with the integer division done first. For
            // HEIGHT 500 they sit at 100, 200, 300 and 400 px, the same spacing DrawAnnotations
            // uses for its Y tick labels.
            System.Drawing.Pen plotPen = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.White), 1);
            for (int i = 1; i < 5; i++)
            {
                m_objBmpGraphics.DrawLine(plotPen, 0, nQ / 5 * i, nP, nQ / 5 * i);
            }

            // Index i holds harmonic i+1. Each group starts at x = 8 + (bar width + gap) × i. For
            // example, with a 15 px slot, index 3 begins at 8 + 45 = 53 px.
            for (int i = 0; i < numOfHarmonics; i++)
            {
                // m_nHarmonicsFilter follows the drop-down index: 0 means All, 1 means Even, 2
                // means Odd. Element i holds harmonic i+1, so Even keeps odd indices and Odd keeps
                // even indices.
                if (m_nHarmonicsFilter == 1 && i % 2 == 1 || m_nHarmonicsFilter == 2 && i % 2 == 0 || m_nHarmonicsFilter == 0)
                {
                    // Inside each group, the grey limit bar goes down first, the colored value bar
                    // is drawn over it, and a 1 px yellow mark at the limit height goes on top. In
                    // the two-bar layout, the second bar starts 3 + 2 = 5 px to the right of the
                    // first.
                    if (m_strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14) && m_bFilterEnabled)
                    {                                                
                        // In the filtered Amendment 14 graph, each slot holds two 3 px bars with a
                        // 2 px gap between them. The first bar is the measured value and the
                        // second is the filtered value. Their fixed widths do not follow
                        // m_nBarWidth.
                        m_nTwoBarGap = 2;
                        // These fixed sizes fit inside a slot only when the slot is at least 8 px
                        // wide. With 40 harmonics that means WIDTH must be at least 320.
                        m_nTwoBarWidth = 3;

                                                
                        // 2 Bars are drawn for IECA14 ( 1 for actual measured harmonic and another for filtered harmonic)

                        // Grey Bar ( corosponds to limit)
                        m_objBmpGraphics.FillRectangle(
                            new System.Drawing.SolidBrush(System.Drawing.Color.Gray),
                            8 + (m_nBarWidth + m_nBarGap) * i, nQ - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsLimitValuesAsArray[i]),
                            m_nTwoBarWidth, (int)(m_dBarScale * m_algorithm.CurrentHarmonicsLimitValuesAsArray[i]));

                                                                                                                        
                        // Grey Bar ( corresponds to Limit for filtered )
                        m_objBmpGraphics.FillRectangle(
                            new System.Drawing.SolidBrush(System.Drawing.Color.Gray),
                            8 + (m_nBarWidth + m_nBarGap) * i + (m_nTwoBarWidth + m_nTwoBarGap), nQ - (int)(m_dBarScale *  amendmentAlgo.CurrentHarmonicsA14FilLimitValuesAsArray[i]),
                            m_nTwoBarWidth, (int)(m_dBarScale * amendmentAlgo.CurrentHarmonicsA14FilLimitValuesAsArray[i]));

                        // Darker shade for 'No Value' ie MetaResult = NA
                        if (m_algorithm.CurrentHarmonicsPASSFAILStatusArray[i] == "-NA-")
                        {
                            // Steel Blue  ( Corresponds measured )
                            m_objBmpGraphics.FillRectangle(
                                new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, 165, 198)),
                                8 + (m_nBarWidth + m_nBarGap) * i, nQ - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]),
                                m_nTwoBarWidth, (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]));

                            // Steel Blue (Corresponds to filtered value )
                            m_objBmpGraphics.FillRectangle(
                                new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, 165, 198)),
                                8 + (m_nBarWidth + m_nBarGap) * i + (m_nTwoBarWidth + m_nTwoBarGap), nQ - (int)(m_dBarScale * amendmentAlgo.CurrentHarmonicsA14FilValuesAsArray[i]),
                                m_nTwoBarWidth, (int)(m_dBarScale * amendmentAlgo.CurrentHarmonicsA14FilValuesAsArray[i]));
                        }

                        // Red Status
                        if (m_algorithm.CurrentHarmonicsPASSFAILStatusArray[i] == "Fail")
                        {
                            // Red ( actual harmonic)
                            m_objBmpGraphics.FillRectangle(
                                new System.Drawing.SolidBrush(System.Drawing.Color.Red),
                                8 + (m_nBarWidth + m_nBarGap) * i, nQ - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]),
                                m_nTwoBarWidth, (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]));

                            // Red (filtered value)
                            m_objBmpGraphics.FillRectangle(
                                new System.Drawing.SolidBrush(System.Drawing.Color.Red),
                                8 + (m_nBarWidth + m_nBarGap) * i + (m_nTwoBarWidth + m_nTwoBarGap), nQ - (int)(m_dBarScale * amendmentAlgo.CurrentHarmonicsA14FilValuesAsArray[i]) ,
                                m_nTwoBarWidth, (int)(m_dBarScale * amendmentAlgo.CurrentHarmonicsA14FilValuesAsArray[i]));
                        }

                        // Green Status
                        if (m_algorithm.CurrentHarmonicsPASSFAILStatusArray[i] == "Pass")
                        {
                            // Green-Yellow (Actual harmonic)
                            m_objBmpGraphics.FillRectangle(
                                new System.Drawing.SolidBrush(System.Drawing.Color.GreenYellow),
                                8 + (m_nBarWidth + m_nBarGap) * i, nQ - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]),
                                m_nTwoBarWidth, (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]));

                            // Green-Yellow (filtered value)
                            m_objBmpGraphics.FillRectangle(
                                new System.Drawing.SolidBrush(System.Drawing.Color.GreenYellow),
                                8 + (m_nBarWidth + m_nBarGap) * i + (m_nTwoBarWidth + m_nTwoBarGap),  nQ - (int)(m_dBarScale * amendmentAlgo.CurrentHarmonicsA14FilValuesAsArray[i]),
                                m_nTwoBarWidth, (int)(m_dBarScale * amendmentAlgo.CurrentHarmonicsA14FilValuesAsArray[i]));

                        }

                        // Line Limits (Yellow color for harmonic and filtered)
                        m_objBmpGraphics.FillRectangle(
                                new System.Drawing.SolidBrush(System.Drawing.Color.Yellow),
                                8 + (m_nBarWidth + m_nBarGap) * i, nQ - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsLimitValuesAsArray[i]),
                                m_nTwoBarWidth, 1);

                        // The yellow marks are drawn last, at the top edge of each grey limit bar,
                        // so they stay visible even when a taller measured bar covers the limit.
                        m_objBmpGraphics.FillRectangle(
                                new System.Drawing.SolidBrush(System.Drawing.Color.Yellow),
                                8 + (m_nBarWidth + m_nBarGap) * i + (m_nTwoBarWidth + m_nTwoBarGap) , nQ - (int)(m_dBarScale * amendmentAlgo.CurrentHarmonicsA14FilLimitValuesAsArray[i]),
                                m_nTwoBarWidth, 1);
                    }
                    else
                    {
                        // Grey Bar ( corosponds to limit)
                        m_objBmpGraphics.FillRectangle(
                            new System.Drawing.SolidBrush(System.Drawing.Color.Gray),
                            8 + (m_nBarWidth + m_nBarGap) * i, nQ - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsLimitValuesAsArray[i]),
                            m_nBarWidth, (int)(m_dBarScale * m_algorithm.CurrentHarmonicsLimitValuesAsArray[i]));

                        // Darker shade for 'No Value' ie MetaResult = NA
                        if (m_algorithm.CurrentHarmonicsPASSFAILStatusArray[i] == "-NA-")
                        {
                            // Steel Blue
                            m_objBmpGraphics.FillRectangle(
                                new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, 165, 198)),
                                8 + (m_nBarWidth + m_nBarGap) * i, nQ - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]),
                                m_nBarWidth, (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]));
                        }

                        // Red Status
                        if (m_algorithm.CurrentHarmonicsPASSFAILStatusArray[i] == "Fail")
                        {
                            // The fill color comes from the status string: red for Fail,
                            // green-yellow for Pass and steel blue for -NA-. A status that matches
                            // none of these leaves only the grey limit bar and the yellow mark.
                            m_objBmpGraphics.FillRectangle(
                                new System.Drawing.SolidBrush(System.Drawing.Color.Red),
                                8 + (m_nBarWidth + m_nBarGap) * i, nQ - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]),
                                m_nBarWidth, (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]));
                        }

                        // Green Status
                        if (m_algorithm.CurrentHarmonicsPASSFAILStatusArray[i] == "Pass")
                        {
                            // Green-Yellow (Actual harmonic)
                            m_objBmpGraphics.FillRectangle(
                                new System.Drawing.SolidBrush(System.Drawing.Color.GreenYellow),
                                8 + (m_nBarWidth + m_nBarGap) * i, nQ - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]),
                                m_nBarWidth, (int)(m_dBarScale * m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[i]));
                        }

                        // Line Limits (Yellow color for harmonic)
                        m_objBmpGraphics.FillRectangle(
                                new System.Drawing.SolidBrush(System.Drawing.Color.Yellow),
                                8 + (m_nBarWidth + m_nBarGap) * i, nQ - (int)(m_dBarScale * m_algorithm.CurrentHarmonicsLimitValuesAsArray[i]),
                                m_nBarWidth, 1);
                    }
                }
            }

            // The whole graph is built off-screen and copied to the visible plot grid in one
            // DrawImage call at its full WIDTH × HEIGHT.
            m_XYPlotGrid.CreateGraphics().DrawImage(m_BmpPlot, 0, 0, nP, nQ);
            m_bPlotsInitialized = true;
            // The annotations are drawn on m_PlotPanel, outside the bitmap. m_PlotPanel_Paint
            // draws them again whenever the panel repaints.
            DrawAnnotations();
        }

        /// <summary>
        /// Draws the mask plot: it shades and outlines the mask region, draws a dashed grid, and
        /// draws the input current samples as a polyline against angle. The angle, current and mask
        /// arrays come from the IEC algorithm, the current array must not be longer than the angle
        /// array, and the mask array needs at least one entry.
        /// </summary>
        private void DrawCHMaskPlot()
        {
            // The mask view is only offered for IEC class D, so this cast is assumed to succeed.
            CurrentHarmonicsIECAlgorithm objAlgo = m_algorithm as CurrentHarmonicsIECAlgorithm;
            double[] m_dAngleArray = objAlgo.AngleArray;
            double[] m_dICS_Array = objAlgo.InputCurrentArray;
            double[] m_dMaskValuesArray = objAlgo.MaskValuesArray;
            
            // find max and min input current and angles for setting scales

            double ymax = Double.MinValue;
            // The angle range is taken from the data itself, so the horizontal scale follows the
            // measured angles. The i/ipeak range below is fixed instead.
            double ymin = Double.MaxValue;

            m_objBmpGraphics.Clear(System.Drawing.Color.Black);

            for (int nDx = 0; nDx < m_dAngleArray.Length; nDx++)

            {
                if (m_dAngleArray[nDx] < ymin)
                    ymin = m_dAngleArray[nDx];

                if (m_dAngleArray[nDx] > ymax)
                    ymax = m_dAngleArray[nDx];
            }

            double xmax = 1.02;
            double xmin = 0.0;	// Fixed range for i/iPeak

            int nWidth = XYPlotConstants_Fields.WIDTH;
            int nHeight = XYPlotConstants_Fields.HEIGHT;
            // Both scales are data units per pixel, and each is worked out from the other axis's
            // pixel size. The i/ipeak range of 1.02 is spread over WIDTH but drawn vertically, and
            // the angle range is spread over HEIGHT but drawn horizontally.
            double xscale = (xmax - xmin) / nWidth;
            // If every angle sample is equal, ymax equals ymin and yscale becomes zero. The
            // divisions by yscale below then produce infinities or NaN before the short casts.
            double yscale = (ymax - ymin) / nHeight;


            // Yellow is used for the measured trace, dark blue for the shaded mask area and red
            // for the mask outline.
            System.Drawing.Pen plotPen = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Yellow), 1);
            System.Drawing.Pen shadePen = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(38, 79, 117)), 1);
            System.Drawing.Pen maskPen = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Red), 1);

            short sx, sy, sxmin, sxmax, sy0, sy1;

            short oldSx = -1;
            short oldSy = -1;

            // The mask plot draws the angle on the horizontal axis and i/ipeak on the vertical
            // axis, even though the variables are named the other way round. sxmin and sxmax are
            // the pixel columns for angles 60 and 120, and sy0 and sy1 are the rows for the first
            // mask value and for 1.0.
            sxmin = (short)System.Math.Round((60 - ymin) / yscale);
            // For example, with angles from 0 to 180 and HEIGHT 600, the scale is 0.3 degrees per
            // pixel, so 60 degrees falls at column 200 and 120 degrees at column 400.
            sxmax = (short)System.Math.Round((120 - ymin) / yscale);

            sy0 = (short)System.Math.Round(((m_dMaskValuesArray[0] - xmin) / xscale));
            sy1 = (short)System.Math.Round((1 - xmin) / xscale);

            // Draw & shade mask
            m_objBmpGraphics.FillRectangle(shadePen.Brush, 0, 0, sxmin, (nHeight - sy0));
            // The three fills shade everything above the mask edge. Left of 60 and right of 120
            // degrees the shading reaches down to the first mask value, and between the two it
            // reaches down to 1.0.
            m_objBmpGraphics.FillRectangle(shadePen.Brush, sxmax, 0, (nWidth - sxmax), (nHeight - sy0));
            m_objBmpGraphics.FillRectangle(shadePen.Brush, sxmin, 0, (sxmax - sxmin), (nHeight - sy1));


            // The red outline follows the same edge: the low level from the left side to 60
            // degrees, up to 1.0, across to 120 degrees, back down, and then on to the right side.
            m_objBmpGraphics.DrawLine(maskPen, 0, (nHeight - sy0), sxmin, (nHeight - sy0));

            m_objBmpGraphics.DrawLine(maskPen, sxmin, (nHeight - sy0), sxmin, (nHeight - sy1));
            m_objBmpGraphics.DrawLine(maskPen, sxmin, (nHeight - sy1), sxmax, (nHeight - sy1));
            m_objBmpGraphics.DrawLine(maskPen, sxmax, (nHeight - sy1), sxmax, (nHeight - sy0));

            m_objBmpGraphics.DrawLine(maskPen, sxmax, (nHeight - sy0), nWidth, (nHeight - sy0));

            //Draw Grid
            DrawMaskGrid(xscale);

            //Draw Plot
            for (int i = 0; i < m_dICS_Array.Length; i++)
            {
                // Each sample is mapped to pixels and its row flipped so that larger i/ipeak
                // values appear higher. Consecutive in-range samples are joined with yellow lines.
                sx = (short)System.Math.Round((m_dAngleArray[i] - ymin) / yscale);
                // The x origin is zero, so subtracting xmin is left out here.
                sy = (short)System.Math.Round(m_dICS_Array[i]/xscale);

                // Samples outside the bitmap are skipped without resetting oldSx and oldSy. The
                // next in-range point then connects directly to the last in-range point.
                if (sx >= 0 && sx < XYPlotConstants_Fields.WIDTH && sy >= 0 && sy < XYPlotConstants_Fields.HEIGHT)
                {
                    // oldSy holds a value that has already been flipped (nHeight minus sy), while
                    // sy is flipped at the point of the draw. The -1 start values keep the first
                    // point from drawing a line.
                    if (oldSx >= 0 && oldSy >= 0)
                    {
                        m_objBmpGraphics.DrawLine(plotPen, oldSx, oldSy, sx, (nHeight - sy));
                    }

                    oldSx = sx;
                    oldSy = (short)((nHeight - sy));
                }

            }

            // Like the bar graph, the mask image is copied to the plot grid in one step, and its
            // labels are drawn on m_PlotPanel afterwards.
            m_XYPlotGrid.CreateGraphics().DrawImage(m_BmpPlot, 0, 0, nWidth, nHeight);
            m_bMaskPlotsInitialized = true;
            DrawMaskAnnotations();
        }

        /// <summary>
        /// Draws five dashed vertical lines at sixths of WIDTH and five dashed horizontal lines
        /// every 0.2 i/ipeak. It then clears m_PlotPanel to white and writes the value labels and
        /// the rotated axis title there.
        /// </summary>
        protected void DrawMaskGrid(double yScale)
        {
            //set the dash pattern for the plot grid
            float[] dashArray = { 2, 2};
            Pen gridPen;

            //define the grid color
            gridPen = new Pen(Color.Gray, 1);
            gridPen.DashPattern = dashArray;

            //draw the vertical lines

            for (int i = 1; i < 6; i++)
            {
                PointF[] linePtVert =
                {
                    new PointF(i * (XYPlotConstants_Fields.WIDTH / 6), 0),
                    new PointF(i * (XYPlotConstants_Fields.WIDTH / 6), XYPlotConstants_Fields.HEIGHT)
                };

                // For WIDTH 600, the vertical lines fall at 100, 200, 300, 400 and 500 px. Their
                // spacing does not depend on the measured angle range.
                m_objBmpGraphics.DrawLines(gridPen, linePtVert);
            }

            // yScale here is the i/i-peak units per pixel. Dividing 0.2 by it spaces the
            // horizontal lines every 0.2 units, giving five lines from 0.2 to 1.0.
            float verticalSpacing = (float)(0.2 / yScale);    

            for (int i = 1; i < 6; i++)
            {
                PointF[] linePtHoriz =
                {
                    new PointF(0, XYPlotConstants_Fields.HEIGHT - i*verticalSpacing),
                    new PointF(XYPlotConstants_Fields.WIDTH,  XYPlotConstants_Fields.HEIGHT - i*verticalSpacing)
                };
                m_objBmpGraphics.DrawLines(gridPen, linePtHoriz);
            }
            //the Y axis labels      
            System.Drawing.Font xfont = new System.Drawing.Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            Graphics g = m_PlotPanel.CreateGraphics();
            // Clearing the panel here removes the bar-graph annotations before DrawMaskAnnotations
            // adds the mask labels.
            g.Clear(Color.White);

            for (int i = 0; i <= 5; i++)
            {
                // Six labels, 0.0 up to 1.0, are placed 50 px above the panel's bottom edge plus
                // one grid spacing per step, so they line up with the horizontal grid lines.
                g.DrawString(formatter.stringForValue(0.2 * i), this.Font, System.Drawing.Brushes.Black, 18, m_PlotPanel.Height - 50 - i * verticalSpacing);
            }


            xfont = new System.Drawing.Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            // Moving the origin to 70% of the panel height and rotating by -90 degrees writes the
            // title bottom to top along the left edge. ResetTransform clears this again
            // afterwards.
            g.TranslateTransform(1, 7 * m_PlotPanel.Height / 10);
            g.RotateTransform(-90);

            g.DrawString("i/i peak", xfont, System.Drawing.Brushes.Black, 0, 0);
            g.ResetTransform();
        }

        /// <summary>
        /// Writes the bar-graph labels onto m_PlotPanel: harmonic numbers under the bars, a color
        /// legend in the graph view, Y tick values and a rotated Y-axis title. It reads
        /// m_nBarWidth, m_nBarGap and m_dBarScale, so it gives meaningful output only after
        /// DrawCHPlots has run.
        /// </summary>
        private void DrawAnnotations()
        {
            Graphics g = m_PlotPanel.CreateGraphics();

            int numOfHarmonics;
            if (m_strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
                numOfHarmonics = 50;
            else
                numOfHarmonics = 40;

            if (numOfHarmonics <= 0)
            {
                return;
            }

            // Bar values to be drawn on X axis
            for (int i = 1; i <= numOfHarmonics; i++)
            {
                // Axis labels are numbered by harmonic (i counts from 1). All labels every fifth
                // harmonic, while Even and Odd label each harmonic of that parity. The x offset is
                // a fixed approximation to the bar slots.
                if (m_nHarmonicsFilter == 0 && i % 5 == 0 || m_nHarmonicsFilter == 1 && i % 2 == 0 || m_nHarmonicsFilter == 2 && i % 2 == 1)
                {

                    // For example, with a 15 px slot (9 px bar, 6 px gap), the label for harmonic
                    // 5 is drawn at x = 6 + 30 + 5 × 15 = 111.
                    g.DrawString(i.ToString(), this.Font, System.Drawing.Brushes.Black,
                        m_nBarGap + 30 + i * (m_nBarWidth + m_nBarGap), m_PlotPanel.Height - 46);
                }
            }

            System.Drawing.Font plotSFont = new System.Drawing.Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));

            // Show the legend
            if (m_strViewType.Equals("Plot"))
            {
                // The legend and the "Harmonic Number" title are drawn only in the graph view. The
                // legend colors match the fills DrawCHPlots uses for limit, Pass, Fail and -NA-.
                g.DrawString(" Harmonic Number", plotSFont, System.Drawing.Brushes.Black, 250, m_PlotPanel.Height - 30);
                g.DrawString("Legend:", plotSFont, System.Drawing.Brushes.Black, 250, 10);
                plotSFont = new System.Drawing.Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
                g.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Gray), 320, 10, 10, 15);
                g.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Yellow), 320, 11, 10, 2);
                g.DrawString("Limit", plotSFont, System.Drawing.Brushes.Black, 331, 10);

                g.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.GreenYellow), 375, 10, 10, 15);
                g.DrawString("Value (Passed)", plotSFont, System.Drawing.Brushes.Black, 387, 10);

                g.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Red), 495, 10, 10, 15);
                g.DrawString("Value (Failed)", plotSFont, System.Drawing.Brushes.Black, 507, 10);

                g.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, 165, 198)), 605, 10, 10, 15);
                g.DrawString("N/A", plotSFont, System.Drawing.Brushes.Black, 617, 10);
            }

            // Value for the Y axis
            for (int i = 1; i <= 5; i++)
            {
                // Each Y tick is one fifth of HEIGHT, turned back into value units through the
                // pixels-per-unit scale. For example, with HEIGHT 500 and a scale of 40, the ticks
                // read 2.5, 5, 7.5, 10 and 12.5.
                g.DrawString(formatter.stringForValue(i * (XYPlotConstants_Fields.HEIGHT / 5) / m_dBarScale), this.Font, System.Drawing.Brushes.Black, 15,
                    m_PlotPanel.Height - 50 - i * (XYPlotConstants_Fields.HEIGHT / 5));
            }

            // Y axis label
            plotSFont = new System.Drawing.Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            // The title ends with the value of one division, (HEIGHT/5) / m_dBarScale. For
            // example, with HEIGHT 500 and a scale of 5, one division is 20 in the current unit.
            g.TranslateTransform(1, 7 * m_PlotPanel.Height / 10);
            g.RotateTransform(-90);                        
            g.DrawString("Harmonic Value ( " + m_strCHUnit + " ) [ " + formatter.stringForValue((XYPlotConstants_Fields.HEIGHT / 5) / m_dBarScale) + " " + m_strCHUnit + " / div ]", plotSFont, System.Drawing.Brushes.Black, 0, 0);
            g.ResetTransform();
        }

        /// <summary>
        /// Writes the mask plot labels onto m_PlotPanel: angle values 0 to 180 along the bottom, an
        /// "Angle (Deg.)" title, i/ipeak values 0 to 1 up the left side, and a rotated "i / ipeak"
        /// title. Every position is a fixed pixel offset.
        /// </summary>
        private void DrawMaskAnnotations()
        {
            Graphics g = m_PlotPanel.CreateGraphics();

            // Bar values to be drawn on X axis
            int maxDiv = 6;
            // maxDiv 6 gives seven labels, 0, 30, up to 180, placed 93 px apart starting at x =
            // 45.
            for (int i = 0; i <= maxDiv; i++)
            {
                // The angle labels from 0 to 180 in 30-degree steps sit at fixed 93 px spacing.
                // They do not come from the computed ymin and ymax.
                g.DrawString((i * 30).ToString(), this.Font, System.Drawing.Brushes.Black,
                    45 + i * 93, m_PlotPanel.Height - 46);
            }

            System.Drawing.Font plotSFont = new System.Drawing.Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            g.DrawString(" Angle (Deg.)", plotSFont, System.Drawing.Brushes.Black, 320, m_PlotPanel.Height - 30);

            for (int i = 0; i <= 5; i++)
            {
                // The i/ipeak labels use a fixed 112 px step. They are not derived from the grid
                // spacing drawn in DrawMaskGrid.
                g.DrawString((i*0.2).ToString(), this.Font, System.Drawing.Brushes.Black,21,
                    m_PlotPanel.Height - 55 - i*112);
            }

            plotSFont = new System.Drawing.Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            // This title's origin is at half the panel height, while DrawMaskGrid places its own
            // title at 70%.
            g.TranslateTransform(1, 5 * m_PlotPanel.Height / 10);
            g.RotateTransform(-90);
            g.DrawString("i / ipeak ", plotSFont, System.Drawing.Brushes.Black, 0, 0);
            g.ResetTransform();
        }


        /// <summary>
        /// Returns dV1 only when it is strictly greater, so for equal inputs dV2 is returned. Any
        /// comparison with NaN is false, so a NaN in dV1 gives dV2 and a NaN in dV2 is returned as
        /// it is.
        /// </summary>
        private double GetMax(double dV1, double dV2)
        {
            if (dV1 > dV2)
                return dV1;
            else
                return dV2;
        }

        /// <summary>
        /// Fills column 1 of the POHC grid. It formats the partial harmonic current and its limit
        /// through m_formatter and copies the test result string unchanged, then makes the grid
        /// visible and raises it.
        /// </summary>
        private void DisplayAmendmentResultGridValues()
        {            
            if (m_amendmentResultsGrid != null)
            {
                // This cast is only valid under the Amendment 14 standard. RefreshResultsGrid
                // calls this method only in that case.
                CurrentHarmonicsIECA14Algorithm amendmentAlgo = m_algorithm as CurrentHarmonicsIECA14Algorithm;
                String strValue = "";
                double dValue = 0.0;

                dValue = amendmentAlgo.CurrentHarmonicsA14PartialHarmonicCurrent;
                m_formatter.setValueToConvert(dValue);
                strValue = m_formatter.stringForValue();
                m_amendmentResultsGrid[1, 1].Value = strValue;

                dValue = amendmentAlgo.CurrentHarmonicsA14PartialHarmonicLimit;
                m_formatter.setValueToConvert(dValue);
                strValue = m_formatter.stringForValue();
                m_amendmentResultsGrid[2, 1].Value = strValue;

                m_amendmentResultsGrid[3, 1].Value = amendmentAlgo.CurrentHarmonicsA14TestResult;
                m_amendmentResultsGrid.Visible = true;
                m_amendmentResultsGrid.BringToFront();
            }            
        }

        /// <summary>
        /// Fills the mask grid: true power with a "W" suffix in row 1, and YES or NO for the class
        /// D flag in row 2.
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
                m_objMaskResultsGrid[1, 1].Value = strValue + "W";

                // The class D flag is read from the IEC results interface rather than from
                // m_algorithm.
                bool bClassD = PWR2App.Application.ResultController.CurrentHarmonicsIECResultsInterface.CurrentHarmonicsClassDDeteced;
                if (bClassD)
                    strValue = "YES";
                else
                    strValue = "NO";
                m_objMaskResultsGrid[2, 1].Value = strValue;
                m_objMaskResultsGrid.Visible = true;
                m_objMaskResultsGrid.BringToFront();
            }
        }

        /// <summary>
        /// Used for Amendment 14 with the filter enabled. In this case RecreateMainGrid builds the
        /// eight-column layout with 41 or 51 rows for All and 21 or 26 for Even or Odd, and the
        /// matching fill method writes the values.
        /// </summary>
        private void DisplayMainAmendmentGridValues()
        {
            bool bAllHarmonics = true;
            
            if (m_nHarmonicsFilter == 0)            
            {
                // display all harmonics
                bAllHarmonics = true;
                RecreateMainGrid(bAllHarmonics);
                DisplayAmendmentUnFilteredHarmonics();
            }							           
            else
            {                                
                // display filtered harmonics
                bAllHarmonics = false;
                RecreateMainGrid(bAllHarmonics);
                DisplayAmendmentFilteredHarmonics();
            }                            
        }

        /// <summary>
        /// Fills the eight-column grid one column at a time with every second harmonic. Row r shows
        /// harmonic start + 2(r−1) and reads array index start + 2(r−1) − 1.
        /// </summary>
        private void DisplayAmendmentFilteredHarmonics()
        {
            CurrentHarmonicsIECA14Algorithm amendmentAlgo = m_algorithm as CurrentHarmonicsIECA14Algorithm;
            String strValue = "";
            double dValue = 0.0;
            String strHarmonic = "";
            int nHarmonic = 1;

            if (m_mainResultsGrid != null)
            {
                for (int nCol = 0; nCol < m_mainResultsGrid.ColumnsCount; nCol++)
                {
                    // In this method m_nHarmonicsFilter is never 0, because
                    // DisplayMainAmendmentGridValues sends the All case elsewhere. The 0 branch
                    // only keeps the start value defined.
                    if(m_nHarmonicsFilter == 0)
                        nHarmonic = 1;
                    else if (m_nHarmonicsFilter == 1)
                        nHarmonic = 2;
                    else if (m_nHarmonicsFilter == 2)
                        nHarmonic = 1;

                    // In the filtered layout, each cell of a column advances nHarmonic by 2 from a
                    // start of 2 (Even) or 1 (Odd). Index nHarmonic-1 therefore reaches 40 with 41
                    // rows, so the row count must first be reduced to 21 or 26 by
                    // RecreateMainGrid.
                    for (int nRow = 0; nRow < m_nNumberOfRows; nRow++)
                    {
                        if (nRow != 0)
                        {
                            strValue = "";

                            // Column 0 holds the harmonic number, columns 1 to 3 the measured
                            // value, limit and margin, columns 4 to 6 the filtered value, limit
                            // and margin, and column 7 the Pass/Fail status.
                            switch (nCol)
                            {
                                case 0:
                                    strHarmonic = Convert.ToString(nHarmonic);
                                    break;

                                case 1:
                                    dValue = ((CurrentHarmonics)m_algorithm).CurrentHarmonicsMeasuredValuesAsArray[nHarmonic-1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
                                    strHarmonic = strValue;
                                    break;

                                case 2:
                                    dValue = ((CurrentHarmonics)m_algorithm).CurrentHarmonicsLimitValuesAsArray[nHarmonic-1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
                                    strHarmonic = strValue;
                                    break;

                                case 3:
                                    dValue = ((CurrentHarmonics)m_algorithm).CurrentHarmonicsMarginValuesAsArray[nHarmonic-1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
                                    strHarmonic = strValue;
                                    break;
                                case 4:
                                    dValue = amendmentAlgo.CurrentHarmonicsA14FilValuesAsArray[nHarmonic - 1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
                                    strHarmonic = strValue;
                                    break;

                                case 5:
                                    dValue = amendmentAlgo.CurrentHarmonicsA14FilLimitValuesAsArray[nHarmonic - 1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
                                    strHarmonic = strValue;
                                    break;

                                case 6:
                                    dValue = amendmentAlgo.CurrentHarmonicsA14FilMarginValuesAsArray[nHarmonic - 1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
                                    strHarmonic = strValue;
                                    break;

                                // The status cell is colored as it is filled. The rebuild just
                                // before this gave every cell a new visual model, so no earlier
                                // color remains.
                                case 7:
                                    strValue = ((CurrentHarmonics)m_algorithm).CurrentHarmonicsPASSFAILStatusArray[nHarmonic-1];
                                    ((Applications.UI.CommonControls.Grid.Cells.ICellVirtual)m_mainResultsGrid[nRow, nCol]).VisualModel.ForeColor = GetPassFailColor(strValue);
                                    strHarmonic = strValue;
                                    break;
                            }                   
                            
                            // nHarmonic advances only on data rows, so the header row does not use
                            // up a harmonic number.
                            m_mainResultsGrid[nRow, nCol].Value = strHarmonic;
                            nHarmonic+=2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the eight-column grid with every harmonic: row r shows harmonic r and reads array
        /// index r−1. With 41 rows that covers harmonics 1 to 40, and with 51 rows harmonics 1 to
        /// 50.
        /// </summary>
        private void DisplayAmendmentUnFilteredHarmonics()
        {
            CurrentHarmonicsIECA14Algorithm amendmentAlgo = m_algorithm as CurrentHarmonicsIECA14Algorithm;
            String strValue = "";
            double dValue = 0.0;
            String strHarmonic = "";
            int nHarmonic = 1;

            if (m_mainResultsGrid != null)
            {
                for (int nCol = 0; nCol < m_mainResultsGrid.ColumnsCount; nCol++)
                {
                    // nHarmonic is reset for each column but is used only by the compacting branch
                    // further down, where it would be the next row to write.
                    nHarmonic = 1;

                    for (int nRow = 0; nRow < m_nNumberOfRows; nRow++)
                    {
                        if (nRow != 0)
                        {
                            strValue = "";

                            switch (nCol)
                            {
                                case 0:
                                    strHarmonic = Convert.ToString(nRow);
                                    break;

                                case 1:
                                    dValue = ((CurrentHarmonics)m_algorithm).CurrentHarmonicsMeasuredValuesAsArray[nRow - 1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
                                    strHarmonic = strValue;
                                    break;

                                case 2:
                                    dValue = ((CurrentHarmonics)m_algorithm).CurrentHarmonicsLimitValuesAsArray[nRow-1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
                                    strHarmonic = strValue;
                                    break;

                                case 3:
                                    dValue = ((CurrentHarmonics)m_algorithm).CurrentHarmonicsMarginValuesAsArray[nRow-1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
                                    strHarmonic = strValue;
                                    break;

                                case 4:
                                    dValue = amendmentAlgo.CurrentHarmonicsA14FilValuesAsArray[nRow - 1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
                                    strHarmonic = strValue;
                                    break;

                                case 5:
                                    dValue = amendmentAlgo.CurrentHarmonicsA14FilLimitValuesAsArray[nRow - 1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
                                    strHarmonic = strValue;
                                    break;

                                case 6:
                                    dValue = amendmentAlgo.CurrentHarmonicsA14FilMarginValuesAsArray[nRow - 1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
                                    strHarmonic = strValue;
                                    break;

                                case 7:
                                    strValue = ((CurrentHarmonics)m_algorithm).CurrentHarmonicsPASSFAILStatusArray[nRow-1];
                                    ((Applications.UI.CommonControls.Grid.Cells.ICellVirtual)m_mainResultsGrid[nRow, nCol]).VisualModel.ForeColor = GetPassFailColor(strValue);
                                    strHarmonic = strValue;
                                    break;
                            }

                            // The All path also calls this method. The filter is 0 then, so the
                            // compacting branch below is not taken.
                            if (m_nHarmonicsFilter == 1 || m_nHarmonicsFilter == 2)
                            {
                                m_mainResultsGrid[nHarmonic++, nCol].Value = strHarmonic;
                            }
                            else
                            {
                                m_mainResultsGrid[nRow, nCol].Value = strHarmonic;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// RefreshResultsGrid calls this in every case except Amendment 14 with the filter enabled,
        /// so the RecreateMainGrid call here always builds the five-column layout.
        /// </summary>
        private void DisplayMainGridValues()
        {
            bool bAllHarmonics = true;
            if (m_nHarmonicsFilter == 0)
            {
                // display all harmonics
                bAllHarmonics = true;
                RecreateMainGrid(bAllHarmonics);
                DisplayUnFilteredHarmonics();
            }
            else
            {
                // display odd or even harmonics
                bAllHarmonics = false;
                RecreateMainGrid(bAllHarmonics);
                DisplayFilteredHarmonics();
            }
        }

        /// <summary>
        /// RecreateMainGrid rebuilds every cell and resizes the grid. It uses 41 or 51 rows for All
        /// and 21 or 26 for Even or Odd, one header row plus 40 or 50 harmonics, or half of them.
        /// m_nNumberOfRows is static, so the count is shared across instances.
        /// </summary>
        private void RecreateMainGrid(bool p_bAll)
        {
            // ResetText clears the grid control's Text property. The cells are cleared by being
            // rebuilt just below.
            m_mainResultsGrid.ResetText();
            if (m_strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL))
            {
                if (p_bAll)
                    m_nNumberOfRows = 51;
                else
                    m_nNumberOfRows = 26;
            }
            else
            {
                if (p_bAll)
                    m_nNumberOfRows = 41;
                else
                    m_nNumberOfRows = 21;
            }

            // Only the Amendment 14 standard with the filter enabled uses the eight-column grid
            // with filtered columns. Every other case uses the five-column layout.
            if (m_strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14) &&  m_bFilterEnabled )
                InitMainAmendmentGrid();
            else if (m_strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14) &&  !m_bFilterEnabled )
                InitMainGrid();
            else
                InitMainGrid();


            // Called after each rebuild because the captions and the POHC grid depend on the
            // standard, the filter flag and the current view, and the rebuild may have changed
            // which grid layout is showing.
            AmendmentUIHelper();
        }

        /// <summary>
        /// Fills the five-column grid with even or odd harmonics in the same way as the
        /// eight-column version: number, measured value, limit, margin and status. With 21 rows,
        /// Even shows harmonics 2 to 40 and Odd shows 1 to 39.
        /// </summary>
        private void DisplayFilteredHarmonics()
		{
			String strValue = "";
			double dValue = 0.0;
			String strHarmonic = "";
			int nHarmonic = 1;

            if (m_mainResultsGrid != null)
			{
                for (int nCol = 0; nCol < m_mainResultsGrid.ColumnsCount; nCol++)
				{                      
                    // Even starts at harmonic 2 and Odd starts at harmonic 1. The value restarts
                    // for each column so that every column lists the same harmonics row by row.
                    if(m_nHarmonicsFilter == 0)
                        nHarmonic = 1;
                    else if (m_nHarmonicsFilter == 1)
                        nHarmonic = 2;
                    else if (m_nHarmonicsFilter == 2)
                        nHarmonic = 1;

                    // This loop uses RowsCount, while the other loops use m_nNumberOfRows. Both
                    // equal the size set by RecreateMainGrid.
                    for (int nRow = 0; nRow < m_mainResultsGrid.RowsCount; nRow++)
					{
						if( nRow != 0 )
						{
							strValue = "";

							switch (nCol)
							{
								case 0:
									strHarmonic = Convert.ToString(nHarmonic);
									break;

								case 1:
                                    dValue = m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[nHarmonic - 1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
									strHarmonic = strValue;
									break;

								case 2:
                                    dValue = m_algorithm.CurrentHarmonicsLimitValuesAsArray[nHarmonic - 1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
									strHarmonic = strValue;
									break;

								case 3:
                                    dValue = m_algorithm.CurrentHarmonicsMarginValuesAsArray[nHarmonic - 1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
									strHarmonic = strValue;
									break;
								case 4:
                                    // Column 4 holds the Pass/Fail status, and GetPassFailColor
                                    // colors that cell.
                                    strValue = m_algorithm.CurrentHarmonicsPASSFAILStatusArray[nHarmonic - 1];
                                    ((Applications.UI.CommonControls.Grid.Cells.ICellVirtual)m_mainResultsGrid[nRow, nCol]).VisualModel.ForeColor = GetPassFailColor(strValue);
									strHarmonic = strValue;
									break;
							}                   
                            
                            m_mainResultsGrid[nRow, nCol].Value = strHarmonic;
							// The step is made for every column, including the header skip, so row
							// r shows harmonic start + 2(r-1).
							nHarmonic+=2;
						}
					}
				}
			}
        }

        /// <summary>
        /// Fills the five-column grid with every harmonic, so row r shows harmonic r from array
        /// index r−1. With the IEC row count of 41 this covers harmonics 1 to 40, and with MIL's 51
        /// it covers 1 to 50.
        /// </summary>
        private void DisplayUnFilteredHarmonics()
        {
            String strValue = "";
            double dValue = 0.0;
            String strHarmonic = "";
            int nHarmonic = 1;
            
            if( m_mainResultsGrid != null )
            {
                for(int nCol=0;nCol<m_mainResultsGrid.ColumnsCount;nCol++)
                {
                    nHarmonic = 1;

                    for(int nRow=0;nRow<m_nNumberOfRows;nRow++)
                    {
                        if( nRow != 0 )
                        {
                            strValue = "";

                            switch(nCol)
                            {
                                case 0:
                                    strHarmonic = Convert.ToString(nRow);
                                    break;

                                case 1:
                                    dValue = m_algorithm.CurrentHarmonicsMeasuredValuesAsArray[nRow-1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
                                    strHarmonic = strValue;
                                    break;

                                case 2:
                                    dValue = m_algorithm.CurrentHarmonicsLimitValuesAsArray[nRow-1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
                                    strHarmonic = strValue;
                                    break;

                                case 3:
                                    dValue = m_algorithm.CurrentHarmonicsMarginValuesAsArray[nRow-1];
                                    m_formatter.setValueToConvert(dValue);
                                    strValue = m_formatter.stringForValue();
                                    strHarmonic = strValue;
                                    break;

                                case 4:
                                    strValue = m_algorithm.CurrentHarmonicsPASSFAILStatusArray[nRow-1];
                                    ((Applications.UI.CommonControls.Grid.Cells.ICellVirtual)m_mainResultsGrid[nRow,nCol]).VisualModel.ForeColor = GetPassFailColor(strValue);
                                    strHarmonic = strValue;
                                    break;
                            }

                            // DisplayMainGridValues calls this method only while
                            // m_nHarmonicsFilter is 0, so each value is written to its own row
                            // nRow.
                            if (m_nHarmonicsFilter == 1 || m_nHarmonicsFilter == 2)
                            {
                                m_mainResultsGrid[nHarmonic++,nCol].Value = strHarmonic;
                            }
                            else
                            {
                                m_mainResultsGrid[nRow,nCol].Value = strHarmonic;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The comparisons are exact and case-sensitive, and a null status throws when Equals is
        /// called on it. The table uses Green for Pass, while the bar graph uses GreenYellow.
        /// </summary>
        private System.Drawing.Color GetPassFailColor( String strText )
        {                        
            // Any status other than Pass or Fail, such as -NA-, is shown in black.
            if(strText.Equals("Fail"))
				return System.Drawing.Color.Red;
			else if(strText.Equals("Pass"))
				return System.Drawing.Color.Green;
			else 
				return System.Drawing.Color.Black;
		}

		/// <summary>
		/// Writes column 1 of the summary grid by fixed row. Numeric values go through m_formatter
		/// with %, V, A or W added, while the class type and the line frequency are assigned as
		/// they are, with no unit.
		/// </summary>
		private void DisplayResultGridValues()
		{
            if (m_resultGridSmall != null)
			{
                String strValue = "";
				double dValue = 0.0;
                m_resultGridSmall[1, 1].Value = m_algorithm.CurrentHarmonicsEquipClassType;

                dValue = m_algorithm.CurrentHarmonicsVTotalHarmonicDistortion;
                m_formatter.setValueToConvert(dValue);
                strValue = m_formatter.stringForValue();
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

                dValue = m_algorithm.CurrentHarmonicsCurrent;
                m_formatter.setValueToConvert(dValue);
                strValue = m_formatter.stringForValue();
                m_resultGridSmall[6, 1].Value = strValue + "A";

                dValue = m_algorithm.CurrentHarmonicsTruePower;
                m_formatter.setValueToConvert(dValue);
                strValue = m_formatter.stringForValue();
                m_resultGridSmall[7, 1].Value = strValue + "W";
			}
		}

        #endregion                       

        #region event_handlers

        /// <summary>
        /// The data button asks for a file through GetFilePath and then hands this window to the
        /// result logger together with the chosen path.
        /// </summary>
        private void m_plotSaveControl_OnSaveButtonClick(object obj, ClickArgPlotSavePanel e)
        {
            if (e.ItemName.Equals("OnDataButtonClick"))
            {
                string strInitialFilePath = PWR2App.Application.CHResultLogger.DestinationName;

                string strFilePath = GetFilePath(strInitialFilePath, DATA_FILTER);

                // An empty path means the dialog was cancelled, so nothing is logged.
                if (strFilePath.Length == 0)
                    return;

                // The logger receives the Current Harmonics constant, the chosen path and this
                // window. What gets written is up to the logger.
                PWR2App.Application.CHResultLogger.logResults(Constants.CURRENT_HARMONICS, strFilePath, this);
            }

            else
            {
                // Any item other than the data button goes to the base class's plot save, for
                // example saving the image, which only the graph view enables.
                base.SavePlotData(e.ItemName);
            }
        }		
				
		/// <summary>
		/// Shows a save dialog that opens in the logger's directory with CSV first in the filter
		/// list. It returns the chosen path, or an empty string when the dialog is cancelled.
		/// RestoreDirectory puts the process's working directory back after the dialog closes.
		/// </summary>
		private string GetFilePath(string strInitialFilePath, string p_filter)
		{
            String strFileName = "";
            SaveFileDialog dlgOpenFile = new SaveFileDialog();
            dlgOpenFile.Title = "Save";
            dlgOpenFile.InitialDirectory = PWR2App.Application.CHResultLogger.Directory;
            dlgOpenFile.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            dlgOpenFile.FilterIndex = 1;
            dlgOpenFile.RestoreDirectory = true;            

            // check to see whether the file name has been populated.
            if (dlgOpenFile.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    strFileName = dlgOpenFile.FileName;
                }
                catch (Exception Error)
                {
                    // If reading FileName throws, the error goes to the console and the empty
                    // string is returned, which the caller treats the same as a cancel.
                    System.Console.WriteLine("The process failed: {0}", Error.ToString());
                }


                return strFileName;
            }


            return "";
		}
		
		/// <summary>
		/// Records the new filter, blanks the data cells, rebuilds the table at the new row count
		/// and redraws the bars. The drop-down is hidden in the Mask view by ShowMaskViewItems, so
		/// this redraw does not replace a mask plot on screen.
		/// </summary>
		private void m_harmonics_ChangeValue(object p_objParent, object p_objValue)
		{
			// The SelectedIndex order All, Even, Odd sets the m_nHarmonicsFilter codes 0, 1 and 2
			// used everywhere.
			m_nHarmonicsFilter = (int)m_harmonics.SelectedIndex;
            if( m_mainResultsGrid != null )
			{
                for (int nCol = 0; nCol < m_mainResultsGrid.ColumnsCount; nCol++)
				{
                    // The cells are cleared with the current row count before RefreshResultsGrid
                    // rebuilds the grid at the row count for the new filter.
                    for (int nRow = 0; nRow < m_nNumberOfRows; nRow++)
					{
						// Row 0 keeps its header texts. Only the data rows are blanked, and they
						// are rebuilt straight afterwards anyway.
						if( nRow != 0 )
						{
							m_mainResultsGrid[nRow,nCol].Value = "";
						}
					}
				}
			}
			// RefreshResultsGrid calls RecreateMainGrid, which sets the new m_nNumberOfRows for
			// the chosen filter before any values are written.
			RefreshResultsGrid();
            // The bar graph is redrawn even while the table is showing, so the bitmap stays
            // current for a later switch to Graph.
            DrawCHPlots();

            this.Invalidate(true);
            this.Update();
		}
		


		/// <summary>
		/// Does the same clear, refresh and redraw as a filter change, but without reading the
		/// drop-down, so it uses the current m_nHarmonicsFilter. InitializeComponent creates this
		/// button hidden.
		/// </summary>
		private void m_selectHarmonics_Click(object sender, EventArgs e)
		{                       
            if( m_mainResultsGrid != null )
			{
                for (int nCol = 0; nCol < m_mainResultsGrid.ColumnsCount; nCol++)
				{
                    for (int nRow = 0; nRow < m_nNumberOfRows; nRow++)
					{
						if( nRow != 0 )
						{
							m_mainResultsGrid[nRow,nCol].Value = "";
						}
					}
				}
			}
			RefreshResultsGrid();
            DrawCHPlots();

            this.Invalidate(true);
            this.Update();
		}

        /// <summary>
        /// The single place that decides which grids are refreshed. The Amendment 14 cases also
        /// fill the POHC grid, and the filtered case uses the eight-column display methods.
        /// </summary>
        private void RefreshResultsGrid()
        {
            // The same standard-and-filter split as in RecreateMainGrid decides which grids are
            // filled. Any non-Amendment 14 standard hides the amendment grid.
            if( m_strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14) && m_bFilterEnabled )
            {
                DisplayMainAmendmentGridValues();
                DisplayAmendmentResultGridValues();
            }
            else if( m_strStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14) &&  !m_bFilterEnabled )
            {
                DisplayMainGridValues();
                DisplayAmendmentResultGridValues();
            }
            else
            {
                DisplayMainGridValues();
                if( m_amendmentResultsGrid != null && m_amendmentResultsGrid.Visible )
                    m_amendmentResultsGrid.Visible = false;
            }
        }

		/// <summary>
		/// Changes the algorithm's units and the axis unit text together, then rebuilds the table
		/// and redraws the bars from the arrays in the new unit. The units pad is hidden in the
		/// Mask view.
		/// </summary>
		private void m_units_ButtonClicked(object p_objParent, System.EventArgs e)
		{
			string strButtonName = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;
			if(strButtonName.Equals("dBuA"))
			{
				// Changing units on the algorithm changes the arrays it reports. Both the table
				// and the bar scale are then rebuilt from them.
				m_algorithm.CurrentHarmonicsUnits = CurrentHarmonicsResultsInterface_Fields.UNITS_dBuA;
                m_strCHUnit = "dBuA";
			}
			else
			{
				m_algorithm.CurrentHarmonicsUnits = CurrentHarmonicsResultsInterface_Fields.UNITS_A;
                m_strCHUnit = "A";
			}

			RefreshResultsGrid();
			DrawCHPlots();
            this.Invalidate(true);
            this.Update();
		}

		/// <summary>
		/// Changes only how the algorithm reports margins and refills the table. The pad is
		/// disabled in the Graph and Mask views, so it can only be used from the table.
		/// </summary>
		private void m_margin_ButtonClicked(object p_objParent, System.EventArgs e)
		{
			string strButtonName = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;
			// Any button other than Diff is treated as % of fundamental. The margin only affects
			// the table, so the plot is not redrawn.
			if(strButtonName.Equals("Diff"))
				m_algorithm.CurrentHarmonicsMarginType = CurrentHarmonicsResultsInterface_Fields.MARGIN_DIFFERENCE;
			else
				m_algorithm.CurrentHarmonicsMarginType = CurrentHarmonicsResultsInterface_Fields.MARGIN_PERC_FUNDAMENTAL;
			RefreshResultsGrid();

            this.Invalidate(true);
            this.Update();
		}

        /// <summary>
        /// Empty overrides, so mouse down, up and move on the plot grid do nothing in this window.
        /// </summary>
        protected override void m_XYPlotGrid_MouseDown(object sender, MouseEventArgs e)
        {

        }

        protected override void m_XYPlotGrid_MouseUp(object sender, MouseEventArgs e)
        {
        }

        protected override void m_XYPlotGrid_MouseMove(object sender, MouseEventArgs e)
        {
        }

        #endregion                                 
        #region toruns_bugs_11317

        /// <summary>
        /// This method will initialze seleciton propertis of all the grids.
        /// </summary>
        private void InitGridSelectionProperties()
        {
            // Only grids added directly to the form are updated here. The mask grid sits inside
            // m_XYPlotCWPanel and keeps its own defaults.
            foreach (Control ctrl in this.Controls)
            {
                // When the constructor calls this, the grids on the form are the main results grid
                // and the POHC grid. Each gets one fixed header row and single-column selection.
                if (ctrl is Applications.UI.CommonControls.Grid.BeltaraGrid)
                {
                    Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid grd = ctrl as Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid;
                    grd.FixedRows = 1;
                    grd.Selection.SelectionMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSelectionMode.Column;
                    grd.Selection.EnableMultiSelection = false;
                }
            }
        }

        /// <summary>
        /// This method on switching between modes.
        /// Assuming that table view, graph view and plot view these 
        /// three items are already been added to the m_view ButtonPad control.
        /// </summary>
        /// <param name="bShow"></param>
        private void ShowMaskViewItems(bool bShow)
        {
            // m_view stays visible in every view so the user can switch back, and m_labelResult is
            // not changed here either.
            m_units.Visible = bShow;
            m_labelHarmonics.Visible = bShow;
            m_harmonics.Visible = bShow;
            m_margin.Visible = bShow;
            m_plotSaveControl.Visible = bShow;
            beltaraLine1.Visible = bShow;
            m_resultGridSmall.Visible = bShow;
            // The mask result grid is always shown in the opposite state from the normal side
            // controls. ShowMaskViewItems(true) means any non-mask view.
            m_objMaskResultsGrid.Visible = !bShow;
        }
        #endregion 

        /// <summary>
        /// This method will enable/disable the Mask buttonpad item depending on the 
        /// Algo Class Type for IEC standard. 
        /// This is the controls state as per the Spec Sheet Out 316 for
        /// IEC harmonics in old srt. Will remain same for IEC A14.
        /// </summary>
        /// <param name="p_bEnable"></param>
        private void CheckMaskEnable(bool p_bEnable )
        {            
            if (p_bEnable)
            {
                // Needs m_algorithm to be set. The class type must equal the class D constant
                // exactly for the Mask entry to be offered.
                String strEquipClassType = m_algorithm.CurrentHarmonicsEquipClassType;
                if (strEquipClassType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
                {
                    //Add third button . i.e "Mask" item dynamically to the control.
                    if (m_nMaskButtonIndex == -1)
                        m_nMaskButtonIndex = m_view.ButtonTextArray.Add(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Mask", new System.Drawing.Point(0, 0), true, ""));


                    //To accomodate the increasing number of items , need to increase size of control
                    //Need to move the position of Controls accordingly. Used numeric alues to avoid 
                    //jerking to recalculate layout.
                    m_view.Size = new System.Drawing.Size(270, 56);
                    // The pad is widened to 270 px and moved 40 px to the left to make room for
                    // three entries. The other branches restore 184 px at x = 720.
                    m_view.Location = new System.Drawing.Point(680, 346);
                    // Checking Table resets the view after the pad is rebuilt. LocateControls only
                    // calls the view handler when Mask is the button being checked.
                    LocateControls(m_view, "Table", true);
                }
                else
                {
                    //Remove the item for non-Class D Algo type as per the comment above.
                    if (m_nMaskButtonIndex == 2)
                    {
                        // Removal happens only when the Mask entry was recorded at index 2, right
                        // after Table and Graph. Resetting the index to -1 lets the next class D
                        // load add the entry again.
                        m_view.ButtonTextArray.RemoveAt(m_nMaskButtonIndex);
                        m_nMaskButtonIndex = -1;
                    }

                    //Reset the controls size and location.
                    m_view.Size = new System.Drawing.Size(184, 56);
                    m_view.Location = new System.Drawing.Point(720, 346);
                }
            } //if(p_bEnable)

            else
            {
                //Remove the Mask item, add the default items if missing and reset the controls size and location.
                if (m_nMaskButtonIndex == 2)
                {
                    m_view.ButtonTextArray.RemoveAt(m_nMaskButtonIndex);
                    m_nMaskButtonIndex = -1;
                }
                // If the entry list has been emptied, Table and Graph are added back so the pad
                // always offers at least the two standard views.
                if (m_view.ButtonTextArray.Count == 0)
                {
                m_view.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
                new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Table", new System.Drawing.Point(0, 0), true, ""),
                new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Graph", new System.Drawing.Point(0, 0), true, "")});
                }

                m_view.Location = new System.Drawing.Point(720, 346);
                m_view.Size = new System.Drawing.Size(184, 56);
            }
        }

        private void m_PlotPanel_Paint(object sender, PaintEventArgs e)
        {
            // Paint can happen before InitResultsData has set an algorithm. The annotations read
            // its scale, so they are skipped until then.
            if (m_algorithm == null)
            {
                return;
            }

            // The Mask view gets the angle and i/ipeak labels. Table and Plot both get the bar
            // labels, which in the Table view lie on the panel behind the raised results grid.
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
}
