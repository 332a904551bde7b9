/*
 * Provides an overlay window for viewing and editing the impedance ratio table of the IProbe
 * selected in the current harmonics configuration model. EditImpedanceValues must run after Model
 * is set: it rebuilds the grid with 41 or 51 rows depending on the standard, fills the ratio and
 * dB columns, and keeps a copy of the model's array for Cancel. Picking a grid row loads that
 * harmonic's model value into the ratio display. Each later change in the display is written to
 * the grid and pushes the whole ratio column into the model at once. OK pushes the column again,
 * Cancel and Escape write the saved copy back, and Reset only refills the grid with unity ratios.
 */
#region New Using Definition

using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.ControlWindows;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.Interface;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels;
using Zalrotor.Scope.Applications.PWR.currentharmonics;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using beltara.util;

#endregion

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    /// <summary>
    /// Summary description for ImpedanceTableEditorOCW.
    /// </summary>
    public class ImpedanceTableEditorOCW : OverlayControlWindowBase
    {
        #region Class Member Decalaration

        private ControlWindowPanel controlWindowPanel1;
        private BeltaraPanel beltaraPanel2;
        private BeltaraPanel beltaraPanel1;
        private BeltaraLine beltaraLine2;
        private BeltaraLine beltaraLine1;
        private BeltaraLabel m_voltageLabel;
        private BeltaraPushButton m_cancelButton;
        private BeltaraPushButton m_okButton;
        private BeltaraLabel beltaraLabel2;
        private BeltaraGrid m_objEditTable;
        private BeltaraLabel m_objTableValueLabel;
        private PWRMPKControl m_objRatioBeltaraDisplay;
        private BeltaraPushButton m_objResetButton;

        // Required designer variable.
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// limit values of the selected IProbe table are backed up
        /// in this variable.
        /// </summary>
        double[] m_limitDataArrayBackUp = null;
        /// <summary>
        /// Holds 1/ln(10), so multiplying a natural logarithm by it gives a base-10 logarithm; the
        /// ratio-to-dB conversions rely on this.
        /// </summary>
        private double LN_2_LOG = 1 / Math.Log(10);// math constant

        /// <summary>
        /// Initial value for row selected.
        /// </summary>
        int selRow = -1;

        /// <summary>
        /// The current harmonics config inputs model.
        /// </summary>
        private CurrentHarmonicsConfigInputs m_objCurrentHarmonicsConfigInputs = null;

        #endregion


        #region New Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ImpedanceTableEditorOCW()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            // Initialize uses the grid and display created by InitializeComponent, so it has to
            // run second.
            Initialize();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only non-null when designer-added components exist, so the guard
            // avoids a null dereference on disposal.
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
            this.controlWindowPanel1 = new Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel();
            this.beltaraPanel2 = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.m_objTableValueLabel = new BeltaraLabel();
            this.beltaraLabel2 = new BeltaraLabel();
            this.beltaraPanel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objEditTable = new BeltaraGrid();           
            this.m_objRatioBeltaraDisplay = new PWRMPKControl();
            this.m_voltageLabel = new BeltaraLabel();
            this.m_cancelButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_okButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_objResetButton = new BeltaraPushButton();
            this.controlWindowPanel1.SuspendLayout();
            this.beltaraPanel2.SuspendLayout();
            this.beltaraPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_objCWGripper
            // 
            this.m_objCWGripper.Name = "m_objCWGripper";
            // 
            // m_objOCWCloseButton
            // 
            this.m_objOCWCloseButton.Location = new System.Drawing.Point(787, 4);
            this.m_objOCWCloseButton.Name = "m_objOCWCloseButton";
            // 
            // controlWindowPanel1
            // 
            this.controlWindowPanel1.BackColor = System.Drawing.Color.Transparent;
            this.controlWindowPanel1.Caption = "Impedance Table Editor";
            this.controlWindowPanel1.CaptionBarWidth = Zalrotor.Scope.UI.ControlWindows.CaptionBarWidthEnum.Full;
            this.controlWindowPanel1.Controls.Add(this.m_objResetButton);
            this.controlWindowPanel1.Controls.Add(this.beltaraPanel2);
            this.controlWindowPanel1.Controls.Add(this.beltaraPanel1);
            this.controlWindowPanel1.Controls.Add(this.m_cancelButton);
            this.controlWindowPanel1.Controls.Add(this.m_okButton);
            this.controlWindowPanel1.Location = new System.Drawing.Point(28, 24);
            this.controlWindowPanel1.Name = "controlWindowPanel1";
            this.controlWindowPanel1.ShowDropShadow = true;
            this.controlWindowPanel1.Size = new System.Drawing.Size(760, 496);
            this.controlWindowPanel1.TabIndex = 4;
            this.controlWindowPanel1.Text = "PWR:Config:ImpedanceTableEditor:CWPanel";
            // 
            // beltaraPanel2
            // 
            this.beltaraPanel2.Controls.Add(this.m_objTableValueLabel);
            this.beltaraPanel2.Controls.Add(this.beltaraLabel2);
            this.beltaraPanel2.Location = new System.Drawing.Point(10, 24);
            this.beltaraPanel2.Name = "beltaraPanel2";
            this.beltaraPanel2.Size = new System.Drawing.Size(182, 96);
            this.beltaraPanel2.TabIndex = 28;
            this.beltaraPanel2.Text = "PWR:Config:ImpedanceTableEditor:Info:Panel";
            // 
            // m_objTableValueLabel
            // 
            this.m_objTableValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_objTableValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_objTableValueLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objTableValueLabel.Location = new System.Drawing.Point(96, 16);
            this.m_objTableValueLabel.Name = "m_objTableValueLabel";
            this.m_objTableValueLabel.Size = new System.Drawing.Size(79, 16);
            this.m_objTableValueLabel.TabIndex = 29;
            this.m_objTableValueLabel.Text = "Value";
            // 
            // beltaraLabel2
            // 
            this.beltaraLabel2.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLabel2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.beltaraLabel2.Location = new System.Drawing.Point(8, 16);
            this.beltaraLabel2.Name = "beltaraLabel2";
            this.beltaraLabel2.Size = new System.Drawing.Size(79, 16);
            this.beltaraLabel2.TabIndex = 26;
            this.beltaraLabel2.Text = "Table:";
            // 
            // beltaraPanel1
            // 
            this.beltaraPanel1.Controls.Add(this.beltaraLine2);
            this.beltaraPanel1.Controls.Add(this.beltaraLine1);
            this.beltaraPanel1.Controls.Add(this.m_objEditTable);
            this.beltaraPanel1.Controls.Add(this.m_objRatioBeltaraDisplay);
            this.beltaraPanel1.Controls.Add(this.m_voltageLabel);
            this.beltaraPanel1.Location = new System.Drawing.Point(194, 24);
            this.beltaraPanel1.Name = "beltaraPanel1";
            this.beltaraPanel1.Size = new System.Drawing.Size(552, 416);
            this.beltaraPanel1.TabIndex = 26;
            this.beltaraPanel1.Text = "PWR:Config:ImpedanceTableEditor:Edit:Panel";
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.HORIZONTAL;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SINGLE;
            this.beltaraLine2.Location = new System.Drawing.Point(382, 192);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(32, 1);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 32;
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.HORIZONTAL;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SINGLE;
            this.beltaraLine1.Location = new System.Drawing.Point(384, 24);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(1, 376);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 31;
            // 
            // m_objEditTable
            // 
            this.m_objEditTable.AutoSizeMinHeight = 10;
            this.m_objEditTable.AutoSizeMinWidth = 10;
            this.m_objEditTable.AutoStretchColumnsToFitWidth = false;
            this.m_objEditTable.AutoStretchRowsToFitHeight = false;
            this.m_objEditTable.ContextMenuStyle = ContextMenuStyle.None;
            this.m_objEditTable.CustomSort = false;
            this.m_objEditTable.GridToolTipActive= true;
            this.m_objEditTable.Location = new System.Drawing.Point(24, 24);
            this.m_objEditTable.Name = "m_objEditTable";
            this.m_objEditTable.Size = new System.Drawing.Size(344, 376);
            this.m_objEditTable.SpecialKeys = Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Default;
            this.m_objEditTable.TabIndex = 30;
            this.m_objEditTable.Text = "PWR:Config:ImpedanceTableEditor:Table";
            // 
            // m_objRatioBeltaraDisplay
            // 
            this.m_objRatioBeltaraDisplay.BackColor = Color.Transparent;
            this.m_objRatioBeltaraDisplay.Caption = "Ratio";
            this.m_objRatioBeltaraDisplay.CaptionSource = CaptionSourceOption.ControlCaption;
            this.m_objRatioBeltaraDisplay.Font = new Font("Arial Narrow", 8.25F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold)))), GraphicsUnit.Point, ((Byte)(0)));
            this.m_objRatioBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objRatioBeltaraDisplay.Location = new Point(409, 160);
            this.m_objRatioBeltaraDisplay.MPKConnection = MPKConnectionType.Both;
            this.m_objRatioBeltaraDisplay.Name = "m_objRatioBeltaraDisplay";
            this.m_objRatioBeltaraDisplay.Size = new Size(120, 40);
            this.m_objRatioBeltaraDisplay.TabIndex = 29;
            this.m_objRatioBeltaraDisplay.Text = "PWR:Config:ImpedanceTableEditor:Ratio:BeltaraDisplay";
            this.m_objRatioBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_voltageLabel
            // 
            this.m_voltageLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_voltageLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_voltageLabel.Location = new System.Drawing.Point(400, 136);
            this.m_voltageLabel.Name = "m_voltageLabel";
            this.m_voltageLabel.Size = new System.Drawing.Size(144, 16);
            this.m_voltageLabel.TabIndex = 24;
            this.m_voltageLabel.Text = "Edit Selected Harmonic";
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = AnchorStyles.Bottom;
            this.m_cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.m_cancelButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Normal;
            this.m_cancelButton.ButtonText = "Cancel";
            this.m_cancelButton.Caption = "";
            this.m_cancelButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_cancelButton.Location = new System.Drawing.Point(681, 452);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(65, 28);
            this.m_cancelButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Medium;
            this.m_cancelButton.TabIndex = 25;
            this.m_cancelButton.Text = "PWR:Config:ImpedanceTableEditor:Cancel:Button";
            this.m_cancelButton.UICurrentStringValue = null;
            this.m_cancelButton.UIParamID = null;
            this.m_cancelButton.UIParamIndex = 0;
            this.m_cancelButton.VectorImageSource = null;
            this.m_cancelButton.Click += new System.EventHandler(this.m_cancelButton_Click);
            // 
            // m_okButton
            // 
            this.m_okButton.Anchor = AnchorStyles.Bottom;
            this.m_okButton.BackColor = System.Drawing.Color.Transparent;
            this.m_okButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Normal;
            this.m_okButton.ButtonText = "OK";
            this.m_okButton.Caption = "";
            this.m_okButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_okButton.Location = new System.Drawing.Point(601, 452);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(65, 28);
            this.m_okButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Medium;
            this.m_okButton.TabIndex = 23;
            this.m_okButton.Text = "PWR:Config:ImpedanceTableEditor:OK:Button";
            this.m_okButton.UICurrentStringValue = null;
            this.m_okButton.UIParamID = null;
            this.m_okButton.UIParamIndex = 0;
            this.m_okButton.VectorImageSource = null;
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // m_objResetButton
            // 
            this.m_objResetButton.Anchor = AnchorStyles.Bottom;
            this.m_objResetButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objResetButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Normal;
            this.m_objResetButton.ButtonText = "Reset";
            this.m_objResetButton.Caption = "";
            this.m_objResetButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objResetButton.Location = new System.Drawing.Point(521, 452);
            this.m_objResetButton.Name = "m_objResetButton";
            this.m_objResetButton.Size = new System.Drawing.Size(65, 28);
            this.m_objResetButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Medium;
            this.m_objResetButton.TabIndex = 29;
            this.m_objResetButton.Text = "PWR:Config:ImpedanceTableEditor:Reset:Button";
            this.m_objResetButton.UICurrentStringValue = null;
            this.m_objResetButton.UIParamID = null;
            this.m_objResetButton.UIParamIndex = 0;
            this.m_objResetButton.VectorImageSource = null;
            this.m_objResetButton.Click += new System.EventHandler(this.m_objResetButton_Click);
            // 
            // ImpedanceTableEditorOCW
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(816, 544);
            this.Controls.Add(this.controlWindowPanel1);
            this.Name = "ImpedanceTableEditorOCW";
            this.Text = "ImpedanceTableEditorOCW";
            this.Controls.SetChildIndex(this.m_objOCWCloseButton, 0);
            this.Controls.SetChildIndex(this.m_objCWGripper, 0);
            this.Controls.SetChildIndex(this.controlWindowPanel1, 0);
            this.controlWindowPanel1.ResumeLayout(false);
            this.beltaraPanel2.ResumeLayout(false);
            this.beltaraPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Psuedo code

        #region User Methods

        /// <summary>
        /// Intializes the Impedance Table Editor OCW
        /// </summary>
        private void Initialize()
        {
            // Sets up a default 41-row grid so the window has a table before EditImpedanceValues
            // rebuilds it for the active standard.
            InitBeltaraDisplays();
            InitTable(41);
            this.Owner = PWR2App.Application.PWRAppParentForm;
        }

        /// <summary>
        /// Initialises the ratio Beltara display
        /// </summary>
        private void InitBeltaraDisplays()
        {

            // Every value change of the ratio display's model is routed to
            // UpdateDisplayValueInModel, which keeps the grid and the model in step with the
            // display.
            this.m_objRatioBeltaraDisplay.Model.ValueChangedEvent +=
                new ValueChangedDelegate(UpdateDisplayValueInModel);
            // Ratios can be set from 0.001 up to 2 in steps of 0.01.
            m_objRatioBeltaraDisplay.Model.MaximumValue = 2;
            m_objRatioBeltaraDisplay.Model.MinimumValue = 0.001;
            m_objRatioBeltaraDisplay.Model.Resolution = 0.01;
            m_objRatioBeltaraDisplay.Model.FineResolution = 0.01;
            m_objRatioBeltaraDisplay.Model.Units = "";
            m_objRatioBeltaraDisplay.Model.Value = 0;

            ((PWRCopyBeltaraDisplay)this.m_objRatioBeltaraDisplay).UICurrentNumericValue = 0.0;
            ((PWRCopyBeltaraDisplay)this.m_objRatioBeltaraDisplay).UICurrentStringValue = "0.0";
            ((PWRCopyBeltaraDisplay)this.m_objRatioBeltaraDisplay).UIParamIndex = 0;
            ((PWRCopyBeltaraDisplay)this.m_objRatioBeltaraDisplay).Caption = "Ratio";
            ((PWRCopyBeltaraDisplay)this.m_objRatioBeltaraDisplay).UIParamID =
                "extAppMgr.MPKparamName";
        }

        /// <summary>
        /// Runs on each ratio display change: it stores the value in the selected row, sends all
        /// ratios to the model, and then refreshes that row's dB cell.
        /// </summary>
        private void UpdateDisplayValueInModel(object sender, double p_Value)
        {
            // selRow is -1 until a row is selected, so changes made before any selection are
            // ignored.
            if (sender != null && selRow != -1)
            {
                PWRKnobControllerModel sourceModel = 
                    (PWRKnobControllerModel)sender;
                // Only changes that come from the ratio display's own model are applied.
                if (sourceModel == m_objRatioBeltaraDisplay.Model)
                {
                    NumberToScientificFormatter formattedText = new NumberToScientificFormatter();
                    formattedText.setValueToConvert(p_Value);
                    // Column 1 stores the ratio as a double; column 2 stores the dB value as
                    // formatted text.
                    m_objEditTable[selRow, 1].Value = p_Value;

                    //Get all impdedence values & update the harmonic limits in
                    //selected IProbe table.
                    if (Model != null)
                    {
                        Object valueObj = new Object();
                        // The model always receives 50 values. Grid rows 1 to RowsCount-1 map to
                        // indices 0 and up, so a 41-row grid fills indices 0 to 39 and a 51-row
                        // grid fills 0 to 49.
                        double[] impValues = new double[50];

                        for (int i = 1; i < this.m_objEditTable.RowsCount; i++)
                        {
                            valueObj = (Object)m_objEditTable[i, 1].Value;
                            impValues[i - 1] = Convert.ToDouble(valueObj);
                        }

                        //Update up to 50 harmonics if necessary.
                        if (this.m_objEditTable.RowsCount == 41)
                        {
                            // For the 41-row table, indices 40 to 49 are set to a ratio of 1 to
                            // pad the array to 50 harmonics.
                            for (int i = 40; i < 50; i++)
                            {
                                impValues[i] = 1;
                            }
                        }

                        // Sending the whole column on every change keeps the model current while
                        // the user edits; undoing it relies on the copy restored by Cancel.
                        this.Model.CurrentHarmonicsUpdateImpedenceValuesInSelectedIprobeTable(
                        impValues);
                    }

                    // Converts to dB as 20·log10(ratio), floored at 0. For example, a ratio of 2
                    // gives about 6.02, while 0.5 gives about -6.02, which becomes 0.
                    double magTodB = Math.Max(0, 20 * Math.Log(p_Value) * LN_2_LOG);
                    formattedText.setValueToConvert(magTodB);
                    m_objEditTable[selRow, 2].Value = formattedText.stringForValue();
                }

            }
        }

        /// <summary>
        /// Rebuilds the grid as one fixed header row plus rows-1 harmonic rows, all read-only.
        /// Values reach the grid only from code.
        /// </summary>
        private void InitTable(int rows)
        {
            if (m_objEditTable != null)
            {
                // Column 0 holds the harmonic number, column 1 the ratio and column 2 the dB
                // value.
                int columns = 3;

                int RowsCount = rows;
                m_objEditTable.BorderStyle = BorderStyle.FixedSingle;
                m_objEditTable.RowsCount = RowsCount;
                m_objEditTable.ColumnsCount = columns;
                m_objEditTable.FixedRows = 1;
                // Only one whole row can be selected at a time, so the selection start row
                // identifies the harmonic being edited.
                m_objEditTable.Selection.SelectionMode = GridSelectionMode.Row;
                m_objEditTable.Selection.EnableMultiSelection = false;
                m_objEditTable.Selection.SelectionChange +=
                    new SelectionChangeEventHandler(
                    Selection_SelectionChange);

                // The header cells share one visual model, while each body cell gets its own so
                // that its font can be set separately.
                var visualModelCommon = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                for (int col = 0; col < m_objEditTable.ColumnsCount; col++)
                {
                    for (int row = 0; row < m_objEditTable.RowsCount; row++)
                    {
                        m_objEditTable.Rows[row].Height = 20;

                        if (col == 0)
                        {
                            // Columns take 32%, 32% and 31% of the grid width. With the designer
                            // width of 344, that gives 109, 110 and 106 pixels.
                            m_objEditTable.Columns[col].Width =
                            (int)(m_objEditTable.Width * 0.32) - 1;
                        }

                        else if (col == 1)
                        {
                            m_objEditTable.Columns[col].Width =
                            (int)(m_objEditTable.Width * 0.32);

                        }

                        else if (col == 2)
                        {
                            m_objEditTable.Columns[col].Width =
                            (int)(m_objEditTable.Width * 0.31);
                        }

                        if (row == 0)
                        {
                            // Header cells are not sortable and not editable, so row order always
                            // matches harmonic order.
                            m_objEditTable[row, col] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.ColumnHeader();
                            ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.ColumnHeader)m_objEditTable[row, col]).EnableSort = false;
                            m_objEditTable[row, col].VisualModel =
                                visualModelCommon;
                            m_objEditTable[row, col].DataModel =
                                new EditorTextBox(typeof(string));
                            m_objEditTable[row, col].DataModel.EditableMode =
                                EditableMode.None;

                            string textValue = "";

                            if (col == 0)
                            {
                                textValue = "Harmonic";
                            }
                            else if (col == 1)
                            {
                                textValue = "Ratio";
                            }
                            else if (col == 2)
                            {
                                textValue = "dB";
                            }

                            m_objEditTable[row, col].Value = textValue;
                        }
                        else
                        {
                            // Body cells are not editable either; ratios change only through the
                            // ratio display or the Reset button.
                            m_objEditTable[row, col] = new Cell();
                            m_objEditTable[row, col].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                            m_objEditTable[row, col].VisualModel.Font =
                                new Font("Arial", 9F, FontStyle.Bold,
                                GraphicsUnit.Point, ((Byte)(0)));
                            m_objEditTable[row, col].DataModel =
                                new EditorTextBox(typeof(string));
                            m_objEditTable[row, col].DataModel.EditableMode =
                                EditableMode.None;
                        }


                        // Rows are numbered from 1, so grid row n shows harmonic n and maps to
                        // array index n-1.
                        if (col == 0 && row > 0)
                        {
                            m_objEditTable[row, col].Value = row;
                        }

                    }
                }
                //layout the table.
                m_objEditTable.ResumeLayoutGrid();


            }
        }

        /// <summary>
        /// Records the newly selected row and loads that harmonic's stored ratio into the display.
        /// </summary>
        private void Selection_SelectionChange(object sender,
                SelectionChangeEventArgs e)
        {

            // Row 0 is the header, so it is stored but neither enables the display nor loads a
            // value.
            selRow = e.Range.Start.Row;

            if (selRow > 0)
            {
                this.m_objRatioBeltaraDisplay.Enabled = true;

                //Show the impedance value of the selected harmonic
                //in the ratio display.
                if (Model != null)
                {
                    CHImpedanceTableStructure chTblStruct = null;
                    chTblStruct = Model.CurrentHarmonicsSelectedIProbeTableStructure;
                    // Reads the value from the model's array rather than the grid, using index
                    // selRow-1.
                    m_objRatioBeltaraDisplay.Model.Value = chTblStruct.ImpedanceDataArray[selRow - 1];
                }
            }
        }
        /// <summary>
        /// Behaviour of keys is handled by this method in this OCW.
        /// </summary>
        /// <param name="keyData">Key passed is processed.</param>
        /// <returns>Result of key processing.</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Key processing result is stored in this local variable.
            bool processKeyResult = false;

            // If Esc key pressed then return.
            if (keyData == Keys.Escape)
            {
                // Escape writes the backup back through m_cancelButton_Click, then hides
                // the window and reports Cancel.
                if (m_limitDataArrayBackUp != null)
                {
                    m_cancelButton_Click(this, EventArgs.Empty);
                }
                this.Visible = false;
                this.DialogResult = DialogResult.Cancel;

                // Message has been successfully processed.
                processKeyResult = true;
            }
            else if (keyData == Keys.F1)
            {
                processKeyResult = true;
                // Help is shown only when PWR2App.NoAIL is false. F1 still counts as handled
                // either way.
                if (!PWR2App.NoAIL)
                {

                    string helpType = "";
                    string helpTopicId = "";
                    // Help file name and topic come from OCWHelpInformation below.
                    OCWHelpInformation(out helpType, out helpTopicId);
                    ((IBeltaraScope)PWR2App.Application.PWRAppParentForm).ShowHelpByContextID(helpType, helpTopicId);

                }
            }
            else
            {
                // The base result is discarded, and every other key is reported as handled.
                base.ProcessDialogKey(keyData);
                processKeyResult = true;
            }
            return (processKeyResult);
        }

        /// <summary>
        /// Default event handler for OK Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_okButton_Click(object sender, EventArgs e)
        {
            //Get all impdedence values & update the harmonic limits in
            //selected IProbe table.
            if (Model != null)
            {
                Object valueObj = new Object();
                // Collects the ratio column in the same way as UpdateDisplayValueInModel,
                // including the padding to 50 entries for the 41-row table.
                double[] impValues = new double[50];

                for (int i = 1; i < this.m_objEditTable.RowsCount; i++)
                {
                    valueObj = (Object)m_objEditTable[i, 1].Value;
                    impValues[i - 1] = Convert.ToDouble(valueObj);
                }

                //Update up to 50 harmonics if necessary.
                if (this.m_objEditTable.RowsCount == 41)
                {
                    for (int i = 40; i < 50; i++)
                    {
                        impValues[i] = 1;
                    }
                }

                this.Model.CurrentHarmonicsUpdateImpedenceValuesInSelectedIprobeTable(
                impValues);
            }

            //Create and remove OCW from view.
            this.Visible = false;
            // Hides the window and reports OK, so the values just sent to the model stay in place.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Default event handler for Cancel Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cancelButton_Click(object sender, EventArgs e)
        {
            //Reset all impdedence values in Impedance table model.
            if (Model != null)
            {
                // Uses the copy taken by EditImpedanceValues, so Cancel relies on that method
                // having run first.
                int valuesLength = m_limitDataArrayBackUp.Length;

                if (valuesLength > 0)
                {
                    double[] impValues = new double[valuesLength];

                    for (int i = 0; i < valuesLength; i++)
                    {
                        // The model gets a new array, which leaves the saved copy unchanged for
                        // any later Cancel.
                        impValues[i] = m_limitDataArrayBackUp[i];
                    }
                    this.Model.CurrentHarmonicsUpdateImpedenceValuesInSelectedIprobeTable(
                        impValues);
                }
            }

            //Create and remove OCW from view.
            this.Visible = false;
            // Hides the window and reports Cancel after the saved values have been written back.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Edit selected harmonic's limits.
        /// </summary>
        public void EditImpedanceValues()
        {
            //Get tableNo value from current model for Selected IProbe.
            CHImpedanceTableStructure chImpTblStruct = null;

            // Model is read here without a null check, so it must be assigned before this method
            // is called.
            chImpTblStruct =
                Model.CurrentHarmonicsSelectedIProbeTableStructure;

            // Clearing the selection and disabling the display means nothing can be edited until
            // the user picks a row.
            this.m_objEditTable.Selection.Clear();
            this.m_objRatioBeltaraDisplay.Enabled = false;

            string standard = Model.CurrentHarmonicsStandard;

            //Default EN Impedance table size 
            int impTblSize = 41;

            // The MIL standard uses 51 rows (50 harmonics); any other standard keeps 41 rows (40
            // harmonics).
            if (standard.Equals(CurrentHarmonicsConfigInterface_Fields.
                CURRENT_HARMONICS_STANDARD_MIL))
            {
                //MIL Impedance table size 
                impTblSize = 51;
            }

            // The grid is rebuilt to the chosen size before any values are written into its rows.
            InitTable(impTblSize);

            // Shows the table number of the selected IProbe table in the info panel.
            this.m_objTableValueLabel.Text = chImpTblStruct.ImpedanceTableNumber + "";
            double[] limitArray = chImpTblStruct.ImpedanceDataArray;

            //Create a back up of limit data array for cancel.
            if (Model != null)
            {
                int limitLength = chImpTblStruct.ImpedanceDataArray.Length;
                if (limitLength > 0)
                {
                    // A fresh copy is made each time the editor opens, so Cancel restores the
                    // values from the latest opening.
                    m_limitDataArrayBackUp = new double[limitLength];
                    for (int i = 0; i < limitLength; i++)
                    {
                        m_limitDataArrayBackUp[i]
                        = chImpTblStruct.ImpedanceDataArray[i];
                    }
                }
            }//End of if


            NumberToScientificFormatter formattedText =
                new NumberToScientificFormatter();
            double val = 0.0;

            //Display all impedance values of the selected IProbe table.
            for (int i = 0; i < impTblSize - 1; i++)
            {
                //Display value as ratio.

                val = limitArray[i];
                // Fills grid rows 1 to impTblSize-1 from array indices 0 to impTblSize-2, so
                // limitArray needs at least impTblSize-1 entries.
                m_objEditTable[i + 1, 1].Value = val;

                //Display value as dB.
                val = Math.Max(0, 20 * Math.Log(limitArray[i]) * LN_2_LOG);

                formattedText.setValueToConvert(val);
                m_objEditTable[i + 1, 2].Value = formattedText.stringForValue();
            }

        }

        /// <summary>
        /// Puts a ratio of 1.0 and its dB text, 0, into every harmonic row of the grid. The model
        /// is not updated here; OK later pushes these values.
        /// </summary>
        private void m_objResetButton_Click(object sender, EventArgs e)
        {
            NumberToScientificFormatter formattedText =
                new NumberToScientificFormatter();
            double val = 0.0;
            // The formatter gets 0 because 20·log10(1) is 0, matching the unity ratio written
            // below.
            formattedText.setValueToConvert(val);

            for (int i = 0; i < this.m_objEditTable.RowsCount - 1; i++)
            {
                m_objEditTable[i + 1, 1].Value = 1.0;
                m_objEditTable[i + 1, 2].Value = formattedText.stringForValue();
            }
            // The display is disabled until the user picks a row again, which also reloads that
            // row's value from the model.
            this.m_objRatioBeltaraDisplay.Enabled = false;
        }

        #endregion User Methods


        #region User Properties
        /// <summary>
        /// Property to set current model.
        /// </summary>
        public CurrentHarmonicsConfigInputs Model
        {
            get
            {
                // The handlers in this window check this for null before using it, except
                // EditImpedanceValues, which requires it to be set.
                return m_objCurrentHarmonicsConfigInputs;
            }
            set
            {
                m_objCurrentHarmonicsConfigInputs = value;
            }
        }

        #endregion

        #endregion

        #region Close Button Handling

       /// <summary>
        /// The user clicks the close window button from the close button.
        /// </summary>
        /// <param name="p_objCloseButton">The object that was clicked</param>
        /// <param name="p_objEventArg">The event arguments that are associated with clicking the close button </param>
        protected override void OnCloseButtonClick(object p_objCloseButton, EventArgs p_objEventArg)
        {
            // Only hides the window; unlike Escape, it neither restores the saved copy nor sets
            // DialogResult.
            this.Hide();
        }
        #endregion

        #region IOverlayCW implementation



        /// <summary>
        /// For setting the help information for the control windows
        /// </summary>
        /// <param name="p_strHelpFileName">The help file name</param>       
        /// <param name="p_ContextID">The context id wiche identifies the help topic</param>                        
        public override void OCWHelpInformation(out string p_strHelpFileName, out string p_ContextID)
        {
            // The topic ID comes from the application's context-sensitive help controller, while
            // the help file path is fixed.
            p_ContextID = PWR2App.Application.ContextSensitiveHelpController.HelpID;
            p_strHelpFileName = "C:\\Program Files\\BeltaraApplications\\DPOPWR\\DPOPWR.chm";
        }

        #endregion

    }
}
