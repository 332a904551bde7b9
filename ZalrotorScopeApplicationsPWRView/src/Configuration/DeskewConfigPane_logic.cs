/*
 * Connects the deskew configuration pane to two application models. StaticDeskewModel holds the
 * static tab's source and probe choices, and DataController.DeskewConfigInterface holds the
 * real-time settings and the deskew type. The constructor builds the designer controls, selects
 * dropdown and radio entries from model values or defaults, sets ranges on five numeric displays,
 * and only then subscribes to the models' PropertyChange events. User edits go from control
 * handlers into model setters. Model changes come back through MeasConfig_PropertyChanged, which
 * moves to the UI thread and reselects or rewrites the matching control. Tab switches set
 * DeskewType, and a DeskewType change sets the current tab.
 */
using System;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.UI.CommonControls;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
	/// <summary>
	/// Summary description for DeskewConfigPane.
	/// </summary>	
	public partial class DeskewConfigPane : NavigationBasePane
	{
		/// <summary>
		/// One instance is created per pane and reused by every Details click. It is only resized,
		/// filled, shown and raised there, never recreated.
		/// </summary>
		private DetailsMessageOCW m_objDetailsMessageOCW = new DetailsMessageOCW();

		#region Protected Constants
		/// <summary>
		/// RISE and FALL must equal the ButtonText of the slope pad's buttons, which the designer
		/// sets to "Rise" and "Fall". Both LocateControls and m_edgeTypeButtonPad_ButtonClicked
		/// match on these exact strings.
		/// </summary>
		protected readonly string RISE = "Rise";
		protected readonly string FALL = "Fall";
		#endregion

		#region Constructors
		public DeskewConfigPane()
		{
			// InitializeComponent must run first, because Initialize reads and writes the controls
			// it creates.
			InitializeComponent();
			Initialize();
		}
		/// <summary>
		/// Initialize the component variables.
		/// </summary>
		private void Initialize()
		{
			// These four styles together make the pane paint through an off-screen buffer, skip
			// background erasing, and repaint on every resize.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);

			// Initialize the UI
			m_objHintLabel.Text = "Hint:\r\nPress Single to perform Deskew.";

			// From here on, every tab switch writes DeskewType into DeskewConfigInterface (see
			// BeltaraTab_OnTabChange).
			m_configTabbedPane.BeltaraTab.OnTabChange += new BeltaraTab.TabChange(BeltaraTab_OnTabChange);

			// Static selections start from the model's current values. When a value is not in the
			// list, FindItemInDropDown returns -1 and index 0 is used. For example, a model source
			// of "Ch3" selects index 2, while a value absent from the list falls back to "Ch1".
			string strSource = PWR2App.Application.StaticDeskewModel.SelectedFromSource;
			int intIndex = FindItemInDropDown(m_staticFromSourceDropDown, strSource);
			m_staticFromSourceDropDown.SelectedIndex = (intIndex > -1) ? intIndex : 0;

			strSource = PWR2App.Application.StaticDeskewModel.SelectedToSource;
			intIndex = FindItemInDropDown(m_staticToSourceDropDown, strSource);
			m_staticToSourceDropDown.SelectedIndex = (intIndex > -1) ? intIndex : 0;

			// Both probe dropdowns are given the same list from the model, replacing the items set
			// in the designer, and select the model's probe types.
			m_staticFromProbeDropDown.Items = PWR2App.Application.StaticDeskewModel.ProbeTypeList;
			m_staticToProbeDropDown.Items = PWR2App.Application.StaticDeskewModel.ProbeTypeList;

			// The probe lookups run after the Items swap above, so they search the model's list
			// and not the designer's two entries.
			strSource = PWR2App.Application.StaticDeskewModel.SelectedFromProbeType;
			intIndex = FindItemInDropDown(m_staticFromProbeDropDown, strSource);
			m_staticFromProbeDropDown.SelectedIndex = (intIndex > -1) ? intIndex : 0;

			strSource = PWR2App.Application.StaticDeskewModel.SelectedToProbeType;
			intIndex = FindItemInDropDown(m_staticToProbeDropDown, strSource);
			m_staticToProbeDropDown.SelectedIndex = (intIndex > -1) ? intIndex : 0;

			// The real-time dropdowns start from fixed defaults rather than from
			// DeskewConfigInterface's current values. They follow the interface only through later
			// property change events.
			strSource = DefaultValues_Fields.DEFAULT_DESKEW_FROM_SOURCE;
			intIndex = FindItemInDropDown(m_realTimeFromDropDown, strSource);
			m_realTimeFromDropDown.SelectedIndex = (intIndex > -1) ? intIndex : 0;

			strSource = DefaultValues_Fields.DEFAULT_DESKEW_TO_SOURCE;
			intIndex = FindItemInDropDown(m_realTimeToDropDown, strSource);
			m_realTimeToDropDown.SelectedIndex = (intIndex > -1) ? intIndex : 0;

			// The default slope is an sbyte code, mapped to a button label because LocateControls
			// matches on ButtonText. Any code other than the rise code selects Fall.
			LocateControls(m_edgeTypeButtonPad, (DefaultValues_Fields.DEFAULT_DESKEW_SLOPE == DeskewConfigInterface_Fields.DESKEW_RISE_SLOPE) ? RISE : FALL, true);
			// The default source type is passed on as a label, so a button is checked only if it
			// equals one of the pad's texts, "Internal" or "External".
			LocateControls(m_sourceButtonPad, DefaultValues_Fields.DEFAULT_DESKEW_SOURCE_TYPE, true);

			// Display ranges are set before model events are connected, so no model change can
			// reach a display before its range exists.
			InitBeltaraDisplays();

			InitConnections();
		}
		#endregion

		#region Beltara Display Decimal formatting and Model Value Updating

		/// <summary>
		/// Each display's model is subscribed to UpdateDisplayValueInModel first and then given its
		/// range, step, units and default value. If the model raises ValueChangedEvent on
		/// assignment, each default is written through to DeskewConfigInterface. The reference
		/// levels span 0 to 100 %, hysteresis spans 0 to 25 %, and edges span 1 to 100 with no
		/// unit, all in steps of 1. All five share one handler, which tells them apart by sender.
		/// </summary>
		private void InitBeltaraDisplays()
		{
			////// Initialize the values for Percent of Reference Level BeltaraDisplay
			m_refLevelBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
			m_refLevelBeltaraDisplay.Model.MaximumValue = 100;
			m_refLevelBeltaraDisplay.Model.MinimumValue = 0;
			m_refLevelBeltaraDisplay.Model.Resolution = 1;
			m_refLevelBeltaraDisplay.Model.FineResolution = 1;
			m_refLevelBeltaraDisplay.Model.Units = "%";
			m_refLevelBeltaraDisplay.Model.Value = DefaultValues_Fields.DEFAULT_DESKEW_FROM_REFERENCE_LEVEL;
			m_refLevelBeltaraDisplay.UICurrentNumericValue = DefaultValues_Fields.DEFAULT_DESKEW_FROM_REFERENCE_LEVEL;
			m_refLevelBeltaraDisplay.UICurrentStringValue = "50";
			m_refLevelBeltaraDisplay.UIParamIndex = 0;
			m_refLevelBeltaraDisplay.Caption = "Ref Level";
			m_refLevelBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
			
			////// Initialize the values for Percent of Hysteresis BeltaraDisplay
			m_hysBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
			m_hysBeltaraDisplay.Model.MaximumValue = 25;
			m_hysBeltaraDisplay.Model.MinimumValue = 0;
			m_hysBeltaraDisplay.Model.Resolution = 1;
			m_hysBeltaraDisplay.Model.FineResolution = 1;
			m_hysBeltaraDisplay.Model.Units = "%";
			m_hysBeltaraDisplay.Model.Value = DefaultValues_Fields.DEFAULT_DESKEW_FROM_HYSTERESIS;
			m_hysBeltaraDisplay.UICurrentNumericValue = DefaultValues_Fields.DEFAULT_DESKEW_FROM_HYSTERESIS;
			m_hysBeltaraDisplay.UICurrentStringValue = "";
			m_hysBeltaraDisplay.UIParamIndex = 0;
			m_hysBeltaraDisplay.Caption = "Hysteresis";
			m_hysBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

			////// Initialize the values for To Percent of Reference Level BeltaraDisplay
			m_objToRefLevelBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
			m_objToRefLevelBeltaraDisplay.Model.MaximumValue = 100;
			m_objToRefLevelBeltaraDisplay.Model.MinimumValue = 0;
			m_objToRefLevelBeltaraDisplay.Model.Resolution = 1;
			m_objToRefLevelBeltaraDisplay.Model.FineResolution = 1;
			m_objToRefLevelBeltaraDisplay.Model.Units = "%";
			m_objToRefLevelBeltaraDisplay.Model.Value = DefaultValues_Fields.DEFAULT_DESKEW_TO_REFERENCE_LEVEL;
			m_objToRefLevelBeltaraDisplay.UICurrentNumericValue = DefaultValues_Fields.DEFAULT_DESKEW_TO_REFERENCE_LEVEL;
			m_objToRefLevelBeltaraDisplay.UICurrentStringValue = "50";
			m_objToRefLevelBeltaraDisplay.UIParamIndex = 0;
			m_objToRefLevelBeltaraDisplay.Caption = "Ref Level";
			m_objToRefLevelBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

			////// Initialize the values for To Percent of Hysteresis BeltaraDisplay
			m_objToHysBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
			m_objToHysBeltaraDisplay.Model.MaximumValue = 25;
			m_objToHysBeltaraDisplay.Model.MinimumValue = 0;
			m_objToHysBeltaraDisplay.Model.Resolution = 1;
			m_objToHysBeltaraDisplay.Model.FineResolution = 1;
			m_objToHysBeltaraDisplay.Model.Units = "%";
			m_objToHysBeltaraDisplay.Model.Value = DefaultValues_Fields.DEFAULT_DESKEW_TO_HYSTERESIS;
			m_objToHysBeltaraDisplay.UICurrentNumericValue = DefaultValues_Fields.DEFAULT_DESKEW_TO_HYSTERESIS;
			m_objToHysBeltaraDisplay.UICurrentStringValue = "";
			m_objToHysBeltaraDisplay.UIParamIndex = 0;
			m_objToHysBeltaraDisplay.Caption = "Hysteresis";
			m_objToHysBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
		
			////// Initialize the values for Number of Edges BeltaraDisplay
			m_objEdgesBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
			m_objEdgesBeltaraDisplay.Model.MaximumValue = 100;
			m_objEdgesBeltaraDisplay.Model.MinimumValue = 1;
			m_objEdgesBeltaraDisplay.Model.Resolution = 1;
			m_objEdgesBeltaraDisplay.Model.FineResolution = 1;
			m_objEdgesBeltaraDisplay.Model.Units = "";
			m_objEdgesBeltaraDisplay.Model.Value = DefaultValues_Fields.DEFAULT_DESKEW_EDGES;
			m_objEdgesBeltaraDisplay.UICurrentNumericValue = DefaultValues_Fields.DEFAULT_DESKEW_EDGES;
			m_objEdgesBeltaraDisplay.UICurrentStringValue = "1";
			m_objEdgesBeltaraDisplay.UIParamIndex = 0;
			m_objEdgesBeltaraDisplay.Caption = "Edges";
			m_objEdgesBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
		}

		#endregion

		#region Model Connection
		/// <summary>
		/// Establish the connection between VIew and DataModel.
		/// </summary>
		private void InitConnections()
		{
			// Both models feed the same handler, which tells events apart only by PropertyName.
			// Names raised by the two models therefore need to stay distinct.
			PWR2App.Application.DataController.DeskewConfigInterface.PropertyChange += new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged);
			PWR2App.Application.StaticDeskewModel.PropertyChange += new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged);
		}

		/// <summary>
		/// Routes a display model's new value to the matching DeskewConfigInterface property by
		/// comparing the sender against each display's Model reference. A null sender, or one that
		/// matches no display, changes nothing. The cast requires the sender to be a
		/// PWRKnobControllerModel.
		/// </summary>
		private void UpdateDisplayValueInModel(object sender, double p_Value)
		{
			if (sender != null)
			{
				PWRKnobControllerModel senderModel = (PWRKnobControllerModel)sender;

				if (senderModel == m_refLevelBeltaraDisplay.Model)
				{
					PWR2App.Application.DataController.DeskewConfigInterface.FromRefLevel = p_Value;
				}
				else if (senderModel == m_hysBeltaraDisplay.Model)
				{
					PWR2App.Application.DataController.DeskewConfigInterface.FromHysteresisLevel = p_Value;
				}
				else if (senderModel == m_objToRefLevelBeltaraDisplay.Model)
				{
					PWR2App.Application.DataController.DeskewConfigInterface.ToRefLevel = p_Value;
				}
				else if (senderModel == m_objToHysBeltaraDisplay.Model)
				{
					PWR2App.Application.DataController.DeskewConfigInterface.ToHysteresisLevel = p_Value;
				}
				else if (senderModel == m_objEdgesBeltaraDisplay.Model)
				{
					// The edge count is truncated to an int, so 3.7 becomes 3. With a resolution
					// of 1, whole values are expected.
					PWR2App.Application.DataController.DeskewConfigInterface.NumEdges = (int)p_Value;
				}
			}
		}
		#endregion

		#region Event Handlers
		private void m_backButton_Click(object sender, EventArgs e)
		{
            // With NoAIL set, the static PWRAppCW.AppCW instance hides the pane. Otherwise the
            // control window is reached through the application registered under the current
            // AppName.
            if (PWR2App.NoAIL)
            {
                PWRAppCW.AppCW.SetDeskewConfigPaneVisible(false);
            }
            else
            {
                // Get the current application's control window code
                PWRBeltaraApplication pwrApp = AILClass.Instance.GetApplication(PWR2App.Application.AppName) as PWRBeltaraApplication;
                PWRAppCW appCW = pwrApp.GetControlWindow() as PWRAppCW;
                appCW.SetDeskewConfigPaneVisible(false);
            }
        }

		/// <summary>
		/// Each static dropdown handler writes the selected text straight into StaticDeskewModel.
		/// If the model then raises PropertyChange, MeasConfig_PropertyChanged reselects that same
		/// entry.
		/// </summary>
		private void m_staticFromSource_ChangeString(object p_objParent, string p_strValue)
		{
			PWR2App.Application.StaticDeskewModel.SelectedFromSource = p_strValue;
		}

		private void m_staticToSource_ChangeString(object p_objParent, string p_strValue)
		{
			PWR2App.Application.StaticDeskewModel.SelectedToSource = p_strValue;
		}

		private void m_staticFromProbeDropDown_ChangeString(object p_objParent, string p_strValue)
		{
			PWR2App.Application.StaticDeskewModel.SelectedFromProbeType = p_strValue;
		}

		private void m_staticToProbeDropDown_ChangeString(object p_objParent, string p_strValue)
		{
			PWR2App.Application.StaticDeskewModel.SelectedToProbeType = p_strValue;
		}

		/// <summary>
		/// The real-time dropdowns write to DeskewConfigInterface, not StaticDeskewModel, so the
		/// two tabs keep separate From and To sources.
		/// </summary>
		private void m_realTimeFromDropDown_ChangeString(object p_objParent, string p_strValue)
		{
			PWR2App.Application.DataController.DeskewConfigInterface.FromSource = p_strValue;
		}

		private void m_realTimeToDropDown_ChangeString(object p_objParent, string p_strValue)
		{
			PWR2App.Application.DataController.DeskewConfigInterface.ToSource = p_strValue;
		}

		private void m_edgeTypeButtonPad_ButtonClicked(object p_objParent, EventArgs e)
		{
			// The sender is the clicked radio button, not the pad. Its label picks the slope code,
			// and any label other than RISE maps to the fall code.
			string strLabel = ((BeltaraRadioButton)p_objParent).ButtonText;
			sbyte selectedSlope = 0;

			if(strLabel.Equals(RISE))
			{
				selectedSlope = DeskewConfigInterface_Fields.DESKEW_RISE_SLOPE;
			}
			else
			{
				selectedSlope = DeskewConfigInterface_Fields.DESKEW_FALL_SLOPE;
			}

			PWR2App.Application.DataController.DeskewConfigInterface.Slope = selectedSlope;
		}

		private void m_sourceButtonPad_ButtonClicked(object p_objParent, EventArgs e)
		{
			// The source type is stored as the button's label text. That text is later compared
			// with DESKEW_EXTERNAL_SOURCE when the change returns to decide which controls are
			// enabled.
			string strLabel = ((BeltaraRadioButton)p_objParent).ButtonText;

			PWR2App.Application.DataController.DeskewConfigInterface.SourceType = strLabel;
		}

		private void BeltaraTab_OnTabChange(object obj, EventArgs e)
		{
			// Tab index 0 maps to STATIC and index 1 to REAL_TIME. Any other index leaves
			// DeskewType unchanged.
			BeltaraTab currentTabObj = obj as BeltaraTab;
			int currentTab = currentTabObj.CurrentTab;
			string strCurrentTab = currentTabObj.TabText[currentTab].Text;

			switch (currentTab)
			{
				case 0:		
					PWR2App.Application.DataController.DeskewConfigInterface.DeskewType = Constants_Fields.STATIC;
					break;

				case 1:		
					PWR2App.Application.DataController.DeskewConfigInterface.DeskewType = Constants_Fields.REAL_TIME;
					break;
			}
		}

		private void m_objDetailsButton_Click(object sender, EventArgs e)
		{
			// Display overlapping custom window 
			m_objDetailsMessageOCW.Size = new System.Drawing.Size(416, 296);
			// The window is sized first and then filled. Each click sets the same text, shows the
			// window and brings it to the front.
			m_objDetailsMessageOCW.InfoText = "Deskew is the process by which the Oscilloscope adjusts the relative delay between signals to accurately time correlate the waveforms. " + 
				"DPOPWR provides an automatic Deskew utility. The Deskew utility supports two types of deskew: Static and Real Time. " + 
				"\r\n\r\n"
				+ "Static Deskew:" + "\r\n" +
				"Sets the deskew based on the propagation values of the supported probes." +
				"\r\n\r\n" + 
				"Real Time Deskew:" + "\r\n" +
				"Measures the delay between the channels and sets the deskew. Use a deskew fixture and internal or external signals source for Real Time " +
				"Deskew.";
			m_objDetailsMessageOCW.Visible = true;
			m_objDetailsMessageOCW.BringToFront();
		}
		#endregion

		#region Private Methods
		private int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem)
		{
			// This is a linear, case-sensitive exact match that returns the first matching index
			// or -1. For items {"Ch1","Ch2","Ch3","Ch4"}, "Ch2" gives 1 and "ch2" gives -1. Every
			// caller in this class turns -1 into 0.
			string[] items = p_dropDown.Items;
			int retIndex = -1;

			for (int index = 0; index <= items.Length - 1; index ++)
			{
				if ( items[index].Equals( p_findItem ) ) 
				{
					retIndex = index;
					break;
				}
			}
			return retIndex;
		}

		private void LocateControls(BeltaraButtonPad p_controls, string p_id, bool p_bool)
		{
			BeltaraRadioButton child = null;

			// Sets Checked to p_bool on every radio child whose ButtonText equals p_id. Non-radio
			// children and buttons that do not match are not changed here.
			foreach(System.Windows.Forms.Control childValue in p_controls.Controls)
			{
				if(childValue is BeltaraRadioButton)
				{
					child = (BeltaraRadioButton)childValue;
					if(child.ButtonText.Equals(p_id) )
					{
						child.Checked = p_bool;
					}
				}
			}
		}
		#endregion

		#region Model Events Handlers

		private void MeasConfig_PropertyChanged(object sender, PWRPropertyChangedEventArgs e) 
		{
			// Events may arrive on a thread other than the control's. In that case the same
			// handler is posted with BeginInvoke and runs again on the UI thread, where
			// InvokeRequired is false.
			if (! base.InvokeRequired) 
			{
				String propertyName = e.PropertyName;

				// Each branch reads e.NewValue as the type its property carries: string for
				// sources, probes, source type and deskew type, sbyte for slope, and a numeric
				// value for levels and edges.
				if (propertyName.Equals(PropertyNameConstants.STATIC_DESKEW_FROM_SOURCE))
				{

					string strSource = (string)e.NewValue;
					int intIndex = FindItemInDropDown(m_staticFromSourceDropDown, strSource);
					m_staticFromSourceDropDown.SelectedIndex = (intIndex > -1) ? intIndex : 0;
					
				}
				else if (propertyName.Equals(PropertyNameConstants.STATIC_DESKEW_FROM_PROBE))
				{

					string strSource = (string)e.NewValue;
					int intIndex = FindItemInDropDown(m_staticFromProbeDropDown, strSource);
					m_staticFromProbeDropDown.SelectedIndex = (intIndex > -1) ? intIndex : 0;
					
				}
				else if (propertyName.Equals(PropertyNameConstants.STATIC_DESKEW_TO_SOURCE))
				{

					string strSource = (string)e.NewValue;
					int intIndex = FindItemInDropDown(m_staticToSourceDropDown, strSource);
					m_staticToSourceDropDown.SelectedIndex = (intIndex > -1) ? intIndex : 0;
					
				}
				else if (propertyName.Equals(PropertyNameConstants.STATIC_DESKEW_TO_PROBE))
				{

					string strSource = (string)e.NewValue;
					int intIndex = FindItemInDropDown(m_staticToProbeDropDown, strSource);
					m_staticToProbeDropDown.SelectedIndex = (intIndex > -1) ? intIndex : 0;
					
				}
				else if (propertyName.Equals(PropertyNameConstants.DESKEW_FROM_SOURCE))
				{

					string strSource = (string)e.NewValue;
					int intIndex = FindItemInDropDown(m_realTimeFromDropDown, strSource);
					m_realTimeFromDropDown.SelectedIndex = (intIndex > -1) ? intIndex : 0;
					
				}
				else if (propertyName.Equals(PropertyNameConstants.DESKEW_FROM_REF_LEVEL))
				{
					
					// KeypadMode follows InStressMode only for this programmatic assignment and is
					// reset to false right after. Whatever KeypadMode changes in the model
					// therefore applies just to this write.
					m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
					m_refLevelBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
					m_refLevelBeltaraDisplay.Model.KeypadMode = false;
				}
				else if (propertyName.Equals(PropertyNameConstants.DESKEW_FROM_HYSTERISIS_LEVEL))
				{

					m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
					m_hysBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
					m_hysBeltaraDisplay.Model.KeypadMode = false;
				}
				else if (propertyName.Equals(PropertyNameConstants.DESKEW_TO_SOURCE))
				{

					string strSource = (string)e.NewValue;
					int intIndex = FindItemInDropDown(m_realTimeToDropDown, strSource);
					m_realTimeToDropDown.SelectedIndex = (intIndex > -1) ? intIndex : 0;
					
				}
				else if (propertyName.Equals(PropertyNameConstants.DESKEW_TO_REF_LEVEL))
				{

					m_objToRefLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
					m_objToRefLevelBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
					m_objToRefLevelBeltaraDisplay.Model.KeypadMode = false;
				}
				else if (propertyName.Equals(PropertyNameConstants.DESKEW_TO_HYSTERISIS_LEVEL))
				{
					
					m_objToHysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
					m_objToHysBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
					m_objToHysBeltaraDisplay.Model.KeypadMode = false;
				}
				else if (propertyName.Equals(PropertyNameConstants.DESKEW_NUMBER_OF_EDGES))
				{

					m_objEdgesBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
					// The edge count arrives as an object and is converted to a 16-bit integer, so
					// a value outside the Int16 range throws here; the model range set in
					// InitBeltaraDisplays is 1 to 100.
					m_objEdgesBeltaraDisplay.Model.Value = Convert.ToInt16(e.NewValue);
					m_objEdgesBeltaraDisplay.Model.KeypadMode = false;
				}
				else if (propertyName.Equals(PropertyNameConstants.DESKEW_SLOPE))
				{
					// NewValue is unboxed directly as sbyte, so the boxed value has to be exactly
					// an sbyte for the cast to succeed.
					LocateControls(m_edgeTypeButtonPad, ((sbyte)e.NewValue ==
						DeskewConfigInterface_Fields.DESKEW_RISE_SLOPE) ? RISE : FALL, true );
				}
				else if (propertyName.Equals(PropertyNameConstants.DESKEW_SOURCE_TYPE))
				{
					string source = (string)e.NewValue;
					LocateControls(m_sourceButtonPad, source, true );

					// Only the external source enables the six level, hysteresis, slope and edge
					// controls. Any other source type, including "Internal", disables all of them.
					bool isExternalSource = source.Equals(DeskewConfigInterface_Fields.DESKEW_EXTERNAL_SOURCE);
					m_refLevelBeltaraDisplay.Enabled = isExternalSource;
					m_hysBeltaraDisplay.Enabled = isExternalSource;
					m_objToRefLevelBeltaraDisplay.Enabled = isExternalSource;
					m_objToHysBeltaraDisplay.Enabled = isExternalSource;
					m_edgeTypeButtonPad.Enabled = isExternalSource;
					m_objEdgesBeltaraDisplay.Enabled = isExternalSource;
				}
				else if (propertyName.Equals(PropertyNameConstants.DESKEW_TYPE))
				{
					// Any deskew type other than STATIC selects tab 1.
					string p_strType = (string)e.NewValue;
					if (p_strType.Equals(Constants_Fields.STATIC))
					{
						this.m_configTabbedPane.BeltaraTab.CurrentTab = 0;
					}
					else
					{
						this.m_configTabbedPane.BeltaraTab.CurrentTab = 1;
					}
				}
			}
			else
			{
				// BeginInvoke returns at once. The same sender and args are handled later on the
				// UI thread, with e as it is at that time.
				BeginInvoke(new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged), new Object[] {sender, e} );
			}
		}
		#endregion
	}
}
