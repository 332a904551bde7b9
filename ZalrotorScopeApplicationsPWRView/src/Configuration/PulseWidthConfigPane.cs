/*
 * Configures the pulse width measurement by binding inherited controls to the
 * PulseWidthConfigInterface held by the application's data controller. These controls are the
 * polarity pad, the gating button, the units and reference destination drop-downs, and the mid
 * level and hysteresis displays. Control events write straight into that interface, and its
 * PropertyChange event flows back through Configuration_PropertyChange. That handler is marshalled
 * onto the UI thread and updates only the control tied to the changed property. The reference
 * level type decides whether the two displays read and write the percentage or the absolute
 * voltage pair of properties, and switching it reconfigures both displays.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;

using beltara.dso.meas;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    /// <summary>
    /// Summary description for PulseWidthConfigPane.
    /// </summary>
    public class PulseWidthConfigPane : AbstractPulseModulationConfigPane
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components;

        #region Constructor

        public PulseWidthConfigPane() 
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        #endregion

        #region Method : Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the handler InitConnections attached; removing it through a newly
                // created delegate works because delegates over the same method and target compare
                // equal.
                PWR2App.Application.DataController.PulseWidthConfigInterface.PropertyChange -= new PWRPropertyChangedEventHandler(Configuration_PropertyChange);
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
            // hide edge type button pad
            this.m_edgeTypeButtonPad.Name = "m_edgeTypeButtonPad";
            this.m_edgeTypeButtonPad.Visible = false;
            this.m_polarityButtonPad.Name = "m_polarityButtonPad";
            this.m_enableGatingButton.Name = "m_enableGatingButton";
            this.Name="PulseWidthConfigPane";
        }

        #endregion

        #region Method : InitConnections
        protected override void InitConnections()
        {
            // Only this subscription keeps the controls in step with the settings. It is removed
            // again in Dispose, so a disposed pane no longer receives settings changes.
            PWR2App.Application.DataController.PulseWidthConfigInterface.PropertyChange += new PWRPropertyChangedEventHandler(Configuration_PropertyChange);
        }
        #endregion

        #region Event Handling Methods

        /// <summary>
        /// Left empty; the edge type pad is hidden in InitializeComponent.
        /// </summary>
        protected override void m_edgeTypeButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
        }

        protected override void m_polarityButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            // The clicked radio button's ButtonText itself is stored as the polarity, and a later
            // PULSE_WIDTH_POLARITY notification passes that text back to LocateControls for this
            // pad.
            string polarity = ((BeltaraRadioButton)p_objParent).ButtonText;
            PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthPolarity = polarity;
        }

        protected override void m_enableGatingButton_Click(object sender, EventArgs e)
        {
            // Stores the button's Checked state as read inside the Click handler.
            PWR2App.Application.DataController.PulseWidthConfigInterface.IsPulseWidthModulationGatedEnabled = this.m_enableGatingButton.Checked;
        }

        #region Method : m_edgeSourceUnitsDropDown_ChangeString

        protected override void m_edgeSourceUnitsDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            // The selected unit text becomes PulseWidthRefLevelType, which then steers both
            // UpdateDisplayValueInModel and the level cases of Configuration_PropertyChange
            // between the percentage and absolute properties.
            PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthRefLevelType = p_strValue;
        }

        #endregion

        #region Method : m_refDestDropDown_ChangeString

        protected override void m_refDestDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            // The chosen text is stored as is; the drop-down itself is reselected from the model's
            // PULSE_WIDTH_REF_DESTINATION notification.
            PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthRefDestination = p_strValue;
        }
        #endregion

        #region Update Model
        protected override void UpdateDisplayValueInModel(object sender, double p_Value) {
            // Without a sender there is no knob to match against the two displays, so nothing is
            // written.
            if (sender == null) {
                return;
            }

            // The direct cast throws InvalidCastException if a non-null sender is not a
            // PWRKnobControllerModel.
            PWRKnobControllerModel pwrKnobController = (PWRKnobControllerModel)sender;
            PulseWidthConfigInterface dataController = PWR2App.Application.DataController.PulseWidthConfigInterface;

            // Read once to pick the target property: with the percentage type a value of 50 from
            // the mid level knob goes to PulseWidthMidReflevel, with the voltage type to
            // PulseWidthAbsoluteMidReflevel, and with any other type nothing is stored.
            string refLevelType = dataController.PulseWidthRefLevelType;

            // Knobs are matched by reference against each display's Model, so a sender that is
            // neither display's model writes nothing.
            if (pwrKnobController == this.m_refLevelBeltaraDisplay.Model) {
                if (PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_PERCENTAGE.Equals(refLevelType)) {
                    // pulse width mid reflevel percentage
                    dataController.PulseWidthMidReflevel = p_Value;
                }
                else if (PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_VOLTAGE.Equals(refLevelType)) {
                    // pulse width mid reflevel absolute
                    dataController.PulseWidthAbsoluteMidReflevel = p_Value;
                }
            }
            else if (pwrKnobController == this.m_hysBeltaraDisplay.Model) {
                if (PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_PERCENTAGE.Equals(refLevelType)) {
                    // pulse width hys percentage
                    dataController.PulseWidthHysteresisReflevel = p_Value;
                }
                else if (PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_VOLTAGE.Equals(refLevelType)) {
                    // pulse width hys absolute
                    dataController.PulseWidthAbsoluteHysteresisReflevel = p_Value;
                }
            }
        }
        #endregion

        private void Configuration_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
        {
            // On the UI thread the controls are updated directly; otherwise the handler is queued
            // with BeginInvoke and returns at once, so whoever raised the change does not wait for
            // the controls.
            if (!this.InvokeRequired)
            {
                string propName = e.PropertyName;

                if (propName.Equals(PropertyNameConstants.PULSE_WIDTH_REF_DESTINATION))
                {
                    string newDest = (string)e.NewValue;
                    int foundInDropDown = FindItemInDropDown(m_refDestDropDown, newDest);
                    // A destination missing from the list selects the first item instead.
                    m_refDestDropDown.SelectedIndex = foundInDropDown > -1 ? foundInDropDown : 0;
                }
                else if(propName.Equals(PropertyNameConstants.PULSE_WIDTH_REF_LEVEL_TYPE))
                {
                    string newUnits = (string)e.NewValue;
                    int foundInDropDown = FindItemInDropDown(m_edgeSourceUnitsDropDown, newUnits);
                    m_edgeSourceUnitsDropDown.SelectedIndex = foundInDropDown > -1 ? foundInDropDown : 0;
                    // Both displays are then reconfigured for the new unit and loaded from that
                    // unit's stored values; a unit matching neither constant only moves the
                    // drop-down.
                    if(newUnits.Equals(PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_PERCENTAGE))
                    {
                        // Percentage: the mid level display is passed 1, 99, 1, 1 and the
                        // hysteresis display 5, 50, 1, 1, each with its stored percentage and "%".
                        PWR2App.Application.ChangeBeltaraDisplayUnits(m_refLevelBeltaraDisplay, 1, 99, 1, 1,
                            PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthMidReflevel, "%");
                        PWR2App.Application.ChangeBeltaraDisplayUnits(m_hysBeltaraDisplay, 5, 50, 1, 1,
                            PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthHysteresisReflevel, "%");
                    }
                    else if(newUnits.Equals(PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_VOLTAGE))
                    {
                        // Voltage: the numbers become -5990, 5990, .001, .001 for the mid level
                        // and 0, 3000, .001, .001 for hysteresis, loaded from the absolute
                        // properties with "V".
                        PWR2App.Application.ChangeBeltaraDisplayUnits(m_refLevelBeltaraDisplay, -5990, 5990, .001, .001, 
                            PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthAbsoluteMidReflevel, "V");
                        PWR2App.Application.ChangeBeltaraDisplayUnits(m_hysBeltaraDisplay, 0, 3000, .001, .001,
                            PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthAbsoluteHysteresisReflevel, "V");
                    }
                }
                else if (propName.Equals(PropertyNameConstants.PULSE_WIDTH_POLARITY))
                {
                    LocateControls(m_polarityButtonPad, (string)e.NewValue, true);
                }
                else if (propName.Equals(PropertyNameConstants.PULSE_WIDTH_MID_REF_LEVEL) && PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_PERCENTAGE.Equals(PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthRefLevelType))
                {
                    // KeypadMode carries InStressMode only while Value is assigned and is left
                    // false afterwards, whatever it was before; every level display update below
                    // uses the same three steps.
                    this.m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode; 
                    this.m_refLevelBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    this.m_refLevelBeltaraDisplay.Model.KeypadMode = false; 
                }
                else if (propName.Equals(PropertyNameConstants.PULSE_WIDTH_HYSTERESIS_LEVEL) && PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_PERCENTAGE.Equals(PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthRefLevelType))
                {
                    this.m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode; 
                    this.m_hysBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    this.m_hysBeltaraDisplay.Model.KeypadMode = false; 
                }
                else if (propName.Equals(PropertyNameConstants.PULSE_WIDTH_ABSOLUTE_MID_REF_LEVEL) && PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_VOLTAGE.Equals(PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthRefLevelType))
                {
                    // The absolute values share the same two displays as the percentages; a
                    // display shows a level only while the level type is that level's.
                    this.m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode; 
                    this.m_refLevelBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    this.m_refLevelBeltaraDisplay.Model.KeypadMode = false; 
                }
                else if (propName.Equals(PropertyNameConstants.PULSE_WIDTH_ABSOLUTE_HYSTERESIS_LEVEL) && PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_VOLTAGE.Equals(PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthRefLevelType))
                {
                    this.m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode; 
                    this.m_hysBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    this.m_hysBeltaraDisplay.Model.KeypadMode = false; 
                }
                else if (propName.Equals(PropertyNameConstants.PULSE_WIDTH_GATED))
                {
                    // Convert.ToBoolean sets the check state from the boxed value without a typed
                    // cast.
                    this.m_enableGatingButton.Checked = Convert.ToBoolean(e.NewValue);
                }
            }
            else
            {
                // The original sender and arguments are passed unchanged, so the re-run on the UI
                // thread sees the same property name and new value.
                base.BeginInvoke(new PWRPropertyChangedEventHandler(Configuration_PropertyChange),
                    new Object[] { sender, e });
            }
        }
        #endregion
    }
}
