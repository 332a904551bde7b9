/*
 * Builds a four-row, two-column text grid in the constructor and later fills it with the three AC
 * turn-on result strings from the turn-on-time algorithm of the current measurement. The
 * constructor runs the designer layout, then InitResultGrid, which creates every cell.
 * InitResultsData must come after construction because it only writes values into cells that
 * InitResultGrid has already created.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.UI.CommonControls;

namespace Zalrotor.Scope.Applications.PWR.View
{
    /// <summary>
    /// User control of a panel showing the AC turn on time results.
    /// </summary>
    public class ACTurnOnTimeResultPanel : NavigationBasePane
    {
        #region private variables

        private BeltaraPanel beltaraPanel1;
        /// <summary>
        /// Stays null until InitResultsData runs, and is looked up again on each call.
        /// </summary>
        private ACTurnOnTime m_algorithm; // the algorithm on which this Control Panel acts
        private BeltaraGrid m_resultsGrid;
        private Container components = null;
 
        #endregion

        public ACTurnOnTimeResultPanel()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Must follow InitializeComponent, since it reads the grid width and fills the grid
            // object that is created there.
            InitResultGrid();
        }

        public void InitResultsData()
        {
            // The as-cast gives null when the returned algorithm is missing or is not an
            // ACTurnOnTime.
            m_algorithm = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(
                Constants.TURN_ON_TIME) as ACTurnOnTime;

            // When the lookup fails, the cells keep their earlier values, which is "0.0" right
            // after construction.
            if (m_algorithm != null)
            {
                // The indexer is [row, column], so rows 1 to 3 of column 1 sit beside the labels
                // "1" to "3" in column 0.
                m_resultsGrid[1, 1].Value = m_algorithm.ACturnonResultMessage1AsString;
                m_resultsGrid[2, 1].Value = m_algorithm.ACturnonResultMessage2AsString;
                m_resultsGrid[3, 1].Value = m_algorithm.ACturnonResultMessage3AsString;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.beltaraPanel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.m_resultsGrid = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
            this.beltaraPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // beltaraPanel1
            // 
            this.beltaraPanel1.Controls.Add(this.m_resultsGrid);
            this.beltaraPanel1.Location = new System.Drawing.Point(97, 50);
            this.beltaraPanel1.Name = "beltaraPanel1";
            this.beltaraPanel1.Size = new System.Drawing.Size(590, 190);
            this.beltaraPanel1.TabIndex = 0;
            this.beltaraPanel1.Text = "PWR:Result:PowerDevice:ACTurnOnTime:Panel";
            // 
            // m_resultsGrid
            // 
            this.m_resultsGrid.AutoSizeMinHeight = 10;
            this.m_resultsGrid.AutoSizeMinWidth = 10;
            this.m_resultsGrid.AutoStretchColumnsToFitWidth = false;
            this.m_resultsGrid.AutoStretchRowsToFitHeight = false;
            this.m_resultsGrid.BackColor = System.Drawing.Color.Transparent;
            this.m_resultsGrid.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
            this.m_resultsGrid.CustomSort = false;
            this.m_resultsGrid.GridToolTipActive = true;
            this.m_resultsGrid.Location = new System.Drawing.Point(35, 48);
            this.m_resultsGrid.Name = "m_resultsGrid";
            this.m_resultsGrid.Size = new System.Drawing.Size(520, 80);
            this.m_resultsGrid.SpecialKeys = Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Default;
            this.m_resultsGrid.TabIndex = 1;
            this.m_resultsGrid.Tag = "";
            this.m_resultsGrid.Text = "PWR:Result:PowerDevice:ACTurnOnTime:Grid";
            // 
            // ACTurnOnTimeResultPanel
            // 
            this.Controls.Add(this.beltaraPanel1);
            this.Name = "ACTurnOnTimeResultPanel";
            this.Size = new System.Drawing.Size(808, 248);
            this.Text = "PWR:Result:PowerDevice:ACTurnOnTime";
            this.beltaraPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void InitResultGrid()
        {
            this.m_resultsGrid.BorderStyle = BorderStyle.FixedSingle;

            this.m_resultsGrid.ColumnsCount = 2;
            this.m_resultsGrid.RowsCount = 4;
            this.m_resultsGrid.Selection.SelectionMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSelectionMode.Cell;
            this.m_resultsGrid.Selection.EnableMultiSelection = false;

            for (int i = 0; i < this.m_resultsGrid.ColumnsCount; i++)
            {
                // With the designer width of 520, column 0 is (int)104 - 2 = 102 and column 1 is
                // (int)416 = 416, which totals 518.
                if (i == 0)
                    this.m_resultsGrid.Columns[i].Width = (int)(m_resultsGrid.Width * 0.20) - 2;
                else
                    this.m_resultsGrid.Columns[i].Width = (int)(m_resultsGrid.Width * 0.8);

                for (int j = 0; j < this.m_resultsGrid.RowsCount; j++)
                {
                    // The header row is 18 high and the other rows are 20, so the rows total 78
                    // within the grid height of 80.
                    this.m_resultsGrid.Rows[j].Height = j == 0 ? 18 : 20;
                    this.m_resultsGrid[j, i] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
                    m_resultsGrid[j, i].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                    m_resultsGrid[j, i].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(string));
                    // With EditableMode.None, each cell only shows values set from code.
                    m_resultsGrid[j, i].DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.None;
                    // "0.0" stays visible until InitResultsData overwrites the result cells.
                    m_resultsGrid[j, i].Value = "0.0";
                    m_resultsGrid[j, i].VisualModel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold,
                        System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                }
            }

            // Row 0 holds the headers, and column 0 holds the output numbers.
            m_resultsGrid[0, 0].Value = "DC Output";
            m_resultsGrid[0, 1].Value = "Turn On Time";

            m_resultsGrid[1, 0].Value = "1";
            m_resultsGrid[2, 0].Value = "2";
            m_resultsGrid[3, 0].Value = "3";
        }
    }
}
