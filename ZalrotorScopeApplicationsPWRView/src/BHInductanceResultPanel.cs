/*
 * Displays the BH-analysis inductance result on a navigation pane as a small two-row table,
 * alongside a button that prompts the application's shared XY plot to refresh its UI. The
 * constructor builds the designer controls and then calls InitResultGrid, which reads the table's
 * designer size to lay out one column: row 0 holds a caption and row 1 a value. InitResultsData is
 * public and is not called by the panel itself; it reads the current result from the measurement
 * controller's inductance algorithm into row 1. The panel keeps no result field of its own, so the
 * grid cell is the only place the value lives.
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
	/// <summary>
	/// Result pane showing the measured inductance in a one-column, two-row table, with a View Plot
	/// button.
	/// </summary>
	public class BHInductanceResultPanel : Applications.UI.CommonControls.NavigationBasePane
	{

        private BeltaraLabel m_mainLabel;
        private BeltaraLabel m_valueLabel;
        private BeltaraPushButton m_viewPlot;
        /// <summary>
        /// The only control read or written after construction; its cells are addressed as [row,
        /// column].
        /// </summary>
        private Applications.UI.CommonControls.Grid.BeltaraGrid m_resultTable;
        private System.ComponentModel.Container components;

        public BHInductanceResultPanel()
        {
            // InitializeComponent must run first, because InitResultGrid dereferences
            // m_resultTable and takes the row and column sizes from the 120x48 size set there.
            InitializeComponent();
            InitResultGrid();

        }


        /// <summary>
        /// The table cell is updated only if the inductance algorithm exists and is a
        /// CoreSaturationAveragePlotAlgorithm; otherwise the previous value stays.
        /// </summary>
        public void InitResultsData()
        {
            CoreSaturationAveragePlotAlgorithm model =
            PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.INDUCTANCE)
            as CoreSaturationAveragePlotAlgorithm;
            if (model != null)
            {
                // Row 1 holds the value, under the caption in row 0 that InitResultGrid sets.
                m_resultTable[1, 0].Value = model.InductanceResult;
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
            this.m_mainLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_valueLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_viewPlot = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_resultTable = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
            this.SuspendLayout();
            // 
            // m_mainLabel
            // 
            this.m_mainLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_mainLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_mainLabel.Location = new System.Drawing.Point(400, 80);
            this.m_mainLabel.Name = "m_mainLabel";
            this.m_mainLabel.Size = new System.Drawing.Size(240, 24);
            this.m_mainLabel.TabIndex = 0;
            this.m_mainLabel.Text = "BH Analysis: Inductance Results";
            this.m_mainLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_valueLabel
            // 
            this.m_valueLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_valueLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_valueLabel.Location = new System.Drawing.Point(56, 200);
            this.m_valueLabel.Name = "m_valueLabel";
            this.m_valueLabel.Size = new System.Drawing.Size(300, 20);
            this.m_valueLabel.TabIndex = 1;
            this.m_valueLabel.Text = "Inductance: ";
            this.m_valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_valueLabel.Visible = false;
            // 
            // m_viewPlot
            // 
            this.m_viewPlot.BackColor = System.Drawing.Color.Transparent;
            this.m_viewPlot.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.NONE;
            this.m_viewPlot.ButtonText = "View Plot";
            this.m_viewPlot.Caption = "";
            this.m_viewPlot.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_viewPlot.Location = new System.Drawing.Point(488, 192);
            this.m_viewPlot.Name = "m_viewPlot";
            this.m_viewPlot.Size = new System.Drawing.Size(72, 32);
            this.m_viewPlot.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_viewPlot.TabIndex = 2;
            this.m_viewPlot.Text = "PWR:Result:PowerDevice:BHInductance:ViewPlot";
            this.m_viewPlot.UICurrentStringValue = null;
            this.m_viewPlot.UIParamID = null;
            this.m_viewPlot.UIParamIndex = 0;
            this.m_viewPlot.VectorImageSource = null;
            this.m_viewPlot.Click += new System.EventHandler(this.m_viewPlot_Click);
            // 
            // m_resultTable
            // 
            this.m_resultTable.AutoSizeMinHeight = 10;
            this.m_resultTable.AutoSizeMinWidth = 10;
            this.m_resultTable.AutoStretchColumnsToFitWidth = false;
            this.m_resultTable.AutoStretchRowsToFitHeight = false;
            this.m_resultTable.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
            this.m_resultTable.CustomSort = false;
            this.m_resultTable.GridToolTipActive = true;
            this.m_resultTable.Location = new System.Drawing.Point(456, 120);
            this.m_resultTable.Name = "m_resultTable";
            this.m_resultTable.Size = new System.Drawing.Size(120, 48);
            this.m_resultTable.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)(((((((((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Control 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Shift) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.PageDown) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.PageUp) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Enter) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Escape) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tab) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Delete) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Back) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.F2) 
                | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Shift)));
            this.m_resultTable.TabIndex = 3;
            this.m_resultTable.Text = "beltaraGrid1";
            // 
            // BHInductanceResultPanel
            // 
            this.Controls.Add(this.m_resultTable);
            this.Controls.Add(this.m_viewPlot);
            this.Controls.Add(this.m_valueLabel);
            this.Controls.Add(this.m_mainLabel);
            this.Name = "BHInductanceResultPanel";
            this.Size = new System.Drawing.Size(808, 256);
            this.Text = "PWR:Result:PowerDevice:BHInductance";
            this.ResumeLayout(false);

        }
		#endregion

        private void m_viewPlot_Click(object sender, EventArgs e)
        {
            // Only signals the application's XY plot model to update its UI; no value from this
            // panel's table is passed along.
            Zalrotor.Scope.Applications.PWR.PWR2App.Application.XYPlotController.XYPlotModel.XYPlot.notifyUI();
        }


        /// <summary>
        /// Builds a fixed 2x1 read-only grid sized to the control: with the 120x48 table each row
        /// is 24 pixels high and the column 120 wide.
        /// </summary>
        private void InitResultGrid()
        {
            // Read before the counts are changed, so the split uses the designer size; integer
            // division drops any odd pixel, so a height of 49 would still give rows of 24.
            int colWdth = m_resultTable.Width;
            int rowWdth = m_resultTable.Height / 2;

            m_resultTable.ColumnsCount = 1;
            m_resultTable.RowsCount = 2;
            for (int c = 0; c < m_resultTable.ColumnsCount; c++)
            {
                m_resultTable.Columns[c].Width = colWdth;
                for (int r = 0; r < m_resultTable.RowsCount; r++)
                {
                    // Row height is set again for each column; with one column this happens once
                    // per row.
                    m_resultTable.Rows[r].Height = rowWdth;
                    // Each cell gets its own Cell, visual model and data model, none shared
                    // between cells, so setting one cell's font or value leaves the others alone.
                    m_resultTable[r, c] = new Cell();
                    m_resultTable[r, c].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                    m_resultTable[r, c].DataModel = new EditorTextBox(typeof(string));
                    m_resultTable[r, c].DataModel.EditableMode = EditableMode.None;
                    // Every cell starts at "0.0" until InitResultsData writes a result into row 1.
                    m_resultTable[r, c].Value = "0.0";
                    m_resultTable[r, c].VisualModel.Font = new Font("Arial", 9.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
                }
            }
            // Overwrites row 0's placeholder with its caption.
            m_resultTable[0, 0].Value = "Power Loss";
        }
    }
}
