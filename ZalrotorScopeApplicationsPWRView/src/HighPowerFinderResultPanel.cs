/*
 * Shows the results of a high-power peak search on two tabs. Tab 0 lists the peaks found in a
 * power range, with a summary, a Start/End range and Prev/Next/Link/Update buttons. Tab 1 shows
 * the switching on-time and energy for ON/OFF cursor pairs. All data comes from the result
 * interface held by PWR2App's ResultController: the panel runs findPeakBetweenRanges and then
 * sortPowerStringValues, reads the sorted list into grids, and moves the scope cursors through
 * CursorForPowerValue or switchingCursorPlacer. InitResultsData must run before the buttons or
 * tabs are used, because it sets m_aInterface and m_algorithm, which the handlers read. The
 * handlers share m_nCurrentItemIndex, which they refresh from the peak grid's selection, and a
 * PWRException is reported through ErrorNotifier rather than thrown to the caller.
 */
namespace Zalrotor.Scope.Applications.PWR.View
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;    
    using beltara.util;
    using Zalrotor.Scope.Applications.PWR.interfaces.constants;
    using Zalrotor.Scope.Applications.PWR.interfaces.results;
    using Zalrotor.Scope.Applications.PWR.meas;
    using Zalrotor.Scope.Applications.PWR.peakfinder;
    using Zalrotor.Scope.Applications.PWR.util;
    using Zalrotor.Scope.Applications.UI.CommonControls;
    using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
    using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real;
    using Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels;
    using Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels;
    using Zalrotor.Scope.UI.CommonControls;
    using Zalrotor.Scope.UI.Constants;
    using Zalrotor.Scope.UI.Error;
    //-------------------------------------------------------------------------
    //
    //
    /// <summary>
    /// Creates HighPowerResultPanel
    ///  This View is holder to all the Switch Finder View for the PWR application.
    /// </summary>
    //-------------------------------------------------------------------------
    public class HighPowerFinderResultPanel : NavigationBasePane
    {
         
        
        private BeltaraPanelEx m_peakFinderPanel;
        private BeltaraPanelEx m_switchFinderPanel;   
        /// <summary>
        /// Holds the two panels as tabs: tab 0 is m_peakFinderPanel and tab 1 is
        /// m_switchFinderPanel, both placed at the same spot inside it.
        /// </summary>
        private TabEx m_mainTab;
        /// <summary>
        /// Comes from the measurement controller in InitResultsData and supplies NumberOfCycles for
        /// the summary and NumberOfPeaks for the first switching pair; it stays null until a peak
        /// finder algorithm is found.
        /// </summary>
        private Zalrotor.Scope.Applications.PWR.meas.PeakFinderAlgorithm m_algorithm;
        /// <summary>
        /// Row of the peak grid that the handlers act on. GetSelectedRowIndex rewrites it from the
        /// grid selection, with -1 meaning no row is selected, and the search methods reset it to
        /// 0.
        /// </summary>
        private int m_nCurrentItemIndex;
        /// <summary>
        /// Peak count from the latest search, set together with the row reset in
        /// DisplayPeakValueGridValues and m_update_Click.
        /// </summary>
        private int m_nPeakArrayGridCount;
        private BeltaraLabel m_peakValueLabel;
        private CheckBox m_zoomCheck;
        private BeltaraLabel m_SummaryLabel;
        /// <summary>
        /// Read-only three-by-four grid showing the Maximum, Minimum and #Cycles values.
        /// </summary>
        private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_summaryGrid;
        private BeltaraLine m_beltaraLine2;
        private BeltaraLine m_beltaraLine1;
        /// <summary>
        /// One-column list of sorted peak values; it is the only grid left enabled, so its row
        /// selection drives Link, Next, Prev and both tabs.
        /// </summary>
        private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_peakValueGrid;        
        private BeltaraPushButton m_prev;
        private BeltaraPushButton m_next;
        private BeltaraPushButton m_link;
        private BeltaraPushButton m_update;
        private BeltaraPanel m_rangePanel;
        /// <summary>
        /// End of the search range; Update rounds it up before searching.
        /// </summary>
        private PWRMPKControl m_rangeEnd;
        /// <summary>
        /// Start of the search range; Update rounds it down before searching.
        /// </summary>
        private PWRMPKControl m_rangeStart;
        private BeltaraLabel m_rangeLabel;
        private BeltaraPanel m_cursorPanel;
        private BeltaraPushButton m_nextPair;
        private BeltaraPushButton m_prevPair;
        /// <summary>
        /// Read-only three-by-three grid showing the switching On Time and Energy for the current
        /// cursor pair.
        /// </summary>
        private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_cursorGrid;
        private BeltaraLabel m_labelCursor;        
        //CR153797 - Formats values in engineering notation
        private NumberToScientificFormatter m_formatter = new NumberToScientificFormatter();
        /// <summary>
        /// Stays null in this class; Dispose disposes it only when it has been set.
        /// </summary>
        private Container components = null;
        /// <summary>
        /// Zoom box on the switching tab, kept in step with m_zoomCheck by both Click handlers.
        /// </summary>
        private CheckBox m_zoomSwitchFinder;
        /// <summary>
        /// Result interface used by most display methods and handlers; it is assigned only in
        /// InitResultsData, so those methods depend on that call having run.
        /// </summary>
        private PowerEnergyPeakFinderResultsInterface m_aInterface;        
                
        /// <summary>
        /// Builds the controls, gives the range fields fixed limits until real results arrive,
        /// builds the summary and cursor grids, and wires the tab, grid and result-interface
        /// events.
        /// </summary>
        public HighPowerFinderResultPanel()
        {

            // Must run first: every following line reads controls it creates, and the grid setup
            // derives cell sizes from the sizes it sets.
            InitializeComponent();
                
            //use the PeakFinderPanel as default 
            this.m_mainTab.BeltaraTab.CurrentTab = 0;
                       
            //CR347105 - Power,Energy,PeakFinder,Range attribute Maximum value changed to 98%
            m_rangeStart.Model.ValueChangedEvent += new ValueChangedDelegate(RangeStart_ValueChangedEvent);
            // The 1 to 98 limits and the value 67 hold only until InitResultsData finds an
            // algorithm, when DisplaySummaryGridValues replaces them with the rounded measured
            // power range.
            m_rangeStart.Model.MaximumValue = 98;
            m_rangeStart.Model.MinimumValue = 1; 
            // The 0.01 step lets fractional values be typed, but Update still rounds Start down,
            // so a typed start of 4.37 searches from 4.
            m_rangeStart.Model.Resolution = 0.01;//CR166682 - added the set resolution to 0.01.
            m_rangeStart.Model.FineResolution = 0.01;//CR269272
            m_rangeStart.Model.Units = "W";
            m_rangeStart.Model.Value = 67;
            
            //CR347105 - Power,Energy,PeakFinder,Range attribute Maximum value changed to 98%
            m_rangeEnd.Model.ValueChangedEvent += new ValueChangedDelegate(RangeEnd_ValueChangedEvent);
            m_rangeEnd.Model.MaximumValue = 98;
            m_rangeEnd.Model.MinimumValue = 1; 
            m_rangeEnd.Model.Resolution = 0.01;//COV166681 - added the set resoltuion to 0.01.
            m_rangeEnd.Model.FineResolution = 0.01;//CR269272
            m_rangeEnd.Model.Units = "W";
            m_rangeEnd.Model.Value = 67;


            // Both grids are built with spacer cells and placeholder values here; their readouts
            // are filled later by InitResultsData and the handlers.
            InitSummaryGridValues();
            InitCursorGrid();
            // Tab switches re-place the scope cursors for the row that is then selected.
            this.m_mainTab.BeltaraTab.OnTabChange += new BeltaraTab.TabChange(BeltaraTab_OnTabChange);
            // Grid clicks only set the enabled state of Next and Prev; they do not move the
            // cursor.
            m_peakValueGrid.Click += new EventHandler(this.m_peakValueGrid_Click);
            // The subscription is made once, on the shared result interface, and is never removed
            // in Dispose.
            PowerEnergyPeakFinderSortingAlgorithm aSortingAlgorithm = PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface;
            aSortingAlgorithm.PropertyChange+=new PWRPropertyChangedEventHandler(obj_PropertyChange );
        }

        /// <summary>
        /// Entry point when new results are ready. It fetches the result interface and algorithm,
        /// fills the peak grid, the summary and the cursor readouts in that order, and returns to
        /// tab 0.
        /// </summary>
        public void InitResultsData()
        {
            //CR 455839 - base.Invalidate(true) from IPowerResultsPane is not triggering navigable panel's invalidate
            this.Invalidate(true);
            // Update forces the pending repaint from Invalidate to happen now, before the slower
            // result processing below.
            this.Update();
            
            // Get the results data interface
            m_aInterface = PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface;
                
            // The as cast gives null when the algorithm is missing or of another type; then no
            // grid is refreshed, although m_aInterface has already been replaced.
            m_algorithm = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.HI_POWER_FINDER) as PeakFinderAlgorithm;
            if (m_algorithm != null)
            {
                // The peak grid goes first because its search fills the sorted list that
                // DisplaySummaryGridValues reads; the cursor step then runs its own search over
                // the same range.
                DisplayPeakValueGridValues();
                DisplaySummaryGridValues();
                DisplayCursorGridValues();                    
            }

            // Each new result set returns the view to the peak list tab, whichever tab was open
            // before.
            m_mainTab.BeltaraTab.CurrentTab = 0;
            //Added to Bring the Tab Result:PeakFinder in front of all the other Result Tabs
            m_peakFinderPanel.BringToFront();
         }
        //-------------------------------------------------------------------------
        //
        //
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        //-------------------------------------------------------------------------
       
        protected override void Dispose(bool disposing)
        {
            // Only a call from Dispose() passes true, so the managed components are released only
            // on that path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }

            // The base control's Dispose also disposes the child controls added to this panel.
            base.Dispose(disposing);
        }
        
        //-------------------------------------------------------------------------
        //
        //
        /// <summary>
        /// InitializeComponent
        /// </summary>
        //-------------------------------------------------------------------------

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HighPowerFinderResultPanel));
            this.m_mainTab = new TabEx();
            this.m_switchFinderPanel = new BeltaraPanelEx();
            this.m_zoomSwitchFinder = new CheckBox();            
            this.m_cursorPanel = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.m_nextPair = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_prevPair = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_cursorGrid = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
            this.m_labelCursor = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_peakFinderPanel = new BeltaraPanelEx();
            this.m_zoomCheck = new CheckBox();  
            this.m_peakValueLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_SummaryLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_summaryGrid = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
            this.m_beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_peakValueGrid = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();            
            this.m_prev = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_next = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_link = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_update = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_rangePanel = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.m_rangeEnd = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_rangeStart = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_rangeLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_mainTab.SuspendLayout();
            this.m_switchFinderPanel.SuspendLayout();
            this.m_cursorPanel.SuspendLayout();
            this.m_peakFinderPanel.SuspendLayout();
            this.m_rangePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_mainTab
            // 
            this.m_mainTab.BackColor = System.Drawing.Color.Transparent;
            this.m_mainTab.Controls.Add(this.m_peakFinderPanel);
            this.m_mainTab.Controls.Add(this.m_switchFinderPanel);
            this.m_mainTab.Location = new System.Drawing.Point(0, 52);            
            this.m_mainTab.Name = "m_mainTab";
            this.m_mainTab.Size = new System.Drawing.Size(771, 180);            
            this.m_mainTab.TabIndex = 0;
            this.m_mainTab.Tabs = ((System.Collections.IEnumerator)(resources.GetObject("m_mainTab.Tabs")));
            this.m_mainTab.Text = "PWR:Result:PowerDevice:HighPower:TabbedPane";            
            // 
            // m_switchFinderPanel
            // 
            this.m_switchFinderPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_switchFinderPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_switchFinderPanel.Controls.Add(this.m_labelCursor);
            this.m_switchFinderPanel.Controls.Add(this.m_cursorPanel);            
            this.m_switchFinderPanel.Controls.Add(this.m_zoomSwitchFinder);
            this.m_switchFinderPanel.Location = new System.Drawing.Point(96, 0);
            this.m_switchFinderPanel.Name = "m_switchFinderPanel";
            this.m_switchFinderPanel.Size = new System.Drawing.Size(675, 176);
            this.m_switchFinderPanel.TabIndex = 1;
            this.m_switchFinderPanel.Text = "PWR:Result:PowerDevice:HighPower:SwitchFinderPanel";

            this.m_zoomSwitchFinder.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_zoomSwitchFinder.Location = new System.Drawing.Point(552, 88);
            this.m_zoomSwitchFinder.Name = "m_zoomSwitchFinder";
            this.m_zoomSwitchFinder.Size = new System.Drawing.Size(64, 24);            
            this.m_zoomSwitchFinder.TabIndex = 6;
            this.m_zoomSwitchFinder.Text = "Zoom";
            this.m_zoomSwitchFinder.Click+=new EventHandler(m_zoomSwitchFinder_Click);
            // 
            // m_cursorPanel
            // 
            this.m_cursorPanel.Controls.Add(this.m_nextPair);
            this.m_cursorPanel.Controls.Add(this.m_prevPair);
            this.m_cursorPanel.Controls.Add(this.m_cursorGrid);            
            this.m_cursorPanel.Location = new System.Drawing.Point(161, 35);
            this.m_cursorPanel.Name = "m_cursorPanel";
            this.m_cursorPanel.Size = new System.Drawing.Size(352, 130);            
            this.m_cursorPanel.TabIndex = 4;
            
            this.m_cursorPanel.Text = "PWR:Result:PowerDevice:HighPower:PeakFinder:CursorPanel";
            // 
            //
            // m_nextPair
            // 
            this.m_nextPair.BackColor = System.Drawing.Color.Transparent;
            this.m_nextPair.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushOn;
            this.m_nextPair.ButtonText = "Next Pair";
            this.m_nextPair.Caption = "";            
            this.m_nextPair.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_nextPair.Location = new System.Drawing.Point(240, 88);
            this.m_nextPair.Name = "m_nextPair";
            this.m_nextPair.Size = new System.Drawing.Size(72, 32);
            this.m_nextPair.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ButtonWithNoTextWrap;
            this.m_nextPair.TabIndex = 2;
            this.m_nextPair.Text= "PWR:Result:PowerDevice:HighPower:PeakFinder:NextPairButton";            
            this.m_nextPair.UICurrentStringValue = null;
            this.m_nextPair.UIParamID = null;
            this.m_nextPair.UIParamIndex = 0;
            this.m_nextPair.VectorImageSource = null;
            this.m_nextPair.Click+=new EventHandler(this.m_nextPair_Click);
            // 
            // m_prevPair
            // 
            this.m_prevPair.BackColor = System.Drawing.Color.Transparent;
            this.m_prevPair.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushOn;
            this.m_prevPair.ButtonText = "Prev Pair";
            this.m_prevPair.Caption = "";            
            this.m_prevPair.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_prevPair.Location = new System.Drawing.Point(56, 88);
            this.m_prevPair.Name = "m_prevPair";
            this.m_prevPair.Size = new System.Drawing.Size(72, 32);
            this.m_prevPair.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ButtonWithNoTextWrap;
            this.m_prevPair.TabIndex = 1;
            this.m_prevPair.Text= "PWR:Result:PowerDevice:HighPower:PeakFinder:PrevPairButton";   
            this.m_prevPair.UICurrentStringValue = null;
            this.m_prevPair.UIParamID = null;
            this.m_prevPair.UIParamIndex = 0;
            this.m_prevPair.VectorImageSource = null;
            this.m_prevPair.Click+=new EventHandler(this.m_prevPair_Click);
            // 
            // m_cursorGrid
            // 
            this.m_cursorGrid.AutoSizeMinHeight = 10;
            this.m_cursorGrid.AutoSizeMinWidth = 10;
            this.m_cursorGrid.AutoStretchColumnsToFitWidth = false;
            this.m_cursorGrid.AutoStretchRowsToFitHeight = false;
            this.m_cursorGrid.ContextMenuStyle = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle)(Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None));
            this.m_cursorGrid.CustomSort = false;
            this.m_cursorGrid.Enabled = false;
            this.m_cursorGrid.GridToolTipActive = true;
            this.m_cursorGrid.Location = new System.Drawing.Point(80, 16);
            this.m_cursorGrid.Name = "m_cursorGrid";
            this.m_cursorGrid.Size = new System.Drawing.Size(208, 64);
            this.m_cursorGrid.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)((((((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlShiftA | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Arrows) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Ctrl0) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tab) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Enter) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.PageDownPageUp) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlC) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlA)));
            this.m_cursorGrid.TabIndex = 0;
             
            this.m_cursorGrid.Text = "PWR:Result:PowerDevice:HighPower:PeakFinder:CursorGrid";            
 
            // 
            // m_labelCursor
            // 
            this.m_labelCursor.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelCursor.Location = new System.Drawing.Point(289, 11);
            this.m_labelCursor.Name = "m_labelCursor";
            this.m_labelCursor.Size = new System.Drawing.Size(96, 24);            
            this.m_labelCursor.TabIndex = 5;
            this.m_labelCursor.Text = "Cursor";
            this.m_labelCursor.TextAlign = System.Drawing.ContentAlignment.TopCenter;            
            // 
            // m_peakFinderPanel
            //
            this.m_peakFinderPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_peakFinderPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_peakFinderPanel.Controls.Add(this.m_rangePanel);            
            this.m_peakFinderPanel.Controls.Add(this.m_update);
            this.m_peakFinderPanel.Controls.Add(this.m_link);
            this.m_peakFinderPanel.Controls.Add(this.m_next);
            this.m_peakFinderPanel.Controls.Add(this.m_prev);                        
            this.m_peakFinderPanel.Controls.Add(this.m_peakValueGrid);            
            this.m_peakFinderPanel.Controls.Add(this.m_beltaraLine1);
            this.m_peakFinderPanel.Controls.Add(this.m_beltaraLine2);
            this.m_peakFinderPanel.Controls.Add(this.m_summaryGrid);
            this.m_peakFinderPanel.Controls.Add(this.m_SummaryLabel);
            this.m_peakFinderPanel.Controls.Add(this.m_peakValueLabel);
            this.m_peakFinderPanel.Controls.Add(this.m_zoomCheck);
            this.m_peakFinderPanel.Location = new System.Drawing.Point(96, 0);
            this.m_peakFinderPanel.Name = "m_peakFinderPanel";
            this.m_peakFinderPanel.Size = new System.Drawing.Size(675, 176);            
            this.m_peakFinderPanel.TabIndex = 0;
            this.m_peakFinderPanel.Text = "PWR:Result:PowerDevice:HighPower:PeakFinderPanel";
            //
            // zoomCheck
            //
            this.m_zoomCheck.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_zoomCheck.Location = new System.Drawing.Point(368, 128);
            this.m_zoomCheck.Name = "m_zoomCheck";
            this.m_zoomCheck.Size = new System.Drawing.Size(64, 24);            
            this.m_zoomCheck.TabIndex = 24;
            this.m_zoomCheck.Text = "Zoom";
            this.m_zoomCheck.Click += new EventHandler(this.m_zoomCheck_Click);

            // 
            // m_peakValueLabel
            // 
            this.m_peakValueLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_peakValueLabel.Location = new System.Drawing.Point(469, 14);
            this.m_peakValueLabel.Name = "m_peakValueLabel";
            this.m_peakValueLabel.Size = new System.Drawing.Size(100, 16);            
            this.m_peakValueLabel.TabIndex = 23;
            this.m_peakValueLabel.Text = "Peak Value";
            // 
            // m_SummaryLabel
            // 
            this.m_SummaryLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SummaryLabel.Location = new System.Drawing.Point(45, 14);
            this.m_SummaryLabel.Name = "m_SummaryLabel";
            this.m_SummaryLabel.TabIndex = 22;
            this.m_SummaryLabel.Text = "Summary";
            
            // 
            // m_summaryGrid
            // 
            this.m_summaryGrid.AutoSizeMinHeight = 10;
            this.m_summaryGrid.AutoSizeMinWidth = 10;
            this.m_summaryGrid.AutoStretchColumnsToFitWidth = false;
            this.m_summaryGrid.AutoStretchRowsToFitHeight = false;
            this.m_summaryGrid.ContextMenuStyle = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle)(Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None));
            this.m_summaryGrid.CustomSort = false;
            this.m_summaryGrid.Enabled = false;
            this.m_summaryGrid.GridToolTipActive = true;
            this.m_summaryGrid.Location = new System.Drawing.Point(13, 40);
            this.m_summaryGrid.Name = "m_summaryGrid";
            this.m_summaryGrid.Size = new System.Drawing.Size(152, 88);
            this.m_summaryGrid.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)((((((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlShiftA | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Arrows) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Ctrl0) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tab) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Enter) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.PageDownPageUp) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlC) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlA)));
            this.m_summaryGrid.TabIndex = 21;
            this.m_summaryGrid.Text = "PWR:Result:PowerDevice:HighPower:SwitchFinder:SummaryGrid";            
            // 
            // m_beltaraLine2
            // 
            this.m_beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.m_beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.m_beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_beltaraLine2.Location = new System.Drawing.Point(428, 87);
            this.m_beltaraLine2.Name = "m_beltaraLine2";
            this.m_beltaraLine2.Size = new System.Drawing.Size(27, 2);            
            this.m_beltaraLine2.SQEName = "";
            this.m_beltaraLine2.TabIndex = 19;
            // 
            // m_beltaraLine1
            // 
            this.m_beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.m_beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.m_beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_beltaraLine1.Location = new System.Drawing.Point(336, 88);
            this.m_beltaraLine1.Name = "m_beltaraLine1";
            this.m_beltaraLine1.Size = new System.Drawing.Size(27, 2);            
            this.m_beltaraLine1.SQEName = "";
            this.m_beltaraLine1.TabIndex = 18;
            // 
            // m_peakValueGrid
            // 
            this.m_peakValueGrid.AutoSizeMinHeight = 10;
            this.m_peakValueGrid.AutoSizeMinWidth = 10;
            this.m_peakValueGrid.AutoStretchColumnsToFitWidth = false;
            this.m_peakValueGrid.AutoStretchRowsToFitHeight = false;
            this.m_peakValueGrid.ContextMenuStyle = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle)(Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None));
            this.m_peakValueGrid.CustomSort = false;
            this.m_peakValueGrid.GridToolTipActive = true;
            this.m_peakValueGrid.Location = new System.Drawing.Point(453, 40);
            this.m_peakValueGrid.Name = "m_peakValueGrid";
            this.m_peakValueGrid.Size = new System.Drawing.Size(128, 120);
            this.m_peakValueGrid.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)((((((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlShiftA | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Arrows) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Ctrl0) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tab) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Enter) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.PageDownPageUp) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlC) 
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlA)));
            this.m_peakValueGrid.TabIndex = 17;
            this.m_peakValueGrid.Text = "PWR:Result:PowerDevice:HighPower:SwitchFinder:PeakValueGrid";
            
            // 
            // m_prev
            // 
            this.m_prev.BackColor = System.Drawing.Color.Transparent;
            this.m_prev.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushOn;
            this.m_prev.ButtonText = "Prev";
            this.m_prev.Caption = "";            
            this.m_prev.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_prev.Location = new System.Drawing.Point(595, 16);
            this.m_prev.Name = "m_prev";
            this.m_prev.Size = new System.Drawing.Size(67, 32);
            this.m_prev.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ButtonWithNoTextWrap;
            this.m_prev.TabIndex = 16;
            this.m_prev.Text= "PWR:Result:PowerDevice:HighPower:SwitchFinder:PrevButton";            
            this.m_prev.UICurrentStringValue = null;
            this.m_prev.UIParamID = null;
            this.m_prev.UIParamIndex = 0;
            this.m_prev.VectorImageSource = null;
            this.m_prev.Click += new EventHandler(this.m_prev_Click);
            // 
            // m_next
            // 
            this.m_next.BackColor = System.Drawing.Color.Transparent;
            this.m_next.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushOn;
            this.m_next.ButtonText = "Next";
            this.m_next.Caption = "";            
            this.m_next.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_next.Location = new System.Drawing.Point(595, 128);
            this.m_next.Name = "m_next";
            this.m_next.Size = new System.Drawing.Size(67, 32);
            this.m_next.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ButtonWithNoTextWrap;
            this.m_next.TabIndex = 15;
            this.m_next.Text= "PWR:Result:PowerDevice:HighPower:SwitchFinder:NextButton";            
            this.m_next.UICurrentStringValue = null;
            this.m_next.UIParamID = null;
            this.m_next.UIParamIndex = 0;
            this.m_next.VectorImageSource = null;
            this.m_next.Click+=new EventHandler(this.m_next_Click);
            // 
            // m_link
            // 
            this.m_link.BackColor = System.Drawing.Color.Transparent;
            this.m_link.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushOn;
            this.m_link.ButtonText = "Link";
            this.m_link.Caption = "";
            this.m_link.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_link.Location = new System.Drawing.Point(595, 72);
            this.m_link.Name = "m_link";
            this.m_link.Size = new System.Drawing.Size(67, 32);
            this.m_link.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ButtonWithNoTextWrap;
            this.m_link.TabIndex = 14;
            this.m_link.Text= "PWR:Result:PowerDevice:HighPower:SwitchFinder:LinkButton";            
            this.m_link.UICurrentStringValue = null;
            this.m_link.UIParamID = null;
            this.m_link.UIParamIndex = 0;
            this.m_link.VectorImageSource = null;
            this.m_link.Click+=new EventHandler(this.m_link_Click);
            // 
            // m_update
            // 
            this.m_update.BackColor = System.Drawing.Color.Transparent;
            this.m_update.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushOn;
            this.m_update.ButtonText = "Update";
            this.m_update.Caption = "Label";            
            this.m_update.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_update.Location = new System.Drawing.Point(356, 72);
            this.m_update.Name = "m_update";
            this.m_update.Size = new System.Drawing.Size(80, 32);
            this.m_update.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ButtonWithNoTextWrap;
            this.m_update.TabIndex = 13;
            this.m_update.Text= "PWR:Result:PowerDevice:HighPower:SwitchFinder:UpdateButton";            
            this.m_update.UICurrentStringValue = null;
            this.m_update.UIParamID = null;
            this.m_update.UIParamIndex = 0;
            this.m_update.VectorImageSource = null;
            this.m_update.Click += new EventHandler(this.m_update_Click);
            // 
            // m_rangePanel
            // 
            this.m_rangePanel.Controls.Add(this.m_rangeEnd);
            this.m_rangePanel.Controls.Add(this.m_rangeStart);
            this.m_rangePanel.Controls.Add(this.m_rangeLabel);
            this.m_rangePanel.Location = new System.Drawing.Point(195, 8);
            this.m_rangePanel.Name = "m_rangePanel";
            this.m_rangePanel.Size = new System.Drawing.Size(144, 160);            
            this.m_rangePanel.TabIndex = 12;
            
            this.m_rangePanel.Text = "PWR:Result:PowerDevice:HighPower:SwitchFinder:RangePanel";
            // 
            // m_rangeEnd
            // 
            this.m_rangeEnd.BackColor = System.Drawing.Color.Transparent;
            this.m_rangeEnd.Caption = "End";
            this.m_rangeEnd.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Static;
            this.m_rangeEnd.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rangeEnd.IncDecButtonEnable = false;
            this.m_rangeEnd.Location = new System.Drawing.Point(8, 40);
            //CR393591 - Icon Enhancement Design change - MPKControl set to UPPER and USER
            this.m_rangeEnd.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.UPPERUSER;
            this.m_rangeEnd.Name = "m_rangeEnd";
            this.m_rangeEnd.Size = new System.Drawing.Size(120, 40);
            this.m_rangeEnd.TabIndex = 2;
            this.m_rangeEnd.Text = "PWR:Result:PowerDevice:HighPower:SwitchFinder:RangeEnd";            
            this.m_rangeEnd.UICurrentStringValue = "0.0";
            this.m_rangeEnd.UIParamID = "extAppMgr.MPKparamName"; //CR 163653 - HP_RANGE_END_MPK Removed
            // 
            // m_rangeStart
            // 
            this.m_rangeStart.BackColor = System.Drawing.Color.Transparent;
            this.m_rangeStart.Caption = "Start";
            this.m_rangeStart.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Static;
            this.m_rangeStart.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rangeStart.IncDecButtonEnable = false;
            this.m_rangeStart.Location = new System.Drawing.Point(8, 104);
            //CR393591 - Icon Enhancement Design change - MPKControl set to LOWER and USER
            this.m_rangeStart.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.LOWERUSER;
            this.m_rangeStart.Name = "m_rangeStart";
            this.m_rangeStart.Size = new System.Drawing.Size(120, 40);
            this.m_rangeStart.TabIndex = 1;
            this.m_rangeStart.Text = "PWR:Result:PowerDevice:HighPower:SwitchFinder:RangeStart";
            this.m_rangeStart.UICurrentStringValue = "0.0";
            //CR 163653 - MPKParamName Used
            this.m_rangeStart.UIParamID = "extAppMgr.MPKparamName";
            // 
            // m_rangeLabel
            //
            this.m_rangeLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rangeLabel.Location = new System.Drawing.Point(32, 8);
            this.m_rangeLabel.Name = "m_rangeLabel";
            this.m_rangeLabel.Text = "Range";
            this.m_rangeLabel.Size = new System.Drawing.Size(80, 24);
            this.m_rangeLabel.TabIndex = 0;
            this.m_rangeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            //
            // HighPowerFinderResultPanel
            //
            this.Controls.Add(this.m_mainTab);
            this.Name = "HighPowerFinderResultPanel";
            this.Size = new System.Drawing.Size(816, 248);
            this.Text = "PWR:Result:PowerDevice:HighPowerFinder";
            this.m_mainTab.ResumeLayout(false);
            this.m_switchFinderPanel.ResumeLayout(false);
            this.m_cursorPanel.ResumeLayout(false);
            this.m_peakFinderPanel.ResumeLayout(false);
            this.m_rangePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        
        #region Initialize

        /// <summary>
        /// Rebuilds the peak grid as one column with pRowCount rows. A count of 0 changes nothing.
        /// </summary>
        private void InitPeakValueGridValues(int pRowCount)
        {
            // With a count of 0 the grid keeps its previous rows and cells.
            if(this.m_peakValueGrid != null && pRowCount != 0)
            {
                m_peakValueGrid.BorderStyle = BorderStyle.FixedSingle;
                // Each call replaces every cell, so values from an earlier search are reset to
                // "0.0" before the callers fill them again.
                m_peakValueGrid.RowsCount = pRowCount;
                m_peakValueGrid.ColumnsCount = 1; //CR153621
                for(int col=0; col < m_peakValueGrid.ColumnsCount; col++)
                {
                    // The single column is 20 px narrower than the grid; for example, a 128 px
                    // grid gives a 108 px column.
                    m_peakValueGrid.Columns[col].Width = m_peakValueGrid.Width - 20;
                    for(int row=0; row < m_peakValueGrid.RowsCount; row++)
                    {
                        // Up to five rows share the grid height evenly. Example: a height of 120
                        // with 4 rows gives 30 px each. More rows are fixed at 20 px and scroll.
                        if(pRowCount <= 5)
                        {
                            m_peakValueGrid.Rows[row].Height = m_peakValueGrid.Height/pRowCount;
                        }
                        else
                        {
                            m_peakValueGrid.Rows[row].Height = 20;
                        }
                        // New cells hold read-only numeric editors typed as double, each starting
                        // at "0.0".
                        m_peakValueGrid[row,col] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
                        m_peakValueGrid[row,col].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                        m_peakValueGrid[row,col].DataModel = new EditorTextBoxNumeric(typeof(double));
                        m_peakValueGrid[row, col].DataModel.EditableMode = EditableMode.None;
                        m_peakValueGrid[row, col].Value = "0.0";
                        m_peakValueGrid[row, col].VisualModel.Font = new Font("Arial", 9, FontStyle.Bold);
                        // Only the first cell gets explicit colours. The other cells keep their
                        // default colour.
                        if ( col == 0 && row == 0 )
                        {
                            m_peakValueGrid[row, col].VisualModel.SetDefaultColor = false;
                            m_peakValueGrid[row, col].VisualModel.BackColor = Color.White;
                            m_peakValueGrid[row, col].VisualModel.ForeColor = Color.Black;
                        }
                    }
                }
                m_peakValueGrid.ResumeLayoutGrid();
            }
        }

        private void InitSummaryGridValues()
        {
            if(m_summaryGrid != null)
            {
                m_summaryGrid.BorderStyle = BorderStyle.None;
                // Four rows by three columns: a spacer row plus Maximum, Minimum and #Cycles, and
                // a spacer column, a label column and a value column.
                m_summaryGrid.RowsCount = 4;
                m_summaryGrid.ColumnsCount = 3;
                // Column 0 and row 0 are 1 px spacers, so the labels start at [1,1] and the values
                // go in [r,2]. Example: a width of 152 gives value columns of 75 px.
                int Width = m_summaryGrid.Width/2;
                // Example: a height of 88 gives 22 px to each of rows 1 to 3, beside the 1 px
                // spacer row.
                int Height = m_summaryGrid.Height/4;
                Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common cellVisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common();

                for(int col=0; col < m_summaryGrid.ColumnsCount; col++)
                {
                    if(col == 0)
                        m_summaryGrid.Columns[col].Width = 1;
                    else
                        m_summaryGrid.Columns[col].Width = Width-1;
                    for(int row=0; row < m_summaryGrid.RowsCount; row++)
                    {
                        if(row == 0)
                            m_summaryGrid.Rows[row].Height = 1;
                        else
                            m_summaryGrid.Rows[row].Height = Height;
                        // Every cell, spacers included, gets a read-only text editor and "0.0";
                        // column 1 is relabelled below and column 2 is filled by
                        // DisplaySummaryGridValues.
                        m_summaryGrid[row,col] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
                        m_summaryGrid[row,col].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                        m_summaryGrid[row,col].DataModel = new EditorTextBox(typeof(string));
                        m_summaryGrid[row, col].DataModel.EditableMode = EditableMode.None;
                        m_summaryGrid[row, col].Value = "0.0";
                        m_summaryGrid[row, col].VisualModel.Font = new Font("Arial", 9, FontStyle.Bold);
                    }
                }

                m_summaryGrid[1, 1].Value = "Maximum";
                m_summaryGrid[2, 1].Value = "Minimum";
                m_summaryGrid[3, 1].Value = "#Cycles";
            }
        }

        //CR266231 - Init call for the CursorGrid in View
        //COV36539
        private void InitCursorGrid()
        {            
            if (this.m_cursorGrid != null)
            {
                m_cursorGrid.BorderStyle = BorderStyle.None;
                // Three by three: a spacer row and column, labels in column 1 and readouts in
                // column 2.
                m_cursorGrid.RowsCount = 3;
                m_cursorGrid.ColumnsCount = 3;
                
                // Column 0 and row 0 are spacers, as in the summary grid. On Time is at [1,2] and
                // Energy is at [2,2].
                int Width = this.m_cursorGrid.Width/2;
                int Height = this.m_cursorGrid.Height/3;// COV36539: Initializing a zero valued divisor              

                // Example: a 208 by 64 grid gives value columns of 103 px and rows 1 and 2 of 21
                // px each.
                for(int col=0; col < m_cursorGrid.ColumnsCount; col++)
                {
                    if (col == 0)
                        m_cursorGrid.Columns[col].Width = 1;
                    else
                        m_cursorGrid.Columns[col].Width = Width - 1;
                    for(int row=0; row < m_cursorGrid.RowsCount; row++)
                    {
                        if (row == 0)
                            m_cursorGrid.Rows[row].Height = 1;
                        else
                            m_cursorGrid.Rows[row].Height = Height;
                        m_cursorGrid[row,col] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
                        m_cursorGrid[row,col].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                        m_cursorGrid[row,col].DataModel = new EditorTextBox(typeof(string));
                        m_cursorGrid[row,col].DataModel.EditableMode = EditableMode.None;
                        m_cursorGrid[row, col].Value = "0.0";
                        m_cursorGrid[row, col].VisualModel.Font = new Font("Arial", 9, FontStyle.Bold);
                    }
                }
                m_cursorGrid[1, 1].Value = "On Time";
                m_cursorGrid[2, 1].Value = "Energy";
            }
        }



        #endregion

        #region DisplayValues

        /// <summary>
        /// First reruns the full-range search and switching setup through
        /// CursorGridResultsReadyHelper, then fills the readouts only when FirstEnabled is true.
        /// These values are written without the "s" and "J" suffixes that the pair buttons and the
        /// tab change add.
        /// </summary>
        private void DisplayCursorGridValues()
        {            
            CursorGridResultsReadyHelper();
            
            // When FirstEnabled is false, the cursor grid keeps whatever it showed before.
            if (PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.FirstEnabled == true)
            {
                string retValue = "";
                //CR153797 - Formats values in engineering notation
                m_formatter.setValueToConvert(PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.SwitchingOntime);
                retValue = m_formatter.stringForValue();
                
                m_cursorGrid[1, 2].Value = retValue;
                
                //CR153797 - Formats values in engineering notation
                m_formatter.setValueToConvert(PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.SwitchingEnergy);
                retValue = m_formatter.stringForValue();
                
                m_cursorGrid[2, 2].Value = retValue;
            }
        }

        /// <summary>
        /// Returns the object used for the peak finder algorithm.
        /// </summary>
        /// <returns></returns>
        private Object GetResultModel()
        {
            // Returned as object, so every caller casts it with as; it is read from the same
            // ResultController property as m_aInterface.
            return PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface;
        }

        /// <summary>
        /// Rebuilds the sorted peak list over the full rounded power range, moves the cursor to the
        /// first peak and sets up the switching cursors. m_nCurrentItemIndex is reset to 0 first.
        /// </summary>
        private void CursorGridResultsReadyHelper()
        {            
            m_nCurrentItemIndex = 0;
                          
            // Max is rounded up and min is rounded down so the extreme peaks stay inside the
            // search range. Example: 12.3 W to 4.7 W searches 13 W down to 4 W.
            double l_maxPowerValue = Math.Ceiling(m_aInterface.MaxPowerValue);
            double l_minPowerValue = Math.Floor(m_aInterface.MinPowerValue);

            // findPeakBetweenRanges takes the end (upper) value first and the start (lower) value
            // second, and the sort must follow the search.
            try
            {
                (GetResultModel() as PowerEnergyPeakFinderSortingAlgorithm).findPeakBetweenRanges(l_maxPowerValue, l_minPowerValue, (GetResultModel() as PowerEnergyPeakFinderSortingAlgorithm).getPowerValues());
                (GetResultModel() as PowerEnergyPeakFinderSortingAlgorithm).sortPowerStringValues();                
            }
            catch (PWRException ex) //CR417952 - Range Finding issue
            {
                //CR109500 - Displays error message as notification
                ErrorNotifier.Notifier.reportError(ex.Message);
                // A failed search returns before switchingController runs.
                return;
            }

            // The object-array form of the sorted list gives the peak count that decides whether a
            // cursor can be placed.
            int retSortedArrayValues = (GetResultModel() as PowerEnergyPeakFinderSortingAlgorithm).SortedPowerValuesListAsObjArray.Length;
            
            // An empty list leaves the cursor where it was but still runs switchingController
            // below.
            if (retSortedArrayValues != 0)
            {
                //NOTE - This Algorithm needs atleast one peak to be found
                try
                {
                    (GetResultModel() as PowerEnergyPeakFinderSortingAlgorithm).CursorForPowerValue = m_nCurrentItemIndex;
                }
                //CR164683 Added errorDisplay for exceptions
                catch (PWRException ex)
                {
                    //CR109500 - Displays error message as notification
                    ErrorNotifier.Notifier.reportError(ex.Message);
                    // A failure placing the cursor also skips switchingController and leaves all
                    // four buttons as they were.
                    return;
                }

                // With the cursor on the first peak only forward pair steps are offered: Next Pair
                // on, Prev Pair off, with Link and Update also enabled.
                m_nextPair.Enabled = true;

                m_link.Enabled = true;
                m_update.Enabled = true;
                m_prevPair.Enabled = false;
                
            }

            (GetResultModel() as PowerEnergyPeakFinderSortingAlgorithm).switchingController();

        }

        /// <summary>
        /// Fills one grid row per peak over the full rounded range and selects the first row. The
        /// cursor itself is not moved here.
        /// </summary>
        private void DisplayPeakValueGridValues()
        {
            try
            {
                //CR347118-End value has to displayed with a ceiling anf start value has to be displayed with a floor in the grid
                double l_maxPowerValue = Math.Ceiling(m_aInterface.MaxPowerValue);
                double l_minPowerValue = Math.Floor(m_aInterface.MinPowerValue);
                // Runs the same full-range search that CursorGridResultsReadyHelper repeats later;
                // the sort always follows the search, as in every caller.
                m_aInterface.findPeakBetweenRanges(l_maxPowerValue, l_minPowerValue, m_aInterface.getPowerValues());
                object l_SortedPowerValuesList = m_aInterface.SortedPowerValuesList;
                m_aInterface.sortPowerStringValues();
                // The peak count comes from the object-array form, while the cell values below are
                // read from SortedPowerValuesList by index.
                int retSortedArrayValues = m_aInterface.SortedPowerValuesListAsObjArray.Length;
                // InitPeakValueGridValues skips a count of 0, so an empty result leaves the
                // earlier cells in place while RowsCount is set to 0.
                InitPeakValueGridValues(retSortedArrayValues);
                m_peakValueGrid.RowsCount = retSortedArrayValues;
                // Row i receives the i-th sorted value, so the grid order follows the sort; null
                // cells are skipped rather than created here.
                for (int i = 0; i < retSortedArrayValues; i++)
                {
                    //CR391012 - Removed dynamically creating cells every time grid data is displayed
                    if (m_peakValueGrid[i, 0] != null)
                        m_peakValueGrid[i, 0].Value = m_aInterface.SortedPowerValuesList[i];


                }

                // Row 0 exists only when at least one peak was found, so focusing it needs this
                // check.
                if (retSortedArrayValues != 0)
                {
                    //NOTE - This Algorithm needs atleast one peak to be found
                    m_nCurrentItemIndex = 0;
                    // The row index and peak count are reset together, so navigation starts from
                    // row 0.
                    m_nPeakArrayGridCount = retSortedArrayValues; 


                    m_peakValueGrid.Rows[m_nCurrentItemIndex].Focus();
                    m_peakValueGrid.Rows[m_nCurrentItemIndex].Select = true;

                    // Prev starts disabled on row 0; Next keeps the state it had before.
                    m_prev.Enabled = false;


                }
            }
            //CR164683 Added errorDisplay for exceptions
            catch (PWRException ex)
            {
                //CR109500 - Displays error message as notification
                ErrorNotifier.Notifier.reportError(ex.Message);
                // A search failure leaves the grid, the index and the buttons as they were before
                // this call.
                return;
            }
        }

        /// <summary>
        /// Resets both range controls to the rounded measured limits, with Start at the minimum and
        /// End at the maximum. This replaces the fixed 1–98 limits set in the constructor.
        /// </summary>
        private void DisplaySummaryGridValues()
        {
            // Example: a measured 4.7 W to 12.3 W gives both controls the range 4 to 13, with
            // Start at 4 and End at 13.
            m_rangeStart.Model.MaximumValue = Math.Ceiling(m_aInterface.MaxPowerValue);
            m_rangeStart.Model.MinimumValue = Math.Floor(m_aInterface.MinPowerValue);
            m_rangeStart.Model.Value = Math.Floor(m_aInterface.MinPowerValue);


            m_rangeEnd.Model.MaximumValue = Math.Ceiling(m_aInterface.MaxPowerValue);
            m_rangeEnd.Model.MinimumValue = Math.Floor(m_aInterface.MinPowerValue);
            m_rangeEnd.Model.Value = Math.Ceiling(m_aInterface.MaxPowerValue);
            
            // Uses the list left by the search in DisplayPeakValueGridValues; with no peaks the
            // summary values are left unchanged.
            int retSortedArrayValues = m_aInterface.SortedPowerValuesList.Length;
            if(retSortedArrayValues > 0)            
            {   //COV36538
                if (m_summaryGrid[1, 2] != null)
                {
                    //CR153797 - Formats values in engineering notation
                    m_formatter.setValueToConvert(m_aInterface.MaxPowerValue);
                    m_formatter.stringForValue();                    
                    // The row labelled Maximum takes element 0 and Minimum takes the last element,
                    // so this relies on the sorted list running from highest to lowest.
                    m_summaryGrid[1, 2].Value = m_aInterface.SortedPowerValuesList[0] + "W";
                }
                if (m_summaryGrid[2, 2] != null) //COV36639
                {
                    //CR153797 - Formats values in engineering notation
                    m_formatter.setValueToConvert(m_aInterface.MinPowerValue);
                    m_formatter.stringForValue();                    
                    m_summaryGrid[2, 2].Value = m_aInterface.SortedPowerValuesList[retSortedArrayValues - 1] + "W";
                }
                
                if (m_summaryGrid[3, 2] != null)
                    m_summaryGrid[3, 2].Value = m_algorithm.NumberOfCycles;
            }
        }
     #endregion

        /// <summary>
        /// A new Start value has no immediate effect; it is read only when Update is pressed.
        /// </summary>
        private void RangeStart_ValueChangedEvent(object sender , double p_Value)
        {
        }

        /// <summary>
        /// A new End value likewise waits for Update.
        /// </summary>
        private void RangeEnd_ValueChangedEvent(object sender, double p_Value)
        {
        }

        /// <summary>
        /// Searches the typed range again. Start is rounded down and End rounded up; for example,
        /// 4.7 to 12.3 searches 4 to 13.
        /// </summary>
        private void m_update_Click(object sender, System.EventArgs e)
        {
            // Every exit path below sets the cursor back to Default.
            this.Cursor = Cursors.WaitCursor;

            double start = Math.Floor(this.m_rangeStart.Model.Value);
            double end = Math.Ceiling(this.m_rangeEnd.Model.Value);

            BeltaraMessageNotifier l_Notifier = BeltaraMessageNotifier.GetNotifier;
            
            // The comparison uses the unrounded values, so Start equal to End is rejected. In
            // stress mode no dialog is shown, but the search is still skipped.
            if(this.m_rangeStart.Model.Value >= this.m_rangeEnd.Model.Value)
            {
                //CR125103 only notify if not in stress mode

                //CR145333 error dialog 
                //CR156751 Show the Error dialog with respect to parent form
                if (!PWR2App.Application.InStressMode)
                {
                    // Reached when Start is greater than or equal to End; the grid, the buttons
                    // and the scope cursor keep their earlier state.
                    string l_Message = "The Start value cannot exceed the End Value";
                    if (PWR2App.Application.PWRAppParentForm != null)
                    {
                        l_Notifier.ShowMessage(PWR2App.Application.PWRAppParentForm, ErrorDialogType.Warning, l_Message, null,
                            ErrorIcons.Information, String.Empty, String.Empty, -1, null, true);
                    }
                    else
                    {
                        // Without a parent form the dialog is parented to a new Form.
                        l_Notifier.ShowMessage(new Form(), ErrorDialogType.Warning, l_Message, null,
                        ErrorIcons.Information, String.Empty, String.Empty, -1, null, true);
                    }
                }

                this.Cursor = Cursors.Default;
                return;
            }

            m_peakValueGrid.ResetText();
            // The end value is passed before the start value, matching the other callers of
            // findPeakBetweenRanges.
            try
            {
                m_aInterface.findPeakBetweenRanges(end, start, m_aInterface.getPowerValues());
                m_aInterface.sortPowerStringValues();
            }
            catch (PWRException ex)
            {
                this.Cursor = Cursors.Default;
                // The error message is shown as a notification.
                ErrorNotifier.Notifier.reportError(ex.Message);
                return;
            }
            
            // The count comes from the new search, and the grid is rebuilt and filled in sorted
            // order exactly as in DisplayPeakValueGridValues.
            int retSortedArrayValues = m_aInterface.SortedPowerValuesListAsObjArray.Length;
            
            InitPeakValueGridValues(retSortedArrayValues);
            m_peakValueGrid.RowsCount = retSortedArrayValues;
            for(int i=0; i < retSortedArrayValues; i++)
            {
                //CR391012 - Removed dynamically creating cells every time grid data is displayed
                if(m_peakValueGrid[i, 0] != null)                                
                    m_peakValueGrid[i, 0].Value = m_aInterface.SortedPowerValuesList[i];
                
            }
            // The index goes back to row 0 for every outcome, including an empty result.
            m_nCurrentItemIndex = 0;
            m_nPeakArrayGridCount = retSortedArrayValues; 
            
            // With no peaks the scope cursors are turned off and navigation is disabled.
            if(retSortedArrayValues == 0)
            {
                PWR2App.Application.CommonConfigController.cursorModeOff();
                
                // Update itself stays enabled, so a new range can still be tried.
                m_next.Enabled = false;
                m_prev.Enabled = false;
                m_link.Enabled = false;
                this.Cursor = Cursors.Default;
                return;
                
            }
            else if(retSortedArrayValues == 1)
            {                
                // A single peak leaves nowhere to step, so Next and Prev are both off, while Link
                // stays on to place the cursor on that peak again.
                m_nCurrentItemIndex = 0;
                m_peakValueGrid.Rows[m_nCurrentItemIndex].Focus();
                m_peakValueGrid.Rows[m_nCurrentItemIndex].Select = true;
                    
                try
                {                      
                    // The buttons are set inside the try, after the cursor placement, so a failed
                    // placement leaves them in their earlier state.
                    m_aInterface.CursorForPowerValue = 0;

                    m_next.Enabled = false;
                    m_prev.Enabled = false;
                    m_link.Enabled = true;
                }

                catch(PWRException ex)
                {
                    this.Cursor = Cursors.Default;

                    //CR109500 - Displays error message as notification
                    ErrorNotifier.Notifier.reportError(ex.Message);
                    
                }

                this.Cursor = Cursors.Default;
                return;

            }
            
            else
            {
                
                // With two or more peaks the cursor goes to peak 0 and only Next is offered.
                m_nCurrentItemIndex = 0;                
                m_peakValueGrid.Rows[m_nCurrentItemIndex].Focus();
                m_peakValueGrid.Rows[m_nCurrentItemIndex].Select = true;
                try
                {                  
                    m_aInterface.CursorForPowerValue = 0;

                    m_next.Enabled = true;
                    m_prev.Enabled = false;
                    m_link.Enabled = true;
                }

                catch(PWRException ex)
                {
                    this.Cursor = Cursors.Default;

                    //CR109500 - Displays error message as notification
                    ErrorNotifier.Notifier.reportError(ex.Message);
                }
            }


            this.Cursor = Cursors.Default;   
        }
        
        /// <summary>
        /// Places the scope cursor on the peak in whichever row is selected at the moment of the
        /// click, so a row picked by clicking the grid is used even without Next or Prev.
        /// </summary>
        private void m_link_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            
            try
            {   
                // The index is refreshed before the cursor is set, so any earlier Next or Prev
                // step is replaced by the current selection.
                GetSelectedRowIndex();
                PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.CursorForPowerValue = m_nCurrentItemIndex;

            }

            catch(PWRException ex)
            {
                this.Cursor = Cursors.Default;
                //CR109500 - Displays error message as notification
                ErrorNotifier.Notifier.reportError(ex.Message);
            }
            
            this.Cursor = Cursors.Default;
 
        }

        /// <summary>
        /// Reads the first selected row of the peak grid into m_nCurrentItemIndex, or -1 when
        /// nothing is selected. Every caller below checks for -1 except Next, Prev and Link.
        /// </summary>
        private void GetSelectedRowIndex()
        {
            Zalrotor.Scope.Applications.UI.CommonControls.Grid.RowInfo[] selRows = m_peakValueGrid.Selection.SelectedRows;
            if (selRows.Length > 0)
            {
                // Only the first selected row counts; any other selected rows are ignored.
                m_nCurrentItemIndex = selRows[0].Index;
            }
            else
                m_nCurrentItemIndex = -1; 
        }

        /// <summary>
        /// Steps to the next peak. Next is disabled before the move and enabled again only if the
        /// new row is not the last, which keeps the step inside the grid.
        /// </summary>
        private void m_next_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;           
            // Prev is turned on at once; Next stays off unless the step ends above the last row.
            m_prev.Enabled = true;
            m_next.Enabled = false;
            GetSelectedRowIndex();
            
            // Example: with 3 rows and row 1 selected, the index becomes 2, which equals RowsCount
            // - 1, so Next stays disabled.
            m_nCurrentItemIndex++;
            m_peakValueGrid.Rows[m_nCurrentItemIndex].Focus();
            m_peakValueGrid.Rows[m_nCurrentItemIndex].Select = true;

            try
            {                               
                // The scope cursor follows the grid row; if placing it fails, Next stays off from
                // the start of the handler and Prev stays on.
                m_aInterface.CursorForPowerValue = m_nCurrentItemIndex;
                
                if (m_nCurrentItemIndex == (m_peakValueGrid.RowsCount - 1))
                {                    
                    m_next.Enabled = false;
                    this.Cursor = Cursors.Default;
                    return;
                }
                else
                {
                    m_next.Enabled = true;
                }
            }
            
            catch(PWRException ex)
            {
                this.Cursor = Cursors.Default;
                //CR109500 - Displays error message as notification
                ErrorNotifier.Notifier.reportError(ex.Message);
                return;
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Mirrors Next, disabling Prev until the new row is shown to be above row 0.
        /// </summary>
        private void m_prev_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;           
            m_prev.Enabled = false;
            m_next.Enabled = true;
            GetSelectedRowIndex();
            
            // On row 0, or with no selection, nothing moves; Prev stays off, Next stays on, and
            // the handler returns.
            if (m_nCurrentItemIndex <= 0)
            {
                this.Cursor = Cursors.Default;
                return;
            }
            // Example: row 1 selected becomes row 0, and the check below leaves Prev disabled once
            // the cursor has moved.
            m_nCurrentItemIndex--;
            m_peakValueGrid.Rows[m_nCurrentItemIndex].Focus();
            m_peakValueGrid.Rows[m_nCurrentItemIndex].Select = true;
            
            try
            {                
                m_aInterface.CursorForPowerValue = m_nCurrentItemIndex;
            
                if (m_nCurrentItemIndex == 0)
                {                    
                    m_prev.Enabled = false;
                    this.Cursor = Cursors.Default;
                    return;
                }
                else
                {
                    m_prev.Enabled = true;
                }
            }
            
            catch(PWRException ex)
            {
                this.Cursor = Cursors.Default;
                //CR109500 - Displays error message as notification
                ErrorNotifier.Notifier.reportError(ex.Message);
                return;
            }

            this.Cursor = Cursors.Default;
        }


        /// <summary>
        /// The algorithm keeps track of the current pair. Next Pair is disabled once LastEnabled
        /// reports the last pair.
        /// </summary>
        private void m_nextPair_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Refreshes the shared row index for later handlers; the pair step itself does not
                // read it.
                GetSelectedRowIndex();
                m_prevPair.Enabled = true;
                string retValue = "";


                // The algorithm steps its own pair and updates SwitchingOntime and
                // SwitchingEnergy, which are therefore read only after this call.
                PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.switchingNextCursorPlacer();
                if (PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.LastEnabled == true)
                {
                    m_nextPair.Enabled = false;
                }

                //CR153797 - Formats values in engineering notation
                m_formatter.setValueToConvert(PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.SwitchingOntime);
                retValue = m_formatter.stringForValue();
                
                // Readouts carry unit suffixes here: "s" for on-time and "J" for energy.
                m_cursorGrid[1, 2].Value = retValue+"s";
                
                //CR153797 - Formats values in engineering notation
                m_formatter.setValueToConvert(PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.SwitchingEnergy);
                retValue = m_formatter.stringForValue();
                
                m_cursorGrid[2, 2].Value = retValue+"J";
            }

            catch(PWRException ex)
            {
                this.Cursor = Cursors.Default;
                // On failure both readouts are reset to zero with their units, and Prev Pair stays
                // enabled from the start of the handler.
                m_cursorGrid[1, 2].Value = "0.0s";
                m_cursorGrid[2, 2].Value = "0.0J";
                //CR109500 - Displays error message as notification
                ErrorNotifier.Notifier.reportError(ex.Message);
                return;
            }
            this.Cursor = Cursors.Default;
        }

        private void m_prevPair_Click(object sender, System.EventArgs e)
        {            
            try
            {
                this.Cursor = Cursors.WaitCursor;
                GetSelectedRowIndex();
                m_nextPair.Enabled = true;
                string retValue = "";
                // Mirrors Next Pair: stepping back has already re-enabled Next Pair, and
                // FirstEnabled turns Prev Pair off at the first pair.
                PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.switchingPreviousCursorPlacer();
                if (PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.FirstEnabled == true)
                {
                    m_prevPair.Enabled = false;
                }
                //CR153797 - Formats values in engineering notation

                m_formatter.setValueToConvert(PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.SwitchingOntime);
                retValue = m_formatter.stringForValue();

                m_cursorGrid[1, 2].Value = retValue+"s";
                
                //CR153797 - Formats values in engineering notation
                m_formatter.setValueToConvert(PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.SwitchingEnergy);
                retValue = m_formatter.stringForValue();

                m_cursorGrid[2, 2].Value = retValue+"J";
            }


            catch(PWRException ex)
            {
                this.Cursor = Cursors.Default;
                m_cursorGrid[1, 2].Value = "0.0s";
                m_cursorGrid[2, 2].Value = "0.0J";
                //CR109500 - Displays error message as notification
                ErrorNotifier.Notifier.reportError(ex.Message);
                return;
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Both zoom checkboxes are kept in step. ZoomEnabled is set before the cursor is placed
        /// again, so the zoom applies to the move.
        /// </summary>
        private void m_zoomCheck_Click(object sender, System.EventArgs e)
        {
            GetSelectedRowIndex();
            // Copying the state keeps the switching tab's box matching; setting Checked does not
            // raise that box's Click handler.
            m_zoomSwitchFinder.Checked = m_zoomCheck.Checked;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // With no row selected the zoom flag is not passed to the algorithm; only the two
                // check boxes change.
                if (m_nCurrentItemIndex >= 0)
                {
                    PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.ZoomEnabled = m_zoomCheck.Checked;
                    PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.CursorForPowerValue = m_nCurrentItemIndex;
                }
            }
            catch (PWRException ex)
            {
                this.Cursor = Cursors.Default;
                //CR109500 - Displays error message as notification
                ErrorNotifier.Notifier.reportError(ex.Message); 
                return;
            }
            this.Cursor = Cursors.Default;
            // Repaints the whole panel after the cursor has moved.
            Invalidate(true);
            Update();
        }

        /// <summary>
        /// Tab 0 is the peak list and tab 1 is the switching pair view. Both tabs act on the row
        /// selected in the peak grid, and -1 means no row is selected.
        /// </summary>
        private void BeltaraTab_OnTabChange(object obj, EventArgs e)
        {
            // The sender is expected to be the tab control's BeltaraTab; CurrentTab already holds
            // the tab being shown.
            BeltaraTab obTab= obj as BeltaraTab;

           
            int currIndex = obTab.CurrentTab;
            
            this.Cursor = Cursors.WaitCursor;
            GetSelectedRowIndex();
            // The selection is read once and copied, so both cases below act on the same row.
            int tempCursorValue  = m_nCurrentItemIndex; 
                       
            switch(currIndex)
            {
                case 0:
                    
                    // Gating is switched off before the cursor is moved back to the selected peak.
                    PWR2App.Application.CommonConfigController.scopeGatingOff();//CR 376808
                    if(tempCursorValue >= 0)
                    {
                        try
                        {
                            // Returning to the peak tab puts the scope cursor back on the selected
                            // peak.
                            m_aInterface.CursorForPowerValue = m_nCurrentItemIndex;
                        }
                        catch (PWRException ex)
                        {
                            this.Cursor = Cursors.Default;
                            //CR109500 - Displays error message as notification
                            ErrorNotifier.Notifier.reportError(ex.Message);
                        }
                    }
                    break;
                case 1:
                    //CR164683 Added try/catch, For peak to peak finder and finite power to catch exceptions
                    if (tempCursorValue >= 0)
                    {
                        try
                        {
                            //CR347110 - Rounds the start and stop time for SwitchOn and SwitchOff Pair            
                            m_aInterface.switchingFinderUpdate(tempCursorValue);

                            // PeakIndex, LastPeak and PeakType are read only after
                            // switchingFinderUpdate has run for the selected row, and
                            // switchingEnable turns them into a cursor pair.
                            switchingEnable(m_aInterface.PeakIndex, m_aInterface.LastPeak, m_aInterface.PeakType);
                        }
                        catch (PWRException)
                        {
                            // Any failure, including one rethrown from switchingEnable, disables
                            // both pair buttons and zeroes the readouts.
                            m_prevPair.Enabled = false;
                            m_nextPair.Enabled = false;
                            m_cursorGrid[1, 2].Value = "0.0s";
                            m_cursorGrid[2, 2].Value = "0.0J";
                            this.Cursor = Cursors.Default;
                            return;
                        }
                        //CR153797 - Formats values in engineering notation
                        string retValue="";

                        // This uses the stringForValue overload that takes the value directly, not
                        // setValueToConvert first.
                        retValue = m_formatter.stringForValue(m_aInterface.SwitchingOntime);
                        
                        // Readouts get "s" and "J" suffixes, matching the pair buttons.
                        m_cursorGrid[1, 2].Value = retValue+"s";
                        
                        //CR153797 - Formats values in engineering notation
                        retValue = m_formatter.stringForValue(m_aInterface.SwitchingEnergy);
                        
                        m_cursorGrid[2, 2].Value = retValue+"J";
                    }
                    else if (tempCursorValue <= 0)
                    {
                        // Reached only when no row is selected, since row 0 and above take the
                        // branch before it.
                        m_cursorGrid[1, 2].Value = "0.0s";
                        m_cursorGrid[2, 2].Value = "0.0J";
                    }
                    this.Cursor = Cursors.Default;

                    break;

            }

            this.Cursor = Cursors.Default;        

        }
        ///CR342949 - Added public modifier
        public void switchingEnable(int index1, int lastPeak,String strTempPeakType)
         {
             // index2 starts equal to index1, so the steps below build pairs relative to the given
             // peak; temp_Var keeps the given index because some branches reassign index1.
             int index2 = index1;

             int temp_Var = index1;

             // Only the types "ON" and "OFF" act; any other type places no cursor and leaves both
             // pair buttons as they were.
             string l_PeakType = strTempPeakType;



             // For "ON" the pair begins at the current peak and ends at the next one: index1 stays
             // and index2 = index1 + 1. Example: index1 = 4 with lastPeak = 9 reaches the last
             // branch and gives the pair (4, 5), with both buttons enabled.
             if (l_PeakType.Equals("ON"))
             {
                 // IsDisableBoth is a one-shot flag. It fixes the pair at the start of the record,
                 // disables both buttons and is cleared below, so only the first call after it is
                 // set takes this branch.
                 if (m_aInterface.IsDisableBoth == true)
                 {
                     // With three or four peaks the first ON pair is (0, 2), not (0, 1).
                     if (m_algorithm.NumberOfPeaks == 3 || m_algorithm.NumberOfPeaks == 4)
                     {
                         index1 = 0;
                         index2 = 2;
                     }
                     else
                     {
                         index1 = 0;
                         index2 = 1;
                         
                     }
                     m_nextPair.Enabled = false;


                     m_prevPair.Enabled = false;
                     //CR167883 - Switch Finder, SwitchingFinder->SwitchOn UI init sequence-Done after PE wrapper
                     m_aInterface.IsDisableBoth = false;
                 }
                 else if (temp_Var > lastPeak)
                 {
                     // Past the last peak, ON pairs end at lastPeak. Example: lastPeak = 9 with
                     // index 10 gives (8, 9), while an index of 11 or more gives (9, 10); Next
                     // Pair is disabled in both cases.
                     if ((temp_Var - lastPeak == 1))
                     {
                         index1 = (lastPeak - 1);
                         index2 = lastPeak;
                         m_nextPair.Enabled = false;

                         m_prevPair.Enabled = true;

                     }
                     else
                     {

                         index1 = lastPeak;
                         index2 = lastPeak + 1;
                         m_nextPair.Enabled = false;

                         m_prevPair.Enabled = true;
                     }
                 }
                 else if (temp_Var == 0 || temp_Var == 1)
                 {
                     // Example: index 1 gives the pair (1, 2) with only Next Pair enabled. Because
                     // this test comes before the lastPeak tests, a lastPeak of 0 or 1 with a
                     // matching index also takes this branch.
                     index1 = index1;

                     index2++;
                     m_nextPair.Enabled = true;

                      m_prevPair.Enabled = false;
                 } 
                 else if (temp_Var == lastPeak)
                 {
                     // At the last peak both ends move back. Example: index1 = 9 = lastPeak gives
                     // (7, 8).
                     index1 = index1 - 2;
                     index2--;
                     m_nextPair.Enabled = false;
                     m_prevPair.Enabled = true;
                 }
                 else if (temp_Var == (lastPeak - 1))
                 {
                     // Example: lastPeak = 9 with index 8 gives (8, 9), and Next Pair is turned
                     // off because the pair already reaches the last peak.
                     index1 = index1;
                     index2++;
                     m_nextPair.Enabled = false;

                     m_prevPair.Enabled = true;
                 }
                 else if (temp_Var == lastPeak - 2)
                 {
                     // Example: lastPeak = 9 with index 7 gives (7, 8), also with Next Pair off.
                     index1 = index1;
                     index2 = index2 + 1;
                     m_nextPair.Enabled = false;

                     m_prevPair.Enabled = true;
                 }
                 else if (temp_Var != lastPeak)
                 {
                     // General ON case inside the record: (index, index + 1) with both buttons
                     // enabled; for example, index 5 gives (5, 6).
                     index1 = index1;
                     index2++;
                     m_nextPair.Enabled = true;

                     m_prevPair.Enabled = true;
                 }
                

                 try
                 {
                     // The wait cursor is reset only when the call succeeds. A PWRException
                     // propagates to the caller, and BeltaraTab_OnTabChange catches it and resets the
                     // cursor.
                     this.Cursor = Cursors.WaitCursor;
                     m_aInterface.switchingCursorPlacer(index1, index2);  
                     this.Cursor = Cursors.Default;
                 }

                 catch (PWRException ex)
                 {
                     //CR109500 - Throws PWR Exception to display as notification
                       throw ex;                       
                 }

             }
             ///CR342949 - Added=>if(l_PeakType.Equals("OFF"))
             if (l_PeakType.Equals("OFF"))
             {
                 // Same one-shot start as for ON; the flag is cleared here too, so it shapes only
                 // the first call, whichever peak type that call sees.
                 if (m_aInterface.IsDisableBoth == true)
                 {
                     // With four peaks the first OFF pair is (1, 3), not (0, 1).
                     if (m_algorithm.NumberOfPeaks == 4)
                     {
                         index1 = 1;
                         index2 = 3;
                     }
                     else
                     {
                         index1 = 0;
                         index2 = 1;

                     }
                     m_nextPair.Enabled = false;


                     m_prevPair.Enabled = false;
                     //CR167883 - Switch Finder, SwitchingFinder->SwitchOn UI init sequence-Done after PE wrapper
                     m_aInterface.IsDisableBoth = false;
                 }
                 else if (temp_Var > lastPeak)
                 {

                     // Past the last peak, OFF pairs mirror the ON case. Example: lastPeak = 9
                     // with index 10 gives (9, 10), while an index of 11 or more gives (8, 9).
                     if ((temp_Var - lastPeak == 1))
                     {
                         index1 = (lastPeak);
                         index2 = lastPeak + 1;
                         m_nextPair.Enabled = false;

                         m_prevPair.Enabled = true;

                     }
                     else
                     {
                         index1 = lastPeak - 1;
                         index2 = lastPeak;
                         m_nextPair.Enabled = false;

                         m_prevPair.Enabled = true;
                     }
                 }
                 else if (temp_Var == 0)
                 {
                     // OFF at peak 0 moves forward instead of back: since index2 started equal to
                     // index1, index 0 gives (1, 2).
                     index1 = index1 + 1;
                     index2 = index2 + 2;
                     m_nextPair.Enabled = true;

                     m_prevPair.Enabled = false;

                 }
                 ///CR342949 - Right hand side marker action is incorrect - added
                 else if (temp_Var == 1 || temp_Var == 2)
                 {
                     // Inside the record OFF pairs end at the current peak and start one before
                     // it. Example: index 2 gives (1, 2) and index 1 gives (0, 1), both with Prev
                     // Pair off.
                     index1--;
                     index2 = index2;
                     m_nextPair.Enabled = true;

                     m_prevPair.Enabled = false;
                 }
                 else if (temp_Var == (lastPeak - 1))
                 {
                     // Example: lastPeak = 9 with index 8 gives (7, 8), and Next Pair is disabled.
                     index1 = index1 - 1;
                     index2 = index2;
                     m_nextPair.Enabled = false;

                     m_prevPair.Enabled = true;
                 }
                 else if (temp_Var != lastPeak)
                 {
                     // General OFF case: (index - 1, index) with both buttons enabled; for
                     // example, index 5 gives (4, 5).
                     index1--;
                     index2 = index2;
                     m_nextPair.Enabled = true;

                     m_prevPair.Enabled = true;
                 }
                 else
                 {
                     // Reached only when the index equals lastPeak. Example: 9 gives (8, 9) with
                     // Next Pair off.
                     index1--;
                     index2 = index2;
                     m_nextPair.Enabled = false;

                     m_prevPair.Enabled = true;
                 }
                 

                 try
                 {

                     // Unlike the ON branch, this placement changes no wait cursor, and failures
                     // go to the caller.
                     m_aInterface.switchingCursorPlacer(index1, index2);
                 }

                 catch (PWRException)
                 {
                     //CR109500 - Throws PWR Exception to display as notification
                     throw;                    
                 }

             }
         }

        /// <summary>
        /// Zoom on the switching tab places the current pair again and refreshes the readouts. With
        /// no selected row only the readouts are cleared.
        /// </summary>
        private void m_zoomSwitchFinder_Click(object sender, System.EventArgs e)
        {
            GetSelectedRowIndex();
            // Keeps the peak tab's zoom box matching; setting Checked does not raise its Click
            // handler.
            m_zoomCheck.Checked = m_zoomSwitchFinder.Checked;
            if (m_nCurrentItemIndex >= 0)
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    PWR2App.Application.ResultController.PowerEnergyPeakFinderResultsInterface.ZoomEnabled = m_zoomSwitchFinder.Checked;
                    // The overload with no indexes places the algorithm's current pair again, now
                    // with the new zoom setting.
                    m_aInterface.switchingCursorPlacer();
                }
                catch (PWRException ex)
                {
                    m_cursorGrid[1, 2].Value = "0.0s";
                    m_cursorGrid[2, 2].Value = "0.0J";
                    this.Cursor = Cursors.Default;
                    //CR109500 - Displays error message as notification
                    ErrorNotifier.Notifier.reportError(ex.Message);
                    return;
                }
                //CR153797 - Formats values in engineering notation
                string retValue="";

                // The readouts are refreshed because placing the pair again also updates the
                // on-time and energy that the algorithm reports.
                retValue = m_formatter.stringForValue(m_aInterface.SwitchingOntime);
                
                m_cursorGrid[1, 2].Value = retValue+"s";
                
                //CR153797 - Formats values in engineering notation
                retValue = m_formatter.stringForValue(m_aInterface.SwitchingEnergy);
                
                m_cursorGrid[2, 2].Value = retValue+"J";
            }
            else if (m_nCurrentItemIndex < 0)
            {
                // Reached only with no selected row; no zoom flag is passed, and only the readouts
                // are cleared.
                m_cursorGrid[1, 2].Value = "0.0s";
                m_cursorGrid[2, 2].Value = "0.0J";
            }
            this.Cursor = Cursors.Default;
            Invalidate(true);
            Update();
        }

        #region cr409312
        /// <summary>
        /// Row clicks set Next and Prev from the selected row: Next is disabled on the last row and
        /// Prev on row 0.
        /// </summary>
        private void m_peakValueGrid_Click(object sender, EventArgs e)
        {
            // Writes a trace line to standard output on each click.
            Console.Out.WriteLine("PeakGrid Click");
            m_next.Enabled = true;
            m_prev.Enabled = true;
            GetSelectedRowIndex();
            // Example: with 4 rows, row 3 disables Next and row 0 disables Prev; with a single row
            // both end up disabled.
            if (m_nCurrentItemIndex == (m_peakValueGrid.RowsCount - 1))
            {
                m_next.Enabled = false;
            }
            if (m_nCurrentItemIndex == 0)
            {
                m_prev.Enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// Runs for each PropertyChange raised by the result interface that the constructor
        /// subscribed to.
        /// </summary>
        private void obj_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            if (propertyName.Equals(PowerEnergyPeakFinderSortingAlgorithm.PROP_ZOOM_ENABLED))
            {
            }
        }
    }
}
