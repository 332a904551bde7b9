/*
 * Binds a clock period settings pane to the ClockPeriodConfigInterface held by PWR2App's data
 * controller, in both directions. The button, checkbox, drop-down and knob handlers write the
 * user's choice straight into that interface. Configuration_PropertyChange listens to the
 * interface's PropertyChange event and pushes each new value back into the matching control on the
 * UI thread. The reference level type is state that both sides share: it decides whether the two
 * knobs read and write percentage levels or absolute voltage levels. InitConnections subscribes to
 * the event and Dispose unsubscribes from it.
 */
using System;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    // Period (or frequency) measurement on the clock signal input
    public class PeriodConfigPane : AbstractPulseModulationConfigPane
    {
        #region contructor/destructor
        public PeriodConfigPane()
        {
            InitializeComponent();
        }
        #endregion contructor/destructor

        /// <summary>
        /// Removes the handler that InitConnections added, so the interface stops calling into this
        /// pane after disposal. A newly built delegate still matches the one added earlier, because
        /// delegates compare by target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PWR2App.Application.DataController.ClockPeriodConfigInterface.PropertyChange -= new PWRPropertyChangedEventHandler(Configuration_PropertyChange);
                if (components != null)
                {
                    components.Dispose();
                }
            }            
            base.Dispose(disposing);
        }

        #region local variables
        private System.ComponentModel.IContainer components = null;
        #endregion local variables

        #region private methods
        /// <summary>
        /// Only names the controls and hides the polarity pad, which matches the polarity handler
        /// below that does nothing.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_edgeTypeButtonPad.Name = "m_edgeTypeButtonPad";
            this.m_polarityButtonPad.Name = "m_polarityButtonPad";
            this.m_polarityButtonPad.Visible = false;
            this.m_enableGatingButton.Name = "m_enableGatingButton";
            this.Name = "PeriodConfigPane"; 
        }

        /// <summary>
        /// Subscribes to the interface's change events; Dispose removes this same handler.
        /// </summary>
        protected override void InitConnections()
        {
            PWR2App.Application.DataController.ClockPeriodConfigInterface.PropertyChange += new PWRPropertyChangedEventHandler(Configuration_PropertyChange);
        }

        /// <summary>
        /// Sends a knob value to one of four interface properties. The sender picks mid level or
        /// hysteresis, and the current reference level type picks percentage or absolute volts. For
        /// example, a value of 50 from the reference level knob while the type equals the
        /// percentage field is stored as ClockPeriodMidReflevel = 50. If the type matches neither
        /// field, or the sender is some other model, nothing is written.
        /// </summary>
        protected override void UpdateDisplayValueInModel(object sender, double p_Value)
        {
            if (sender != null)
            {
                // This cast throws if a non-null sender is not a PWRKnobControllerModel; the null
                // check above only skips a null sender.
                PWRKnobControllerModel sourceModel = (PWRKnobControllerModel)sender;
                ClockPeriodConfigInterface dataInterface = PWR2App.Application.DataController.ClockPeriodConfigInterface;
                string levelType = dataInterface.ClockPeriodRefLevelType;
                if (sourceModel == m_refLevelBeltaraDisplay.Model)
                {
                    if (ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_PERCENTAGE.Equals(levelType))
                    {
                        dataInterface.ClockPeriodMidReflevel = p_Value;
                    }
                    else if (ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_VOLTAGE.Equals(levelType))
                    {
                        dataInterface.ClockPeriodAbsoluteMidReflevel = p_Value;
                    }
                }
                else if (sourceModel == m_hysBeltaraDisplay.Model)
                {
                    if (ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_PERCENTAGE.Equals(levelType))
                    {
                        dataInterface.ClockPeriodHysteresisReflevel = p_Value;
                    }
                    else if (ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_VOLTAGE.Equals(levelType))
                    {
                        dataInterface.ClockPeriodAbsoluteHysteresisReflevel = p_Value;
                    }
                }
            }
        }
        #endregion private methods

        #region caption event processing
        /// <summary>
        /// Stores the clicked radio button's display text as the edge value, so the button text
        /// itself is the value written to the interface.
        /// </summary>
        protected override void m_edgeTypeButtonPad_ButtonClicked(object p_objParent, System.EventArgs e)
        {
            String strEdge = ((BeltaraRadioButton)p_objParent).ButtonText;
            PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodEdge = strEdge;
        }

        protected override void m_polarityButtonPad_ButtonClicked(object p_objParent, System.EventArgs e)
        {
            // Not used
        }

        protected override void m_enableGatingButton_Click(object sender, System.EventArgs e)
        {
            PWR2App.Application.DataController.ClockPeriodConfigInterface.IsClockPeriodGatedEnabled = m_enableGatingButton.Checked;
        }

        /// <summary>
        /// The chosen drop-down string becomes the level type. Configuration_PropertyChange
        /// compares that same string with the percentage and voltage fields to decide how the knobs
        /// are set up.
        /// </summary>
        protected override void m_edgeSourceUnitsDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodRefLevelType = p_strValue;
        }

        protected override void m_refDestDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodRefDestination = p_strValue;
        }
        #endregion Event Handler

        #region Property Change
        /// <summary>
        /// Does its work only on the UI thread. When it is raised from another thread, it posts
        /// itself with BeginInvoke and does nothing more on that call, so the control updates below
        /// always run on the pane's own thread. Each branch matches one property name and updates
        /// one control, and names not listed here are ignored.
        /// </summary>
        private void Configuration_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
        {
            if (!this.InvokeRequired)
            {
                String propertyName = e.PropertyName;
                if (propertyName.Equals(PropertyNameConstants.CLOCK_PERIOD_REF_DESTINATION))
                {
                    String newString = (string)e.NewValue;
                    int index = FindItemInDropDown(m_refDestDropDown, newString);
                    // A value that is not in the drop-down (index -1) falls back to the first item
                    // instead of leaving the selection unset.
                    m_refDestDropDown.SelectedIndex = index > -1 ? index : 0;
                }
                else if (propertyName.Equals(PropertyNameConstants.CLOCK_PERIOD_REF_LEVEL_TYPE))
                {
                    String newString = (string)e.NewValue;
                    int index = FindItemInDropDown(m_edgeSourceUnitsDropDown, newString);
                    m_edgeSourceUnitsDropDown.SelectedIndex = index > -1 ? index : 0;                    
                    // A change of level type sets up both knobs again and loads each one from the
                    // interface's stored level of the new kind: percentage levels with a "%" unit,
                    // absolute levels with a "V" unit. A type equal to neither field updates only
                    // the drop-down.
                    if (newString.Equals(ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_PERCENTAGE))
                    {
                        PWR2App.Application.ChangeBeltaraDisplayUnits(m_refLevelBeltaraDisplay, 1, 99, 1.0, 1.0, PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodMidReflevel, "%");
                        PWR2App.Application.ChangeBeltaraDisplayUnits(m_hysBeltaraDisplay, 5, 50, 1.0, 1.0, PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodHysteresisReflevel, "%");
                    }
                    else if (newString.Equals(ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_VOLTAGE))
                    {
                        PWR2App.Application.ChangeBeltaraDisplayUnits(m_refLevelBeltaraDisplay, -5990, 5990, 0.001, 0.001, PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodAbsoluteMidReflevel, "V");
                        PWR2App.Application.ChangeBeltaraDisplayUnits(m_hysBeltaraDisplay, 0, 3000, 0.001, 0.001, PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodAbsoluteHysteresisReflevel, "V");
                    }
                }
                else if (propertyName.Equals(PropertyNameConstants.CLOCK_PERIOD_EDGE))
                {
                    LocateControls(m_edgeTypeButtonPad, (String)e.NewValue, true);
                }
                else if (propertyName.Equals(PropertyNameConstants.CLOCK_PERIOD_MID_REF_LEVEL) && ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_PERCENTAGE.Equals(PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodRefLevelType))
                {
                    m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    m_refLevelBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    m_refLevelBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propertyName.Equals(PropertyNameConstants.CLOCK_PERIOD_HYSTERESIS_LEVEL) && ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_PERCENTAGE.Equals(PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodRefLevelType))
                {
                    m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    m_hysBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    m_hysBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propertyName.Equals(PropertyNameConstants.CLOCK_PERIOD_ABSOLUTE_MID_REF_LEVEL) && ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_VOLTAGE.Equals(PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodRefLevelType))
                {
                    // Volts and percent share the same two knobs, so a knob shows a level only
                    // while the level type is that level's.
                    m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    m_refLevelBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    m_refLevelBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propertyName.Equals(PropertyNameConstants.CLOCK_PERIOD_ABSOLUTE_HYSTERESIS_LEVEL) && ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_VOLTAGE.Equals(PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodRefLevelType))
                {
                    m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    m_hysBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    m_hysBeltaraDisplay.Model.KeypadMode = false;
                }
                else if (propertyName.Equals(PropertyNameConstants.CLOCK_PERIOD_GATED))
                {
                    // Convert.ToBoolean reads the new value as the gating state; a null value
                    // gives false.
                    m_enableGatingButton.Checked = Convert.ToBoolean(e.NewValue);
                }
            }
            else
            {
                // Posts the same sender and arguments back to this handler asynchronously, so the
                // raising thread does not wait for the UI update.
                BeginInvoke(new PWRPropertyChangedEventHandler(Configuration_PropertyChange), new object[] { sender, e });
            }

        }
        #endregion Property Change
    }
}
