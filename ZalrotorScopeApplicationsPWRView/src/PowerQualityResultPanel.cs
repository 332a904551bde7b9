/*
 * Shows power quality results as two read-only grids, voltage quantities on the left and current
 * quantities on the right. The constructor lays out each grid as 5 rows by 2 columns, with a
 * header row, parameter names in column 0 and "0.0" placeholders in column 1. InitResultsData then
 * fetches the power quality algorithm from the measurement controller. It fills rows 1 to 4 of
 * column 1 with each result's engineering value followed by its units.
 */
namespace Zalrotor.Scope.Applications.PWR.View
{
	using System;
	using System.ComponentModel;
	using System.Drawing;

	using Zalrotor.Scope.UI.CommonControls;
	using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
	using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells;
	using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real;
	using Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels;
	using Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels;

	using Zalrotor.Scope.Applications.PWR.meas;
	using Zalrotor.Scope.Applications.PWR.interfaces.constants;


	/// <summary>
	/// Summary description for PowerQualityResultPanel.
	/// </summary>
	public class PowerQualityResultPanel : Zalrotor.Scope.Applications.UI.CommonControls.NavigationBasePane
	{
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_label;
		private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_voltageGrid;
		private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_currentGrid;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by InitResultsData; the Display methods dereference it, so they are only called once
		/// it is non-null.
		/// </summary>
		private PWRQualityAlgo m_algorithm = null;

		public PowerQualityResultPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Both grid set-ups run after InitializeComponent, because they read the grids'
			// designer sizes; each skips all work if its grid was not created.
			InitCurrentGrid();
			InitVoltageGrid();
		}


