/*
 * Implements an editor window for a safe-operating-area mask drawn over an XY plot. Clicks on the
 * plot grid build a polyline of pixel points that starts at the left edge. Apply or a double-click
 * closes the polyline into a fail-zone polygon, and the shared XYMaskModel checks it. The polygon,
 * the axis limits and the log/linear mode are kept on that application-wide model, while the
 * drawing goes to a bitmap that the paint handler copies onto the grid. Axis-limit controls reject
 * a max that is not above its min, the Log and Linear buttons clear the mask and redraw the grid,
 * and masks are saved to and recalled from a binary file in one fixed field order.
 */
#region NameSpaces

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beltara.util;
using Zalrotor.Scope.Applications.PWR.View;
using Zalrotor.Scope.Applications.PWR.XYplots;
using Zalrotor.Scope.Applications.PWR.XYplots.Mask;
using Zalrotor.Scope.Applications.UI;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.UI.Error;

#endregion

namespace Zalrotor.Scope.Applications.PWR.View
{
    /// <summary>
    /// The drawing state lives in instance fields (the point array, the last committed and pointer
    /// points, and the drawn and undo flags) that the mouse, undo, apply, clear and recall handlers
    /// all read and reset, so changing one handler usually means checking the others.
    /// </summary>
    public class SOAMaskEditorOCW : XYPlotFullScreenOCW
    {
        #region Construction/Finalization

        /// <summary>
        /// constructor
        /// </summary>
        public SOAMaskEditorOCW(
        )
            : base()
        {
            // The designer controls must exist before the lines below touch the save control, the
            // limit controls and the buttons.
            InitializeComponent();

            // The plot save control's data button is relabelled for mask files and its image
            // button is disabled, so its save click only leads to SaveMask.
            m_objPlotSaveControl.DataButtonHandle.ButtonText = "Mask";
            m_objPlotSaveControl.ImageButtonHandle.Enabled = false;
            m_objPlotSaveControl.DataButtonHandle.Enabled = true;
            // This attaches the limit-control handlers and loads their ranges and starting values;
            // it runs before the model's Log flag is set below.
            InitializeBeltaraDisplayObjects();
            
            // A double-click on the grid is a second way to apply the mask; the handler does
            // nothing once a mask has been drawn.
            m_XYPlotGrid.DoubleClick += new EventHandler(m_XYPlotGrid_DoubleClick);

            // Log is forced off before ClearMask and DrawGrid, so the first grid is always drawn
            // with linear spacing.
            PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.Log = false;
            ClearMask();
            DrawGrid(m_objBmpGraphics);

            // The plot panel's paint handler redraws the axis labels and the rotated Y-axis title
            // each time the panel repaints.
            m_PlotPanel.Paint += new PaintEventHandler(m_SOAMaskEditorPlotPanel_Paint);
            m_objPlotSaveControl.OnSaveButtonClick += new PlotSaveControl.SaveButtonClick(m_objPlotSaveControl_Click);
            // When the model raises SOA_MASK_RECALL, the handler loads the file named by the
            // model's MaskFilename.
            PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.PropertyChange += new PWRPropertyChangedEventHandler(MaskConfig_PropertyChanged);

        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; everything else is left to the base
            // class.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Event Handling

        #region Events

        #endregion /* Events */

        #region BeltaraControlWindowObject Event Handlers

        #region Close Button
        protected override void OnCloseButtonClick(object p_objCloseButton, EventArgs p_objEventArg)
        {
            // Closing hides the window, so its mask state survives until it is shown again, and
            // the help context goes back to the configuration page.
            this.Visible = false;
            PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.CONFIG;

        }

        #endregion /* Close Button */
        #endregion /* BeltaraControlWindowObject Event Handlers */

        #region Custom Event Handlers

        #region Mask
        /// <summary>
        /// Event Handler for the XYPlotGrid mouse down to Draw the
        /// </summary>
        /// <param name="sender">
        /// sender object
        /// </param>
        /// <param name="e">
        /// Event Arguements
        /// </param>
        /// <remarks>
        /// The steps to perform are:
        /// 1.) Grap the mouse down point
        /// 2.) WHILE mouse is down, paint a small polygon
        /// </remarks>
        protected override void m_XYPlotGrid_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicks add points only while no mask has been applied or recalled. Each accepted
            // click draws a white segment from the previous point into the bitmap and stores the
            // click in pixel coordinates.
            if (!m_MaskDrawn)
            {
                Pen pPen = new Pen((Brush)new SolidBrush(Color.White), 2f);

                current = new Point(e.X, e.Y);

                // A prev of (0,0) means no points yet. The first click then also adds a starting
                // point on the left edge at the clicked height, so a click at (120, 80) stores (0,
                // 80) and (120, 80), and the length becomes 2.
                if ((prev.X == 0) && (prev.Y == 0))
                {
                    m_MaskArrayLength = 0;
                    prev = new Point(0, e.Y);
                    m_MaskArray[m_MaskArrayLength] = prev;
                    m_MaskArrayLength++;
                }

                // The length is capped at 15 points so that ApplyMask's four closing points still
                // fit in the 20-slot array (15 + 4 = 19).
                if (m_MaskArrayLength < 15)
                {
                    m_objBmpGraphics.DrawLine(pPen, prev, current);
                    prev = current;
                    m_MaskArray[m_MaskArrayLength] = current;
                    m_MaskArrayLength++;
                }
                else
                {
                    // In stress mode the warning is skipped and the click is simply ignored.
                    if (!PWR2App.Application.InStressMode)
                    {
                        string strMsg = "Too many points defined. Ensure that you have less than 15 points. Press APPLY or CLEAR or UNDO";
                        BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;

                        notifier.ShowMessage(
                                      PWR2App.Application.PWRAppParentForm,
                                      ErrorDialogType.OKCancel,
                                      strMsg,
                                      null,
                                      ErrorIcons.Warning);
                    }
                }

                // Every click, even one rejected by the cap, refreshes the grid and enables Clear,
                // Undo and Apply.
                m_XYPlotGrid.Refresh();
                m_buttonClear.Enabled = true;
                m_buttonUndo.Enabled = true;
                m_applyButton.Enabled = true;
            }
        } // m_XYPlotGrid_MouseDown

