/*
 * Shows a spectrum trace in a full-screen window, with grids beside it for the measurement
 * results, the current marker and the top peaks. PSPlotModel.PSModel's PropertyChange event drives
 * most of it. Each event refreshes the grids through UpdateResults, an UPDATE_PLOT event redraws
 * the trace with Plot, and a CHANGE_MARKER event repaints the plot grid and redraws the marker
 * cross. The model singleton and the algorithm object are shared state: the vertical-scale
 * drop-down writes the same scale to both, and mouse press and release build a zoom box that the
 * model zooms into. The constructor must run InitializeComponent before the grid initializers,
 * because they size cells from the control sizes the designer code sets.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using Zalrotor.Scope.Applications.PWR.SpectralPlot;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.UI.Error;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
using Zalrotor.Scope.Applications.PWR.XYplots;
using Zalrotor.Scope.Applications.PWR.meas;
using beltara.util;

#endregion

namespace Zalrotor.Scope.Applications.PWR.View
{
	/// <summary>
	/// Overrides the base full-screen window's annotation, zoom, mouse, paint, save and help hooks,
	/// and reads its plot data from PSPlotModel.PSModel.
	/// </summary>
	public class SpectralAnalysisPlotOCW : XYPlotFullScreenOCW
	{
		#region private fields

		private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_objResutsBeltaraGrid;
		private System.Windows.Forms.Label m_objMarkerValueLabel;
		private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_objMarkerValueGrid;
		private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_ObjPrevButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objNextButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_MarkerValueBeltaraLine;
		private System.Windows.Forms.Label m_objTopPeakValues;
		private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_objPeakValuesGrid;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_objPeakValues;
		private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_objVerScaleDropDown;
		private System.Windows.Forms.Label m_objVerticalScaleLabel;
		private PlotSaveControl m_objPlotSaveControl;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_objPlotSaveBeltaraLine;
		private PlotZoomControl m_objPlotZoomControl;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The algorithm is looked up once, when the field is initialized. UpdateResults returns
		/// early when it is null, and the scale handler then changes nothing.
		/// </summary>
		SpectralAnalysisAlgorithm objSpectralAnalysisAlgo = PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.SPECTRAL_ANALYSIS) as SpectralAnalysisAlgorithm;
		/// <summary>
		/// One formatter serves every label and cell. setValueToConvert stores a value that the
		/// next stringForValue reads, so each pair must run back to back with no other formatting
		/// in between.
		/// </summary>
		private NumberToScientificFormatter m_objFormatter = new NumberToScientificFormatter(4);

		#endregion

		#region constructor

		public SpectralAnalysisPlotOCW()
		{
			// Must come first, because the grid initializers below divide the sizes set here into
			// column widths and row heights.
			InitializeComponent();
			// Only image saving is offered from this window; the data button is disabled.
			m_objPlotSaveControl.ImageButtonHandle.Enabled=true;
			m_objPlotSaveControl.DataButtonHandle.Enabled = false;
			this.m_XYPlotCWPanel.Caption = "Spectral Analysis Plot";
			InitializeResultsGrid();
			InitializeMarkerValueGrid();
			InitializePeakValuesGrid();
			m_objPlotSaveControl.OnSaveButtonClick += new PlotSaveControl.SaveButtonClick(m_objPlotSaveControl_Click);
			// Subscribing here makes PSModel_PropertyChange the path by which model changes reach
			// the trace and the result grids.
			PSPlotModel.PSModel.PropertyChange += new PWRPropertyChangedEventHandler(PSModel_PropertyChange);
			// The zoom control is given this form only after InitializeComponent has set it to
			// null.
			m_objPlotZoomControl.ZoomControlParentForm = this;
		}
		#endregion

		#region Destructor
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
		#endregion
	
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_objResutsBeltaraGrid = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
			this.m_objMarkerValueLabel = new System.Windows.Forms.Label();
			this.m_objMarkerValueGrid = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
			this.m_ObjPrevButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
			this.m_objNextButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
			this.m_MarkerValueBeltaraLine = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.m_objTopPeakValues = new System.Windows.Forms.Label();
			this.m_objPeakValuesGrid = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
			this.m_objPeakValues = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.m_objVerScaleDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
			this.m_objVerticalScaleLabel = new System.Windows.Forms.Label();
			this.m_objPlotSaveControl = new Zalrotor.Scope.Applications.PWR.View.PlotSaveControl();
			this.m_objPlotSaveBeltaraLine = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.m_objPlotZoomControl = new Zalrotor.Scope.Applications.PWR.View.PlotZoomControl();
			this.m_XYPlotCWPanel.SuspendLayout();
			// 
			// m_XYPlotCWPanel
			// 
			this.m_XYPlotCWPanel.Controls.Add(this.m_objPlotZoomControl);
			this.m_XYPlotCWPanel.Controls.Add(this.m_objPlotSaveBeltaraLine);
			this.m_XYPlotCWPanel.Controls.Add(this.m_objPlotSaveControl);
			this.m_XYPlotCWPanel.Controls.Add(this.m_objVerticalScaleLabel);
			this.m_XYPlotCWPanel.Controls.Add(this.m_objVerScaleDropDown);
			this.m_XYPlotCWPanel.Controls.Add(this.m_objPeakValues);
			this.m_XYPlotCWPanel.Controls.Add(this.m_objPeakValuesGrid);
			this.m_XYPlotCWPanel.Controls.Add(this.m_objTopPeakValues);
			this.m_XYPlotCWPanel.Controls.Add(this.m_MarkerValueBeltaraLine);
			this.m_XYPlotCWPanel.Controls.Add(this.m_objNextButton);
			this.m_XYPlotCWPanel.Controls.Add(this.m_ObjPrevButton);
			this.m_XYPlotCWPanel.Controls.Add(this.m_objMarkerValueGrid);
			this.m_XYPlotCWPanel.Controls.Add(this.m_objMarkerValueLabel);
			this.m_XYPlotCWPanel.Controls.Add(this.m_objResutsBeltaraGrid);
			this.m_XYPlotCWPanel.Name = "m_XYPlotCWPanel";
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objResutsBeltaraGrid, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objMarkerValueLabel, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objMarkerValueGrid, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_ObjPrevButton, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objNextButton, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_MarkerValueBeltaraLine, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objTopPeakValues, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objPeakValuesGrid, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objPeakValues, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objVerScaleDropDown, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objVerticalScaleLabel, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objPlotSaveControl, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objPlotSaveBeltaraLine, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objPlotZoomControl, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_PlotPanel, 0);
			// 
			// m_objResutsBeltaraGrid
			// 
			this.m_objResutsBeltaraGrid.AutoSizeMinHeight = 10;
			this.m_objResutsBeltaraGrid.AutoSizeMinWidth = 10;
			this.m_objResutsBeltaraGrid.AutoStretchColumnsToFitWidth = false;
			this.m_objResutsBeltaraGrid.AutoStretchRowsToFitHeight = false;
			this.m_objResutsBeltaraGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_objResutsBeltaraGrid.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
			this.m_objResutsBeltaraGrid.CustomSort = false;
			this.m_objResutsBeltaraGrid.GridToolTipActive = true;
			this.m_objResutsBeltaraGrid.Location = new System.Drawing.Point(694, 32);
			this.m_objResutsBeltaraGrid.Name = "m_objResutsBeltaraGrid";
			this.m_objResutsBeltaraGrid.Size = new System.Drawing.Size(232, 64);
			this.m_objResutsBeltaraGrid.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)(GridSpecialKeys.ArrowLeft | GridSpecialKeys.ArrowRight | GridSpecialKeys.AltArrowDown | GridSpecialKeys.AltArrowLeft | GridSpecialKeys.AltArrowRight | GridSpecialKeys.AltArrowUp | GridSpecialKeys.ArrowDown | GridSpecialKeys.ArrowUp | GridSpecialKeys.PageDown | GridSpecialKeys.PageUp));
			this.m_objResutsBeltaraGrid.TabIndex = 5;
			this.m_objResutsBeltaraGrid.Text = "PWR:PlotPanels:SpectralAnalysisPlotOCW:Resuts:BeltaraGrid";
			// 
			// m_objMarkerValueLabel
			// 
			this.m_objMarkerValueLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objMarkerValueLabel.Location = new System.Drawing.Point(742, 335);
			this.m_objMarkerValueLabel.Name = "m_objMarkerValueLabel";
			this.m_objMarkerValueLabel.Size = new System.Drawing.Size(136, 16);
			this.m_objMarkerValueLabel.TabIndex = 7;
			this.m_objMarkerValueLabel.Text = "Marker Value";
			this.m_objMarkerValueLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_objMarkerValueGrid
			// 
			this.m_objMarkerValueGrid.AutoSizeMinHeight = 10;
			this.m_objMarkerValueGrid.AutoSizeMinWidth = 10;
			this.m_objMarkerValueGrid.AutoStretchColumnsToFitWidth = false;
			this.m_objMarkerValueGrid.AutoStretchRowsToFitHeight = false;
			this.m_objMarkerValueGrid.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
			this.m_objMarkerValueGrid.CustomSort = false;
			this.m_objMarkerValueGrid.GridToolTipActive = true;
			this.m_objMarkerValueGrid.Location = new System.Drawing.Point(694, 359);
			this.m_objMarkerValueGrid.Name = "m_objMarkerValueGrid";
			this.m_objMarkerValueGrid.Size = new System.Drawing.Size(232, 48);
			this.m_objMarkerValueGrid.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)(GridSpecialKeys.ArrowLeft | GridSpecialKeys.ArrowRight | GridSpecialKeys.AltArrowDown | GridSpecialKeys.AltArrowLeft | GridSpecialKeys.AltArrowRight | GridSpecialKeys.AltArrowUp | GridSpecialKeys.ArrowDown | GridSpecialKeys.ArrowUp | GridSpecialKeys.PageDown | GridSpecialKeys.PageUp));
			this.m_objMarkerValueGrid.TabIndex = 8;
			this.m_objMarkerValueGrid.Text = "PWR:PlotPanels:SpectralAnalysisPlotOCW:MarkerValues:BeltaraGrid";
			// 
			// m_ObjPrevButton
			// 
			this.m_ObjPrevButton.BackColor = System.Drawing.Color.Transparent;
			this.m_ObjPrevButton.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Text;
			this.m_ObjPrevButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Normal;
			this.m_ObjPrevButton.ButtonText = "<<Prev";
			this.m_ObjPrevButton.Caption = "Label";
			this.m_ObjPrevButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_ObjPrevButton.Location = new System.Drawing.Point(736, 421);
			this.m_ObjPrevButton.Name = "m_ObjPrevButton";
			this.m_ObjPrevButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
			this.m_ObjPrevButton.Size = new System.Drawing.Size(55, 28);
			this.m_ObjPrevButton.TabIndex = 9;
			this.m_ObjPrevButton.Text = "PWR:PlotPanels:SpectralAnalysisPlotOCW:Prev:Button";
			this.m_ObjPrevButton.UICurrentStringValue = null;
			this.m_ObjPrevButton.UIParamID = null;
			this.m_ObjPrevButton.UIParamIndex = 0;
			this.m_ObjPrevButton.VectorImageSource = null;
			this.m_ObjPrevButton.Click += new System.EventHandler(this.m_ObjPrevButton_Click);
			// 
			// m_objNextButton
			// 
			this.m_objNextButton.BackColor = System.Drawing.Color.Transparent;
			this.m_objNextButton.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Text;
			this.m_objNextButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Normal;
			this.m_objNextButton.ButtonText = "Next>>";
			this.m_objNextButton.Caption = "Label";
			this.m_objNextButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_objNextButton.Location = new System.Drawing.Point(828, 421);
			this.m_objNextButton.Name = "m_objNextButton";
			this.m_objNextButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
			this.m_objNextButton.Size = new System.Drawing.Size(56, 28);
			this.m_objNextButton.TabIndex = 10;
			this.m_objNextButton.Text = "PWR:PlotPanels:SpectralAnalysisPlotOCW:Next:Button";
			this.m_objNextButton.UICurrentStringValue = null;
			this.m_objNextButton.UIParamID = null;
			this.m_objNextButton.UIParamIndex = 0;
			this.m_objNextButton.VectorImageSource = null;
			this.m_objNextButton.Click += new System.EventHandler(this.m_objNextButton_Click);
			// 
			// m_MarkerValueBeltaraLine
			// 
			this.m_MarkerValueBeltaraLine.LineColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.m_MarkerValueBeltaraLine.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.LineHorizontal;
			this.m_MarkerValueBeltaraLine.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.LEFT;
			this.m_MarkerValueBeltaraLine.Location = new System.Drawing.Point(682, 459);
			this.m_MarkerValueBeltaraLine.Name = "m_MarkerValueBeltaraLine";
			this.m_MarkerValueBeltaraLine.Size = new System.Drawing.Size(250, 3);
			this.m_MarkerValueBeltaraLine.SQEName = "PWR:PlotPanels:SpectralAnalysisPlotOCW:MarkerValue:BeltaraLine";
			this.m_MarkerValueBeltaraLine.TabIndex = 11;
			// 
			// m_objTopPeakValues
			// 
			this.m_objTopPeakValues.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objTopPeakValues.Location = new System.Drawing.Point(742, 110);
			this.m_objTopPeakValues.Name = "m_objTopPeakValues";
			this.m_objTopPeakValues.Size = new System.Drawing.Size(136, 16);
			this.m_objTopPeakValues.TabIndex = 12;
			this.m_objTopPeakValues.Text = "Top 10 Peak Values";
			this.m_objTopPeakValues.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_objPeakValuesGrid
			// 
			this.m_objPeakValuesGrid.AutoSizeMinHeight = 10;
			this.m_objPeakValuesGrid.AutoSizeMinWidth = 10;
			this.m_objPeakValuesGrid.AutoStretchColumnsToFitWidth = false;
			this.m_objPeakValuesGrid.AutoStretchRowsToFitHeight = false;
			this.m_objPeakValuesGrid.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
			this.m_objPeakValuesGrid.CustomSort = false;
			this.m_objPeakValuesGrid.GridToolTipActive = true;
			this.m_objPeakValuesGrid.Location = new System.Drawing.Point(694, 134);
			this.m_objPeakValuesGrid.Name = "m_objPeakValuesGrid";
			this.m_objPeakValuesGrid.Size = new System.Drawing.Size(232, 176);
			this.m_objPeakValuesGrid.SpecialKeys = ((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys)(GridSpecialKeys.ArrowLeft | GridSpecialKeys.ArrowRight | GridSpecialKeys.AltArrowDown | GridSpecialKeys.AltArrowLeft | GridSpecialKeys.AltArrowRight | GridSpecialKeys.AltArrowUp | GridSpecialKeys.ArrowDown | GridSpecialKeys.ArrowUp | GridSpecialKeys.PageDown | GridSpecialKeys.PageUp));
			this.m_objPeakValuesGrid.TabIndex = 13;
			this.m_objPeakValuesGrid.Text = "PWR:PlotPanels:SpectralAnalysisPlotOCW:PeakValues:BeltaraGrid";
			// 
			// m_objPeakValues
			// 
			this.m_objPeakValues.LineColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.m_objPeakValues.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.LineHorizontal;
			this.m_objPeakValues.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.LEFT;
			this.m_objPeakValues.Location = new System.Drawing.Point(682, 321);
			this.m_objPeakValues.Name = "m_objPeakValues";
			this.m_objPeakValues.Size = new System.Drawing.Size(250, 3);
			this.m_objPeakValues.SQEName = "PWR:PlotPanels:SpectralAnalysisPlotOCW:PeakValues:BeltaraLine";
			this.m_objPeakValues.TabIndex = 14;
			// 
			// m_objVerScaleDropDown
			// 
			this.m_objVerScaleDropDown.BackColor = System.Drawing.Color.Transparent;
			this.m_objVerScaleDropDown.Caption = "";
			this.m_objVerScaleDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Local;
			this.m_objVerScaleDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objVerScaleDropDown.Items = new string[] {
																"dB",
																"dBm",
																"dBu",
																"RMS",
																"Peak"};
			this.m_objVerScaleDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Local;
			this.m_objVerScaleDropDown.Location = new System.Drawing.Point(770, 501);
			this.m_objVerScaleDropDown.Name = "m_objVerScaleDropDown";
			this.m_objVerScaleDropDown.SelectedIndex = 3;
			this.m_objVerScaleDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Custom;
			this.m_objVerScaleDropDown.Size = new System.Drawing.Size(80, 22);
			this.m_objVerScaleDropDown.TabIndex = 15;
			this.m_objVerScaleDropDown.Text = "PWR:PlotPanels:SpectralAnalysisPlotOCW:VerticalScale:DropDown";
			this.m_objVerScaleDropDown.UICurrentEnum = 0;
			this.m_objVerScaleDropDown.UICurrentEnumIndex = 0;
			this.m_objVerScaleDropDown.UICurrentNumericValue = 0;
			this.m_objVerScaleDropDown.UICurrentStringValue = "";
			this.m_objVerScaleDropDown.UIParamID = null;
			this.m_objVerScaleDropDown.UIParamIndex = -1;
			this.m_objVerScaleDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_objVerScaleDropDown_ChangeString);
			// 
			// m_objVerticalScaleLabel
			// 
			this.m_objVerticalScaleLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objVerticalScaleLabel.Location = new System.Drawing.Point(742, 473);
			this.m_objVerticalScaleLabel.Name = "m_objVerticalScaleLabel";
			this.m_objVerticalScaleLabel.Size = new System.Drawing.Size(136, 15);
			this.m_objVerticalScaleLabel.TabIndex = 16;
			this.m_objVerticalScaleLabel.Text = "Vertical Scale";
			this.m_objVerticalScaleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_objPlotSaveControl
			// 
			this.m_objPlotSaveControl.BackColor = System.Drawing.Color.Transparent;
			this.m_objPlotSaveControl.Location = new System.Drawing.Point(736, 632);
			this.m_objPlotSaveControl.Name = "m_objPlotSaveControl";
			this.m_objPlotSaveControl.Size = new System.Drawing.Size(152, 48);
			this.m_objPlotSaveControl.TabIndex = 18;
			// 
			// m_objPlotSaveBeltaraLine
			// 
			this.m_objPlotSaveBeltaraLine.LineColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.m_objPlotSaveBeltaraLine.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.LineHorizontal;
			this.m_objPlotSaveBeltaraLine.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.LEFT;
			this.m_objPlotSaveBeltaraLine.Location = new System.Drawing.Point(682, 616);
			this.m_objPlotSaveBeltaraLine.Name = "m_objPlotSaveBeltaraLine";
			this.m_objPlotSaveBeltaraLine.Size = new System.Drawing.Size(250, 3);
			this.m_objPlotSaveBeltaraLine.SQEName = "";
			this.m_objPlotSaveBeltaraLine.TabIndex = 19;
			// 
			// m_objPlotZoomControl
			// 
			this.m_objPlotZoomControl.BackColor = System.Drawing.Color.Transparent;
			this.m_objPlotZoomControl.Location = new System.Drawing.Point(690, 547);
			this.m_objPlotZoomControl.Name = "m_objPlotZoomControl";
			this.m_objPlotZoomControl.Size = new System.Drawing.Size(240, 56);
			this.m_objPlotZoomControl.TabIndex = 21;
			this.m_objPlotZoomControl.XYModel = null;
			this.m_objPlotZoomControl.ZoomControlParentForm = null;
			this.m_objPlotZoomControl.Click += new System.EventHandler(this.m_objPlotZoomControl_Click);
			// 
			// m_XYPlotGrid
			// 
			this.m_XYPlotGrid.Name = "m_XYPlotGrid";
			// 
			// SpectralAnalysisPlotOCW
			// 
			this.m_PlotPanel.Name = "m_PlotPanel";
			this.m_YMinLabel.Name = "m_YMinLabel";
			this.m_XMinLabel.Name = "m_XMinLabel";
			this.m_XMaxLabel.Name = "m_XMaxLabel";
			this.m_YMaxLabel.Name = "m_YMaxLabel";
			this.m_XAxisLabel.Name = "m_XAxisLabel";
			this.m_objCWGripper.Name = "m_objCWGripper";
			this.m_objOCWCloseButton.Name = "m_objOCWCloseButton";
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1000, 750);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "SpectralAnalysisPlotOCW";
			this.m_XYPlotCWPanel.ResumeLayout(false);
		}
		#endregion

		#region protected Methods

		/// <summary>
		/// Draws 11 dashed gray lines each way, cutting the area into ten divisions, which matches
		/// the "/ div" values built in DrawAxisAnnotation.
		/// </summary>
		protected void DrawGrid (Graphics gObj)
		{
			float[] dashPattern;
			dashPattern = new float[2];
			dashPattern[0] = 2.0F; //Line
			dashPattern[1] = 2.0F; // Space between lines
			Pen lightGray = new Pen(Color.Gray,1);
			lightGray.DashPattern = dashPattern;

			//Vertical Lines
			for (int b = 0; b <= 10 ; b++) 
			{
				// The step is divided before the multiply. With integer constants it truncates: a
				// width of 575 gives 57 per step and a last line at 570.
				PointF[] pf = {new PointF(b * (XYPlotConstants_Fields.WIDTH / 10),0), 
								  new PointF(b * (XYPlotConstants_Fields.WIDTH / 10),XYPlotConstants_Fields.HEIGHT)};
				gObj.DrawLines(lightGray, pf);
			
			}
			//Horizontal Lines
			for (int a =0; a <= 10; a++) 
			{
				PointF[] pf = {new PointF(0, a * (XYPlotConstants_Fields.HEIGHT / 10)), 
								  new PointF(XYPlotConstants_Fields.WIDTH,a * (XYPlotConstants_Fields.HEIGHT / 10))};
				gObj.DrawLines(lightGray, pf);
			}
		}
		/// <summary>
		/// The corner labels show the formatted min and max. Each per-division value is a tenth of
		/// the span, so frequencies 0 to 1000 give 100 per div.
		/// </summary>
		protected override void DrawAxisAnnotation()
		{
			string xAxisLabel = " ";
			string ytAxisLabel = " ";
            
			m_objFormatter.setValueToConvert(PSPlotModel.PSModel.MinFrequency);
			m_XMinLabel.Text = m_objFormatter.stringForValue();
			
			m_objFormatter.setValueToConvert(PSPlotModel.PSModel.MaxFrequency);
			m_XMaxLabel.Text = m_objFormatter.stringForValue();

			m_objFormatter.setValueToConvert(PSPlotModel.PSModel.MinAmplitude);
			m_YMinLabel.Text = m_objFormatter.stringForValue();

			m_objFormatter.setValueToConvert(PSPlotModel.PSModel.MaxAmplitude);
			m_YMaxLabel.Text = m_objFormatter.stringForValue();

			m_objFormatter.setValueToConvert((PSPlotModel.PSModel.MaxAmplitude - PSPlotModel.PSModel.MinAmplitude) / 10 );
			string verticalscale = m_objFormatter.stringForValue();


			// The frequency per division uses the same four-digit scientific formatter.
			m_objFormatter.setValueToConvert((PSPlotModel.PSModel.MaxFrequency - PSPlotModel.PSModel.MinFrequency) / 10 );
			string horizontalscale = m_objFormatter.stringForValue();

			// Each caption takes the form label, two spaces, "[ value unit / div ]".
			xAxisLabel = PSPlotModel.PSModel.Xlabel + "  [ " + horizontalscale + " " + PSPlotModel.PSModel.Xunits + " / div ]";
			ytAxisLabel = PSPlotModel.PSModel.Ylabel + "  [ " + verticalscale + " " + PSPlotModel.PSModel.Yunits + " / div ]";

			m_XAxisLabel.Text = xAxisLabel;
			
			Graphics bmpgraph;
			// The vertical caption is painted straight onto the plot panel rather than into a
			// Label, so it lasts only until the panel next repaints.
			bmpgraph = this.m_PlotPanel.CreateGraphics();
			// Clearing wipes everything painted earlier on the panel surface, including a mouse
			// readout from ShowMouseLocation.
			bmpgraph.Clear(System.Drawing.Color.White); 
			// Moving the origin to (10, 470) and then rotating by -90 degrees makes the text run
			// bottom to top, starting at that point.
			bmpgraph.TranslateTransform(10, 470); 
			bmpgraph.RotateTransform(-90);
			Font font = new Font("Arial",9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			bmpgraph.DrawString(ytAxisLabel, font, System.Drawing.Brushes.Black, 0, 0);
			// The transform is reset so later drawing on this Graphics uses plain coordinates.
			bmpgraph.ResetTransform();
		}
		/// <summary>
		/// Acts only when zoom-in mode is off; the model then zooms out one step and the grid
		/// repaints. It is reached from the zoom control's click.
		/// </summary>
		protected override void ZoomForPlot()
		{
			if(!(PSPlotModel.PSModel.ZoomIn))
			{
				PSPlotModel.PSModel.zoomOutPlot();			
				m_XYPlotGrid.Refresh();			
			}
		}

		private void DrawMarker()
		{
			// Draws only in full-screen mode, so after the window is closed the cross is no longer
			// drawn.
			if(PSPlotModel.PSModel.FullScreen == true)
			{
				Console.WriteLine("In Draw");
				int[] Plot_Indices = PSPlotModel.PSModel.MarkerPlotIndices; 
		
				int x1 = (Plot_Indices[0]);
				// The model's Y index counts up from the bottom, so it is flipped against HEIGHT -
				// 1; index 0 becomes pixel row HEIGHT - 1. The cross arms reach 4 pixels each way.
				int y1 = (PSPlotConstants_Fields.HEIGHT - 1) - Plot_Indices[1] ;
				int x3 = x1 - 4;
				int x4 = x1 + 4;
				int y3 = y1 - 4;
				int y4 = y1 + 4;

				m_pCursorCross1 = m_XYPlotGrid.PointToScreen(new Point(x3,y3));
				m_pCursorCross2 = m_XYPlotGrid.PointToScreen(new Point(x4,y4));
				m_pCursorCross3 = m_XYPlotGrid.PointToScreen(new Point(x3,y4));
				m_pCursorCross4 = m_XYPlotGrid.PointToScreen(new Point(x4,y3));



				// DrawReversibleLine inverts the screen pixels, so drawing the same cross twice at
				// one spot erases it. The grid is invalidated on a marker change, so the following
				// repaint draws each cross on a clean surface. The coordinates are in screen space,
				// which is why each point goes through PointToScreen first.
				ControlPaint.DrawReversibleLine(m_pCursorCross1, m_pCursorCross2, Color.Red);	
				ControlPaint.DrawReversibleLine(m_pCursorCross3, m_pCursorCross4, Color.Red);

				// A second cross, shifted one pixel left, widens each stroke to two pixels.
				m_pCursorCross1 = m_XYPlotGrid.PointToScreen(new Point(x3-1,y3));
				m_pCursorCross2 = m_XYPlotGrid.PointToScreen(new Point(x4-1,y4));
				m_pCursorCross3 = m_XYPlotGrid.PointToScreen(new Point(x3-1,y4));
				m_pCursorCross4 = m_XYPlotGrid.PointToScreen(new Point(x4-1,y3));


				ControlPaint.DrawReversibleLine(m_pCursorCross1, m_pCursorCross2, Color.Red);	
				ControlPaint.DrawReversibleLine(m_pCursorCross3, m_pCursorCross4, Color.Red);

			}
		}
		/// <summary>
		/// Both zoom-box corners start at the press point. The click flag is set only while zoom-in
		/// mode is on, and MouseUp zooms only when the flag is set.
		/// </summary>
		protected override void m_XYPlotGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(true == PSPlotModel.PSModel.ZoomIn)
			{ 
				m_bXYPlotGridClick = true;
			}	
			m_iZoomBox1X = e.X;
			m_iZoomBox1Y = e.Y;
			m_iZoomBox2X = e.X;
			m_iZoomBox2Y = e.Y;			
		}
		protected override void m_XYPlotGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			String displayMessage = "Maximum zoom in limit is reached.";
			// Sorts the corners so X1 ≤ X2 and Y1 ≤ Y2 whichever way the drag went. A drag from
			// (300,200) to (100,50) stores X 100..300 and Y 50..200.
			PSPlotModel.PSModel.XYZoomData.X1 = Math.Min(m_iZoomBox1X,m_iZoomBox2X);
			PSPlotModel.PSModel.XYZoomData.X2 = Math.Max(m_iZoomBox1X,m_iZoomBox2X);

			PSPlotModel.PSModel.XYZoomData.Y1 = Math.Min(m_iZoomBox1Y,m_iZoomBox2Y);
			PSPlotModel.PSModel.XYZoomData.Y2 = Math.Max(m_iZoomBox1Y,m_iZoomBox2Y);
			
			// A box with zero width or zero height is ignored, as is one whose press came outside
			// zoom-in mode.
			if((m_iZoomBox1X != m_iZoomBox2X)&&(m_iZoomBox1Y != m_iZoomBox2Y)&& true == m_bXYPlotGridClick)
			{				
				PSPlotModel.PSModel.zoomInPlot();
			}

			// At a zoom count of five, zoom-in mode is switched off. The warning shows only if the
			// mode was already off here, the press came in zoom mode, and the application is not
			// in stress mode.
			if (PSPlotModel.PSModel.ZoomCount == 5)
			{
				// get a notifier instance
				if ((false == PSPlotModel.PSModel.ZoomIn) && (true == m_bXYPlotGridClick) && (false == PWR2App.Application.InStressMode))
				{
					BeltaraMessageNotifier objNotifier = BeltaraMessageNotifier.GetNotifier;

					objNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm, 
						ErrorDialogType.WARNING, displayMessage, null, ErrorIcons.Warning, string.Empty, string.Empty, -1, null, true);
				}
				PSPlotModel.PSModel.ZoomIn	= false;
			}
			// The flag is cleared so that a later release with no zoom-mode press does not zoom.
			m_bXYPlotGridClick				= false;
			// The reset button stays enabled while at least one zoom step is in effect.
			if (PSPlotModel.PSModel.ZoomCount > 0)
			{
				m_objPlotZoomControl.ResetButtonHandle.Enabled = true;
			}
			else
			{
				m_objPlotZoomControl.ResetButtonHandle.Enabled = false;
			}
			m_XYPlotGrid.Refresh();
		}
		/// <summary>
		/// Maps a grid pixel to data values in a straight line and paints them on the plot panel.
		/// With a width of 500 and frequencies 0 to 1000, X pixel 250 gives 500. Y is flipped, so
		/// pixel HEIGHT gives MinAmplitude and pixel 0 gives MaxAmplitude.
		/// </summary>
		protected override void ShowMouseLocation(int	XCoordinate, int YCoordinate)
		{

			Graphics objMouseGraphics = m_PlotPanel.CreateGraphics();
			// The white rectangle covers the previous readout. The new text at (450, 10) falls
			// inside it, so each update replaces the last one.
			objMouseGraphics.FillRectangle(Brushes.White,400,8,300,30);
			Font font = new Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			double X = ((XCoordinate)* (PSPlotModel.PSModel.MaxFrequency - PSPlotModel.PSModel.MinFrequency)) / (XYPlotConstants_Fields.WIDTH) + PSPlotModel.PSModel.MinFrequency;
			double Y = ((XYPlotConstants_Fields.HEIGHT - YCoordinate) * (PSPlotModel.PSModel.MaxAmplitude - PSPlotModel.PSModel.MinAmplitude))/(XYPlotConstants_Fields.HEIGHT) + PSPlotModel.PSModel.MinAmplitude;

			string sX = "X: " + m_objFormatter.stringForValue(X) + PSPlotModel.PSModel.Xunits;
			string sY = "Y: " +  m_objFormatter.stringForValue(Y) + PSPlotModel.PSModel.Yunits;
			objMouseGraphics.DrawString(sX +", " + sY, font, System.Drawing.Brushes.Black, 450, 10);
			font.Dispose();
			objMouseGraphics.Dispose();
			

		}
		protected override void m_XYPlotGrid_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.m_XYPlotGrid_MouseMove (sender, e);
		}
		/// <summary>
		/// creates a grid to show result values
		/// </summary>
		private void InitializeResultsGrid()
		{
			if(m_objResutsBeltaraGrid != null) 
			{
				int colsCount = 2;
				int rowsCount = 3;

				m_objResutsBeltaraGrid.RowsCount = rowsCount;
				m_objResutsBeltaraGrid.ColumnsCount = colsCount;
				Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common objVisModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common();

				m_objResutsBeltaraGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
				// set the column width and the row height and enable all cells in the grid
				int colWidth = m_objResutsBeltaraGrid.Width/colsCount;
				int rowHeight = m_objResutsBeltaraGrid.Height/rowsCount;

				for (int colCount = 0; colCount < m_objResutsBeltaraGrid.ColumnsCount; colCount++) 
				{
					m_objResutsBeltaraGrid.Columns[colCount].Width = colWidth;

					for(int rowCount = 0; rowCount < m_objResutsBeltaraGrid.RowsCount ; rowCount++) 
					{
						m_objResutsBeltaraGrid.Rows[rowCount].Height = rowHeight;
						// Each cell gets its own read-only string text-box data model and starts
						// at "0.0" until the first update.
						m_objResutsBeltaraGrid[rowCount, colCount] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
						m_objResutsBeltaraGrid[rowCount, colCount].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
						m_objResutsBeltaraGrid[rowCount, colCount].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(string));
						m_objResutsBeltaraGrid[rowCount, colCount].DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.Never;
						m_objResutsBeltaraGrid[rowCount,colCount].Value = "0.0";
						m_objResutsBeltaraGrid[rowCount, colCount].VisualModel.Font = new Font("Arial", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
						m_objResutsBeltaraGrid[rowCount, colCount].Select = false;						
					}
				}
				m_objResutsBeltaraGrid[0,0].Value = "Field";
				m_objResutsBeltaraGrid[0,1].Value = "Value";
				m_objResutsBeltaraGrid[1,0].Value = "RBW";
				m_objResutsBeltaraGrid[2,0].Value = "Pk-Pk";
			}
		}

		/// <summary>
		/// Two by two: row 0 holds the Frequency and Amplitude headers and row 1 holds the marker
		/// values. A 232 by 48 grid gives 116 by 24 cells.
		/// </summary>
		private void InitializeMarkerValueGrid()
		{
			if(m_objMarkerValueGrid != null) 
			{
				int colsCount = 2;
				int rowsCount = 2;

				m_objMarkerValueGrid.RowsCount = rowsCount;
				m_objMarkerValueGrid.ColumnsCount = colsCount;
				Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common objVisModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common();

				m_objMarkerValueGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
				// set the column width and the row height and enable all cells in the grid
				int colWidth = m_objMarkerValueGrid.Width/colsCount;
				int rowHeight = m_objMarkerValueGrid.Height/rowsCount;
				for (int colCount = 0; colCount < m_objMarkerValueGrid.ColumnsCount; colCount++) 
				{
					m_objMarkerValueGrid.Columns[colCount].Width = colWidth;
					
					for(int rowCount = 0; rowCount < m_objMarkerValueGrid.RowsCount ; rowCount++) 
					{
						m_objMarkerValueGrid.Rows[rowCount].Height = rowHeight;
						m_objMarkerValueGrid[rowCount, colCount] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
						m_objMarkerValueGrid[rowCount, colCount].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
						m_objMarkerValueGrid[rowCount, colCount].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(string));
						m_objMarkerValueGrid[rowCount, colCount].DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.Never;
						m_objMarkerValueGrid[rowCount,colCount].Value = "0.0";
						m_objMarkerValueGrid[rowCount,colCount].VisualModel.Font = new Font("Arial", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
						m_objMarkerValueGrid[rowCount,colCount].Select = false;
					}
				}
				m_objMarkerValueGrid[0,0].Value = "Frequency";
				m_objMarkerValueGrid[0,1].Value = "Amplitude";
			}
		}

		/// <summary>
		/// Eleven rows, a header plus ten peak rows, which matches the "Top 10" label. 176 / 11
		/// gives 16-pixel rows.
		/// </summary>
		private void InitializePeakValuesGrid()
		{
			if(m_objPeakValuesGrid != null) 
			{
				int colsCount = 2;
				int rowsCount = 11;

				m_objPeakValuesGrid.RowsCount = rowsCount;
				m_objPeakValuesGrid.ColumnsCount = colsCount;
				Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common objVisModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common();

				m_objPeakValuesGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
				// set the column width and the row height and enable all cells in the grid
				int colWidth = m_objPeakValuesGrid.Width/colsCount;
				int rowHeight = m_objPeakValuesGrid.Height/rowsCount;
				for (int colCount = 0; colCount < m_objPeakValuesGrid.ColumnsCount; colCount++) 
				{
					m_objPeakValuesGrid.Columns[colCount].Width = colWidth;
					
					for(int rowCount = 0; rowCount < m_objPeakValuesGrid.RowsCount ; rowCount++) 
					{
						m_objPeakValuesGrid.Rows[rowCount].Height = rowHeight;
						m_objPeakValuesGrid[rowCount, colCount] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
						m_objPeakValuesGrid[rowCount, colCount].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
						m_objPeakValuesGrid[rowCount, colCount].DataModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels.EditorTextBox(typeof(string));
						m_objPeakValuesGrid[rowCount, colCount].DataModel.EditableMode = Zalrotor.Scope.Applications.UI.CommonControls.Grid.EditableMode.Never;
						m_objPeakValuesGrid[rowCount,colCount].Value = "0.0";
						m_objPeakValuesGrid[rowCount,colCount].VisualModel.Font = new Font("Arial", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
						m_objPeakValuesGrid[rowCount,colCount].Select = false;
					}
				}
				// These header units are read from the model at construction. UpdateResults
				// rewrites the headers on each refresh, so a change of unit shows up.
				m_objPeakValuesGrid[0,0].Value = "Frequency (" + PSPlotModel.PSModel.Xunits + ")";
				m_objPeakValuesGrid[0,1].Value = "Amplitude (" + PSPlotModel.PSModel.Yunits + ")";
			}
		}

		/// <summary>
		/// Builds a 658-pixel square JPEG. The top-left 570 square of the plot bitmap is copied in
		/// at x = 60, then the captions and range labels are drawn around it.
		/// </summary>
		public override void SaveImageForRG(string p_strImagePath)
		{
			string xAxisLabel 	  	= " ";
			string ytAxisLabel    	= " ";
            
			m_objFormatter.setValueToConvert(PSPlotModel.PSModel.MinFrequency);
			m_XMinLabel.Text 	  	= m_objFormatter.stringForValue();
			
			m_objFormatter.setValueToConvert(PSPlotModel.PSModel.MaxFrequency);
			m_XMaxLabel.Text		= m_objFormatter.stringForValue();

			m_objFormatter.setValueToConvert(PSPlotModel.PSModel.MinAmplitude);
			m_YMinLabel.Text		= m_objFormatter.stringForValue();

			m_objFormatter.setValueToConvert(PSPlotModel.PSModel.MaxAmplitude);
			m_YMaxLabel.Text		= m_objFormatter.stringForValue();

			m_objFormatter.setValueToConvert((PSPlotModel.PSModel.MaxAmplitude - PSPlotModel.PSModel.MinAmplitude) / 10 );
			string verticalscale	= m_objFormatter.stringForValue();

			m_objFormatter.setValueToConvert((PSPlotModel.PSModel.MaxFrequency - PSPlotModel.PSModel.MinFrequency) / 10 );
			string horizontalscale 	= m_objFormatter.stringForValue();

			xAxisLabel = PSPlotModel.PSModel.Xlabel + "  [ " + horizontalscale + " " + PSPlotModel.PSModel.Xunits + " / div ]";
			ytAxisLabel = PSPlotModel.PSModel.Ylabel + "  [ " + verticalscale + " " + PSPlotModel.PSModel.Yunits + " / div ]";

			Bitmap bmp;
			bmp          = new Bitmap(658,658);
			Graphics objGraph = Graphics.FromImage(bmp);
			RectangleF rect;
			Font drawfont;

			objGraph.Clear(System.Drawing.Color.White);	
			rect = new RectangleF(0,0,570,570);
			objGraph.DrawImage(m_BmpPlot,60,0,rect,System.Drawing.GraphicsUnit.Pixel); 
			// Each transform below applies in the frame already in place, so offsets chain from
			// the previous text origin.
			objGraph.TranslateTransform(10, 470); 
			objGraph.RotateTransform(-90);
			drawfont = new Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			objGraph.DrawString(ytAxisLabel, drawfont, Brushes.DarkBlue, 0, 0);

			// Trace of the origins: the X caption lands at (210,595) after the rotation is undone,
			// YMin at (0,555), YMax at (0,5), XMin at (60,580) and XMax at (610,590).
			objGraph.TranslateTransform(-125, 200); 
			objGraph.RotateTransform(90);
			objGraph.DrawString(xAxisLabel, drawfont, Brushes.DarkBlue, 0, 0);
			objGraph.TranslateTransform(-210, -40); 
			objGraph.DrawString(m_YMinLabel.Text, drawfont, Brushes.DarkBlue, 0, 0);
			objGraph.TranslateTransform(0, -550); 
			objGraph.DrawString(m_YMaxLabel.Text, drawfont, Brushes.DarkBlue, 0, 0);
            
			objGraph.TranslateTransform(60, 575); 
			objGraph.DrawString(m_XMinLabel.Text, drawfont, Brushes.DarkBlue, 0, 0);
			objGraph.TranslateTransform(550,10); 
			objGraph.DrawString(m_XMaxLabel.Text, drawfont, Brushes.DarkBlue, 0, 0);
			objGraph.ResetTransform();
			// Saved as JPEG whatever extension the path carries.
			bmp.Save(p_strImagePath,System.Drawing.Imaging.ImageFormat.Jpeg);
		}
		#endregion

		#region private Methods

		/// <summary>
		/// Clears the target to black, draws the division grid, then joins the valid points with
		/// yellow segments. The line starts at the first peak and ends at the last peak.
		/// </summary>
		private void Plot (Graphics gObj)
		{	
			int y = 0;
			gObj.Clear(System.Drawing.Color.Black);
         
			PSPlotModel plotModel           = PSPlotModel.PSModel;
 
			int[]  xarray               = plotModel.XPlotArray;
			int[]  yarray               = plotModel.YPlotArray;
			// The polyline begins at the first peak, so the first segment runs from there to the
			// first valid column.
			int previousXFrequency      = plotModel.FirstPeakFrequency;
			int previousYAmplitude      = ((PSPlotConstants_Fields.HEIGHT - 1) - plotModel.FirstPeakAmplitude);
			// a heuristic value
			int MaxValue = Int32.MaxValue - 1;
			Pen YellowPen = new Pen(new SolidBrush(Color.Yellow), 2.0f);

			DrawGrid(gObj);			

						
			// Visits WIDTH columns, so both arrays must hold at least that many entries.
			for (int x = 0; x < PSPlotConstants_Fields.WIDTH; x++)
			{
				// -Int32.MaxValue marks a column with no point. It is skipped and the line runs
				// across the gap to the next valid column.
				if (yarray[x] != -Int32.MaxValue)
				{
					y = (PSPlotConstants_Fields.HEIGHT - 1) - yarray[x];
					// The segment is skipped when the previous point holds -Int32.MaxValue, or
					// when its Y is Int32.MaxValue - 1 or more.
					if ((previousXFrequency > -Int32.MaxValue) && (previousYAmplitude > -Int32.MaxValue) && (previousYAmplitude < MaxValue))
					{
						gObj.DrawLine(YellowPen,previousXFrequency,previousYAmplitude,xarray[x], y);
					}
					previousXFrequency	 = xarray[x];
					previousYAmplitude	 = y;
				}
			}
			// The closing segment to the last peak uses the same flip and the same guards.
			y = (PSPlotConstants_Fields.HEIGHT - 1) - plotModel.LastPeakAmplitude;
			if ((previousXFrequency > -Int32.MaxValue) && 
				(previousYAmplitude > -Int32.MaxValue) && 
				(plotModel.LastPeakFrequency > -Int32.MaxValue) && 
				(y > -Int32.MaxValue) && (previousYAmplitude < MaxValue))
			{
				gObj.DrawLine(YellowPen, previousXFrequency, previousYAmplitude, plotModel.LastPeakFrequency, y );
			}
		}
		#endregion

		#region event handlers

		/// <summary>
		/// Observe the property change in the underlying PSPlotModel to update the GUI results
		/// </summary>
		private void PSModel_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
		{
			String propertyName = e.PropertyName;
			// Events may come from another thread. The handler posts itself to the UI thread and
			// returns, so the code below runs only there.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new PWRPropertyChangedEventHandler(this.PSModel_PropertyChange),new object[]{sender, e});
				return;
			}
			// Runs on every property change, whatever its name, so the grids follow marker and
			// scale changes as well as new plots.
			UpdateResults();

			try
			{
				// BeginInvoke re-enters this same handler on the UI thread with the same
				// arguments. Plotting and showing the window then happen only on the UI thread.
				// UpdateResults above runs only on the UI thread, after any such re-entry.
				if (propertyName.Equals(PSPropertyNames_Fields.UPDATE_PLOT))
				{
					/// if the call is from Spectral Analysis algorithm thread the invoke the asy invocation
					if (false == this.InvokeRequired)
					{
						Plot(m_objBmpGraphics);
						// Shows and raises the window only while the sequencer is in its ready
						// state. It becomes visible only if the model is in full-screen mode.
						if (PWR2App.Application.Sequencer.SequencerInstance.GetActiveStateName().Equals(Zalrotor.Scope.Applications.Util.Sequencer.m_ready))
						{
							if ((this.Visible == false) && (PSPlotModel.PSModel.FullScreen == true))
							{
								this.Visible = true;							
							}
							this.BringToFront();
						}

						// Refresh repaints at once, and the Paint override then draws the marker
						// over the new trace.
						m_XYPlotGrid.Refresh();
					}
					else
					{
						this.BeginInvoke(new PWRPropertyChangedEventHandler(this.PSModel_PropertyChange),new object[]{sender, e});
					}
				}
				else if (propertyName.Equals(PSPropertyNames_Fields.CHANGE_MARKER))
				{
					// Invalidate only queues a repaint. DrawMarker draws now, and the queued Paint
					// draws the marker again on fresh content.
					m_XYPlotGrid.Invalidate();
					DrawMarker();
				}
			
			}
			catch(Exception ex)
			{
				Console.WriteLine("PSModel_PropertyChange : " + ex);
			}
		}

		/// <summary>
		/// Fills the results, marker and peak grids in that order. A null algorithm or grid returns
		/// early and leaves that grid and every later one as they were.
		/// </summary>
		private void UpdateResults()
		{
			if(objSpectralAnalysisAlgo == null)
			{
				return;
			}
			if(null == m_objResutsBeltaraGrid ) 
			{
			    return;
			}
			m_objFormatter.setValueToConvert(objSpectralAnalysisAlgo.SpectralAnalysisResultRBW);
			// RBW is shown in the model's X units; Pk-Pk uses the unit string the algorithm
			// reports.
			m_objResutsBeltaraGrid[1,1].Value = m_objFormatter.stringForValue() + " " + PSPlotModel.PSModel.Xunits;
			m_objFormatter.setValueToConvert(objSpectralAnalysisAlgo.SpectralAnalysisPk2Pk);
			m_objResutsBeltaraGrid[2,1].Value = m_objFormatter.stringForValue() + " " + objSpectralAnalysisAlgo.SpectralAnalysisResultUnits;
			if(null == m_objMarkerValueGrid ) 
			{
				return;
			}     
			m_objFormatter.setValueToConvert(PSPlotModel.PSModel.MarkerFrequency);
			m_objMarkerValueGrid[1,0].Value = m_objFormatter.stringForValue() + " " + PSPlotModel.PSModel.Xunits;
			m_objFormatter.setValueToConvert( PSPlotModel.PSModel.MarkerAmplitude );
			m_objMarkerValueGrid[1,1].Value = m_objFormatter.stringForValue() + " " + PSPlotModel.PSModel.Yunits;
			if(null == m_objPeakValuesGrid ) 
			{
				return;			
			}
			// Every cell, headers included, is reset to "--" first, so rows past the current peak
			// count show "--". The headers are written back below.
			for(int i = 0 ; i < m_objPeakValuesGrid.ColumnsCount; i++ )
			{
				for(int j = 0 ; j < m_objPeakValuesGrid.RowsCount; j++ ) 
				{
					m_objPeakValuesGrid[j,i].Value = "--";
				}
			}
			// One is added because row 0 is the header: peak k goes to row k + 1. Its second entry
			// goes under Frequency and its first under Amplitude. With three peaks, rows 1 to 3
			// are filled and rows 4 to 10 keep "--".
			int TopPeaksLength = PSPlotModel.PSModel.PeaksArray.Length +1;
			for(int count = 1 ; count < TopPeaksLength; count++)
			{
				m_objFormatter.setValueToConvert(PSPlotModel.PSModel.PeaksArray[count - 1][1]);
				m_objPeakValuesGrid[count,0].Value = m_objFormatter.stringForValue();
				m_objFormatter.setValueToConvert(PSPlotModel.PSModel.PeaksArray[count - 1][0]);
				m_objPeakValuesGrid[count,1].Value = m_objFormatter.stringForValue();				
			}
			m_objPeakValuesGrid[0,0].Value = "Frequency (" + PSPlotModel.PSModel.Xunits + ")";
			m_objPeakValuesGrid[0,1].Value = "Amplitude (" + PSPlotModel.PSModel.Yunits + ")";
			// The Prev and Next buttons follow the marker state after each refresh.
			setMarkerButtonState();
		}

		private void m_objVerScaleDropDown_ChangeString(object p_objParent, String p_strValue)
		{
			// The index follows the Items order dB, dBm, dBu, RMS, Peak. The algorithm and the
			// plot model are always given the same scale, so they stay in step. Any index outside
			// 0..4, or any index while the algorithm is null, changes nothing.
			long scaleType	=  m_objVerScaleDropDown.SelectedIndex;	
			if(scaleType >= 0 && scaleType <= 4 && objSpectralAnalysisAlgo != null)
			{
				switch(scaleType) 
				{
					case 0 :
						objSpectralAnalysisAlgo.SpectralAnalysisAmplitudeScale = Zalrotor.Scope.Applications.PWR.interfaces.results.SpectralAnalysisResultsInterface_Fields.SCALE_LOG;
						PSPlotModel.PSModel.VerticalScale = Zalrotor.Scope.Applications.PWR.interfaces.results.SpectralAnalysisResultsInterface_Fields.SCALE_LOG;
						break;
					case 1 :
						objSpectralAnalysisAlgo.SpectralAnalysisAmplitudeScale = Zalrotor.Scope.Applications.PWR.interfaces.results.SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBm;
						PSPlotModel.PSModel.VerticalScale = Zalrotor.Scope.Applications.PWR.interfaces.results.SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBm;
						break;
					case 2 :
						objSpectralAnalysisAlgo.SpectralAnalysisAmplitudeScale = Zalrotor.Scope.Applications.PWR.interfaces.results.SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBu;
						PSPlotModel.PSModel.VerticalScale = Zalrotor.Scope.Applications.PWR.interfaces.results.SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBu;
						break;
					case 3 :
						objSpectralAnalysisAlgo.SpectralAnalysisAmplitudeScale = Zalrotor.Scope.Applications.PWR.interfaces.results.SpectralAnalysisResultsInterface_Fields.SCALE_LINEAR_RMS;
						PSPlotModel.PSModel.VerticalScale = Zalrotor.Scope.Applications.PWR.interfaces.results.SpectralAnalysisResultsInterface_Fields.SCALE_LINEAR_RMS;
						break;
					case 4 :
						objSpectralAnalysisAlgo.SpectralAnalysisAmplitudeScale = Zalrotor.Scope.Applications.PWR.interfaces.results.SpectralAnalysisResultsInterface_Fields.SCALE_LINEAR_PEAK;
						PSPlotModel.PSModel.VerticalScale = Zalrotor.Scope.Applications.PWR.interfaces.results.SpectralAnalysisResultsInterface_Fields.SCALE_LINEAR_PEAK;
						break;
					default :
						break;
				}
			}
		}
		/// <summary>
		/// The marker is drawn after the base paint, so it lies over what the base draws.
		/// </summary>
		protected override void m_XYPlotGrid_Paint(object sender, PaintEventArgs e)
		{
			base.m_XYPlotGrid_Paint (sender, e);
			DrawMarker();
		}
		private void m_objApplyButton_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// After any zoom-out, the plot grid's cursor goes back to the default.
		/// </summary>
		private void m_objPlotZoomControl_Click(object sender, System.EventArgs e)
		{
			ZoomForPlot();
			m_XYPlotGrid.Cursor = Cursors.Default;
		}
		protected override void OnCloseButtonClick(object p_objCloseButton, System.EventArgs p_objEventArg)
		{
			base.OnCloseButtonClick (p_objCloseButton, p_objEventArg);
			// Leaving full screen stops DrawMarker from drawing and keeps later plot updates from
			// making the window visible.
			PSPlotModel.PSModel.FullScreen = false;
			PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.RESULT;
		}
		/// <summary>
		/// The chosen item name goes to the base class's save routine unchanged.
		/// </summary>
		private void m_objPlotSaveControl_Click(object sender,ClickArgPlotSavePanel e)
		{
			base.SavePlotData(e.ItemName);
		}
		/// <summary>
		/// The model moves the marker, then the cross is drawn and the buttons are updated, the
		/// same order the Next handler uses.
		/// </summary>
		private void m_ObjPrevButton_Click(object sender, System.EventArgs e)
		{
			PSPlotModel.PSModel.previousMarker();
			DrawMarker();
			setMarkerButtonState();
		}

		private void m_objNextButton_Click(object sender, System.EventArgs e)
		{
			PSPlotModel.PSModel.nextMarker();
			DrawMarker();			
			setMarkerButtonState();		
		}

		/// <summary>
		/// With no markers both buttons are disabled. Otherwise Prev is off at index 0 and Next is
		/// off at the last index. With five markers, index 0 enables only Next, index 4 only Prev,
		/// and index 2 both; a single marker disables both.
		/// </summary>
		private void setMarkerButtonState()
		{
			if(PSPlotModel.PSModel.MarkerArrayLength <= 0)
			{
				m_ObjPrevButton.Enabled = false;
				m_objNextButton.Enabled = false;
				return;
			}
			if(PSPlotModel.PSModel.MarkerIndex == 0)
			{
				m_ObjPrevButton.Enabled = false;
			}
			else
			{
				m_ObjPrevButton.Enabled = true;
			}
			if(PSPlotModel.PSModel.MarkerIndex == PSPlotModel.PSModel.MarkerArrayLength - 1)
			{
				m_objNextButton.Enabled = false;
			}
			else
			{
				m_objNextButton.Enabled = true;
			}
		}

		private void m_objPlotSaveControl_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Sets the help type to RESULT before the base class supplies the help file and context
		/// ID.
		/// </summary>
		public override void OCWHelpInformation(out string p_strHelpFileName, out string p_ContextID)
		{
			PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.RESULT;
			base.OCWHelpInformation (out p_strHelpFileName, out p_ContextID); 
		}
		#endregion
	}
}
