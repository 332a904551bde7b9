/*
 * Edits the 40 per-harmonic current limits of the harmonic table that the model has selected for
 * its current standard. EditHarmonicValues fills a three-column grid with the harmonic number, the
 * limit in amperes, and a derived value (percent or dBuA), and it snapshots the limits. Picking a
 * row loads that limit into the amperes knob. Each knob change rewrites the row and pushes all 40
 * grid amperes back to the model at once. OK pushes the grid again, Cancel and Escape push the
 * snapshot, and the close button only hides, so Model must be assigned and EditHarmonicValues
 * called before the window is used.
 */
#region Using directives...

using System;
using System.Windows.Forms;
using System.ComponentModel;
using Zalrotor.Scope.UI.Interface;
using Zalrotor.Scope.UI.ControlWindows;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels;
using Zalrotor.Scope.Applications.UI.CommonControls;
using beltara.util;
using Zalrotor.Scope.Applications.PWR.currentharmonics;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
#endregion

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    /// <summary>
    /// An overlay window that holds one grid and one knob. Grid row n, knob value and model index
    /// n-1 all describe the same harmonic, and the handlers below keep those three in step.
    /// </summary>
    public class HarmonicTableEditorOCW : OverlayControlWindowBase
    {
        #region Designer-created code and variables

        private ControlWindowPanel controlWindowPanel1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPanel beltaraPanel2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPanel beltaraPanel1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_voltageLabel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_cancelButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_okButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel3;
        /// <summary>
        /// A 41-row by 3-column grid built by InitTable. Its cells are never user-editable, so
        /// column 1 changes only through the knob handler and EditHarmonicValues.
        /// </summary>
        private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_objEditTable;
        /// <summary>
        /// The amperes knob. Its model's ValueChangedEvent drives UpdateDisplayValueInModel, and it
        /// stays disabled until a data row is selected.
        /// </summary>
        private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objAmperesBeltaraDisplay;
        /// <summary>
        /// The three value labels show the table's status, number and equipment class. They are
        /// written only by EditHarmonicValues and keep their designer text "Value" until then.
        /// </summary>
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_objModeValueLabel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_objTableValueLabel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_objEquipClassValueLabel;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Holds 1/ln(10), so multiplying a natural log by it gives a base-10 log.
        /// </summary>
        private double LN_2_LOG = 1.0 / Math.Log(10.0);

        #endregion
        /// <summary>
        /// The grid row last reported by Selection_SelectionChange, which equals the harmonic
        /// number for data rows. The knob handler reads it to decide which row to rewrite.
        /// </summary>
        private int selRow = -1;
        /// <summary>
        /// A 40-entry copy of the model's limits taken by EditHarmonicValues. Cancel and Escape
        /// write it back, which undoes knob edits that were already pushed to the model.
        /// </summary>
        double[] m_limitDataArrayBackUp;

        /// <summary>
        /// The backing field for Model. It is set from outside and is not checked when assigned.
        /// </summary>
        CurrentHarmonicsConfigInputs m_objCurrentHarmonicsConfigInputs;


        /// <summary>
        /// InitializeComponent must run first because Initialize dereferences the grid and knob
        /// fields that it creates. Swapping the two calls would throw on null fields.
        /// </summary>
        public HarmonicTableEditorOCW()
        {
            InitializeComponent();
            Initialize();
        }
        private void Initialize()
        {
            // Creating the Beltara Display and Beltara KnobController
            InitBeltaraDisplays();
            //creating the table
            InitTable();
            // Makes the application's parent form the owner of this window. The same form is later
            // used to show help on F1.
            Owner = PWR2App.Application.PWRAppParentForm;
        }
        /// <summary>
        /// Subscribes the handler before Value is set to 0.0 below. At that point selRow is still
        /// -1, so the handler ignores the change and no grid row or model value is touched during
        /// construction.
        /// </summary>
        private void InitBeltaraDisplays()
        {
            // Launching Model to the display
            m_objAmperesBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
            //Setting limits for the Model 
            m_objAmperesBeltaraDisplay.Model.MaximumValue = 10.0;
            // The knob covers 0 to 10 A. Because the handler clamps values under 1 µA to 0, the
            // dBuA column ranges from 0 to about 140 (20·log10(10) + 120).
            m_objAmperesBeltaraDisplay.Model.MinimumValue = 0.0;

            // Coarse and fine steps are both 0.0001 A, so both knob modes move in the same
            // increments.
            m_objAmperesBeltaraDisplay.Model.Resolution = 0.0001;
            m_objAmperesBeltaraDisplay.Model.FineResolution = 0.0001;

            m_objAmperesBeltaraDisplay.Model.Units = "Amp";
            m_objAmperesBeltaraDisplay.Model.Value = 0.0;

            m_objAmperesBeltaraDisplay.UICurrentNumericValue = 0;
            m_objAmperesBeltaraDisplay.UICurrentStringValue = "0";
            m_objAmperesBeltaraDisplay.UIParamIndex = 0;
            m_objAmperesBeltaraDisplay.Caption = "Amperes";
            m_objAmperesBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

        }
        /// <summary>
        /// Runs for every knob value change. Events are acted on only when they come from the
        /// knob's own model and a row has been reported selected.
        /// </summary>
        private void UpdateDisplayValueInModel(object sender, double p_Value)
        {
            // Row -1 means nothing is selected yet. Row 0 is the frozen header and is screened out
            // in Selection_SelectionChange before the knob is enabled.
            if (sender != null && selRow != -1)
            {
                PWRKnobControllerModel objKnobController = (PWRKnobControllerModel)sender;
                if (objKnobController == m_objAmperesBeltaraDisplay.Model)
                {
                    CHLimitTableStructure selHTableStructure = null;
                    // The same standard-to-table lookup is repeated here, in
                    // Selection_SelectionChange and in EditHarmonicValues. Only the IEC and AMD14
                    // standards resolve a table; any other leaves selHTableStructure null, and it
                    // is dereferenced below.
                    string curStd = Model.CurrentHarmonicsStandard;
                    if (curStd.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
                    {
                        selHTableStructure = Model.CurrentHarmonicsSelectedHarmonicTableStructure;
                    }
                    else if (curStd.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
                    {
                        selHTableStructure = Model.CurrentHarmonicsAmendment14SelectedHarmonicTableStructure;
                    }
                    NumberToScientificFormatter fmt = new NumberToScientificFormatter();
                    fmt.setValueToConvert(p_Value);
                    fmt.stringForValue();//based on the format, convert to the string.
                    m_objEditTable[selRow, 1].Value = p_Value;
                    bool boolIsEquipClassD = false;
                    // The comparison is against the CLASS_TYPE_C constant, but the branch sets the
                    // flag named for class D; the percent display follows the constant, not the
                    // name.
                    if (selHTableStructure.EquipClass == CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C)
                    {
                        boolIsEquipClassD = true;
                    }
                    // One variable holds the column-2 figure whichever branch runs: percent for
                    // the matched class, dBuA otherwise.
                    double percValue;
                    if (boolIsEquipClassD)//The Table D Case
                    {
                        // This table holds limits as fractions, so the second column shows them as
                        // percent: 0.034 shows as 3.4.
                        percValue = p_Value * 100.0;
                        fmt.setValueToConvert(percValue);//based on the format, convert to the string.
                        m_objEditTable[selRow, 2].Value = fmt.stringForValue();
                    }
                    else//The Table A - C Case
                    {
                        // Converts amperes to dBuA as 20·log10(A / 1 µA): Math.Log is the natural
                        // log and LN_2_LOG is 1/ln(10), so the product is log10. For example, 0.01
                        // A gives 20·(-2) + 120 = 80 dBuA. Math.Max clamps results below 1 µA,
                        // including p_Value of 0 (Log gives -Infinity), to 0.
                        percValue = Math.Max(0.0, (20.0 * Math.Log(p_Value)) * LN_2_LOG + 120.0);
                        fmt.setValueToConvert(percValue);//based on the format, convert to the string.
                        m_objEditTable[selRow, 2].Value = fmt.stringForValue();
                    }
                    
                    // Rebuilds all 40 limits from column 1 of grid rows 1..40, the row order the
                    // model expects. Every knob change is pushed to the model at once, so Cancel
                    // has to restore the backup array.
                    object selRowFirstCellData = new object();
                    double[] limitValues = new double[40];
                    for (int i = 0; i < 40; i++)
                    {
                        selRowFirstCellData = m_objEditTable[i + 1, 1].Value;
                        // Column 1 holds boxed doubles from EditHarmonicValues and this handler. A
                        // null cell converts to 0.
                        limitValues[i] = Convert.ToDouble(selRowFirstCellData);
                    }
                    Model.CurrentHarmonicsUpdateAmpereValuesInSelectedHarmonicTable(limitValues);
                }

            }
        }

        /// <summary>
        /// Builds the grid once, at construction. Afterwards only cell values change. Column 0 is
        /// filled here, and columns 1 and 2 are filled later by EditHarmonicValues.
        /// </summary>
        private void InitTable()
        {
            if (m_objEditTable != null)
            {
                int noOfColumns = 3;
                // One header row plus 40 harmonic rows. Harmonic n sits at grid row n and at index
                // n-1 in LimitDataArray.
                int noOfRows = 41;
                m_objEditTable.BorderStyle = BorderStyle.FixedSingle;
                m_objEditTable.RowsCount = noOfRows;
                m_objEditTable.ColumnsCount = noOfColumns;

                //*************************************Default Row***********************
                //Assign that row 0 as Default Row and Freeze the row 0 ( So that when I scroll down the
                //row 0 will be on the Top)
                m_objEditTable.FixedRows = 1;
                //**********************************************************************

                m_objEditTable.Selection.SelectionMode = GridSelectionMode.Row;
                // With single-row selection, the start row of the selection range is the only
                // selected row, which is what Selection_SelectionChange relies on.
                m_objEditTable.Selection.EnableMultiSelection = false;

                // This selection hook is what enables the knob and loads a row's limit into it, so
                // rows cannot be edited without it.
                m_objEditTable.Selection.SelectionChange += new Zalrotor.Scope.Applications.UI.CommonControls.Grid.SelectionChangeEventHandler(Selection_SelectionChange);
                // One visual model is shared by all header cells. Each body cell gets its own, so
                // a per-cell font change never leaks to other cells.
                Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common lockedRowModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                for (int j = 0; j < m_objEditTable.ColumnsCount; j++)
                {
                    for (int i = 0; i < m_objEditTable.RowsCount; i++)
                    {
                        m_objEditTable.Rows[i].Height = 20;
                        if (j == 0)
                            m_objEditTable.Columns[j].Width = (int)(m_objEditTable.Width * 0.32) - 1;
                        else if (j == 1)
                            m_objEditTable.Columns[j].Width = (int)(m_objEditTable.Width * 0.32);
                        else if (j == 2)
                            m_objEditTable.Columns[j].Width = (int)(m_objEditTable.Width * 0.31);

                        // Row 0 is the fixed header: non-editable and unsortable, so the row order
                        // always matches harmonic numbers.
                        if (i == 0)
                        {
                            m_objEditTable[i, j] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.ColumnHeader();
                            ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.ColumnHeader)m_objEditTable[i, j]).EnableSort = false;
                            ((ICellVirtual)m_objEditTable[i, j]).VisualModel = lockedRowModel;
                            ((ICellVirtual)m_objEditTable[i, j]).DataModel = new EditorTextBox(typeof(string));
                            ((ICellVirtual)m_objEditTable[i, j]).DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.Never;
                            string columnHeaderText = "";
                            if (j == 0)
                            {
                                columnHeaderText = "Harmonic";
                            }
                            else if (j == 1)
                            {
                                columnHeaderText = "Amperes";
                            }
                            else if (j == 2)
                            {
                                columnHeaderText = "dBuA";
                            }
                            m_objEditTable[i, j].Value = columnHeaderText;
                        }
                        else
                        {
                            // Body cells use EditableMode.Never as well, so typing cannot change a
                            // limit, and the knob is the only input path.
                            m_objEditTable[i, j] = new Cell();
                            ((ICellVirtual)m_objEditTable[i, j]).VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                            ((ICellVirtual)m_objEditTable[i, j]).VisualModel.Font = new System.Drawing.Font("Arial", (float)9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            ((ICellVirtual)m_objEditTable[i, j]).DataModel = new EditorTextBox(typeof(string));
                            ((ICellVirtual)m_objEditTable[i, j]).DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.Never;
                        }
                        // Column 0 holds the integer harmonic number, 1 to 40, equal to the grid
                        // row index.
                        if (j == 0 && i > 0)
                            m_objEditTable[i, j].Value = i;

                    }
                }

                m_objEditTable.ResumeLayoutGrid();
            }
        }

        private void Selection_SelectionChange(object sender, Zalrotor.Scope.Applications.UI.CommonControls.Grid.SelectionChangeEventArgs e)
        {

            // Only the start row matters because multi-selection is off.
            selRow = e.Range.Start.Row;

            // A header click leaves the knob disabled and its value untouched.
            if (selRow > 0)
            {
                // The knob is enabled here on a data-row selection. Only EditHarmonicValues
                // disables it again.
                m_objAmperesBeltaraDisplay.Enabled = true;
                if (Model != null)
                {
                    CHLimitTableStructure selHTableStructure = null;
                    string curStd = Model.CurrentHarmonicsStandard;
                    if (curStd.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
                    {
                        selHTableStructure = Model.CurrentHarmonicsSelectedHarmonicTableStructure;
                    }
                    else if (curStd.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
                    {
                        selHTableStructure = Model.CurrentHarmonicsAmendment14SelectedHarmonicTableStructure;
                    }
                    // Loads the knob from the model's stored limit, not the grid cell. This relies
                    // on every knob change having already been pushed to the model. Setting Value
                    // can raise ValueChangedEvent and rewrite this row.
                    m_objAmperesBeltaraDisplay.Model.Value = selHTableStructure.LimitDataArray[selRow - 1];
                }
            }
        }


        /// <summary>
        /// Overrides the dispose method
        /// </summary>

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose. The base class handles
            // its own cleanup in every case.
            if (disposing)
            {

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The left info panel holds three caption/value label pairs. The right
        /// edit panel holds the grid, the knob with its caption, and two orange divider lines. OK
        /// and Cancel sit below the panels and are wired to their click handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.controlWindowPanel1 = new Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel();
            this.beltaraPanel2 = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.beltaraPanel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objEditTable = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
            this.m_objAmperesBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_voltageLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_cancelButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_okButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.beltaraLabel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.beltaraLabel2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.beltaraLabel3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_objModeValueLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_objTableValueLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_objEquipClassValueLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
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
            this.controlWindowPanel1.Caption = "Harmonic Table Editor";
            this.controlWindowPanel1.CaptionBarWidth = Zalrotor.Scope.UI.ControlWindows.CaptionBarWidthEnum.Single;
            this.controlWindowPanel1.Controls.Add(this.beltaraPanel2);
            this.controlWindowPanel1.Controls.Add(this.beltaraPanel1);
            this.controlWindowPanel1.Controls.Add(this.m_cancelButton);
            this.controlWindowPanel1.Controls.Add(this.m_okButton);
            this.controlWindowPanel1.Location = new System.Drawing.Point(28, 24);
            this.controlWindowPanel1.Name = "controlWindowPanel1";
            this.controlWindowPanel1.ShowDropShadow = true;
            this.controlWindowPanel1.Size = new System.Drawing.Size(760, 496);
            this.controlWindowPanel1.TabIndex = 4;
            this.controlWindowPanel1.Text = "PWR:Config:HarmonicTableEditor:CWPanel";
            // 
            // beltaraPanel2
            // 
            this.beltaraPanel2.Controls.Add(this.m_objModeValueLabel);
            this.beltaraPanel2.Controls.Add(this.m_objTableValueLabel);
            this.beltaraPanel2.Controls.Add(this.m_objEquipClassValueLabel);
            this.beltaraPanel2.Controls.Add(this.beltaraLabel3);
            this.beltaraPanel2.Controls.Add(this.beltaraLabel2);
            this.beltaraPanel2.Controls.Add(this.beltaraLabel1);
            this.beltaraPanel2.Location = new System.Drawing.Point(10, 24);
            this.beltaraPanel2.Name = "beltaraPanel2";
            this.beltaraPanel2.Size = new System.Drawing.Size(182, 96);
            this.beltaraPanel2.TabIndex = 28;
            this.beltaraPanel2.Text = "PWR:Config:HarmonicTableEditor:Info:Panel";
            // 
            // beltaraPanel1
            // 
            this.beltaraPanel1.Controls.Add(this.beltaraLine2);
            this.beltaraPanel1.Controls.Add(this.beltaraLine1);
            this.beltaraPanel1.Controls.Add(this.m_objEditTable);
            this.beltaraPanel1.Controls.Add(this.m_objAmperesBeltaraDisplay);
            this.beltaraPanel1.Controls.Add(this.m_voltageLabel);
            this.beltaraPanel1.Location = new System.Drawing.Point(194, 24);
            this.beltaraPanel1.Name = "beltaraPanel1";
            this.beltaraPanel1.Size = new System.Drawing.Size(552, 416);
            this.beltaraPanel1.TabIndex = 26;
            this.beltaraPanel1.Text = "PWR:Config:HarmonicTableEditor:Edit:Panel";
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.EnumHorizontal;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.EnumOrange;
            this.beltaraLine2.Location = new System.Drawing.Point(382, 192);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(32, 1);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 32;
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.EnumHorizontal;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.EnumOrange;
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
            this.m_objEditTable.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
            this.m_objEditTable.CustomSort = false;
            this.m_objEditTable.GridToolTipActive = true;
            this.m_objEditTable.Location = new System.Drawing.Point(24, 24);
            this.m_objEditTable.Name = "m_objEditTable";
            this.m_objEditTable.Size = new System.Drawing.Size(344, 376);
            this.m_objEditTable.SpecialKeys = Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.GridStandard;
            this.m_objEditTable.TabIndex = 30;
            this.m_objEditTable.Text = "PWR:Config:HarmonicTableEditor:Table";
            // 
            // m_objAmperesBeltaraDisplay
            // 
            this.m_objAmperesBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objAmperesBeltaraDisplay.Caption = "Amperes";
            this.m_objAmperesBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.MPKParameter;
            this.m_objAmperesBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objAmperesBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objAmperesBeltaraDisplay.Location = new System.Drawing.Point(409, 160);
            this.m_objAmperesBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.SIMPLE_MPK;
            this.m_objAmperesBeltaraDisplay.Name = "m_objAmperesBeltaraDisplay";
            this.m_objAmperesBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_objAmperesBeltaraDisplay.TabIndex = 29;
            this.m_objAmperesBeltaraDisplay.Text = "PWR:Config:HarmonicTableEditor:Amperes:BeltaraDisplay";
            this.m_objAmperesBeltaraDisplay.UIParamIndex = 0;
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
            this.m_cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.m_cancelButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.NormalPush;
            this.m_cancelButton.ButtonText = "Cancel";
            this.m_cancelButton.Caption = "";
            this.m_cancelButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_cancelButton.Location = new System.Drawing.Point(681, 452);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(65, 28);
            this.m_cancelButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_cancelButton.TabIndex = 25;
            this.m_cancelButton.Text = "PWR:Config:HarmonicTableEditor:Cancel:Button";
            this.m_cancelButton.UICurrentStringValue = null;
            this.m_cancelButton.UIParamID = null;
            this.m_cancelButton.UIParamIndex = 0;
            this.m_cancelButton.VectorImageSource = null;
            this.m_cancelButton.Click += new System.EventHandler(this.m_cancelButton_Click);
            // 
            // m_okButton
            // 
            this.m_okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_okButton.BackColor = System.Drawing.Color.Transparent;
            this.m_okButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.NormalPush;
            this.m_okButton.ButtonText = "OK";
            this.m_okButton.Caption = "";
            this.m_okButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_okButton.Location = new System.Drawing.Point(601, 452);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(65, 28);
            this.m_okButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_okButton.TabIndex = 23;
            this.m_okButton.Text = "PWR:Config:HarmonicTableEditor:OK:Button";
            this.m_okButton.UICurrentStringValue = null;
            this.m_okButton.UIParamID = null;
            this.m_okButton.UIParamIndex = 0;
            this.m_okButton.VectorImageSource = null;
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // beltaraLabel1
            // 
            this.beltaraLabel1.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.beltaraLabel1.Location = new System.Drawing.Point(8, 64);
            this.beltaraLabel1.Name = "beltaraLabel1";
            this.beltaraLabel1.Size = new System.Drawing.Size(79, 16);
            this.beltaraLabel1.TabIndex = 25;
            this.beltaraLabel1.Text = "Equip Class:";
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
            // beltaraLabel3
            // 
            this.beltaraLabel3.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLabel3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.beltaraLabel3.Location = new System.Drawing.Point(8, 40);
            this.beltaraLabel3.Name = "beltaraLabel3";
            this.beltaraLabel3.Size = new System.Drawing.Size(79, 16);
            this.beltaraLabel3.TabIndex = 27;
            this.beltaraLabel3.Text = "Mode:";
            // 
            // m_objModeValueLabel
            // 
            this.m_objModeValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_objModeValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_objModeValueLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objModeValueLabel.Location = new System.Drawing.Point(96, 40);
            this.m_objModeValueLabel.Name = "m_objModeValueLabel";
            this.m_objModeValueLabel.Size = new System.Drawing.Size(79, 16);
            this.m_objModeValueLabel.TabIndex = 30;
            this.m_objModeValueLabel.Text = "Value";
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
            // m_objEquipClassValueLabel
            // 
            this.m_objEquipClassValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_objEquipClassValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_objEquipClassValueLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objEquipClassValueLabel.Location = new System.Drawing.Point(96, 64);
            this.m_objEquipClassValueLabel.Name = "m_objEquipClassValueLabel";
            this.m_objEquipClassValueLabel.Size = new System.Drawing.Size(79, 16);
            this.m_objEquipClassValueLabel.TabIndex = 28;
            this.m_objEquipClassValueLabel.Text = "Value";
            // 
            // HarmonicTableEditorOCW
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(816, 544);
            this.Controls.Add(this.controlWindowPanel1);
            this.Name = "HarmonicTableEditorOCW";
            this.Text = "HarmonicTableEditorOCW";
            this.Controls.SetChildIndex(this.m_objOCWCloseButton, 0);
            this.Controls.SetChildIndex(this.m_objCWGripper, 0);
            this.Controls.SetChildIndex(this.controlWindowPanel1, 0);
            this.controlWindowPanel1.ResumeLayout(false);
            this.beltaraPanel2.ResumeLayout(false);
            this.beltaraPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Unlike OK and Cancel, this handler sets no DialogResult and restores nothing.
        /// </summary>
        protected override void OnCloseButtonClick(object p_objCloseButton, EventArgs p_objEventArg)
        {
            // The close button only hides: knob edits already pushed to the model stay, as
            // after OK (the Source Configuration window's close button also keeps the edits).
            Hide();
        }

        /// <summary>
        /// Returning true tells WinForms the key is consumed, so Escape and F1 are not passed on
        /// for default dialog handling.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            bool wasKeyProcessed = false;
            if (keyData == Keys.Escape)
            {
                // Escape behaves like Cancel and restores m_limitDataArrayBackUp, so knob edits
                // already pushed to the model are rolled back.
                m_cancelButton_Click(this, EventArgs.Empty);
                wasKeyProcessed = true;
            }
            else if (keyData == Keys.F1)
            {
                wasKeyProcessed = true;
                // Help is shown only when NoAIL is false. Either way F1 counts as handled.
                if (!PWR2App.NoAIL)
                {
                    String strHelpFileName = "";
                    String ContextID = "";
                    // Gets the help file and context ID from this window's OCWHelpInformation,
                    // then asks the parent form, cast to IBeltaraScope, to open that topic.
                    OCWHelpInformation(out strHelpFileName, out ContextID);
                    ((IBeltaraScope)PWR2App.Application.PWRAppParentForm).ShowHelpByContextID(strHelpFileName, ContextID);
                }
            }
            else
            {
                // Every other key is reported as handled whatever the base class returns, so no
                // key goes on to default dialog processing.
                base.ProcessDialogKey(keyData);

                wasKeyProcessed = true;
            }

            return wasKeyProcessed;
        } 

        /// <summary>
        /// Rereads the 40 amperes from grid column 1 instead of trusting the model. This pushes
        /// exactly what the grid shows, the same values the last knob change already sent.
        /// </summary>
        private void m_okButton_Click(object sender, EventArgs e)
        {
            
            if( Model != null)
            {
                //1. Getting the updated Amplitude Values
                object selRowFirstCellData = new object();
                // Fixed at 40 entries, which must match grid rows 1..40.
                double[] limitValues = new double[40];
                for (int i = 0; i < 40; i++)
                {
                    selRowFirstCellData = m_objEditTable[i + 1, 1].Value;
                    limitValues[i] = Convert.ToDouble(selRowFirstCellData);
                }
                //2. Setting the Updated Amplitude Values to PWR Model
                Model.CurrentHarmonicsUpdateAmpereValuesInSelectedHarmonicTable(limitValues);
            }
            
            Visible = false;
            // When the window was opened with ShowDialog, setting DialogResult ends the modal loop
            // and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private void m_cancelButton_Click(object sender, EventArgs e)
        {
            if (Model != null)
            {
                //1. Setting the Back Up Values to the Model
                double[] limitValues = new double[40];
                for (int i = 0; i < 40; i++)
                {
                    // m_limitDataArrayBackUp is filled only by EditHarmonicValues, so that method
                    // must run before Cancel is clicked.
                    limitValues[i] = m_limitDataArrayBackUp[i];
                }
                //2. Setting the Updated Amplitude Values to PWR Model
                Model.CurrentHarmonicsUpdateAmpereValuesInSelectedHarmonicTable(limitValues);
            }
            Visible = false;
            // Returns Cancel to a ShowDialog caller after the snapshot has been written back to
            // the model.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Call this after Model is set and before showing the dialog. It clears the selection,
        /// disables the knob until a row is picked, fills the info labels and grid from the
        /// selected table, and snapshots 40 limits for Cancel. Model is dereferenced before the
        /// null check below.
        /// </summary>
        public void EditHarmonicValues()
        {
            // Only the IEC and AMD14 standards pick a table, as in the two handlers above.
            CHLimitTableStructure selHTableStructure= null;
            string curStd = Model.CurrentHarmonicsStandard;
            if (curStd.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
            {
                selHTableStructure = Model.CurrentHarmonicsSelectedHarmonicTableStructure;
            }
            else if (curStd.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
            {
                selHTableStructure = Model.CurrentHarmonicsAmendment14SelectedHarmonicTableStructure;
            }
            // Clears the selection so the knob starts disabled and a stale row from an earlier
            // opening is never edited.
            m_objEditTable.Selection.Clear();
            m_objAmperesBeltaraDisplay.Enabled = false;
            // Concatenating with an empty string turns the table number into text for the label.
            m_objTableValueLabel.Text = selHTableStructure.LimitTableNumber+"";
            m_objModeValueLabel.Text = selHTableStructure.LimitTableStatus;
            m_objEquipClassValueLabel.Text = selHTableStructure.EquipClass;
            // The grid is filled from the model's live array, while the backup below is a separate
            // copy. Later pushes therefore leave the backup unchanged.
            double[] limitDataArray = selHTableStructure.LimitDataArray;


            //Backup Option
            if (Model != null)
            {
                m_limitDataArrayBackUp = new double[40];
                // Copies element by element so the backup stays fixed while later updates are
                // pushed to the model. LimitDataArray must hold at least 40 values.
                for (int i = 0; i < 40; i++)
                {
                    m_limitDataArrayBackUp[i] = selHTableStructure.LimitDataArray[i];
                }
            }



            NumberToScientificFormatter fmt = new NumberToScientificFormatter();
            string str = "";
            double value = 0.0;
            bool boolIsEquipClassD=false;
            // Uses the same class check as the knob handler, so the grid and the knob show the
            // second column in the same unit.
            if (selHTableStructure.EquipClass == CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C)
            {
                boolIsEquipClassD = true;
            }
            // Loops over limitDataArray.Length, but the grid has only 40 data rows, so a longer
            // array would index past the grid.
            for (int i = 0; i < limitDataArray.Length; i++)
            {
                value = limitDataArray[i];
                fmt.setValueToConvert(value);//based on the format, convert to the string.
                // Grid row i+1 gets harmonic i+1's limit as a raw double in column 1, and the
                // formatted derived value follows in column 2.
                m_objEditTable[i + 1, 1].Value = value;
                if (boolIsEquipClassD)
                {
                    // A stored limit of 0.25, for example, shows as 25 in the percent column.
                    value = limitDataArray[i] * 100.0;
                    fmt.setValueToConvert(value);//based on the format, convert to the string.
                    str = fmt.stringForValue();
                }
                else
                {
                    // Same amperes-to-dBuA conversion as the knob handler: 0.5 A gives
                    // 20·log10(0.5) + 120 ≈ 113.98 dBuA, and a stored limit of 0 A shows as 0
                    // because Math.Max absorbs -Infinity.
                    value = Math.Max(0.0, (20.0 * Math.Log(limitDataArray[i])) * LN_2_LOG + 120.0);
                    fmt.setValueToConvert(value);//based on the format, convert to the string.
                    str = fmt.stringForValue();
                }
                // Column 2 holds only formatted text and is never read back. The model receives
                // values from column 1 alone.
                m_objEditTable[i + 1, 2].Value = str;
            }
            
        }

        private void BackUpLimitDataArray()
        {
        }

        /// <summary>
        /// A plain property with no side effects. Assigning a new model does not refresh the grid
        /// or the backup, so EditHarmonicValues has to be called afterwards.
        /// </summary>
        public CurrentHarmonicsConfigInputs Model{
            set{
                m_objCurrentHarmonicsConfigInputs = value;
            }
            get
            {
                return m_objCurrentHarmonicsConfigInputs;
            }
        }

        #region IOverlayControlWindow Members

        public override void OCWHelpInformation(out string p_strHelpFileName, out string p_ContextID)
        {
            // The context ID comes from the application's help controller at call time, so it
            // follows whatever help context is current. The help file name is a fixed constant.
            p_ContextID = PWR2App.Application.ContextSensitiveHelpController.HelpID;
            p_strHelpFileName = "C:\\Program Files\\BeltaraApplications\\DPOPWR\\DPOPWR.chm";
        }

        #endregion
    }
}