        /// <summary>
        /// Event Handler for the XYPlotGrid mouse move to Draw the
        /// </summary>
        /// <param name="sender">
        /// sender object
        /// </param>
        /// <param name="e">
        /// Event Arguements
        /// </param>
        protected override void m_XYPlotGrid_MouseMove(object sender, MouseEventArgs e)
        {
            // Here we compute the coordinates of the Mouse Pointer
            // The logic is that we know the maximum and minimum values of
            // the X and Y Axes that was defined by the user prior to this.

            // The Coordinates are calculated as follows:
            //x = mouseX * (RightMostTermOnX-LeftMostTermOnX) / WidthOfPlotPanel + leftMostTermOnX

            //Y = (HeightOfPlotPanel - mouseY) * (TopMostTermOnY-BottomMostTermOnY) / HeightOfPlotPanel + BottomMostTermOnY

            XYMaskData xyMaskData = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData;

            // The pointer readout and the rubber-band line are only updated while a mask is being
            // drawn.
            if (!m_MaskDrawn)
            {
                if (!PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.Log)
                {
                    // Pixel Y grows downward, so HEIGHT - e.Y flips it. For example, with X from 0
                    // to 100 V and a 500-pixel width, e.X = 125 reads as 25 V.
                    XCoordinate = e.X * (xyMaskData.XMax - xyMaskData.XMin) / XYPlotConstants_Fields.WIDTH + xyMaskData.XMin;
                    YCoordinate = (XYPlotConstants_Fields.HEIGHT - e.Y) * (xyMaskData.YMax - xyMaskData.YMin) / XYPlotConstants_Fields.HEIGHT + xyMaskData.YMin;
                }
                else
                {
                    // Need to account for log coordinate, 
                    // e.Y-coordinate has to draw log coordinates.

                    XCoordinate = e.X * (Math.Log10(xyMaskData.XMax) - Math.Log10(xyMaskData.XMin)) / XYPlotConstants_Fields.WIDTH + Math.Log10(xyMaskData.XMin);
                    // In log mode the pixel is mapped linearly into log10 space and then raised
                    // back to a power of ten. For example, with X from 1 to 1000 and WIDTH 500,
                    // e.X = 250 gives 10^(250 * 3 / 500 + 0) = 10^1.5 ≈ 31.6 V. This needs XMin
                    // and YMin to be above zero, and UpdateBeltaraDisplayObjects keeps the log-mode
                    // minimums positive.
                    YCoordinate = (XYPlotConstants_Fields.HEIGHT - e.Y) * (Math.Log10(xyMaskData.YMax) - Math.Log10(xyMaskData.YMin)) / XYPlotConstants_Fields.HEIGHT + Math.Log10(xyMaskData.YMin);

                    //Converting to log space.
                    XCoordinate = Math.Pow(10, XCoordinate);
                    YCoordinate = Math.Pow(10, YCoordinate);
                }
                // The formatter turns the axis values into text; volts go on X and amps on Y.
                m_labelX.Text = "X: " + m_formatter.stringForValue(XCoordinate) + " V";
                m_labelY.Text = "Y: " + m_formatter.stringForValue(YCoordinate) + " A";

                // DrawReversibleLine inverts screen pixels, so drawing the same line again erases
                // it. This call removes the previous rubber-band line, and only when both ends
                // have been set.
                if (((moveCurrent.X != 0) || (moveCurrent.Y != 0)) &&
                     ((current.X != 0) || (current.Y != 0)))
                {
                    // Right after an undo the erase is skipped, because the grid has been
                    // repainted and the old line is already gone.
                    if ((!m_UndoMode) && (m_MaskArrayLength < 15))
                    {
                        ControlPaint.DrawReversibleLine(((Control)sender).PointToScreen(current), moveCurrent, Color.Gray);
                    }
                }

                // The undo flag lasts for exactly one move event.
                if (m_UndoMode == true)
                {
                    m_UndoMode = false;
                }

                // DrawReversibleLine works in screen coordinates, so the pointer and the anchor
                // point are both converted from control coordinates.
                moveCurrent = ((Control)sender).PointToScreen(new Point(e.X, e.Y));

                // The new rubber-band line goes from the last committed point to the pointer. It
                // is drawn only once a point exists and while more points may be added.
                if ((prev.X != 0) || (prev.Y != 0))
                {
                    if (m_MaskArrayLength < 15)
                    {
                        ControlPaint.DrawReversibleLine(((Control)sender).PointToScreen(current), moveCurrent, Color.Gray);
                    }
                }

            }
        }
        /// <summary>
        /// Event Handler for the XYPlotGrid mouse up to Draw the
        /// </summary>
        /// <param name="sender">
        /// sender object
        /// </param>
        /// <param name="e">
        /// Event Arguements
        /// </param>
        protected override void m_XYPlotGrid_MouseUp(object sender, MouseEventArgs e)
        {
            // This is override because we should not allow this.
        }

        protected override void m_XYPlotGrid_Paint(object sender, PaintEventArgs e)
        {
            // The grid is drawn again on top of the bitmap's current contents before the bitmap is
            // copied onto the control.
            DrawGrid(m_objBmpGraphics);
            e.Graphics.DrawImage(m_BmpPlot, 0, 0);
        }

        /// <summary>
        /// Draws the grid in the given graphics object
        /// </summary>
        protected override void DrawGrid(Graphics gObj)
        {
            // The grid uses a dashed gray pen, and the model's Log flag decides between evenly
            // spaced lines and decade-based lines.
            float[] strDashArrary = { 2, 2 };    // define dashed line style                     
            Pen gridPen = new Pen(Color.Gray, 1);
            gridPen.DashPattern = strDashArrary;

            if (!PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.Log)
            {
                // In linear mode 11 vertical and 11 horizontal lines divide the plot into ten
                // equal steps whatever the axis limits are.
                for (int i = 0; i <= 10; i++)    // draw vertical lines
                {
                    PointF[] strMajorGridPoints = new PointF[2];
                    strMajorGridPoints[0] = new PointF(i * (XYPlotConstants_Fields.WIDTH / 10), 0);
                    strMajorGridPoints[1] = new PointF(i * (XYPlotConstants_Fields.WIDTH / 10), XYPlotConstants_Fields.HEIGHT);
                    gObj.DrawLines(gridPen, strMajorGridPoints);
                }

                for (int j = 0; j <= 10; j++)    // draw horizontal lines
                {
                    PointF[] strMajorGridPoints = new PointF[2];
                    strMajorGridPoints[0] = new PointF(0, j * (XYPlotConstants_Fields.HEIGHT / 10));
                    strMajorGridPoints[1] = new PointF(XYPlotConstants_Fields.WIDTH, j * (XYPlotConstants_Fields.HEIGHT / 10));
                    gObj.DrawLines(gridPen, strMajorGridPoints);
                }

                return;
            }
            // In log mode the limits go into log10 space. XMin and XMax must be positive, or Log10
            // returns NaN or negative infinity.
            double dXMax = Math.Log10(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMax);
            double dXMin = Math.Log10(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMin);
            double dXPixelsPerUnit = (XYPlotConstants_Fields.WIDTH) / (dXMax - dXMin);
            // The decade loop runs from the floor of the log minimum up to, but not including, the
            // ceiling of the log maximum. For X from 1 to 1000 this gives decades 0, 1 and 2, each
            // WIDTH/3 pixels wide.
            double dXStart = (int)Math.Floor(dXMin);
            double dXEnd = (int)Math.Ceiling(dXMax);
            // Draw vertical grids.
            for (int j = ((int)dXStart); j < ((int)dXEnd); j++)
            {
                // Within decade j, lines fall at j + log10(k) for k = 1 to 10. Lines that fall
                // before the minimum get negative coordinates and are drawn off the bitmap, so
                // with XMin = 2 the k = 1 line of decade 0 does not show.
                for (int k = 1; k <= 10; k++)
                {
                    PointF[] strMajorGridPoints = new PointF[2];
                    strMajorGridPoints[0] = new PointF((float)((j + (Math.Log10(k)) - dXMin) * dXPixelsPerUnit), 0);
                    strMajorGridPoints[1] = new PointF((float)((j + (Math.Log10(k)) - dXMin) * dXPixelsPerUnit), XYPlotConstants_Fields.HEIGHT);

                    if (k == 10)
                    {
                        // Draw a solid line for each log decade
                        gObj.DrawLines(new Pen((Brush)new SolidBrush(Color.Gray)), strMajorGridPoints);
                    }
                    else
                    {
                        gObj.DrawLines(gridPen, strMajorGridPoints);
                    }
                }
            }

            // Horizontal lines use the same decade scheme, measured up from the bottom edge by
            // subtracting from HEIGHT.
            double dYMax = Math.Log10(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMax);
            double dYMin = Math.Log10(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMin);
            double dYPixelsPerUnit = (XYPlotConstants_Fields.HEIGHT) / (dYMax - dYMin);
            double dYStart = (int)Math.Floor(dYMin);
            double dYEnd = (int)Math.Ceiling(dYMax);
            // draw Horizontal Grids.
            for (int j = ((int)dYStart); j < ((int)dYEnd); j++)
            {
                for (int k = 1; k <= 10; k++)
                {
                    PointF[] strMajorGridPoints = new PointF[2];
                    strMajorGridPoints[0] = new PointF(0, XYPlotConstants_Fields.HEIGHT - ((float)((j + (Math.Log10(k)) - dYMin) * dYPixelsPerUnit)));
                    strMajorGridPoints[1] = new PointF(XYPlotConstants_Fields.WIDTH, XYPlotConstants_Fields.HEIGHT - ((float)((j + (Math.Log10(k)) - dYMin) * dYPixelsPerUnit)));

                    if (k == 10)
                    {
                        // Draw a solid line for each log decade
                        gObj.DrawLines(new Pen((Brush)new SolidBrush(Color.Gray)), strMajorGridPoints);
                    }
                    else
                    {
                        gObj.DrawLines(gridPen, strMajorGridPoints);
                    }
                }
            }
        }
        #region ContextSensitiveHelpController
        /// <summary>
        /// The Help Controller
        /// </summary>
        public override void OCWHelpInformation(out string p_strHelpFileName, out string p_ContextID)
        {
            // The help type is set to the SOA mask page before the base call fills in the output
            // file name and context ID.
            PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.SOA_MASK;
            base.OCWHelpInformation(out p_strHelpFileName, out p_ContextID);
        }
        #endregion

