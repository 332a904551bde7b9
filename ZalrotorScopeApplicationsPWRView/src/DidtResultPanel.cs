/*
 * A WinForms pane that shows and edits the settings of the current transient response (di/dt)
 * measurement: a high and a low reference level, an edge number, and whether the levels are in
 * percent or in amperes, plus a small grid with the resulting slope. The constructor builds the
 * controls, subscribes to property changes on the config interface, sets up the numeric controls
 * and the grid, and then loads the slope. The reference level type is kept in m_strComboUnit, and
 * it decides which limits and units the two level controls get. The level handlers write to the
 * results model as soon as a value changes. The Update button writes every control value to the
 * model, asks the results interface to recompute, and then refreshes the pane.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels;
using Zalrotor.Scope.Applications.PWR.interfaces.results;

using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using beltara.dso.meas;


namespace Zalrotor.Scope.Applications.PWR.View
{
    /// <summary>
    /// Summary description for DidtResultPanel.
    /// </summary>
    public class DidtResultPanel : Zalrotor.Scope.Applications.UI.CommonControls.NavigationBasePane
    {
        private BeltaraPanel          beltaraPanel1;
		private BeltaraLabel		  m_levelSettingLabel;
		private BeltaraLabel		  m_edgeNumberLabel;
        private BeltaraLine           beltaraLine1;
        private BeltaraLine           beltaraLine2;
        private BeltaraLine           beltaraLine3;
        private BeltaraLine           beltaraLine4;
        private BeltaraPushButton     m_update;
        private BeltaraLine           beltaraLine5;
        private BeltaraLine           beltaraLine6;
        private BeltaraGrid           m_resultTable;
        /// <summary>
        /// The control captioned "High" edits CTRRefLevelHigh or CTRRefLevelHighAbsolute. The one
        /// below, captioned "Low" and named Hysteresis, edits CTRRefLevelLow or
        /// CTRRefLevelLowAbsolute.
        /// </summary>
        private PWRMPKControl     m_beltaraDisplayRefLevel;
        private PWRMPKControl     m_beltaraDisplayEdgeNumber;
        private PWRMPKControl     m_beltaraDisplayHysteresis;
        private BeltaraDropDown       m_edgeSourceUnitsDropDown;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Holds the reference level type last read from the results interface or taken from a
        /// property change event. It is compared with the percentage and ampere constants to pick
        /// limits, and if it matches neither, the level controls keep whatever limits they had
        /// before.
        /// </summary>
        private String            m_strComboUnit = "";
        private CheckBox m_zoomCheckButton;
		
		public DidtResultPanel()
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//Initialize the event handlers
                ((beltara.dso.meas.MeasurementAlgorithm)PWR2App.Application.DataController.CTRConfigInterface).PropertyChange += new PWRPropertyChangedEventHandler(DidtResultPanel_PropertyChange);

            // InitResultGrid must run before InitResultsData, because InitResultsData writes into
            // cell [1, 0], which exists only once the grid has created its cells.
            InitBeltaraDisplayObjects();
            InitResultGrid();
            InitResultsData();
		}

        /// <summary>
        /// Initializing Results Panel
        /// </summary>
        public void InitResultsData()
        {
            UpdateBeltaraDisplayObjects();
            // The measurement is looked up by its constant. The 'as' cast gives null if no such
            // algorithm exists or it is not a CTRAlgorithm, and then the slope cell keeps its
            // previous text ("0.0" after InitResultGrid).
            CTRAlgorithm measurement = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants_Fields.MEAS_CURRENT_TRANSIENT_RESPONSE) as CTRAlgorithm;
			if(measurement != null)
			{
                // Row 1 is the value cell under the "di/dt" label in row 0. The engineering value
                // and the units are joined with one space, so a value of 3.2 with units "A/s"
                // shows as "3.2 A/s".
                m_resultTable[1, 0].Value = measurement.CTRSlope.getEnggValue() + " " + measurement.CTRSlope.Units;
			}
        }

        /// <summary>
        /// Takes care of updating UI with respect to Results Model
        /// </summary>
        public void UpdateResultsData()
        {

            // Same steps as InitResultsData. It is called after the Update button has made the
            // results interface recompute, so the controls and the slope show the new model state.
            UpdateBeltaraDisplayObjects();
            CTRAlgorithm measurement = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants_Fields.MEAS_CURRENT_TRANSIENT_RESPONSE) as CTRAlgorithm;
			if(measurement != null)
			{
                m_resultTable[1, 0].Value = measurement.CTRSlope.getEnggValue() + " " + measurement.CTRSlope.Units;
			}
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			// The handler is removed only on an explicit dispose. Removing works even with a new
			// delegate instance, because delegates compare equal by target and method. Without
			// this, the config interface would keep the disposed panel alive and keep calling it.
			if( disposing )
			{
				((beltara.dso.meas.MeasurementAlgorithm)PWR2App.Application.DataController.CTRConfigInterface).PropertyChange -= new PWRPropertyChangedEventHandler(DidtResultPanel_PropertyChange);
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
			this.beltaraPanel1 = new BeltaraPanel();
			this.m_edgeSourceUnitsDropDown = new BeltaraDropDown();
			this.m_beltaraDisplayEdgeNumber = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
			this.beltaraLine4 = new BeltaraLine();
			this.beltaraLine3 = new BeltaraLine();
			this.beltaraLine2 = new BeltaraLine();
			this.beltaraLine1 = new BeltaraLine();
			this.m_beltaraDisplayHysteresis = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
			this.m_beltaraDisplayRefLevel = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
			this.m_edgeNumberLabel = new BeltaraLabel();
			this.m_levelSettingLabel = new BeltaraLabel();
			this.m_update = new BeltaraPushButton();
			this.beltaraLine5 = new BeltaraLine();
			this.beltaraLine6 = new BeltaraLine();
			this.m_resultTable = new BeltaraGrid();
			this.m_zoomCheckButton = new System.Windows.Forms.CheckBox();
			this.beltaraPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// beltaraPanel1
			// 
			this.beltaraPanel1.Controls.Add(this.m_edgeSourceUnitsDropDown);
			this.beltaraPanel1.Controls.Add(this.m_beltaraDisplayEdgeNumber);
			this.beltaraPanel1.Controls.Add(this.beltaraLine4);
			this.beltaraPanel1.Controls.Add(this.beltaraLine3);
			this.beltaraPanel1.Controls.Add(this.beltaraLine2);
			this.beltaraPanel1.Controls.Add(this.beltaraLine1);
			this.beltaraPanel1.Controls.Add(this.m_beltaraDisplayHysteresis);
			this.beltaraPanel1.Controls.Add(this.m_beltaraDisplayRefLevel);
			this.beltaraPanel1.Controls.Add(this.m_edgeNumberLabel);
			this.beltaraPanel1.Controls.Add(this.m_levelSettingLabel);
			this.beltaraPanel1.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.beltaraPanel1.Location = new System.Drawing.Point(48, 51);
			this.beltaraPanel1.Name = "beltaraPanel1";
			this.beltaraPanel1.Size = new System.Drawing.Size(368, 190);
			this.beltaraPanel1.TabIndex = 0;
			this.beltaraPanel1.Text = "PWR:Result:PowerDevice:Didt:Panel";
			// 
			// m_edgeSourceUnitsDropDown
			// 
			this.m_edgeSourceUnitsDropDown.BackColor = System.Drawing.Color.Transparent;
			this.m_edgeSourceUnitsDropDown.Caption = "Units";
			this.m_edgeSourceUnitsDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.LoadedFromShared;
			this.m_edgeSourceUnitsDropDown.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_edgeSourceUnitsDropDown.Items = new string[] {
                                                                "Percentage",
                                                                "Absolute"};
			this.m_edgeSourceUnitsDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.LoadedFromShared;
			this.m_edgeSourceUnitsDropDown.Location = new System.Drawing.Point(48, 32);
			this.m_edgeSourceUnitsDropDown.Name = "m_edgeSourceUnitsDropDown";
			this.m_edgeSourceUnitsDropDown.SelectedIndex = ((long)(0));
			this.m_edgeSourceUnitsDropDown.Size = new System.Drawing.Size(128, 40);
			this.m_edgeSourceUnitsDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.FixedMajor;
			this.m_edgeSourceUnitsDropDown.TabIndex = 55;
			this.m_edgeSourceUnitsDropDown.Text = "PWR:Result:PowerDevice:Dvdt:LevelDropDown";
			this.m_edgeSourceUnitsDropDown.UICurrentEnum = ((long)(0));
			this.m_edgeSourceUnitsDropDown.UICurrentEnumIndex = ((long)(0));
			this.m_edgeSourceUnitsDropDown.UICurrentNumericValue = 0;
			this.m_edgeSourceUnitsDropDown.UICurrentStringValue = "";
			this.m_edgeSourceUnitsDropDown.UIParamID = null;
			this.m_edgeSourceUnitsDropDown.UIParamIndex = -1;
			this.m_edgeSourceUnitsDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_edgeSourceUnitsDropDown_ChangeString);
			// 
			// m_beltaraDisplayEdgeNumber
			// 
			this.m_beltaraDisplayEdgeNumber.BackColor = System.Drawing.Color.Transparent;
			this.m_beltaraDisplayEdgeNumber.Caption = "";
			this.m_beltaraDisplayEdgeNumber.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UserDefined;
			this.m_beltaraDisplayEdgeNumber.Font = new System.Drawing.Font("Arial Narrow", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_beltaraDisplayEdgeNumber.IncDecButtonEnable = false;
			this.m_beltaraDisplayEdgeNumber.Location = new System.Drawing.Point(216, 46);
			this.m_beltaraDisplayEdgeNumber.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.CalibratorAndSSControls;
			this.m_beltaraDisplayEdgeNumber.Name = "m_beltaraDisplayEdgeNumber";
			this.m_beltaraDisplayEdgeNumber.Size = new System.Drawing.Size(122, 24);
			this.m_beltaraDisplayEdgeNumber.TabIndex = 53;
			this.m_beltaraDisplayEdgeNumber.Text = "PWR:Result:PowerDevice:Didt:EdgeNumber";
			this.m_beltaraDisplayEdgeNumber.UIParamIndex = 0;
			// 
			// beltaraLine4
			// 
			this.beltaraLine4.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.beltaraLine4.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
			this.beltaraLine4.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Graph_Line_Solid;
			this.beltaraLine4.Location = new System.Drawing.Point(21, 160);
			this.beltaraLine4.Name = "beltaraLine4";
			this.beltaraLine4.Size = new System.Drawing.Size(18, 1);
			this.beltaraLine4.SQEName = "";
			this.beltaraLine4.TabIndex = 52;
			// 
			// beltaraLine3
			// 
			this.beltaraLine3.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.beltaraLine3.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
			this.beltaraLine3.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Graph_Line_Solid;
			this.beltaraLine3.Location = new System.Drawing.Point(21, 120);
			this.beltaraLine3.Name = "beltaraLine3";
			this.beltaraLine3.Size = new System.Drawing.Size(18, 1);
			this.beltaraLine3.SQEName = "";
			this.beltaraLine3.TabIndex = 51;
			// 
			// beltaraLine2
			// 
			this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
			this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Graph_Line_Solid;
			this.beltaraLine2.Location = new System.Drawing.Point(21, 61);
			this.beltaraLine2.Name = "beltaraLine2";
			this.beltaraLine2.Size = new System.Drawing.Size(18, 3);
			this.beltaraLine2.SQEName = "";
			this.beltaraLine2.TabIndex = 50;
			// 
			// beltaraLine1
			// 
			this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
			this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Graph_Line_Solid;
			this.beltaraLine1.Location = new System.Drawing.Point(20, 62);
			this.beltaraLine1.Name = "beltaraLine1";
			this.beltaraLine1.Size = new System.Drawing.Size(1, 99);
			this.beltaraLine1.SQEName = "";
			this.beltaraLine1.TabIndex = 49;
			// 
			// m_beltaraDisplayHysteresis
			// 
			this.m_beltaraDisplayHysteresis.BackColor = System.Drawing.Color.Transparent;
			this.m_beltaraDisplayHysteresis.Caption = "Low";
			this.m_beltaraDisplayHysteresis.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UserDefined;
			this.m_beltaraDisplayHysteresis.Font = new System.Drawing.Font("Arial Narrow", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_beltaraDisplayHysteresis.IncDecButtonEnable = false;
			this.m_beltaraDisplayHysteresis.Location = new System.Drawing.Point(48, 136);
			this.m_beltaraDisplayHysteresis.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.InfraredRemoteControl;
			this.m_beltaraDisplayHysteresis.Name = "m_beltaraDisplayHysteresis";
			this.m_beltaraDisplayHysteresis.Size = new System.Drawing.Size(122, 40);
			this.m_beltaraDisplayHysteresis.TabIndex = 45;
			this.m_beltaraDisplayHysteresis.Text = "PWR:Result:PowerDevice:Didt:Hysteresis";
			this.m_beltaraDisplayHysteresis.UIParamIndex = 0;
			// 
			// m_beltaraDisplayRefLevel
			// 
			this.m_beltaraDisplayRefLevel.BackColor = System.Drawing.Color.Transparent;
			this.m_beltaraDisplayRefLevel.Caption = "High";
			this.m_beltaraDisplayRefLevel.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UserDefined;
			this.m_beltaraDisplayRefLevel.Font = new System.Drawing.Font("Arial Narrow", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_beltaraDisplayRefLevel.IncDecButtonEnable = false;
			this.m_beltaraDisplayRefLevel.Location = new System.Drawing.Point(48, 96);
			this.m_beltaraDisplayRefLevel.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.CalibratorAndSSControls;
			this.m_beltaraDisplayRefLevel.Name = "m_beltaraDisplayRefLevel";
			this.m_beltaraDisplayRefLevel.Size = new System.Drawing.Size(122, 40);
			this.m_beltaraDisplayRefLevel.TabIndex = 44;
			this.m_beltaraDisplayRefLevel.Text = "PWR:Result:PowerDevice:Didt:RefLevel";
			this.m_beltaraDisplayRefLevel.UIParamIndex = 0;
			// 
			// m_edgeNumberLabel
			// 
			this.m_edgeNumberLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_edgeNumberLabel.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_edgeNumberLabel.Location = new System.Drawing.Point(232, 8);
			this.m_edgeNumberLabel.Name = "m_edgeNumberLabel";
			this.m_edgeNumberLabel.Size = new System.Drawing.Size(96, 16);
			this.m_edgeNumberLabel.TabIndex = 43;
			this.m_edgeNumberLabel.Text = "Edge Number";
			// 
			// m_levelSettingLabel
			// 
			this.m_levelSettingLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_levelSettingLabel.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_levelSettingLabel.Location = new System.Drawing.Point(61, 8);
			this.m_levelSettingLabel.Name = "m_levelSettingLabel";
			this.m_levelSettingLabel.Size = new System.Drawing.Size(96, 16);
			this.m_levelSettingLabel.TabIndex = 42;
			this.m_levelSettingLabel.Text = "Level Setting";
			// 
			// m_update
			// 
			this.m_update.BackColor = System.Drawing.Color.Transparent;
			this.m_update.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
			this.m_update.ButtonText = "Update";
			this.m_update.Caption = "Label";
			this.m_update.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold);
			this.m_update.Location = new System.Drawing.Point(456, 129);
			this.m_update.Name = "m_update";
			this.m_update.Size = new System.Drawing.Size(72, 32);
			this.m_update.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.FixedBoth;
			this.m_update.TabIndex = 1;
			this.m_update.Text = "PWR:Result:PowerDevice:Didt:UpdateButton";
			this.m_update.UICurrentStringValue = null;
			this.m_update.UIParamID = null;
			this.m_update.UIParamIndex = 0;
			this.m_update.VectorImageSource = null;
			this.m_update.Click += new System.EventHandler(this.m_update_Click);
			// 
			// beltaraLine5
			// 
			this.beltaraLine5.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.beltaraLine5.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
			this.beltaraLine5.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Graph_Line_Solid;
			this.beltaraLine5.Location = new System.Drawing.Point(416, 145);
			this.beltaraLine5.Name = "beltaraLine5";
			this.beltaraLine5.Size = new System.Drawing.Size(40, 1);
			this.beltaraLine5.SQEName = "";
			this.beltaraLine5.TabIndex = 2;
			// 
			// beltaraLine6
			// 
			this.beltaraLine6.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.beltaraLine6.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
			this.beltaraLine6.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Graph_Line_Solid;
			this.beltaraLine6.Location = new System.Drawing.Point(527, 145);
			this.beltaraLine6.Name = "beltaraLine6";
			this.beltaraLine6.Size = new System.Drawing.Size(40, 1);
			this.beltaraLine6.SQEName = "";
			this.beltaraLine6.TabIndex = 3;
			// 
			// m_resultTable
			// 
			this.m_resultTable.AutoSizeMinHeight = 10;
			this.m_resultTable.AutoSizeMinWidth = 10;
			this.m_resultTable.AutoStretchColumnsToFitWidth = false;
			this.m_resultTable.AutoStretchRowsToFitHeight = false;
			this.m_resultTable.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.DisableOnExcelMode;
			this.m_resultTable.CustomSort = false;
			this.m_resultTable.Enabled = false;
			this.m_resultTable.GridToolTipActive = true;
			this.m_resultTable.Location = new System.Drawing.Point(568, 113);
			this.m_resultTable.Name = "m_resultTable";
			this.m_resultTable.Size = new System.Drawing.Size(128, 56);
			this.m_resultTable.SpecialKeys = Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.All;
			this.m_resultTable.TabIndex = 4;
			this.m_resultTable.Text = "PWR:Result:PowerDevice:Didt:ResultGrid";
			// 
			// m_zoomCheckButton
			// 
			this.m_zoomCheckButton.BackColor = System.Drawing.Color.Transparent;
			this.m_zoomCheckButton.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold);
			this.m_zoomCheckButton.Location = new System.Drawing.Point(464, 200);
			this.m_zoomCheckButton.Name = "m_zoomCheckButton";
			this.m_zoomCheckButton.Size = new System.Drawing.Size(64, 24);
			this.m_zoomCheckButton.TabIndex = 5;
			this.m_zoomCheckButton.Text = "Zoom";
			this.m_zoomCheckButton.Click += new System.EventHandler(this.m_zoomCheckButton_Click);
			// 
			// DidtResultPanel
			// 
			this.Controls.Add(this.m_zoomCheckButton);
			this.Controls.Add(this.m_resultTable);
			this.Controls.Add(this.beltaraLine6);
			this.Controls.Add(this.beltaraLine5);
			this.Controls.Add(this.m_update);
			this.Controls.Add(this.beltaraPanel1);
			this.Name = "DidtResultPanel";
			this.Size = new System.Drawing.Size(808, 248);
			this.Text = "PWR:Result:PowerDevice:Didt";
			this.beltaraPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

        /// <summary>
        /// Initializing Result Grid Size and populating grid values
        /// </summary>
        private void InitResultGrid()
        {
            // Size of Grid Height and Width
            int iGridWidth = m_resultTable.Width;
            // Each of the two rows gets half the grid height. With the designer height of 56 that
            // is 28 pixels per row, and integer division drops the remainder for odd heights.
            int iGridHeight = m_resultTable.Height / 2;

            // Updating Grid Column/row counts
            m_resultTable.ColumnsCount = 1;
            // One column and two rows: row 0 holds the label and row 1 holds the slope value.
            m_resultTable.RowsCount = 2;

            //Size of Grid and Default values of grid Cells
            for (int iColumn = 0; iColumn < m_resultTable.ColumnsCount; iColumn++)
            {
               // Size of each Grid Column
                m_resultTable.Columns[iColumn].Width = iGridWidth;

                // Every cell gets its own new Cell, visual model and data model, so changing the
                // font of one cell does not affect the other.
                for (int iRow = 0; iRow < m_resultTable.RowsCount; iRow++)
                { 
                    // Size of each Grid Row
                    m_resultTable.Rows[iRow].Height = iGridHeight;

                    //Populating Grid with  default values in the Grid Cell
                    m_resultTable[iRow, iColumn] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
                    m_resultTable[iRow, iColumn].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                    m_resultTable[iRow, iColumn].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(String));
                    // Cells are read-only and the grid is disabled in InitializeComponent, so the
                    // user can only look at the slope, never edit it.
                    m_resultTable[iRow, iColumn].DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.ReadOnly;
                    // "0.0" is a placeholder in both cells. Row 0 is overwritten below, and row 1
                    // is overwritten only once a CTRAlgorithm is found.
                    m_resultTable[iRow, iColumn].Value = "0.0";
                    // Changing font
                    m_resultTable[iRow, iColumn].VisualModel.Font =  new Font("Arial", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
                }
            }
            // Runs after the loop so the label replaces the placeholder in row 0.
            m_resultTable[0, 0].Value = "di/dt";

        }

        /// <summary>
        /// Initialize the BeltaraDisplay objects
        /// </summary>
        private void InitBeltaraDisplayObjects()
        {
			
            // This handler does nothing, so the chosen edge number reaches the model only when the
            // Update button is clicked.
            m_beltaraDisplayEdgeNumber.Model.ValueChangedEvent += new ValueChangedDelegate(this.EgdeNumber_ValueChangedEvent);

            //Updating Edge Number UI with current setting
            m_beltaraDisplayEdgeNumber.Model.MaximumValue = PWR2App.Application.ResultController.CTRResultsInterface.CTRNumberOfEdges;
            // The edge range is 1 to CTRNumberOfEdges with a step of 1, so edges are chosen as
            // whole numbers starting at 1.
            m_beltaraDisplayEdgeNumber.Model.MinimumValue = 1.0D;
            m_beltaraDisplayEdgeNumber.Model.Resolution = 1.0D;
            m_beltaraDisplayEdgeNumber.Model.FineResolution = 1.0D;
            m_beltaraDisplayEdgeNumber.Model.Units = "";
            // Shows the edge number currently stored in the results interface.
            m_beltaraDisplayEdgeNumber.Model.Value = PWR2App.Application.ResultController.CTRResultsInterface.CTREdgeNumber;

            // fetching the reference level type from app
            m_strComboUnit = PWR2App.Application.ResultController.CTRResultsInterface.getCTRRefLevelType();
            
            // The value-changed handlers are attached before the limits and values are set.
            // Setting the value in ChangeBeltaraDisplayUnits may therefore fire them and write the
            // same value back to the model.
            m_beltaraDisplayRefLevel.Model.ValueChangedEvent += new ValueChangedDelegate(this.RefLevel_ValueChangedEvent);
            m_beltaraDisplayHysteresis.Model.ValueChangedEvent += new ValueChangedDelegate(this.Hysteresis_ValueChangedEvent);

            if (m_strComboUnit.Equals(CTRResultsInterface_Fields.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
            {
                // Percentage Limits
                PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayRefLevel, 1.0D, 99.0D, 1.0D, 1.0D, (GetResultModel() as CTRAlgorithm).CTRRefLevelHigh, "%");
                // In percent, the high level runs from 1 to 99 and the low level from 5 to 50,
                // both in steps of 1. The current values come from CTRRefLevelHigh and
                // CTRRefLevelLow.
                PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayHysteresis, 5.0D, 50.0D, 1.0D, 1.0D, (GetResultModel() as CTRAlgorithm).CTRRefLevelLow, "%");
            }
           else if (m_strComboUnit.Equals(CTRResultsInterface_Fields.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_AMPERE))
            {   // Absolute (Ampere) Limits
                // In amperes, both levels run from -5990 to 5990 in steps of 0.001, and the
                // absolute model properties are shown instead of the percentage ones.
                PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayRefLevel, -5990.0D, 5990.0D, 0.001D, 0.001D, (GetResultModel() as CTRAlgorithm).CTRRefLevelHighAbsolute, "A");
                PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayHysteresis, -5990.0D, 5990.0D, 0.001D, 0.001D, (GetResultModel() as CTRAlgorithm).CTRRefLevelLowAbsolute, "A");
            }
        }

        /// <summary>
        /// Takes care of updating display with respect to Results Model
        /// </summary>
        private void UpdateBeltaraDisplayObjects()
        {
            // This repeats the edge-number setup from InitBeltaraDisplayObjects without re-subscribing
            // handlers, so it can be called on every update without adding duplicate event
            // subscriptions.
            m_beltaraDisplayEdgeNumber.Model.MaximumValue = PWR2App.Application.ResultController.CTRResultsInterface.CTRNumberOfEdges;
            // The edge maximum is read again on every call, so the range follows CTRNumberOfEdges
            // after each recompute.
            m_beltaraDisplayEdgeNumber.Model.MinimumValue = 1.0D;
            m_beltaraDisplayEdgeNumber.Model.Resolution = 1.0D;
            m_beltaraDisplayEdgeNumber.Model.FineResolution = 1.0D;
            m_beltaraDisplayEdgeNumber.Model.Units = "";
            m_beltaraDisplayEdgeNumber.Model.Value = PWR2App.Application.ResultController.CTRResultsInterface.CTREdgeNumber;

            // fetching the reference level type from app
            m_strComboUnit = PWR2App.Application.ResultController.CTRResultsInterface.getCTRRefLevelType();

            // If the type string matches neither constant, neither branch runs and the level
            // controls keep their earlier limits and values.
            if (m_strComboUnit.Equals(CTRResultsInterface_Fields.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
            {
                // Percentage Limits
                PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayRefLevel, 1.0D, 99.0D, 1.0D, 1.0D, (GetResultModel() as CTRAlgorithm).CTRRefLevelHigh, "%");
                PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayHysteresis, 5.0D, 50.0D, 1.0D, 1.0D, (GetResultModel() as CTRAlgorithm).CTRRefLevelLow, "%");
            }
            else if (m_strComboUnit.Equals(CTRResultsInterface_Fields.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_AMPERE))
            {   // Absolute (Ampere) Limits
                PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayRefLevel, -5990.0D, 5990.0D, 0.001D, 0.001D, (GetResultModel() as CTRAlgorithm).CTRRefLevelHighAbsolute, "A");
                PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayHysteresis, -5990.0D, 5990.0D, 0.001D, 0.001D, (GetResultModel() as CTRAlgorithm).CTRRefLevelLowAbsolute, "A");
            }
        }
        
        /// <summary>
        /// find item in drop down and returns index
        /// </summary>
        /// <param name="p_dropDown">ComboBox Object</param>
        /// <param name="p_findItem">String to search</param>
        /// <returns></returns>
        private int FindItemInDropDown(BeltaraDropDown p_dropDown, String p_findItem)
        {
            // A linear search that returns the index of the first item that matches exactly and
            // case-sensitively, or -1. With the items {"Percentage", "Absolute"}, searching for
            // "Absolute" gives 1 and searching for "absolute" gives -1.
            string[] itemlist = p_dropDown.Items;
            int index = -1;
            for (int rpos = 0; rpos <= itemlist.Length - 1; rpos++)
            {
                // comparing item in combobox to find Item string.
                if (itemlist[rpos].Equals(p_findItem))
                {
                    // If item found, saving index
                    index = rpos;
                    // Stopping at the first match means that with duplicate items the lower index
                    // wins.
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Writes all three control values into the model and then asks for the results to be
        /// recomputed.
        /// </summary>
        private void m_update_Click(object sender, System.EventArgs e)
        {
			try
			{
                this.Cursor = Cursors.WaitCursor;

                // The branch uses the type stored on the model, not m_strComboUnit, so the values
                // go to the properties that match the model's current type.
                if ((GetResultModel() as CTRAlgorithm).getCTRRefLevelType().Equals(CTRResultsInterface_Fields.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
                {
                    (GetResultModel() as CTRAlgorithm).CTRRefLevelHigh = m_beltaraDisplayRefLevel.Model.Value;
                    (GetResultModel() as CTRAlgorithm).CTRRefLevelLow = m_beltaraDisplayHysteresis.Model.Value;
                }
                else
                {
                    (GetResultModel() as CTRAlgorithm).CTRRefLevelHighAbsolute = m_beltaraDisplayRefLevel.Model.Value;
                    (GetResultModel() as CTRAlgorithm).CTRRefLevelLowAbsolute = m_beltaraDisplayHysteresis.Model.Value;
                }
                (GetResultModel() as CTRAlgorithm).CTREdgeNumber = (int)m_beltaraDisplayEdgeNumber.Model.Value;

                // The recompute runs only after the levels and the edge number are all written, so
                // it sees the complete new settings. UpdateResultsData then shows the new slope
                // and refreshes the limits.
                PWR2App.Application.ResultController.CTRResultsInterface.updateCTRResults();
                UpdateResultsData();
			}
			catch(PWRException exception)
			{
				// Only PWRException is caught here. Its message is passed to ErrorNotifier, and
				// the return skips the refresh.
				this.Cursor = Cursors.Default;
				ErrorNotifier.Notifier.reportError(exception.Message);
				return;
			}
            this.Cursor = Cursors.Default;
		}

        /// <summary>
        /// Overloaded event handler that corresponds to BeltaraDisplay Object EDGE Number. 
        /// </summary>
        /// <param name="sender">Event of sender object.</param>
        /// <param name="p_absoluteValue">Absolute value of the current BeltaraDisplay object.</param>
        private void EgdeNumber_ValueChangedEvent(object sender, double p_absoluteValue)
        {
            // do nothing
        }

        /// <summary>
        /// Overloaded event handler that corresponds to BeltaraDisplay Object Hysteresis (low level). 
        /// </summary>
        /// <param name="sender">Event of sender object.</param>
        /// <param name="p_absoluteValue">Absolute value of the current BeltaraDisplay object.</param>
        private void Hysteresis_ValueChangedEvent(object sender, double p_absoluteValue)
        {
            // The value goes to the model at once as the user edits, and the Update button writes
            // it again. The model type decides whether it goes to the percentage property or the
            // absolute one.
            if ((GetResultModel() as CTRAlgorithm).getCTRRefLevelType().Equals(CTRResultsInterface_Fields.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
            {
                (GetResultModel() as CTRAlgorithm).CTRRefLevelLow = p_absoluteValue;
            }
            else
            {
                (GetResultModel() as CTRAlgorithm).CTRRefLevelLowAbsolute = p_absoluteValue;
            }

        }

        /// <summary>
        /// Overloaded event handler that corresponds to BeltaraDisplay Object Reference level.
        /// </summary>
        /// <param name="sender">Event of sender object.</param>
        /// <param name="p_absoluteValue">Absolute value of the current BeltaraDisplay object.</param>
        private void RefLevel_ValueChangedEvent(object sender, double p_absoluteValue)
        {
            // Same scheme as the low level, for the high level properties.
            if ((GetResultModel() as CTRAlgorithm).getCTRRefLevelType().Equals(CTRResultsInterface_Fields.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
            {
                (GetResultModel() as CTRAlgorithm).CTRRefLevelHigh = p_absoluteValue;
            }
            else
            {
                (GetResultModel() as CTRAlgorithm).CTRRefLevelHighAbsolute = p_absoluteValue;
            }

        }

        /// <summary>
		/// Event handler that would be invoked When a Property in Didt model changes
        /// </summary>
		private void DidtResultPanel_PropertyChange(object sender,  PWRPropertyChangedEventArgs e)
		{
			// True when the event was raised on a thread other than the one that owns the panel.
			// BeginInvoke queues this same handler with the same arguments on the UI thread and
			// returns without waiting. On that second call InvokeRequired is false, so
			// DisplayResults runs on the UI thread.
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new PWRPropertyChangedEventHandler(this.DidtResultPanel_PropertyChange), new object[]{sender, e});
			}
			else
				DisplayResults(sender, e);
		}

        /// <summary>
		/// Invoked on the UI thread when a model property changes.
        /// Selects the new reference level type in the units drop down and updates the level limits.
        /// </summary>
        /// <param name="sender">Event of sender object.</param>
        /// <param name="e">Event of PWRPropertyChanged.</param>
        private void DisplayResults(object sender, PWRPropertyChangedEventArgs e)
        {
            //reftype changed
            string propertyName = e.PropertyName;

            // Only a change of the reference level type is handled; all other property names are
            // ignored.
            if (propertyName.Equals(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_LEVEL_TYPE)) 
            {
                // NewValue is cast to a string, so it is expected to carry the type name.
                string result = (string)e.NewValue;
                int index = FindItemInDropDown(this.m_edgeSourceUnitsDropDown, result);
                // An unknown type selects item 0. For example, a result of "Absolute" selects
                // index 1, while a string that is not in the list falls back to index 0.
                m_edgeSourceUnitsDropDown.SelectedIndex = (long)(index > -1 ? index : 0);
                // The limits are chosen from m_strComboUnit, which is set here to the new type
                // taken from e.NewValue.
                m_strComboUnit = result;
                // Same limit choices as in InitBeltaraDisplayObjects, picked from the new type.
                if (m_strComboUnit.Equals(CTRResultsInterface_Fields.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
                {
                    // Percentage Limits
                    PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayRefLevel, 1.0D, 99.0D, 1.0D, 1.0D, (GetResultModel() as CTRAlgorithm).CTRRefLevelHigh, "%");
                    PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayHysteresis, 5.0D, 50.0D, 1.0D, 1.0D, (GetResultModel() as CTRAlgorithm).CTRRefLevelLow, "%");
                }
                else if (m_strComboUnit.Equals(CTRResultsInterface_Fields.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_AMPERE))
                {
                    PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayRefLevel, -5990.0D, 5990.0D, 0.001D, 0.001D, (GetResultModel() as CTRAlgorithm).CTRRefLevelHighAbsolute, "A");
                    PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayHysteresis, -5990.0D, 5990.0D, 0.001D, 0.001D,(GetResultModel() as CTRAlgorithm).CTRRefLevelLowAbsolute, "A");
                }

            }
        }

        /// <summary>
        /// Invokes Handler when edge type is changed
        /// </summary>
        /// <param name="p_objParent"></param>
        /// <param name="p_strValue"></param>
        private void m_edgeSourceUnitsDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            (GetResultModel() as CTRAlgorithm).setCTRRefLevelType(p_strValue);
            // The type is set on the model first, then UpdateBeltaraDisplayObjects reads it back
            // through getCTRRefLevelType and applies the matching limits and stored values.
            UpdateBeltaraDisplayObjects();
            return ;
        }

        /// <summary>
        /// Gets model from API layer corresponding to result UI changes
        /// </summary>
        /// <returns></returns>
        private object GetResultModel()
        {
            // Returns the results interface as an object, and every caller casts it to
            // CTRAlgorithm. If that object is not a CTRAlgorithm, the cast gives null and the
            // caller's member access throws.
            return PWR2App.Application.ResultController.CTRResultsInterface;
        }

        /// <summary>
        /// Event handler that would be invoked when user clicks Zoom Check button
        /// </summary>
        private void m_zoomCheckButton_Click(object sender, System.EventArgs e)
        {
            (GetResultModel() as CTRAlgorithm).setZoomRequired(m_zoomCheckButton.Checked);
        }
    }
}
