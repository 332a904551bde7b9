/*
 * Binds the frequency-measurement settings pane to the shared FrequencyConfigInterface in both
 * directions. Control handlers write the user's choices into that model, and
 * Configuration_PropertyChange copies reported model changes back into the controls.
 * InitConnections subscribes the listener and Dispose removes it, so the model never calls into a
 * disposed pane. The mid-level and hysteresis knobs each serve two model properties: the current
 * FrequencyRefLevelType picks whether a knob reads and writes the percentage level or the absolute
 * voltage level.
 */
using System;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    /// <summary>
    /// Provides the API to view and edit the Frequency Parameter configuration.
    /// </summary>
    public class FrequencyConfigPane : AbstractPulseModulationConfigPane
    {
        #region Window Generated Controls

        /// <summary>
        /// Only released in Dispose when non-null; this class's InitializeComponent never assigns
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Default constructor
        /// </summary>
        public FrequencyConfigPane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes all the resources
        /// </summary>
        /// <param name="disposing">True if disposing, else false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handler added in InitConnections; otherwise the model would keep
                // this disposed pane reachable and keep invoking it.
                PWR2App.Application.DataController.FrequencyConfigInterface.PropertyChange -= new PWRPropertyChangedEventHandler(Configuration_PropertyChange);
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Code added by Window Editor
        /// <summary>
        /// Only names the edge, polarity and gating controls, which this class inherits rather than
        /// declares, and hides the polarity pad.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_edgeTypeButtonPad.Name = "m_edgeTypeButtonPad";
            this.m_polarityButtonPad.Name = "m_polarityButtonPad";
            this.m_polarityButtonPad.Visible = false;
            this.m_enableGatingButton.Name = "m_enableGatingButton";
            this.Name = "FrequencyConfigPane";
        }
        #endregion
        #endregion

        protected override void InitConnections()
        {
            // Paired with the unsubscribe in Dispose; each call adds another handler, so calling
            // this twice would deliver every change twice.
            PWR2App.Application.DataController.FrequencyConfigInterface.PropertyChange +=
                new PWRPropertyChangedEventHandler(Configuration_PropertyChange);
        }

        #region please place all #region directive prior to 'override' methods declaration

        #region Event Handlers

        /// <summary>
        /// Routes a knob edit to the matching model property. The sender is matched by reference
        /// against each knob's Model. The current level type then picks the relative or the
        /// absolute property. A null sender, an unmatched knob, or a level type that is neither
        /// percentage nor voltage writes nothing.
        /// </summary>
        protected override void UpdateDisplayValueInModel(object sender, double p_Value)
        {
            if (sender != null)
            {
                Zalrotor.Scope.Applications.UI.CommonControls.PWRKnobControllerModel displayWidget = (Zalrotor.Scope.Applications.UI.CommonControls.PWRKnobControllerModel)sender;
                FrequencyConfigInterface frequencyConfigInterface = PWR2App.Application.DataController.FrequencyConfigInterface;
                String refLevelType = frequencyConfigInterface.FrequencyRefLevelType;

                // For example, with the level type set to percentage, turning the reference knob
                // to 50 sets FrequencyMidReflevel to 50. With the level type set to voltage, the
                // same value goes to FrequencyAbsoluteMidReflevel instead.
                if (displayWidget == m_refLevelBeltaraDisplay.Model)
                {
                    if (FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_PERCENTAGE.Equals(refLevelType))
                        frequencyConfigInterface.FrequencyMidReflevel = p_Value;
                    else if (FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_VOLTAGE.Equals(refLevelType))
                        frequencyConfigInterface.FrequencyAbsoluteMidReflevel = p_Value;
                }
                else if (displayWidget == m_hysBeltaraDisplay.Model)
                {
                    if (FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_PERCENTAGE.Equals(refLevelType))
                        frequencyConfigInterface.FrequencyHysteresisReflevel = p_Value;
                    else if (FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_VOLTAGE.Equals(refLevelType))
                        frequencyConfigInterface.FrequencyAbsoluteHysteresislevel = p_Value;
                }
            }
        }

        protected override void m_edgeTypeButtonPad_ButtonClicked(object p_objParent, System.EventArgs e)
        {
            // The clicked radio button's caption is stored as the edge value, so the button
            // captions must match the strings the model uses for edges.
            String edgeType = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)p_objParent).ButtonText;
            PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyEdge = edgeType;
        }

        protected override void m_polarityButtonPad_ButtonClicked(object p_objParent, System.EventArgs e)
        {
        }

        #region Control Event Handlers
        protected override void m_enableGatingButton_Click(object sender, System.EventArgs e)
        {
            PWR2App.Application.DataController.FrequencyConfigInterface.IsFrequencyGatedEnabled
                = m_enableGatingButton.Checked;     // event is after the button changes
        }

        protected override void m_edgeSourceUnitsDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            // The chosen string becomes the level type; when the model reports that change, the
            // FREQUENCY_REF_LEVEL_TYPE branch below rescales both knobs.
            PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyRefLevelType = p_strValue;
        }

        protected override void m_refDestDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyRefDestination
                    = p_strValue;
        }
        #endregion

        #endregion

        #region Model Property-Change Listener
        /// <summary>
        /// Processes the various property changes that are received from the frequency configuration
        /// </summary>
        private void Configuration_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
        {
            // Model events may come from another thread; BeginInvoke re-posts the same call to the
            // control's thread without waiting, and the return stops this call from touching
            // controls off that thread.
            if (InvokeRequired)
            {
                BeginInvoke(new PWRPropertyChangedEventHandler(Configuration_PropertyChange), sender, e);
                return;
            }

            String propertyName = e.PropertyName;
            // Each reported property name is handled by at most one branch; names not listed here
            // are ignored.
            if (propertyName.Equals(PropertyNameConstants.FREQUENCY_REF_DESTINATION))
            {
                // Update the Reference dest drop-down
                String newValueAsString = (String)e.NewValue;
                // A result below zero means the value is not among the items, and the drop-down
                // falls back to its first item, index 0.
                int indexInComboBox = FindItemInDropDown(m_refDestDropDown, newValueAsString);
                m_refDestDropDown.SelectedIndex = (indexInComboBox > -1) ? indexInComboBox : 0;
            }
            else if (PropertyNameConstants.FREQUENCY_REF_LEVEL_TYPE.Equals(propertyName))
            {
                // Update the Level type drop-down
                String newValueAsString = (String)e.NewValue;
                int indexInComboBox = FindItemInDropDown(m_edgeSourceUnitsDropDown, newValueAsString);
                m_edgeSourceUnitsDropDown.SelectedIndex = (indexInComboBox > -1) ? indexInComboBox : 0;

                // Reconfigures both knobs for the new unit and seeds each with the model's stored
                // level for that unit, so switching type shows the level already kept for it
                // rather than carrying the old number across.
                if (newValueAsString.Equals(FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_PERCENTAGE))
                {
                    // Percentage mode uses the pairs 1 to 99 for the reference level and 5 to 50
                    // for hysteresis, with 1.0 increments and the unit "%".
                    PWR2App.Application.ChangeBeltaraDisplayUnits(m_refLevelBeltaraDisplay,
                                                         1.0,
                                                         99.0,
                                                         1.0,
                                                         1.0,
                                                         PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyMidReflevel,
                                                         "%");

                    PWR2App.Application.ChangeBeltaraDisplayUnits(m_hysBeltaraDisplay,
                                                         5.0,
                                                         50.0,
                                                         1.0,
                                                         1.0,
                                                         PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyHysteresisReflevel,
                                                         "%");
                }
                else if (newValueAsString.Equals(FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_VOLTAGE))
                {
                    // Voltage mode uses -5990 to 5990 for the reference level and 0 to 3000 for
                    // hysteresis, with 0.001 increments and the unit "V".
                    PWR2App.Application.ChangeBeltaraDisplayUnits(m_refLevelBeltaraDisplay,
                                                         -5990.0,
                                                         5990.0,
                                                         0.001,
                                                         0.001,
                                                         PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyAbsoluteMidReflevel,
                                                         "V");

                    PWR2App.Application.ChangeBeltaraDisplayUnits(m_hysBeltaraDisplay,
                                                         0.0,
                                                         3000.0,
                                                         0.001,
                                                         0.001,
                                                         PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyAbsoluteHysteresislevel,
                                                         "V");
                }
            }
            else if (propertyName.Equals(PropertyNameConstants.FREQUENCY_EDGE))
            {
                // Passes the reported edge string to LocateControls for the edge button pad; it is
                // the same caption string that the edge click handler stores in the model.
                LocateControls(m_edgeTypeButtonPad, (String)e.NewValue, true);
            }
            else if (PropertyNameConstants.FREQUENCY_MID_REF_LEVEL.Equals(propertyName) && FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_PERCENTAGE.Equals(PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyRefLevelType))
            {
                // The value is assigned while KeypadMode holds the application's InStressMode
                // flag, and KeypadMode is then set back to false whatever it was before.
                m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                m_refLevelBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                m_refLevelBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (PropertyNameConstants.FREQUENCY_HYSTERESIS_LEVEL.Equals(propertyName) && FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_PERCENTAGE.Equals(PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyRefLevelType))
            {
                m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                m_hysBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                m_hysBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (PropertyNameConstants.FREQUENCY_ABSOLUTE_MID_REF_LEVEL.Equals(propertyName) && FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_VOLTAGE.Equals(PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyRefLevelType))
            {
                // Relative and absolute levels share the same knob; it shows a level only while
                // the level type is that level's.
                m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                m_refLevelBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                m_refLevelBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (PropertyNameConstants.FREQUENCY_ABSOLUTE_HYSTERESIS_LEVEL.Equals(propertyName) && FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_VOLTAGE.Equals(PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyRefLevelType))
            {
                m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                m_hysBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                m_hysBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (PropertyNameConstants.FREQUENCY_GATED.Equals(propertyName))
            {
                // Keeps the gating button in step with the model even when the change did not come
                // from this pane's click handler.
                m_enableGatingButton.Checked = Convert.ToBoolean(e.NewValue);
            }
        }

        #endregion
        #endregion
    }
}