        #endregion /* Mask */

        #endregion /* Custom Event Handlers */

        #endregion /* Event Handling */

        #region Component Designer generated code.
        // Disabling this code because this is generated and we don't want
        // strict rules applied to it.
        #pragma warning disable
        void InitializeComponent()
        {
            this.m_labelCurrentLocation = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_labelX = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_labelY = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_labelMaskGrid = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_LogPlot = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_buttonLinearPlot = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_yMax = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_xMax = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_labelMask = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_buttonClear = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_buttonRecall = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_buttonUndo = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_applyButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_xMin = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_yMin = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_objPlotSaveControl = new Zalrotor.Scope.Applications.PWR.View.PlotSaveControl();
            this.beltaraLine3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_XYPlotCWPanel.SuspendLayout();
            this.m_XYPlotCWPanel.Caption = "SOA Mask Editor";
            this.m_XYPlotCWPanel.Controls.Add(this.beltaraLine3);
            this.m_XYPlotCWPanel.Controls.Add(this.m_objPlotSaveControl);
            this.m_XYPlotCWPanel.Controls.Add(this.m_buttonUndo);
            this.m_XYPlotCWPanel.Controls.Add(this.m_applyButton);
            this.m_XYPlotCWPanel.Controls.Add(this.m_buttonClear);
            this.m_XYPlotCWPanel.Controls.Add(this.m_buttonRecall);
            this.m_XYPlotCWPanel.Controls.Add(this.m_labelMask);
            this.m_XYPlotCWPanel.Controls.Add(this.beltaraLine1);
            this.m_XYPlotCWPanel.Controls.Add(this.m_yMax);
            this.m_XYPlotCWPanel.Controls.Add(this.m_xMax);
            this.m_XYPlotCWPanel.Controls.Add(this.m_yMin);
            this.m_XYPlotCWPanel.Controls.Add(this.m_xMin);
            this.m_XYPlotCWPanel.Controls.Add(this.m_buttonLinearPlot);
            this.m_XYPlotCWPanel.Controls.Add(this.m_LogPlot);
            this.m_XYPlotCWPanel.Controls.Add(this.m_labelMaskGrid);
            this.m_XYPlotCWPanel.Controls.Add(this.beltaraLine2);
            this.m_XYPlotCWPanel.Controls.Add(this.m_labelY);
            this.m_XYPlotCWPanel.Controls.Add(this.m_labelX);
            this.m_XYPlotCWPanel.Controls.Add(this.m_labelCurrentLocation);
            this.m_XYPlotCWPanel.Name = "m_XYPlotCWPanel";
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_labelCurrentLocation, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_labelX, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_labelY, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.beltaraLine2, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_labelMaskGrid, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_LogPlot, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_buttonLinearPlot, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_xMin, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_yMin, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_xMax, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_yMax, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.beltaraLine1, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_labelMask, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_buttonRecall, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_buttonClear, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_applyButton, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_buttonUndo, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objPlotSaveControl, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_PlotPanel, 0);
            this.m_XYPlotCWPanel.Controls.SetChildIndex(this.beltaraLine3, 0);
            // 
            // m_XYPlotGrid
            // 
            this.m_XYPlotGrid.Name = "m_XYPlotGrid";
            // 
            // m_PlotPanel
            // 
            this.m_PlotPanel.Name = "m_PlotPanel";
            // 
            // m_YMinLabel
            //
            this.m_YMinLabel.Name = "m_YMinLabel";
            // 
            // m_XMinLabel
            //
            this.m_XMinLabel.Name = "m_XMinLabel";
            // 
            // m_XMaxLabel
            //
            this.m_XMaxLabel.Name = "m_XMaxLabel";
            // 
            // m_YMaxLabel
            //
            this.m_YMaxLabel.Name = "m_YMaxLabel";
            // 
            // m_XAxisLabel
            //
            this.m_XAxisLabel.Name = "m_XAxisLabel";

