
/*
 * Shows a magnetic loss result as a small read-only grid of one column and two rows, with the
 * caption "Power Loss" in the top cell and a value in the bottom cell. The constructor builds the
 * controls first and then fills the grid with placeholder cells. InitResultsData must be called
 * afterwards to put the true power from the result controller into the bottom cell, formatted by
 * NumberToScientificFormatter with a "W" suffix. A bold title label sits above the grid, and a
 * second label is created hidden.
 */
namespace Zalrotor.Scope.Applications.PWR.View
{
	using System;

        using Zalrotor.Scope.Applications.PWR.interfaces.constants;
        using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
	using Zalrotor.Scope.Applications.UI.CommonControls;
	using Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels;
	using Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels;
	using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real;
	using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells;

	using beltara.util;
	using Zalrotor.Scope.Applications.PWR.util;
  using System.Drawing;
  using Zalrotor.Scope.Applications.PWR.meas;

  /// <summary>
  /// Summary description for BHMagneticLossResultPanel.
  /// </summary>
  public class BHMagneticLossResultPanel : NavigationBasePane
  {
    private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_label;
    private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_valueLabel;

    /// <summary>
    /// Two-row, one-column grid whose cells are addressed as [row, column].
    /// </summary>
    private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_resultTable;
		/// <summary>
		/// Required designer variable.
		/// </summary>
    private System.ComponentModel.Container components = null;

    public BHMagneticLossResultPanel()
      : base()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      // Must follow InitializeComponent, which creates m_resultTable and gives it the 120 by 64
      // size that InitResultGrid reads.
      InitResultGrid();
    }

    #region Public Interface

    public void InitResultsData()
    {
      // The as-cast gives null when the MAGNETIC_LOSS algorithm is not a
      // CoreSaturationMagneticLoss, and then the value cell keeps its previous text.
      CoreSaturationMagneticLoss abstractMeasurementAlgorithm = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.MAGNETIC_LOSS) as CoreSaturationMagneticLoss;

      ResultRecord inputPower = PWR2App.Application.ResultController.CoreSaturationMagneticLossResultsInterface.PowerQualityTruePower;


      NumberToScientificFormatter formatter = new NumberToScientificFormatter(5);
      // The value is formatted before the algorithm check, so the result record is read even when
      // nothing is written.
      formatter.setValueToConvert(inputPower.RealValue);

      if (abstractMeasurementAlgorithm != null)
      {
          // Row 1 is the value cell under the "Power Loss" caption, and the unit is appended with
          // no space between it and the number.
          this.m_resultTable[1, 0].Value = formatter.stringForValue() + "W";
      }
    }
    #endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		    if( disposing )
		    {
		      if (components != null) 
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
      this.m_label = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
      this.m_valueLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
      this.m_resultTable = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
      this.SuspendLayout();
      // 
      // m_label
      // 
      this.m_label.BackColor = System.Drawing.Color.Transparent;
      this.m_label.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
      this.m_label.Location = new System.Drawing.Point(272, 64);
      this.m_label.Name = "m_label";
      this.m_label.Size = new System.Drawing.Size(256, 24);
      this.m_label.TabIndex = 2;
      this.m_label.Text = "Magnetics - Magnetic Loss Results";
      this.m_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // m_valueLabel
      // 
      this.m_valueLabel.BackColor = System.Drawing.Color.Transparent;
      this.m_valueLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
      this.m_valueLabel.Location = new System.Drawing.Point(512, 192);
      this.m_valueLabel.Name = "m_valueLabel";
      this.m_valueLabel.Size = new System.Drawing.Size(256, 24);
      this.m_valueLabel.TabIndex = 3;
      this.m_valueLabel.Text = "Power Loss:";
      this.m_valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.m_valueLabel.Visible = false;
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
      this.m_resultTable.Location = new System.Drawing.Point(336, 104);
      this.m_resultTable.Name = "m_resultTable";
      this.m_resultTable.Size = new System.Drawing.Size(120, 64);
      this.m_resultTable.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)(((((((((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tab | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Enter) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Escape) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.PageDownUp) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Control) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.ShiftControl) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Shift) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.ArrowDown) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.ArrowLeft) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.ArrowRight) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.ArrowUp)));
      this.m_resultTable.TabIndex = 4;
      this.m_resultTable.Text = "beltaraGrid1";


      this.Controls.Add(this.m_resultTable);
      this.Controls.Add(this.m_valueLabel);
      this.Controls.Add(this.m_label);
      this.Name = "BHMagneticLossResultPanel";
      this.Size = new System.Drawing.Size(808, 256);
      this.Text = "PWR:Result:PowerDevice:BHMagneticLoss";
      this.ResumeLayout(false);
    }
    #endregion

    private void m_viewPlot_Click(object sender, System.EventArgs e)
    {
      PWR2App.Application.XYPlotController.XYPlotModel.XYPlot.notifyUI();
    }

    private void InitResultGrid()
    {
        int width = m_resultTable.Width;
        // Each of the two rows gets half the grid height, 64 / 2 = 32 pixels, and the single
        // column takes the full 120-pixel width.
        int height = m_resultTable.Height / 2;

        m_resultTable.ColumnsCount = 1;
        // The counts must be set before the loops, which index Columns, Rows and cells up to these
        // counts.
        m_resultTable.RowsCount = 2;

        for (int i = 0; i < m_resultTable.ColumnsCount; i++)
        {
            m_resultTable.Columns[i].Width = width;

            for (int j = 0; j < m_resultTable.RowsCount; j++)
            {
                m_resultTable.Rows[j].Height = height;

                m_resultTable[j, i] = new Cell();
                m_resultTable[j, i].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                m_resultTable[j, i].DataModel = new EditorTextBox(typeof(string));
                // Cells are display-only, and EditableMode.None keeps the user from typing into
                // them.
                m_resultTable[j, i].DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.None;
                m_resultTable[j, i].Value = "0.0";
                m_resultTable[j, i].VisualModel.Font = new Font("Arial", 9.0F, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            }
        }
        // Replaces the placeholder in the top cell with the caption; the bottom cell keeps "0.0"
        // until InitResultsData runs.
        m_resultTable[0, 0].Value = "Power Loss";
    }
  }
}
