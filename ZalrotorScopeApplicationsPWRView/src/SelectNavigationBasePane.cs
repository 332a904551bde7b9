/*
 * Presents the power-analysis measurement choices as radio buttons spread over three tab panels,
 * and keeps them in step with the shared measurement controller in both directions. A button click
 * or a tab switch only writes a measurement name or a mode string to the controller. The pane
 * changes its own checked button and current tab only when the controller's PropertyChange event
 * comes back with "MeasPropChange" or "MeasModePropChange". measHashTable links each name constant
 * to its button and is the state that ClearAll and Meas_PropertyChanged share. Initialize fills
 * that table, sets the startup selection and then subscribes to the tab and controller events.
 */
using System;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.UI.CommonControls;


namespace Zalrotor.Scope.Applications.PWR.View
{
	/// <summary>
	/// Summary description for SelectNavigationBasePane.
	/// </summary>
	public class SelectNavigationBasePane : NavigationBasePane
	{
		/// <summary>
		/// Holds the three analysis panels as its pages; its BeltaraTab.CurrentTab index is what
		/// BeltaraTab_OnTabChange reads and Meas_PropertyChanged writes.
		/// </summary>
		private Zalrotor.Scope.Applications.UI.CommonControls.TabEx m_selectTabbedPane;
		/// <summary>
		/// The three panels share one location and size, 96,0 and 675 by 176, inside the tabbed
		/// pane, so they overlap exactly.
		/// </summary>
		private Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx m_ioAnalysisPanel;
		private Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx m_BHAnalysisPanel;
		private Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx m_powerDevicePanel;
		/// <summary>
		/// Each of the 22 radio button fields has its own Click handler and exactly one entry in
		/// measHashTable.
		/// </summary>
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_switchingLossButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_switchingAnalysisLabel;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_hiPowerFinderButton;
		/// <summary>
		/// The BeltaraLine fields are one-pixel white vertical dividers between button groups and
		/// carry no behaviour.
		/// </summary>
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_beltaraLine1;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_beltaraLine2;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_soaButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_soaXYButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_dvdtButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_rdsOnButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_didtButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_beltaraLine3;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_periodButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_dutyCycleButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_frequencyButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_modulationAnalysisLabel;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_inductanceButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_magneticLossButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_magneticPropButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_ivsIntegralVButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_outputAnalysisLabel;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_turnOnTimeButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_lineRippleButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_switchingRippleButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_spectralAnalysisButton;
		/// <summary>
		/// InitializeComponent never assigns this, so the null check in Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_pulseWidthButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_powerQualityButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_currentHarmonicsButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton m_totalPowerQualityButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_inputAnalysisLabel;


		/// <summary>
		/// Filled once in Initialize with 22 entries, one per radio button, and only read after
		/// that.
		/// </summary>
		System.Collections.Hashtable measHashTable;
		public SelectNavigationBasePane()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Must follow InitializeComponent, because the table stores the button instances it
			// creates; earlier, every value would be null.
			Initialize();
		}

		private void Initialize()
		{		
			// These four styles together make the control paint itself into an off-screen buffer
			// and repaint fully on resize, which avoids flicker.
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);

			// Initialize Measurement Name HashTable
			measHashTable = new System.Collections.Hashtable();
			// Keys are the measurement names the controller reports, so the pane can find the
			// button for a name set elsewhere. Hashtable.Add throws on a duplicate key, so two
			// constants with equal values would fail construction.
			measHashTable.Add(Constants.SWITCHING_LOSS, m_switchingLossButton);
			// Entries from Switching Loss through Frequency are the buttons on the power device
			// panel.
			measHashTable.Add(Constants.HI_POWER_FINDER, m_hiPowerFinderButton);
			measHashTable.Add(Constants.SOA, m_soaButton);
			measHashTable.Add(Constants.SOA_XY, m_soaXYButton);
			measHashTable.Add(Constants.DV_DT, m_dvdtButton);
			measHashTable.Add(Constants.DI_DT, m_didtButton);
			measHashTable.Add(Constants.RDS_ON, m_rdsOnButton);
			measHashTable.Add(Constants.PULSE_WIDTH, m_pulseWidthButton);
			measHashTable.Add(Constants.PERIOD, m_periodButton);
			measHashTable.Add(Constants.DUTY_CYCLE, m_dutyCycleButton);
			measHashTable.Add(Constants.FREQUENCY, m_frequencyButton);
			measHashTable.Add(Constants.INDUCTANCE, m_inductanceButton);
			measHashTable.Add(Constants.MAGNETIC_LOSS, m_magneticLossButton);
			measHashTable.Add(Constants.MAGNETIC_PROP, m_magneticPropButton);
			measHashTable.Add(Constants.IvsINTEGRALV, m_ivsIntegralVButton);
			measHashTable.Add(Constants.POWER_QUALITY, m_powerQualityButton);
			measHashTable.Add(Constants.CURRENT_HARMONICS, m_currentHarmonicsButton);
			measHashTable.Add(Constants.TOTAL_POWER_QUALITY, m_totalPowerQualityButton);
			measHashTable.Add(Constants.LINE_RIPPLE, m_lineRippleButton);
			measHashTable.Add(Constants.SWITCHING_RIPPLE, m_switchingRippleButton);
			measHashTable.Add(Constants.SPECTRAL_ANALYSIS, m_spectralAnalysisButton);
			measHashTable.Add(Constants.TURN_ON_TIME, m_turnOnTimeButton);

			// Clears the designer's Checked state, then checks Switching Loss directly; the
			// controller is not told, because no Click handler runs.
			ClearAll();
			//default value is Switching Loss			
			this.m_switchingLossButton.Checked = true;