            //
            // m_objCWGripper
            //
            this.m_objCWGripper.Name = "m_objCWGripper";
            // 
            // m_objOCWCloseButton
            // 
            this.m_objOCWCloseButton.Name = "m_objOCWCloseButton";
            // 
            // m_labelCurrentLocation
            // 
            this.m_labelCurrentLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelCurrentLocation.Location = new System.Drawing.Point(748, 48);
            this.m_labelCurrentLocation.Name = "m_labelCurrentLocation";
            this.m_labelCurrentLocation.Size = new System.Drawing.Size(124, 23);
            this.m_labelCurrentLocation.TabIndex = 40;
            this.m_labelCurrentLocation.Text = "CurrentLocation";
            this.m_labelCurrentLocation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_labelX
            // 
            this.m_labelX.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelX.Location = new System.Drawing.Point(704, 80);
            this.m_labelX.Name = "m_labelX";
            this.m_labelX.Size = new System.Drawing.Size(104, 23);
            this.m_labelX.TabIndex = 41;
            this.m_labelX.Text = "X:";
            this.m_labelX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_labelY
            // 
            this.m_labelY.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelY.Location = new System.Drawing.Point(816, 80);
            this.m_labelY.Name = "m_labelY";
            this.m_labelY.Size = new System.Drawing.Size(104, 23);
            this.m_labelY.TabIndex = 42;
            this.m_labelY.Text = "Y:";
            this.m_labelY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.HORIZONTAL;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SOLID;
            this.beltaraLine2.Location = new System.Drawing.Point(682, 128);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(250, 1);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 57;
            this.beltaraLine2.Visible = true;
            //
            // m_labelMaskGrid
            // 
            this.m_labelMaskGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelMaskGrid.Location = new System.Drawing.Point(718, 160);
            this.m_labelMaskGrid.Name = "m_labelMaskGrid";
            this.m_labelMaskGrid.Size = new System.Drawing.Size(184, 23);
            this.m_labelMaskGrid.TabIndex = 58;
            this.m_labelMaskGrid.Text = "Mask Grid Scale";
            this.m_labelMaskGrid.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_LogPlot
            // 
            this.m_LogPlot.BackColor = System.Drawing.Color.Transparent;
            this.m_LogPlot.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LABEL_ON;
            this.m_LogPlot.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.BELTARA_TOGGLE;
            this.m_LogPlot.ButtonText = "Log";
            this.m_LogPlot.Caption = "Label";
            this.m_LogPlot.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_LogPlot.Location = new System.Drawing.Point(736, 200);
            this.m_LogPlot.Name = "m_LogPlot";
            this.m_LogPlot.Size = new System.Drawing.Size(56, 28);
            this.m_LogPlot.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.SMALL;
            this.m_LogPlot.TabIndex = 59;
            this.m_LogPlot.Text = "PWR:SOAMaskEditor:LogPlotButton";
            this.m_LogPlot.UICurrentStringValue = null;
            this.m_LogPlot.UIParamID = null;
            this.m_LogPlot.UIParamIndex = 0;
            this.m_LogPlot.VectorImageSource = null;
            this.m_LogPlot.Click += new System.EventHandler(this.m_LogPlot_Click);
            // 
            // m_buttonLinearPlot
            // 
            this.m_buttonLinearPlot.BackColor = System.Drawing.Color.Transparent;
            this.m_buttonLinearPlot.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LABEL_ON;
            this.m_buttonLinearPlot.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.BELTARA_TOGGLE;
            this.m_buttonLinearPlot.ButtonText = "Linear";
            this.m_buttonLinearPlot.Caption = "Label";
            this.m_buttonLinearPlot.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_buttonLinearPlot.Location = new System.Drawing.Point(828, 200);
            this.m_buttonLinearPlot.Name = "m_buttonLinearPlot";
            this.m_buttonLinearPlot.Size = new System.Drawing.Size(56, 28);
            this.m_buttonLinearPlot.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.SMALL;
            this.m_buttonLinearPlot.TabIndex = 60;
            this.m_buttonLinearPlot.Text = "PWR:SOAMaskEditor:LinearPlotButton";
            this.m_buttonLinearPlot.UICurrentStringValue = null;
            this.m_buttonLinearPlot.UIParamID = null;
            this.m_buttonLinearPlot.UIParamIndex = 0;
            this.m_buttonLinearPlot.VectorImageSource = null;
            this.m_buttonLinearPlot.Click += new System.EventHandler(this.m_buttonLinearPlot_Click);
            // 
            // m_yMax
            // 
            this.m_yMax.BackColor = System.Drawing.Color.Transparent;
            this.m_yMax.Caption = "Y-Max";
            this.m_yMax.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.USER_DEFINED;
            this.m_yMax.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_yMax.IncDecButtonEnable = false;
            this.m_yMax.Location = new System.Drawing.Point(816, 320);
            this.m_yMax.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.PWR_SOAY_MaX_STEP;
            this.m_yMax.Name = "m_yMax";
            this.m_yMax.Size = new System.Drawing.Size(122, 40);
            this.m_yMax.TabIndex = 64;
            this.m_yMax.Text = "PWR:SOAMaskEditor:YMax";
            this.m_yMax.UIParamIndex = 0;
            // 
            // m_xMax
            // 
            this.m_xMax.BackColor = System.Drawing.Color.Transparent;
            this.m_xMax.Caption = "X-Max";
            this.m_xMax.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.USER_DEFINED;
            this.m_xMax.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_xMax.IncDecButtonEnable = false;
            this.m_xMax.Location = new System.Drawing.Point(816, 256);
            this.m_xMax.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.PWR_SOAX_MaX_STEP;
            this.m_xMax.Name = "m_xMax";
            this.m_xMax.Size = new System.Drawing.Size(122, 40);
            this.m_xMax.TabIndex = 63;
            this.m_xMax.Text = "PWR:SOAMaskEditor:XMax";
            this.m_xMax.UIParamIndex = 0;
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.HORIZONTAL;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SOLID;
            this.beltaraLine1.Location = new System.Drawing.Point(682, 392);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(250, 1);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 65;
            this.beltaraLine1.Visible = true;
            //
            // m_labelMask
            // 
            this.m_labelMask.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelMask.Location = new System.Drawing.Point(768, 416);
            this.m_labelMask.Name = "m_labelMask";
            this.m_labelMask.Size = new System.Drawing.Size(84, 23);
            this.m_labelMask.TabIndex = 66;
            this.m_labelMask.Text = "Mask";
            this.m_labelMask.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_buttonClear
            // 
            this.m_buttonClear.BackColor = System.Drawing.Color.Transparent;
            this.m_buttonClear.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LABEL_ON;
            this.m_buttonClear.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.BELTARA_TOGGLE;
            this.m_buttonClear.ButtonText = "Clear";
            this.m_buttonClear.Caption = "Label";
            this.m_buttonClear.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_buttonClear.Location = new System.Drawing.Point(828, 456);
            this.m_buttonClear.Name = "m_buttonClear";
            this.m_buttonClear.Size = new System.Drawing.Size(56, 28);
            this.m_buttonClear.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.SMALL;
            this.m_buttonClear.TabIndex = 68;
            this.m_buttonClear.Text = "PWR:SOAMaskEditor:ClearButton";
            this.m_buttonClear.UICurrentStringValue = null;
            this.m_buttonClear.UIParamID = null;
            this.m_buttonClear.UIParamIndex = 0;
            this.m_buttonClear.VectorImageSource = null;
            this.m_buttonClear.Click += new System.EventHandler(this.m_buttonClear_Click);
            // 
            // m_buttonRecall
            //
            this.m_buttonRecall.BackColor = System.Drawing.Color.Transparent;
            this.m_buttonRecall.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LABEL_ON;
            this.m_buttonRecall.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.BELTARA_TOGGLE;
            this.m_buttonRecall.ButtonText = "Recall";
            this.m_buttonRecall.Caption = "Label";
            this.m_buttonRecall.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_buttonRecall.Location = new System.Drawing.Point(736, 456);
            this.m_buttonRecall.Name = "m_buttonRecall";
            this.m_buttonRecall.Size = new System.Drawing.Size(56, 28);
            this.m_buttonRecall.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.SMALL;
            this.m_buttonRecall.TabIndex = 67;
            this.m_buttonRecall.Text = "PWR:SOAMaskEditor:RecallPlotButton";
            this.m_buttonRecall.UICurrentStringValue = null;
            this.m_buttonRecall.UIParamID = null;
            this.m_buttonRecall.UIParamIndex = 0;
            this.m_buttonRecall.VectorImageSource = null;
            this.m_buttonRecall.Click += new System.EventHandler(this.m_buttonRecall_Click);
            // 
            // m_buttonUndo
            //
            this.m_buttonUndo.BackColor = System.Drawing.Color.Transparent;
            this.m_buttonUndo.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LABEL_ON;
            this.m_buttonUndo.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.BELTARA_TOGGLE;
            this.m_buttonUndo.ButtonText = "Undo";
            this.m_buttonUndo.Caption = "Label";
            this.m_buttonUndo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_buttonUndo.Location = new System.Drawing.Point(828, 504);
            this.m_buttonUndo.Name = "m_buttonUndo";
            this.m_buttonUndo.Size = new System.Drawing.Size(56, 28);
            this.m_buttonUndo.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.SMALL;
            this.m_buttonUndo.TabIndex = 70;
            this.m_buttonUndo.Text = "PWR:SOAMaskEditor:UndoButton";
            this.m_buttonUndo.UICurrentStringValue = null;
            this.m_buttonUndo.UIParamID = null;
            this.m_buttonUndo.UIParamIndex = 0;
            this.m_buttonUndo.VectorImageSource = null;
            this.m_buttonUndo.Click += new System.EventHandler(this.m_buttonUndo_Click);
            // 
            // m_applyButton
            //
            this.m_applyButton.BackColor = System.Drawing.Color.Transparent;
            this.m_applyButton.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LABEL_ON;
            this.m_applyButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.BELTARA_TOGGLE;
            this.m_applyButton.ButtonText = "Apply";
            this.m_applyButton.Caption = "Label";
            this.m_applyButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_applyButton.Location = new System.Drawing.Point(736, 504);
            this.m_applyButton.Name = "m_applyButton";
            this.m_applyButton.Size = new System.Drawing.Size(56, 28);
            this.m_applyButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.SMALL;
            this.m_applyButton.TabIndex = 69;
            this.m_applyButton.Text = "PWR:SOAMaskEditor:ApplyPlotButton";
            this.m_applyButton.UICurrentStringValue = null;
            this.m_applyButton.UIParamID = null;
            this.m_applyButton.UIParamIndex = 0;
            this.m_applyButton.VectorImageSource = null;
            this.m_applyButton.Click += new System.EventHandler(this.m_applyButton_Click);
            // 
            // m_xMin
            //
            this.m_xMin.BackColor = System.Drawing.Color.Transparent;
            this.m_xMin.Caption = "X-Min";
            this.m_xMin.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.USER_DEFINED;
            this.m_xMin.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_xMin.IncDecButtonEnable = false;
            this.m_xMin.Location = new System.Drawing.Point(672, 256);
            this.m_xMin.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.PWR_SOAX_MaX_STEP;
            this.m_xMin.Name = "m_xMin";
            this.m_xMin.Size = new System.Drawing.Size(122, 40);
            this.m_xMin.TabIndex = 61;
            this.m_xMin.Text = "PWR:SOAMaskEditor:XMin";
            this.m_xMin.UIParamIndex = 0;
            // 
            // m_yMin
            //
            this.m_yMin.BackColor = System.Drawing.Color.Transparent;
            this.m_yMin.Caption = "Y-Min";
            this.m_yMin.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.USER_DEFINED;
            this.m_yMin.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_yMin.IncDecButtonEnable = false;
            this.m_yMin.Location = new System.Drawing.Point(672, 320);
            this.m_yMin.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.PWR_SOAY_MaX_STEP;
            this.m_yMin.Name = "m_yMin";
            this.m_yMin.Size = new System.Drawing.Size(122, 40);
            this.m_yMin.TabIndex = 62;
            this.m_yMin.Text = "PWR:SOAMaskEditor:YMin";
            this.m_yMin.UIParamIndex = 0;
            // 
            // m_objPlotSaveControl
            // 
            this.m_objPlotSaveControl.BackColor = System.Drawing.Color.Transparent;
            this.m_objPlotSaveControl.Location = new System.Drawing.Point(736, 632);
            this.m_objPlotSaveControl.Name = "m_objPlotSaveControl";
            this.m_objPlotSaveControl.Size = new System.Drawing.Size(152, 48);
            this.m_objPlotSaveControl.TabIndex = 73;
            // 
            // beltaraLine3
            // 
            this.beltaraLine3.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine3.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.HORIZONTAL;
            this.beltaraLine3.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SOLID;
            this.beltaraLine3.Location = new System.Drawing.Point(682, 620);
            this.beltaraLine3.Name = "beltaraLine3";
            this.beltaraLine3.Size = new System.Drawing.Size(250, 1);
            this.beltaraLine3.SQEName = "";
            this.beltaraLine3.TabIndex = 74;
            this.beltaraLine3.Visible = true;
            // 
            // SOAMaskEditorOCW
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1000, 750);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "SOAMaskEditorOCW";
            this.Text = "SOAMaskEditorOCW";
            this.m_XYPlotCWPanel.ResumeLayout(false);

        }

        #pragma warning restore
        #endregion


        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_labelCurrentLocation;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_LogPlot;
        private Applications.UI.CommonControls.PWRMPKControl m_xMax;
        private Applications.UI.CommonControls.PWRMPKControl m_yMax;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_buttonLinearPlot;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_labelMask;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_buttonRecall;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_buttonClear;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_buttonUndo;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_applyButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_labelX;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_labelY;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_labelMaskGrid;
        private Applications.UI.CommonControls.PWRMPKControl m_xMin;
        private Applications.UI.CommonControls.PWRMPKControl m_yMin;
        /// <summary>
        /// This container is disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private double m_nXCoordinate = 0;
        private double m_nYCoordinate = 0;
        /// <summary>
        /// The mask polygon in grid pixel coordinates holds 20 slots. Slots past m_MaskArrayLength
        /// stay (0,0), which is the polygon's closing top-left corner, so filling the whole array
        /// adds no extra area.
        /// </summary>
        private Point[] m_MaskArray = new Point[20];
        /// <summary>
        /// This counts the used slots, including the starting left-edge point and, after ApplyMask,
        /// the four closing points.
        /// </summary>
        private int m_MaskArrayLength = 0;
        /// <summary>
        /// This is the last committed point, and the next segment starts here. A value of (0,0)
        /// means no point has been placed.
        /// </summary>
        private Point prev = new Point(0, 0);
        /// <summary>
        /// This is the last clicked point in control coordinates, and the rubber-band line is
        /// anchored here.
        /// </summary>
        private Point current = new Point(0, 0);
        /// <summary>
        /// This is the screen position of the rubber-band line's loose end, kept so the next move
        /// can erase that line.
        /// </summary>
        private Point moveCurrent = new Point(0, 0);
        /// <summary>
        /// This becomes true once a mask is applied or recalled. From then on clicks, moves and
        /// undo are ignored until ClearMask resets it.
        /// </summary>
        private bool m_MaskDrawn = false;
        /// <summary>
        /// This skips one rubber-band erase on the first mouse move after an undo.
        /// </summary>
        private bool m_UndoMode = false;
        /// <summary>
        /// These limits are stored by the value-changed handlers and by RecallMask, and they feed
        /// ApplyMask's setXYLimits and the axis labels.
        /// </summary>
        private double m_dXMin;
        private double m_dXMax;
        private double m_dYMin;
        private double m_dYMax;
        private PlotSaveControl m_objPlotSaveControl;
        private NumberToScientificFormatter m_formatter = new NumberToScientificFormatter(4);
        private BeltaraLine beltaraLine3;
        private string error = "Max should be greater than Min.";
        /// <summary>
        /// While this is set, the value-changed handlers store new limits but skip redrawing, so
        /// the controls can be set in code without drawing many times.
        /// </summary>
        bool m_bDonotRefresh = false;
        /// <summary>
        /// This holds the filter index of the last file-open dialog.
        /// </summary>
        private int m_iSaveImageType = 0;
