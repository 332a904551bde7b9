/*
 * Shows switching loss results as a read-only 3x6 grid of Min, Max and Average values. The grid
 * sits under the Power Loss and Energy header boxes, with two average boxes below it. The
 * constructor builds the controls, then sizes the grid and fills its header row, leaving "0.0" in
 * the data cells. The panel does not update itself: a caller must call InitResultsData. That
 * method pulls the switching loss algorithm from the application's measurement controller and
 * copies its Results into the grid rows and the two average boxes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels;

using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.View
{
    /// <summary>
    /// The layout is a left label column at x 58 to 152, then two 280 px value columns split at x
    /// 432. The type box, the header boxes, the grid and the average boxes all line up on these
    /// edges.
    /// </summary>
    public class SwitchingLossResultPanel : NavigationBasePane
	{
        #region Private Memebers

        /// <summary>
        /// The grid is created disabled and its cells are set to non-editable, so it only displays
        /// values.
        /// </summary>
        private BeltaraGrid m_resultsGrid;
        private PictureBox m_imageToff;
        private PictureBox m_imgTotalAvg;
        private TextBox m_energy;
        private TextBox m_powerLoss;
        private TextBox m_type;
        private TextBox m_avgLoss;
        private TextBox m_avgEnergy;
        private PictureBox m_imageTon;
        /// <summary>
        /// Row 0 holds the headers and rows 1 and 2 hold data. If these counts change, the fixed
        /// indices in InitResultsData and the header assignments must change with them.
        /// </summary>
        private int m_nResultsGridRows = 3;
        private int m_nResultsGridColumns = 6;
       
        private System.ComponentModel.Container components = null;
        #endregion

        #region Constructors
        /// <summary>
		/// Initializes a new instance of the <see cref="SwitchingLossResultPanel"/> class.
		/// </summary>
        public SwitchingLossResultPanel()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it sizes the grid's cells from the
            // grid's designer width and height.
            InitializeGrid();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Copies the latest switching loss results into the grid and the two average boxes. Call
        /// it after the measurement has been computed. It reads the results once and does not
        /// subscribe to later changes.
        /// </summary>
        public void InitResultsData()
        {
            SwitchingLossAdvancedAlgorithm switchLossAlgo = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.SWITCHING_LOSS) as SwitchingLossAdvancedAlgorithm;
            // If the measurement has no switching loss algorithm, or it is of another type, every
            // cell keeps its previous value. Until the first update, that is the "0.0" set in
            // InitStaticRowsAndColumns.
            if (switchLossAlgo != null)
            {
                // Results are laid out in fixed order: indices 0-5 fill row 1, indices 6-11 fill
                // row 2, and 12-13 feed the average boxes. The algorithm must supply at least 14
                // entries.
                m_resultsGrid[1, 0].Value = switchLossAlgo.Results[0];
                m_resultsGrid[1, 1].Value = switchLossAlgo.Results[1];
                m_resultsGrid[1, 2].Value = switchLossAlgo.Results[2];

                m_resultsGrid[1, 3].Value = switchLossAlgo.Results[3];
                m_resultsGrid[1, 4].Value = switchLossAlgo.Results[4];
                m_resultsGrid[1, 5].Value = switchLossAlgo.Results[5];

                m_resultsGrid[2, 0].Value = switchLossAlgo.Results[6];
                m_resultsGrid[2, 1].Value = switchLossAlgo.Results[7];
                m_resultsGrid[2, 2].Value = switchLossAlgo.Results[8];

                m_resultsGrid[2, 3].Value = switchLossAlgo.Results[9];
                m_resultsGrid[2, 4].Value = switchLossAlgo.Results[10];
                m_resultsGrid[2, 5].Value = switchLossAlgo.Results[11];

                // The label text is replaced on every refresh, so the prefix has to be rebuilt
                // each time.
                m_avgLoss.Text = "Avg Loss : " + switchLossAlgo.Results[12];
                // String concatenation turns a null entry into empty text, so a missing value
                // leaves only the prefix, such as "Avg Energy : ".
                m_avgEnergy.Text = "Avg Energy : " + switchLossAlgo.Results[13];
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Perform application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">True to dispose, false otherwise</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on the disposing path. The base Dispose
            // still runs in both cases, and it releases the child controls added to Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Builds and places the child controls between SuspendLayout and ResumeLayout, so layout
        /// runs once at the end. Each image is read from this type's resources under the control
        /// name plus ".Image". The type box is 60 px tall at y 64, so it spans the header box band
        /// (64 to 96) and the grid's header row.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SwitchingLossResultPanel));
            this.m_resultsGrid = new BeltaraGrid();
            this.m_imageToff = new PictureBox();
            this.m_imgTotalAvg = new PictureBox();
            this.m_energy = new TextBox();
            this.m_powerLoss = new TextBox();
            this.m_type = new TextBox();
            this.m_avgLoss = new TextBox();
            this.m_avgEnergy = new TextBox();
            this.m_imageTon = new PictureBox();
            this.SuspendLayout();
            // 
            // m_resultsGrid
            // 
            this.m_resultsGrid.AutoSizeMinHeight = 10;
            this.m_resultsGrid.AutoSizeMinWidth = 10;
            this.m_resultsGrid.AutoStretchColumnsToFitWidth = false;
            this.m_resultsGrid.AutoStretchRowsToFitHeight = false;
            this.m_resultsGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_resultsGrid.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
            this.m_resultsGrid.CustomSort = false;
            this.m_resultsGrid.Enabled = false;
            this.m_resultsGrid.GridToolTipActive = true;
            this.m_resultsGrid.Location = new System.Drawing.Point(152, 96);
            this.m_resultsGrid.Name = "m_resultsGrid";
            this.m_resultsGrid.Size = new System.Drawing.Size(560, 92);
            this.m_resultsGrid.SpecialKeys = Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Default;
            this.m_resultsGrid.TabIndex = 2;
            this.m_resultsGrid.Text = "PWR:Result:PowerDevice:SwichingLoss:ResultsGrid";
            // 
            // m_imageToff
            // 
            this.m_imageToff.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_imageToff.Image = ((System.Drawing.Image)(resources.GetObject("m_imageToff.Image")));
            this.m_imageToff.Location = new System.Drawing.Point(58, 156);
            this.m_imageToff.Name = "m_imageToff";
            this.m_imageToff.Size = new System.Drawing.Size(94, 32);
            this.m_imageToff.TabIndex = 8;
            this.m_imageToff.TabStop = false;
            // 
            // m_imgTotalAvg
            // 
            this.m_imgTotalAvg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_imgTotalAvg.Image = ((System.Drawing.Image)(resources.GetObject("m_imgTotalAvg.Image")));
            this.m_imgTotalAvg.Location = new System.Drawing.Point(58, 188);
            this.m_imgTotalAvg.Name = "m_imgTotalAvg";
            this.m_imgTotalAvg.Size = new System.Drawing.Size(94, 32);
            this.m_imgTotalAvg.TabIndex = 8;
            this.m_imgTotalAvg.TabStop = false;
            // 
            // m_energy
            // 
            this.m_energy.AutoSize = false;
            this.m_energy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.m_energy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_energy.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_energy.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_energy.Location = new System.Drawing.Point(432, 64);
            this.m_energy.Name = "m_energy";
            this.m_energy.ReadOnly = true;
            this.m_energy.Size = new System.Drawing.Size(280, 32);
            this.m_energy.TabIndex = 5;
            this.m_energy.Text = "Energy";
            this.m_energy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_energy.WordWrap = false;
            // 
            // m_powerLoss
            // 
            this.m_powerLoss.AutoSize = false;
            this.m_powerLoss.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.m_powerLoss.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_powerLoss.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_powerLoss.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_powerLoss.Location = new System.Drawing.Point(152, 64);
            this.m_powerLoss.Name = "m_powerLoss";
            this.m_powerLoss.ReadOnly = true;
            this.m_powerLoss.Size = new System.Drawing.Size(280, 32);
            this.m_powerLoss.TabIndex = 4;
            this.m_powerLoss.Text = "Power Loss";
            this.m_powerLoss.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_powerLoss.WordWrap = false;
            // 
            // m_type
            // 
            this.m_type.AutoSize = false;
            this.m_type.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.m_type.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_type.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_type.Location = new System.Drawing.Point(58, 64);
            this.m_type.Multiline = true;
            this.m_type.Name = "m_type";
            this.m_type.ReadOnly = true;
            this.m_type.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_type.Size = new System.Drawing.Size(94, 60);
            this.m_type.TabIndex = 6;
            this.m_type.Text = "\r\nType";
            this.m_type.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_avgLoss
            // 
            this.m_avgLoss.AutoSize = false;
            this.m_avgLoss.BackColor = System.Drawing.Color.White;
            this.m_avgLoss.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_avgLoss.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_avgLoss.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_avgLoss.Location = new System.Drawing.Point(152, 188);
            this.m_avgLoss.Name = "m_avgLoss";
            this.m_avgLoss.ReadOnly = true;
            this.m_avgLoss.Size = new System.Drawing.Size(280, 32);
            this.m_avgLoss.TabIndex = 9;
            this.m_avgLoss.Text = "Avg Loss";
            this.m_avgLoss.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_avgLoss.WordWrap = false;
            // 
            // m_avgEnergy
            // 
            this.m_avgEnergy.AutoSize = false;
            this.m_avgEnergy.BackColor = System.Drawing.Color.White;
            this.m_avgEnergy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_avgEnergy.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_avgEnergy.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_avgEnergy.Location = new System.Drawing.Point(432, 188);
            this.m_avgEnergy.Name = "m_avgEnergy";
            this.m_avgEnergy.ReadOnly = true;
            this.m_avgEnergy.Size = new System.Drawing.Size(280, 32);
            this.m_avgEnergy.TabIndex = 10;
            this.m_avgEnergy.Text = "Avg Energy";
            this.m_avgEnergy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_avgEnergy.WordWrap = false;
            // 
            // m_imageTon
            // 
            this.m_imageTon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_imageTon.Image = ((System.Drawing.Image)(resources.GetObject("m_imageTon.Image")));
            this.m_imageTon.Location = new System.Drawing.Point(58, 124);
            this.m_imageTon.Name = "m_imageTon";
            this.m_imageTon.Size = new System.Drawing.Size(94, 32);
            this.m_imageTon.TabIndex = 7;
            this.m_imageTon.TabStop = false;
            // 
            // SwitchingLossResultPanel
            // 
            this.Controls.Add(this.m_avgEnergy);
            this.Controls.Add(this.m_avgLoss);
            this.Controls.Add(this.m_imageToff);
            this.Controls.Add(this.m_imageTon);
            this.Controls.Add(this.m_resultsGrid);
            this.Controls.Add(this.m_powerLoss);
            this.Controls.Add(this.m_energy);
            this.Controls.Add(this.m_imgTotalAvg);
            this.Controls.Add(this.m_type);
            this.Name = "SwitchingLossResultPanel";
            this.Size = new System.Drawing.Size(808, 248);
            this.Text = "PWR:Result:PowerDevice:SwichingLoss";
            this.ResumeLayout(false);
        }

         /// <summary>
        /// Called to initialize the grid
        /// </summary>
        private void InitializeGrid()
        {
            // The field is only set by InitializeComponent, so this guard keeps the method from
            // touching a grid that was never created.
            if (m_resultsGrid != null)
            {
                // These counts also set the cell sizes in InitStaticRowsAndColumns. Changing them
                // changes the column and row widths as well.
                int nColumns = m_nResultsGridColumns;
                int nRows = m_nResultsGridRows;
                m_resultsGrid.BorderStyle = BorderStyle.FixedSingle;

                // The counts must be set before InitStaticRowsAndColumns runs, because it loops to
                // RowsCount and ColumnsCount and indexes Rows and Columns by them.
                m_resultsGrid.RowsCount = nRows;
                m_resultsGrid.ColumnsCount = nColumns;

                Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common visualStyle = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common();
                InitStaticRowsAndColumns();                
              
            }
        }

        /// <summary>
        /// Called to initialize the grid with required rows and columns
        /// </summary>
        private void InitStaticRowsAndColumns()
        {
            // Integer division, so the grid's 560x92 size gives columns of 93 px and rows of 30
            // px. The spare pixels (2 wide, 2 high) stay unused.
            int columnWidth = m_resultsGrid.Width / m_nResultsGridColumns;
            int rowHeight = m_resultsGrid.Height / m_nResultsGridRows;
            // With row heights of 30 px from y 96, rows 1 and 2 start near y 126 and 156. This
            // roughly matches the images at y 124 and 156 that label them.
            for (int j = 0; j < m_resultsGrid.ColumnsCount; j++)
            {
                // Initialize row and column width
                m_resultsGrid.Columns[j].Width = columnWidth;
                // Each row height is set again on every column pass, always to the same rowHeight,
                // so the result equals setting it once.
                for (int i = 0; i < m_resultsGrid.RowsCount; i++)
                {
                    // Initialize row and column height
                    m_resultsGrid.Rows[i].Height = rowHeight;
                    // Every cell gets its own models, so a change to one cell's font or value does
                    // not affect the others.
                    m_resultsGrid[i, j] = new Cell();
                                      
                    m_resultsGrid[i, j].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                    m_resultsGrid[i, j].DataModel = new EditorTextBox(typeof(string));
                    m_resultsGrid[i, j].DataModel.EditableMode = EditableMode.None;
                    // Initialize the values of the cells with zero
                    m_resultsGrid[i, j].Value = "0.0";
                    // The cell font is Arial 9 bold, slightly smaller than the 9.75 pt used by the
                    // surrounding text boxes, so the 30 px rows fit one line.
                    m_resultsGrid[i, j].VisualModel.Font = new Font("Arial", 9, FontStyle.Bold);
                }
            }
            // Row 0 is the header. Columns 0-2 sit under the Power Loss box and columns 3-5 under
            // the Energy box; both boxes are 280 px wide at matching x positions.
            m_resultsGrid[0, 0].Value = "Min";
            // Only these header texts are fixed here. Rows 1 and 2 keep "0.0" until
            // InitResultsData overwrites them.
            m_resultsGrid[0, 1].Value = "Max";
            m_resultsGrid[0, 2].Value = "Average";
            m_resultsGrid[0, 3].Value = "Min";
            m_resultsGrid[0, 4].Value = "Max";
            m_resultsGrid[0, 5].Value = "Average";
           
        }
        #endregion
	}
}
