/*
 * Implements a results panel that shows the dv/dt (slope) result of the voltage transient response
 * measurement and lets the user set the edge number and the high and low reference levels used to
 * compute it. The level displays switch between percent ranges and absolute volt ranges according
 * to the reference level type held on the results interface, and m_strComboUnit caches that type
 * between refreshes. Edits on the displays and the units drop-down write straight into the results
 * model. The Update button copies the on-screen values into the model, asks the results interface
 * to recompute, and then refreshes the displays and the slope cell. A property-change subscription
 * keeps the units drop-down in step with level-type changes made elsewhere, and the handler is
 * moved onto the UI thread when needed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.View;

using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;

using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.UI.CommonControls;

namespace Zalrotor.Scope.Applications.PWR.View
{
	/// <summary>
	/// Every value this panel reads or edits lives on PWR2App.Application: the edge and level
	/// settings on the results interface, and the slope on the measurement algorithm.
	/// </summary>
	public class DvDtResultPanel : Zalrotor.Scope.Applications.UI.CommonControls.NavigationBasePane
	{
		private Zalrotor.Scope.UI.CommonControls.BeltaraPanel beltaraPanel1;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine4;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine3;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_edgeNumberLabel;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_levelSettingLabel;
		private Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid m_resultTable;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine5;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine6;
		private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_beltaraDisplayEdgeNumber;
		private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_beltaraDisplayHysteresis;
		private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_beltaraDisplayRefLevel;
		private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_update;

        private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_edgeSourceUnitsDropDown;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.CheckBox m_zoomCheckButton;
		/// <summary>
		/// Holds the level type read at the last refresh. The empty start value is replaced in
		/// InitBeltaraDisplayObjects before any comparison uses it, and DisplayResults reads this
		/// cache rather than the model.
		/// </summary>
		private string m_strComboUnit="";

		public DvDtResultPanel()
			:
			base()
		{

			// This must come first because every init step below reads or configures controls that
			// InitializeComponent creates.
			InitializeComponent();

			// The handler is attached to a long-lived application object and is detached in
			// Dispose, so the controller keeps a reference to this panel only until then.
			PWR2App.Application.DataController.VTRConfigInterface.PropertyChange += new Zalrotor.Scope.Applications.PWR.PWRPropertyChangedEventHandler(DvDtResultPanel_PropertyChange);
			// The order matters: the display models must be set up before InitResultsData
			// refreshes them, and InitResultGrid must create cell [1, 0] before InitResultsData
			// writes the slope into it.
			InitBeltaraDisplayObjects();
			InitResultGrid();
			InitResultsData();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removal with a fresh delegate instance works because C# delegates compare equal
				// when they have the same target and method.
				PWR2App.Application.DataController.VTRConfigInterface.PropertyChange -= new Zalrotor.Scope.Applications.PWR.PWRPropertyChangedEventHandler(DvDtResultPanel_PropertyChange);
				if(components != null)
					components.Dispose();
			}
			// The base class is disposed on both paths, including finalizer-driven calls where
			// disposing is false.
			base.Dispose( disposing );
		}

		/// <summary>
		/// This does the same work as UpdateResultsData. The constructor calls it once, after the
		/// grid cells exist.
		/// </summary>
		public void InitResultsData()
		{
			UpdateBeltaraDisplayObjects();

			// The slope comes from the measurement controller's algorithm, a different object from
			// the results interface that GetResultModel returns. The as-cast yields null if that
			// object is not a VTRAlgorithm.
			VTRAlgorithm algo = (PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants_Fields.MEAS_VOLTAGE_TRANSIENT_RESPONSE) as VTRAlgorithm);

            // When the algorithm is missing, cell [1, 0] keeps the "0.0" placeholder set by
            // InitResultGrid. Otherwise the cell shows the engineering-formatted value, a space
            // and the units string joined together.
            if (algo != null)
            {
                // Populate the result table
                m_resultTable[1, 0].Value = algo.VTRSlope.getEnggValue() + " " + algo.VTRSlope.Units;
            }
		}

		/// <summary>
		/// Called after a recompute so the edge count, the level ranges and the slope shown all
		/// reflect the new results.
		/// </summary>
		public void UpdateResultsData()
		{
			// The displays are refreshed first, so a changed edge count or level type is already
			// reflected when the slope is written.
			UpdateBeltaraDisplayObjects();

			VTRAlgorithm algo = (PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants_Fields.MEAS_VOLTAGE_TRANSIENT_RESPONSE) as VTRAlgorithm);

			if (algo != null)
			{
                // Populate the result table
                m_resultTable[1, 0].Value = algo.VTRSlope.getEnggValue() + " " + algo.VTRSlope.Units;
            }
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.beltaraPanel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
			this.m_edgeSourceUnitsDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
			this.m_beltaraDisplayEdgeNumber = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
			this.beltaraLine4 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.beltaraLine3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.m_beltaraDisplayHysteresis = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
			this.m_beltaraDisplayRefLevel = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
			this.m_edgeNumberLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.m_levelSettingLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.m_resultTable = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid();
			this.beltaraLine5 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.beltaraLine6 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.m_update = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
			this.m_zoomCheckButton = new System.Windows.Forms.CheckBox();
			this.beltaraPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// beltaraPanel1
			// 
			this.beltaraPanel1.Controls.Add(this.m_edgeSourceUnitsDropDown);
			this.beltaraPanel1.Controls.Add(this.m_beltaraDisplayEdgeNumber);
			this.beltaraPanel1.Controls.Add(this.beltaraLine4);
			this.beltaraPanel1.Controls.Add(this.beltaraLine3);
			this.beltaraPanel1.Controls.Add(this.beltaraLine2);
			this.beltaraPanel1.Controls.Add(this.beltaraLine1);
			this.beltaraPanel1.Controls.Add(this.m_beltaraDisplayHysteresis);
			this.beltaraPanel1.Controls.Add(this.m_beltaraDisplayRefLevel);
			this.beltaraPanel1.Controls.Add(this.m_edgeNumberLabel);
			this.beltaraPanel1.Controls.Add(this.m_levelSettingLabel);
			this.beltaraPanel1.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.beltaraPanel1.Location = new System.Drawing.Point(80, 52);
			this.beltaraPanel1.Name = "beltaraPanel1";
			this.beltaraPanel1.Size = new System.Drawing.Size(368, 190);
			this.beltaraPanel1.TabIndex = 5;
			this.beltaraPanel1.Text = "PWR:Result:PowerDevice:Dvdt:Panel";
			// 
			// m_edgeSourceUnitsDropDown
			// 
			this.m_edgeSourceUnitsDropDown.BackColor = System.Drawing.Color.Transparent;
			this.m_edgeSourceUnitsDropDown.Caption = "Units";
			this.m_edgeSourceUnitsDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.User;
			this.m_edgeSourceUnitsDropDown.Font = new System.Drawing.Font("Arial", 9.75F);
			this.m_edgeSourceUnitsDropDown.Items = new string[] {
																	"Percentage",
																	"Absolute"};
			this.m_edgeSourceUnitsDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.User;
			this.m_edgeSourceUnitsDropDown.Location = new System.Drawing.Point(48, 32);
			this.m_edgeSourceUnitsDropDown.Name = "m_edgeSourceUnitsDropDown";
			this.m_edgeSourceUnitsDropDown.SelectedIndex = ((long)(0));
			this.m_edgeSourceUnitsDropDown.Size = new System.Drawing.Size(128, 40);
			this.m_edgeSourceUnitsDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Custom;
			this.m_edgeSourceUnitsDropDown.TabIndex = 54;
			this.m_edgeSourceUnitsDropDown.Text = "PWR:Result:PowerDevice:Dvdt:LevelDropDown";
			this.m_edgeSourceUnitsDropDown.UICurrentEnum = 0;
			this.m_edgeSourceUnitsDropDown.UICurrentEnumIndex = 0;
			this.m_edgeSourceUnitsDropDown.UICurrentNumericValue = 0;
			this.m_edgeSourceUnitsDropDown.UICurrentStringValue = "";
			this.m_edgeSourceUnitsDropDown.UIParamID = null;
			this.m_edgeSourceUnitsDropDown.UIParamIndex = -1;
			this.m_edgeSourceUnitsDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_edgeSourceUnitsDropDown_ChangeString);
			// 
			// m_beltaraDisplayEdgeNumber
			// 
			this.m_beltaraDisplayEdgeNumber.BackColor = System.Drawing.Color.Transparent;
			this.m_beltaraDisplayEdgeNumber.Caption = "";
			this.m_beltaraDisplayEdgeNumber.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Off;
			this.m_beltaraDisplayEdgeNumber.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_beltaraDisplayEdgeNumber.IncDecButtonEnable = false;
			this.m_beltaraDisplayEdgeNumber.Location = new System.Drawing.Point(216, 46);
			this.m_beltaraDisplayEdgeNumber.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.NormalResolution;
			this.m_beltaraDisplayEdgeNumber.Name = "m_beltaraDisplayEdgeNumber";
			this.m_beltaraDisplayEdgeNumber.Size = new System.Drawing.Size(122, 24);
			this.m_beltaraDisplayEdgeNumber.TabIndex = 53;
			this.m_beltaraDisplayEdgeNumber.Text = "PWR:Result:PowerDevice:Dvdt:EdgeNumber";
			this.m_beltaraDisplayEdgeNumber.UIParamIndex = 0;
			// 
			// beltaraLine4
			// 
			this.beltaraLine4.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.beltaraLine4.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
			this.beltaraLine4.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Single;
			this.beltaraLine4.Location = new System.Drawing.Point(21, 160);
			this.beltaraLine4.Name = "beltaraLine4";
			this.beltaraLine4.Size = new System.Drawing.Size(18, 1);
			this.beltaraLine4.SQEName = "";
			this.beltaraLine4.TabIndex = 52;
			// 
			// beltaraLine3
			// 
			this.beltaraLine3.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.beltaraLine3.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
			this.beltaraLine3.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Single;
			this.beltaraLine3.Location = new System.Drawing.Point(21, 120);
			this.beltaraLine3.Name = "beltaraLine3";
			this.beltaraLine3.Size = new System.Drawing.Size(18, 1);
			this.beltaraLine3.SQEName = "";
			this.beltaraLine3.TabIndex = 51;
			// 
			// beltaraLine2
			// 
			this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
			this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Single;
			this.beltaraLine2.Location = new System.Drawing.Point(21, 61);
			this.beltaraLine2.Name = "beltaraLine2";
			this.beltaraLine2.Size = new System.Drawing.Size(18, 3);
			this.beltaraLine2.SQEName = "";
			this.beltaraLine2.TabIndex = 50;
			// 
			// beltaraLine1
			// 
			this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
			this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Single;
			this.beltaraLine1.Location = new System.Drawing.Point(20, 62);
			this.beltaraLine1.Name = "beltaraLine1";
			this.beltaraLine1.Size = new System.Drawing.Size(1, 99);
			this.beltaraLine1.SQEName = "";
			this.beltaraLine1.TabIndex = 49;
			// 
			// m_beltaraDisplayHysteresis
			// 
			this.m_beltaraDisplayHysteresis.BackColor = System.Drawing.Color.Transparent;
			this.m_beltaraDisplayHysteresis.Caption = "Low";
			this.m_beltaraDisplayHysteresis.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Off;
			this.m_beltaraDisplayHysteresis.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_beltaraDisplayHysteresis.IncDecButtonEnable = false;
			this.m_beltaraDisplayHysteresis.Location = new System.Drawing.Point(48, 136);
			this.m_beltaraDisplayHysteresis.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.AutoIncrement;
			this.m_beltaraDisplayHysteresis.Name = "m_beltaraDisplayHysteresis";
			this.m_beltaraDisplayHysteresis.Size = new System.Drawing.Size(122, 40);
			this.m_beltaraDisplayHysteresis.TabIndex = 45;
			this.m_beltaraDisplayHysteresis.Text = "PWR:Result:PowerDevice:Didt:Hysteresis";
			this.m_beltaraDisplayHysteresis.UIParamIndex = 0;
			// 
			// m_beltaraDisplayRefLevel
			// 
			this.m_beltaraDisplayRefLevel.BackColor = System.Drawing.Color.Transparent;
			this.m_beltaraDisplayRefLevel.Caption = "High";
			this.m_beltaraDisplayRefLevel.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Off;
			this.m_beltaraDisplayRefLevel.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_beltaraDisplayRefLevel.IncDecButtonEnable = false;
			this.m_beltaraDisplayRefLevel.Location = new System.Drawing.Point(48, 96);
			this.m_beltaraDisplayRefLevel.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.NormalResolution;
			this.m_beltaraDisplayRefLevel.Name = "m_beltaraDisplayRefLevel";
			this.m_beltaraDisplayRefLevel.Size = new System.Drawing.Size(122, 40);
			this.m_beltaraDisplayRefLevel.TabIndex = 44;
			this.m_beltaraDisplayRefLevel.Text = "PWR:Result:PowerDevice:Didt:RefLevel";
			this.m_beltaraDisplayRefLevel.UIParamIndex = 0;
			// 
			// m_edgeNumberLabel
			// 
			this.m_edgeNumberLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_edgeNumberLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_edgeNumberLabel.Location = new System.Drawing.Point(232, 8);
			this.m_edgeNumberLabel.Name = "m_edgeNumberLabel";
			this.m_edgeNumberLabel.Size = new System.Drawing.Size(96, 16);
			this.m_edgeNumberLabel.TabIndex = 43;
			this.m_edgeNumberLabel.Text = "Edge Number";
			// 
			// m_levelSettingLabel
			// 
			this.m_levelSettingLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_levelSettingLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_levelSettingLabel.Location = new System.Drawing.Point(61, 8);
			this.m_levelSettingLabel.Name = "m_levelSettingLabel";
			this.m_levelSettingLabel.Size = new System.Drawing.Size(96, 16);
			this.m_levelSettingLabel.TabIndex = 42;
			this.m_levelSettingLabel.Text = "Level Setting";
			// 
			// m_resultTable
			// 
			this.m_resultTable.AutoSizeMinHeight = 10;
			this.m_resultTable.AutoSizeMinWidth = 10;
			this.m_resultTable.AutoStretchColumnsToFitWidth = false;
			this.m_resultTable.AutoStretchRowsToFitHeight = false;
			this.m_resultTable.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.SimpleMenu;
			this.m_resultTable.CustomSort = false;
			this.m_resultTable.Enabled = false;
			this.m_resultTable.GridToolTipActive = true;
			this.m_resultTable.Location = new System.Drawing.Point(600, 116);
			this.m_resultTable.Name = "m_resultTable";
			this.m_resultTable.Size = new System.Drawing.Size(128, 56);
			this.m_resultTable.SpecialKeys = Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Default;
			this.m_resultTable.TabIndex = 9;
			this.m_resultTable.Text = "PWR:Result:PowerDevice:Dvdt:ResultGrid";
			// 
			// beltaraLine5
			// 
			this.beltaraLine5.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.beltaraLine5.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
			this.beltaraLine5.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Single;
			this.beltaraLine5.Location = new System.Drawing.Point(448, 148);
			this.beltaraLine5.Name = "beltaraLine5";
			this.beltaraLine5.Size = new System.Drawing.Size(40, 1);
			this.beltaraLine5.SQEName = "";
			this.beltaraLine5.TabIndex = 7;
			// 
			// beltaraLine6
			// 
			this.beltaraLine6.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.beltaraLine6.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
			this.beltaraLine6.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Single;
			this.beltaraLine6.Location = new System.Drawing.Point(559, 148);
			this.beltaraLine6.Name = "beltaraLine6";
			this.beltaraLine6.Size = new System.Drawing.Size(40, 1);
			this.beltaraLine6.SQEName = "";
			this.beltaraLine6.TabIndex = 8;
			// 
			// m_update
			// 
			this.m_update.BackColor = System.Drawing.Color.Transparent;
			this.m_update.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
			this.m_update.ButtonText = "Update";
			this.m_update.Caption = "Label";
			this.m_update.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_update.Location = new System.Drawing.Point(488, 132);
			this.m_update.Name = "m_update";
			this.m_update.Size = new System.Drawing.Size(72, 32);
			this.m_update.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fit;
			this.m_update.TabIndex = 6;
			this.m_update.Text = "PWR:Result:PowerDevice:Dvdt:UpdateButton";
			this.m_update.UICurrentStringValue = null;
			this.m_update.UIParamID = null;
			this.m_update.UIParamIndex = 0;
			this.m_update.VectorImageSource = null;
			this.m_update.Click += new System.EventHandler(this.m_update_Click);
			// 
			// m_zoomCheckButton
			// 
			this.m_zoomCheckButton.BackColor = System.Drawing.Color.Transparent;
			this.m_zoomCheckButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_zoomCheckButton.Location = new System.Drawing.Point(496, 192);
			this.m_zoomCheckButton.Name = "m_zoomCheckButton";
			this.m_zoomCheckButton.Size = new System.Drawing.Size(64, 24);
			this.m_zoomCheckButton.TabIndex = 10;
			this.m_zoomCheckButton.Text = "Zoom";
			this.m_zoomCheckButton.Click += new System.EventHandler(this.m_zoomCheckButton_Click);
			// 
			// DvDtResultPanel
			// 
			this.Controls.Add(this.m_zoomCheckButton);
			this.Controls.Add(this.beltaraPanel1);
			this.Controls.Add(this.m_resultTable);
			this.Controls.Add(this.beltaraLine5);
			this.Controls.Add(this.beltaraLine6);
			this.Controls.Add(this.m_update);
			this.Name = "DvDtResultPanel";
			this.Size = new System.Drawing.Size(808, 248);
			this.Text = "PWR:Result:PowerDevice:Dvdt:Panel";
			this.beltaraPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// This is the only method that subscribes the display-model handlers. Calling it a second
		/// time would attach each handler twice.
		/// </summary>
		private void InitBeltaraDisplayObjects()
		{
			m_beltaraDisplayEdgeNumber.Model.ValueChangedEvent+=new Zalrotor.Scope.Applications.UI.CommonControls.ValueChangedDelegate(EgdeNumber_ValueChangedEvent);
			// The edge selector is bounded to 1..VTRNumberOfEdges in whole steps; it is read again
			// on every refresh because the edge count can change after a recompute.
			m_beltaraDisplayEdgeNumber.Model.MaximumValue = PWR2App.Application.ResultController.VTRResultsInterface.VTRNumberOfEdges;
			m_beltaraDisplayEdgeNumber.Model.MinimumValue = 1;
			m_beltaraDisplayEdgeNumber.Model.Resolution = 1;
			m_beltaraDisplayEdgeNumber.Model.FineResolution = 1;
			m_beltaraDisplayEdgeNumber.Model.Units = "";
			// The current edge number is assigned after the bounds, so it is set against the range
			// for the current edge count.
			m_beltaraDisplayEdgeNumber.Model.Value = PWR2App.Application.ResultController.VTRResultsInterface.VTREgdeNumber;

			// Equals is called on this string below, so a null level type from the results
			// interface throws here.
			m_strComboUnit = PWR2App.Application.ResultController.VTRResultsInterface.VTRRefLevelType;

			// Both level handlers write back into the model using the type stored there, not
			// m_strComboUnit.
			m_beltaraDisplayRefLevel.Model.ValueChangedEvent+=new Zalrotor.Scope.Applications.UI.CommonControls.ValueChangedDelegate(RefLevel_ValueChangedEvent);
			m_beltaraDisplayHysteresis.Model.ValueChangedEvent+=new Zalrotor.Scope.Applications.UI.CommonControls.ValueChangedDelegate(Hysteresis_ValueChangedEvent);

			// Percentage mode limits High to 1..99 and Low to 5..50 in steps of 1; absolute mode
			// allows -5990..5990 V in 1 mV steps. A type string that matches neither constant
			// leaves the displays unchanged.
			if (m_strComboUnit.Equals(VTRResultsInterface_Fields.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
			{
				// Each call casts the results interface to VTRAlgorithm; if that cast yields null,
				// the property access throws NullReferenceException.
				PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayRefLevel, 1, 99, 1, 1, (GetResultModel() as VTRAlgorithm).VTRRefLevelHigh, "%");
				// In percentage mode the low level has a narrower allowed range (5..50) than the
				// high level (1..99).
				PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayHysteresis, 5, 50, 1, 1, (GetResultModel() as VTRAlgorithm).VTRRefLevelLow, "%");

			}
			else if (m_strComboUnit.Equals(VTRResultsInterface_Fields.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_VOLTAGE))
			{
				// In absolute mode both displays share the same symmetric volt range and millivolt
				// step, and they read the absolute fields instead of the percentage ones.
				PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayRefLevel, -5990, 5990, 0.001, 0.001, (GetResultModel() as VTRAlgorithm).VTRRefLevelHighAbsolute, "V");
				PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayHysteresis, -5990, 5990, 0.001, 0.001, (GetResultModel() as VTRAlgorithm).VTRRefLevelLowAbsolute, "V");
			}

		}

		/// <summary>
		/// Repeats the range and value setup of InitBeltaraDisplayObjects without subscribing the
		/// handlers again, so calling it repeatedly does not stack up events.
		/// </summary>
		private void UpdateBeltaraDisplayObjects()
		{

			// The maximum is read again here because a recompute can change the number of edges.
			// For example, if the edge count drops from 8 to 3, the selector's upper bound becomes
			// 3.
			m_beltaraDisplayEdgeNumber.Model.MaximumValue = PWR2App.Application.ResultController.VTRResultsInterface.VTRNumberOfEdges;
			m_beltaraDisplayEdgeNumber.Model.MinimumValue = 1;
			m_beltaraDisplayEdgeNumber.Model.Resolution = 1;
			m_beltaraDisplayEdgeNumber.Model.FineResolution = 1;
			m_beltaraDisplayEdgeNumber.Model.Units = "";
			m_beltaraDisplayEdgeNumber.Model.Value = PWR2App.Application.ResultController.VTRResultsInterface.VTREgdeNumber;

			// This and InitBeltaraDisplayObjects are the only places that set the cached type, so
			// it must run after any change to the model's level type.
			m_strComboUnit = PWR2App.Application.ResultController.VTRResultsInterface.VTRRefLevelType;

			if (m_strComboUnit.Equals(VTRResultsInterface_Fields.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
			{
				PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayRefLevel, 1, 99, 1, 1, (GetResultModel() as VTRAlgorithm).VTRRefLevelHigh, "%");
				PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayHysteresis, 5, 50, 1, 1, (GetResultModel() as VTRAlgorithm).VTRRefLevelLow, "%");

			}
			else if (m_strComboUnit.Equals(VTRResultsInterface_Fields.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_VOLTAGE))
			{
				PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayRefLevel, -5990, 5990, 0.001, 0.001, (GetResultModel() as VTRAlgorithm).VTRRefLevelHighAbsolute, "V");
				PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayHysteresis, -5990, 5990, 0.001, 0.001, (GetResultModel() as VTRAlgorithm).VTRRefLevelLowAbsolute, "V");
			}

		}

        /// <summary>
        /// Returns the index of the first item equal to p_findItem (case-sensitive), or -1 when
        /// nothing matches.
        /// </summary>
        private int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem)
        {
            // The array is read on each call, so the lookup follows whatever Items the drop-down
            // holds at the time.
            string[] lstItems = p_dropDown.Items;
            int index = -1;

            // The loop stops at the first match, so if an item appears twice its earlier index
            // wins. For example, with {"Percentage","Absolute"}, looking up "Absolute" returns 1
            // and "absolute" returns -1.
            for (int i = 0; i < lstItems.Length; i++)
            {
                if (lstItems[i].Equals(p_findItem))
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

		/// <summary>
		/// Builds a one-column, two-row table: row 0 holds the "dv/dt" caption and row 1 holds the
		/// slope value. Each row is half the grid height, so the 56-pixel grid gives two rows of
		/// 28.
		/// </summary>
		private void InitResultGrid()
		{
			int colWidth = m_resultTable.Width;
			// Integer division drops any odd pixel: a height of 57 would also give rows of 28,
			// leaving 1 pixel unused.
			int rowHeight = m_resultTable.Height / 2;

			m_resultTable.ColumnsCount = 1;
			m_resultTable.RowsCount = 2;

			for (int j = 0; j < m_resultTable.ColumnsCount; j++)
			{
				m_resultTable.Columns[j].Width = colWidth;

				for (int i = 0; i < m_resultTable.RowsCount; i++)
				{
					m_resultTable.Rows[i].Height = rowHeight;
					// Each cell is created fresh, with a non-editable-looking visual model and a
					// string text editor that opens only on right-click.
					m_resultTable[i, j] = new Cell();
					m_resultTable[i, j].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
					m_resultTable[i, j].DataModel = new EditorTextBox(typeof(System.String));
					m_resultTable[i, j].DataModel.EditableMode = EditableMode.RightClickEditable;
					// "0.0" is a placeholder. Row 0 is overwritten with the caption below, and row
					// 1 is overwritten once a slope is available.
					m_resultTable[i, j].Value = "0.0";
					m_resultTable[i, j].VisualModel.Font = new Font("Arial", 9.0F, FontStyle.Bold);
				}
			}

			m_resultTable[0, 0].Value = "dv/dt";
		}

		#region EventHandler Methods

		private void EgdeNumber_ValueChangedEvent(object sender, double p_absoluteValue)
		{
		}

		/// <summary>
		/// The "Hysteresis" display edits the low reference level; the current level type decides
		/// whether it is stored as a percent or as volts.
		/// </summary>
		private void Hysteresis_ValueChangedEvent(object sender, double p_absoluteValue)
		{
            // Any type other than the percentage constant, including an unrecognised one, is
            // treated as absolute and goes to the absolute low field.
            if ((GetResultModel() as VTRAlgorithm).VTRRefLevelType.Equals(VTRResultsInterface_Fields.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
            {
                (GetResultModel() as VTRAlgorithm).VTRRefLevelLow = p_absoluteValue;
            }
            else
            {
                (GetResultModel() as VTRAlgorithm).VTRRefLevelLowAbsolute = p_absoluteValue;
            }
        }

		/// <summary>
		/// The "RefLevel" display edits the high reference level, stored by type in the same way as
		/// the low level.
		/// </summary>
		private void RefLevel_ValueChangedEvent(object sender, double p_absoluteValue)
		{
			// As with the low level, every non-percentage type is written to the absolute field.
			if ((GetResultModel() as VTRAlgorithm).VTRRefLevelType.Equals(VTRResultsInterface_Fields.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
			{
				(GetResultModel() as VTRAlgorithm).VTRRefLevelHigh = p_absoluteValue;

			}
			else
			{
                (GetResultModel() as VTRAlgorithm).VTRRefLevelHighAbsolute = p_absoluteValue;
			}
		}

		/// <summary>
		/// Copies the values on screen into the results model before the recompute, so a value
		/// never reported through the change events is still used.
		/// </summary>
		private void m_update_Click(object sender, System.EventArgs e)
		{
			// Only PWRException is caught here; its message is passed to ErrorNotifier, and the
			// handler then continues to the cursor reset below.
			try
			{
				// Set hour glass
				this.Cursor = Cursors.WaitCursor;

				// The branch is chosen from the model's type, so the two displays are stored as
				// percentages or as volts to match the ranges they were configured with.
				if ((GetResultModel() as VTRAlgorithm).VTRRefLevelType.Equals(VTRResultsInterface_Fields.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
				{
					(GetResultModel() as VTRAlgorithm).VTRRefLevelHigh = m_beltaraDisplayRefLevel.Model.Value;
					(GetResultModel() as VTRAlgorithm).VTRRefLevelLow = m_beltaraDisplayHysteresis.Model.Value;
				}
				else
				{
					(GetResultModel() as VTRAlgorithm).VTRRefLevelHighAbsolute = m_beltaraDisplayRefLevel.Model.Value;
					(GetResultModel() as VTRAlgorithm).VTRRefLevelLowAbsolute = m_beltaraDisplayHysteresis.Model.Value;
				}

				(GetResultModel() as VTRAlgorithm).VTREgdeNumber = (int)m_beltaraDisplayEdgeNumber.Model.Value;
				// The recompute runs on the UI thread; the wait cursor is the only feedback given
				// while it runs.
				PWR2App.Application.ResultController.VTRResultsInterface.updateVTRResults();

				// This refresh reads the recomputed edge count, the levels and the slope, so the
				// screen matches the new results.
				UpdateResultsData();
			}
			catch(PWRException ex)
			{
				// The cursor is restored before the error is reported, so the message appears with
				// the normal cursor. The reset after the catch runs again, which does no harm.
				this.Cursor = Cursors.Default;
				ErrorNotifier.Notifier.reportError(ex.Message);
			}

			// This line is reached on success and after a caught PWRException alike.
			this.Cursor = Cursors.Default;
		}

        /// <summary>
        /// The model's level type is stored first so that the refresh below reads the new type and
        /// switches ranges and units to match.
        /// </summary>
        private void m_edgeSourceUnitsDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            (GetResultModel() as VTRAlgorithm).VTRRefLevelType = p_strValue;
            // This refresh also updates m_strComboUnit from the model's new type.
            UpdateBeltaraDisplayObjects();
        }

        #endregion

		/// <summary>
		/// Every handler casts this object to VTRAlgorithm, so the results interface is expected to
		/// be one.
		/// </summary>
		private object GetResultModel()
		{
			// The result is returned as object, so each caller must cast it to VTRAlgorithm before
			// use.
			return (PWR2App.Application.ResultController.VTRResultsInterface);
		}

        #region Wave Jump Notification to other objects

        private void DvDtResultPanel_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
        {
            // The property change can be raised off the UI thread; it is re-posted with
            // BeginInvoke so the controls are only touched on the thread that owns them, and the
            // caller does not wait for the redraw.
            if (this.InvokeRequired)
            {
                // The delegate points back to this same method. When it runs on the UI thread,
                // InvokeRequired is false and execution reaches DisplayResults.
                PWRPropertyChangedEventHandler NotifyDelegate = new PWRPropertyChangedEventHandler(DvDtResultPanel_PropertyChange);
                // The arguments are passed in the order the handler signature expects: sender,
                // then e.
                this.BeginInvoke(NotifyDelegate, new object[] { sender, e });
                return;
            }

            // By this point the code is on the control's owning thread.
            DisplayResults(sender, e);
        }

        private void DisplayResults(object sender, PWRPropertyChangedEventArgs e)
        {
            // An event whose PropertyName is null would throw on the Equals call below.
            string strPropName = e.PropertyName;

			// Only a change of the reference level type is handled here; all other property names
			// are ignored.
			if (strPropName.Equals(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_LEVEL_TYPE))
            {
                // A NewValue that is not a string throws InvalidCastException here. A null
                // NewValue passes through as null, and FindItemInDropDown then returns -1, which
                // selects index 0.
                string strSelectedItem = (string)e.NewValue;

                // The match is case-sensitive, so a type differing only in letter case falls back
                // to the first item.
                int index = FindItemInDropDown(m_edgeSourceUnitsDropDown, strSelectedItem);
                // An incoming type that matches no drop-down item falls back to index 0, the
                // "Percentage" entry.
                m_edgeSourceUnitsDropDown.SelectedIndex = (index > -1) ? index : 0;

				// This tests m_strComboUnit, which is set only by InitBeltaraDisplayObjects and
				// UpdateBeltaraDisplayObjects, not the new value carried by the event, so the ranges
				// follow the type read at the last refresh.
				if (m_strComboUnit.Equals(VTRResultsInterface_Fields.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE))
				{
					PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayRefLevel, 1, 99, 1, 1, (GetResultModel() as VTRAlgorithm).VTRRefLevelHigh, "%");
					PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayHysteresis, 5, 50, 1, 1, (GetResultModel() as VTRAlgorithm).VTRRefLevelLow, "%");

				}
				else if (m_strComboUnit.Equals(VTRResultsInterface_Fields.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_VOLTAGE))
				{
					// This is the same absolute-volt setup as in the refresh methods, so a change
					// to these ranges must be made in all three places.
					PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayRefLevel, -5990, 5990, 0.001, 0.001, (GetResultModel() as VTRAlgorithm).VTRRefLevelHighAbsolute, "V");
					PWR2App.Application.ChangeBeltaraDisplayUnits(m_beltaraDisplayHysteresis, -5990, 5990, 0.001, 0.001, (GetResultModel() as VTRAlgorithm).VTRRefLevelLowAbsolute, "V");
				}

            }
        }

		/// <summary>
		/// Passes only the checked state to the model; this panel does not open the zoomed view
		/// itself.
		/// </summary>
		private void m_zoomCheckButton_Click(object sender, System.EventArgs e)
		{
            (GetResultModel() as VTRAlgorithm).setZoomRequired(m_zoomCheckButton.Checked);
		}
        #endregion

    }
}
