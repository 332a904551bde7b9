/*
 * Drives a half-screen XY plot panel that rearranges itself for four measurement selections: SOA,
 * inductance, current against integrated voltage, and magnetic properties. Each selection shows
 * its results in two-column grids. When the plot model reports an UpdateMeasSelection change,
 * ShowHideControls shows, moves and resizes controls, rebuilds the grids with their row labels and
 * sets the axis labels; InitBeltaraDisplay then resets the hit counter to zero.
 * UpdateResultsOnPlot later fetches the matching algorithm from the measurement controller and
 * writes its numbers into column 1 of the grids. The Prev/Next/Link handlers, the display's
 * ValueChangedEvent and validateButtons keep three values in step: XYModel.XYPlot.CurrentHitCount,
 * the cursor-linkage display value and m_iCursorIndexValue.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.XYplots.Util;

namespace Zalrotor.Scope.Applications.PWR.View
{
    /// <summary>
    /// Adds mode-specific result grids, cursor-linkage stepping controls, cursor selector pads, a
    /// Bpeak/All toggle and a zoom box to the base half-screen plot control, whose plot grid,
    /// model, config and mask-result labels it uses directly.
    /// </summary>
    public class SOA_BH_HSPlotPanel : XYPlotHalfScreenControl
    {
        /// <summary>
        /// Shared by two modes: it holds the single Inductance value in INDUCTANCE mode and the
        /// five Bpeak/Br/Hc/Hmax/I-ripple rows in MAGNETIC_PROP mode; it is rebuilt whenever the
        /// mode changes.
        /// </summary>
        private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_objInductanceResultsGrid;
        private Label m_objResultsLabel;
        private Label m_objHitResultsLabel;
        /// <summary>
        /// Reused by three modes with different row sets: five SOA rows, two
        /// current/integral-voltage rows, or three cursor-delta rows for magnetic properties.
        /// </summary>
        private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_objHitResultsGrid;
        /// <summary>
        /// These are the two texts the Bpeak button alternates between; m_objBpeak_Click reads the
        /// current text to decide which LightColorMode to request, so both must match exactly what
        /// the property-change handler writes.
        /// </summary>
        private string m_StrShowBpeakCycle = "Bpeak";
        private string m_StrShowAllCycles = "All";
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_objResultsBeltaraLine2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_objBeltaraLine2;
        private Label m_objShowCycleLabel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objBpeak;
        private Label m_objCursorsLabel;
        private CursorLinkageHSControl m_objCursorLinkageHSControl;
        private CursorLinkageButtonsHSControl m_objCursorLinkageButtonsHSControl;
        private CheckBox m_objZoomCheckBox;
        /// <summary>
        /// Last whole-number value taken from the cursor-linkage display; UpdateDisplayValueInModel
        /// compares each new value against it so a repeated value does not push the same index to
        /// the model again.
        /// </summary>
        private int m_iCursorIndexValue;
        /// <summary>
        /// Cursor number for which the Cursor1/Cursor2 radio states were last set; it starts at 0,
        /// so the first CURSOR_NUMBER_CHANGED with cursors on and a number of 1 or 2 always updates
        /// the pads.
        /// </summary>
        private int m_iTempCursorNumber = 0;
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_objCursor1ButtonPad;
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_objCursor2ButtonPad;
        private System.ComponentModel.Container components;

        /// <summary>
        /// The grid builders run after InitializeComponent because they size cells from the grids'
        /// designer dimensions: 248x45 gives the inductance grid two rows of 22 px, and 248x60
        /// gives the hit grid three rows of 20 px. After that, the display model's
        /// ValueChangedEvent is hooked so that knob changes reach the plot model.
        /// </summary>
        public SOA_BH_HSPlotPanel()
        {
            InitializeComponent();
            InitializeIndutanceResultsGrid();
            InitializeHitResultsGrid();

            m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.ValueChangedEvent +=
                new Zalrotor.Scope.Applications.UI.CommonControls.ValueChangedDelegate(this.UpdateDisplayValueInModel);
            // This runs after InitializeComponent, whose SetChildIndex calls leave the newest
            // controls on top, so it lifts the full-screen line above all of them.
            m_objFullScreenLine.BringToFront();
        }

        /// <summary>
        /// Releases the designer container's components when disposing managed resources, then lets
        /// the base control release its own.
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
        /// Creates and lays out the child controls, wires their Click/ButtonClicked events, and
        /// sets the z-order. Each SetChildIndex(…, 0) moves a control to the front, so the last one
        /// called, the Cursor2 pad, ends frontmost. The locations and sizes here are only starting
        /// values; ShowHideControls overwrites those of the grids and result labels for each mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_objInductanceResultsGrid = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
            this.m_objResultsLabel = new System.Windows.Forms.Label();
            this.m_objHitResultsGrid = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
            this.m_objHitResultsLabel = new System.Windows.Forms.Label();
            this.m_objResultsBeltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objBeltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objCursorLinkageButtonsHSControl = new Zalrotor.Scope.Applications.PWR.View.CursorLinkageButtonsHSControl();
            this.m_objCursorLinkageHSControl = new Zalrotor.Scope.Applications.PWR.View.CursorLinkageHSControl();
            this.m_objShowCycleLabel = new System.Windows.Forms.Label();
            this.m_objBpeak = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_objCursorsLabel = new System.Windows.Forms.Label();
            this.m_objZoomCheckBox = new System.Windows.Forms.CheckBox();
            this.m_objCursor1ButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_objCursor2ButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.SuspendLayout();
            // m_objPlotPanel
            this.m_objPlotPanel.Name = "m_objPlotPanel";
            // m_objXYPlotGrid
            this.m_objXYPlotGrid.Name = "m_objXYPlotGrid";
            // m_objYMaxLabel
            this.m_objYMaxLabel.Name = "m_objYMaxLabel";
            // m_objYMinLabel
            this.m_objYMinLabel.Name = "m_objYMinLabel";
            // m_objXLabel
            this.m_objXLabel.Name = "m_objXLabel";
            // m_objXMinLabel
            this.m_objXMinLabel.Name = "m_objXMinLabel";
            // m_objXMaxLabel
            this.m_objXMaxLabel.Name = "m_objXMaxLabel";
            // m_objFullScreenLine
            this.m_objFullScreenLine.Name = "m_objFullScreenLine";
            // m_objSOAMaskTestResultLable
            this.m_objSOAMaskTestResultLable.Name = "m_objSOAMaskTestResultLable";
            // m_objSOAMaskTestResult
            this.m_objSOAMaskTestResult.Name = "m_objSOAMaskTestResult";
            // m_objInductanceResultsGrid
            this.m_objInductanceResultsGrid.AutoSizeMinHeight = 10;
            this.m_objInductanceResultsGrid.AutoSizeMinWidth = 10;
            this.m_objInductanceResultsGrid.AutoStretchColumnsToFitWidth = false;
            this.m_objInductanceResultsGrid.AutoStretchRowsToFitHeight = false;
            this.m_objInductanceResultsGrid.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
            this.m_objInductanceResultsGrid.CustomSort = false;
            this.m_objInductanceResultsGrid.Enabled = false;
            this.m_objInductanceResultsGrid.GridToolTipActive = true;
            this.m_objInductanceResultsGrid.Location = new System.Drawing.Point(460, 86);
            this.m_objInductanceResultsGrid.Name = "m_objInductanceResultsGrid";
            this.m_objInductanceResultsGrid.Size = new System.Drawing.Size(248, 45);
            this.m_objInductanceResultsGrid.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)((((((((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Copy | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Cut)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Delete)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Paste)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Undo)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Escape)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Default)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Reset)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tab)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.AllKeys)));
            this.m_objInductanceResultsGrid.TabIndex = 6;
            this.m_objInductanceResultsGrid.Text = "PWR:PlotPanels:XYPlotHalfScreenControl:InductanceResultsGrid:BeltaraGrid";
            // m_objResultsLabel
            this.m_objResultsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.m_objResultsLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objResultsLabel.Location = new System.Drawing.Point(460, 64);
            this.m_objResultsLabel.Name = "m_objResultsLabel";
            this.m_objResultsLabel.Size = new System.Drawing.Size(247, 22);
            this.m_objResultsLabel.TabIndex = 7;
            this.m_objResultsLabel.Text = "Results";
            this.m_objResultsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // m_objHitResultsGrid
            this.m_objHitResultsGrid.AutoSizeMinHeight = 10;
            this.m_objHitResultsGrid.AutoSizeMinWidth = 10;
            this.m_objHitResultsGrid.AutoStretchColumnsToFitWidth = false;
            this.m_objHitResultsGrid.AutoStretchRowsToFitHeight = false;
            this.m_objHitResultsGrid.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
            this.m_objHitResultsGrid.CustomSort = false;
            this.m_objHitResultsGrid.Enabled = false;
            this.m_objHitResultsGrid.GridToolTipActive = true;
            this.m_objHitResultsGrid.Location = new System.Drawing.Point(383, 192);
            this.m_objHitResultsGrid.Name = "m_objHitResultsGrid";
            this.m_objHitResultsGrid.Size = new System.Drawing.Size(248, 60);
            this.m_objHitResultsGrid.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)((((((((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Copy | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Cut)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Delete)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Paste)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Undo)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Escape)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Default)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Reset)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Tab)
                        | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.AllKeys)));
            this.m_objHitResultsGrid.TabIndex = 8;
            this.m_objHitResultsGrid.Text = "PWR:PlotPanels:XYPlotHalfScreenControl:HitResultsGrid:BeltaraGrid";
            // m_objHitResultsLabel
            this.m_objHitResultsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.m_objHitResultsLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objHitResultsLabel.Location = new System.Drawing.Point(383, 170);
            this.m_objHitResultsLabel.Name = "m_objHitResultsLabel";
            this.m_objHitResultsLabel.Size = new System.Drawing.Size(247, 22);
            this.m_objHitResultsLabel.TabIndex = 9;
            this.m_objHitResultsLabel.Text = "Results";
            this.m_objHitResultsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // m_objResultsBeltaraLine2
            this.m_objResultsBeltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_objResultsBeltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.HORIZONTAL;
            this.m_objResultsBeltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.CONTINUOUS;
            this.m_objResultsBeltaraLine2.Location = new System.Drawing.Point(0, 0);
            this.m_objResultsBeltaraLine2.Name = "m_objResultsBeltaraLine2";
            this.m_objResultsBeltaraLine2.Size = new System.Drawing.Size(3, 150);
            this.m_objResultsBeltaraLine2.SQEName = "";
            this.m_objResultsBeltaraLine2.TabIndex = 6;
            // m_objBeltaraLine2
            this.m_objBeltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_objBeltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.HORIZONTAL;
            this.m_objBeltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.CONTINUOUS;
            this.m_objBeltaraLine2.Location = new System.Drawing.Point(576, 53);
            this.m_objBeltaraLine2.Name = "m_objBeltaraLine2";
            this.m_objBeltaraLine2.Size = new System.Drawing.Size(3, 181);
            this.m_objBeltaraLine2.SQEName = "PWR:PlotPanels:XYPlotHalfScreenControl:BeltaraLine2:BeltaraLine";
            this.m_objBeltaraLine2.TabIndex = 10;
            // m_objCursorLinkageButtonsHSControl
            this.m_objCursorLinkageButtonsHSControl.BackColor = System.Drawing.Color.Transparent;
            this.m_objCursorLinkageButtonsHSControl.Location = new System.Drawing.Point(382, 123);
            this.m_objCursorLinkageButtonsHSControl.Name = "m_objCursorLinkageButtonsHSControl";
            this.m_objCursorLinkageButtonsHSControl.Size = new System.Drawing.Size(184, 32);
            this.m_objCursorLinkageButtonsHSControl.TabIndex = 11;
            this.m_objCursorLinkageButtonsHSControl.OnCursorLinkageButtonsControlClick +=
                new Zalrotor.Scope.Applications.PWR.View.CursorLinkageButtonsHSControl.CursorLinkageButtonsControlClick(
                    this.m_objCursorLinkageButtonsHSControl_Click);
            // m_objCursorLinkageHSControl
            this.m_objCursorLinkageHSControl.BackColor = System.Drawing.Color.Transparent;
            this.m_objCursorLinkageHSControl.Location = new System.Drawing.Point(412, 60);
            this.m_objCursorLinkageHSControl.Name = "m_objCursorLinkageHSControl";
            this.m_objCursorLinkageHSControl.Size = new System.Drawing.Size(120, 60);
            this.m_objCursorLinkageHSControl.TabIndex = 12;
            // m_objShowCycleLabel
            this.m_objShowCycleLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_objShowCycleLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objShowCycleLabel.Location = new System.Drawing.Point(437, 61);
            this.m_objShowCycleLabel.Name = "m_objShowCycleLabel";
            this.m_objShowCycleLabel.Size = new System.Drawing.Size(74, 17);
            this.m_objShowCycleLabel.TabIndex = 13;
            this.m_objShowCycleLabel.Text = "Show Cycle";
            this.m_objShowCycleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // m_objBpeak
            this.m_objBpeak.BackColor = System.Drawing.Color.Transparent;
            this.m_objBpeak.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Default;
            this.m_objBpeak.ButtonText = "Bpeak";
            this.m_objBpeak.Caption = "";
            this.m_objBpeak.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objBpeak.Location = new System.Drawing.Point(443, 84);
            this.m_objBpeak.Name = "m_objBpeak";
            this.m_objBpeak.Size = new System.Drawing.Size(55, 28);
            this.m_objBpeak.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_objBpeak.TabIndex = 14;
            this.m_objBpeak.Text = "PWR:HSPlotPanels:Bpeak:Button";
            this.m_objBpeak.UICurrentStringValue = null;
            this.m_objBpeak.UIParamID = null;
            this.m_objBpeak.UIParamIndex = 0;
            this.m_objBpeak.VectorImageSource = null;
            this.m_objBpeak.Click += new System.EventHandler(this.m_objBpeak_Click);
            // m_objCursorsLabel
            this.m_objCursorsLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_objCursorsLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objCursorsLabel.Location = new System.Drawing.Point(446, 118);
            this.m_objCursorsLabel.Name = "m_objCursorsLabel";
            this.m_objCursorsLabel.Size = new System.Drawing.Size(54, 17);
            this.m_objCursorsLabel.TabIndex = 17;
            this.m_objCursorsLabel.Text = "Cursors";
            this.m_objCursorsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // m_objZoomCheckBox
            this.m_objZoomCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_objZoomCheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objZoomCheckBox.Location = new System.Drawing.Point(664, 128);
            this.m_objZoomCheckBox.Name = "m_objZoomCheckBox";
            this.m_objZoomCheckBox.Size = new System.Drawing.Size(72, 24);
            this.m_objZoomCheckBox.TabIndex = 18;
            this.m_objZoomCheckBox.Text = "Zoom";
            this.m_objZoomCheckBox.Click += new System.EventHandler(this.m_objZoomCheckBox_Click);
            // m_objCursor1ButtonPad
            this.m_objCursor1ButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.ACTION_MODE;
            this.m_objCursor1ButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objCursor1ButtonPad.ButtonImageList = null;
            this.m_objCursor1ButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.None;
            this.m_objCursor1ButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Cursor1", new System.Drawing.Point(0, 0), true, "")});
            this.m_objCursor1ButtonPad.Caption = "";
            this.m_objCursor1ButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objCursor1ButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Buttons_Top_Caption_Bottom;
            this.m_objCursor1ButtonPad.Location = new System.Drawing.Point(368, 113);
            this.m_objCursor1ButtonPad.Name = "m_objCursor1ButtonPad";
            this.m_objCursor1ButtonPad.Size = new System.Drawing.Size(71, 48);
            this.m_objCursor1ButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_objCursor1ButtonPad.TabIndex = 19;
            this.m_objCursor1ButtonPad.Text = "PWR:HSPlotPanels:Cursor1:ButtonPad";
            this.m_objCursor1ButtonPad.UICurrentEnum = ((long)(0));
            this.m_objCursor1ButtonPad.UICurrentStringValue = null;
            this.m_objCursor1ButtonPad.UIParamID = null;
            this.m_objCursor1ButtonPad.UIParamIndex = 0;
            this.m_objCursor1ButtonPad.ButtonClicked +=
                new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objCursor1ButtonPad_ButtonClicked);
            // m_objCursor2ButtonPad
            this.m_objCursor2ButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.ACTION_MODE;
            this.m_objCursor2ButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objCursor2ButtonPad.ButtonImageList = null;
            this.m_objCursor2ButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.None;
            this.m_objCursor2ButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Cursor2", new System.Drawing.Point(0, 0), true, "")});
            this.m_objCursor2ButtonPad.Caption = "";
            this.m_objCursor2ButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objCursor2ButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Buttons_Top_Caption_Bottom;
            this.m_objCursor2ButtonPad.Location = new System.Drawing.Point(491, 113);
            this.m_objCursor2ButtonPad.Name = "m_objCursor2ButtonPad";
            this.m_objCursor2ButtonPad.Size = new System.Drawing.Size(72, 48);
            this.m_objCursor2ButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_objCursor2ButtonPad.TabIndex = 20;
            this.m_objCursor2ButtonPad.Text = "PWR:HSPlotPanels:Cursor2:ButtonPad";
            this.m_objCursor2ButtonPad.UICurrentEnum = ((long)(0));
            this.m_objCursor2ButtonPad.UICurrentStringValue = null;
            this.m_objCursor2ButtonPad.UIParamID = null;
            this.m_objCursor2ButtonPad.UIParamIndex = 0;
            this.m_objCursor2ButtonPad.ButtonClicked +=
                new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objCursor2ButtonPad_ButtonClicked);
            // SOA_BH_HSPlotPanel
            this.Controls.Add(this.m_objCursor2ButtonPad);
            this.Controls.Add(this.m_objCursor1ButtonPad);
            this.Controls.Add(this.m_objZoomCheckBox);
            this.Controls.Add(this.m_objCursorsLabel);
            this.Controls.Add(this.m_objBpeak);
            this.Controls.Add(this.m_objShowCycleLabel);
            this.Controls.Add(this.m_objCursorLinkageHSControl);
            this.Controls.Add(this.m_objCursorLinkageButtonsHSControl);
            this.Controls.Add(this.m_objBeltaraLine2);
            this.Controls.Add(this.m_objResultsBeltaraLine2);
            this.Controls.Add(this.m_objHitResultsLabel);
            this.Controls.Add(this.m_objHitResultsGrid);
            this.Controls.Add(this.m_objInductanceResultsGrid);
            this.Controls.Add(this.m_objResultsLabel);
            this.Name = "SOA_BH_HSPlotPanel";
            this.Controls.SetChildIndex(this.m_objFullScreenLine, 0);
            this.Controls.SetChildIndex(this.m_objSOAMaskTestResultLable, 0);
            this.Controls.SetChildIndex(this.m_objSOAMaskTestResult, 0);
            this.Controls.SetChildIndex(this.m_objPlotPanel, 0);
            this.Controls.SetChildIndex(this.m_objResultsLabel, 0);
            this.Controls.SetChildIndex(this.m_objInductanceResultsGrid, 0);
            this.Controls.SetChildIndex(this.m_objHitResultsGrid, 0);
            this.Controls.SetChildIndex(this.m_objHitResultsLabel, 0);
            this.Controls.SetChildIndex(this.m_objResultsBeltaraLine2, 0);
            this.Controls.SetChildIndex(this.m_objBeltaraLine2, 0);
            this.Controls.SetChildIndex(this.m_objCursorLinkageButtonsHSControl, 0);
            this.Controls.SetChildIndex(this.m_objCursorLinkageHSControl, 0);
            this.Controls.SetChildIndex(this.m_objShowCycleLabel, 0);
            this.Controls.SetChildIndex(this.m_objBpeak, 0);
            this.Controls.SetChildIndex(this.m_objCursorsLabel, 0);
            this.Controls.SetChildIndex(this.m_objZoomCheckBox, 0);
            this.Controls.SetChildIndex(this.m_objCursor1ButtonPad, 0);
            this.Controls.SetChildIndex(this.m_objCursor2ButtonPad, 0);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Copies the latest results of the algorithm that matches
        /// XYModel.UpdateMeasurementSelection into column 1 of the visible grids. Row numbers line
        /// up with the labels written by the Initialize* grid builders, so the grid for the current
        /// mode must already have been rebuilt by ShowHideControls.
        /// </summary>
        public override void UpdateResultsOnPlot()
        {
            // With no model there is no selection to dispatch on, so nothing is written.
            if (XYModel == null)
            {
                return;
            }
            // SOA mode fills rows 1 to 5 of the hit grid (Voltage, Current, Power, Mean Power,
            // Std.Dev) from ResultsValues[0..4], so that array needs at least five entries.
            if (XYModel.UpdateMeasurementSelection.Equals(interfaces.constants.Constants.SOA))
            {
                // The single-shot SOA algorithm is looked up by its Constants_Fields key; the 'as'
                // cast gives null if the entry is missing or of another type, and the method then
                // leaves the grid untouched.
                SOAAlgorithm l_objSOAAlgorithm = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(
                    Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_SOA_SINGLE_SHOT) as SOAAlgorithm;
                if (l_objSOAAlgorithm == null)
                {
                    return;
                }
                (m_objHitResultsGrid[1, 1]).Value = (l_objSOAAlgorithm.ResultsValues[0]);

                (m_objHitResultsGrid[2, 1]).Value = (l_objSOAAlgorithm.ResultsValues[1]);
                (m_objHitResultsGrid[3, 1]).Value = (l_objSOAAlgorithm.ResultsValues[2]);
                (m_objHitResultsGrid[4, 1]).Value = (l_objSOAAlgorithm.ResultsValues[3]);
                (m_objHitResultsGrid[5, 1]).Value = (l_objSOAAlgorithm.ResultsValues[4]);

                // The mask-result labels are only re-evaluated while the mask is enabled;
                // otherwise they keep whatever visibility ShowHideControls gave them.
                if (PWR2App.Application.DataController.SOAConfigInterface.MaskEnabled)
                {
                    // Mask results are hidden when the plot's log/linear scale differs from the
                    // mask's, e.g. a log plot against a linear mask, and shown again once the two
                    // agree.
                    if (XYModel.LogScale != XYModel.XYMaskController.XyMaskModel.Log)
                    {
                        m_objSOAMaskTestResult.Visible = false;
                        m_objSOAMaskTestResultLable.Visible = false;
                    }
                    else
                    {
                        m_objSOAMaskTestResult.Visible = true;
                        m_objSOAMaskTestResultLable.Visible = true;
                    }
                }

                // Refreshes the Prev/Next/Link enablement and the display value for the current
                // hit after new results arrive.
                validateButtons();
            }
            else if (XYModel.UpdateMeasurementSelection.Equals(interfaces.constants.Constants.INDUCTANCE))
            {
                // Inductance mode writes one value: row 1, column 1 receives coreLossResults[0] +
                // coreLossResults[1], the sum of the first two entries, under the "Inductance"
                // label.
                CoreSaturationAveragePlotAlgorithm l_objCoreSaturationAveragePlotAlgorithm = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(
                    Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.INDUCTANCE) 
                    as CoreSaturationAveragePlotAlgorithm;
                if (l_objCoreSaturationAveragePlotAlgorithm == null)
                {
                    return;
                }
                (m_objInductanceResultsGrid[1, 1]).Value = (l_objCoreSaturationAveragePlotAlgorithm.coreLossResults[0] + l_objCoreSaturationAveragePlotAlgorithm.coreLossResults[1]);

            }
            else if (XYModel.UpdateMeasurementSelection.Equals(interfaces.constants.Constants.IvsINTEGRALV))
            {
                // Current against integral voltage fills hit-grid rows 1 and 2 (Current, ∫Voltage)
                // from ResultsValues[0] and [1], then updates the stepping buttons.
                CoreSaturationDirectPlotAlgorithm l_objCoreSaturationDirectPlotAlgorithm =
                    PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(
                    Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.IvsINTEGRALV)
                    as CoreSaturationDirectPlotAlgorithm;
                if (l_objCoreSaturationDirectPlotAlgorithm == null)
                {
                    return;
                }
                (m_objHitResultsGrid[1, 1]).Value = (l_objCoreSaturationDirectPlotAlgorithm.ResultsValues[0]);
                (m_objHitResultsGrid[2, 1]).Value = (l_objCoreSaturationDirectPlotAlgorithm.ResultsValues[1]);
                validateButtons();
            }
            else if (XYModel.UpdateMeasurementSelection.Equals(interfaces.constants.Constants.MAGNETIC_PROP))
            {
                // One result array feeds both grids: indices 0 to 4 go to the Bpeak, Br, Hc, Hmax
                // and I-ripple rows of the results grid, and 5 to 7 go to the ΔB, ΔH and
                // Permeability rows of the cursor grid, so the array needs at least eight entries.
                MagneticPropertyAlgorithm l_objMagneticPropertyAlgo =
                    PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(
                    Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MAGNETIC_PROP)
                    as MagneticPropertyAlgorithm;
                if (l_objMagneticPropertyAlgo == null)
                {
                    return;
                }
                (m_objInductanceResultsGrid[1, 1]).Value = l_objMagneticPropertyAlgo.MagneticPropertyResultValue[0];
                (m_objInductanceResultsGrid[2, 1]).Value = l_objMagneticPropertyAlgo.MagneticPropertyResultValue[1];
                (m_objInductanceResultsGrid[3, 1]).Value = l_objMagneticPropertyAlgo.MagneticPropertyResultValue[2];
                (m_objInductanceResultsGrid[4, 1]).Value = l_objMagneticPropertyAlgo.MagneticPropertyResultValue[3];
                (m_objInductanceResultsGrid[5, 1]).Value = l_objMagneticPropertyAlgo.MagneticPropertyResultValue[4];

                (m_objHitResultsGrid[1, 1]).Value = l_objMagneticPropertyAlgo.MagneticPropertyResultValue[5];
                (m_objHitResultsGrid[2, 1]).Value = l_objMagneticPropertyAlgo.MagneticPropertyResultValue[6];
                (m_objHitResultsGrid[3, 1]).Value = l_objMagneticPropertyAlgo.MagneticPropertyResultValue[7];
            }
        }

        /// <summary>
        /// Reconfigures the panel for the current measurement selection. For each mode it sets the
        /// visibility of every optional control, places and sizes the result grids, rebuilds their
        /// cells and labels, and sets the axis captions, units, cursor state and mask-label
        /// visibility. A selection that matches none of the four branches leaves the controls as
        /// they were, apart from FullScreen.
        /// </summary>
        private void ShowHideControls()
        {
            if (XYModel == null)
            {
                return;
            }
            // Every mode switch drops the model out of full-screen before the half-screen layout
            // is applied.
            XYModel.FullScreen = false;
            // SOA shows only the hit grid plus the cursor-linkage stepping controls and zoom box;
            // the Bpeak toggle and cursor pads are hidden.
            if (XYModel.UpdateMeasurementSelection.Equals(interfaces.constants.Constants.SOA))
            {
                m_objHitResultsGrid.Visible = true;
                m_objHitResultsLabel.Visible = true;
                m_objResultsLabel.Visible = false;
                m_objInductanceResultsGrid.Visible = false;
                m_objBeltaraLine2.Visible = false;
                m_objShowCycleLabel.Visible = false;
                m_objBpeak.Visible = false;
                m_objCursor1ButtonPad.Visible = false;
                m_objCursor2ButtonPad.Visible = false;
                m_objCursorsLabel.Visible = false;
                m_objCursorLinkageButtonsHSControl.Visible = true;
                m_objCursorLinkageHSControl.Visible = true;
                m_objZoomCheckBox.Visible = true;

                // The size is set before InitializeSOAResultsGrid because that builder derives
                // cell sizes from the grid's current Width and Height.
                m_objHitResultsGrid.Location = new System.Drawing.Point(383, 170);
                m_objHitResultsGrid.Size = new System.Drawing.Size(180, 80);
                m_objHitResultsLabel.Location = new System.Drawing.Point(383, 150);
                m_objHitResultsLabel.Size = new System.Drawing.Size(179, 22);
                m_objHitResultsLabel.Text = "Results linked to cursors";
                // With the 180x80 size just set and 2 columns by 6 rows, cells come out 90 px wide
                // and 80/6 = 13 px high (integer division).
                InitializeSOAResultsGrid();
                
                XYConfig.Xlabel = "Voltage";
                XYConfig.Ylabel = "Current";
                XYConfig.Xunits = "V";
                XYConfig.Yunits = "A";
                // Switches the mouse pointer over the plot to a crosshair to match cursors being
                // turned on.
                m_objXYPlotGrid.Cursor = Cursors.Cross;
                XYModel.CursorOn = true;

                // Unlike UpdateResultsOnPlot, this only checks MaskEnabled; the scale comparison
                // is applied later when results arrive.
                if (PWR2App.Application.DataController.SOAConfigInterface.MaskEnabled)
                {
                    m_objSOAMaskTestResult.Visible = true;
                    m_objSOAMaskTestResultLable.Visible = true;
                }
                else
                {
                    m_objSOAMaskTestResult.Visible = false;
                    m_objSOAMaskTestResultLable.Visible = false;
                }

            }
            else if (XYModel.UpdateMeasurementSelection.Equals(interfaces.constants.Constants.INDUCTANCE))
            {
                // Inductance shows only the single-value results grid with its label; all cursor,
                // stepping and zoom controls are hidden, and cursors and zoom are turned off in
                // the model.
                m_objHitResultsGrid.Visible = false;
                m_objResultsLabel.Visible = true;
                m_objHitResultsLabel.Visible = false;
                m_objInductanceResultsGrid.Visible = true;
                m_objBeltaraLine2.Visible = false;
                m_objShowCycleLabel.Visible = false;
                m_objBpeak.Visible = false;
                m_objCursor1ButtonPad.Visible = false;
                m_objCursor2ButtonPad.Visible = false;
                m_objCursorsLabel.Visible = false;
                m_objCursorLinkageButtonsHSControl.Visible = false;
                m_objCursorLinkageHSControl.Visible = false;
                m_objZoomCheckBox.Visible = false;


                // This restores the designer geometry, because MAGNETIC_PROP moves and resizes the
                // same grid; it gives two rows of 45/2 = 22 px.
                m_objInductanceResultsGrid.Location = new System.Drawing.Point(460, 85);
                m_objInductanceResultsGrid.Size = new System.Drawing.Size(248, 45);
                m_objResultsLabel.Location = new System.Drawing.Point(460, 64);
                m_objResultsLabel.Size = new System.Drawing.Size(247, 22);
                InitializeIndutanceResultsGrid();

                // The axis captions embed the character at Unicode code point 945 between each
                // quantity and its field symbol; INDUCTANCE and IvsINTEGRALV use identical
                // captions and units.
                XYConfig.Ylabel = "∫Voltage ( ∫ V "+Char.ConvertFromUtf32(945)+" B )";
                XYConfig.Xlabel = "Current ( I "+Char.ConvertFromUtf32(945)+" H )";
                XYConfig.Yunits = "Vs";
                XYConfig.Xunits = "A";
                // Turning zoom off here, as well as cursors, stops any zoom left from another mode
                // applying to a plot with no cursor controls.
                XYModel.CursorOn = false;
                XYModel.ZoomOn = false;
                m_objSOAMaskTestResult.Visible = false;
                m_objSOAMaskTestResultLable.Visible = false;

            }
            else if (XYModel.UpdateMeasurementSelection.Equals(interfaces.constants.Constants.IvsINTEGRALV))
            {
                // Current against integral voltage uses the hit grid with cursor-linkage stepping
                // and zoom, like SOA, but with three rows and no mask.
                m_objInductanceResultsGrid.Visible = false;
                m_objResultsLabel.Visible = false;
                m_objHitResultsLabel.Visible = true;
                m_objHitResultsGrid.Visible = true;
                m_objBeltaraLine2.Visible = false;
                m_objShowCycleLabel.Visible = false;
                m_objBpeak.Visible = false;
                m_objCursor1ButtonPad.Visible = false;
                m_objCursor2ButtonPad.Visible = false;
                m_objCursorsLabel.Visible = false;
                m_objCursorLinkageButtonsHSControl.Visible = true;
                m_objCursorLinkageHSControl.Visible = true;
                m_objZoomCheckBox.Visible = true;

                // Geometry is set before InitializeHitResultsGrid: 180x60 with 3 rows gives 20 px
                // rows and 90 px columns.
                m_objHitResultsGrid.Location = new System.Drawing.Point(383, 189);
                m_objHitResultsGrid.Size = new System.Drawing.Size(180, 60);
                m_objHitResultsLabel.Location = new System.Drawing.Point(383, 167);
                m_objHitResultsLabel.Size = new System.Drawing.Size(179, 22);
                InitializeHitResultsGrid();

                XYConfig.Ylabel = "∫Voltage ( ∫ V "+Char.ConvertFromUtf32(945)+" B )";
                XYConfig.Xlabel = "Current ( I "+Char.ConvertFromUtf32(945)+" H )";
                XYConfig.Yunits = "Vs";
                XYConfig.Xunits = "A";
                m_objXYPlotGrid.Cursor = Cursors.Cross;
                XYModel.CursorOn = true;
                m_objSOAMaskTestResult.Visible = false;
                m_objSOAMaskTestResultLable.Visible = false;

            }
            else if (XYModel.UpdateMeasurementSelection.Equals(interfaces.constants.Constants.MAGNETIC_PROP))
            {
                // Magnetic properties shows both grids side by side, the Bpeak toggle and the
                // Cursor1/Cursor2 pads; the hit-stepping controls and zoom are hidden.
                m_objInductanceResultsGrid.Visible = true;
                m_objResultsLabel.Visible = true;
                m_objHitResultsLabel.Visible = true;
                m_objHitResultsGrid.Visible = true;
                m_objBeltaraLine2.Visible = true;
                m_objCursorLinkageButtonsHSControl.Visible = false;
                m_objCursorLinkageHSControl.Visible = false;
                m_objShowCycleLabel.Visible = true;
                m_objBpeak.Visible = true;
                m_objCursor1ButtonPad.Visible = true;
                m_objCursor2ButtonPad.Visible = true;
                m_objCursorsLabel.Visible = true;
                // The Cursors label (x 446 to 500) overlaps the Cursor2 pad (from x 491), which
                // the designer z-order put frontmost, so the label is raised to stay readable.
                m_objCursorsLabel.BringToFront();
                m_objZoomCheckBox.Visible = false;

                m_objHitResultsGrid.Location = new System.Drawing.Point(383, 193);
                m_objHitResultsGrid.Size = new System.Drawing.Size(180, 60);
                m_objHitResultsLabel.Location = new System.Drawing.Point(383, 170);
                m_objHitResultsLabel.Size = new System.Drawing.Size(179, 22);
                m_objHitResultsLabel.Text = "Results linked to cursors";

                // The grid is resized before being rebuilt: 176x100 with 2 columns by 6 rows gives
                // 88 px columns and 16 px rows.
                m_objInductanceResultsGrid.Size = new System.Drawing.Size(176, 100);
                m_objInductanceResultsGrid.Location = new System.Drawing.Point(589, 86);
                m_objResultsLabel.Location = new System.Drawing.Point(589, 64);
                m_objResultsLabel.Size = new System.Drawing.Size(175, 22);
                // Both grids are rebuilt so their row labels match the eight
                // MagneticPropertyResultValue slots written by UpdateResultsOnPlot.
                InitializeMagneticPropertiesCursorResultsGrid();
                InitializeMagneticPropertiesResultsGrid();

                XYConfig.Xlabel = "Field Intensity ( H )";
                XYConfig.Ylabel = "Flux Density ( B )";
                XYConfig.Xunits = "AT/m";
                XYConfig.Yunits = "Tesla";
                m_objXYPlotGrid.Cursor = Cursors.Cross;
                XYModel.CursorOn = true;
                m_objSOAMaskTestResult.Visible = false;
                m_objSOAMaskTestResultLable.Visible = false;
                // Selects cursor 1 as the active cursor each time this mode is entered.
                XYModel.CursorNumber = 1;
            }
        }

        /// <summary>
        /// Rebuilds the results grid as 2x2 for inductance. Row 0 is collapsed to 1 px, column 0 of
        /// row 1 holds the label and column 1 holds the value, so a single visible value cell
        /// remains, pre-filled with "0.0".
        /// </summary>
        private void InitializeIndutanceResultsGrid()
        {

            // The null check guards against the field not yet being created.
            if (m_objInductanceResultsGrid != null)
            {
                int l_iXAxisValueCount = 2;
                int l_iYAxisValueCount = 2;
                m_objInductanceResultsGrid.RowsCount = l_iYAxisValueCount;
                m_objInductanceResultsGrid.ColumnsCount = l_iXAxisValueCount;

                Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common visual =
                    new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common();
                m_objInductanceResultsGrid.BorderStyle = BorderStyle.None;
                // Width and height are split evenly with integer division; any leftover pixels
                // stay unused (45 px over 2 rows gives 22 px each, 1 px spare).
                int cw = m_objInductanceResultsGrid.Width / l_iXAxisValueCount;
                int ch = m_objInductanceResultsGrid.Height / l_iYAxisValueCount;
                for (int i = 0; i < m_objInductanceResultsGrid.ColumnsCount; ++i)
                {
                    m_objInductanceResultsGrid.Columns[i].Width = cw;
                    for (int j = 0; j < m_objInductanceResultsGrid.RowsCount; ++j)
                    {
                        m_objInductanceResultsGrid.Rows[j].Height = ch;
                        // Every cell is replaced with a fresh non-editable text cell, so values
                        // written in a previous mode are discarded.
                        m_objInductanceResultsGrid[j, i] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
                        m_objInductanceResultsGrid[j, i].VisualModel =
                            new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                        m_objInductanceResultsGrid[j, i].DataModel =
                            new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(String));
                        m_objInductanceResultsGrid[j, i].DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.None;
                        m_objInductanceResultsGrid[j, i].Value = "0.0";
                        m_objInductanceResultsGrid[j, i].VisualModel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                        m_objInductanceResultsGrid[j, i].Select = false;
                    }
                }
                // Row 0 is shrunk to 1 px, leaving it an invisible spacer; that is why labels and
                // values start at row index 1.
                m_objInductanceResultsGrid.Rows[0].Height = 1;
                m_objInductanceResultsGrid[1, 0].Value = "Inductance";
                m_objInductanceResultsGrid.Refresh();
            }
        }
        /// <summary>
        /// Rebuilds the results grid as 6 rows by 2 columns for magnetic properties: a 1 px spacer
        /// row plus five labelled value rows, sized from whatever Width/Height the caller set.
        /// </summary>
        private void InitializeMagneticPropertiesResultsGrid()
        {

            if (m_objInductanceResultsGrid != null)
            {
                int l_iXAxisValueCount = 2;
                int l_iYAxisValueCount = 6;
                m_objInductanceResultsGrid.RowsCount = l_iYAxisValueCount;
                m_objInductanceResultsGrid.ColumnsCount = l_iXAxisValueCount;

                Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common visual =
                    new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common();
                m_objInductanceResultsGrid.BorderStyle = BorderStyle.None;
                int cw = m_objInductanceResultsGrid.Width / l_iXAxisValueCount;
                // For the 176x100 size set by ShowHideControls this gives 88 px columns and 16 px
                // rows before row 0 is collapsed.
                int ch = m_objInductanceResultsGrid.Height / l_iYAxisValueCount;
                for (int i = 0; i < m_objInductanceResultsGrid.ColumnsCount; ++i)
                {
                    m_objInductanceResultsGrid.Columns[i].Width = cw;
                    for (int j = 0; j < m_objInductanceResultsGrid.RowsCount; ++j)
                    {
                        m_objInductanceResultsGrid.Rows[j].Height = ch;
                        m_objInductanceResultsGrid[j, i] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
                        m_objInductanceResultsGrid[j, i].VisualModel =
                            new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                        m_objInductanceResultsGrid[j, i].DataModel =
                            new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(String));
                        m_objInductanceResultsGrid[j, i].DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.None;
                        m_objInductanceResultsGrid[j, i].Value = "0.0";
                        m_objInductanceResultsGrid[j, i].VisualModel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                        m_objInductanceResultsGrid[j, i].Select = false;
                    }
                }
                // The label order must match MagneticPropertyResultValue[0..4] in
                // UpdateResultsOnPlot: Bpeak, Br, Hc, Hmax, I-ripple.
                m_objInductanceResultsGrid.Rows[0].Height = 1;
                m_objInductanceResultsGrid[1, 0].Value = "Bpeak";
                m_objInductanceResultsGrid[2, 0].Value = "Br";
                m_objInductanceResultsGrid[3, 0].Value = "Hc";
                m_objInductanceResultsGrid[4, 0].Value = "Hmax";
                m_objInductanceResultsGrid[5, 0].Value = "I-ripple";
                m_objInductanceResultsGrid.Refresh();
            }
        }
        /// <summary>
        /// Rebuilds the hit grid as 4 rows for the magnetic-property cursor deltas, ΔB, ΔH and
        /// Permeability, filled from MagneticPropertyResultValue[5..7].
        /// </summary>
        private void InitializeMagneticPropertiesCursorResultsGrid()
        {

            if (m_objHitResultsGrid != null)
            {
                // The try block spans both the cell rebuild and the labels, so an exception writes
                // to the console and leaves the grid partly built without labels rather than
                // propagating.
                try
                {
                    int l_iXAxisValueCount = 2;
                    int l_iYAxisValueCount = 4;
                    m_objHitResultsGrid.RowsCount = l_iYAxisValueCount;
                    m_objHitResultsGrid.ColumnsCount = l_iXAxisValueCount;

                    Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common visual =
                        new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common();
                    m_objHitResultsGrid.BorderStyle = BorderStyle.None;
                    int cw = m_objHitResultsGrid.Width / l_iXAxisValueCount;
                    int ch = m_objHitResultsGrid.Height / l_iYAxisValueCount;
                    for (int i = 0; i < m_objHitResultsGrid.ColumnsCount; ++i)
                    {
                        m_objHitResultsGrid.Columns[i].Width = cw;
                        for (int j = 0; j < m_objHitResultsGrid.RowsCount; ++j)
                        {
                            m_objHitResultsGrid.Rows[j].Height = ch;
                            m_objHitResultsGrid[j, i] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
                            m_objHitResultsGrid[j, i].VisualModel =
                                new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                            m_objHitResultsGrid[j, i].DataModel =
                                new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(String));
                            m_objHitResultsGrid[j, i].DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.None;
                            m_objHitResultsGrid[j, i].Value = "0.0";
                            m_objHitResultsGrid[j, i].VisualModel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                            m_objHitResultsGrid[j, i].Select = false;
                        }
                    }
                    m_objHitResultsGrid.Rows[0].Height = 1;
                    m_objHitResultsGrid[1, 0].Value = "Δ" + "B";
                    m_objHitResultsGrid[2, 0].Value = "Δ" + "H";
                    m_objHitResultsGrid[3, 0].Value = "Permeability";
                    m_objHitResultsGrid.Refresh();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }
        }

        /// <summary>
        /// Rebuilds the hit grid as 6 rows for SOA: the spacer row plus Voltage, Current, Power,
        /// Mean Power and Std.Dev, matching ResultsValues[0..4].
        /// </summary>
        private void InitializeSOAResultsGrid()
        {
            if (m_objHitResultsGrid != null)
            {
                int l_iXAxisValueCount = 2;
                int l_iYAxisValueCount = 6;

                m_objHitResultsGrid.RowsCount = l_iYAxisValueCount;
                m_objHitResultsGrid.ColumnsCount = l_iXAxisValueCount;
                Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common visual =
                    new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common();
                m_objHitResultsGrid.BorderStyle = BorderStyle.None;

                int cw = m_objHitResultsGrid.Width / l_iXAxisValueCount;
                int ch = m_objHitResultsGrid.Height / l_iYAxisValueCount;
                // Only the cell loop is inside the try; the row-0 collapse and label writes after
                // the catch still run when the loop throws.
                try
                {

                    for (int i = 0; i < m_objHitResultsGrid.ColumnsCount; ++i)
                    {
                        m_objHitResultsGrid.Columns[i].Width = cw;
                        for (int j = 0; j < m_objHitResultsGrid.RowsCount; ++j)
                        {
                            m_objHitResultsGrid.Rows[j].Height = ch;
                            m_objHitResultsGrid[j, i] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
                            m_objHitResultsGrid[j, i].VisualModel =
                                new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                            m_objHitResultsGrid[j, i].DataModel =
                                new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(String));
                            m_objHitResultsGrid[j, i].DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.None;
                            m_objHitResultsGrid[j, i].Value = "0.0";
                            m_objHitResultsGrid[j, i].VisualModel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                            m_objHitResultsGrid[j, i].Select = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
                // As in the other builders, row 0 becomes a 1 px spacer and labels go into column
                // 0 of rows 1 onward.
                m_objHitResultsGrid.Rows[0].Height = 1;
                m_objHitResultsGrid[1, 0].Value = "Voltage";
                m_objHitResultsGrid[2, 0].Value = "Current";
                m_objHitResultsGrid[3, 0].Value = "Power";
                m_objHitResultsGrid[4, 0].Value = "Mean Power";
                m_objHitResultsGrid[5, 0].Value = "Std.Dev";
                m_objHitResultsGrid.Refresh();
            }
        }

        /// <summary>
        /// Rebuilds the hit grid as 3 rows for the current against integral voltage mode; the
        /// constructor also calls it, so the panel starts with this layout.
        /// </summary>
        private void InitializeHitResultsGrid()
        {
            if (m_objHitResultsGrid != null)
            {
                int l_iXAxisValueCount = 2;
                int l_iYAxisValueCount = 3;

                m_objHitResultsGrid.RowsCount = l_iYAxisValueCount;
                m_objHitResultsGrid.ColumnsCount = l_iXAxisValueCount;
                Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common visual =
                    new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common();
                m_objHitResultsGrid.BorderStyle = BorderStyle.None;

                int cw = m_objHitResultsGrid.Width / l_iXAxisValueCount;
                int ch = m_objHitResultsGrid.Height / l_iYAxisValueCount;
                for (int i = 0; i < m_objHitResultsGrid.ColumnsCount; ++i)
                {
                    m_objHitResultsGrid.Columns[i].Width = cw;
                    for (int j = 0; j < m_objHitResultsGrid.RowsCount; ++j)
                    {
                        m_objHitResultsGrid.Rows[j].Height = ch;
                        m_objHitResultsGrid[j, i] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
                        m_objHitResultsGrid[j, i].VisualModel =
                            new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
                        m_objHitResultsGrid[j, i].DataModel =
                            new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(String));
                        m_objHitResultsGrid[j, i].DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.None;
                        m_objHitResultsGrid[j, i].Value = "0.0";
                        m_objHitResultsGrid[j, i].VisualModel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                        m_objHitResultsGrid[j, i].Select = false;
                    }
                }
                // These rows receive ResultsValues[0] (Current) and [1] (∫Voltage) in
                // UpdateResultsOnPlot.
                m_objHitResultsGrid.Rows[0].Height = 1;
                m_objHitResultsGrid[1, 0].Value = "Current";
                m_objHitResultsGrid[2, 0].Value = "∫" + "Voltage";
                m_objHitResultsGrid.Refresh();
            }
        }

        /// <summary>
        /// Reacts to plot-model property changes. A measurement-selection change relays out the
        /// panel and resets the hit counter, a light-colour-mode change flips the Bpeak button
        /// text, and a cursor-number change syncs the cursor radio buttons.
        /// </summary>
        protected override void m_objXYPlotModel_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
        {
            // Control state may only be touched on the UI thread, so calls from other threads are
            // re-posted through BeginInvoke and handled later, asynchronously.
            if (this.InvokeRequired == false)
            {
                String propertyName = e.PropertyName;
                if (propertyName.Equals("UpdateMeasSelection"))
                {
                    // Layout comes first, then the display reset, which reads
                    // XYPlot.CursorArraySize and sets CurrentHitCount to 0 for the new mode.
                    ShowHideControls();
                    InitBeltaraDisplay();
                }
                else if (propertyName.Equals(Zalrotor.Scope.Applications.PWR.XYplots.XYPlotModel.LIGHT_COLOR_MODE_CHANGED))
                {
                    // The button shows the state it would switch to: "All" while light colour mode
                    // is on, "Bpeak" while it is off.
                    if (XYModel.LightColorMode)
                        this.m_objBpeak.ButtonText = m_StrShowAllCycles;
                    else
                        this.m_objBpeak.ButtonText = m_StrShowBpeakCycle;
                }
                else if (propertyName.Equals(Zalrotor.Scope.Applications.PWR.XYplots.XYPlotModel.CURSOR_NUMBER_CHANGED))
                {
                    validateCursorButtons();
                }
            }
            else
            {
                // Re-posts the same handler with the original sender and arguments; the caller
                // does not wait for it to run.
                this.BeginInvoke(new PWRPropertyChangedEventHandler(this.m_objXYPlotModel_PropertyChange), new object[] {
                                                sender,e});
            }
        }

        /// <summary>
        /// Syncs the Cursor1/Cursor2 radio buttons with XYModel.CursorNumber. It acts only when the
        /// configuration asks for a second cursor.
        /// </summary>
        private void validateCursorButtons()
        {
            // Without a second cursor, neither the pads nor the plot pointer are touched here.
            if (XYModel.XYConfigurations.SecondCursorReqd)
            {
                if (XYModel.CursorOn)
                {
                    // The radio states are rewritten only when the cursor number differs from the
                    // one last applied, e.g. 1 then 2; a repeated 2 skips straight to setting the
                    // crosshair.
                    if (m_iTempCursorNumber != this.XYModel.CursorNumber)
                    {
                        if (XYModel.CursorNumber == 1)
                        {
                            Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad l_objButtonPadCursor1 = m_objCursor1ButtonPad;
                            const string c_strCursor1 = "Cursor1";
                            // Each pad is searched for the radio button whose text matches its
                            // label, and that button is enabled and checked or unchecked; the
                            // other pad's button gets the opposite state.
                            foreach (Control c in l_objButtonPadCursor1.Controls)
                            {
                                if (c is Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)
                                {
                                    Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton l_objButtonCursor1 = (Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)c;

                                    if (l_objButtonCursor1.ButtonText.Equals(c_strCursor1))
                                    {
                                        l_objButtonCursor1.Enabled = true;
                                        l_objButtonCursor1.Checked = true;
                                    }
                                }
                            }

                            Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad l_objButtonPadCursor2 = m_objCursor2ButtonPad;
                            const string c_strCursor2 = "Cursor2";
                            foreach (Control c in l_objButtonPadCursor2.Controls)
                            {
                                if (c is Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)
                                {
                                    Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton l_objButtonCursor2 = (Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)c;

                                    if (l_objButtonCursor2.ButtonText.Equals(c_strCursor2))
                                    {
                                        l_objButtonCursor2.Enabled = true;
                                        l_objButtonCursor2.Checked = false;
                                    }
                                }
                            }
                        }
                        else if (XYModel.CursorNumber == 2)
                        {
                            Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad l_objButtonPadCursor1 = m_objCursor1ButtonPad;
                            const string c_strCursor1 = "Cursor1";
                            foreach (Control c in l_objButtonPadCursor1.Controls)
                            {
                                if (c is Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)
                                {
                                    Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton l_objButtonCursor1 = (Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)c;

                                    if (l_objButtonCursor1.ButtonText.Equals(c_strCursor1))
                                    {
                                        l_objButtonCursor1.Enabled = true;
                                        l_objButtonCursor1.Checked = false;
                                    }
                                }
                            }

                            Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad l_objButtonPadCursor2 = m_objCursor2ButtonPad;
                            const string c_strCursor2 = "Cursor2";
                            foreach (Control c in l_objButtonPadCursor2.Controls)
                            {
                                if (c is Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)
                                {
                                    Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton l_objButtonCursor2 = (Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)c;

                                    if (l_objButtonCursor2.ButtonText.Equals(c_strCursor2))
                                    {
                                        l_objButtonCursor2.Enabled = true;
                                        l_objButtonCursor2.Checked = true;
                                    }
                                }
                            }
                        }
                        // The cache is updated after either branch, so the next identical cursor
                        // number is ignored.
                        m_iTempCursorNumber = this.XYModel.CursorNumber;
                    }
                    // With cursors on, the plot pointer stays a crosshair whichever cursor is
                    // active.
                    m_objXYPlotGrid.Cursor = Cursors.Cross;
                }
                else
                {
                    // With cursors off, both radio buttons are unchecked and disabled, and the
                    // pointer goes back to the default arrow.
                    Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad l_objButtonPadCursor1 = m_objCursor1ButtonPad;
                    const string c_strCursor1 = "Cursor1";
                    foreach (Control c in l_objButtonPadCursor1.Controls)
                    {
                        if (c is Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)
                        {
                            Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton l_objButtonCursor1 = (Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)c;

                            if (l_objButtonCursor1.ButtonText.Equals(c_strCursor1))
                            {
                                l_objButtonCursor1.Checked = false;
                                l_objButtonCursor1.Enabled = false;
                            }
                        }
                    }
                    Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad l_objButtonPadCursor2 = m_objCursor2ButtonPad;
                    const string c_strCursor2 = "Cursor2";
                    foreach (Control c in l_objButtonPadCursor2.Controls)
                    {
                        if (c is Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)
                        {
                            Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton l_objButtonCursor2 = (Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)c;

                            if (l_objButtonCursor2.ButtonText.Equals(c_strCursor2))
                            {
                                l_objButtonCursor2.Checked = false;
                                l_objButtonCursor2.Enabled = false;
                            }
                        }
                    }
                    m_objXYPlotGrid.Cursor = Cursors.Default;
                }

            }
        }

        /// <summary>
        /// Handles the Link, Prev and Next buttons by name. Prev and Next step CurrentHitCount by
        /// one, re-check the buttons, then ask the model to recompute results for that hit; Link
        /// recomputes for the current hit without stepping. The display is synced at the end for
        /// any button.
        /// </summary>
        private void m_objCursorLinkageButtonsHSControl_Click(object sender, ClickArgCursorsLinkageButtonsHSControl e)
        {
            if (e.ItemName.Equals(CursorLinkageButtonsHSControl.m_strLinkButtonClick))
            {
                this.Cursor = Cursors.WaitCursor;
                // The wait cursor is shown only while the model recomputes; an exception in
                // updateCurrentResults would leave it showing.
                XYModel.updateCurrentResults(XYModel.XYPlot.CurrentHitCount);
                this.Cursor = Cursors.Default;
            }
            else if (e.ItemName.Equals(CursorLinkageButtonsHSControl.m_strPrevButtonClick))
            {
                this.Cursor = Cursors.WaitCursor;

                // No range check is made here; the limits depend on validateButtons having
                // disabled Prev at 1 and Next at the display maximum.
                XYModel.XYPlot.CurrentHitCount = XYModel.XYPlot.CurrentHitCount - 1;
                validateButtons();
                XYModel.updateCurrentResults(XYModel.XYPlot.CurrentHitCount);
                this.Cursor = Cursors.Default;
            }
            else if (e.ItemName.Equals(CursorLinkageButtonsHSControl.m_strNextButtonClick))
            {
                this.Cursor = Cursors.WaitCursor;

                XYModel.XYPlot.CurrentHitCount = XYModel.XYPlot.CurrentHitCount + 1;
                validateButtons();
                XYModel.updateCurrentResults(XYModel.XYPlot.CurrentHitCount);
                this.Cursor = Cursors.Default;
            }
            // The display is synced for every click, including names that match none of the three
            // buttons.
            m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.Value = XYModel.XYPlot.CurrentHitCount;
        }

        /// <summary>
        /// Enables or disables the stepping buttons from CurrentHitCount. With a display maximum of
        /// 5: at 5 Next is disabled, at 1 Prev is disabled, and at 0 Prev and Link are both
        /// disabled. It then copies the count into the display.
        /// </summary>
        private void validateButtons()
        {
            // Next is disabled only when the count equals the maximum exactly.
            if (XYModel.XYPlot.CurrentHitCount == m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.MaximumValue)
            {
                m_objCursorLinkageButtonsHSControl.NextButtonHandle.Enabled = false;
            }
            else
            {
                m_objCursorLinkageButtonsHSControl.NextButtonHandle.Enabled = true;
            }

            // Prev needs a count of at least 2, so stepping back can never go below 1.
            if (XYModel.XYPlot.CurrentHitCount <= 1)
            {
                m_objCursorLinkageButtonsHSControl.PrevButtonHandle.Enabled = false;
            }
            else
            {
                m_objCursorLinkageButtonsHSControl.PrevButtonHandle.Enabled = true;
            }

            // Link needs a hit selected, meaning a count of at least 1.
            if (XYModel.XYPlot.CurrentHitCount < 1)
            {
                m_objCursorLinkageButtonsHSControl.LinkButtonHandle.Enabled = false;
            }
            else
            {
                m_objCursorLinkageButtonsHSControl.LinkButtonHandle.Enabled = true;
            }
            // This keeps the display in step with the model count on every call, including each
            // repaint.
            m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.Value = XYModel.XYPlot.CurrentHitCount;
        }

        /// <summary>
        /// Runs the base painting, then re-checks the stepping buttons, so their enablement follows
        /// CurrentHitCount each time the plot grid repaints.
        /// </summary>
        protected override void m_objXYPlotGrid_Paint(object sender, PaintEventArgs e)
        {
            base.m_objXYPlotGrid_Paint(sender, e);
            validateButtons();
        }

        /// <summary>
        /// Called when the cursor data changes. It widens the display range to the cursor hit
        /// array, jumps to the last hit, and enables or disables the display and zoom box depending
        /// on whether any hits exist.
        /// </summary>
        protected override void UpdateOnCursor()
        {
            // X1 above -1 means a cursor position exists; only then is the range set to
            // 1..CursorArraySize. Otherwise the range from InitBeltaraDisplay is kept.
            if (XYModel.XYCursorData.X1 > -1)
            {
                m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.MaximumValue = XYModel.XYPlot.CursorArraySize;
                m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.MinimumValue = 1;
            }
            // The display value and the model's hit count both jump to the maximum; e.g. with 7
            // hits the count becomes 7, so Next ends up disabled and Prev enabled.
            m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.Value = m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.MaximumValue;
            XYModel.XYPlot.CurrentHitCount = (int)m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.MaximumValue;
            // A maximum of 0 means no hits, so the display and zoom box are disabled and
            // validateButtons is skipped.
            if (m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.MaximumValue == 0)
            {
                m_objCursorLinkageHSControl.BeltaraDisplayHandle.Enabled = false;
                m_objZoomCheckBox.Enabled = false;
            }
            else
            {
                m_objCursorLinkageHSControl.BeltaraDisplayHandle.Enabled = true;
                m_objZoomCheckBox.Enabled = true;
                validateButtons();
            }
        }

        /// <summary>
        /// Resets the hit-counter display for a newly selected mode: range 0..CursorArraySize in
        /// whole steps, value 0 and model count 0. The lower bound here is 0, whereas
        /// UpdateOnCursor raises it to 1 once a cursor position exists.
        /// </summary>
        private void InitBeltaraDisplay()
        {
            m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.MaximumValue = XYModel.XYPlot.CursorArraySize;
            m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.MinimumValue = 0;
            m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.Resolution = 1;
            m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.FineResolution = 1;
            m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.Units = "";
            m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.Value = 0;
            m_objCursorLinkageHSControl.BeltaraDisplayHandle.UICurrentNumericValue = 0;
            m_objCursorLinkageHSControl.BeltaraDisplayHandle.UICurrentStringValue = "0";
            m_objCursorLinkageHSControl.BeltaraDisplayHandle.UIParamIndex = 0;
            m_objCursorLinkageHSControl.BeltaraDisplayHandle.UIParamID = "extAppMgr.MPKparamName";
            // Starting at 0 means validateButtons will disable Link and Prev until a hit is
            // selected.
            XYModel.XYPlot.CurrentHitCount = 0;
            // With no hits to step through, the display and zoom box are disabled, mirroring the
            // check in UpdateOnCursor.
            if (m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.MaximumValue == 0)
            {
                m_objCursorLinkageHSControl.BeltaraDisplayHandle.Enabled = false;
                m_objZoomCheckBox.Enabled = false;
            }
            else
            {
                m_objCursorLinkageHSControl.BeltaraDisplayHandle.Enabled = true;
                m_objZoomCheckBox.Enabled = true;
            }
        }

        /// <summary>
        /// Handles the display model's ValueChangedEvent. It accepts only events from this panel's
        /// own display model and pushes a changed value into the model as both CurrentCursorIndex
        /// and CurrentHitCount. Events raised off the UI thread are ignored rather than re-posted.
        /// </summary>
        private void UpdateDisplayValueInModel(Object sender,
                                              double p_Value)
        {
            if (this.InvokeRequired == false)
            {
                if (sender != null)
                {
                    // The sender is cast directly, so a sender of another type throws
                    // InvalidCastException here.
                    Zalrotor.Scope.Applications.UI.CommonControls.PWRKnobControllerModel l_objTickettime =
                        (Zalrotor.Scope.Applications.UI.CommonControls.PWRKnobControllerModel)sender;
                    if (l_objTickettime == m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model)
                    {
                        // The int cache is compared with the raw double: 3 against 3.0 is skipped,
                        // while 3 against 3.7 goes on and stores the truncated value 3.
                        if (m_iCursorIndexValue != p_Value)
                        {
                            if (XYModel != null)
                            {
                                // The (int) cast truncates toward zero, so fractional knob values
                                // select the lower hit.
                                XYModel.CurrentCursorIndex = (int)p_Value;
                                XYModel.XYPlot.CurrentHitCount = (int)p_Value;
                                m_iCursorIndexValue = (int)p_Value;
                                validateButtons();
                            }
                        }
                    }
                }
            }
        }

        private void m_objCursor1CheckButton_Click(object sender, EventArgs e)
        {
            XYModel.CursorNumber = 1;
        }

        private void m_objCursor2CheckButton_Click(object sender, EventArgs e)
        {
            XYModel.CursorNumber = 2;
        }

        /// <summary>
        /// Chooses the light colour mode from the button's current text ("Bpeak" turns it on,
        /// anything else turns it off) and then redraws. The button text itself is changed only by
        /// the LIGHT_COLOR_MODE_CHANGED handler.
        /// </summary>
        private void m_objBpeak_Click(object sender, EventArgs e)
        {
            if (m_objBpeak.ButtonText.Equals(m_StrShowBpeakCycle))
            {
                XYModel.LightColorMode = true;
            }
            else
            {
                XYModel.LightColorMode = false;
            }
            // Redraws the plot so the chosen cycle display takes effect.
            UpdatePlot();
        }

        /// <summary>
        /// Overridable zoom toggle. It passes the currently selected hit to the model as
        /// CurrentCursorIndex before switching YTZoomOn, so the zoom uses that hit; the wait cursor
        /// is shown meanwhile.
        /// </summary>
        protected virtual void m_objZoomCheckBox_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // The display value is a double and is truncated to int when passed to the model.
            XYModel.CurrentCursorIndex = (int)m_objCursorLinkageHSControl.BeltaraDisplayHandle.Model.Value;
            XYModel.YTZoomOn = m_objZoomCheckBox.Checked;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Makes cursor 1 active in the model and sets the crosshair; any radio-button resync comes
        /// from the CURSOR_NUMBER_CHANGED handler.
        /// </summary>
        private void m_objCursor1ButtonPad_ButtonClicked(Object p_objParent, System.EventArgs e)
        {
            XYModel.CursorNumber = 1;
            m_objXYPlotGrid.Cursor = Cursors.Cross;
        }

        /// <summary>
        /// Same as the Cursor1 pad handler, but makes cursor 2 the active cursor.
        /// </summary>
        private void m_objCursor2ButtonPad_ButtonClicked(Object p_objParent, System.EventArgs e)
        {
            XYModel.CursorNumber = 2;
            m_objXYPlotGrid.Cursor = Cursors.Cross;
        }
    }
}
