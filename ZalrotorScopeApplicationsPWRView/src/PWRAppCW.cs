/*
 * Builds and runs the power-analysis application's control window. It has four navigation tabs
 * (Select, Configure, Results, Report) with a two-row measurement/sources grid above them and
 * sequencer buttons for Recalc, Single, Run and Stop. Measurement, configuration and sequencer
 * objects raise property-change events, often off the UI thread. Each handler here re-posts itself
 * to the UI thread, then updates the grid, the enabled buttons or the Results tab. Result events
 * from every algorithm funnel into DisplayResultsPanel, which picks the panel by the currently
 * selected measurement name. The constructor wires the grid and events; the navigation panes exist
 * only once InitApplicationGUI has run.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.BehaviorModels;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels;
using Zalrotor.Scope.Applications.Util;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.View.Configuration;
using Zalrotor.Scope.Applications.PWR.View;
using Zalrotor.Scope.UI.Error;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.currentharmonics;
using Zalrotor.Scope.Applications.PWR.totalpowerquality;

namespace Zalrotor.Scope.Applications.PWR.View
{
	/// <summary>
	/// Summary description for PWRAppCW.
	/// </summary>
	public class PWRAppCW : BeltaraApplicationCW, IMessageFilter
	{
		/// <summary>
		/// Placeholder text for the Results tab when no current results exist: after a new
		/// measurement is selected, after a recall, on Clear, on the first Stop of a run, or when a
		/// run ends with ExceptionThrown set.
		/// </summary>
		const string PRESS_RUN = "Press Recalc/Single/Run to get the results.";
		/// <summary>
		/// Results-tab text while a run is under way; HandleSequencingEvents and
		/// Seq_PropertyChanged install it through SetResultsReadyPanel unless the deskew pane is
		/// active.
		/// </summary>
		const string SEQ_PROG = "Sequencing in progress...";

		// Keyboard API constants
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x0101;
		private const int WM_LBUTTONDOWN = 0x0201;

		/// <summary>
		/// Designer component container; Dispose releases it only when it is non-null.
		/// </summary>
		System.ComponentModel.Container components;
		/// <summary>
		/// Two-row, three-column grid indexed [row, col]. Row 0 holds headers: Measurement or
		/// Deskew, Source or Sources, and a blank. Row 1 holds the measurement's descriptive name,
		/// the source names and an arrow icon. Cells [1,1] and [1,2] open the source configuration
		/// window through ShowSourceConfigOCW.
		/// </summary>
		public BeltaraGrid m_measSourcesTable;
		/// <summary>
		/// Source selection pop-up. Closing or hiding it refreshes the sources cell, and
		/// Seq_PropertyChanged hides it as soon as the sequencer enters its sequencing state.
		/// </summary>
		private SourceConfigurationOCW m_sourceConfigurationOCW;
		/// <summary>
		/// Filled in Initialize with one entry per measurement name. Meas_PropertyChanged indexes
		/// it with the current measurement name to choose the Configure tab panel. A key that is
		/// not present makes the Hashtable indexer return null.
		/// </summary>
		Hashtable m_configHashtable;
		SelectNavigationBasePane m_selectNavigationBasePane;
		SwitchingLossConfigPanel m_switchingLossConfigPanel;
		HiPowerFinderConfigPane m_hiPowerFinderConfigPane;
		NotAvailableNavigationBasePane m_notAvailableNavigationBasePane;
		DiDtConfigPane m_diDtConfigPane;
		DvDtConfigPane m_dvDtConfigPane;
		RDSonConfigPane m_RDSonConfigPane;
		PulseWidthConfigPane m_PulseWidthConfigPane;
		PeriodConfigPane m_PeriodConfigPane;
		DutyCycleConfigPane m_DutyCycleConfigPane;
		FrequencyConfigPane m_FrequencyConfigPane;
		CurrentHarmonicsConfigPane m_CurrentHarmonicsConfigPane;
		TotalPowerQualityConfigPane m_TotalPowerQualityConfigPane;
		PowerQualityConfigPane m_PowerQualityConfigPane;
		SOAConfigPane m_SOAConfigPane;
		SOAXYConfigPane m_SOAXYConfigPane;
		LineRippleConfigPane m_objLineRippleConfigPane;
		SwitchingRippleConfigPane m_objSwitchingRippleConfigPane;
		TurnOnTimeConfigPane m_objTurnOnTimeConfigPane;
		SpectralAnalysisConfigPane m_objSpectralAnalysisConfigPane;
		MagneticLossConfigPane m_objMagneticLossConfigPane; 
		InductanceConfigPane m_objInductanceConfigPane; 
		IvsIntegralVConfigPane m_objIvsIntegralVConfigPane; 
		MagneticPropertyConfigPane m_objMagneticPropertyConfigPane;
        DeskewConfigPane m_objDeskewConfigPane;

		HighPowerFinderResultPanel m_highPowerFinderResultPanel;
		ResultNavigationBasePane m_resultNavigationBasePanel;
		SwitchingLossResultPanel m_switchingLossResultPanel;
		CurrentHarmonicsResultPanel m_currentHarmonicsResultPanel;
		PowerQualityResultPanel m_powerQualityResultPanel;
		BHMagneticPropertyResultPanel m_magneticPropertyResultPanel;
		BHInductanceResultPanel m_inductanceResultPanel;
		SOA_BH_HSPlotPanel m_SOA_BH_HSPlotPanel;
		SpectralAnalysisHSPlotPanel m_SpectralAnalysisHSPlotPanel;
		BHMagneticLossResultPanel m_magneticLossResultPanel;
		SOANormalResultPanel m_SOANormalResultPanel;
		SOAGatedResultPanel m_SOAGetedResultPanel;
		SOADPOResultPanel m_SOADPOResultPanel;
		/// <summary>
		/// One ripple panel serves both switching and line ripple; DisplayResultsPanel loads it
		/// with the switching or the line data set.
		/// </summary>
		RippleResultPanel m_rippleResultPanel;
		ACTurnOnTimeResultPanel m_ACTurnOnTimeResultPanel;
		SpectralResultPanel m_spectralResultPanel;
		TPQResultPanel m_tpqResultPanel;
		DidtResultPanel m_didtResultPanel;
		DvDtResultPanel m_dvdtResultPanel;
		RdsOnResultPanel m_rdsOnResultPanel;
		/// <summary>
		/// A single not-available style pane reused for the period, duty cycle, pulse width and
		/// frequency measurements; only its label text changes between them.
		/// </summary>
		NotAvailableNavigationBasePane m_modulationResultPanel;
		/// <summary>
		/// Separate results window for current harmonics, shown in front outside stress mode and
		/// hidden in stress mode; the Results tab panel is set in both cases.
		/// </summary>
		CurrentHarmonicsResultsOCW m_currentHarmonicsOCW;
		TPQResultsOCW m_tpqOCW;
		SOA_BH_PlotOCW m_SOAPlotPanel;
		SpectralAnalysisPlotOCW m_SpectralPlotPanel;
		ReportNavigationBasePane m_ReportNavigationBasePane;
		/// <summary>
		/// Placeholder Results panel whose label switches between PRESS_RUN and SEQ_PROG;
		/// SetResultsReadyPanel installs it on tab 3.
		/// </summary>
		NotAvailableNavigationBasePane m_objResultsReadyNavigationBasePane;
		SOAOverlayOCW m_objSOAOverlayOCW;
        /// <summary>
        /// Instance cached by the AppCW getter. The constructor does not assign it, so a window
        /// built with new is not cached here.
        /// </summary>
        static private PWRAppCW m_objPWRAppCW;
        /// <summary>
        /// Taken once from the shared dispatcher when the window is built; sendRGPIBCommand
        /// forwards remote variable changes through it.
        /// </summary>
        private AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;
		/// <summary>
		/// Makes Stop one-shot per run. The first Stop sets it, later Stop clicks are ignored, and
		/// SequencingReady clears it once the sequencer has left its sequencing state.
		/// </summary>
		private bool m_bStopped = false;
        /// <summary>
        /// True while the Deskew menu has replaced the current measurement with DESKEW. While it is
        /// set, starting a run stays on the current tab instead of jumping to Results. Leaving the
        /// Configure tab restores the saved measurement and clears it.
        /// </summary>
        private bool m_bDeskewConfigPaneVisible = false;


		/// <summary>
		/// Order matters: the designer layout comes first so the grid and base-class controls
		/// exist. Then the message filter is registered. Then Initialize fills the grid and
		/// subscribes to the measurement and sequencer events that touch those controls.
		/// </summary>
		public PWRAppCW()
		{
			InitializeComponent();
			// Application.AddMessageFilter hooks the message pump of the calling thread, so
			// PreFilterMessage sees messages for every window on this UI thread, not only this
			// one.
			Application.AddMessageFilter((IMessageFilter)this);          
			Initialize();
			Invalidate();
			// Outside stress mode a warning dialog about probe and accessory ratings is shown at
			// start-up; in stress mode construction continues without it.
			if(!PWR2App.Application.InStressMode)
			{
				string strMsg = "To avoid potential shock while using DPOPWR, use only appropriately rated voltage and current probes, accessories and other equipment.Refer to manufacturer's documentation for each product." +
					 "                       ";
				BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
				// Without a parent form, a new Form is passed as the dialog owner. The same
				// fallback is repeated in every message helper further down.
				if(PWR2App.Application.PWRAppParentForm != null)
					notifier.ShowMessage(PWR2App.Application.PWRAppParentForm,
						ErrorDialogType.ConfirmationWithOKCancel,
						strMsg,null,
						ErrorIcons.Warning,
						string.Empty, string.Empty, -1, null, false);
				else
					notifier.ShowMessage(new Form(),
						ErrorDialogType.ConfirmationWithOKCancel,
						strMsg,null,
						ErrorIcons.Warning,
						string.Empty, string.Empty, -1, null, false);
			}
			// Report-generator image requests go to PWRAppCW_OnRGSaveImageChanged, which saves
			// either the spectral or the SOA/BH plot depending on the active algorithm.
			ArziiDataProvider.getArziiDataProvider().OnRGSaveImageChanged += 
				new ArziiDataProvider.RGSaveImageChanged(PWRAppCW_OnRGSaveImageChanged);
            // Each button's own Click disables the other two start buttons. Starting and stopping
            // happen through the sequencer-control events registered in Initialize.
            AppSequencerControl.RecalcBtnHandle.Click += new EventHandler(RecalcBtnHandle_Click);
            AppSequencerControl.SingleBtnHandle.Click += new EventHandler(SingleBtnHandle_Click);
            AppSequencerControl.RunBtnHandle.Click += new EventHandler(RunBtnHandle_Click);
            // Error-notifier events become dialogs through ErrorNotifierPropertyChange, which runs
            // them synchronously on the UI thread.
            ErrorNotifier.Notifier.NotifierPropertyChange += new PWRPropertyChangedEventHandler(ErrorNotifierPropertyChange);
		}

		/// <summary>
		/// returns the static PWR application control window
		/// </summary>
		public static PWRAppCW AppCW
		{           
			get
			{
				// Created on first access; every later call returns the same window.
				if(m_objPWRAppCW == null)
				{
					m_objPWRAppCW = new PWRAppCW();
				}
				return m_objPWRAppCW;
			}
		}

		// Implementing the PreFilterMessage method of IMessageFilter here
		// to catch key and mouse events and prevent message from getting
		// to the form.
		public bool PreFilterMessage(ref System.Windows.Forms.Message m)
		{
			// Only the key-code bits of WParam are kept before comparing with Keys.Return.
			Keys keyCode = (Keys)(int)m.WParam & Keys.KeyCode;
			// Enter pressed while the sequencer is running is swallowed: returning true means no
			// control on this thread receives that key-down. The line is also written to standard
			// error.
			if (m.Msg == WM_KEYDOWN && 
				keyCode == Keys.Return &&
				PWR2App.Application.Sequencer.isSequencing())
			{
				System.Console.Error.WriteLine("Sequencing ... \n");
				return true;
			}
			// All other messages, including the key-up of that same Enter, are dispatched
			// normally.
			return false;
		}

		void Initialize()
		{
			// The designer set TabButton4 to false; these assignments run later and show tabs 1 to
			// 4, leaving only tab 5 hidden.
			ApplicationName = "DPOPWR";
			Tab1Caption = "Select";
			Tab2Caption = "Configure";
			Tab3Caption = "Results";
			Tab4Caption = "Report";
			Tab5Caption = "";
			TabButton1 = true;
			TabButton2 = true;
			TabButton3 = true;
			TabButton4 = true;
			TabButton5 = false;

            // Sequencer-control clicks arrive with an item name (Recalc, Single, Run or Stop) and
            // go to HandleSequencingEvents. Clear only puts the PRESS_RUN prompt back on the
            // Results tab.
            AppSequencerControl.OnAppSeqCtrlRunBtnClick += new
                AppSequencerControl.AppSeqCtrlRunBtnClick(AppSequencerControl_OnAppSeqCtrlRunBtnClick);
            AppSequencerControl.OnAppSeqCtrlClearBtnClick += new
                AppSequencerControl.AppSeqCtrlClearBtnClick(AppSequencerControl_OnAppSeqCtrlClearBtnClick);
			
			// The small progress indicator stays hidden until a run starts and is hidden again in
			// SequencingReady.
			SmallProgressControlVisible = false;		
			// InitTable creates the grid cells. It must run before BringMeasSourceTableToFront and
			// before any handler writes cells such as [1,0] or [1,1].
			InitTable();	
			BringMeasSourceTableToFront();		
            // Created after InitTable, which only attaches click behaviours. The window is first
            // used when a cell is clicked or the sequencer enters its sequencing state.
            m_sourceConfigurationOCW = new SourceConfigurationOCW();
            m_sourceConfigurationOCW.Size = new Size(776, 352);
            // Both Closed and VisibleChanged lead to UpdateSourcesValue, so the sources cell
            // reflects choices made in the pop-up.
            m_sourceConfigurationOCW.Closed += new EventHandler(SourceConfigurationOCW_Closed);
            m_sourceConfigurationOCW.VisibleChanged += new EventHandler(m_sourceConfigurationOCW_VisibleChanged);

			// Keys are measurement name constants. Each value is the Configure pane field as it
			// stands at the moment of the Add call.
			m_configHashtable = new Hashtable();
            m_configHashtable.Add(Constants.SWITCHING_LOSS, m_switchingLossConfigPanel);
            m_configHashtable.Add(Constants.HI_POWER_FINDER, m_hiPowerFinderConfigPane);
            m_configHashtable.Add(Constants.SOA, m_SOAConfigPane);
            m_configHashtable.Add(Constants.SOA_XY, m_SOAXYConfigPane);
            m_configHashtable.Add(Constants.DV_DT, m_dvDtConfigPane);
            m_configHashtable.Add(Constants.DI_DT, m_diDtConfigPane);
            m_configHashtable.Add(Constants.RDS_ON, m_RDSonConfigPane);
            m_configHashtable.Add(Constants.PULSE_WIDTH, m_PulseWidthConfigPane);
            m_configHashtable.Add(Constants.DUTY_CYCLE, m_DutyCycleConfigPane);
            m_configHashtable.Add(Constants.PERIOD, m_PeriodConfigPane);
            m_configHashtable.Add(Constants.FREQUENCY, m_FrequencyConfigPane);
            m_configHashtable.Add(Constants.INDUCTANCE, m_objInductanceConfigPane);
            m_configHashtable.Add(Constants.MAGNETIC_LOSS, m_objMagneticLossConfigPane);
            m_configHashtable.Add(Constants.MAGNETIC_PROP, m_objMagneticPropertyConfigPane);
            m_configHashtable.Add(Constants.IvsINTEGRALV, m_objIvsIntegralVConfigPane);
            m_configHashtable.Add(Constants.POWER_QUALITY, m_PowerQualityConfigPane);
            m_configHashtable.Add(Constants.CURRENT_HARMONICS, m_CurrentHarmonicsConfigPane);
            m_configHashtable.Add(Constants.TOTAL_POWER_QUALITY, m_TotalPowerQualityConfigPane);
			m_configHashtable.Add(Constants.LINE_RIPPLE,m_objLineRippleConfigPane);
			m_configHashtable.Add(Constants.SWITCHING_RIPPLE,m_objSwitchingRippleConfigPane);
			m_configHashtable.Add(Constants.SPECTRAL_ANALYSIS,m_objSpectralAnalysisConfigPane);
			m_configHashtable.Add(Constants.TURN_ON_TIME, m_objTurnOnTimeConfigPane);
            m_configHashtable.Add(Constants_Fields.MEAS_DESKEW, m_objDeskewConfigPane);
            
            // The controller's PropertyChange carries measurement selection, recall, sequencing
            // and source notices to Meas_PropertyChanged.
            PWRMeasurementController.PropertyChange += new PWRPropertyChangedEventHandler(Meas_PropertyChanged);
			Sequencer seq = PWR2App.Application.Sequencer.SequencerInstance;
			// Sequencer state changes drive the Ready and Sequencing handling in
			// Seq_PropertyChanged.
			seq.PropertyEventHandler += new PropertyChangedEventHandler(Seq_PropertyChanged);

			// Result notifications from each algorithm are wired here; configuration notifications
			// are wired in InitConnections just below.
			InitResultRelatedPropertyChanges();			
			// Plot windows used for report-generator image saves. The SOA one shares the
			// application's XY plot model with the Results tab plot panel.
			m_SOAPlotPanel = new SOA_BH_PlotOCW();
			m_SOAPlotPanel.XYModel = PWR2App.Application.XYPlotController.XYPlotModel;
			m_SpectralPlotPanel = new SpectralAnalysisPlotOCW();
            m_objSOAOverlayOCW = new SOAOverlayOCW();

            InitConnections();
		}

        /// <summary>
        /// Subscribes Meas_PropertyChanged to the switching-loss and peak-finder algorithms and to
        /// the core-saturation, common-inputs, deskew-config and static-deskew models. Those two
        /// algorithms also feed result handlers from InitResultRelatedPropertyChanges; each handler
        /// ignores property names it does not test for.
        /// </summary>
        private void InitConnections()
        {
            ((SwitchingLossAdvancedAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS)).PropertyChange +=
                new PWRPropertyChangedEventHandler(Meas_PropertyChanged);
            ((PeakFinderAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants.HI_POWER_FINDER)).PropertyChange +=
                new PWRPropertyChangedEventHandler(Meas_PropertyChanged);
            PWR2App.Application.DataController.CoreSaturationConfigInterface.PropertyChange +=
                new PWRPropertyChangedEventHandler(Meas_PropertyChanged);
            PWR2App.Application.DataController.CommonInputsConfigInterface.PropertyChange +=
                new PWRPropertyChangedEventHandler(Meas_PropertyChanged);
			PWR2App.Application.DataController.DeskewConfigInterface.PropertyChange +=
				new PWRPropertyChangedEventHandler(Meas_PropertyChanged);
			PWR2App.Application.StaticDeskewModel.PropertyChange +=
				new PWRPropertyChangedEventHandler(Meas_PropertyChanged);
        }

		/// <summary>
		/// Repeats the designer's grid settings and places the grid in the title control, then
		/// raises it to the top of that container's z-order. ShowNavigationPanel calls this after
		/// every accepted tab switch, once the new tab panel is in place.
		/// </summary>
		private void BringMeasSourceTableToFront()
		{
			m_measSourcesTable.AutoSizeMinHeight = 10;
			m_measSourcesTable.AutoSizeMinWidth = 10;
			m_measSourcesTable.AutoStretchColumnsToFitWidth = false;
			m_measSourcesTable.AutoStretchRowsToFitHeight = false;
			m_measSourcesTable.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
			m_measSourcesTable.CustomSort = false;
            m_measSourcesTable.GridToolTipActive = true;
			m_measSourcesTable.Location = new System.Drawing.Point(368, 27);
            m_measSourcesTable.Name = "m_measSourcesTable";
            m_measSourcesTable.Size = new System.Drawing.Size(480, 40);
            m_measSourcesTable.SpecialKeys = (((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.ArrowKeys | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Control) 
				| Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.End) 
				| Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Escape) 
				| Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Home) 
				| Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.PageKeys);
            m_measSourcesTable.TabIndex = 0;
			// The grid is parented to the title control, the same container that
			// InitializeComponent used.
			this.m_objCWWithTitleControl.Controls.Add(m_measSourcesTable);
			m_measSourcesTable.BringToFront();
		}

		void InitResultRelatedPropertyChanges()
		{
			// Each algorithm is looked up by name and cast to its concrete type. An explicit cast
			// to the wrong type throws InvalidCastException here, during construction.
			SwitchingLossAdvancedAlgorithm switchLossAlg = (SwitchingLossAdvancedAlgorithm)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.SWITCHING_LOSS);
			// Every algorithm gets its own handler. The handler checks for that algorithm's
			// results property name and then calls DisplayResultsPanel.
			switchLossAlg.PropertyChange += new PWRPropertyChangedEventHandler(SwitchingLossResults_PropertyChanged);
			PeakFinderAlgorithm powerEnergyAlg = (PeakFinderAlgorithm)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.HI_POWER_FINDER);
			powerEnergyAlg.PropertyChange += new PWRPropertyChangedEventHandler(peakFinderAlgorithm_PropertyChange);
			CurrentHarmonics currentHarmonicsAlg = (CurrentHarmonics)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants_Fields.MEAS_CURRENT_HARMONICS);
			currentHarmonicsAlg.PropertyChange += new PWRPropertyChangedEventHandler(currentHarmonicsAlg_PropertyChange);
			PWRQualityAlgo pwrQualityAlg = (PWRQualityAlgo)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants_Fields.MEAS_POWER_QUALITY);
			pwrQualityAlg.PropertyChange += new PWRPropertyChangedEventHandler(pwrQualityAlg_PropertyChange);
			MagneticPropertyAlgorithm magPropAlg = (MagneticPropertyAlgorithm)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.MAGNETIC_PROP);
			magPropAlg.PropertyChange += new PWRPropertyChangedEventHandler(magneticPropAlg_PropertyChange);
			CoreSaturationMagneticLoss magLossAlg = (CoreSaturationMagneticLoss)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.MAGNETIC_LOSS);
			magLossAlg.PropertyChange += new PWRPropertyChangedEventHandler(magneticLossAlg_PropertyChange);
			CoreSaturationAveragePlotAlgorithm BHInductancePlotAlg = (CoreSaturationAveragePlotAlgorithm)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.INDUCTANCE);
			BHInductancePlotAlg.PropertyChange += new PWRPropertyChangedEventHandler(BHInductancePlotAlg_PropertyChange);
			CoreSaturationDirectPlotAlgorithm BHIvsIntegralVPlotAlg = (CoreSaturationDirectPlotAlgorithm)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.IvsINTEGRALV);
			BHIvsIntegralVPlotAlg.PropertyChange += new PWRPropertyChangedEventHandler(BHIvsIntegralVPlotAlg_PropertyChange);
			SOAAlgorithm SOANormalAlg = (SOAAlgorithm)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants_Fields.MEAS_SOA_SINGLE_SHOT);
			SOANormalAlg.PropertyChange += new PWRPropertyChangedEventHandler(SOANormalAlg_PropertyChange);
			SOAGatedAlgorithm SOAGatedAlg = (SOAGatedAlgorithm)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants_Fields.MEAS_SOA_GATED);
			SOAGatedAlg.PropertyChange += new PWRPropertyChangedEventHandler(SOAGatedAlg_PropertyChange);
			SOAFreeRunAlgorithm SOADPOAlg = (SOAFreeRunAlgorithm)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.SOA_XY);
			SOADPOAlg.PropertyChange += new PWRPropertyChangedEventHandler(SOADPOAlg_PropertyChange);
			// The composite SOA algorithm shares SOANormalAlg_PropertyChange with the single-shot
			// SOA algorithm, so SOA_RESULTS from either one refreshes the Results tab.
			SOACompositeAlgorithm SOAAlg = (SOACompositeAlgorithm)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.SOA);
			SOAAlg.PropertyChange += new PWRPropertyChangedEventHandler(SOANormalAlg_PropertyChange);
			RippleAlgorithm rippleSwitchingAlg = (RippleAlgorithm)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.SWITCHING_RIPPLE);
			rippleSwitchingAlg.PropertyChange += new PWRPropertyChangedEventHandler(rippleSwitchingAlg_PropertyChange);

			// Line ripple has its own handler and results property, separate from switching
			// ripple, though both end up on m_rippleResultPanel.
			RippleLineAlgorithm rippleLineAlg = (RippleLineAlgorithm)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.LINE_RIPPLE);
			rippleLineAlg.PropertyChange += new PWRPropertyChangedEventHandler(rippleLineAlg_PropertyChange);
			ACTurnOnTime acTurnOnTimeAlg = (ACTurnOnTime)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.TURN_ON_TIME);
			acTurnOnTimeAlg.PropertyChange += new PWRPropertyChangedEventHandler(acTurnOnTimeAlg_PropertyChange);
			SpectralAnalysisAlgorithm spectralAnalysisAlg = (SpectralAnalysisAlgorithm)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.SPECTRAL_ANALYSIS);
			spectralAnalysisAlg.PropertyChange += new PWRPropertyChangedEventHandler(spectralAnalysisAlg_PropertyChange);

			// Total power quality and the transient-response algorithms are looked up by
			// Constants_Fields names, the others by Constants names.
			TotalPowerQualityAlgo tpqAlg = (TotalPowerQualityAlgo)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_POWER_QUALITY);
			tpqAlg.PropertyChange += new PWRPropertyChangedEventHandler(tpqAlg_PropertyChange);
			CTRAlgorithm diDtAlgo = (CTRAlgorithm)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants_Fields.MEAS_CURRENT_TRANSIENT_RESPONSE);
			diDtAlgo.PropertyChange += new PWRPropertyChangedEventHandler(didtAlgo_PropertyChange);
			VTRAlgorithm dvDtAlgo = (VTRAlgorithm)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants_Fields.MEAS_VOLTAGE_TRANSIENT_RESPONSE);
			dvDtAlgo.PropertyChange += new PWRPropertyChangedEventHandler(dvdtAlgo_PropertyChange);
			DynamicResistanceAlgo rdsOnAlgo = (DynamicResistanceAlgo)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.RDS_ON);
			rdsOnAlgo.PropertyChange += new PWRPropertyChangedEventHandler(rdsOnAlgo_PropertyChange);
			ClockPeriodModulationAlgo periodModAlgo = (ClockPeriodModulationAlgo)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.PERIOD);
			periodModAlgo.PropertyChange += new PWRPropertyChangedEventHandler(periodModAlgo_PropertyChange);
			DutyCycleModulationAlgo dutyCycleModAlgo = (DutyCycleModulationAlgo)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.DUTY_CYCLE);
			dutyCycleModAlgo.PropertyChange += new PWRPropertyChangedEventHandler(dutyCycleModAlgo_PropertyChange);
			PulseWidthModulationAlgo pulseWidthModAlgo = (PulseWidthModulationAlgo)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.PULSE_WIDTH);
			pulseWidthModAlgo.PropertyChange += new PWRPropertyChangedEventHandler(pulseWidthModAlgo_PropertyChange);
			FrequencyModulationAlgo freqModAlgo = (FrequencyModulationAlgo)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.FREQUENCY);
			freqModAlgo.PropertyChange += new PWRPropertyChangedEventHandler(freqModAlgo_PropertyChange);
		}

		/// <summary>
		/// creates and initializes the navigation pane for each of the measurements
		/// </summary>
		void InitializeNavigationPanes()
		{
			// Creates every Configure and Results pane. These fields stay null until
			// InitApplicationGUI calls this, so tab setters and DisplayResultsPanel depend on that
			// call having happened.
			m_selectNavigationBasePane = new SelectNavigationBasePane();
			m_switchingLossConfigPanel = new SwitchingLossConfigPanel();
			m_hiPowerFinderConfigPane = new HiPowerFinderConfigPane();
			m_notAvailableNavigationBasePane = new NotAvailableNavigationBasePane();
			m_diDtConfigPane = new DiDtConfigPane();
			m_dvDtConfigPane = new DvDtConfigPane();
			m_RDSonConfigPane = new RDSonConfigPane();
			m_PulseWidthConfigPane = new PulseWidthConfigPane();
			m_PeriodConfigPane = new PeriodConfigPane();
			m_DutyCycleConfigPane = new DutyCycleConfigPane();
			m_FrequencyConfigPane = new FrequencyConfigPane();
			m_CurrentHarmonicsConfigPane = new CurrentHarmonicsConfigPane();
			m_TotalPowerQualityConfigPane = new TotalPowerQualityConfigPane();
			m_PowerQualityConfigPane = new PowerQualityConfigPane();
			m_SOAConfigPane = new SOAConfigPane();
			m_SOAXYConfigPane = new SOAXYConfigPane();
			m_objLineRippleConfigPane = new LineRippleConfigPane();
			m_objSwitchingRippleConfigPane = new SwitchingRippleConfigPane();
			m_objTurnOnTimeConfigPane = new TurnOnTimeConfigPane();
			m_objSpectralAnalysisConfigPane = new SpectralAnalysisConfigPane();
			m_objMagneticLossConfigPane = new MagneticLossConfigPane();
			m_objInductanceConfigPane = new InductanceConfigPane();
			m_objIvsIntegralVConfigPane = new IvsIntegralVConfigPane();
			m_objMagneticPropertyConfigPane       = new MagneticPropertyConfigPane();
			m_objDeskewConfigPane = new DeskewConfigPane();
			m_resultNavigationBasePanel = new ResultNavigationBasePane();
			m_highPowerFinderResultPanel = new HighPowerFinderResultPanel();
			m_switchingLossResultPanel = new SwitchingLossResultPanel();
			m_currentHarmonicsResultPanel = new CurrentHarmonicsResultPanel();
			m_powerQualityResultPanel = new PowerQualityResultPanel();
			m_magneticPropertyResultPanel = new BHMagneticPropertyResultPanel();
			m_magneticLossResultPanel = new BHMagneticLossResultPanel();
			m_inductanceResultPanel = new BHInductanceResultPanel();
			m_SOA_BH_HSPlotPanel = new SOA_BH_HSPlotPanel();
			// Uses the same XY plot model as the off-screen SOA plot window created in Initialize.
			m_SOA_BH_HSPlotPanel.XYModel = PWR2App.Application.XYPlotController.XYPlotModel;
			m_SpectralAnalysisHSPlotPanel = new SpectralAnalysisHSPlotPanel();
			m_SOADPOResultPanel = new SOADPOResultPanel();
			m_rippleResultPanel = new RippleResultPanel();
			m_ACTurnOnTimeResultPanel = new ACTurnOnTimeResultPanel();
			m_spectralResultPanel = new SpectralResultPanel();
			m_tpqResultPanel = new TPQResultPanel();
			m_didtResultPanel = new DidtResultPanel();
			m_dvdtResultPanel = new DvDtResultPanel();
			m_rdsOnResultPanel = new RdsOnResultPanel();
			// The modulation measurements only show a message, so a not-available pane with
			// changeable label text is enough for them.
			m_modulationResultPanel = new NotAvailableNavigationBasePane();
			m_currentHarmonicsOCW = new CurrentHarmonicsResultsOCW();
			m_tpqOCW = new TPQResultsOCW();
			m_objResultsReadyNavigationBasePane = new NotAvailableNavigationBasePane();
			// The placeholder starts with the PRESS_RUN prompt, matching the state before any run.
			m_objResultsReadyNavigationBasePane.LabelText = PRESS_RUN;
			m_ReportNavigationBasePane = new ReportNavigationBasePane();	
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{		   
			// Standard pattern: managed components are released only when called from Dispose();
			// finalizer calls go straight to the base class.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_measSourcesTable = new BeltaraGrid();
			this.m_objCWWithTitleControl.SuspendLayout();
			// 
			// m_objCWWithTitleControl
			// 
			this.m_objCWWithTitleControl.Controls.Add(this.m_measSourcesTable);
			this.m_objCWWithTitleControl.Name = "m_objCWWithTitleControl";
			// 
			// m_objResultsPanel
			// 
			this.m_objResultsPanel.DockPadding.All = 20;
			this.m_objResultsPanel.Location = new System.Drawing.Point(30, 16);
			this.m_objResultsPanel.Name = "m_objResultsPanel";
			// 
			// m_measSourcesTable
			// 
			this.m_measSourcesTable.AutoSizeMinHeight = 10;
			this.m_measSourcesTable.AutoSizeMinWidth = 10;
			this.m_measSourcesTable.AutoStretchColumnsToFitWidth = false;
			this.m_measSourcesTable.AutoStretchRowsToFitHeight = false;
			this.m_measSourcesTable.ContextMenuStyle = Zalrotor.Scope.Applications.UI.CommonControls.Grid.ContextMenuStyle.None;
			this.m_measSourcesTable.CustomSort = false;
			this.m_measSourcesTable.GridToolTipActive = true;
			this.m_measSourcesTable.Location = new System.Drawing.Point(368, 27);
			this.m_measSourcesTable.Name = "m_measSourcesTable";
			this.m_measSourcesTable.Size = new System.Drawing.Size(480, 40);
			this.m_measSourcesTable.SpecialKeys = (((((Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.ArrowKeys | Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Control) 
				| Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.End) 
				| Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Escape) 
				| Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.Home) 
				| Zalrotor.Scope.Applications.UI.CommonControls.Grid.GridSpecialKeys.PageKeys);
			this.m_measSourcesTable.TabIndex = 0;
			this.m_measSourcesTable.Text = "PWR:MeasurementSource:Table";
			// 
			// m_objNavigationPanel
			// 
			this.m_objNavigationPanel.Name = "m_objNavigationPanel";
			this.m_objNavigationPanel.NumberOfTabs = 3;
			this.m_objNavigationPanel.Tab3Caption = "Results";
			this.m_objNavigationPanel.Tab4Caption = "Report";
			this.m_objNavigationPanel.Tab5Caption = "";
			this.m_objNavigationPanel.TabButton4 = false;
			this.m_objNavigationPanel.TabButton5 = false;
			// 
			// m_objControlWindowCloseButton
			// 
			this.m_objControlWindowCloseButton.Name = "m_objControlWindowCloseButton";
			// 
			// m_objGripper
			// 
			this.m_objGripper.Name = "m_objGripper";
			// 
			// PWRAppCW
			// 
			this.Name = "PWRAppCW";
			this.NavigationStates = 3;
			this.SmallProgressControlVisible = true;
			this.Tab3Caption = "Results";
			this.Tab4Caption = "Report";
			this.Tab5Caption = "";
			this.TabButton4 = false;
			this.TabButton5 = false;
			this.Text = "DPOPWR";		
			this.m_objCWWithTitleControl.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// initializes the application and hence the gui dialogs for all measurements
		/// </summary>
		public override void InitApplicationGUI()
		{		
			// Builds the panes before anything else here refers to them.
			InitializeNavigationPanes();

			// The current harmonics and total power quality Configure panes raise their own change
			// events, which go through Meas_PropertyChanged like the model events.
			m_CurrentHarmonicsConfigPane.PropertyChange += new PWRPropertyChangedEventHandler(Meas_PropertyChanged);
			m_TotalPowerQualityConfigPane.PropertyChange += new PWRPropertyChangedEventHandler(Meas_PropertyChanged);

			// Starting tabs: the selection pane, the switching-loss configuration, the PRESS_RUN
			// placeholder and the report pane.
			SetTab1Panel(m_selectNavigationBasePane);
			SetTab2Panel(m_switchingLossConfigPanel);
			SetTab3Panel(m_objResultsReadyNavigationBasePane);
			SetTab4Panel(m_ReportNavigationBasePane);
		}

        /// <summary>
        /// Seq Control is the reference to the AppSequencer control. The click events are handled here.
        /// </summary>
        private void AppSequencerControl_OnAppSeqCtrlRunBtnClick(object obj, Zalrotor.Scope.Applications.UI.CommonControls.AppSequencerControl.ClickArgAppSeqCtrl e)
        {
            // The item name (Recalc, Single, Run or Stop) selects the action in
            // HandleSequencingEvents.
            HandleSequencingEvents(e.ItemName);
        }

        private void AppSequencerControl_OnAppSeqCtrlClearBtnClick(object obj, Zalrotor.Scope.Applications.UI.CommonControls.AppSequencerControl.ClickArgAppSeqCtrl e)
        {
            // Clear does not touch the sequencer; it only replaces any shown results with the
            // prompt.
            SetResultsReadyPanel(PRESS_RUN);
        }

		/// <summary>
		/// Installs the placeholder with p_text as the Results panel. If the Results tab is already
		/// active, re-sending its click makes the new panel show at once instead of on the next tab
		/// change.
		/// </summary>
		private void SetResultsReadyPanel(string p_text)
		{
			m_objResultsReadyNavigationBasePane.LabelText = p_text;
			SetTab3Panel(m_objResultsReadyNavigationBasePane);
			if ( ActiveNavigationState.Equals("NAVIGATION_PANEL3") )
			{
				m_objNavigationPanel.SendClickEvent(this,"NAVIGATION_PANEL3");
			}
		}

        /// <summary>
        /// This method handles all the clicks on the sequencer ctrl.
        /// </summary>
        private void HandleSequencingEvents(string p_EventName)
        {
			// While a run is active only Stop is handled; a repeated Recalc, Single or Run click
			// is dropped.
			if (!p_EventName.Equals("Stop") && PWR2App.Application.Sequencer.isSequencing())
			{
				return;
			}
            if (p_EventName.Equals("Stop"))
            {
				// The first Stop of a run sets the wait cursor, resets the prompt, asks the
				// sequencer to stop and disables all three start buttons. Further Stops do nothing
				// until SequencingReady re-arms the flag.
				if (!m_bStopped)
				{
					Cursor = Cursors.WaitCursor;
					m_objResultsReadyNavigationBasePane.LabelText = PRESS_RUN;
					PWR2App.Application.Sequencer.stopSequencing();
					m_bStopped = true;
					AppSequencerControl.RecalcBtnHandle.Enabled = false;
					AppSequencerControl.RunBtnHandle.Enabled = false;
					AppSequencerControl.SingleBtnHandle.Enabled = false;
				}
            }
            else 
            {   
                // The three start actions differ only in the mode set before startSequencing:
                // single without acquisition for Recalc, m_singleRun for Single, and m_freeRun for
                // any other name, which is Run.
                if (p_EventName.Equals("Recalc"))
                {   
					// With the deskew pane active the current tab stays in place; otherwise the
					// Results tab is switched to the SEQ_PROG placeholder.
					if(!m_bDeskewConfigPaneVisible)
					{
						SetResultsReadyPanel(SEQ_PROG);
						m_objNavigationPanel.SendClickEvent(this,"NAVIGATION_PANEL3");
					}
					SmallProgressControlVisible = true;
					SmallProgressControlText = "Sequencing...";
					PWR2App.Application.Sequencer.setSequencingMode(Constants_Fields.SEQ_MODE_STRING_SINGLE_NO_ACQ);
					PWR2App.Application.Sequencer.startSequencing();
                }
                else if (p_EventName.Equals("Single"))
                {  
					if(!m_bDeskewConfigPaneVisible)
					{
						SetResultsReadyPanel(SEQ_PROG);
						m_objNavigationPanel.SendClickEvent(this,"NAVIGATION_PANEL3");
					}
					SmallProgressControlVisible = true;
					SmallProgressControlText = "Sequencing...";
					// The mode must be set before startSequencing, because the Sequencing state
					// handler reads it back to mark the matching button.
					PWR2App.Application.Sequencer.setSequencingMode(Sequencer.m_singleRun);
					PWR2App.Application.Sequencer.startSequencing();
                }
                else
                {   
					if(!m_bDeskewConfigPaneVisible)
					{
						SetResultsReadyPanel(SEQ_PROG);
						m_objNavigationPanel.SendClickEvent(this,"NAVIGATION_PANEL3");
					}
					SmallProgressControlVisible = true;
					SmallProgressControlText = "Sequencing...";
					PWR2App.Application.Sequencer.setSequencingMode(Sequencer.m_freeRun);
					PWR2App.Application.Sequencer.startSequencing();
                }
            }
        }

		/// <summary>
		/// enables / disables the sequencing modes and performs other
		/// tasks based on the situation
		/// </summary>
		private void SequencingReady()
		{
			// Acts only when the sequencer's active state is no longer the sequencing state, so a
			// call made during a run changes nothing. It restores the default sequencer buttons,
			// hides progress, recomputes button enablement, resets the cursor and re-arms Stop.
			if (!PWR2App.Application.Sequencer.SequencerInstance.GetActiveStateName().Equals(Sequencer.m_sequencing))
			{
				AppSequencerControl.SetDefaults();
				SmallProgressControlVisible = false;		
				ValidateSequencingModes();
				Cursor = Cursors.Default;
				m_bStopped = false;
			}
		}

		/// <summary>
		/// initializes the measurement sources table
		/// </summary>
		private void InitTable()
		{			
			// The grid is created in InitializeComponent; if it is missing nothing is built.
			if(m_measSourcesTable != null)
			{
				// Fixed 2 x 3 layout; every [row, col] index used elsewhere in this class assumes
				// it.
				int cols = 3;				
				int rows = 2;				
				
				m_measSourcesTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				m_measSourcesTable.RowsCount = rows;
				m_measSourcesTable.ColumnsCount = cols;
				m_measSourcesTable.Selection.FocusColumnEntered += new ColumnEventHandler(Selection_FocusColumnEntered);
				m_measSourcesTable.Selection.FocusRowEntered += new RowEventHandler(Selection_FocusRowEntered);

				Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common valueVM = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common();
					
				// Columns are the outer loop, so cell [0,1] already exists when row 1 of column 1
				// calls UpdateSourcesValue, which writes both [0,1] and [1,1].
				for (int j = 0; j < m_measSourcesTable.ColumnsCount; j++) 
				{	
					for (int i = 0; i < m_measSourcesTable.RowsCount; i++) 
					{
						// With the designer height of 40 each row gets 40 / 2 - 1 = 19 pixels.
						m_measSourcesTable.Rows[i].Height = m_measSourcesTable.Height/2 - 1;
						if ( j== 0 )
						{
							// With the designer width of 480 the columns come out as (int)268.8 -
							// 1 = 267, (int)192.0 = 192 and (int)19.2 = 19, which adds up to 478.
							m_measSourcesTable.Columns[j].Width = (int)(m_measSourcesTable.Width * 0.56) -1;
						}
						else if ( j== 1 )
						{
							m_measSourcesTable.Columns[j].Width = (int)(m_measSourcesTable.Width * 0.4);
						}
						else if ( j== 2 )
						{
							m_measSourcesTable.Columns[j].Width = (int)(m_measSourcesTable.Width * 0.04);
						}
						// A fresh cell is placed before its styling, because the code after this
						// reads and sets the cell's models.
						m_measSourcesTable[i,j] = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.Cell();

						if (i == 0)
						{							
							// All three header cells share this single visual model instance, so a
							// change to it restyles the whole header row.
							m_measSourcesTable[i,j].VisualModel = valueVM;						
							string strValue = "";
							if (j == 0)
							{
								strValue = "Measurement";
								ImageCellClickHandler imgClkHndlr = new ImageCellClickHandler(this);
								// Every cell in both rows gets an ImageCellClickHandler bound to
								// this window, not only the arrow cell.
								m_measSourcesTable[i,j].Behaviors.Add(imgClkHndlr);
							}
							else if (j == 1)
							{
								strValue = "Sources";
								ImageCellClickHandler imgClkHndlr = new ImageCellClickHandler(this);
								m_measSourcesTable[i,j].Behaviors.Add(imgClkHndlr);
							}
							else if (j == 2)
							{
								strValue = " ";
								ImageCellClickHandler imgClkHndlr = new ImageCellClickHandler(this);
								m_measSourcesTable[i,j].Behaviors.Add(imgClkHndlr);
							}								
							m_measSourcesTable[i,j].Value = strValue;
						}
						else
						{
							// Each value cell gets its own visual model with bold 9-point Arial
							// and a text editor set to EditableMode.None, so users cannot type
							// into it.
							m_measSourcesTable[i,j].VisualModel = new Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common(false);
							m_measSourcesTable[i,j].VisualModel.Font = new System.Drawing.Font("Arial", 9.0F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
							m_measSourcesTable[i,j].DataModel = new EditorTextBox(typeof(string));
							m_measSourcesTable[i,j].DataModel.EditableMode = EditableMode.None;							
							if(j == 0)
							{
								string measName = PWR2App.Application.PWRMeasurementController.MeasurementName;
								// Writes the cell just created ([1,0], because i is 1 and j is 0)
								// with the descriptive form of the controller's measurement name.
								m_measSourcesTable[1,0].Value = PWR2App.Application.PWRMeasurementController.GetDescriptiveMeasurementName(measName);
								ImageCellClickHandler imgClkHndlr = new ImageCellClickHandler(this);
								m_measSourcesTable[i,j].Behaviors.Add(imgClkHndlr);
							}
							else if(j == 1)
							{
                                // Sets both the Source/Sources header in [0,1] and the source
                                // names in [1,1].
                                UpdateSourcesValue();
								ImageCellClickHandler imgClkHndlr = new ImageCellClickHandler(this);
								m_measSourcesTable[i,j].Behaviors.Add(imgClkHndlr);
							}
							else if (j == 2)
							{	
								((Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels.Common)m_measSourcesTable[i,j].VisualModel).Image = ExtractImage("Zalrotor.Scope.Applications.PWR.View.More_arrow_icon.bmp");
								ImageCellClickHandler imgClkHndlr = new ImageCellClickHandler(this);
								m_measSourcesTable[i,j].Behaviors.Add(imgClkHndlr);
							}								
						}
					}
				}						
				
        		// Lets the grid apply its layout after all cells and sizes are set.
        		m_measSourcesTable.ResumeLayoutGrid();	
			}
		}
		private void ImageCell_Click( object sender, PositionEventArgs e )
		{
			// Shows the source window without the sequencing and cell checks that
			// ShowSourceConfigOCW applies.
			m_sourceConfigurationOCW.Visible = true;
		}
		private void Seq_PropertyChanged(Object sender, PropertyChangedEventArgs e)
		{
			// Off the UI thread the handler re-posts itself with BeginInvoke and returns at once.
			// On the UI thread it reacts only to the sequencer's state property.
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				if ( strName.Equals(Sequencer.m_statePropertyName) )
				{
					string strStateName = PWR2App.Application.Sequencer.SequencerInstance.GetActiveStateName();
					if ( strStateName.Equals(Sequencer.m_ready) )
					{
						// HandleConfirmer sets ExceptionThrown when a confirmer is cancelled. In
						// that case the placeholder shows PRESS_RUN instead of staying on
						// SEQ_PROG.
						if ( PWR2App.Application.Sequencer.ExceptionThrown )
						{
							m_objResultsReadyNavigationBasePane.LabelText = PRESS_RUN;
						}
						SequencingReady();
						// Reaching Ready ends stress mode and reports the stopped state to the
						// scope through the remote dispatcher.
						PWR2App.Application.StressMode = false;
                        sendRGPIBCommand(PWRRGPIBHandler.RGPIB_GEN_SEQUENCER_STATE, null, "Stop");
					}
					else if ( strStateName.Equals(Sequencer.m_sequencing) )
					{
						// avoid source table from popping up while sequencing
						if ( m_sourceConfigurationOCW.Visible == true )
						{
							m_sourceConfigurationOCW.Visible = false;
						}
						if(!m_bDeskewConfigPaneVisible)
						{
							m_objNavigationPanel.SendClickEvent(this,"NAVIGATION_PANEL3");
							SetResultsReadyPanel(SEQ_PROG);
						}
						SmallProgressControlVisible = true;
						SmallProgressControlText = "Sequencing...";
						// The mode string selects which sequencer button is shown as running. A
						// mode matching none of the three leaves the control unchanged.
						string strMode = PWR2App.Application.Sequencer.getSequencingMode();
						if ( strMode.Equals(Constants_Fields.SEQ_MODE_STRING_SINGLE_NO_ACQ) )
						{
							AppSequencerControl.StartSequencing("Recalc");
						}
						else if ( strMode.Equals(Constants_Fields.SEQ_MODE_STRING_SINGLE) )
						{
							AppSequencerControl.StartSequencing("Single");
						}
						else if ( strMode.Equals(Constants_Fields.SEQ_MODE_STRING_FREE_RUN) )
						{
							AppSequencerControl.StartSequencing("Run");
						}
					}
				}
			}
			else
			{
				// The handler is queued to the UI thread with the original sender and arguments,
				// in the order its signature expects.
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(new PropertyChangedEventHandler(Seq_PropertyChanged),args);
			}
		}

		private void Meas_PropertyChanged(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				// Dispatches on the property name; names not tested below are ignored.
				string strName = e.PropertyName;
				// A new measurement refreshes the name and sources cells and re-evaluates the
				// start buttons. It also swaps the Configure panel from m_configHashtable and
				// replaces any shown results with the PRESS_RUN prompt.
				if(strName.Equals("MeasPropChange"))
				{				
					string measName = PWR2App.Application.PWRMeasurementController.MeasurementName;
					m_measSourcesTable[1,0].Value = PWR2App.Application.PWRMeasurementController.GetDescriptiveMeasurementName(measName);
				
                    UpdateSourcesValue();                  

					ValidateSequencingModes();
					SetTab2Panel((NavigationBasePane)m_configHashtable[measName]);
					SetResultsReadyPanel(PRESS_RUN);
				}
				else if (strName.Equals("RecallDone"))
				{
					// A recalled setup invalidates any shown results, so the prompt comes back.
					SetResultsReadyPanel(PRESS_RUN);
				}
				else if (strName.Equals("PROP_INPUT_ANALYSIS_LIMIT_TABLE_EDIT"))
				{
					// The limit-table edit buttons of the harmonics and total power quality panes
					// are brought in step.
					ValidateInputAnalysisHarmonicTableEditButton();
				}
				else if (strName.Equals("Sequencing"))
				{
						// NewValue is cast straight to string. Stopped triggers SequencingReady,
						// which still checks the sequencer's live state before restoring the
						// controls.
						string strMode = (string)e.NewValue;
						if(strMode.Equals("Stopped"))
						{
							SequencingReady();
						}
				}
                else if (strName.Equals(PropertyNameConstants.SWITCHING_LOSS_GATE_VOLTAGE))
                {
                    // Source or gate settings changed: the sources cell and the start buttons that
                    // depend on them are refreshed.
                    UpdateSourcesValue();
                    ValidateSequencingModes();
                }
				else if ( strName.Equals(CommonInputsConfigInterface_Fields.GATE_SOURCE_PROP_CHANGE) )
				{
					UpdateSourcesValue();
					ValidateSequencingModes();
				}
				else if (strName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_POPUP))
				{
					// This notice needs no refresh in this window.
					return;
				}
                else if (strName.Equals(CommonInputsConfigInterface_Fields.COMMON_CONFIG_CURRENT_SOURCE))
                {
                    UpdateSourcesValue();
                    ValidateSequencingModes();
                }
                else if (strName.Equals(CommonInputsConfigInterface_Fields.COMMON_CONFIG_VOLTAGE_SOURCE))
                {
                    UpdateSourcesValue();
                    ValidateSequencingModes();
                }
                else if (strName.Equals(CommonInputsConfigInterface_Fields.COMMON_CONFIG_SOURCE_TYPE))
                {
                    UpdateSourcesValue();
                    ValidateSequencingModes();
                }
                else if (strName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_PROMPT_ENABLED) ||
                         strName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_ENABLED))
                {
                    // These two settings only affect which start modes are allowed, so only the
                    // buttons are revalidated.
                    ValidateSequencingModes();
                }
				else if (strName.Equals(PropertyNameConstants.DESKEW_TYPE))
				{
					// A deskew type change rewrites the measurement name cell and the sources,
					// without changing the Configure panel or the results.
					string measName = PWR2App.Application.PWRMeasurementController.MeasurementName;
					m_measSourcesTable[1,0].Value = PWR2App.Application.PWRMeasurementController.GetDescriptiveMeasurementName(measName);
					UpdateSourcesValue();
				}
				else if (strName.Equals(PropertyNameConstants.STATIC_DESKEW_FROM_SOURCE) ||
						 strName.Equals(PropertyNameConstants.STATIC_DESKEW_TO_SOURCE) ||
						 strName.Equals(PropertyNameConstants.DESKEW_FROM_SOURCE) ||
						 strName.Equals(PropertyNameConstants.DESKEW_TO_SOURCE))
				{
					// Any of the four deskew source endpoints changing affects only the sources
					// text.
					UpdateSourcesValue();
				}
			}
			else
			{
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(new PWRPropertyChangedEventHandler(Meas_PropertyChanged),args);
			}
		}

        private void ValidateSequencingModes()
        {
            // Each start button follows one flag of the sequencer mode inputs, read fresh on every
            // call. That is why it is called after each source or setting change and when a run
            // ends.
            AppSequencerControl.RecalcBtnHandle.Enabled = PWR2App.Application.SequencerModeInputInterface.SingleNoAcq;
            AppSequencerControl.SingleBtnHandle.Enabled = PWR2App.Application.SequencerModeInputInterface.Single;
            AppSequencerControl.RunBtnHandle.Enabled = PWR2App.Application.SequencerModeInputInterface.FreeRun;
        }

		private void SourceConfigurationOCW_Closed(object sender, EventArgs e)
		{
            // The source window closing can change the selected sources, so the sources cell is
            // refreshed.
            UpdateSourcesValue();
		}

		private void m_sourceConfigurationOCW_VisibleChanged(object sender, System.EventArgs e)
		{
			// VisibleChanged fires on both showing and hiding; the check limits the refresh to
			// hiding.
			if (m_sourceConfigurationOCW.Visible == false)
			{
				UpdateSourcesValue( );
			}
		}

        private void UpdateSourcesValue()
        {
            // Single-source measurements get the header Source and all others get Sources. For
            // example, DV_DT shows Source and SWITCHING_LOSS shows Sources. Row 1 then shows the
            // names built by the common inputs interface. Both cells must exist before this is
            // called.
            string measName = PWR2App.Application.PWRMeasurementController.MeasurementName;
            if (measName.Equals(Constants.DI_DT) || measName.Equals(Constants.DV_DT) || measName.Equals(Constants.LINE_RIPPLE) ||
                 measName.Equals(Constants.SWITCHING_RIPPLE) || measName.Equals(Constants.TURN_ON_TIME) || measName.Equals(Constants.DUTY_CYCLE)
                 || measName.Equals(Constants.PERIOD) || measName.Equals(Constants.PULSE_WIDTH) || measName.Equals(Constants.FREQUENCY)
				 || measName.Equals(Constants.SPECTRAL_ANALYSIS))
            {
                m_measSourcesTable[0, 1].Value = "Source";
            }
            else
            {
                m_measSourcesTable[0, 1].Value = "Sources";
            }

            m_measSourcesTable[1, 1].Value = PWR2App.Application.DataController.CommonInputsConfigInterface.ConstructDescriptiveSourceNames(); 
        }

		private void DisplayResultsPanel(Object sender, PWRPropertyChangedEventArgs e)
		{
			// The panel is chosen by the measurement selected now, not by which algorithm raised
			// the event.
			string measName = PWR2App.Application.PWRMeasurementController.MeasurementName;
			if(measName.Equals(Constants.SWITCHING_LOSS))
			{
				m_switchingLossResultPanel.InitResultsData();
				SetTab3Panel(m_switchingLossResultPanel);
			}
			else if(measName.Equals(Constants.HI_POWER_FINDER))
			{
				m_highPowerFinderResultPanel.InitResultsData();
				SetTab3Panel(m_highPowerFinderResultPanel);
			}
			else if(measName.Equals(Constants.CURRENT_HARMONICS))
			{
				// Current harmonics results are also loaded into a separate window. Outside stress
				// mode that window is shown in front; in stress mode it is hidden if it is open.
				m_currentHarmonicsOCW.InitResultsData();
				if(!PWR2App.Application.InStressMode)
				{
					m_currentHarmonicsOCW.Visible = true;
					m_currentHarmonicsOCW.BringToFront();
				}
				else if(m_currentHarmonicsOCW.Visible)
				{
					m_currentHarmonicsOCW.Visible = false;
				}
				SetTab3Panel(m_currentHarmonicsResultPanel);
			}
			else if(measName.Equals(Constants.POWER_QUALITY))
			{
				m_powerQualityResultPanel.InitResultsData();
				SetTab3Panel(m_powerQualityResultPanel);
			}
			else if(measName.Equals(Constants.MAGNETIC_PROP))
			{
				m_SOA_BH_HSPlotPanel.UpdateResultsOnPlot();
				SetTab3Panel(m_SOA_BH_HSPlotPanel);
			}
			else if(measName.Equals(Constants.MAGNETIC_LOSS))
			{
				m_magneticLossResultPanel.InitResultsData();
				SetTab3Panel(m_magneticLossResultPanel);
			}
			else if(measName.Equals(Constants.IvsINTEGRALV))
			{
				SetTab3Panel(m_SOA_BH_HSPlotPanel);
			}
			else if(measName.Equals(Constants.INDUCTANCE))
			{
				SetTab3Panel(m_SOA_BH_HSPlotPanel);
			}
			else if(measName.Equals(Constants.SOA))
			{
				// Each of the three listed SOA plot types shows the shared plot panel. Any other
				// plot type leaves tab 3 unchanged, though the tab click below still happens.
				string plotType = PWR2App.Application.DataController.SOAConfigInterface.getSOAPlotType();
				if(plotType.Equals(SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT))
				{
					SetTab3Panel(m_SOA_BH_HSPlotPanel);
				}
				else if(plotType.Equals(SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT_GATED))
				{
					SetTab3Panel(m_SOA_BH_HSPlotPanel);
				}
				else if(plotType.Equals(SOAConfigInterface_Fields.SOA_PLOT_SCOPE_FREE_RUN))
				{
					SetTab3Panel(m_SOA_BH_HSPlotPanel);
				}
			}
			else if(measName.Equals(Constants.SOA_XY))
			{
				SetTab3Panel(m_SOADPOResultPanel);
			}
			else if(measName.Equals(Constants.SWITCHING_RIPPLE))
			{
				// Switching and line ripple load different data into the same panel before showing
				// it.
				m_rippleResultPanel.InitSwitichingResultsData();
				SetTab3Panel(m_rippleResultPanel);
			}
			else if(measName.Equals(Constants.LINE_RIPPLE))
			{
				m_rippleResultPanel.InitLineResultsData();
				SetTab3Panel(m_rippleResultPanel);
			}
			else if(measName.Equals(Constants.TURN_ON_TIME))
			{
				m_ACTurnOnTimeResultPanel.InitResultsData();
				SetTab3Panel(m_ACTurnOnTimeResultPanel);
			}
			else if(measName.Equals(Constants.SPECTRAL_ANALYSIS))
			{
				SetTab3Panel(m_SpectralAnalysisHSPlotPanel);
			}
			else if(measName.Equals(Constants.DI_DT))
			{
				m_didtResultPanel.InitResultsData();
				SetTab3Panel(m_didtResultPanel);
			}
			else if(measName.Equals(Constants.DV_DT))
			{
				m_dvdtResultPanel.InitResultsData();
				SetTab3Panel(m_dvdtResultPanel);
			}
			else if(measName.Equals(Constants.RDS_ON))
			{
				m_rdsOnResultPanel.InitResultsData();
				SetTab3Panel(m_rdsOnResultPanel);
			}
			else if(measName.Equals(Constants.TOTAL_POWER_QUALITY))
			{
				m_tpqOCW.InitResultsData();
				if(!PWR2App.Application.InStressMode)
				{
					m_tpqOCW.Visible = true;
					m_tpqOCW.BringToFront();
				}
				else if(m_tpqOCW.Visible)
				{
					m_tpqOCW.Visible = false;
				}
				SetTab3Panel(m_tpqResultPanel);
			}
			else if(measName.Equals(Constants.PERIOD))
			{
				// The modulation measurements show only the results message text, taken from the
				// matching results interface.
				m_modulationResultPanel.LabelText = PWR2App.Application.ResultController.ClockPeriodModulationResultsInterface.ClockPeriodModulationResultsMessage;
				SetTab3Panel(m_modulationResultPanel);				
			}
			else if(measName.Equals(Constants.DUTY_CYCLE))
			{
				m_modulationResultPanel.LabelText = PWR2App.Application.ResultController.DutyCycleModResultsInterface.DutyCycleModulationResultsMessage;
				SetTab3Panel(m_modulationResultPanel);
			}
			else if(measName.Equals(Constants.PULSE_WIDTH))
			{
				m_modulationResultPanel.LabelText = PWR2App.Application.ResultController.PulseWidthModulationResultsInterface.PulseWidthModulationResultsMessage;
				SetTab3Panel(m_modulationResultPanel);
			}
			else if(measName.Equals(Constants.FREQUENCY))
			{
				m_modulationResultPanel.LabelText = PWR2App.Application.ResultController.FreqModResultsInterface.FrequencyModulationResultsMessage;
				SetTab3Panel(m_modulationResultPanel);
			}
			else
			{
				// A measurement not listed above gets a new empty results pane on every call.
				SetTab3Panel(new ResultNavigationBasePane());
			}
			// The Results tab is clicked so the new panel shows. SequencingReady then restores the
			// controls only if the run has ended.
			m_objNavigationPanel.SendClickEvent(this,"NAVIGATION_PANEL3");
			SequencingReady();
		}

		private void peakFinderAlgorithm_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			// Pattern shared by every result handler below: off the UI thread it re-posts itself
			// with BeginInvoke; on the UI thread only its own results property reaches
			// DisplayResultsPanel.
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// The peak-finder algorithm also reaches Meas_PropertyChanged through
				// InitConnections, which ignores this property name.
				if (strName.Equals(PropertyNameConstants.POWER_ENERGY_PEAK_FINDER_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(peakFinderAlgorithm_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}

		private void SwitchingLossResults_PropertyChanged(Object obj, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Only the switching-loss results property shows results; other switching-loss
				// properties go to Meas_PropertyChanged instead.
				if (strName.Equals(PropertyNameConstants.SWITCHING_LOSS_RESULTS))
				{
					DisplayResultsPanel(obj,e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(SwitchingLossResults_PropertyChanged);
				object[] args = new object[2];
				args[0] = obj;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}

		private void currentHarmonicsAlg_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// The current harmonics results property leads to both the separate results window
				// and the tab panel.
				if (strName.Equals(PropertyNameConstants.CURRENT_HARMONICS_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(currentHarmonicsAlg_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}

		private void pwrQualityAlg_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Power quality results go to the power quality panel via DisplayResultsPanel.
				if (strName.Equals(PropertyNameConstants.POWER_QUALITY_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(pwrQualityAlg_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}

		public void ShowSourceConfigOCW(int row, int col)
		{	
			// Ignored during a run, so the pop-up cannot open mid-sequence.
			if(PWR2App.Application.Sequencer.isSequencing())	return;
			
			// Clears the selection highlight of all six cells that the click may have left.
			for ( int c = 0; c < m_measSourcesTable.ColumnsCount; c++ )
			{	
				for (int r = 0; r < m_measSourcesTable.RowsCount; r++) 
				{
					m_measSourcesTable[r,c].Select = false;
				}
			}

			// Only the source cell [1,1] and the arrow cell [1,2] open the source window, and not
			// while the DESKEW algorithm is active. For example, a click on [1,0] only clears the
			// selection.
			if ((row == 1 &&  col == 1) || ( row == 1 &&  col == 2) )
			{
				string name = PWR2App.Application.Measurement.getAlgorithmName().ToString();
				if(!name.Equals(Constants.DESKEW))
				{		
					m_sourceConfigurationOCW.ShowOCW();
					m_sourceConfigurationOCW.BringToFront();					
				}
			}			
		}

		private Image ExtractImage(string p_Image)
		{

			// Reads a resource embedded in the executing assembly; the name must be the full
			// manifest name.
			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
			return Image.FromStream(assembly.GetManifestResourceStream(p_Image)); 
		}

		public override void ShowNavigationPanel(Object sender, NavigationPanel.ClickArgNavPanel e)
		{
			// During a run, any tab other than Results is refused by clicking Results instead.
			// That click re-enters this method with NAVIGATION_PANEL3 and goes to the else branch.
			if (PWR2App.Application.Sequencer.isSequencing() &&
				!e.ItemName.Equals("NAVIGATION_PANEL3") )
			{
				// allow Results Tab to be selected. don't allow other tabs.
				m_objNavigationPanel.SendClickEvent(this,"NAVIGATION_PANEL3");
			}
			else
			{
				base.ShowNavigationPanel (sender, e);
				
				// Leaving the Configure tab while the deskew pane is active undoes
				// SetDeskewConfigPaneVisible(true). The header returns to Measurement, the saved
				// measurement is restored and the flag is cleared.
				if(m_bDeskewConfigPaneVisible && !e.ItemName.Equals("NAVIGATION_PANEL2"))
				{
					string strMeasText = "Measurement";
					m_measSourcesTable[0,0].Value = strMeasText;
					PWR2App.Application.PWRMeasurementController.MeasurementName = PWR2App.Application.PWRMeasurementController.OldSelectedMeas;
					m_bDeskewConfigPaneVisible = false;
				}
				string item = e.ItemName;
			
				// Get the ContextSensitiveHelpController
				if(item.Equals("NAVIGATION_PANEL1"))
				{
					// The context-help type follows the selected tab, so ReturnHelpInformation
					// returns the matching help ID.
					PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.SELECT;
				}
				else if(item.Equals("NAVIGATION_PANEL2"))
				{
					PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.CONFIG;
				}
				else if(item.Equals("NAVIGATION_PANEL3"))
				{
					PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.RESULT;
				}
				else if(item.Equals("NAVIGATION_PANEL4"))
				{
					PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.RG;
				}
				// Re-raises the grid after the base class has swapped the tab panel.
				BringMeasSourceTableToFront();
			}
		}
		private void magneticPropAlg_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Magnetic property results redraw the shared plot panel in DisplayResultsPanel.
				if (strName.Equals(PropertyNameConstants.MAGNETIC_PROPERTY_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(magneticPropAlg_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}

		private void BHInductancePlotAlg_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Inductance uses the core-saturation average-plot results property.
				if (strName.Equals(PropertyNameConstants.CORE_SATURATION_AVG_PLOT_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(BHInductancePlotAlg_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}
	    
		private void BHIvsIntegralVPlotAlg_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				if (strName.Equals(PropertyNameConstants.CORE_SATURATION_DIRECT_PLOT_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(BHIvsIntegralVPlotAlg_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}

		private void SOANormalAlg_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Also receives events from the composite SOA algorithm, as wired in
				// InitResultRelatedPropertyChanges.
				if (strName.Equals(PropertyNameConstants.SOA_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(SOANormalAlg_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}

		private void SOAGatedAlg_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Gated SOA results also reach the shared SOA plot panel when SOA is the selected
				// measurement.
				if (strName.Equals(PropertyNameConstants.SOA_GATED_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(SOAGatedAlg_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}

		private void SOADPOAlg_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Free-run SOA results go to the panel chosen for the selected measurement, SOA or
				// SOA_XY.
				if (strName.Equals(PropertyNameConstants.SOA_FREE_RUN_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(SOADPOAlg_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}

		private void rippleSwitchingAlg_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Switching ripple results; DisplayResultsPanel loads the switching data set.
				if (strName.Equals(PropertyNameConstants.RIPPLE_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(rippleSwitchingAlg_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}

		private void rippleLineAlg_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Line ripple results; DisplayResultsPanel loads the line data set into the shared
				// ripple panel.
				if (strName.Equals(PropertyNameConstants.RIPPLE_LINE_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(rippleLineAlg_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}

		private void acTurnOnTimeAlg_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Turn-on time results go to their own panel.
				if (strName.Equals(PropertyNameConstants.AC_TURN_ON_TIME_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(acTurnOnTimeAlg_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}
		private void spectralAnalysisAlg_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Spectral analysis results show the spectral plot panel.
				if (strName.Equals(PropertyNameConstants.SPECTRAL_ANALYSIS_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(spectralAnalysisAlg_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}
		private void tpqAlg_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Total power quality results load the separate TPQ window and the tab panel.
				if (strName.Equals(PropertyNameConstants.TOTAL_POWER_QUALITY_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(tpqAlg_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}
		private void didtAlgo_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// di/dt results come from the current transient response algorithm.
				if (strName.Equals(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(didtAlgo_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}
		private void dvdtAlgo_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// dv/dt results come from the voltage transient response algorithm.
				if (strName.Equals(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(dvdtAlgo_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}
		private void rdsOnAlgo_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// RDS(on) results come from the dynamic resistance algorithm.
				if (strName.Equals(PropertyNameConstants.DYNAMIC_RESISTANCE_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(rdsOnAlgo_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}		

		public void ValidateInputAnalysisHarmonicTableEditButton()
		{
			// Keeps the limit-table edit buttons of the other measurement's Configure pane in step
			// with the active one. It reads the active standard's table and equipment class,
			// compares the table with each of the other side's IEC and Amendment 14 tables, and
			// sets the matching buttons on the other pane.
			string measName = PWR2App.Application.PWRMeasurementController.MeasurementName;
			if ( measName.Equals(Constants.CURRENT_HARMONICS) )
			{
				CurrentHarmonicsConfigInterface chinf = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface;				
				string stdName = chinf.CurrentHarmonicsStandard;
				string harmonicTableName = null;						
				string eqClass = null;

				if (stdName.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
				{
					// Example: standard IEC, class A, and a table equal to the TPQ IEC table gives
					// enabled TPQ IEC edit buttons. The same table with class D gives disabled
					// buttons.
					harmonicTableName = chinf.CurrentHarmonicsSelectedHarmonicTableStructure.getHarmonicLimitTable();
					eqClass = chinf.CurrentHarmonicsSelectedHarmonicTableStructure.EquipClass;
				}
				else
				if (stdName.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
				{
					harmonicTableName = chinf.CurrentHarmonicsAmendment14SelectedHarmonicTableStructure.getHarmonicLimitTable();
					eqClass = chinf.CurrentHarmonicsAmendment14SelectedHarmonicTableStructure.EquipClass;
				}

				TotalPowerQualityConfigInterface tpqinf = PWR2App.Application.DataController.TotalPowerQualityConfigInterface;
				if ( harmonicTableName.Equals(tpqinf.CurrentHarmonicsSelectedHarmonicTableStructure.getHarmonicLimitTable()) )
				{		
					// Classes C and D disable editing for the matching standard; any other class
					// enables it.
					if( eqClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C) 
						|| eqClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
					{
						m_TotalPowerQualityConfigPane.SetEnabledEditButtons(
							CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC, eqClass,false);
					}
					else
					{	
						m_TotalPowerQualityConfigPane.SetEnabledEditButtons(
							CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC, eqClass, true);
					}
				}
				// Both comparisons run independently, so a table matching both TPQ tables updates
				// the buttons for both standards.
				if ( harmonicTableName.Equals(tpqinf.CurrentHarmonicsAmendment14SelectedHarmonicTableStructure.getHarmonicLimitTable()) )
				{		
					if( eqClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C) 
						|| eqClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
					{
						m_TotalPowerQualityConfigPane.SetEnabledEditButtons(
							CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14, eqClass, false);
					}
					else
					{	
						m_TotalPowerQualityConfigPane.SetEnabledEditButtons(
							CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14, eqClass, true);
					}
				}
			}
			else if ( measName.Equals(Constants.TOTAL_POWER_QUALITY) )
			{
				// Mirror image of the branch above: the TPQ selection drives the current harmonics
				// pane's edit buttons.
				TotalPowerQualityConfigInterface tpqinf = PWR2App.Application.DataController.TotalPowerQualityConfigInterface;
				string stdName = tpqinf.CurrentHarmonicsStandard;
				string harmonicTableName = null;						
				string eqClass = null;

				if (stdName.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
				{
					harmonicTableName = tpqinf.CurrentHarmonicsSelectedHarmonicTableStructure.getHarmonicLimitTable();
					eqClass = tpqinf.CurrentHarmonicsSelectedHarmonicTableStructure.EquipClass;
				}
				else
					if (stdName.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
				{
					harmonicTableName = tpqinf.CurrentHarmonicsAmendment14SelectedHarmonicTableStructure.getHarmonicLimitTable();
					eqClass = tpqinf.CurrentHarmonicsAmendment14SelectedHarmonicTableStructure.EquipClass;
				}

				CurrentHarmonicsConfigInterface chinf = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface;
				if ( harmonicTableName.Equals(chinf.CurrentHarmonicsSelectedHarmonicTableStructure.getHarmonicLimitTable()) )
				{		
					if( eqClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C) 
						|| eqClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
					{
						m_CurrentHarmonicsConfigPane.SetEnabledEditButtons(
							CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC, eqClass, false);
					}
					else
					{	
						m_CurrentHarmonicsConfigPane.SetEnabledEditButtons(
							CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC, eqClass, true);
					}
				}
				// As above, a match with either current harmonics table updates that standard's
				// buttons.
				if ( harmonicTableName.Equals(chinf.CurrentHarmonicsAmendment14SelectedHarmonicTableStructure.getHarmonicLimitTable()) )
				{		
					if( eqClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C) 
						|| eqClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
					{
						m_CurrentHarmonicsConfigPane.SetEnabledEditButtons(
							CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14, eqClass,false);
					}
					else
					{	
						m_CurrentHarmonicsConfigPane.SetEnabledEditButtons(
							CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14, eqClass,true);
					}
				}
			}
		}
		private void magneticLossAlg_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Magnetic loss results go to the magnetic loss panel.
				if (strName.Equals(PropertyNameConstants.CORE_SATURATION_MAG_LOSS_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(magneticLossAlg_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}
		
		private void periodModAlgo_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Period modulation results show the message text from the clock-period results
				// interface.
				if (strName.Equals(PropertyNameConstants.CLOCK_PERIOD_MODULATION_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(periodModAlgo_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}

		private void dutyCycleModAlgo_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Duty-cycle modulation results show their message text on the shared modulation
				// pane.
				if (strName.Equals(PropertyNameConstants.DUTY_CYCLE_MODULATION_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(dutyCycleModAlgo_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}

		private void pulseWidthModAlgo_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Pulse-width modulation results show their message text on the shared modulation
				// pane.
				if (strName.Equals(PropertyNameConstants.PULSE_WIDTH_MODULATION_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(pulseWidthModAlgo_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}

		private void freqModAlgo_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			if (!InvokeRequired)
			{
				string strName = e.PropertyName;
				// Frequency modulation results show their message text on the shared modulation
				// pane.
				if (strName.Equals(PropertyNameConstants.FREQUENCY_MODULATION_RESULTS))
				{
					DisplayResultsPanel(sender, e);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(freqModAlgo_PropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				BeginInvoke(eh, args);
			}
		}

		public override bool IsAppCW
		{			
			get
			{				
				// Marks this control window as the application's main one to the base framework.
				return true;
			}
		}

		/// <summary>
		/// sets the measurement details to Deskew
		/// when the user wants to execute the Deskew algorithm
		/// and disables GUI for the duration
		/// </summary>		
		public void SetDeskewConfigPaneVisible(bool p_visible)
		{
			// Stored first, so even the early return below leaves the flag equal to p_visible.
			m_bDeskewConfigPaneVisible = p_visible;
			string strText = "";
			if(p_visible)
			{
				string name = PWR2App.Application.PWRMeasurementController.MeasurementName;
				/* check previous operation is not deskew */
				if (name.Equals(Constants.DESKEW))	
				{
					return;
				}
				// Saves the measurement to restore when the deskew pane is left.
				PWR2App.Application.PWRMeasurementController.OldSelectedMeas = PWR2App.Application.PWRMeasurementController.MeasurementName;
				// Cleared while the measurement changes, so the refresh of an active Results tab does not close the pane.
				m_bDeskewConfigPaneVisible = false;
				PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.DESKEW;
				m_bDeskewConfigPaneVisible = true;
				strText = "Deskew";
			}
			else
			{
				// Hiding restores the measurement saved when the pane was shown.
				PWR2App.Application.PWRMeasurementController.MeasurementName = PWR2App.Application.PWRMeasurementController.OldSelectedMeas;
				strText = "Measurement";
			}
			// Header cell [0,0] shows Deskew while the pane is active and Measurement otherwise.
			m_measSourcesTable[0,0].Value = strText;

			// Need this in case where user selects static deskew but currently
			// has an alg other than deskew selected
			m_objNavigationPanel.SendClickEvent(this, "NAVIGATION_PANEL2");
		}

		public void HandleMenuItemClick(Object sender, System.EventArgs e)
		{			
			MenuItem mnuItem = sender as MenuItem;
			// Matches on the menu text including its & mnemonic marker, so these literals must
			// equal the menu item texts exactly.
			switch ( mnuItem.Text )
			{
				case "&Select":
					m_objNavigationPanel.SendClickEvent(this,"NAVIGATION_PANEL1");
					break;
				case "&Configure":
					m_objNavigationPanel.SendClickEvent(this,"NAVIGATION_PANEL2");
					break;
				case "&Results":
					m_objNavigationPanel.SendClickEvent(this,"NAVIGATION_PANEL3");
					break;
				case "&Deskew":
					{
						// Ignored during a run or before the Configure panes exist.
						if(PWR2App.Application.Sequencer.isSequencing() || m_objDeskewConfigPane == null)
						{
							return;
						}
						else if(PWR2App.NoAIL)
						{
							// Without AIL the static AppCW window is used; otherwise the window is
							// fetched from the AIL application registry.
							AppCW.SetDeskewConfigPaneVisible(true);
							return;
						}
                        PWRBeltaraApplication app = AILClass.Instance.GetApplication(PWR2App.Application.AppName) as PWRBeltaraApplication;
                        PWRAppCW appCW = app.GetControlWindow() as PWRAppCW;
                        appCW.SetDeskewConfigPaneVisible(true);
					}
					break;
				case "S&OA Overlay":
					{
						if(PWR2App.Application.Sequencer.isSequencing())
						{
							return;
						}
						// ShowDialog is modal, so this handler returns only after the overlay
						// dialog closes.
						m_objSOAOverlayOCW.ShowDialog();
					}
					break;

				case "Re&port":              
					m_objNavigationPanel.SendClickEvent(this,"NAVIGATION_PANEL4");
					break;
				// Both help entries open the same help file.
				case "About &DPOPWR":                    
				case "Help on &Power Analysis":                   
					InvokeHelp();
					break;
			}
		}

        private void InvokeHelp()
        {
            // Opens the help file at a fixed install path, owned by the application's parent form.
            Help.ShowHelp(PWR2App.Application.PWRAppParentForm, @"C:\Program Files\BeltaraApplications\DPOPWR\DPOPWR.chm");
        }

		public SOAOverlayOCW SOAOverlayOCW
		{
			get 
			{
				// Exposes the overlay dialog created in Initialize.
				return m_objSOAOverlayOCW;
			}
		}

		public CurrentHarmonicsResultsOCW CurrentHarmonicsOCW
		{
			get
			{
				// Exposes the separate harmonics window that DisplayResultsPanel shows or hides.
				return m_currentHarmonicsOCW;
			}
		}

		public TPQResultsOCW TPQOCW
		{
			get
			{
				// Exposes the separate TPQ window that DisplayResultsPanel shows or hides.
				return m_tpqOCW;
			}
		}

		public void SelectSelectTab()
		{
			// Switches to the Select tab and refreshes the sources cell.
			m_objNavigationPanel.SendClickEvent(this, "NAVIGATION_PANEL1");
            UpdateSourcesValue();
		}

		private void Selection_FocusColumnEntered(object sender, ColumnEventArgs e)
		{
			// Focus entering a grid column removes its selection highlight.
			e.Column.Select = false;			
		}

		private void Selection_FocusRowEntered(object sender, RowEventArgs e)
		{			
			// Focus entering a grid row removes its selection highlight.
			e.Row.Select = false;			
		}

		private void PWRAppCW_OnRGSaveImageChanged(RGSaveImageEventArgs e)
		{
			// Spectral analysis saves the spectral plot; every other algorithm saves the SOA/BH
			// plot under the requested name.
			if(PWR2App.Application.Measurement.getAlgorithmName().Equals(Constants.SPECTRAL_ANALYSIS))
			{
				m_SpectralPlotPanel.SaveImageForRG(e.Name);
			}
			else
			{
				m_SOAPlotPanel.SaveImageForRG(e.Name);
			}
		}

        private void RecalcBtnHandle_Click(object sender, EventArgs e)
        {
            // A Recalc click disables Single and Run until ValidateSequencingModes or SetDefaults
            // re-enables them.
            AppSequencerControl.SingleBtnHandle.Enabled = false;
            AppSequencerControl.RunBtnHandle.Enabled = false;
        }

        private void SingleBtnHandle_Click(object sender, EventArgs e)
        {
            // A Single click disables Recalc and Run.
            AppSequencerControl.RecalcBtnHandle.Enabled = false;
            AppSequencerControl.RunBtnHandle.Enabled = false;
        }

        private void RunBtnHandle_Click(object sender, EventArgs e)
        {
            // A Run click disables Recalc and Single.
            AppSequencerControl.RecalcBtnHandle.Enabled = false;
            AppSequencerControl.SingleBtnHandle.Enabled = false;
        }


        public override void ReturnHelpInformation(out string p_strHelpFileName, out string p_ContextID)
        {
            // The context ID comes from the help type set in ShowNavigationPanel; the file path is
            // the same one InvokeHelp uses.
            p_ContextID = PWR2App.Application.ContextSensitiveHelpController.HelpID;
            p_strHelpFileName = @"C:\Program Files\BeltaraApplications\DPOPWR\DPOPWR.chm";
        }

        

        protected void sendRGPIBCommand(string VariableName, string OldValue, string NewValue)
        {
            // Passes the variable name and its old and new values to the scope through the remote
            // dispatcher.
            remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
        }

		private void ErrorNotifierPropertyChange(Object sender, PWRPropertyChangedEventArgs e)
		{
			// Unlike the other handlers this one marshals with Invoke, so the notifying thread
			// waits until the dialog helper on the UI thread returns.
			if ( !InvokeRequired )
			{
				string name = e.PropertyName;
				if(name.Equals("ErrorPropertyChange"))
				{			
					ShowErrorMessageFromUIThread(e);
				}
				else if(name.Equals("CursorConfirmerPropertyChange"))
				{			
					ShowCursorConfirmerMessageFromUIThread();
				}
				else if(name.Equals("DeskewPropertyChange"))
				{			
					ShowDeskewMessageFromUIThread();
				}
                else if (name.Equals("AcqWfmPropertyChange"))
				{			
					ShowAcqWfmFromUIThread();
				}
				else if(name.Equals("CHLimitsDtoAPropertyChange"))
				{			
                    // NewValue carries the confirmer text; OK on that confirmer switches the
                    // harmonic limits to class A.
                    ShowCHLimitDtoAFromUIThread((string)e.NewValue);
				
				}
				else if(name.Equals("CHLimitsAtoDPropertyChange"))
				{	
					ShowCHLimitAtoDFromUIThread();
				}
				else if(name.Equals("DeskewLongPropertyChange"))
				{			
					ShowDeskewLongConfirmerMessageFromUIThread();
				}
                else if (name.Equals("EnoughEdgesPropertyChange"))
                {
                    ShowEnoughEdgesMessageFromUIThread();
                }
				else if(name.Equals("SpecAnalysisPropertyChange"))
				{			
					// NewValue carries the spectral analysis message shown in a confirmer.
					ShowSpecAnalysisUIThread((string)e.NewValue);
				}
				else if(name.Equals("WarningPropertyChange"))
				{			
					// NewValue carries the warning text.
					ShowWarningMessageFromUIThread((string)e.NewValue);
				}
			}
			else
			{
				PWRPropertyChangedEventHandler eh = new PWRPropertyChangedEventHandler(ErrorNotifierPropertyChange);
				object[] args = new object[2];
				args[0] = sender;
				args[1] = e;						
				Invoke(eh, args);
			}
		}
		
		private static void ShowErrorMessageFromUIThread(PWRPropertyChangedEventArgs e)
		{
			// Shows even in stress mode, because there is no stress-mode check here, unlike most
			// helpers below.
			string strMessage = (string)e.NewValue;
			BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
			if(PWR2App.Application.PWRAppParentForm != null)
				notifier.ShowMessage(PWR2App.Application.PWRAppParentForm,
									ErrorDialogType.MessageWithOK,
									strMessage,null,
									ErrorIcons.Error,
									string.Empty, string.Empty, -1, null, true);
			else
				notifier.ShowMessage(new Form(),
					ErrorDialogType.MessageWithOK,
					strMessage,null,
					ErrorIcons.Error,
					string.Empty, string.Empty, -1, null, true);
		}

		private void ShowCursorConfirmerMessageFromUIThread()
		{
			// Asks the user to place cursors; Cancel is handled by HandleConfirmer.
			if(!PWR2App.Application.InStressMode)
			{
				string strMessage = "Place the cursors at the appropriate region of the waveform.";
				BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
				if(PWR2App.Application.PWRAppParentForm != null)
					notifier.ShowConfirmer(PWR2App.Application.PWRAppParentForm,
											strMessage,
											new BeltaraMessageNotifier.NotifierCloseNotify(HandleConfirmer));
				else
					notifier.ShowConfirmer(new Form(),
						strMessage,
						new BeltaraMessageNotifier.NotifierCloseNotify(HandleConfirmer));
			}
		}

		private void HandleConfirmer(ErrorDialogResult p_eResult, ErrorDialogType p_eDialogType, string p_strErrorName)
		{
			// Shared close callback for the plain confirmers. Cancel sets ExceptionThrown on the
			// sequencer, which Seq_PropertyChanged checks at Ready to bring back PRESS_RUN. OK
			// does nothing.
			if(p_eResult == ErrorDialogResult.Cancel)
			{				
				PWR2App.Application.Sequencer.ExceptionThrown = true;
				return;
			}				
		}

		private void ShowDeskewMessageFromUIThread()
		{
			if(!PWR2App.Application.InStressMode)
			{
				// Success notice after deskew, shown only outside stress mode.
				string strMessage = "Deskew operation performed successfully.";
				BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
				if(PWR2App.Application.PWRAppParentForm != null)
					notifier.ShowMessage(PWR2App.Application.PWRAppParentForm,
										ErrorDialogType.MessageWithOK,
										strMessage,null,
										ErrorIcons.Information,
										string.Empty, string.Empty, -1, null, true);
				else
					notifier.ShowMessage(new Form(),
						ErrorDialogType.MessageWithOK,
						strMessage,null,
						ErrorIcons.Information,
						string.Empty, string.Empty, -1, null, true);
			}
		}
        private void ShowEnoughEdgesMessageFromUIThread()
        {
            if (!PWR2App.Application.InStressMode)
            {
                // Information notice, shown only outside stress mode.
                string strMessage = "Please make sure that the waveform has enough edges.";
                BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
                if(PWR2App.Application.PWRAppParentForm != null)
                    notifier.ShowMessage(PWR2App.Application.PWRAppParentForm, ErrorDialogType.MessageWithOK, strMessage, null, ErrorIcons.Information, string.Empty, string.Empty, -1, null, true);
                else
                    notifier.ShowMessage(new Form(), ErrorDialogType.MessageWithOK, strMessage, null, ErrorIcons.Information, string.Empty, string.Empty, -1, null, true);
            }
        }
        private void ShowAcqWfmFromUIThread()
        {
            // Confirmer asking whether a waveform was acquired; Cancel goes through
            // HandleConfirmer.
            string strMessage = "Have you acquired the wfm?";
            
            if (!PWR2App.Application.InStressMode)
            {
                BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
                if (PWR2App.Application.PWRAppParentForm != null)
                    notifier.ShowConfirmer(PWR2App.Application.PWRAppParentForm,
                                            strMessage,
                                            new BeltaraMessageNotifier.NotifierCloseNotify(HandleConfirmer));
                else
                    notifier.ShowConfirmer(new Form(),
                        strMessage,
                        new BeltaraMessageNotifier.NotifierCloseNotify(HandleConfirmer));
            }
        }

        /// <summary>
        /// This method shows a message when the user has chosen mask test class..
        /// but the Hpwr is in conflict with the class...
        /// gets triggered only once for each conflict...
        /// after the user ousts one out of the conflict..
        /// it is ready to trigger once again if need be..
        /// </summary>
        private void ShowCHLimitDtoAFromUIThread(string message)
        {
            // Text comes from the notifier event; OK is handled by
            // HandleMaskTestClassDtoAConfirmer.
            if (!PWR2App.Application.InStressMode)
            {
                BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
                if (PWR2App.Application.PWRAppParentForm != null)
                    notifier.ShowConfirmer(PWR2App.Application.PWRAppParentForm,
                                            message,
                                            new BeltaraMessageNotifier.NotifierCloseNotify(HandleMaskTestClassDtoAConfirmer));
                else
                    notifier.ShowConfirmer(new Form(),
                        message,
                        new BeltaraMessageNotifier.NotifierCloseNotify(HandleMaskTestClassDtoAConfirmer));
            }
        }

        /// <summary>
        /// This method shows a message when the user has chosen mask test class..
        /// but the Hpwr is in conflict with the class...
        /// gets triggered only once for each conflict...
        /// after the user ousts one out of the conflict..
        /// it is ready to trigger once again if need be..
        /// </summary>
        private void ShowCHLimitAtoDFromUIThread()
        {
            // Fixed question offering class D limits; OK is handled by
            // HandleMaskTestClassAtoDConfirmer.
            string strMessage = "Measured Power lies between 75W and 600W." + '\n' +
				"Current Waveform has Class D waveshape, set limits to Class D?";
            if (!PWR2App.Application.InStressMode)
            {
                BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
                if (PWR2App.Application.PWRAppParentForm != null)
                    notifier.ShowConfirmer(PWR2App.Application.PWRAppParentForm,
                                            strMessage,
                                            new BeltaraMessageNotifier.NotifierCloseNotify(HandleMaskTestClassAtoDConfirmer));
                else
                    notifier.ShowConfirmer(new Form(),
                        strMessage,
                        new BeltaraMessageNotifier.NotifierCloseNotify(HandleMaskTestClassAtoDConfirmer));
            }
        }

        private void ShowDeskewLongConfirmerMessageFromUIThread()
        {
            // Shown without a stress-mode check. Cancel marks the sequencer through
            // HandleConfirmer.
            string strMessage = "Deskew operation can take upto a couple of minutes." + '\n' + "Do you want to continue?";
            BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
            if(PWR2App.Application.PWRAppParentForm != null)
                notifier.ShowConfirmer(PWR2App.Application.PWRAppParentForm,
                                        strMessage,
                                        new BeltaraMessageNotifier.NotifierCloseNotify(HandleConfirmer));
            else
                notifier.ShowConfirmer(new Form(),
                    strMessage,
                    new BeltaraMessageNotifier.NotifierCloseNotify(HandleConfirmer));
        }

        private void HandleMaskTestClassAtoDConfirmer(ErrorDialogResult p_eResult, ErrorDialogType p_eDialogType, string p_strErrorName)
        {
            // OK sets class D on the active harmonics configuration and re-applies its IEC mask
            // table; Cancel leaves the settings unchanged.
            if (p_eResult == ErrorDialogResult.Ok)
            {
                CHConfigInputs.CurrentHarmonicsIECStandardClassType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D;
                CHConfigInputs.setSelectedHarmonicTabletoIECStandardMask();
            }
        }

        private void HandleMaskTestClassDtoAConfirmer(ErrorDialogResult p_eResult, ErrorDialogType p_eDialogType, string p_strErrorName)
        {
            // OK sets class A on the active harmonics configuration and re-applies its IEC mask
            // table.
            if (p_eResult == ErrorDialogResult.Ok)
            {
                CHConfigInputs.CurrentHarmonicsIECStandardClassType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A;
                CHConfigInputs.setSelectedHarmonicTabletoIECStandardMask();
            }
        }

        private CurrentHarmonicsConfigInterface CHConfigInputs
        {
            get
            {
                // With no measurement object, the current harmonics inputs are used.
                if (PWR2App.Application.Measurement == null)
                    return CurrentHarmonicsConfigInputs.getCurrentHarmonicsConfigInputs();

                // The current harmonics algorithm uses its own inputs; any other algorithm uses
                // the harmonic inputs held by total power quality.
                return
                    (PWR2App.Application.Measurement.getAlgorithmName().Equals(Constants_Fields.MEAS_CURRENT_HARMONICS) ?
                        CurrentHarmonicsConfigInputs.getCurrentHarmonicsConfigInputs() :
                        TotalPowerQualityCurrentHarmonicsConfigInputs.getCurrentHarmonicsConfigInputs());
            }
        }

		private void ShowSpecAnalysisUIThread(string message)
		{
			// Spectral analysis confirmer, shown only outside stress mode.
			if (!PWR2App.Application.InStressMode)
			{
				BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
				if(PWR2App.Application.PWRAppParentForm != null)
					notifier.ShowConfirmer(PWR2App.Application.PWRAppParentForm,
											message,
											new BeltaraMessageNotifier.NotifierCloseNotify(HandleConfirmer));
				else
					notifier.ShowConfirmer(new Form(),
						message,
						new BeltaraMessageNotifier.NotifierCloseNotify(HandleConfirmer));
			}
		}

		private void ShowWarningMessageFromUIThread(string message)
		{
			// Warning dialog with an OK button, shown only outside stress mode.
			if(!PWR2App.Application.InStressMode)
			{
				BeltaraMessageNotifier notifier = BeltaraMessageNotifier.GetNotifier;
				if(PWR2App.Application.PWRAppParentForm != null)
					notifier.ShowMessage(PWR2App.Application.PWRAppParentForm,
										ErrorDialogType.MessageWithOK,
										message,null,
										ErrorIcons.Warning,
										string.Empty, string.Empty, -1, null, true);
				else
					notifier.ShowMessage(new Form(),
						ErrorDialogType.MessageWithOK,
						message,null,
						ErrorIcons.Warning,
						string.Empty, string.Empty, -1, null, true);
			}
		}
	} 
}
