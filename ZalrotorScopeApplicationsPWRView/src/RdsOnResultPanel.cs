/*
 * Shows dynamic RdsOn results in a three-row, five-column grid, with an instantaneous row and an
 * average row, each holding min, max and average values, plus a Cursor button. The constructor
 * builds the controls, subscribes to property changes on the dynamic resistance configuration
 * interface, lays out the grid and fills it from the RdsOn algorithm. A Cursor click asks the user
 * to confirm unless stress mode is on, then refreshes the results, switches the measurement off
 * and reloads the grid. Sequencer-state changes are marshalled to the UI thread and enable or
 * disable the Cursor button. The click handler and HandleConfirmer share the m_bReturn flag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels;
using Zalrotor.Scope.UI.Error;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.View
{
	/// <summary>
	/// Summary description for RdsOnResultPanel.
	/// </summary>
	public class RdsOnResultPanel : NavigationBasePane
	{
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine5;
        private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_resultTable;
		private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_cursorButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RdsOnResultPanel()
		{
			//
			// Required for WinForms(tm) Designer support
			//
			InitializeComponent();
            // The handler is added to the configuration interface here and removed again in
            // Dispose.
            PWR2App.Application.DataController.DynamicResistanceConfigInterface.PropertyChange += new PWRPropertyChangedEventHandler(this.RdsOnResultPanel_PropertyChange);
            // InitResultGrid must run before InitResultsData, because it creates the Cell objects
            // at the indices that InitResultsData writes into.
            this.InitResultGrid();          
            this.InitResultsData();
		}
     
        public void InitResultsData()
        {
            // When results are not taken through the cursor, every value cell shows a dash
            // instead.
            if (PWR2App.Application.ResultController.DynamicResistanceResultsInterface.ResultsThroughCursor == true)
            {
                // The "as" cast yields null if the RDS_ON algorithm is missing or of another type.
                // In that case the six value cells keep whatever they held before, which is "0.0"
                // right after construction.
                DynamicResistanceAlgo dynRDSOnAlgo = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(PWR.interfaces.constants.Constants.RDS_ON) as DynamicResistanceAlgo;
                if (dynRDSOnAlgo != null)
                {
                    // Row 1 is the instantaneous RdsOn row and row 2 is the average RdsOn row.
                    // Columns 2, 3 and 4 hold min, max and average. Each cell is the engineering
                    // value with its Units string appended directly, with no separator.
                    this.m_resultTable[1, 2].Value = dynRDSOnAlgo.getDynamicResistanceMinOfInstRDSOn().getEnggValue() + dynRDSOnAlgo.getDynamicResistanceMinOfInstRDSOn().Units;
                    this.m_resultTable[1, 3].Value = dynRDSOnAlgo.getDynamicResistanceMaxOfInstRDSOn().getEnggValue() + dynRDSOnAlgo.getDynamicResistanceMaxOfInstRDSOn().Units;
                    this.m_resultTable[1, 4].Value = dynRDSOnAlgo.getDynamicResistanceMeanOfInstRDSOn().getEnggValue() + dynRDSOnAlgo.getDynamicResistanceMeanOfInstRDSOn().Units;
                    this.m_resultTable[2, 2].Value = dynRDSOnAlgo.getDynamicResistanceMinOfAvgRDSOn().getEnggValue() + dynRDSOnAlgo.getDynamicResistanceMinOfAvgRDSOn().Units;
                    this.m_resultTable[2, 3].Value = dynRDSOnAlgo.getDynamicResistanceMaxOfAvgRDSOn().getEnggValue() + dynRDSOnAlgo.getDynamicResistanceMaxOfAvgRDSOn().Units;
                    this.m_resultTable[2, 4].Value = dynRDSOnAlgo.getDynamicResistanceMeanOfAvgRDSOn().getEnggValue() + dynRDSOnAlgo.getDynamicResistanceMeanOfAvgRDSOn().Units;
                }
            }
            else
            {
                InitResultsDataWithDash();
            }
        }
        /// <summary>
        /// Initialize results with the dash strings
        /// </summary>
        public void InitResultsDataWithDash()
        {
            // The same padded dash string goes into the six value cells that InitResultsData
            // fills. The header row and columns 0 and 1 are left untouched.
            string strResult = "               -";
            this.m_resultTable[1, 2].Value = strResult;
            this.m_resultTable[1, 3].Value = strResult;
            this.m_resultTable[1, 4].Value = strResult;
            this.m_resultTable[2, 2].Value = strResult;
            this.m_resultTable[2, 3].Value = strResult;
            this.m_resultTable[2, 4].Value = strResult;
        }
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removing through a new delegate instance still works, because delegates compare
				// equal when they have the same target and method. Without this removal, the
				// configuration interface would keep this disposed panel reachable and keep
				// calling it.
				PWR2App.Application.DataController.DynamicResistanceConfigInterface.PropertyChange -= new PWRPropertyChangedEventHandler(this.RdsOnResultPanel_PropertyChange);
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
            this.m_cursorButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_resultTable = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
            this.beltaraLine5 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.SuspendLayout();
            // 
            // m_cursorButton
            // 
            this.m_cursorButton.BackColor = System.Drawing.Color.Transparent;
            this.m_cursorButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
            this.m_cursorButton.ButtonText = "";
            this.m_cursorButton.Caption = "Cursor";
            this.m_cursorButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_cursorButton.Location = new System.Drawing.Point(38, 112);
            this.m_cursorButton.Name = "m_cursorButton";
            this.m_cursorButton.Size = new System.Drawing.Size(67, 48);
            this.m_cursorButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.StandardDodHalf;
            this.m_cursorButton.TabIndex = 0;
            this.m_cursorButton.Text = "PWR:Result:PowerDevice:RdsOn:Cursor";
            this.m_cursorButton.UICurrentStringValue = null;
            this.m_cursorButton.UIParamID = null;
            this.m_cursorButton.UIParamIndex = 0;
            this.m_cursorButton.VectorImageSource = null;
            this.m_cursorButton.Click += new System.EventHandler(this.m_cursorButton_Click);
            // 
            // m_resultTable
            // 
            this.m_resultTable.AutoSizeMinHeight = 10;
            this.m_resultTable.AutoSizeMinWidth = 10;
            this.m_resultTable.AutoStretchColumnsToFitWidth = false;
            this.m_resultTable.AutoStretchRowsToFitHeight = false;
            this.m_resultTable.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
            this.m_resultTable.CustomSort = false;
            this.m_resultTable.Enabled = false;
            this.m_resultTable.GridToolTipActive = true;
            this.m_resultTable.Location = new System.Drawing.Point(156, 88);
            this.m_resultTable.Name = "m_resultTable";
            this.m_resultTable.Size = new System.Drawing.Size(588, 120);
            this.m_resultTable.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)((((((((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tab | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlTab) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Space) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlDelete) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Delete) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlG) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Arrows) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.CtrlArrows) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.EnterTab) 
            | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Default)));
            this.m_resultTable.TabIndex = 1;
            this.m_resultTable.Text = "PWR:Result:PowerDevice:RdsOn:ResultsGrid";
            // 
            // beltaraLine5
            // 
            this.beltaraLine5.LineColor = System.Drawing.Color.FromArgb(((Int32)(255)), ((Int32)(255)), ((Int32)(255)));
            this.beltaraLine5.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine5.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine5.Location = new System.Drawing.Point(105, 144);
            this.beltaraLine5.Name = "beltaraLine5";
            this.beltaraLine5.Size = new System.Drawing.Size(50, 2);
            this.beltaraLine5.SQEName = "";
            this.beltaraLine5.TabIndex = 3;
            // 
            // RdsOnResultPanel
            // 
            this.Controls.Add(this.beltaraLine5);
            this.Controls.Add(this.m_resultTable);
            this.Controls.Add(this.m_cursorButton);
            this.Name = "RdsOnResultPanel";
            this.Size = new System.Drawing.Size(808, 248);
            this.Text = "PWR:Result:PowerDevice:RdsOn";
            this.ResumeLayout(false);

        }
        #endregion
       
        #region InitGrid
        private void InitResultGrid()
        {
            // Integer division drops remainders. With the designer size of 588 by 120, columns are
            // 117 pixels wide, leaving 3 pixels unused, and rows are 40 pixels high.
            int gridWidth = this.m_resultTable.Width / 5;
            int gridHeight = this.m_resultTable.Height / 3;

            this.m_resultTable.ColumnsCount = 5;
            this.m_resultTable.RowsCount = 3;

            int colId = 0;
            int rowId = 0;

            // Row heights are set again on every column pass. That is redundant but harmless,
            // since the value is always the same.
            for (colId = 0; colId < this.m_resultTable.ColumnsCount; colId++)
            {
                this.m_resultTable.Columns[colId].Width = gridWidth;
                for (rowId = 0; rowId < this.m_resultTable.RowsCount; rowId++)
                {
                    this.m_resultTable.Rows[rowId].Height = gridHeight;
                    // Every cell becomes a read-only text cell with a default of "0.0" in bold
                    // Arial. The labels set after the loop then overwrite the header row and the
                    // first two columns.
                    this.m_resultTable[rowId, colId] = new Cell();
                    this.m_resultTable[rowId, colId].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                    this.m_resultTable[rowId, colId].DataModel = new EditorTextBox(typeof(string));
                    this.m_resultTable[rowId, colId].DataModel.EditableMode = EditableMode.NONE;
                    this.m_resultTable[rowId, colId].Value = "0.0";
                    this.m_resultTable[rowId, colId].VisualModel.Font = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                }
            }

            // Row 0 holds the column headings. Column 0 names the result type and column 1 names
            // its math destination.
            this.m_resultTable[0, 0].Value = "Type";
            this.m_resultTable[0, 1].Value = "Destination Math1";
            this.m_resultTable[0, 2].Value = "Min";
            this.m_resultTable[0, 3].Value = "Max";
            this.m_resultTable[0, 4].Value = "Average";

            this.m_resultTable[1, 0].Value = "Instantaneous\r\nRdsOn";              
            this.m_resultTable[1, 1].Value = "Math1";

            this.m_resultTable[2, 0].Value = "Average\r\nRdsOn";
            this.m_resultTable[2, 1].Value = "Math2";
        }
        #endregion

        #region Private Members
         /// <summary>
        /// Click event handler for Cursor button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cursorButton_Click(Object sender, EventArgs e)
        {
            // In stress mode no dialog is shown and the action goes ahead as if the user had
            // confirmed.
            if (!PWR2App.Application.InStressMode)
            {
                string strMessage = "Place the cursors at the appropriate region of the waveform.";
                               
                BeltaraMessageNotifier p_ErrorNotifier = BeltaraMessageNotifier.GetNotifier;

                if (PWR2App.Application.PWRAppParentForm != null)
                {
                    p_ErrorNotifier.ShowConfirmer(PWR2App.Application.PWRAppParentForm, strMessage,
                        new BeltaraMessageNotifier.NotifierCloseNotify(HandleConfirmer));                    
                }
                else
                {
                    // With no parent form available, a fresh Form is passed as the owner of the
                    // confirmer.
                    p_ErrorNotifier.ShowConfirmer(new Form(), strMessage,
                     new BeltaraMessageNotifier.NotifierCloseNotify(HandleConfirmer));
                }
            }
            else
            {
                m_bReturn = true;
            }

            // m_bReturn holds whatever HandleConfirmer last stored, or the forced true from stress
            // mode. It starts as false.
            if(m_bReturn)
            {
                // The order matters here. Results are updated before the measurement is switched
                // off, and the grid is reloaded last so it shows the updated values.
                PWR2App.Application.ResultController.DynamicResistanceResultsInterface.updateDynamicResistanceResults();
                PWR2App.Application.ResultController.DynamicResistanceResultsInterface.switchOffMeas();
                InitResultsData();               
            }
            else
            {
                // A cancelled confirmation does not refresh anything. It only flags an exception
                // on the sequencer.
                PWR2App.Application.Sequencer.ExceptionThrown = true;
            }           
        }

        private void HandleConfirmer(ErrorDialogResult p_eResult, ErrorDialogType p_eDialogType, string p_strErrorName)
        {
            // Only Cancel counts as a refusal. Every other dialog result is treated as
            // confirmation.
            if (p_eResult == ErrorDialogResult.Cancel)
            {
                m_bReturn = false;
            }
            else
            {
                m_bReturn = true;
            }
        }

        /// <summary>
        /// Event handler for the property change of the dynamic resistance configuration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdsOnResultPanel_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
        {
            // Events can arrive on a non-UI thread. BeginInvoke posts the same handler to the
            // control's thread without waiting for it, and on that thread InvokeRequired is false,
            // so the call reaches DisplayResults.
            if (this.InvokeRequired)
            {
                PWRPropertyChangedEventHandler p_delegate = new PWRPropertyChangedEventHandler(RdsOnResultPanel_PropertyChange);
                this.BeginInvoke(p_delegate, new object[] { (Object)sender, e });
            }
            else
            {
                DisplayResults(sender, e);
            }
        }
        /// <summary>
        /// Enables or disables the cursor button according to the sequencer state
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Property change arguments</param>
        private void DisplayResults(Object sender, PWRPropertyChangedEventArgs e)
        {
            string strPropertyName = e.PropertyName;

            // Only the sequencer-state property is handled, and all other property names are
            // ignored.
            if (PropertyNameConstants.SEQ_STATE_PROPERTY.Equals(strPropertyName))
            {
                // READY enables the Cursor button and switches the dynamic resistance measurement
                // off. SEQUENCING disables the button. Any other state leaves the button as it is.
                if (e.NewValue.Equals(SequencerInterface_Fields.READY_STATE))
                {
                    this.m_cursorButton.Enabled = true;
                    PWR2App.Application.ResultController.DynamicResistanceResultsInterface.switchOffMeas();
                }
                else if (e.NewValue.Equals(SequencerInterface_Fields.SEQUENCING_STATE))
                {
                    this.m_cursorButton.Enabled = false;
                }
            }

        }

        /// <summary>
        /// Written by HandleConfirmer, or set to true in stress mode, and read by
        /// m_cursorButton_Click to decide between refreshing the results and flagging an exception.
        /// </summary>
        private bool m_bReturn;
        #endregion       
	}
}
