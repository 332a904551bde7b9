/*
 * Shows a full-screen overlay of up to MAX_PLOT_SIZE saved plot files, each drawn in its own
 * color, with X and Y limit knobs and a table of loaded file names. The user's buttons and dialogs
 * forward requests to the shared overlay model reached through PWR2App. That model answers through
 * PropertyChange events, and XYOverlayModel_PropertyChange refreshes the table, the plot buttons
 * and the bitmap. Each redraw reads the selected .plt files from disk again: RecallDataFromFile
 * widens the limits to cover every selected file, and UpdatePlot rasterises the points into
 * m_objBmpGraphics. Any failure while reading ends in HandleInvalidPlots, which clears the model's
 * data.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.PWR.XYplots;
using Zalrotor.Scope.Applications.PWR.XYplots.Mask;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.UI.Error;

namespace Zalrotor.Scope.Applications.PWR.View
{
	/// <summary>
	/// Summary description for SOAOverlayOCW.
	/// </summary>
	public class SOAOverlayOCW : XYPlotFullScreenOCW
	{
		/// <summary>
		/// Raster operation passed to BitBlt in SavePlotData so the panel's pixels are copied
		/// unchanged into the bitmap.
		/// </summary>
		private const int SRCCOPY = 0x00CC0020;

		protected BeltaraLine beltaraLine1;
		protected BeltaraLine beltaraLine2;
		private BeltaraLabel beltaraLabel1;
		private BeltaraLabel beltaraLabel2;
		/// <summary>
		/// Eleven colors: index 0 belongs to the hidden header row of the table, and plot i uses
		/// index i + 1, the same color as its table row i + 1.
		/// </summary>
		private Color[] colors;
		/// <summary>
		/// Holds ten check buttons labelled "1" to "10"; a button's text minus one is the plot
		/// index used by the model.
		/// </summary>
		private BeltaraButtonPad m_objPlotsButtonPad;
		private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objRecentButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objManuallyButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_objLoadPlotsLabel;
		private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objSaveButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objClearButton;
		private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_objPlotsTable;
		private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objYmaxBeltaraDisplay;
		private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objXmaxBeltaraDisplay;
		private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objYminBeltaraDisplay;
		private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objXminBeltaraDisplay;
		

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, because Initialize reads and wires the controls it
		/// creates.
		/// </summary>
		public SOAOverlayOCW()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Colors, button states, the table, the knobs and the event subscriptions are set up
			// here, after the designer layout exists.
			Initialize();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when called from Dispose(); the base class
			// still runs in both cases.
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
			this.m_objYmaxBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
			this.m_objXmaxBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
			this.m_objYminBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
			this.m_objXminBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
			this.m_objPlotsButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
			this.m_objRecentButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
			this.m_objManuallyButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
			this.m_objLoadPlotsLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.beltaraLabel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.m_objSaveButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
			this.m_objClearButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
			this.beltaraLabel2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.m_objPlotsTable = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
			this.m_XYPlotCWPanel.SuspendLayout();
			// 
			// m_XYPlotCWPanel
			// 
			this.m_XYPlotCWPanel.Caption = "SOA Overlay";
			this.m_XYPlotCWPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.m_objPlotsTable,
				this.beltaraLabel2,
				this.beltaraLabel1,
				this.m_objSaveButton,
				this.m_objClearButton,
				this.beltaraLine2,
				this.beltaraLine1,
				this.m_objLoadPlotsLabel,
				this.m_objManuallyButton,
				this.m_objRecentButton,
				this.m_objPlotsButtonPad,
				this.m_objYmaxBeltaraDisplay,
				this.m_objXmaxBeltaraDisplay,
				this.m_objYminBeltaraDisplay,
				this.m_objXminBeltaraDisplay});
			this.m_XYPlotCWPanel.Name = "m_XYPlotCWPanel";
			this.m_XYPlotCWPanel.Text = "PWR:PlotPanels:SOAOverlay:CWPanel";
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_PlotPanel, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objXminBeltaraDisplay, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objYminBeltaraDisplay, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objXmaxBeltaraDisplay, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objYmaxBeltaraDisplay, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objPlotsButtonPad, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objRecentButton, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objManuallyButton, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objLoadPlotsLabel, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.beltaraLine1, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.beltaraLine2, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objClearButton, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objSaveButton, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.beltaraLabel1, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.beltaraLabel2, 0);
			this.m_XYPlotCWPanel.Controls.SetChildIndex(this.m_objPlotsTable, 0);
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
			this.m_XAxisLabel.Text = "Voltage";
			// 
			// m_objCWGripper
			// 
			this.m_objCWGripper.Name = "m_objCWGripper";
			// 
			// m_objOCWCloseButton
			// 
			this.m_objOCWCloseButton.Name = "m_objOCWCloseButton";
			// 
			// m_objYmaxBeltaraDisplay
			// 
			this.m_objYmaxBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
			this.m_objYmaxBeltaraDisplay.Caption = "Y-Max";
			this.m_objYmaxBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Text;
			this.m_objYmaxBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objYmaxBeltaraDisplay.IncDecButtonEnable = false;
			this.m_objYmaxBeltaraDisplay.Location = new System.Drawing.Point(811, 565);
			this.m_objYmaxBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.YMax;
			this.m_objYmaxBeltaraDisplay.Name = "m_objYmaxBeltaraDisplay";
			this.m_objYmaxBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
			this.m_objYmaxBeltaraDisplay.TabIndex = 68;
			this.m_objYmaxBeltaraDisplay.Text = "PWR:PlotPanels:SOAOverlay:YMax:BeltaraDisplay";
			this.m_objYmaxBeltaraDisplay.UIParamIndex = 0;
			// 
			// m_objXmaxBeltaraDisplay
			// 
			this.m_objXmaxBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
			this.m_objXmaxBeltaraDisplay.Caption = "X-Max";
			this.m_objXmaxBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Text;
			this.m_objXmaxBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objXmaxBeltaraDisplay.IncDecButtonEnable = false;
			this.m_objXmaxBeltaraDisplay.Location = new System.Drawing.Point(811, 512);
			this.m_objXmaxBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Xmax;
			this.m_objXmaxBeltaraDisplay.Name = "m_objXmaxBeltaraDisplay";
			this.m_objXmaxBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
			this.m_objXmaxBeltaraDisplay.TabIndex = 67;
			this.m_objXmaxBeltaraDisplay.Text = "PWR:PlotPanels:SOAOverlay:XMax:BeltaraDisplay";
			this.m_objXmaxBeltaraDisplay.UIParamIndex = 0;
			// 
			// m_objYminBeltaraDisplay
			// 
			this.m_objYminBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
			this.m_objYminBeltaraDisplay.Caption = "Y-Min";
			this.m_objYminBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Text;
			this.m_objYminBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objYminBeltaraDisplay.IncDecButtonEnable = false;
			this.m_objYminBeltaraDisplay.Location = new System.Drawing.Point(682, 565);
			this.m_objYminBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.YMax;
			this.m_objYminBeltaraDisplay.Name = "m_objYminBeltaraDisplay";
			this.m_objYminBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
			this.m_objYminBeltaraDisplay.TabIndex = 66;
			this.m_objYminBeltaraDisplay.Text = "PWR:PlotPanels:SOAOverlay:YMin:BeltaraDisplay";
			this.m_objYminBeltaraDisplay.UIParamIndex = 0;
			// 
			// m_objXminBeltaraDisplay
			// 
			this.m_objXminBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
			this.m_objXminBeltaraDisplay.Caption = "X-Min";
			this.m_objXminBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Text;
			this.m_objXminBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objXminBeltaraDisplay.IncDecButtonEnable = false;
			this.m_objXminBeltaraDisplay.Location = new System.Drawing.Point(682, 512);
			this.m_objXminBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Xmax;
			this.m_objXminBeltaraDisplay.Name = "m_objXminBeltaraDisplay";
			this.m_objXminBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
			this.m_objXminBeltaraDisplay.TabIndex = 65;
			this.m_objXminBeltaraDisplay.Text = "PWR:PlotPanels:SOAOverlay:XMin:BeltaraDisplay";
			this.m_objXminBeltaraDisplay.UIParamIndex = 0;
			// 
			// m_objPlotsButtonPad
			// 
			this.m_objPlotsButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.MultiSelect;
			this.m_objPlotsButtonPad.BackColor = System.Drawing.Color.Transparent;
			this.m_objPlotsButtonPad.ButtonImageList = null;
			this.m_objPlotsButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Text;
			this.m_objPlotsButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
																															new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("1", new System.Drawing.Point(0, 0), true, ""),
																															new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("2", new System.Drawing.Point(0, 0), true, ""),
																															new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("3", new System.Drawing.Point(0, 0), true, ""),
																															new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("4", new System.Drawing.Point(0, 0), true, ""),
																															new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("5", new System.Drawing.Point(0, 0), true, ""),
																															new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("6", new System.Drawing.Point(0, 0), true, ""),
																															new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("7", new System.Drawing.Point(0, 0), true, ""),
																															new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("8", new System.Drawing.Point(0, 0), true, ""),
																															new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("9", new System.Drawing.Point(0, 0), true, ""),
																															new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("10", new System.Drawing.Point(0, 0), true, "")});
			this.m_objPlotsButtonPad.Caption = "";
			this.m_objPlotsButtonPad.Font = new System.Drawing.Font("Arial", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objPlotsButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.HorizontalRight;
			this.m_objPlotsButtonPad.Location = new System.Drawing.Point(683, 81);
			this.m_objPlotsButtonPad.Name = "m_objPlotsButtonPad";
			this.m_objPlotsButtonPad.Size = new System.Drawing.Size(68, 394);
			this.m_objPlotsButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Medium;
			this.m_objPlotsButtonPad.TabIndex = 69;
			this.m_objPlotsButtonPad.Text = "PWR:PlotPanels:SOAOverlay:Plots:ButtonPad";
			this.m_objPlotsButtonPad.UICurrentEnum = ((System.Int64)(0));
			this.m_objPlotsButtonPad.UICurrentStringValue = null;
			this.m_objPlotsButtonPad.UIParamID = null;
			this.m_objPlotsButtonPad.UIParamIndex = 0;
			this.m_objPlotsButtonPad.ButtonClicked += new BeltaraButtonPad.OnButtonClick(this.m_objPlotsButtonPad_ButtonClicked);
			// 
			// m_objRecentButton
			// 
			this.m_objRecentButton.BackColor = System.Drawing.Color.Transparent;
			this.m_objRecentButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.NormalButton;
			this.m_objRecentButton.ButtonText = "Recent";
			this.m_objRecentButton.Caption = "";
			this.m_objRecentButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_objRecentButton.Location = new System.Drawing.Point(736, 49);
			this.m_objRecentButton.Name = "m_objRecentButton";
			this.m_objRecentButton.Size = new System.Drawing.Size(56, 28);
			this.m_objRecentButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Small;
			this.m_objRecentButton.TabIndex = 70;
			this.m_objRecentButton.Text = "PWR:PlotPanels:SOAOverlay:Recent:Button";
			this.m_objRecentButton.UICurrentStringValue = null;
			this.m_objRecentButton.UIParamID = null;
			this.m_objRecentButton.UIParamIndex = 0;
			this.m_objRecentButton.VectorImageSource = null;
			this.m_objRecentButton.Click += new System.EventHandler(this.m_objRecentButton_Click);
			// 
			// m_objManuallyButton
			// 
			this.m_objManuallyButton.BackColor = System.Drawing.Color.Transparent;
			this.m_objManuallyButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.ActionButton;
			this.m_objManuallyButton.ButtonText = "Manually";
			this.m_objManuallyButton.Caption = "";
			this.m_objManuallyButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_objManuallyButton.Location = new System.Drawing.Point(828, 49);
			this.m_objManuallyButton.Name = "m_objManuallyButton";
			this.m_objManuallyButton.Size = new System.Drawing.Size(56, 28);
			this.m_objManuallyButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Small;
			this.m_objManuallyButton.TabIndex = 71;
			this.m_objManuallyButton.Text = "PWR:PlotPanels:SOAOverlay:Manually:Button";
			this.m_objManuallyButton.UICurrentStringValue = null;
			this.m_objManuallyButton.UIParamID = null;
			this.m_objManuallyButton.UIParamIndex = 0;
			this.m_objManuallyButton.VectorImageSource = null;
			this.m_objManuallyButton.Click += new System.EventHandler(this.m_objManuallyButton_Click);
			// 
			// m_objLoadPlotsLabel
			// 
			this.m_objLoadPlotsLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_objLoadPlotsLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_objLoadPlotsLabel.Location = new System.Drawing.Point(768, 28);
			this.m_objLoadPlotsLabel.Name = "m_objLoadPlotsLabel";
			this.m_objLoadPlotsLabel.Size = new System.Drawing.Size(84, 16);
			this.m_objLoadPlotsLabel.TabIndex = 72;
			this.m_objLoadPlotsLabel.Text = "Load Plots";
			this.m_objLoadPlotsLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// beltaraLine1
			// 
			this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
			this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SolidLine;
			this.beltaraLine1.Location = new System.Drawing.Point(682, 485);
			this.beltaraLine1.Name = "beltaraLine1";
			this.beltaraLine1.Size = new System.Drawing.Size(250, 1);
			this.beltaraLine1.SQEName = "";
			this.beltaraLine1.TabIndex = 73;
			// 
			// beltaraLine2
			// 
			this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
			this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SolidLine;
			this.beltaraLine2.Location = new System.Drawing.Point(682, 623);
			this.beltaraLine2.Name = "beltaraLine2";
			this.beltaraLine2.Size = new System.Drawing.Size(250, 1);
			this.beltaraLine2.SQEName = "";
			this.beltaraLine2.TabIndex = 74;
			// 
			// beltaraLabel1
			// 
			this.beltaraLabel1.BackColor = System.Drawing.Color.Transparent;
			this.beltaraLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.beltaraLabel1.Location = new System.Drawing.Point(788, 633);
			this.beltaraLabel1.Name = "beltaraLabel1";
			this.beltaraLabel1.Size = new System.Drawing.Size(44, 16);
			this.beltaraLabel1.TabIndex = 77;
			this.beltaraLabel1.Text = "Plots";
			this.beltaraLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_objSaveButton
			// 
			this.m_objSaveButton.BackColor = System.Drawing.Color.Transparent;
			this.m_objSaveButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.ActionButton;
			this.m_objSaveButton.ButtonText = "Save";
			this.m_objSaveButton.Caption = "";
			this.m_objSaveButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_objSaveButton.Location = new System.Drawing.Point(828, 656);
			this.m_objSaveButton.Name = "m_objSaveButton";
			this.m_objSaveButton.Size = new System.Drawing.Size(56, 28);
			this.m_objSaveButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Small;
			this.m_objSaveButton.TabIndex = 76;
			this.m_objSaveButton.Text = "PWR:PlotPanels:SOAOverlay:Save:Button";
			this.m_objSaveButton.UICurrentStringValue = null;
			this.m_objSaveButton.UIParamID = null;
			this.m_objSaveButton.UIParamIndex = 0;
			this.m_objSaveButton.VectorImageSource = null;
			this.m_objSaveButton.Click += new System.EventHandler(this.m_objSaveButton_Click);
			// 
			// m_objClearButton
			// 
			this.m_objClearButton.BackColor = System.Drawing.Color.Transparent;
			this.m_objClearButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.NormalButton;
			this.m_objClearButton.ButtonText = "Clear";
			this.m_objClearButton.Caption = "";
			this.m_objClearButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_objClearButton.Location = new System.Drawing.Point(736, 656);
			this.m_objClearButton.Name = "m_objClearButton";
			this.m_objClearButton.Size = new System.Drawing.Size(56, 28);
			this.m_objClearButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Small;
			this.m_objClearButton.TabIndex = 75;
			this.m_objClearButton.Text = "PWR:PlotPanels:SOAOverlay:Clear:Button";
			this.m_objClearButton.UICurrentStringValue = null;
			this.m_objClearButton.UIParamID = null;
			this.m_objClearButton.UIParamIndex = 0;
			this.m_objClearButton.VectorImageSource = null;
			this.m_objClearButton.Click += new System.EventHandler(this.m_objClearButton_Click);
			// 
			// beltaraLabel2
			// 
			this.beltaraLabel2.BackColor = System.Drawing.Color.Transparent;
			this.beltaraLabel2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.beltaraLabel2.Location = new System.Drawing.Point(783, 492);
			this.beltaraLabel2.Name = "beltaraLabel2";
			this.beltaraLabel2.Size = new System.Drawing.Size(54, 16);
			this.beltaraLabel2.TabIndex = 78;
			this.beltaraLabel2.Text = "Limits";
			this.beltaraLabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_objPlotsTable
			// 
			this.m_objPlotsTable.AutoSizeMinHeight = 10;
			this.m_objPlotsTable.AutoSizeMinWidth = 10;
			this.m_objPlotsTable.AutoStretchColumnsToFitWidth = false;
			this.m_objPlotsTable.AutoStretchRowsToFitHeight = false;
			this.m_objPlotsTable.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.WindowsApp;
			this.m_objPlotsTable.CustomSort = false;
			this.m_objPlotsTable.Enabled = false;
			this.m_objPlotsTable.GridToolTipActive = true;
			this.m_objPlotsTable.Location = new System.Drawing.Point(752, 86);
			this.m_objPlotsTable.Name = "m_objPlotsTable";
			this.m_objPlotsTable.Size = new System.Drawing.Size(175, 387);
			this.m_objPlotsTable.SpecialKeys = Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Default;
			this.m_objPlotsTable.TabIndex = 79;
			this.m_objPlotsTable.Text = "PWR:PlotPanels:SOAOverlay:Table";
			// 
			// SOAOverlayOCW
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1000, 750);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "SOAOverlayOCW";
			this.Text = "PWR:PlotPanels:SOAOverlay:OCW";
			this.m_XYPlotCWPanel.ResumeLayout(false);

		}
		#endregion

		#region Private methods
		/// <summary>
		/// Initialize the CW panel's controls values
		/// </summary>
		private void Initialize()
		{
			// The colors are filled before InitTable, which paints column 0 of each row from this
			// array.
			colors = new Color[11];
			colors[0] = Color.Honeydew;
			colors[1] = Color.Cyan;
			colors[2] = Color.DarkGray;
			colors[3] = Color.Green;
			colors[4] = Color.Pink;
			colors[5] = Color.Orange;
			colors[6] = Color.Purple;
			colors[7] = Color.Red;
			colors[8] = Color.Wheat;
			colors[9] = Color.Yellow;
			colors[10] =  Color.LightSkyBlue;
			// Every plot button starts disabled; PROP_LOAD_PLOT enables the ones that have a file.
			for( int iCtr=0;iCtr <= (XYOverlayModel.MAX_PLOT_SIZE - 1) ;iCtr++ )
			{
				EnableButtonPadControls( m_objPlotsButtonPad,(iCtr + 1).ToString(),false );
			}
				
			// Recent stays disabled until the model raises PROP_ENABLE_RECENT.
			m_objRecentButton.Enabled = false;

			// Placeholder text shown until plots are chosen; the PROP_CLEAR_PLOT handler draws the
			// same picture again.
			m_objBmpGraphics.Clear(System.Drawing.Color.Black);
			System.Drawing.Font drawFont = new System.Drawing.Font("Arial", 12.75F,FontStyle.Bold,
				GraphicsUnit.Point, System.Convert.ToByte(0)); 
			m_objBmpGraphics.DrawString("Select plots to view.", drawFont,Brushes.DarkCyan,200,200);
			m_XYPlotGrid.Refresh();

			// The table and knobs are built before InitConnections subscribes to the model,
			// because the model handler writes to table rows and knob values.
			InitTable();
			InitBeltaraDisplays();
			InitConnections();
		}

		/// <summary>
		/// Attaches the empty mouse overrides and the single model listener that drives every
		/// table, button and plot refresh.
		/// </summary>
		private void InitConnections()
		{
			m_XYPlotGrid.MouseUp+=new MouseEventHandler(m_XYPlotGrid_MouseUp);
			m_XYPlotGrid.MouseMove+=new MouseEventHandler(m_XYPlotGrid_MouseMove);
			m_XYPlotGrid.MouseDown+=new MouseEventHandler(m_XYPlotGrid_MouseDown);


			PWR2App.Application.XYPlotController.XYPlotModel.XYOverlayController.XYOverlayModel.PropertyChange +=
				new PWRPropertyChangedEventHandler(XYOverlayModel_PropertyChange);
		}

		/// <summary>
		/// Builds an 11-row, 2-column read-only grid: row 0 is a 1-pixel header, and row n shows
		/// plot n - 1 with its color swatch in column 0 and its file name in column 1.
		/// </summary>
		private void InitTable()
		{
			if( m_objPlotsTable != null)
			{

				int iColSize = 2;
				int iRowSize = 11;
				m_objPlotsTable.RowsCount = iRowSize;
				m_objPlotsTable.ColumnsCount = iColSize;

				Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common visualModels = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common( false);

				for (int i=0; i<m_objPlotsTable.ColumnsCount; i++)
				{
					for (int j=0; j<m_objPlotsTable.RowsCount; j++)
					{
						// Each row is a tenth of the grid height; with the designer's 387-pixel
						// height that is (int)38.7 = 38.
						m_objPlotsTable.Rows[j].Height = (int)(m_objPlotsTable.Height / 10.0);
						m_objPlotsTable[j,i] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();
						m_objPlotsTable[j,i].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
						m_objPlotsTable[j,i].VisualModel.Font = new Font("Arial",9,System.Drawing.FontStyle.Bold,GraphicsUnit.Point, System.Convert.ToByte(0));
						m_objPlotsTable[j,i].DataModel = new EditorTextBox(typeof(string));
						m_objPlotsTable[j,i].DataModel.EditableMode = EditableMode.None;
						if(i == 0)
						{
							// Only the color column gets a background, taken from colors[j], so
							// row n matches the pen UpdatePlot uses for plot n - 1.
							m_objPlotsTable[j,i].VisualModel.BackColor = colors[j];
							// With the designer's 175-pixel width this is (int)35.0 - 1 = 34, and
							// column 1 gets (int)140.0 = 140, so together they leave one pixel
							// spare.
							m_objPlotsTable.Columns[i].Width = ((int)(m_objPlotsTable.Width * 0.20) ) -1;
						}
						else if(i == 1)
						{
							m_objPlotsTable.Columns[i].Width = ((int)(m_objPlotsTable.Width * 0.8)) ;
						}
					}
				}

				// Row 0 is squeezed to one pixel so that visible rows start at plot 0, whose data
				// sits in row 1.
				m_objPlotsTable.Rows[0].Height = 1;
				m_objPlotsTable.ResumeLayoutGrid();
			}
		}

		/// <summary>
		/// Configures the four limit knobs: X in volts within ±40000 and Y in amps from -40000 to
		/// 5000, all with a 1E-6 step. Each knob starts at the stored limit and reports changes to
		/// UpdateDisplayValueInModel.
		/// </summary>
		private void InitBeltaraDisplays(){
			// The change handler is attached before the initial Value is assigned.
			m_objXmaxBeltaraDisplay.Model.ValueChangedEvent+=new ValueChangedDelegate(UpdateDisplayValueInModel);
			m_objXmaxBeltaraDisplay.Model.MaximumValue = 40000;
			m_objXmaxBeltaraDisplay.Model.MinimumValue = -40000;
			m_objXmaxBeltaraDisplay.Model.Resolution = 1E-6;
			m_objXmaxBeltaraDisplay.Model.FineResolution = 1E-6;
			m_objXmaxBeltaraDisplay.Model.Units = "V";
			m_objXmaxBeltaraDisplay.Model.Value = XYOverlayModel.LimitsData.XMax; 

			m_objXmaxBeltaraDisplay.UICurrentNumericValue = XYOverlayModel.LimitsData.XMax;
			m_objXmaxBeltaraDisplay.UICurrentStringValue = "100";
			m_objXmaxBeltaraDisplay.UIParamIndex = 0;
			m_objXmaxBeltaraDisplay.Caption = "X-Max";
			m_objXmaxBeltaraDisplay.UIParamID="extAppMgr.MPKparamName";


			m_objXminBeltaraDisplay.Model.ValueChangedEvent+=new ValueChangedDelegate(UpdateDisplayValueInModel);
			m_objXminBeltaraDisplay.Model.MaximumValue = 40000;
			m_objXminBeltaraDisplay.Model.MinimumValue = -40000;
			m_objXminBeltaraDisplay.Model.Resolution = 1E-6;
			m_objXminBeltaraDisplay.Model.FineResolution = 1E-6;
			m_objXminBeltaraDisplay.Model.Units = "V";
			m_objXminBeltaraDisplay.Model.Value = XYOverlayModel.LimitsData.XMin; 

			m_objXminBeltaraDisplay.UICurrentNumericValue = XYOverlayModel.LimitsData.XMin;
			m_objXminBeltaraDisplay.UICurrentStringValue = "1";
			m_objXminBeltaraDisplay.UIParamIndex = 0;
			m_objXminBeltaraDisplay.Caption = "X-Min";
			m_objXminBeltaraDisplay.UIParamID="extAppMgr.MPKparamName";


			m_objYmaxBeltaraDisplay.Model.ValueChangedEvent+=new ValueChangedDelegate(UpdateDisplayValueInModel);
			m_objYmaxBeltaraDisplay.Model.MaximumValue = 5000;
			m_objYmaxBeltaraDisplay.Model.MinimumValue = -40000;
			m_objYmaxBeltaraDisplay.Model.Resolution = 1E-6;
			m_objYmaxBeltaraDisplay.Model.FineResolution = 1E-6;
			m_objYmaxBeltaraDisplay.Model.Units = "A";
			m_objYmaxBeltaraDisplay.Model.Value = XYOverlayModel.LimitsData.YMax; 

			m_objYmaxBeltaraDisplay.UICurrentNumericValue = XYOverlayModel.LimitsData.YMax;
			m_objYmaxBeltaraDisplay.UICurrentStringValue = "16";
			m_objYmaxBeltaraDisplay.UIParamIndex = 0;
			m_objYmaxBeltaraDisplay.Caption = "Y-Max";
			m_objYmaxBeltaraDisplay.UIParamID="extAppMgr.MPKparamName";


			m_objYminBeltaraDisplay.Model.ValueChangedEvent+=new ValueChangedDelegate(UpdateDisplayValueInModel);
			m_objYminBeltaraDisplay.Model.MaximumValue = 5000;
			m_objYminBeltaraDisplay.Model.MinimumValue = -40000;
			m_objYminBeltaraDisplay.Model.Resolution = 1E-6;
			m_objYminBeltaraDisplay.Model.FineResolution = 1E-6;
			m_objYminBeltaraDisplay.Model.Units = "A";
			m_objYminBeltaraDisplay.Model.Value = XYOverlayModel.LimitsData.YMin; 

			m_objYminBeltaraDisplay.UICurrentNumericValue = XYOverlayModel.LimitsData.YMin;
			m_objYminBeltaraDisplay.UICurrentStringValue = "16";
			m_objYminBeltaraDisplay.UIParamIndex = 0;
			m_objYminBeltaraDisplay.Caption = "Y-Min";
			m_objYminBeltaraDisplay.UIParamID="extAppMgr.MPKparamName";
		}
		/// <summary>
		/// Accepts a knob change only if it keeps max strictly above min, compared against the
		/// opposite limit already stored. An accepted value is written to LimitsData and the plot
		/// is redrawn. A rejected one shows an error and puts the knob back to the stored value.
		/// For example, with XMin stored as 1, turning X-Max to 0.5 fails IsValidValue(0.5, 1), so
		/// the knob returns to the old XMax.
		/// </summary>
		private void UpdateDisplayValueInModel(object sender,double p_Value)
		{
			if(sender!=null)
			{
				// The sender is the knob's model rather than the display control, which is why the
				// branches compare it with each display's Model.
				Zalrotor.Scope.Applications.UI.CommonControls.PWRKnobControllerModel knob = (Zalrotor.Scope.Applications.UI.CommonControls.PWRKnobControllerModel)sender;
				XYMaskData lxyMaskData = XYOverlayModel.LimitsData;
				double valueToSet = p_Value;
				string errorString = "Max should be greater than Min.";
				//adding try catch not really needed but will ensure app does not go into crash.
				try
				{
					// For a max knob the new knob value is the max argument; for a min knob it is
					// the min argument, checked against the stored max.
					if(knob == m_objXmaxBeltaraDisplay.Model) 
					{
						if(IsValidValue(m_objXmaxBeltaraDisplay.Model.Value,lxyMaskData.XMin))
						{
							lxyMaskData.XMax = valueToSet;
							UpdatePlot();
						}
						else
						{
							displayError(errorString);
					
							// The knob is reset only when it differs from the stored value.
							if(m_objXmaxBeltaraDisplay.Model.Value != lxyMaskData.XMax)
							{
								m_objXmaxBeltaraDisplay.Model.Value = lxyMaskData.XMax;
							}					
						}
					}
					else if(knob == m_objXminBeltaraDisplay.Model)
					{
						if(IsValidValue(lxyMaskData.XMax,m_objXminBeltaraDisplay.Model.Value))
						{
							lxyMaskData.XMin = valueToSet;
							UpdatePlot();
						}
						else
						{
							displayError(errorString);
					
							if(m_objXminBeltaraDisplay.Model.Value != lxyMaskData.XMin)
							{
								m_objXminBeltaraDisplay.Model.Value = lxyMaskData.XMin;
							}					
						}
					}
					else if(knob == m_objYmaxBeltaraDisplay.Model)
					{
						if(IsValidValue(m_objYmaxBeltaraDisplay.Model.Value,lxyMaskData.YMin))
						{
							lxyMaskData.YMax = valueToSet;
							UpdatePlot();

						}
						else
						{
							displayError(errorString);
					
							if(m_objYmaxBeltaraDisplay.Model.Value != lxyMaskData.YMax)
							{
								m_objYmaxBeltaraDisplay.Model.Value = lxyMaskData.YMax;
							}					
						}
					}
					else if(knob == m_objYminBeltaraDisplay.Model)
					{
						if(IsValidValue(lxyMaskData.YMax,m_objYminBeltaraDisplay.Model.Value))
						{
							lxyMaskData.YMin = valueToSet;
							UpdatePlot();

						}
						else
						{
							displayError(errorString);
					
							if(m_objYminBeltaraDisplay.Model.Value != lxyMaskData.YMin)
							{
								m_objYminBeltaraDisplay.Model.Value = lxyMaskData.YMin;
							}					
						}
					}
				
				}
				catch
				{
					// Any exception here, such as an unreadable plot file during UpdatePlot, is
					// reported as invalid plots, and the loaded data is cleared.
					HandleInvalidPlots();
				}

			}
		}

		/// <summary>
		/// Messages are suppressed in stress mode, so automated runs are not blocked by a dialog.
		/// </summary>
		private void displayError(string error)
		{
			if (!PWR2App.Application.InStressMode)
			{
				BeltaraMessageNotifier objBeltaraMessageNotifier = BeltaraMessageNotifier.GetNotifier;
				objBeltaraMessageNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm,ErrorDialogType.InformationDialog,error,null,ErrorIcons.ErrorIcon,string.Empty,string.Empty,-1,null,true);
			}
			
		}
		/// <summary>
		/// Strict comparison: equal limits, such as 5 and 5, are rejected, because a zero span
		/// would make the per-pixel deltas in UpdatePlot zero.
		/// </summary>
		protected bool IsValidValue(double max,double min)
		{
			return (max > min);
		}


		//Overridden the Plot panelevents handling before the active window was at checkeditlistboxitem and plot panell

		protected override void m_XYPlotGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//do nothing
		}

		/// <summary>
		/// Empty override, so grid mouse releases do nothing in this window even though
		/// InitConnections subscribes to them.
		/// </summary>
		protected override void m_XYPlotGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//do nothing
		}
		/// <summary>
		/// Empty override; mouse movement over the grid has no effect here.
		/// </summary>
		protected override void m_XYPlotGrid_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//do nothing
		}
		/// <summary>
		/// The window is hidden rather than closed, so its controls and model subscription remain,
		/// and help returns to the CONFIG context.
		/// </summary>
		protected override void OnCloseButtonClick(object p_objCloseButton, EventArgs p_objEventArg)
		{
			this.Visible = false;
			PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.CONFIG;
		}
		/// <summary>
		/// Writes the four limit labels and the per-division axis captions, then paints the rotated
		/// Y caption onto m_PlotPanel. A division is a tenth of the span, so XMin 0 and XMax 100
		/// give "10 V / div".
		/// </summary>
		protected override void DrawAxisAnnotation()
		{
			string xText = " ";
			string yText = " ";
			h.setValueToConvert(XYOverlayModel.LimitsData.YMin);
			m_YMinLabel.Text = h.stringForValue();
			h.setValueToConvert(XYOverlayModel.LimitsData.XMin);
			m_XMinLabel.Text = h.stringForValue();
			h.setValueToConvert(XYOverlayModel.LimitsData.XMax);
			m_XMaxLabel.Text = h.stringForValue();
			h.setValueToConvert(XYOverlayModel.LimitsData.YMax);
			m_YMaxLabel.Text = h.stringForValue();
			h.setValueToConvert((XYOverlayModel.LimitsData.XMax - XYOverlayModel.LimitsData.XMin) / 10.0);
			string xDiv = h.stringForValue();
			h.setValueToConvert((XYOverlayModel.LimitsData.YMax - XYOverlayModel.LimitsData.YMin) / 10.0);
			string yDiv = h.stringForValue();
			xText = "Voltage(volts) [ " +xDiv+ " V / div ]";
			yText = "Current(amps)  [ " +yDiv+ " A / div ]";
			m_XAxisLabel.Text = xText;

			// The panel is cleared to white before drawing, so the previous Y caption does not
			// remain underneath the new one.
			Graphics objGraphics =	m_PlotPanel.CreateGraphics();
			objGraphics.Clear(System.Drawing.Color.White);
			// Moving the origin to (15, 470) and rotating by -90 degrees makes the text run upward
			// along the left edge, starting near the bottom.
			objGraphics.TranslateTransform(15.0F, 470.0F );
			objGraphics.RotateTransform( -90.0F );
			Font drawFont = new Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			objGraphics.DrawString(yText, drawFont, System.Drawing.Brushes.DarkBlue, 0, 0);
			// The transform is reset so later drawing on this Graphics is not rotated.
			objGraphics.ResetTransform();
		}

		/// <summary>
		/// Draws eleven dashed vertical and eleven dashed horizontal lines, at both edges and every
		/// tenth of the plot area, so the ten divisions match the per-division captions.
		/// </summary>
		protected override void DrawGrid(System.Drawing.Graphics gObj)
		{
			float[] dashValues = { 2.0f, 2.0f};
			System.Drawing.Pen blackPen = new Pen(System.Drawing.Color.Gray, 1);
			blackPen.DashPattern = dashValues;
			for(int i = 0;i <= 10;++i)
			{
				PointF[] myLine = new PointF[2];
				myLine[0] = new PointF(i * (XYPlotConstants_Fields.WIDTH / 10), (float)0);
				myLine[1] = new PointF(i * (XYPlotConstants_Fields.WIDTH / 10), XYPlotConstants_Fields.HEIGHT);
				gObj.DrawLines(blackPen, myLine);
			}

			for(int j = 0;j <= 10;++j)
			{
				PointF[] myLine = new PointF[2];
				myLine[0] = new PointF((float)0, (float)(j * (XYPlotConstants_Fields.HEIGHT / 10)));
				myLine[1] = new PointF((float)XYPlotConstants_Fields.WIDTH, (float)(j * (XYPlotConstants_Fields.HEIGHT / 10)));
				gObj.DrawLines(blackPen, myLine);
			}
		}

		/// <summary>
		/// Loading is left to the model; the table and bitmap are updated when it raises
		/// PROP_LOAD_PLOT.
		/// </summary>
		private void m_objRecentButton_Click(object sender, EventArgs e)
		{
			PWR2App.Application.XYPlotController.XYPlotModel.XYOverlayController.XYOverlayModel.LoadRecentPlots();
		}

		private void m_objManuallyButton_Click(object sender, EventArgs e)
		{
			// A null result means the dialog was cancelled or the chosen files were rejected, and
			// nothing is loaded.
			string[] strFileNames = LoadFilePath(DefaultValues_Fields.DEFAULT_SOA_DATA_DIRECTORY);
			if( strFileNames != null)
			{
				PWR2App.Application.XYPlotController.XYPlotModel.XYOverlayController.XYOverlayModel.LoadPlots(strFileNames);
			}
		}

		/// <summary>
		/// Maps the button text to a zero-based plot index, so button "3" selects plot 2, and
		/// passes the negated Checked state as the model's selection flag.
		/// </summary>
		private void m_objPlotsButtonPad_ButtonClicked(object p_objParent, System.EventArgs e)
		{
			BeltaraCheckButton tckb = (BeltaraCheckButton)p_objParent;
			PWR2App.Application.XYPlotController.XYPlotModel.XYOverlayController.XYOverlayModel.SelectPlot(Convert.ToInt32(tckb.ButtonText)-1, !tckb.Checked);
		}

		/// <summary>
		/// Clearing goes through the model, whose PROP_CLEAR_PLOT event resets the table, buttons
		/// and bitmap.
		/// </summary>
		private void m_objClearButton_Click(object sender, EventArgs e)
		{
			PWR2App.Application.XYPlotController.XYPlotModel.XYOverlayController.XYOverlayModel.ClearData();
		}

		private void m_objSaveButton_Click(object sender, EventArgs e)
		{
			SavePlotData("OnImageButtonClick"); 
		}

#region Overridden XYPlotFullScreenOCW Methods
		/// <summary>
		/// Only the "OnImageButtonClick" request does anything: it copies the panel's current
		/// screen pixels into a bitmap and saves it as a JPEG at a path the user picks.
		/// </summary>
		protected override void SavePlotData(string strDataType)
		{
			string strInitialFilePath = DefaultValues_Fields.DEFAULT_SOA_IMAGE_PATH;
			if(strDataType.Equals("OnImageButtonClick"))
			{
				Graphics dc = this.m_XYPlotCWPanel.CreateGraphics();
				Image img = new Bitmap(this.m_XYPlotCWPanel.ClientRectangle.Width, 
					this.m_XYPlotCWPanel.ClientRectangle.Height, dc);
				Graphics imgDC = System.Drawing.Graphics.FromImage(img);
				// Both device-context handles are taken for the GDI BitBlt copy and released right
				// after it. GDI+ drawing on imgDC, such as the FillRectangle below, fails while
				// its handle is still held.
				IntPtr dcHandle = dc.GetHdc();
				IntPtr imgDCHandle = imgDC.GetHdc();
				BitBlt(imgDCHandle, 0, 0, this.m_XYPlotCWPanel.ClientRectangle.Width, 
					this.m_XYPlotCWPanel.ClientRectangle.Height, dcHandle, 0, 0, SRCCOPY);	
				dc.ReleaseHdc(dcHandle);
				imgDC.ReleaseHdc(imgDCHandle);

				Rectangle rect = new Rectangle(176, 224, 200, 300); //This portion is filled with the panel's back color
                imgDC.FillRectangle(new SolidBrush(this.m_XYPlotCWPanel.BackColor), rect);

				string path=SaveFilePath(strInitialFilePath,IMAGE_FILTER);
				// An empty path is treated as a cancelled save dialog, and no file is written.
				if(!path.Equals(""))
				{
					img.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
				}
			 }
		}
#endregion

		/// <summary>
		/// Sets Checked on every check button whose text equals p_id; if no button matches, nothing
		/// changes.
		/// </summary>
		private void LocateControls(BeltaraButtonPad p_controls,string p_id,bool p_bool)
		{
			foreach(Control control in p_controls.Controls)
			{
				if(control is BeltaraCheckButton)
				{
					BeltaraCheckButton button=(BeltaraCheckButton)control;
					if(button.ButtonText.Equals(p_id))
						button.Checked=p_bool;
				}
			}
		}

		/// <summary>
		/// Same search as LocateControls, but it sets Enabled instead of Checked.
		/// </summary>
		private void EnableButtonPadControls(BeltaraButtonPad p_controls,string p_id,bool p_bool)
		{
			foreach(Control control in p_controls.Controls)
			{
				if(control is BeltaraCheckButton)
				{
					BeltaraCheckButton button=(BeltaraCheckButton)control;
					if(button.ButtonText.Equals(p_id))
						button.Enabled=p_bool;
				}
			}
		}

		/// <summary>
		/// Returns the selected .plt paths, or null if the selection is cancelled or rejected. The
		/// dialog actually shown is the one AreSelectedFilesOK creates, which replaces
		/// LoadFileDialog through the out parameter.
		/// </summary>
		private string[] LoadFilePath(string strInitialFilePath)
		{
			string[] result=null;
			// Create the Open File Dialog
			OpenFileDialog LoadFileDialog = new OpenFileDialog();
			LoadFileDialog.Title = "Open";
			LoadFileDialog.InitialDirectory = strInitialFilePath;
			LoadFileDialog.Filter ="Overlay Plots (*.plt)|*.plt";
			LoadFileDialog.Multiselect=true;
			LoadFileDialog.FilterIndex = 0 ;
			LoadFileDialog.RestoreDirectory = true ;
			if( AreSelectedFilesOK(out LoadFileDialog) )
			{						
				result = LoadFileDialog.FileNames;
			}
				
			return result;
		}

		/// <summary>
		/// Shows a multi-select .plt dialog and validates the choice. More than MAX_PLOT_SIZE files
		/// gives a message and false with no retry. Any name not ending in the .plt extension stops
		/// the check and reopens the dialog through a recursive call. Cancel returns false, and the
		/// out parameter always refers to the last dialog shown.
		/// </summary>
		private bool AreSelectedFilesOK(out OpenFileDialog p_OpenFileDialog)
		{
			bool l_return = false;
			
			// Create and show the Open File Dialog
			OpenFileDialog l_loadFileDialog = new OpenFileDialog();
			p_OpenFileDialog = l_loadFileDialog;
			l_loadFileDialog.Title = "Open";
			l_loadFileDialog.InitialDirectory = p_OpenFileDialog.InitialDirectory;
			l_loadFileDialog.Filter ="Overlay Plots (*.plt)|*.plt";
			l_loadFileDialog.Multiselect=true;
			l_loadFileDialog.FilterIndex = 0 ;
			l_loadFileDialog.RestoreDirectory = true ;

			// Get the result of the dialog
			DialogResult anyResult = l_loadFileDialog.ShowDialog();
            
			// Check the selected files if the user didn't cancel out
			if (anyResult == DialogResult.OK) 
			{
				try
				{
					int fileCount = l_loadFileDialog.FileNames.Length;
					// This count limit returns at once, unlike the extension check, which offers
					// the dialog again.
					if(fileCount > XYOverlayModel.MAX_PLOT_SIZE)
					{
						if (!PWR2App.Application.InStressMode)
						{
							BeltaraMessageNotifier objBeltaraMessageNotifier = BeltaraMessageNotifier.GetNotifier;
							objBeltaraMessageNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm,ErrorDialogType.InformationDialog,"The maximum files that can be selected is  " + XYOverlayModel.MAX_PLOT_SIZE,null,ErrorIcons.ErrorIcon,string.Empty,string.Empty,-1,null,true);
						}
						return false;
					}
					// l_return becomes true after each matching file and false at the first
					// mismatch, where the loop stops, so true means every name matched.
					for(int tmpIndex = 0;tmpIndex <= fileCount - 1;tmpIndex++)
					{
						//accept machine generated file with .plt format
						if (!l_loadFileDialog.FileNames[tmpIndex].ToLower().EndsWith(XYPlotConstants_Fields.PLT_EXTENSION))
						{
							l_return = false;
							if (PWR2App.Application.InStressMode)
							{
								break;
							}
							else
							{
								BeltaraMessageNotifier objBeltaraMessageNotifier = BeltaraMessageNotifier.GetNotifier;
								objBeltaraMessageNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm,ErrorDialogType.InformationDialog,"All the selected files should be .plt format.",null,ErrorIcons.ErrorIcon,string.Empty,string.Empty,-1,null,true);
								break;
							}
						}
						else
						{
							l_return = true;
						}
					}

					// The recursive call repeats until the user picks only .plt files or cancels,
					// and its dialog replaces the out parameter.
					if( !l_return )
						l_return = AreSelectedFilesOK( out p_OpenFileDialog);

				}
				catch(Exception exp)
				{
					// An exception is only written to the console; the method then returns
					// whatever l_return held at that point.
					Console.WriteLine("The process failed: {0}", exp.ToString());
				}
			}
			return l_return;
		}

		/// <summary>
		/// Shortcut to the shared overlay model. Because the property has the same name as its
		/// type, expressions such as XYOverlayModel.MAX_PLOT_SIZE in this class resolve under C#'s
		/// rule for a member named like its type.
		/// </summary>
		private Zalrotor.Scope.Applications.PWR.XYplots.XYOverlayModel XYOverlayModel
		{
			get
			{
				return PWR2App.Application.XYPlotController.XYPlotModel.XYOverlayController.XYOverlayModel;
			}
		}

		/// <summary>
		/// Keeps the view in step with the model; each property name selects one refresh path.
		/// Table row n + 1 and button n + 1 always stand for plot index n.
		/// </summary>
		private void XYOverlayModel_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
		{
			string sProp = e.PropertyName;
			if(sProp.Equals(XYOverlayModel.PROP_CLEAR_PLOT))
			{
				for( int iCtr=0; iCtr <= ( XYOverlayModel.MAX_PLOT_SIZE - 1 ); iCtr++ )
				{
					// Clearing blanks each file name, unchecks and disables the matching button,
					// and deselects the row, then draws the placeholder bitmap again.
					m_objPlotsTable[(iCtr + 1), 1].Value = "";
					LocateControls(m_objPlotsButtonPad,(iCtr +1).ToString(),false);
					m_objPlotsTable[(iCtr + 1), 1].Select = false;
					EnableButtonPadControls( m_objPlotsButtonPad,(iCtr + 1).ToString(),false );
				}
				m_objBmpGraphics.Clear(System.Drawing.Color.Black);
				System.Drawing.Font drawFont = new System.Drawing.Font("Arial", 12.75F,FontStyle.Bold,
					GraphicsUnit.Point, System.Convert.ToByte(0)); 
				m_objBmpGraphics.DrawString("Select plots to view.", drawFont,Brushes.DarkCyan,200,200);
				m_XYPlotGrid.Refresh();
			}
			else if(sProp.Equals(XYOverlayModel.PROP_LOAD_PLOT))
			{
				//copy the filespath to grid
				for(int iCtr = 0; iCtr <= (XYOverlayModel.MAX_PLOT_SIZE - 1); iCtr++ )
				{
					// Every slot is refreshed from the model's FileNames and SelectedPlotArray,
					// and all buttons are enabled first.
					m_objPlotsTable[(iCtr + 1), 1].Value = PWR2App.Application.XYPlotController.XYPlotModel.XYOverlayController.XYOverlayModel.FileNames[iCtr] ;
					bool selected = PWR2App.Application.XYPlotController.XYPlotModel.XYOverlayController.XYOverlayModel.SelectedPlotArray[iCtr];
					LocateControls(m_objPlotsButtonPad,(iCtr + 1).ToString(),selected);
					m_objPlotsTable[(iCtr + 1), 1].Select = selected;
					EnableButtonPadControls(m_objPlotsButtonPad,(iCtr + 1).ToString(),true);
				}
				// Buttons past the loaded count are then disabled again; for example, with
				// PlotSize 3, buttons "4" onward end up disabled.
				int plotSize = PWR2App.Application.XYPlotController.XYPlotModel.XYOverlayController.XYOverlayModel.PlotSize;
				if (plotSize < XYOverlayModel.MAX_PLOT_SIZE)
				{
					for( int iCtr = plotSize;iCtr <= ( XYOverlayModel.MAX_PLOT_SIZE - 1 );iCtr++ )
					{
						EnableButtonPadControls(m_objPlotsButtonPad, (iCtr + 1).ToString(),false );
					}
				}
				try
				{
					// Only the limits are recalculated here; any failure to read a file clears the
					// loaded data through HandleInvalidPlots.
					RecallDataFromFile();
				}
				catch
				{
					HandleInvalidPlots();
				}

			}
			else if(sProp.Equals(XYOverlayModel.PROP_SELECT_PLOT))
			{
				// NewValue carries the zero-based index of the plot whose selection changed.
				int plotIndex = Convert.ToInt32(e.NewValue);
				bool selected = PWR2App.Application.XYPlotController.XYPlotModel.XYOverlayController.XYOverlayModel.SelectedPlotArray[plotIndex];
				// The button's Checked is set to the negation of the model flag, mirroring the
				// negation in m_objPlotsButtonPad_ButtonClicked.
				LocateControls(m_objPlotsButtonPad,(plotIndex +1).ToString(),!selected);
				m_objPlotsTable[(plotIndex + 1), 1].Select = selected;
				try
				{
					// Limits are recalculated from the new selection before the redraw, so
					// UpdatePlot scales to them.
					RecallDataFromFile();
					UpdatePlot();
				}
				catch
				{
					HandleInvalidPlots();
				}
			}
			else if(sProp.Equals(XYOverlayModel.PROP_ENABLE_RECENT))
			{
				m_objRecentButton.Enabled = true;
			}
		}

		/// <summary>
		/// Reads the four-double header of each selected file (max X, min X, max Y, min Y) and
		/// takes the widest range over all of them. For example, files spanning 0 to 50 V and 10 to
		/// 80 V give limits of 0 to 80 V. With no plot selected the stored limits stay unchanged.
		/// </summary>
		private void RecallDataFromFile()
		{
			Hashtable hash = PWR2App.Application.XYPlotController.XYPlotModel.XYOverlayController.XYOverlayModel.FilePaths;
			XYOverlayModel xyOverlayModel = PWR2App.Application.XYPlotController.XYPlotModel.XYOverlayController.XYOverlayModel;
			// Starting from the opposite extremes means the first file read always replaces each
			// limit.
			double maxXLimit = double.MinValue;
			double minXLimit = double.MaxValue;
			double maxYLimit = double.MinValue;
			double minYLimit = double.MaxValue;
			double value = 0.0f;
			int count = 0;
			FileStream fsFile = null;
			BinaryReader binaryReader = null;
                
			for (int i=0;i <= XYOverlayModel.MAX_PLOT_SIZE-1;i++)
			{
				if (xyOverlayModel.SelectedPlotArray[i])
				{
					count++;		
					// The path is looked up by plot index; a missing entry gives a null path,
					// which makes FileStream throw, and the callers catch that.
					fsFile = new FileStream((string)hash[i], FileMode.Open, FileAccess.Read);
					binaryReader = new BinaryReader(new BufferedStream(fsFile));
					value = binaryReader.ReadDouble();
					if (value>maxXLimit)
						maxXLimit=value;
					value = binaryReader.ReadDouble();
					if (value<minXLimit)
						minXLimit=value;
					value = binaryReader.ReadDouble();
					if (value>maxYLimit)
						maxYLimit=value;
					value = binaryReader.ReadDouble();
					if (value<minYLimit)
						minYLimit=value;
					binaryReader.Close();
					fsFile.Close();
				}
			}

			// count guards against the untouched double.MinValue and double.MaxValue starting
			// values being written as limits.
			if (count>0)
			{
				// The stored limits are set before the knobs, so each knob's max-above-min check
				// compares against the new opposite limit rather than the previous plots' one.
				XYOverlayModel.LimitsData.XMax = maxXLimit;
				XYOverlayModel.LimitsData.XMin = minXLimit;
				XYOverlayModel.LimitsData.YMax = maxYLimit;
				XYOverlayModel.LimitsData.YMin = minYLimit;
				m_objXmaxBeltaraDisplay.Model.Value = maxXLimit;
				m_objXminBeltaraDisplay.Model.Value = minXLimit;
				m_objYmaxBeltaraDisplay.Model.Value = maxYLimit;
				m_objYminBeltaraDisplay.Model.Value = minYLimit;
			}
		}

		/// <summary>
		/// Redraws the bitmap from scratch: each selected file is read again and its points are
		/// drawn in colors[i + 1], scaled from the file's own range into the current view limits.
		/// Axis labels and the grid follow, and the grid control is then refreshed.
		/// </summary>
		private void UpdatePlot()
		{
			Hashtable hash = PWR2App.Application.XYPlotController.XYPlotModel.XYOverlayController.XYOverlayModel.FilePaths;
			XYPlotModel xyPlotModel = PWR2App.Application.XYPlotController.XYPlotModel;
			int[][] start = xyPlotModel.XYPlot.StartPointers;
			double maxXLimit = XYOverlayModel.LimitsData.XMax;
			double minXLimit = XYOverlayModel.LimitsData.XMin;
			double maxYLimit = XYOverlayModel.LimitsData.YMax;
			double minYLimit = XYOverlayModel.LimitsData.YMin;
			// Value units per pixel for the current view; the file's own deltaX1 and deltaY1 are
			// compared with these to rescale its points.
			double deltaX = (maxXLimit - minXLimit) / XYPlotConstants_Fields.WIDTH;
			double deltaY = (maxYLimit - minYLimit) / XYPlotConstants_Fields.HEIGHT;
			double maxX = 0.0f;
			double minX = 0.0f;
			double maxY = 0.0f;
			double minY = 0.0f;
			int val  = 0;
			int intX = 0;
			int intY = 0;
			double deltaX1 = 0.0f;
			double deltaY1 = 0.0f;


			m_objBmpGraphics.Clear(System.Drawing.Color.Black);
			XYOverlayModel xyOverlayModel = PWR2App.Application.XYPlotController.XYPlotModel.XYOverlayController.XYOverlayModel;
			FileStream fsFile = null;
			BinaryReader binaryReader = null;
                
			for (int i=0;i <= XYOverlayModel.MAX_PLOT_SIZE-1;i++)
			{
				if (xyOverlayModel.SelectedPlotArray[i])
				{
					// Offset by one, because colors[0] belongs to the hidden header row of the
					// table.
					Pen pen = new Pen(colors[i+1], 1);

					fsFile = new FileStream((string)hash[i], FileMode.Open, FileAccess.Read);
					binaryReader = new BinaryReader(new BufferedStream(fsFile));
					maxX = binaryReader.ReadDouble();
					minX = binaryReader.ReadDouble();
					maxY = binaryReader.ReadDouble();
					// These header values are the same ones RecallDataFromFile reads to choose the
					// view limits.
					minY = binaryReader.ReadDouble();
					deltaX1 = (maxX - minX) / XYPlotConstants_Fields.WIDTH;
					deltaY1 = (maxY - minY) / XYPlotConstants_Fields.HEIGHT;

					// Two flags after the header are read only to move the stream past them to the
					// point data.
					binaryReader.ReadBoolean();
					binaryReader.ReadBoolean();
					// Point data is stored column by column, one double for each of the WIDTH ×
					// HEIGHT pixels of the file's own grid.
					for (int j=0;j < XYPlotConstants_Fields.WIDTH;j++)
					{
						for (int k=0;k < XYPlotConstants_Fields.HEIGHT;k++)
						{
							val = (int)binaryReader.ReadDouble();
							// Cells below zero are skipped as empty. The cast truncates toward
							// zero, so a value such as -0.5 becomes 0 and is still drawn.
							if (val>=0)
							{
								// Scaling by deltaX1 / deltaX shrinks or stretches the file's
								// columns into the view, from the file's minimum on. For example, if the
								// file spans half the view's range from the same minimum, column 100 lands on pixel 50.
								intX = (int) Math.Round((minX - minXLimit + j * deltaX1) / deltaX);
								intY = (int) Math.Round((minY - minYLimit + k * deltaY1) / deltaY);
								// intY counts up from the bottom, while bitmap rows count down
								// from the top, so the point is drawn at HEIGHT - intY.
								m_objBmpGraphics.DrawRectangle(pen,intX,XYPlotConstants_Fields.HEIGHT - intY,1,1);
							}
						}
					}
					binaryReader.Close();
					fsFile.Close();
				}
			}
			// The annotation, including the white clear of m_PlotPanel, is done after the points
			// are drawn; the grid is drawn over the points.
			DrawAxisAnnotation();
			DrawGrid(m_objBmpGraphics);
			m_XYPlotGrid.Refresh();
		}

		/// <summary>
		/// Shared failure path: it shows a message unless in stress mode, then clears the model.
		/// The model's PROP_CLEAR_PLOT event then resets this view.
		/// </summary>
		private void HandleInvalidPlots()
		{
			if (!PWR2App.Application.InStressMode)
			{
				BeltaraMessageNotifier objBeltaraMessageNotifier = BeltaraMessageNotifier.GetNotifier;
				objBeltaraMessageNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm,ErrorDialogType.InformationDialog,"Invalid file(s) loaded. \nLoad valid files.",null,ErrorIcons.ErrorIcon,string.Empty,string.Empty,-1,null,true);
			}
			PWR2App.Application.XYPlotController.XYPlotModel.XYOverlayController.XYOverlayModel.ClearData();
		}
            
		/// <summary>
		/// The help context is switched to SOA_OVERLAY before the base call fills the output
		/// parameters.
		/// </summary>
		public override void OCWHelpInformation(out string p_strHelpFileName,out string p_ContextID)
		{
			PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.SOA_OVERLAY; 
			base.OCWHelpInformation(out p_strHelpFileName,out p_ContextID);
		}
		#endregion
	}
}