#endregion


        #region Format Display Strings

        /// <summary>
        /// Initializes all BeltaraDisplay Objects.
        /// </summary>
        private void InitializeBeltaraDisplayObjects()
        {
            // Event Handler for min and max value events are set here instead 
            // of the initialize components
            this.m_xMin.Model.ValueChangedEvent += new Applications.UI.CommonControls.ValueChangedDelegate(XMin_ValueChangedEvent);
            // X limits range from -40000 to 40000 V and Y limits from -40000 to 5000 A, all in
            // steps of 0.001. Each handler is attached before its Value is assigned.
            this.m_xMin.Model.MaximumValue = 40000;
            this.m_xMin.Model.MinimumValue = -40000;
            this.m_xMin.Model.Resolution = 0.001;
            this.m_xMin.Model.FineResolution = 0.001;
            this.m_xMin.Model.Units = "V";
            this.m_xMin.Model.Value = XYPlotConstants_Fields.MASK_X_MIN;

            this.m_xMax.Model.ValueChangedEvent += new Applications.UI.CommonControls.ValueChangedDelegate(xMax_ValueChangedEvent);
            this.m_xMax.Model.MaximumValue = 40000;
            this.m_xMax.Model.MinimumValue = -40000;
            this.m_xMax.Model.Resolution = 0.001;
            this.m_xMax.Model.FineResolution = 0.001;
            this.m_xMax.Model.Units = "V";
            this.m_xMax.Model.Value = XYPlotConstants_Fields.MASK_X_MAX;

            this.m_yMin.Model.ValueChangedEvent += new Applications.UI.CommonControls.ValueChangedDelegate(YMin_ValueChangedEvent);
            this.m_yMin.Model.MaximumValue = 5000;
            this.m_yMin.Model.MinimumValue = -40000;
            this.m_yMin.Model.Resolution = 0.001;
            this.m_yMin.Model.FineResolution = 0.001;
            this.m_yMin.Model.Units = "A";
            this.m_yMin.Model.Value = XYPlotConstants_Fields.MASK_Y_MIN;

            this.m_yMax.Model.ValueChangedEvent += new Applications.UI.CommonControls.ValueChangedDelegate(YMax_ValueChangedEvent);
            this.m_yMax.Model.MaximumValue = 5000;
            this.m_yMax.Model.MinimumValue = -40000;
            this.m_yMax.Model.Resolution = 0.001;
            this.m_yMax.Model.FineResolution = 0.001;
            this.m_yMax.Model.Units = "A";
            this.m_yMax.Model.Value = XYPlotConstants_Fields.MASK_Y_MAX;
        }


        /// <summary>
        /// The four controls are loaded from the model's limits first, and then only the lower
        /// bounds change with the mode.
        /// </summary>
        private void UpdateBeltaraDisplayObjects(bool bLog)
        {
            this.m_xMin.Model.Value = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMin;
            this.m_xMax.Model.Value = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMax;
            this.m_yMin.Model.Value = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMin;
            this.m_yMax.Model.Value = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMax;

            //  if it's in log plot make sure it isn't set negative
            if (bLog)
            {
                // In log mode the lower bounds become positive so that the Log10 calls in DrawGrid
                // and the mouse mapping get valid input.
                this.m_xMin.Model.MinimumValue = 0.001;
                this.m_xMax.Model.MinimumValue = 0.01;
                this.m_yMin.Model.MinimumValue = 0.001;
                this.m_yMax.Model.MinimumValue = 0.01;
            }
            else
            {
                // In linear mode all four controls go back to the -40000 lower bound.
                this.m_xMin.Model.MinimumValue = -40000;
                this.m_xMax.Model.MinimumValue = -40000;
                this.m_yMin.Model.MinimumValue = -40000;
                this.m_yMax.Model.MinimumValue = -40000;
            }
        }

        #endregion /* Format Display Strings */

        /// <summary>
        /// This shows an open dialog with the given start location and filter, and returns the
        /// chosen path, or an empty string if the user cancels.
        /// </summary>
        protected string RecallMaskFilePath(string strInitialFilePath, string p_filter)
        {
            //Configure open file dialog box
            string strSelectedFilePath = "";

            global::System.Windows.Forms.OpenFileDialog openFileDialog = new global::System.Windows.Forms.OpenFileDialog();
            openFileDialog.Title = "Open";
            openFileDialog.InitialDirectory = strInitialFilePath;
            openFileDialog.Filter = p_filter;
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            // Process open file dialog box results 
            if (openFileDialog.ShowDialog() == global::System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    strSelectedFilePath = openFileDialog.FileName;
                    // The chosen filter index (1 for MSK, 2 for all files) is recorded in
                    // m_iSaveImageType.
                    m_iSaveImageType = openFileDialog.FilterIndex;
                }

                catch (Exception ex)
                {
                    Console.WriteLine("The process failed: {0}", ex.ToString());
                }
                return strSelectedFilePath;
            }
            return "";
        }

        private void m_buttonRecall_Click(object sender, System.EventArgs e)
        {
            // The dialog opens at the default SOA mask location with an MSK filter first, and the
            // chosen path, empty on cancel, goes straight to RecallMask.
            string strFilePath = "C:\\BeltaraApplications\\DPOPWR\\SOA\\Mask\\SOA.msk";
            string filter = "MSK (*.msk)|*.msk|All files (*.*)|*.*";
            string strSelectedFilePath = RecallMaskFilePath(strFilePath, filter);

            RecallMask(strSelectedFilePath);
        }

        private void RecallMask(string p_MaskFilePath)
        {
            System.IO.FileStream fs = null;

            // Clear is enabled before the path check, so it is on even when nothing is loaded.
            m_buttonClear.Enabled = true;

            // An empty path from a cancelled dialog, or a file that does not exist, ends the
            // method without changing the mask.
            if (p_MaskFilePath == "" || System.IO.File.Exists(new System.IO.FileInfo(p_MaskFilePath).FullName) == false)
                return;

            // Redraws from the limit handlers are held back while the file's limits are loaded
            // into the controls.
            m_bDonotRefresh = true;

            try
            {
                // The file layout matches SaveMask: a Boolean log flag, the point count as a
                // double, X and Y of each point as doubles, then YMax, YMin, XMax and XMin.
                fs = new System.IO.FileStream(p_MaskFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.BinaryReader binReader = new System.IO.BinaryReader(new System.IO.BufferedStream(fs));

                //recall log/Linear type
                PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.Log = binReader.ReadBoolean();
                //update GUI
                UpdateBeltaraDisplayObjects(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.Log);

                //Recall m_MaskArrayLength
                int iPointCount = (int)binReader.ReadDouble();
                // A count below zero or above the 20-slot array is rejected before any point is
                // read, so the loop cannot write past the array.
                if (iPointCount < 0 || iPointCount > m_MaskArray.Length)
                {
                    throw new InvalidDataException("Mask file point count is out of range.");
                }
                // A fresh array drops the previous mask's points, so slots past the recalled count
                // are (0,0) again.
                m_MaskArray = new Point[m_MaskArray.Length];
                m_MaskArrayLength = iPointCount;

                //Recall m_MaskArray
                int x, y;
                for (int i = 0; i < m_MaskArrayLength; i++)
                {
                    // Points are stored as doubles but hold pixel coordinates, so casting them
                    // back to int restores the saved values.
                    x = (int)binReader.ReadDouble();
                    y = (int)binReader.ReadDouble();
                    m_MaskArray[i] = new Point(x, y);
                }

                //Recall m_dYMax
                m_dYMax = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMax = binReader.ReadDouble();
                //Recall m_dYMin
                m_dYMin = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMin = binReader.ReadDouble();
                //Recall m_dXMax
                m_dXMax = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMax = binReader.ReadDouble();
                //Recall m_dXMin
                m_dXMin = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMin = binReader.ReadDouble();

                // The recalled polygon and limits are pushed to the model, and the mask is marked
                // defined without going through ApplyMask's MaskCorrect check.
                PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.FailPolygon = m_MaskArray;
                PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.FailPolygonLength = m_MaskArrayLength;

                PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.setXYLimits(m_dXMax, m_dXMin, m_dYMax, m_dYMin);
                PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.MaskDefined = true;

                // The controls are set to the loaded limits while the refresh flag is still set,
                // so their handlers do not redraw.
                m_xMin.Model.Value = m_dXMin;
                m_xMax.Model.Value = m_dXMax;
                m_yMin.Model.Value = m_dYMin;
                m_yMax.Model.Value = m_dYMax;

                binReader.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                // On a read error the flag is cleared and the stack trace is written to the
                // console.
                m_bDonotRefresh = false;
                Console.WriteLine(ex.StackTrace);
            }
            // The fill and redraw below run whether or not the read succeeded, using whatever
            // points the array holds at that moment.
            m_objBmpGraphics.Clear(Color.Black);
            m_objBmpGraphics.FillPolygon(new SolidBrush(XYPlotConstants_Fields.FAIL_ZONE_COLOR), m_MaskArray);
            DrawGrid(m_objBmpGraphics);
            m_bDonotRefresh = false;
            m_PlotPanel.Refresh();
            // Marking the mask as drawn locks out further clicking until Clear is pressed.
            this.m_MaskDrawn = true;
            DrawGridAndMask();
            m_XYPlotGrid.Refresh();
        }

        #region Save Event Handler

        private void m_buttonClear_Click(object sender, System.EventArgs e)
        {
            // ClearMask wipes the points and bitmap, and then the controls are reloaded from the
            // model with redraws held back.
            ClearMask();
            m_bDonotRefresh = true;
            // The true argument applies the positive log-mode lower bounds to the limit controls.
            UpdateBeltaraDisplayObjects(true);
            m_bDonotRefresh = false;
            DrawGrid(m_objBmpGraphics);
            m_XYPlotGrid.Refresh();
            m_PlotPanel.Refresh();
        }

        #endregion /* Save Event Handler */

        #region Copy Event Handler

        private void m_applyButton_Click(object sender, System.EventArgs e)
        {
            // This is the same path as a double-click on the grid.
            ApplyMask();
        }

        #endregion /* Copy Event Handler */

        private void ClearMask()
        {
            // The bitmap is blanked to black before the point state is reset.
            m_objBmpGraphics.Clear(Color.Black);
            m_PlotPanel.Refresh();

            // A new 20-slot array puts every slot back to (0,0), and resetting prev makes the next
            // click start a new polyline from the left edge.
            m_MaskArray = new Point[20];
            m_MaskArrayLength = 0;
            prev = new Point(0, 0);
            current = new Point(0, 0);
            moveCurrent = new Point(0, 0);
            m_MaskDrawn = false;

            // The model is told no mask is defined, and the buttons stay off until the next click
            // enables them.
            PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.MaskDefined = false;
            m_buttonClear.Enabled = false;
            m_buttonUndo.Enabled = false;
            m_applyButton.Enabled = false;
        }

        private void ApplyMask()
        {
            // The open polyline and the current limits are stored on the model before MaskCorrect
            // is read, so the check sees the current points.
            PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.FailPolygon = m_MaskArray;
            PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.FailPolygonLength = m_MaskArrayLength;
            PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.setXYLimits(m_dXMax, m_dXMin, m_dYMax, m_dYMin);

            //Below function give false return when "A single point connects more than one boundary line" is violated
            bool bIsMaskCorrect = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.MaskCorrect;

            if (bIsMaskCorrect)
            {
                // The closing points are added only for a mask that is still being drawn, so
                // applying a recalled mask again just disables the buttons.
                if (m_MaskDrawn == false)
                {
                    m_objBmpGraphics.Clear(Color.Black);
                    // Four points close the polygon: straight down from the last point to the
                    // bottom edge, then bottom-right, top-right and top-left. The left-edge start
                    // point then closes the shape, which bounds the area between the drawn line
                    // and the top and right edges.
                    m_MaskArray[m_MaskArrayLength++] = new Point(prev.X, XYPlotConstants_Fields.HEIGHT);
                    m_MaskArray[m_MaskArrayLength++] = new Point(XYPlotConstants_Fields.WIDTH, XYPlotConstants_Fields.HEIGHT);
                    m_MaskArray[m_MaskArrayLength++] = new Point(XYPlotConstants_Fields.WIDTH, 0);
                    m_MaskArray[m_MaskArrayLength++] = new Point(0, 0);
                    // The whole 20-slot array is filled; the unused (0,0) slots match the top-left
                    // closing point.
                    m_objBmpGraphics.FillPolygon(new SolidBrush(XYPlotConstants_Fields.FAIL_ZONE_COLOR), m_MaskArray);

                    DrawGrid(m_objBmpGraphics);
                    m_XYPlotGrid.Refresh();
                    m_MaskDrawn = true;

                    // The closed polygon, now with four more points, replaces the open one stored
                    // earlier, and the mask is marked defined.
                    PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.FailPolygon = m_MaskArray;
                    PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.FailPolygonLength = m_MaskArrayLength;
                    PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.MaskDefined = true;
                }
                // After a successful apply only Clear stays enabled.
                m_buttonUndo.Enabled = false;
                m_applyButton.Enabled = false;
            }
            else
            {
                if (!PWR2App.Application.InStressMode)
                {
                    string strMsg = "Make sure that the mask line segments do not intersect";
                    BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;

                    notifier.ShowMessage(
                                  PWR2App.Application.PWRAppParentForm,
                                  ErrorDialogType.OKCancel,
                                  strMsg,
                                  null,
                                  ErrorIcons.Warning);
                }
                // A rejected mask is discarded entirely, not trimmed, so the user starts drawing
                // again.
                ClearMask();
            }
        }

        private void m_buttonUndo_Click(object sender, System.EventArgs e)
        {
            // With no points there is nothing to remove, and the grid is just repainted.
            if (0 == m_MaskArrayLength)
            {
                m_XYPlotGrid.Refresh();
                return;
            }
            // Undo works only while drawing; an applied or recalled mask is left unchanged.
            if (m_MaskDrawn == false)
            {
                Pen pPen = new Pen((Brush)new SolidBrush(Color.White), 2f);
                m_objBmpGraphics.Clear(Color.Black);
                // The last point is dropped and the remaining segments are drawn again from
                // scratch onto a cleared bitmap.
                m_MaskArrayLength--;
                for (int i = 1; i < m_MaskArrayLength; i++)
                {
                    m_objBmpGraphics.DrawLine(pPen, m_MaskArray[i - 1], m_MaskArray[i]);
                }
                m_XYPlotGrid.Refresh();
                // When the count reaches zero the anchor points are reset, so the next click
                // starts again from the left edge.
                if (0 == m_MaskArrayLength)
                {
                    prev = new Point(0, 0);
                    current = new Point(0, 0);
                    moveCurrent = new Point(0, 0);
                    return;
                }
                // The new last point becomes both the segment start and the rubber-band anchor.
                prev = m_MaskArray[m_MaskArrayLength - 1];
                current = m_MaskArray[m_MaskArrayLength - 1];

                // This sets the anchor's screen position and turns on undo mode, so the next mouse
                // move draws a fresh rubber-band line without erasing first.
                moveCurrent = ((Control)sender).PointToScreen(m_MaskArray[m_MaskArrayLength - 1]);
                m_UndoMode = true;
            }
        } // m_buttonUndo_Click

        private void m_buttonSave_Click(object sender, EventArgs e)
        {

        }

        private void m_buttonClose_Click(object sender, EventArgs e)
        {
            // This hides the window without touching the help context.
            this.Visible = false;
        }

        private void m_LogPlot_Click(object sender, EventArgs e)
        {
            // Clicking Log when already in log mode returns at once, so the current mask is not
            // cleared.
            if (PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.Log == true)
                return;

            // The mode is switched before ClearMask and DrawGrid, so the grid is drawn with decade
            // spacing. The drawn points are discarded because they are pixel positions on the old
            // scale.
            PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.Log = true;
            ClearMask();
            DrawGrid(m_objBmpGraphics);
            m_bDonotRefresh = true;
            UpdateBeltaraDisplayObjects(true);
            m_bDonotRefresh = false;
            DrawGridAndMask();
            m_XYPlotGrid.Refresh();
        }

        private void m_buttonLinearPlot_Click(object sender, EventArgs e)
        {
            // Clicking Linear when already in linear mode returns at once and keeps the current
            // mask.
            if (PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.Log == false)
                return;

            PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.Log = false;
            ClearMask();
            DrawGrid(m_objBmpGraphics);
            m_bDonotRefresh = true;
            UpdateBeltaraDisplayObjects(false);
            m_bDonotRefresh = false;
            DrawGridAndMask();
            m_XYPlotGrid.Refresh();
        }

        #region Propreties

        /// <summary>
        /// This holds the pointer's X position in axis units, set by the mouse-move handler.
        /// </summary>
        public double XCoordinate
        {
            get
            {
                return m_nXCoordinate;
            }
            set
            {
                m_nXCoordinate = value;
            }
        }

        /// <summary>
        /// This holds the pointer's Y position in axis units, set by the mouse-move handler.
        /// </summary>
        public double YCoordinate
        {
            get
            {
                return m_nYCoordinate;
            }
            set
            {
                m_nYCoordinate = value;
            }
        }

        #endregion /* Properties*/

        private void m_XYPlotGrid_DoubleClick(object sender, EventArgs e)
        {
            // A double-click applies the mask only while it is still being drawn.
            if (!this.m_MaskDrawn)
                ApplyMask();
        }

        private void XMin_ValueChangedEvent(object sender, double p_absoluteValue)
        {

            // A new XMin is checked against the model's XMax and must be strictly smaller. With
            // XMax = 10, an XMin of 10 is rejected.
            if (!IsValidValue(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMax, p_absoluteValue))
            {
                DisplayError(error);
                // This is done to make sure that the scope plot reverts to original value if it is entered incorrectly
                if (this.m_xMin.Model.Value != PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMin)
                {
                    this.m_xMin.Model.Value = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMin;
                }
                return;
            }
            // An accepted value goes to both the model and the local copy that ApplyMask and the
            // axis labels read.
            PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMin = p_absoluteValue;
            this.m_dXMin = p_absoluteValue;

            // The grid and mask are redrawn only when no batch update is in progress.
            if (!m_bDonotRefresh)
            {
                DrawGridAndMask();
                m_XYPlotGrid.Refresh();
            }

        }
        private void DisplayError(string error)
        {
            // The error dialog is skipped in stress mode.
            if (!PWR2App.Application.InStressMode)
            {
                BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
                notifier.ShowMessage(
                    PWR2App.Application.PWRAppParentForm,
                    ErrorDialogType.OK,
                    error,
                    null,
                    ErrorIcons.Error);
            }

        }

        //Checks if its valid based on the parameters provided
        protected bool IsValidValue(double max, double min)
        {
            // This returns true only when max is strictly greater than min, so equal limits count
            // as invalid.
            return max > min;
        }

        private void DrawGridAndMask()
        {
            // This rebuilds the bitmap from nothing: a black background, then the fail polygon if
            // one has been applied, then the grid on top. The caller has to refresh the grid
            // control.
            m_objBmpGraphics.Clear(Color.Black);
            // Perform an undo of the BMP grid draw on the client area
            // Delete the current portion of the grid

            if (m_MaskDrawn)
            {
                m_objBmpGraphics.FillPolygon(new SolidBrush(XYPlotConstants_Fields.FAIL_ZONE_COLOR), m_MaskArray);

                DrawGrid(m_objBmpGraphics);

            }
            else
            {
                DrawGrid(m_objBmpGraphics);
            }
            // The four limit labels are refreshed so they show the new values.
            m_YMinLabel.Refresh();
            m_YMaxLabel.Refresh();
            m_XMinLabel.Refresh();
            m_XMaxLabel.Refresh();
        }

        private void xMax_ValueChangedEvent(object sender, double p_absoluteValue)
        {
            // A new XMax must be strictly greater than the model's XMin, or it is reverted in the
            // same way as XMin.
            if ((!IsValidValue(p_absoluteValue, PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMin)))
            {
                DisplayError(error);
                //Return from the BeltaraDisplayLimitedInputValue back to its original/allowed value
                if (this.m_xMax.Model.Value != PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMax)
                {
                    this.m_xMax.Model.Value = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMax;
                }
                return;
            }

            PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMax = p_absoluteValue;
            this.m_dXMax = p_absoluteValue;

            if (!m_bDonotRefresh)
            {
                DrawGridAndMask();
                m_XYPlotGrid.Refresh();
            }
        }

        private void YMin_ValueChangedEvent(object sender, double p_absoluteValue)
        {

            // A new YMin must be strictly less than the model's YMax, or it is reverted.
            if (!IsValidValue(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMax, p_absoluteValue))
            {
                DisplayError(error);
                //With wrong input, it revert back to its original/allowed value
                if (this.m_yMin.Model.Value != PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMin)
                {
                    this.m_yMin.Model.Value = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMin;
                }
                return;
            }
            PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMin = p_absoluteValue;
            this.m_dYMin = p_absoluteValue;

            if (!m_bDonotRefresh)
            {
                DrawGridAndMask();
                m_XYPlotGrid.Refresh();
            }

        }
        private void YMax_ValueChangedEvent(object sender, double p_absoluteValue)
        {
            // A new YMax must be strictly greater than the model's YMin, or it is reverted.
            if (!IsValidValue(p_absoluteValue, PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMin))
            {
                DisplayError(error);
                //With wrong input, it revert back to its original/allowed value
                if (this.m_yMax.Model.Value != PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMax)
                {
                    this.m_yMax.Model.Value = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMax;
                }
                return;
            }
            PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMax = p_absoluteValue;
            this.m_dYMax = p_absoluteValue;

            if (!m_bDonotRefresh)
            {
                DrawGridAndMask();
                m_XYPlotGrid.Refresh();
            }
        }
        /// <summary>
        /// Draws the axis annotation (max/min values with units) using the
        /// model contained by this axis object
        /// </summary>
        protected override void DrawAxisAnnotation()
        {
            string strBottomAxisAnnotation = " ";
            string strLeftAxisAnnotation = " ";

            //Output OCW axis annotation
            m_formatter.setValueToConvert(m_dYMin);
            m_YMinLabel.Text = m_formatter.stringForValue();
            m_formatter.setValueToConvert(m_dXMin);
            m_XMinLabel.Text = m_formatter.stringForValue();
            m_formatter.setValueToConvert(m_dXMax);
            m_XMaxLabel.Text = m_formatter.stringForValue();
            m_formatter.setValueToConvert(m_dYMax);
            m_YMaxLabel.Text = m_formatter.stringForValue();

            strBottomAxisAnnotation = "Voltage (Volts)";
            strLeftAxisAnnotation = "Current (A)";

            // Only the bottom axis title goes into a label; the current title is drawn by hand
            // below because it has to be vertical.
            m_XAxisLabel.Text = strBottomAxisAnnotation;

            //This routine is written to draw the Y-axis annotation vertically in the form 
            //of a string.
            Graphics MaskEditorGraphics1 = m_PlotPanel.CreateGraphics();
            // The plot panel is painted directly, and it is cleared to white each time before the
            // title is drawn.
            MaskEditorGraphics1.Clear(Color.White);
            // The origin moves to (15, 470) and the axes rotate by -90 degrees, so the text reads
            // from bottom to top along the left side.
            MaskEditorGraphics1.TranslateTransform(15, 470);
            MaskEditorGraphics1.RotateTransform(-90);
            Font fnRotated = new Font("Arial", 9.75f, FontStyle.Bold,
                GraphicsUnit.Point, ((byte)(0)));
            MaskEditorGraphics1.DrawString(strLeftAxisAnnotation, fnRotated, System.Drawing.Brushes.DarkBlue, 0, 0);
            MaskEditorGraphics1.ResetTransform();
        }

        private void m_SOAMaskEditorPlotPanel_Paint(object sender, PaintEventArgs e)
        {
            // The axis text is drawn again on every paint of the plot panel.
            DrawAxisAnnotation();
        }

        private void m_objPlotSaveControl_Click(object obj, ClickArgPlotSavePanel e)
        {
            string strFilePath = "C:\\BeltaraApplications\\DPOPWR\\SOA\\Mask\\SOA.msk";
            string filter = "MSK (*.msk)|*.msk|All files (*.*)|*.*";

            // The path chosen in the save dialog goes straight to SaveMask, with the same default
            // location and filter as Recall.
            string strSelectedFilePath = SaveFilePath(strFilePath, filter);
            SaveMask(strSelectedFilePath);
        }

        private void SaveMask(string p_maskFilePath)
        {
            System.IO.FileStream fs = null;
            try
            {
                // FileMode.Create replaces any existing file. An empty path makes the FileStream
                // constructor throw, and the catch below handles it.
                fs = new System.IO.FileStream(p_maskFilePath, System.IO.FileMode.Create);
                System.IO.BinaryWriter binWriter = new System.IO.BinaryWriter(new System.IO.BufferedStream(fs, 512000));

                //Save log or linear type
                binWriter.Write(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.Log);

                // The count and coordinates are written as doubles to match RecallMask. Before
                // Apply the count covers only the drawn points; after Apply it also covers the
                // four closing points.
                binWriter.Write(m_MaskArrayLength * 1.0); 
                for (int i = 0; i < m_MaskArrayLength; i++)
                {
                    binWriter.Write(m_MaskArray[i].X * 1.0);
                    binWriter.Write(m_MaskArray[i].Y * 1.0);
                }

                // The limits come from the model and are written in the order YMax, YMin, XMax,
                // XMin, the same order RecallMask reads them.
                binWriter.Write(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMax);   // Save m_dYMax
                binWriter.Write(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMin);   // Save m_dYMin
                binWriter.Write(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMax);   // Save m_dXMax
                binWriter.Write(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMin);   // Save m_dXMin

                binWriter.Flush();
                binWriter.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
            }
        }

        // Handles changed of MaskConfig Property
        private void MaskConfig_PropertyChanged(object sender, PWRPropertyChangedEventArgs e)
        {
            // Force method invocation on main thread
            if (!this.InvokeRequired)
            {
                // Get Property that was changed
                String strPropertyName = e.PropertyName;

                // Update on changed Property
                if (strPropertyName.Equals(XYMaskModel.SOA_MASK_RECALL)) // XYMask
                {
                    // A recall request from the model loads the file the model names, on the UI
                    // thread, because the handler calls itself again through BeginInvoke when it
                    // is raised from another thread.
                    RecallMask(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.MaskFilename);
                }
            }
            else
            {
                // Force method invocation on main thread                
                this.BeginInvoke(new PWRPropertyChangedEventHandler(this.MaskConfig_PropertyChanged), new Object[] { sender, e });
            }
        }
    }
}
