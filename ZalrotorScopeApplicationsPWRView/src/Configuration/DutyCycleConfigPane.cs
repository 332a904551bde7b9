/*
 * Configures the duty cycle measurement by writing user actions on the inherited edge, polarity,
 * gating, unit and destination controls straight into the DutyCycleConfigInterface, and by pushing
 * changes that the configuration reports back into those controls. InitConnections subscribes to
 * the configuration's PropertyChange event, and Dispose removes the same handler. The mid
 * reference display and the hysteresis display are each shared between a percent level and an
 * absolute voltage level, so every read and write picks the level that matches the current
 * reference level type. Events raised on another thread are posted to the UI thread before any
 * control is touched.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.UI.CommonControls;
using beltara.dso.meas;
using Zalrotor.Scope.UI.CommonControls;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    /// <summary>
    /// Summary description for DutyCycleConfigPane.
    /// </summary>
    public class DutyCycleConfigPane : AbstractPulseModulationConfigPane
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        public DutyCycleConfigPane()
            : base()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribes through the same cast used in InitConnections, so the configuration no
            // longer holds this pane or calls into it after it is disposed.
            if (disposing)
            {
                ((MeasurementAlgorithm)PWR2App.Application.DataController.DutyCycleConfigInterface).PropertyChange -= Configuration_PropertyChange;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_edgeTypeButtonPad.Name = "m_edgeTypeButtonPad";
            m_polarityButtonPad.Name = "m_polarityButtonPad";
            m_enableGatingButton.Name = "m_enableGatingButton";
            Name = "DutyCycleConfigPane";
        }

        #endregion


                /// <summary>
                /// PropertyChange is reached through the MeasurementAlgorithm cast, so the
                /// configuration object must be one; Dispose removes this handler again.
                /// </summary>
                protected override void InitConnections()
        {
            ((MeasurementAlgorithm)PWR2App.Application.DataController.DutyCycleConfigInterface).PropertyChange += Configuration_PropertyChange;
        }

        /// <summary>
        /// Writes a knob value into the configuration, using the sender's model to tell the
        /// displays apart. The mid reference display sets DutyCycleMidReflevel in percent mode or
        /// DutyCycleAbsoluteMidReflevel in voltage mode, and the hysteresis display sets its own
        /// pair the same way. A null sender, any other model, or any other reference level type
        /// writes nothing.
        /// </summary>
        protected override void UpdateDisplayValueInModel(object sender, double p_Value)
        {
            if (sender != null)
            {
                // A non-null sender that is not a PWRKnobControllerModel throws
                // InvalidCastException here.
                PWRKnobControllerModel kcm = (PWRKnobControllerModel)sender;

                DutyCycleConfigInterface dutyCycleConfigInterface = PWR2App.Application.DataController.DutyCycleConfigInterface;

                string refLevelType = dutyCycleConfigInterface.DutyCycleRefLevelType;

                // This is a reference comparison, so kcm must be the very model instance owned by
                // the display.
                if (kcm == m_refLevelBeltaraDisplay.Model)
                {
                    if (DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_PERCENTAGE.Equals(refLevelType))
                    {
                        dutyCycleConfigInterface.DutyCycleMidReflevel = p_Value;
                    }
                    else if (DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_VOLTAGE.Equals(refLevelType))
                    {
                        dutyCycleConfigInterface.DutyCycleAbsoluteMidReflevel = p_Value;
                    }
                }
                else if (kcm == m_hysBeltaraDisplay.Model)
                {
                    if (DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_PERCENTAGE.Equals(refLevelType))
                    {
                        dutyCycleConfigInterface.DutyCycleHysteresisReflevel = p_Value;
                    }
                    else if (DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_VOLTAGE.Equals(refLevelType))
                    {
                        dutyCycleConfigInterface.DutyCycleAbsoluteHysteresisReflevel = p_Value;
                    }
                }
            }
        }

        #region Private Event Handler Methods
        /// <summary>
        /// The clicked button's caption itself is stored as the edge value.
        /// </summary>
        protected override void m_edgeTypeButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            string text = ((BeltaraRadioButton)p_objParent).ButtonText;

            PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleEdge = text;
        }

        /// <summary>
        /// As with the edge pad, the clicked button's caption becomes the polarity value.
        /// </summary>
        protected override void m_polarityButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            string text = ((BeltaraRadioButton)p_objParent).ButtonText;

            PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCyclePolarity = text;
        }

        /// <summary>
        /// The button's Checked state is stored as the gating flag.
        /// </summary>
        protected override void m_enableGatingButton_Click(object sender, EventArgs e)
        {
            PWR2App.Application.DataController.DutyCycleConfigInterface.IsDutyCycleGatedEnabled = m_enableGatingButton.Checked;
        }

        /// <summary>
        /// Changing the unit only stores the type; the displays are reconfigured only if the
        /// configuration then raises DUTY_CYCLE_REF_LEVEL_TYPE and it reaches
        /// Configuration_PropertyChange.
        /// </summary>
        protected override void m_edgeSourceUnitsDropDown_ChangeString(object p_objParent, string p_strValue)
        {

            PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleRefLevelType = p_strValue;
        }

        protected override void m_refDestDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleRefDestination = p_strValue;
        }

        #endregion

        #region Event Handler Methods  

        /// <summary>
        /// Updates the UI when the associated Configuration changes.
        /// </summary>
        private void Configuration_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
        {
            // InvokeRequired is true off the UI thread. In that case BeginInvoke posts this same
            // handler with the same sender and arguments and returns at once, so the else branch
            // runs later on the UI thread.
            if (InvokeRequired)
            {
                object[] args = new object[2];
                args[0] = sender;
                args[1] = e;
                BeginInvoke(new PWRPropertyChangedEventHandler(Configuration_PropertyChange), args);
            }
            else
            {
                string propName = e.PropertyName;

                if (propName.Equals(PropertyNameConstants.DUTY_CYCLE_REF_DESTINATION))
                {
                    string pString = (string)e.NewValue;
                    // A value not found in the list gives -1, and the first entry is selected
                    // instead, so an unknown destination string selects index 0.
                    int index = FindItemInDropDown(m_refDestDropDown, pString);
                    m_refDestDropDown.SelectedIndex = index > -1 ? index : 0;

                }
                else if (propName.Equals(PropertyNameConstants.DUTY_CYCLE_REF_LEVEL_TYPE))
                {
                    string pString = (string)e.NewValue;
                    int index = FindItemInDropDown(m_edgeSourceUnitsDropDown, pString);
                    m_edgeSourceUnitsDropDown.SelectedIndex = index > -1 ? index : 0;

                    // Switching units reloads both shared displays with the numbers for the new
                    // unit: 1 to 99 and 5 to 50 for percent, or -5990 to 5990 and 0 to 3000 for
                    // voltage. Each display also gets the stored value of the matching level, so
                    // moving from percent to voltage shows DutyCycleAbsoluteMidReflevel instead of
                    // the percent value. A type that is neither leaves the displays unchanged.
                    if (pString.Equals(DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_PERCENTAGE))
                    {
                        PWR2App.Application.ChangeBeltaraDisplayUnits(m_refLevelBeltaraDisplay, 1d, 99d, 1d, 1d, PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleMidReflevel, "%");
                        PWR2App.Application.ChangeBeltaraDisplayUnits(m_hysBeltaraDisplay, 5d, 50d, 1d, 1d, PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleHysteresisReflevel, "%");
                    }
                    else if (pString.Equals(DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_VOLTAGE))
                    {
                        PWR2App.Application.ChangeBeltaraDisplayUnits(m_refLevelBeltaraDisplay, -5990d, 5990d, 0.001, 0.001, PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleAbsoluteMidReflevel, "V");
                        PWR2App.Application.ChangeBeltaraDisplayUnits(m_hysBeltaraDisplay, 0d, 3000d, 0.001, 0.001, PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleAbsoluteHysteresisReflevel, "V");
                    }
                }
                else if (propName.Equals(PropertyNameConstants.DUTY_CYCLE_EDGE))
                {
                    // The new edge string and the edge pad are handed to LocateControls so the pad
                    // follows the configuration.
                    LocateControls(m_edgeTypeButtonPad, (string)e.NewValue, true);
                }
                else if (propName.Equals(PropertyNameConstants.DUTY_CYCLE_POLARITY))
                {
                    LocateControls(m_polarityButtonPad, (string)e.NewValue, true);
                }
                else if (propName.Equals(PropertyNameConstants.DUTY_CYCLE_MID_REF_LEVEL) && DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_PERCENTAGE.Equals(PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleRefLevelType))
                {
                    // KeypadMode follows stress mode only while the value is pushed into the
                    // display, then it is always turned back off. The percent and absolute levels
                    // share the same display, so it shows a level only while the level type is
                    // that level's.
                    m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;

                    double displayValue = Convert.ToDouble(e.NewValue);
                    m_refLevelBeltaraDisplay.Model.Value = displayValue;
                    m_refLevelBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propName.Equals(PropertyNameConstants.DUTY_CYCLE_HYSTERESIS_LEVEL) && DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_PERCENTAGE.Equals(PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleRefLevelType))
                {
                    // The percent hysteresis level reaches the display only while the level type
                    // is percent, with the same KeypadMode sequence as the mid level.
                    m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;

                    double displayValue = Convert.ToDouble(e.NewValue);
                    m_hysBeltaraDisplay.Model.Value = displayValue;
                    m_hysBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propName.Equals(PropertyNameConstants.DUTY_CYCLE_ABSOLUTE_MID_REF_LEVEL) && DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_VOLTAGE.Equals(PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleRefLevelType))
                {
                    // Absolute levels update the displays only while the level type is voltage. A
                    // change to an absolute level made in percent mode is ignored here and appears
                    // when the type switches.
                    m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;

                    double displayValue = Convert.ToDouble(e.NewValue);
                    m_refLevelBeltaraDisplay.Model.Value = displayValue;
                    m_refLevelBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propName.Equals(PropertyNameConstants.DUTY_CYCLE_ABSOLUTE_HYSTERESIS_LEVEL) && DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_VOLTAGE.Equals(PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleRefLevelType))
                {
                    m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;

                    double displayValue = Convert.ToDouble(e.NewValue);
                    m_hysBeltaraDisplay.Model.Value = displayValue;
                    m_hysBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propName.Equals(PropertyNameConstants.DUTY_CYCLE_GATED))
                {
                    // The gating button follows the configured flag, and property names that match
                    // no branch are ignored.
                    m_enableGatingButton.Checked = Convert.ToBoolean(e.NewValue);
                }
            }
        }

        #endregion
    }
}