			// Subscribed after the table is filled, so a property change can never arrive before
			// the lookup table exists. The static PropertyChange event keeps this pane reachable,
			// since Dispose never unsubscribes.
			this.m_selectTabbedPane.BeltaraTab.OnTabChange +=new Zalrotor.Scope.UI.CommonControls.BeltaraTab.TabChange(BeltaraTab_OnTabChange);
			PWRMeasurementController.PropertyChange += new PWRPropertyChangedEventHandler(Meas_PropertyChanged);
			//set names because they will be used for RM and set in KEYSET
			m_ivsIntegralVButton.Caption = Constants.IvsINTEGRALV;	

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Control.Dispose on the base class also disposes the child controls added in
			// InitializeComponent, so only the container needs handling here.
			if( disposing )
			{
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectNavigationBasePane));
			this.m_selectTabbedPane = new Zalrotor.Scope.Applications.UI.CommonControls.TabEx();
			this.m_powerDevicePanel = new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx();
			this.m_didtButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_rdsOnButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_dvdtButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_soaXYButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_soaButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.m_beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.m_hiPowerFinderButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_switchingAnalysisLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.m_switchingLossButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_beltaraLine3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.m_dutyCycleButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_periodButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_pulseWidthButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_frequencyButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_modulationAnalysisLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.m_BHAnalysisPanel = new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx();
			this.m_ivsIntegralVButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_magneticPropButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_magneticLossButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_inductanceButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_ioAnalysisPanel = new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraPanelEx();
			this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.m_spectralAnalysisButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_switchingRippleButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_lineRippleButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_turnOnTimeButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_outputAnalysisLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.m_totalPowerQualityButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_currentHarmonicsButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_powerQualityButton = new Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton();
			this.m_inputAnalysisLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.m_selectTabbedPane.SuspendLayout();
			this.m_powerDevicePanel.SuspendLayout();
			this.m_BHAnalysisPanel.SuspendLayout();
			this.m_ioAnalysisPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_selectTabbedPane
			// 
			this.m_selectTabbedPane.BackColor = System.Drawing.Color.Transparent;
			this.m_selectTabbedPane.Controls.Add(this.m_powerDevicePanel);
			this.m_selectTabbedPane.Controls.Add(this.m_BHAnalysisPanel);
			this.m_selectTabbedPane.Controls.Add(this.m_ioAnalysisPanel);
			this.m_selectTabbedPane.Location = new System.Drawing.Point(1, 50);
			this.m_selectTabbedPane.Name = "m_selectTabbedPane";
			this.m_selectTabbedPane.Size = new System.Drawing.Size(771, 180);
			this.m_selectTabbedPane.TabIndex = 0;
			this.m_selectTabbedPane.Tabs = ((System.Collections.IEnumerator)(resources.GetObject("m_selectTabbedPane.Tabs")));
			this.m_selectTabbedPane.Tag = "";
			this.m_selectTabbedPane.Text = "tabEx1";
			// 
			// m_powerDevicePanel
			// 
			this.m_powerDevicePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_powerDevicePanel.BackColor = System.Drawing.Color.Transparent;
			this.m_powerDevicePanel.Controls.Add(this.m_modulationAnalysisLabel);
			this.m_powerDevicePanel.Controls.Add(this.m_frequencyButton);
			this.m_powerDevicePanel.Controls.Add(this.m_pulseWidthButton);
			this.m_powerDevicePanel.Controls.Add(this.m_periodButton);
			this.m_powerDevicePanel.Controls.Add(this.m_dutyCycleButton);
			this.m_powerDevicePanel.Controls.Add(this.m_beltaraLine3);
			this.m_powerDevicePanel.Controls.Add(this.m_switchingLossButton);
			this.m_powerDevicePanel.Controls.Add(this.m_switchingAnalysisLabel);
			this.m_powerDevicePanel.Controls.Add(this.m_hiPowerFinderButton);
			this.m_powerDevicePanel.Controls.Add(this.m_beltaraLine1);
			this.m_powerDevicePanel.Controls.Add(this.m_beltaraLine2);
			this.m_powerDevicePanel.Controls.Add(this.m_soaButton);
			this.m_powerDevicePanel.Controls.Add(this.m_soaXYButton);
			this.m_powerDevicePanel.Controls.Add(this.m_dvdtButton);
			this.m_powerDevicePanel.Controls.Add(this.m_rdsOnButton);
			this.m_powerDevicePanel.Controls.Add(this.m_didtButton);
			this.m_powerDevicePanel.Location = new System.Drawing.Point(96, 0);
			this.m_powerDevicePanel.Name = "m_powerDevicePanel";
			this.m_powerDevicePanel.Size = new System.Drawing.Size(675, 176);
			this.m_powerDevicePanel.TabIndex = 0;
			// 
			// m_didtButton
			// 
			this.m_didtButton.BackColor = System.Drawing.Color.Transparent;
			this.m_didtButton.ButtonText = "";
			this.m_didtButton.Caption = "di/dt";
			this.m_didtButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_didtButton.Location = new System.Drawing.Point(375, 40);
			this.m_didtButton.Name = "m_didtButton";
			this.m_didtButton.Size = new System.Drawing.Size(55, 48);
			this.m_didtButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_didtButton.TabIndex = 19;
			this.m_didtButton.Text = "PWR:Select:PowerDevice:DI/DT:Button";
			this.m_didtButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_didtButton.UICurrentNumericValue = null;
			this.m_didtButton.UICurrentStringValue = null;
			this.m_didtButton.UIParamID = null;
			this.m_didtButton.UIParamIndex = 0;
			this.m_didtButton.VectorImageSource = null;
			this.m_didtButton.Click += new System.EventHandler(this.m_didtButton_Click);
			// 
			// m_rdsOnButton
			// 
			this.m_rdsOnButton.BackColor = System.Drawing.Color.Transparent;
			this.m_rdsOnButton.ButtonText = "";
			this.m_rdsOnButton.Caption = "RDS(on)";
			this.m_rdsOnButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_rdsOnButton.Location = new System.Drawing.Point(298, 104);
			this.m_rdsOnButton.Name = "m_rdsOnButton";
			this.m_rdsOnButton.Size = new System.Drawing.Size(55, 48);
			this.m_rdsOnButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_rdsOnButton.TabIndex = 18;
			this.m_rdsOnButton.Text = "PWR:Select:PowerDevice:Rds-On:Button";
			this.m_rdsOnButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_rdsOnButton.UICurrentNumericValue = null;
			this.m_rdsOnButton.UICurrentStringValue = null;
			this.m_rdsOnButton.UIParamID = null;
			this.m_rdsOnButton.UIParamIndex = 0;
			this.m_rdsOnButton.VectorImageSource = null;
			this.m_rdsOnButton.Click += new System.EventHandler(this.m_rdsOnButton_Click);
			// 
			// m_dvdtButton
			// 
			this.m_dvdtButton.BackColor = System.Drawing.Color.Transparent;
			this.m_dvdtButton.ButtonText = "";
			this.m_dvdtButton.Caption = "dv/dt";
			this.m_dvdtButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_dvdtButton.Location = new System.Drawing.Point(298, 40);
			this.m_dvdtButton.Name = "m_dvdtButton";
			this.m_dvdtButton.Size = new System.Drawing.Size(55, 48);
			this.m_dvdtButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_dvdtButton.TabIndex = 17;
			this.m_dvdtButton.Text = "PWR:Select:PowerDevice:DV/DT:Button";
			this.m_dvdtButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_dvdtButton.UICurrentNumericValue = null;
			this.m_dvdtButton.UICurrentStringValue = null;
			this.m_dvdtButton.UIParamID = null;
			this.m_dvdtButton.UIParamIndex = 0;
			this.m_dvdtButton.VectorImageSource = null;
			this.m_dvdtButton.Click += new System.EventHandler(this.m_dvdtButton_Click);
			// 
			// m_soaXYButton
			// 
			this.m_soaXYButton.BackColor = System.Drawing.Color.Transparent;
			this.m_soaXYButton.ButtonText = "";
			this.m_soaXYButton.Caption = "SOA X-Y";
			this.m_soaXYButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_soaXYButton.Location = new System.Drawing.Point(185, 104);
			this.m_soaXYButton.Name = "m_soaXYButton";
			this.m_soaXYButton.Size = new System.Drawing.Size(55, 48);
			this.m_soaXYButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_soaXYButton.TabIndex = 16;
			this.m_soaXYButton.Text = "PWR:Select:PowerDevice:SOA-XY:Button";
			this.m_soaXYButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_soaXYButton.UICurrentNumericValue = null;
			this.m_soaXYButton.UICurrentStringValue = null;
			this.m_soaXYButton.UIParamID = null;
			this.m_soaXYButton.UIParamIndex = 0;
			this.m_soaXYButton.VectorImageSource = null;
			this.m_soaXYButton.Click += new System.EventHandler(this.m_soaXYButton_Click);
			// 
			// m_soaButton
			// 
			this.m_soaButton.BackColor = System.Drawing.Color.Transparent;
			this.m_soaButton.ButtonText = "";
			this.m_soaButton.Caption = "SOA";
			this.m_soaButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_soaButton.Location = new System.Drawing.Point(185, 40);
			this.m_soaButton.Name = "m_soaButton";
			this.m_soaButton.Size = new System.Drawing.Size(55, 48);
			this.m_soaButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_soaButton.TabIndex = 15;
			this.m_soaButton.Text = "PWR:Select:PowerDevice:SOA:Button";
			this.m_soaButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_soaButton.UICurrentNumericValue = null;
			this.m_soaButton.UICurrentStringValue = null;
			this.m_soaButton.UIParamID = null;
			this.m_soaButton.UIParamIndex = 0;
			this.m_soaButton.VectorImageSource = null;
			this.m_soaButton.Click += new System.EventHandler(this.m_soaButton_Click);
			// 
			// m_beltaraLine2
			// 
			this.m_beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.m_beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
			this.m_beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SingleLine;
			this.m_beltaraLine2.Location = new System.Drawing.Point(268, 46);
			this.m_beltaraLine2.Name = "m_beltaraLine2";
			this.m_beltaraLine2.Size = new System.Drawing.Size(1, 104);
			this.m_beltaraLine2.SQEName = "";
			this.m_beltaraLine2.TabIndex = 14;
			// 
			// m_beltaraLine1
			// 
			this.m_beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.m_beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
			this.m_beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SingleLine;
			this.m_beltaraLine1.Location = new System.Drawing.Point(157, 46);
			this.m_beltaraLine1.Name = "m_beltaraLine1";
			this.m_beltaraLine1.Size = new System.Drawing.Size(1, 104);
			this.m_beltaraLine1.SQEName = "";
			this.m_beltaraLine1.TabIndex = 13;
			// 
			// m_hiPowerFinderButton
			// 
			this.m_hiPowerFinderButton.BackColor = System.Drawing.Color.Transparent;
			this.m_hiPowerFinderButton.ButtonText = "";
			this.m_hiPowerFinderButton.Caption = "Hi-Power Finder";
			this.m_hiPowerFinderButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_hiPowerFinderButton.Location = new System.Drawing.Point(34, 104);
			this.m_hiPowerFinderButton.Name = "m_hiPowerFinderButton";
			this.m_hiPowerFinderButton.Size = new System.Drawing.Size(102, 48);
			this.m_hiPowerFinderButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_hiPowerFinderButton.TabIndex = 12;
			this.m_hiPowerFinderButton.Text = "PWR:Select:PowerDevice:HiPowerFinder:Button";
			this.m_hiPowerFinderButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_hiPowerFinderButton.UICurrentNumericValue = null;
			this.m_hiPowerFinderButton.UICurrentStringValue = null;
			this.m_hiPowerFinderButton.UIParamID = null;
			this.m_hiPowerFinderButton.UIParamIndex = 0;
			this.m_hiPowerFinderButton.VectorImageSource = null;
			this.m_hiPowerFinderButton.Click += new System.EventHandler(this.m_hiPowerFinderButton_Click);
			// 
			// m_switchingAnalysisLabel
			// 
			this.m_switchingAnalysisLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_switchingAnalysisLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_switchingAnalysisLabel.Location = new System.Drawing.Point(185, 16);
			this.m_switchingAnalysisLabel.Name = "m_switchingAnalysisLabel";
			this.m_switchingAnalysisLabel.Size = new System.Drawing.Size(120, 16);
			this.m_switchingAnalysisLabel.TabIndex = 11;
			this.m_switchingAnalysisLabel.Text = "Switching Analysis";
			// 
			// m_switchingLossButton
			// 
			this.m_switchingLossButton.BackColor = System.Drawing.Color.Transparent;
			this.m_switchingLossButton.ButtonText = "";
			this.m_switchingLossButton.Caption = "Switching Loss";
			this.m_switchingLossButton.Checked = true;
			this.m_switchingLossButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_switchingLossButton.Location = new System.Drawing.Point(34, 40);
			this.m_switchingLossButton.Name = "m_switchingLossButton";
			this.m_switchingLossButton.Size = new System.Drawing.Size(102, 48);
			this.m_switchingLossButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_switchingLossButton.TabIndex = 10;
			this.m_switchingLossButton.TabStop = true;
			this.m_switchingLossButton.Text = "PWR:Select:PowerDevice:SwitchingLoss:Button";
			this.m_switchingLossButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_switchingLossButton.UICurrentNumericValue = null;
			this.m_switchingLossButton.UICurrentStringValue = null;
			this.m_switchingLossButton.UIParamID = null;
			this.m_switchingLossButton.UIParamIndex = 0;
			this.m_switchingLossButton.VectorImageSource = null;
			this.m_switchingLossButton.Click += new System.EventHandler(this.m_switchingLossButton_Click);
			// 
			// m_beltaraLine3
			// 
			this.m_beltaraLine3.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.m_beltaraLine3.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
			this.m_beltaraLine3.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SingleLine;
			this.m_beltaraLine3.Location = new System.Drawing.Point(456, 12);
			this.m_beltaraLine3.Name = "m_beltaraLine3";
			this.m_beltaraLine3.Size = new System.Drawing.Size(1, 150);
			this.m_beltaraLine3.SQEName = "";
			this.m_beltaraLine3.TabIndex = 20;
			// 
			// m_dutyCycleButton
			// 
			this.m_dutyCycleButton.BackColor = System.Drawing.Color.Transparent;
			this.m_dutyCycleButton.ButtonText = "";
			this.m_dutyCycleButton.Caption = "Duty Cycle";
			this.m_dutyCycleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_dutyCycleButton.Location = new System.Drawing.Point(565, 40);
			this.m_dutyCycleButton.Name = "m_dutyCycleButton";
			this.m_dutyCycleButton.Size = new System.Drawing.Size(77, 48);
			this.m_dutyCycleButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_dutyCycleButton.TabIndex = 23;
			this.m_dutyCycleButton.Text = "PWR:Select:PowerDevice:DutyCycle:Button";
			this.m_dutyCycleButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_dutyCycleButton.UICurrentNumericValue = null;
			this.m_dutyCycleButton.UICurrentStringValue = null;
			this.m_dutyCycleButton.UIParamID = null;
			this.m_dutyCycleButton.UIParamIndex = 0;
			this.m_dutyCycleButton.VectorImageSource = null;
			this.m_dutyCycleButton.Click += new System.EventHandler(this.m_dutyCycleButton_Click);
			// 
			// m_periodButton
			// 
			this.m_periodButton.BackColor = System.Drawing.Color.Transparent;
			this.m_periodButton.ButtonText = "";
			this.m_periodButton.Caption = "Period";
			this.m_periodButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_periodButton.Location = new System.Drawing.Point(481, 104);
			this.m_periodButton.Name = "m_periodButton";
			this.m_periodButton.Size = new System.Drawing.Size(77, 48);
			this.m_periodButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_periodButton.TabIndex = 22;
			this.m_periodButton.Text = "PWR:Select:PowerDevice:Period:Button";
			this.m_periodButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_periodButton.UICurrentNumericValue = null;
			this.m_periodButton.UICurrentStringValue = null;
			this.m_periodButton.UIParamID = null;
			this.m_periodButton.UIParamIndex = 0;
			this.m_periodButton.VectorImageSource = null;
			this.m_periodButton.Click += new System.EventHandler(this.m_periodButton_Click);
			// 
			// m_pulseWidthButton
			// 
			this.m_pulseWidthButton.BackColor = System.Drawing.Color.Transparent;
			this.m_pulseWidthButton.ButtonText = "";
			this.m_pulseWidthButton.Caption = "Pulse Width";
			this.m_pulseWidthButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_pulseWidthButton.Location = new System.Drawing.Point(481, 40);
			this.m_pulseWidthButton.Name = "m_pulseWidthButton";
			this.m_pulseWidthButton.Size = new System.Drawing.Size(77, 48);
			this.m_pulseWidthButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_pulseWidthButton.TabIndex = 21;
			this.m_pulseWidthButton.Text = "PWR:Select:PowerDevice:PulseWidth:Button";
			this.m_pulseWidthButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_pulseWidthButton.UICurrentNumericValue = null;
			this.m_pulseWidthButton.UICurrentStringValue = null;
			this.m_pulseWidthButton.UIParamID = null;
			this.m_pulseWidthButton.UIParamIndex = 0;
			this.m_pulseWidthButton.VectorImageSource = null;
			this.m_pulseWidthButton.Click += new System.EventHandler(this.m_pulseWidthButton_Click);
			// 
			// m_frequencyButton
			// 
			this.m_frequencyButton.BackColor = System.Drawing.Color.Transparent;
			this.m_frequencyButton.ButtonText = "";
			this.m_frequencyButton.Caption = "Frequency";
			this.m_frequencyButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_frequencyButton.Location = new System.Drawing.Point(565, 104);
			this.m_frequencyButton.Name = "m_frequencyButton";
			this.m_frequencyButton.Size = new System.Drawing.Size(77, 48);
			this.m_frequencyButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_frequencyButton.TabIndex = 24;
			this.m_frequencyButton.Text = "PWR:Select:PowerDevice:Frequency:Button";
			this.m_frequencyButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_frequencyButton.UICurrentNumericValue = null;
			this.m_frequencyButton.UICurrentStringValue = null;
			this.m_frequencyButton.UIParamID = null;
			this.m_frequencyButton.UIParamIndex = 0;
			this.m_frequencyButton.VectorImageSource = null;
			this.m_frequencyButton.Click += new System.EventHandler(this.m_frequencyButton_Click);
			// 
			// m_modulationAnalysisLabel
			// 
			this.m_modulationAnalysisLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_modulationAnalysisLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_modulationAnalysisLabel.Location = new System.Drawing.Point(506, 16);
			this.m_modulationAnalysisLabel.Name = "m_modulationAnalysisLabel";
			this.m_modulationAnalysisLabel.Size = new System.Drawing.Size(128, 16);
			this.m_modulationAnalysisLabel.TabIndex = 25;
			this.m_modulationAnalysisLabel.Text = "Modulation Analysis";
			// 
			// m_BHAnalysisPanel
			// 
			this.m_BHAnalysisPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_BHAnalysisPanel.BackColor = System.Drawing.Color.Transparent;
			this.m_BHAnalysisPanel.Controls.Add(this.m_inductanceButton);
			this.m_BHAnalysisPanel.Controls.Add(this.m_magneticLossButton);
			this.m_BHAnalysisPanel.Controls.Add(this.m_magneticPropButton);
			this.m_BHAnalysisPanel.Controls.Add(this.m_ivsIntegralVButton);
			this.m_BHAnalysisPanel.Location = new System.Drawing.Point(96, 0);
			this.m_BHAnalysisPanel.Name = "m_BHAnalysisPanel";
			this.m_BHAnalysisPanel.Size = new System.Drawing.Size(675, 176);
			this.m_BHAnalysisPanel.TabIndex = 1;
			// 
			// m_ivsIntegralVButton
			// 
			this.m_ivsIntegralVButton.BackColor = System.Drawing.Color.Transparent;
			this.m_ivsIntegralVButton.ButtonText = "";
			this.m_ivsIntegralVButton.Caption = "I vs Integral V";
			this.m_ivsIntegralVButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_ivsIntegralVButton.Location = new System.Drawing.Point(157, 104);
			this.m_ivsIntegralVButton.Name = "m_ivsIntegralVButton";
			this.m_ivsIntegralVButton.Size = new System.Drawing.Size(112, 48);
			this.m_ivsIntegralVButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_ivsIntegralVButton.TabIndex = 20;
			this.m_ivsIntegralVButton.Text = "PWR:Select:PowerDevice:IVsIntegralV:Button";
			this.m_ivsIntegralVButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_ivsIntegralVButton.UICurrentNumericValue = null;
			this.m_ivsIntegralVButton.UICurrentStringValue = null;
			this.m_ivsIntegralVButton.UIParamID = null;
			this.m_ivsIntegralVButton.UIParamIndex = 0;
			this.m_ivsIntegralVButton.VectorImageSource = null;
			this.m_ivsIntegralVButton.Click += new System.EventHandler(this.m_ivsIntegralVButton_Click);
			// 
			// m_magneticPropButton
			// 
			this.m_magneticPropButton.BackColor = System.Drawing.Color.Transparent;
			this.m_magneticPropButton.ButtonText = "";
			this.m_magneticPropButton.Caption = "Magnetic Property";
			this.m_magneticPropButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_magneticPropButton.Location = new System.Drawing.Point(157, 40);
			this.m_magneticPropButton.Name = "m_magneticPropButton";
			this.m_magneticPropButton.Size = new System.Drawing.Size(112, 48);
			this.m_magneticPropButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_magneticPropButton.TabIndex = 19;
			this.m_magneticPropButton.Text = "PWR:Select:PowerDevice:MagneticProperty:Button";
			this.m_magneticPropButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_magneticPropButton.UICurrentNumericValue = null;
			this.m_magneticPropButton.UICurrentStringValue = null;
			this.m_magneticPropButton.UIParamID = null;
			this.m_magneticPropButton.UIParamIndex = 0;
			this.m_magneticPropButton.VectorImageSource = null;
			this.m_magneticPropButton.Click += new System.EventHandler(this.m_magneticPropButton_Click);
			// 
			// m_magneticLossButton
			// 
			this.m_magneticLossButton.BackColor = System.Drawing.Color.Transparent;
			this.m_magneticLossButton.ButtonText = "";
			this.m_magneticLossButton.Caption = "Magnetic Loss";
			this.m_magneticLossButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_magneticLossButton.Location = new System.Drawing.Point(34, 104);
			this.m_magneticLossButton.Name = "m_magneticLossButton";
			this.m_magneticLossButton.Size = new System.Drawing.Size(102, 48);
			this.m_magneticLossButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_magneticLossButton.TabIndex = 18;
			this.m_magneticLossButton.Text = "PWR:Select:PowerDevice:MagneticLoss:Button";
			this.m_magneticLossButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_magneticLossButton.UICurrentNumericValue = null;
			this.m_magneticLossButton.UICurrentStringValue = null;
			this.m_magneticLossButton.UIParamID = null;
			this.m_magneticLossButton.UIParamIndex = 0;
			this.m_magneticLossButton.VectorImageSource = null;
			this.m_magneticLossButton.Click += new System.EventHandler(this.m_magneticLossButton_Click);
			// 
			// m_inductanceButton
			// 
			this.m_inductanceButton.BackColor = System.Drawing.Color.Transparent;
			this.m_inductanceButton.ButtonText = "";
			this.m_inductanceButton.Caption = "Inductance";
			this.m_inductanceButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_inductanceButton.Location = new System.Drawing.Point(34, 40);
			this.m_inductanceButton.Name = "m_inductanceButton";
			this.m_inductanceButton.Size = new System.Drawing.Size(102, 48);
			this.m_inductanceButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_inductanceButton.TabIndex = 17;
			this.m_inductanceButton.Text = "PWR:Select:BHAnalysis:Inductance:Button";
			this.m_inductanceButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_inductanceButton.UICurrentNumericValue = null;
			this.m_inductanceButton.UICurrentStringValue = null;
			this.m_inductanceButton.UIParamID = null;
			this.m_inductanceButton.UIParamIndex = 0;
			this.m_inductanceButton.VectorImageSource = null;
			this.m_inductanceButton.Click += new System.EventHandler(this.m_inductanceButton_Click);
			// 
			// m_ioAnalysisPanel
			// 
			this.m_ioAnalysisPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_ioAnalysisPanel.BackColor = System.Drawing.Color.Transparent;
			this.m_ioAnalysisPanel.Controls.Add(this.m_inputAnalysisLabel);
			this.m_ioAnalysisPanel.Controls.Add(this.m_powerQualityButton);
			this.m_ioAnalysisPanel.Controls.Add(this.m_currentHarmonicsButton);
			this.m_ioAnalysisPanel.Controls.Add(this.m_totalPowerQualityButton);
			this.m_ioAnalysisPanel.Controls.Add(this.m_outputAnalysisLabel);
			this.m_ioAnalysisPanel.Controls.Add(this.m_turnOnTimeButton);
			this.m_ioAnalysisPanel.Controls.Add(this.m_lineRippleButton);
			this.m_ioAnalysisPanel.Controls.Add(this.m_switchingRippleButton);
			this.m_ioAnalysisPanel.Controls.Add(this.m_spectralAnalysisButton);
			this.m_ioAnalysisPanel.Controls.Add(this.beltaraLine1);
			this.m_ioAnalysisPanel.Location = new System.Drawing.Point(96, 0);
			this.m_ioAnalysisPanel.Name = "m_ioAnalysisPanel";
			this.m_ioAnalysisPanel.Size = new System.Drawing.Size(675, 176);
			this.m_ioAnalysisPanel.TabIndex = 2;
			// 
			// beltaraLine1
			// 
			this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
			this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SingleLine;
			this.beltaraLine1.Location = new System.Drawing.Point(304, 13);
			this.beltaraLine1.Name = "beltaraLine1";
			this.beltaraLine1.Size = new System.Drawing.Size(1, 150);
			this.beltaraLine1.SQEName = "";
			this.beltaraLine1.TabIndex = 40;
			// 
			// m_spectralAnalysisButton
			// 
			this.m_spectralAnalysisButton.BackColor = System.Drawing.Color.Transparent;
			this.m_spectralAnalysisButton.ButtonText = "";
			this.m_spectralAnalysisButton.Caption = "Spectral Analysis";
			this.m_spectralAnalysisButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_spectralAnalysisButton.Location = new System.Drawing.Point(466, 40);
			this.m_spectralAnalysisButton.Name = "m_spectralAnalysisButton";
			this.m_spectralAnalysisButton.Size = new System.Drawing.Size(122, 48);
			this.m_spectralAnalysisButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_spectralAnalysisButton.TabIndex = 33;
			this.m_spectralAnalysisButton.Text = "PWR:Select:IOAnalysis:SpectralAnalysis:Button";
			this.m_spectralAnalysisButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_spectralAnalysisButton.UICurrentNumericValue = null;
			this.m_spectralAnalysisButton.UICurrentStringValue = null;
			this.m_spectralAnalysisButton.UIParamID = null;
			this.m_spectralAnalysisButton.UIParamIndex = 0;
			this.m_spectralAnalysisButton.VectorImageSource = null;
			this.m_spectralAnalysisButton.Click += new System.EventHandler(this.m_spectralAnalysisButton_Click);
			// 
			// m_switchingRippleButton
			// 
			this.m_switchingRippleButton.BackColor = System.Drawing.Color.Transparent;
			this.m_switchingRippleButton.ButtonText = "";
			this.m_switchingRippleButton.Caption = "Switching Ripple";
			this.m_switchingRippleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_switchingRippleButton.Location = new System.Drawing.Point(330, 104);
			this.m_switchingRippleButton.Name = "m_switchingRippleButton";
			this.m_switchingRippleButton.Size = new System.Drawing.Size(122, 48);
			this.m_switchingRippleButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_switchingRippleButton.TabIndex = 32;
			this.m_switchingRippleButton.Text = "PWR:Select:IOAnalysis:SwitchingRipple:Button";
			this.m_switchingRippleButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_switchingRippleButton.UICurrentNumericValue = null;
			this.m_switchingRippleButton.UICurrentStringValue = null;
			this.m_switchingRippleButton.UIParamID = null;
			this.m_switchingRippleButton.UIParamIndex = 0;
			this.m_switchingRippleButton.VectorImageSource = null;
			this.m_switchingRippleButton.Click += new System.EventHandler(this.m_switchingRippleButton_Click);
			// 
			// m_lineRippleButton
			// 
			this.m_lineRippleButton.BackColor = System.Drawing.Color.Transparent;
			this.m_lineRippleButton.ButtonText = "";
			this.m_lineRippleButton.Caption = "Line Ripple";
			this.m_lineRippleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lineRippleButton.Location = new System.Drawing.Point(330, 40);
			this.m_lineRippleButton.Name = "m_lineRippleButton";
			this.m_lineRippleButton.Size = new System.Drawing.Size(122, 48);
			this.m_lineRippleButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_lineRippleButton.TabIndex = 31;
			this.m_lineRippleButton.Text = "PWR:Select:IOAnalysis:LineRipple:Button";
			this.m_lineRippleButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_lineRippleButton.UICurrentNumericValue = null;
			this.m_lineRippleButton.UICurrentStringValue = null;
			this.m_lineRippleButton.UIParamID = null;
			this.m_lineRippleButton.UIParamIndex = 0;
			this.m_lineRippleButton.VectorImageSource = null;
			this.m_lineRippleButton.Click += new System.EventHandler(this.m_lineRippleButton_Click);
			// 
			// m_turnOnTimeButton
			// 
			this.m_turnOnTimeButton.BackColor = System.Drawing.Color.Transparent;
			this.m_turnOnTimeButton.ButtonText = "";
			this.m_turnOnTimeButton.Caption = "Turn On Time";
			this.m_turnOnTimeButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_turnOnTimeButton.Location = new System.Drawing.Point(466, 104);
			this.m_turnOnTimeButton.Name = "m_turnOnTimeButton";
			this.m_turnOnTimeButton.Size = new System.Drawing.Size(122, 48);
			this.m_turnOnTimeButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_turnOnTimeButton.TabIndex = 34;
			this.m_turnOnTimeButton.Text = "PWR:Select:IOAnalysis:TurnOnTime:Button";
			this.m_turnOnTimeButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_turnOnTimeButton.UICurrentNumericValue = null;
			this.m_turnOnTimeButton.UICurrentStringValue = null;
			this.m_turnOnTimeButton.UIParamID = null;
			this.m_turnOnTimeButton.UIParamIndex = 0;
			this.m_turnOnTimeButton.VectorImageSource = null;
			this.m_turnOnTimeButton.Click += new System.EventHandler(this.m_turnOnTimeButton_Click);
			// 
			// m_outputAnalysisLabel
			// 
			this.m_outputAnalysisLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_outputAnalysisLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_outputAnalysisLabel.Location = new System.Drawing.Point(413, 16);
			this.m_outputAnalysisLabel.Name = "m_outputAnalysisLabel";
			this.m_outputAnalysisLabel.Size = new System.Drawing.Size(128, 16);
			this.m_outputAnalysisLabel.TabIndex = 35;
			this.m_outputAnalysisLabel.Text = "Output Analysis";
			// 
			// m_totalPowerQualityButton
			// 
			this.m_totalPowerQualityButton.BackColor = System.Drawing.Color.Transparent;
			this.m_totalPowerQualityButton.ButtonText = "";
			this.m_totalPowerQualityButton.Caption = "Total Power Quality";
			this.m_totalPowerQualityButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_totalPowerQualityButton.Location = new System.Drawing.Point(152, 40);
			this.m_totalPowerQualityButton.Name = "m_totalPowerQualityButton";
			this.m_totalPowerQualityButton.Size = new System.Drawing.Size(122, 48);
			this.m_totalPowerQualityButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_totalPowerQualityButton.TabIndex = 38;
			this.m_totalPowerQualityButton.Text = "PWR:Select:IOAnalysis:TotalPowerQuality:Button";
			this.m_totalPowerQualityButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_totalPowerQualityButton.UICurrentNumericValue = null;
			this.m_totalPowerQualityButton.UICurrentStringValue = null;
			this.m_totalPowerQualityButton.UIParamID = null;
			this.m_totalPowerQualityButton.UIParamIndex = 0;
			this.m_totalPowerQualityButton.VectorImageSource = null;
			this.m_totalPowerQualityButton.Click += new System.EventHandler(this.m_totalPowerQualityButton_Click);
			// 
			// m_currentHarmonicsButton
			// 
			this.m_currentHarmonicsButton.BackColor = System.Drawing.Color.Transparent;
			this.m_currentHarmonicsButton.ButtonText = "";
			this.m_currentHarmonicsButton.Caption = "Current Harmonics";
			this.m_currentHarmonicsButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_currentHarmonicsButton.Location = new System.Drawing.Point(24, 104);
			this.m_currentHarmonicsButton.Name = "m_currentHarmonicsButton";
			this.m_currentHarmonicsButton.Size = new System.Drawing.Size(122, 48);
			this.m_currentHarmonicsButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_currentHarmonicsButton.TabIndex = 37;
			this.m_currentHarmonicsButton.Text = "PWR:Select:IOAnalysis:CurrentHarmonics:Button";
			this.m_currentHarmonicsButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_currentHarmonicsButton.UICurrentNumericValue = null;
			this.m_currentHarmonicsButton.UICurrentStringValue = null;
			this.m_currentHarmonicsButton.UIParamID = null;
			this.m_currentHarmonicsButton.UIParamIndex = 0;
			this.m_currentHarmonicsButton.VectorImageSource = null;
			this.m_currentHarmonicsButton.Click += new System.EventHandler(this.m_currentHarmonicsButton_Click);
			// 
			// m_powerQualityButton
			// 
			this.m_powerQualityButton.BackColor = System.Drawing.Color.Transparent;
			this.m_powerQualityButton.ButtonText = "";
			this.m_powerQualityButton.Caption = "Power Quality";
			this.m_powerQualityButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_powerQualityButton.Location = new System.Drawing.Point(24, 40);
			this.m_powerQualityButton.Name = "m_powerQualityButton";
			this.m_powerQualityButton.Size = new System.Drawing.Size(122, 48);
			this.m_powerQualityButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Caption;
			this.m_powerQualityButton.TabIndex = 36;
			this.m_powerQualityButton.Text = "PWR:Select:IOAnalysis:PowerQuality:Button";
			this.m_powerQualityButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_powerQualityButton.UICurrentNumericValue = null;
			this.m_powerQualityButton.UICurrentStringValue = null;
			this.m_powerQualityButton.UIParamID = null;
			this.m_powerQualityButton.UIParamIndex = 0;
			this.m_powerQualityButton.VectorImageSource = null;
			this.m_powerQualityButton.Click += new System.EventHandler(this.m_powerQualityButton_Click);
			// 
			// m_inputAnalysisLabel
			// 
			this.m_inputAnalysisLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_inputAnalysisLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_inputAnalysisLabel.Location = new System.Drawing.Point(112, 16);
			this.m_inputAnalysisLabel.Name = "m_inputAnalysisLabel";
			this.m_inputAnalysisLabel.Size = new System.Drawing.Size(128, 16);
			this.m_inputAnalysisLabel.TabIndex = 39;
			this.m_inputAnalysisLabel.Text = "Input Analysis";
			// 
			// SelectNavigationBasePane
			// 
			this.Controls.Add(this.m_selectTabbedPane);
			this.Name = "SelectNavigationBasePane";
			this.Size = new System.Drawing.Size(816, 256);
			this.m_selectTabbedPane.ResumeLayout(false);
			this.m_powerDevicePanel.ResumeLayout(false);
			this.m_BHAnalysisPanel.ResumeLayout(false);
			this.m_ioAnalysisPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Unchecks all 22 buttons whatever their panel, because the panels hold separate groups
		/// and checking one button does not clear buttons on another panel.
		/// </summary>
		private void ClearAll()
		{
			// Casts every value to BeltaraRadioButton, so only radio buttons may be stored in the
			// table.
			System.Collections.IDictionaryEnumerator myEnumerator = this.measHashTable.GetEnumerator();
			while ( myEnumerator.MoveNext() ) {
				((BeltaraRadioButton)myEnumerator.Value).Checked = false;
			}
		}

		/// <summary>
		/// Each click handler only writes the name to the controller. The checked state is then set
		/// by Meas_PropertyChanged when the controller raises "MeasPropChange", not here.
		/// </summary>
		private void m_switchingLossButton_Click(object sender, System.EventArgs e)
		{

			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.SWITCHING_LOSS;
		}

		private void m_hiPowerFinderButton_Click(object sender, System.EventArgs e)
		{

			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.HI_POWER_FINDER;
		}

		private void m_soaButton_Click(object sender, System.EventArgs e)
		{

			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.SOA;
		}

		private void m_soaXYButton_Click(object sender, System.EventArgs e)
		{

			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.SOA_XY;
		}

		private void m_dvdtButton_Click(object sender, System.EventArgs e)
		{

			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.DV_DT;
		}

		private void m_didtButton_Click(object sender, System.EventArgs e)
		{

			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.DI_DT;
		}

		private void m_rdsOnButton_Click(object sender, System.EventArgs e)
		{

			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.RDS_ON;
		}


		/// <summary>
		/// The modulation buttons follow the same pattern as the switching buttons above; each
		/// constant must equal that button's key in measHashTable.
		/// </summary>
		private void m_pulseWidthButton_Click(object sender, System.EventArgs e)
		{
		
			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.PULSE_WIDTH;
		}

		private void m_dutyCycleButton_Click(object sender, System.EventArgs e)
		{
		
			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.DUTY_CYCLE;
		}

		private void m_periodButton_Click(object sender, System.EventArgs e)
		{
		
			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.PERIOD;
		}

		private void m_frequencyButton_Click(object sender, System.EventArgs e)
		{
		
			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.FREQUENCY;
		}

		/// <summary>
		/// From here on the handlers serve the magnetics and input/output panels; none of them
		/// changes MeasurementMode, which only tab switches set.
		/// </summary>
		private void m_inductanceButton_Click(object sender, System.EventArgs e)
		{
		
			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.INDUCTANCE;
		}

		private void m_magneticLossButton_Click(object sender, System.EventArgs e)
		{
		
			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.MAGNETIC_LOSS;
		}

		private void m_magneticPropButton_Click(object sender, System.EventArgs e)
		{
		
			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.MAGNETIC_PROP;
		}

		private void m_ivsIntegralVButton_Click(object sender, System.EventArgs e)
		{
		
			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.IvsINTEGRALV;
		}

		private void m_powerQualityButton_Click(object sender, System.EventArgs e)
		{
		
			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.POWER_QUALITY;
		}

		private void m_currentHarmonicsButton_Click(object sender, System.EventArgs e)
		{
		
			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.CURRENT_HARMONICS;
		}

		private void m_totalPowerQualityButton_Click(object sender, System.EventArgs e)
		{
		
			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.TOTAL_POWER_QUALITY;
		}

		private void m_lineRippleButton_Click(object sender, System.EventArgs e)
		{
		
			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.LINE_RIPPLE;
		}

		private void m_switchingRippleButton_Click(object sender, System.EventArgs e)
		{
		
			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.SWITCHING_RIPPLE;
		}

		private void m_spectralAnalysisButton_Click(object sender, System.EventArgs e)
		{
		
			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.SPECTRAL_ANALYSIS;
		}

		private void m_turnOnTimeButton_Click(object sender, System.EventArgs e)
		{
		
			PWR2App.Application.PWRMeasurementController.MeasurementName = PWR.interfaces.constants.Constants.TURN_ON_TIME;
		}

		/// <summary>
		/// Fired by the tab strip when the user switches tabs. The tab text is read but never used;
		/// only the index decides the mode.
		/// </summary>
		private void BeltaraTab_OnTabChange(object obj, System.EventArgs e)
		{
			// The sender is expected to be the tab strip that raised the event; a different sender
			// type would leave beltaraEx null.
			BeltaraTab beltaraEx = obj as BeltaraTab;
			int currentTab = beltaraEx.CurrentTab;
			// TabText is indexed by the current tab, so an index outside its range throws here,
			// before the switch is reached.
			string tabtext = beltaraEx.TabText[currentTab].Text;
			// Tab indexes map to the mode strings in panel order: 0 power device, 1 magnetics, 2
			// input/output. These strings must match the cases in Meas_PropertyChanged exactly, or
			// the pane will not follow a mode set elsewhere. Other indexes leave the mode
			// unchanged.
			switch(currentTab)
			{
				case 0:
					PWR2App.Application.PWRMeasurementController.MeasurementMode = "Power Device";                    
					break;
				case 1:
					PWR2App.Application.PWRMeasurementController.MeasurementMode = "Magnetics";
					break;
				case 2:
					PWR2App.Application.PWRMeasurementController.MeasurementMode = "Input/Output Analysis";
					break;
			}
		}

		/// <summary>
		/// Runs on whatever thread raises the controller's PropertyChange, so a call off the UI
		/// thread is re-posted with BeginInvoke and handled again on the UI thread; the worker
		/// thread does not wait for the pane to update.
		/// </summary>
		private void Meas_PropertyChanged(object sender,PWRPropertyChangedEventArgs e)
		{

			// Controls may only be touched on the thread that created them, and the controller's
			// event can come from another thread.
			if(this.InvokeRequired) 
			{
				object[] paramList = new object[2];
				paramList[0] = sender;
				paramList[1] = e;
				// The array order must match the handler's (sender, e) parameters; the re-posted
				// call finds InvokeRequired false and takes the else branch.
				BeginInvoke(new PWRPropertyChangedEventHandler(Meas_PropertyChanged), paramList);
			}
			else
			{
				// Any property name other than the two tested below is ignored.
				String sVal = e.PropertyName;
				// Example: clicking SOA sets MeasurementName to Constants.SOA; when the controller
				// raises "MeasPropChange", all buttons are cleared, the lookup returns m_soaButton
				// and only it ends up checked.
				if(sVal.Equals("MeasPropChange"))
				{
					// All buttons are cleared first so exactly one stays checked after the update,
					// even when the newly chosen button is on a different tab panel from the old
					// one.
					ClearAll();
					// The name is read from the controller at handling time, not from e, so after
					// a BeginInvoke it shows whatever name is current when the UI thread gets to
					// it.
					String measName = PWR2App.Application.PWRMeasurementController.MeasurementName;
					// DESKEW has no entry in measHashTable, so it leaves every button unchecked.
					// Any other name that is not in the table makes the indexer return null and
					// the cast and Checked assignment throw, so each new measurement name needs a
					// button and an entry in Initialize.
					if (!measName.Equals(Constants.DESKEW))
						((BeltaraRadioButton)this.measHashTable[measName]).Checked = true;
				}
				else if (sVal.Equals("MeasModePropChange"))
				{					
					// The mode is likewise read from the controller, and its three strings are the
					// same ones BeltaraTab_OnTabChange writes.
					String strMode = PWR2App.Application.PWRMeasurementController.MeasurementMode;

					// Setting CurrentTab here may raise OnTabChange, which writes the same mode
					// back to the controller; an unknown mode string leaves the tab as it is.
					switch(strMode)
					{
						case "Power Device":
							// Example: mode "Magnetics" selects tab 1, the magnetics panel,
							// matching case 1 in BeltaraTab_OnTabChange.
							this.m_selectTabbedPane.BeltaraTab.CurrentTab = 0;
							break;
						case "Magnetics":
							this.m_selectTabbedPane.BeltaraTab.CurrentTab = 1;					
							break;
						case "Input/Output Analysis":
							this.m_selectTabbedPane.BeltaraTab.CurrentTab = 2;							
							break;
					}
				}
			}
		}
	}

}