		public void InitResultsData()
		{
			// The as cast yields null when the returned object is not a PWRQualityAlgo, and then
			// the grids keep whatever they showed before.
			m_algorithm = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants_Fields.MEAS_POWER_QUALITY) as PWRQualityAlgo;
			if (m_algorithm != null)
			{
				DisplayVoltageGridValues();
				DisplayCurrentGridValues();
			}
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		private void InitCurrentGrid()
		{
			if (m_currentGrid != null)
			{
				m_currentGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				m_currentGrid.RowsCount	 = 5;
				m_currentGrid.ColumnsCount = 2;

				// With the designer size of 216 by 168, width 216 / 2 = 108 gives columns of 107.
				// Height 168 / 5 = 33 per row by integer division, leaving 3 spare pixels.
				int nwidth = (int)(m_currentGrid.Width / 2);

				int nheight = (int)m_currentGrid.Height /5;
				
				Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common oVisModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common();

				// Cells are indexed [row, column]; row heights are reassigned to the same value on
				// each column pass.
				for(int k = 0; k<m_currentGrid.ColumnsCount; k++)
				{
					// set grid column widths
					m_currentGrid.Columns[k].Width = nwidth - 1;

					for(int j=0; j < m_currentGrid.RowsCount; j++)
					{
						// set grid row heights
						m_currentGrid.Rows[j].Height  = nheight;

						m_currentGrid[j, k] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
		
						m_currentGrid[j, k].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
						// Each cell gets its own visual model and string editor;
						// EditableMode.None, together with the grid being disabled in the designer
						// code, keeps values from being edited.
						m_currentGrid[j, k].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(string));

						m_currentGrid[j, k].DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.None;
						m_currentGrid[j ,k].Value = "0.0";
		
						m_currentGrid[j ,k].VisualModel.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
					}
				}
				
				// Row 0 and column 0 overwrite the placeholders; these row labels must line up
				// with the row indices written by DisplayCurrentGridValues.
				m_currentGrid[0, 0].Value = "Parameter";
				m_currentGrid[0, 1].Value = "Value";
	
				m_currentGrid[1, 0].Value = "Irms";
				m_currentGrid[2, 0].Value = "Apparent Power";
				m_currentGrid[3, 0].Value = "ICrestFactor";
				m_currentGrid[4, 0].Value = "Power Factor";
			}
		}

		/// <summary>
		/// Same layout steps as InitCurrentGrid, differing only in the target grid and the row
		/// labels.
		/// </summary>
		private void InitVoltageGrid()
		{
			if (m_voltageGrid != null)
			{
				m_voltageGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				m_voltageGrid.RowsCount	 = 5;
				m_voltageGrid.ColumnsCount = 2;

				int nwidth = (int)(m_voltageGrid.Width / 2);

				int nheight = (int)m_voltageGrid.Height /5;

				for(int k = 0; k < m_voltageGrid.ColumnsCount; k++)
				{
					// set grid column widths
					m_voltageGrid.Columns[k].Width = nwidth - 1;

					for(int j=0; j < m_voltageGrid.RowsCount; j++)
					{
						// set grid row heights
						m_voltageGrid.Rows[j].Height  = nheight;

						m_voltageGrid[j, k] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
		
						m_voltageGrid[j, k].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
						m_voltageGrid[j ,k].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(string));

						m_voltageGrid[j, k].DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.None;
						m_voltageGrid[j ,k].Value = "0.0";
		
						m_voltageGrid[j,k].VisualModel.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
					}
				}
				
				m_voltageGrid[0, 0].Value = "Parameter";
				m_voltageGrid[0, 1].Value = "Value";
	
				m_voltageGrid[1, 0].Value = "Vrms";
				m_voltageGrid[2, 0].Value = "True Power";
				m_voltageGrid[3, 0].Value = "VCrestFactor";
				m_voltageGrid[4, 0].Value = "Frequency";
			}
		}

		private void DisplayVoltageGridValues()
		{
			// Each value cell is the engineering value concatenated with its units, with no
			// separator added here; rows 1 to 4 follow the labels set in InitVoltageGrid.
			m_voltageGrid[1, 1].Value = m_algorithm.PowerQualityVRms.getEnggValue() + m_algorithm.PowerQualityVRms.Units;
			m_voltageGrid[2, 1].Value = m_algorithm.PowerQualityTruePower.getEnggValue() + m_algorithm.PowerQualityTruePower.Units;
			m_voltageGrid[3, 1].Value = m_algorithm.PowerQualityVoltageCrestFactor.getEnggValue() + m_algorithm.PowerQualityVoltageCrestFactor.Units;
			m_voltageGrid[4, 1].Value = m_algorithm.PowerQualityCycleFrequency.getEnggValue() + m_algorithm.PowerQualityCycleFrequency.Units;
		}

		private void DisplayCurrentGridValues()
		{
			// Rows here pair with the Irms, Apparent Power, ICrestFactor and Power Factor labels
			// from InitCurrentGrid.
			m_currentGrid[1, 1].Value = m_algorithm.PowerQualityIRms.getEnggValue() + m_algorithm.PowerQualityIRms.Units;
			m_currentGrid[2, 1].Value = m_algorithm.PowerQualityApparentPower.getEnggValue() + m_algorithm.PowerQualityApparentPower.Units;
			m_currentGrid[3, 1].Value = m_algorithm.PowerQualityCurrentCrestFactor.getEnggValue() + m_algorithm.PowerQualityCurrentCrestFactor.Units;
			m_currentGrid[4, 1].Value = m_algorithm.PowerQualityPowerFactor.getEnggValue() + m_algorithm.PowerQualityPowerFactor.Units;
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_label = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.m_voltageGrid = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
			this.m_currentGrid = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
			this.SuspendLayout();
			// 
			// m_label
			// 
			this.m_label.BackColor = System.Drawing.Color.Transparent;
			this.m_label.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.m_label.Location = new System.Drawing.Point(296, 16);
			this.m_label.Name = "m_label";
			this.m_label.Size = new System.Drawing.Size(216, 24);
			this.m_label.TabIndex = 2;
			this.m_label.Text = "Power Quality Results";
			this.m_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_voltageGrid
			// 
			this.m_voltageGrid.AutoSizeMinHeight = 10;
			this.m_voltageGrid.AutoSizeMinWidth = 10;
			this.m_voltageGrid.AutoStretchColumnsToFitWidth = false;
			this.m_voltageGrid.AutoStretchRowsToFitHeight = false;
			this.m_voltageGrid.BackColor = System.Drawing.Color.Transparent;
			this.m_voltageGrid.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.HorizontalMenu;
			this.m_voltageGrid.CustomSort = false;
			this.m_voltageGrid.Enabled = false;
			this.m_voltageGrid.GridToolTipActive = true;
			this.m_voltageGrid.Location = new System.Drawing.Point(152, 56);
			this.m_voltageGrid.Name = "m_voltageGrid";
			this.m_voltageGrid.Size = new System.Drawing.Size(216, 168);
			this.m_voltageGrid.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)(Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tabs | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Return | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Down | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Up | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Left | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Right | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Delete | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Navigation | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Space));
			this.m_voltageGrid.TabIndex = 3;
			this.m_voltageGrid.Text = "PWR:Result:PowerDevice:PowerQuality:GridV";
			// 
			// m_currentGrid
			// 
			this.m_currentGrid.AutoSizeMinHeight = 10;
			this.m_currentGrid.AutoSizeMinWidth = 10;
			this.m_currentGrid.AutoStretchColumnsToFitWidth = false;
			this.m_currentGrid.AutoStretchRowsToFitHeight = false;
			this.m_currentGrid.BackColor = System.Drawing.Color.Transparent;
			this.m_currentGrid.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.HorizontalMenu;
			this.m_currentGrid.CustomSort = false;
			this.m_currentGrid.Enabled = false;
			this.m_currentGrid.GridToolTipActive = true;
			this.m_currentGrid.Location = new System.Drawing.Point(448, 56);
			this.m_currentGrid.Name = "m_currentGrid";
			this.m_currentGrid.Size = new System.Drawing.Size(216, 168);
			this.m_currentGrid.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)(Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tabs | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Return | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Down | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Up | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Left | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Right | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Delete | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Navigation | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Space));
			this.m_currentGrid.TabIndex = 4;
			this.m_currentGrid.Text = "beltaraGrid2PWR:Result:PowerDevice:PowerQuality:GridC";
			// 
			// PowerQualityResultPanel
			// 
			this.Controls.Add(this.m_currentGrid);
			this.Controls.Add(this.m_voltageGrid);
			this.Controls.Add(this.m_label);
			this.Name = "PowerQualityResultPanel";
			this.Size = new System.Drawing.Size(808, 248);
			this.Text = "PWR:Result:PowerDevice:PowerQuality";
			this.ResumeLayout(false);

		}

		#endregion

	}
}
