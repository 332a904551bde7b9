/*
 * Shows the B-H magnetic property results as a two-column name/value grid, with a title label and
 * a "View Plot" button. The constructor builds the designer controls, then lays out the grid with
 * placeholder cells and row labels, then writes formatted values from the measurement's
 * magnetic-property algorithm into the value column. InitResultsData is public and can be called
 * again to refresh the values, but only after the grid exists. The button forwards to the shared
 * XY plot model. Dispose releases the designer container before the base class cleans up.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.UI.CommonControls;

using beltara.util;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels;
using Zalrotor.Scope.UI.CommonControls;
using beltara.apps.dso;

namespace Zalrotor.Scope.Applications.PWR.View
{
    /// <summary>
    /// Summary description for BHMagneticPropertyResultPanel.
    /// </summary>
    public class BHMagneticPropertyResultPanel : NavigationBasePane
    {
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_viewPlot;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_label;
        /// <summary>
        /// InitResultGrid derives cell sizes from this control's designer size of 192x168, so
        /// changing that size rescales every cell.
        /// </summary>
        private BeltaraGrid m_resultTable;

        /// <summary>
        /// Formatter for number
        /// </summary>
        private NumberToScientificFormatter m_formatter = new NumberToScientificFormatter();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The grid must be built before the results are filled in, because filling indexes cells
        /// that only exist after InitResultGrid.
        /// </summary>
        public BHMagneticPropertyResultPanel()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            InitResultGrid();
            InitResultsData();
        }

        #region Initialize
        /// <summary>
        /// Fills the value column (column 1) of rows 1 to 5 in the order of the labels set in
        /// InitResultGrid. When no magnetic-property algorithm is found, the cells keep the "0.0"
        /// placeholder.
        /// </summary>
        public void InitResultsData()
        {
            // The "as" cast gives null both when no algorithm is registered under MAGNETIC_PROP
            // and when the registered one has another type; either way the grid keeps its
            // placeholders.
            MagneticPropertyAlgorithm magneticAlgorithm = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.MAGNETIC_PROP) as MagneticPropertyAlgorithm;
            // Writes into the cells happen only inside the null check, so this empty start value
            // never reaches the grid.
            string value = "";
            if (magneticAlgorithm != null)
            {
                // The one formatter is reused; each value has to be set before stringForValue is
                // read, or the previous value would be shown.
                m_formatter.setValueToConvert(magneticAlgorithm.PeakSaturationFluxDensity);
                value = m_formatter.stringForValue();
                m_resultTable[1, 1].Value = value;

                m_formatter.setValueToConvert(magneticAlgorithm.RemenanceFluxDensity);
                value = m_formatter.stringForValue();
                m_resultTable[2, 1].Value = value;

                m_formatter.setValueToConvert(magneticAlgorithm.CoerciveForce);
                value = m_formatter.stringForValue();
                m_resultTable[3, 1].Value = value;

                m_formatter.setValueToConvert(magneticAlgorithm.MaxCoerciveForce);
                value = m_formatter.stringForValue();
                m_resultTable[4, 1].Value = value;

                // The row order here must match the labels in InitResultGrid: this value lands in
                // row 5, labelled "I-Ripple".
                m_formatter.setValueToConvert(magneticAlgorithm.maxRippleCurrent);
                value = m_formatter.stringForValue();
                m_resultTable[5, 1].Value = value;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_viewPlot = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_label = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_resultTable = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
            this.SuspendLayout();
            // 
            // m_viewPlot
            // 
            this.m_viewPlot.BackColor = System.Drawing.Color.Transparent;
            this.m_viewPlot.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Standard;
            this.m_viewPlot.ButtonText = "View Plot";
            this.m_viewPlot.Caption = "";
            this.m_viewPlot.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_viewPlot.Location = new System.Drawing.Point(584, 112);
            this.m_viewPlot.Name = "m_viewPlot";
            this.m_viewPlot.Size = new System.Drawing.Size(65, 32);
            this.m_viewPlot.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Default;
            this.m_viewPlot.TabIndex = 4;
            this.m_viewPlot.Text = "PWR:Result:PowerDevice:BHMagneticProp:ViewPlot";
            this.m_viewPlot.UICurrentStringValue = null;
            this.m_viewPlot.UIParamID = null;
            this.m_viewPlot.UIParamIndex = 0;
            this.m_viewPlot.VectorImageSource = null;
            this.m_viewPlot.Click += new System.EventHandler(this.m_viewPlot_Click);
            // 
            // m_label
            // 
            this.m_label.BackColor = System.Drawing.Color.Transparent;
            this.m_label.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_label.Location = new System.Drawing.Point(252, 48);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(304, 24);
            this.m_label.TabIndex = 5;
            this.m_label.Text = "Magnetics - Magnetic Property Results";
            // 
            // m_resultTable
            // 
            this.m_resultTable.AutoSizeMinHeight = 10;
            this.m_resultTable.AutoSizeMinWidth = 10;
            this.m_resultTable.AutoStretchColumnsToFitWidth = false;
            this.m_resultTable.AutoStretchRowsToFitHeight = false;
            this.m_resultTable.BackColor = System.Drawing.Color.Transparent;
            this.m_resultTable.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
            this.m_resultTable.CustomSort = false;
            this.m_resultTable.GridToolTipActive = true;
            this.m_resultTable.Location = new System.Drawing.Point(296, 72);
            this.m_resultTable.Name = "m_resultTable";
            this.m_resultTable.Size = new System.Drawing.Size(192, 168);
            this.m_resultTable.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)(((((((((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Ctrl_C | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Ctrl_V) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Ctrl_X) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Delete) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Arrows) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tab) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.PageDownUp) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Enter) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Escape) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Control) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Shift)));
            this.m_resultTable.TabIndex = 6;
            this.m_resultTable.Text = "PWR:Result:PowerDevice:BHMagneticProp:ResultTable";
            // 
            // BHMagneticPropertyResultPanel
            // 
            this.Controls.Add(this.m_resultTable);
            this.Controls.Add(this.m_label);
            this.Controls.Add(this.m_viewPlot);
            this.Name = "BHMagneticPropertyResultPanel";
            this.Size = new System.Drawing.Size(808, 256);
            this.Text = "PWR:Result:PowerDevice:BHMagneticProperty";
            this.ResumeLayout(false);

        }
        #endregion
    
        private void m_viewPlot_Click(object sender, System.EventArgs e)
        {
			// The handler passes no data of its own, so what the plot shows depends entirely on
			// the state already held by the shared XY plot model.
			PWR2App.Application.XYPlotController.XYPlotModel.XYPlot.notifyUI();
		}

        /// <summary>
        /// Builds a 6x2 read-only table: row 0 is the header and rows 1 to 5 hold one result each.
        /// The indexer is [row, column].
        /// </summary>
        private void InitResultGrid()
        {
            // Cells split the designer size evenly, for example 192/2 = 96 pixels wide and 168/6 =
            // 28 pixels high.
            int columnWidth = m_resultTable.Width / 2;
            int rowHeight = m_resultTable.Height / 6;

            // The counts are set before the loop because the loop bounds read them back, and the
            // Columns and Rows indexers need those entries to exist.
            m_resultTable.ColumnsCount = 2;
            m_resultTable.RowsCount = 6;

            for ( int i = 0; i < m_resultTable.ColumnsCount; i++ )
            {
                m_resultTable.Columns[i].Width = columnWidth;
                for ( int j = 0; j < m_resultTable.RowsCount; j ++ )
                {
                    // Row heights are set again on every column pass; this is harmless because the
                    // value is the same each time.
                    m_resultTable.Rows[j].Height = rowHeight;
                    // A fresh Cell is created first because the next lines dereference its
                    // VisualModel and DataModel.
                    m_resultTable[j, i] = new Cell();
                    m_resultTable[j, i].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common( false );
                    m_resultTable[j, i].DataModel = new EditorTextBox( typeof( string ) );
                    // EditableMode.None keeps every cell read-only for the user, so only code such
                    // as InitResultsData changes the values.
                    m_resultTable[j, i].DataModel.EditableMode = EditableMode.None;
                    // Every cell starts as "0.0". The header row and the label column are
                    // overwritten below, so only the value cells of rows 1 to 5 keep the
                    // placeholder until results arrive.
                    m_resultTable[j, i].Value = "0.0";
                    m_resultTable[j, i].VisualModel.Font = new System.Drawing.Font( "Arial", 9, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ( ( System.Byte )( 0 ) ) );
                }
            }

            // Column 0 names each row in the order InitResultsData fills them: Bpeak is the peak
            // saturation flux density, Br the remanence flux density, Hc the coercive force and
            // Hmax the maximum coercive force.
            m_resultTable[0,0].Value = "Field";
            m_resultTable[0,1].Value = "Value";
            m_resultTable[1,0].Value = "Bpeak";
            m_resultTable[2,0].Value = "Br";
            m_resultTable[3,0].Value = "Hc";
            m_resultTable[4,0].Value = "Hmax";       
            m_resultTable[5,0].Value = "I-Ripple";
        }  
     
    }
}
