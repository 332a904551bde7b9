/*
 * Binds a configuration pane for the voltage transient response measurement to the VTRAlgorithm
 * model from the application's data controller, in the same shape as the current pane but with
 * volt units. User edits go to the model through the two dropdown handlers and
 * UpdateDisplayValueInModel. Model changes come back through DvDtConfigPane_PropertyChange, which
 * sets the dropdown selections and the reference-level and hysteresis displays. The VTRlevelType
 * string decides both where a display edit is stored and which stored value and unit each display
 * shows.
 */
namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    using System;
    using Zalrotor.Scope.Applications.UI.CommonControls;
    using beltara.dso.meas;
    using Zalrotor.Scope.Applications.PWR.meas;
    using Zalrotor.Scope.Applications.PWR.interfaces.constants;
    using Zalrotor.Scope.Applications.PWR.interfaces.config;
    
    public class DvDtConfigPane : AbstractDifferentialConfigPane
    {
        /// <summary>
        /// Holds the designer container; it is created in InitializeComponent, so it is non-null
        /// after construction.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        public DvDtConfigPane()
        {
            this.InitializeComponent();
        }
        
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the container; the base Dispose runs in both
            // cases.
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        
        /// <summary>
        /// Hooks the model's change event to this pane's handler; the cast requires GetModel to
        /// return a VTRAlgorithm.
        /// </summary>
        protected override void InitConnections()
        {
            ((Zalrotor.Scope.Applications.PWR.meas.VTRAlgorithm)(GetModel())).PropertyChange += new Zalrotor.Scope.Applications.PWR.PWRPropertyChangedEventHandler(DvDtConfigPane_PropertyChange);
        }
        
        /// <summary>
        /// A null sender is ignored; any other sender must be a PWRKnobControllerModel or the cast
        /// throws.
        /// </summary>
        protected override void UpdateDisplayValueInModel(object sender, double p_Value)
        {
            if ((sender != null))
            {
                PWRKnobControllerModel model = ((PWRKnobControllerModel)(sender));
                // Unlike the current pane, the level type here is read through a property rather
                // than a getter method.
                string units = ((VTRAlgorithm)(GetModel())).VTRlevelType;
                // Reference comparison: the sender counts only if it is the very model object
                // behind one of the two displays; otherwise nothing is written.
                if (((object)model == (object)this.m_refLevelBeltaraDisplay.Model))
                {
                    if (VTRConfigInterface_Fields.LEVEL_PERCENTAGE.Equals(units))
                    {
                        ((VTRAlgorithm)(GetModel())).VTRRefLevel = p_Value;
                    }
                    else if (VTRConfigInterface_Fields.LEVEL_ABSOLUTE.Equals(units))
                    {
                        ((VTRAlgorithm)(GetModel())).VTRRefLevelAbsolute = p_Value;
                    }
                }
                else if (((object)model == (object)this.m_hysBeltaraDisplay.Model))
                {
                    // Example: 0.5 from the hysteresis display while the type is LEVEL_ABSOLUTE
                    // sets VTRHysterisisAbsolute to 0.5, and VTRHysterisis keeps its percentage
                    // value.
                    if (VTRConfigInterface_Fields.LEVEL_PERCENTAGE.Equals(units))
                    {
                        ((VTRAlgorithm)(GetModel())).VTRHysterisis = p_Value;
                    }
                    else if (VTRConfigInterface_Fields.LEVEL_ABSOLUTE.Equals(units))
                    {
                        ((VTRAlgorithm)(GetModel())).VTRHysterisisAbsolute = p_Value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Looked up on every call, so the pane keeps no reference to the model.
        /// </summary>
        protected override System.Object GetModel()
        {
            return PWR2App.Application.DataController.VTRConfigInterface;
        }
        
        /// <summary>
        /// The chosen text becomes the model's level type as is, so dropdown items must match the
        /// LEVEL_PERCENTAGE or LEVEL_ABSOLUTE strings for display edits to be stored.
        /// </summary>
        protected override void m_edgeSourceUnitsDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            ((VTRAlgorithm)(GetModel())).VTRlevelType = p_strValue;
        }
        
        protected override void m_mathDestinationDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            ((VTRAlgorithm)(GetModel())).VoltageTransientResponseMathDestination = p_strValue;
        }
        
        /// <summary>
        /// Each branch reacts to one property name; the plain and absolute variants of a level feed
        /// the same display.
        /// </summary>
        private void DvDtConfigPane_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            if (propertyName.Equals(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_MATH_DESTINATION))
            {
                string destination = ((string)(e.NewValue));
                int index = FindItemInDropDown(this.m_mathDestinationDropDown, destination);
                // When the destination is not found (index -1), the first entry is selected
                // instead.
                this.m_mathDestinationDropDown.SelectedIndex = ((index > -1) ? index : 0);
            }
            else if (propertyName.Equals(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_HYSTERISIS))
            {
                // The keypad flag mirrors stress mode only around the value write, then is
                // cleared.
                this.m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                this.m_hysBeltaraDisplay.Model.Value = System.Convert.ToDouble(e.NewValue);
                this.m_hysBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (propertyName.Equals(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL))
            {
                this.m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                this.m_refLevelBeltaraDisplay.Model.Value = System.Convert.ToDouble(e.NewValue);
                this.m_refLevelBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (propertyName.Equals(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_HYSTERISIS_ABSOLUTE))
            {
                this.m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                this.m_hysBeltaraDisplay.Model.Value = System.Convert.ToDouble(e.NewValue);
                this.m_hysBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (propertyName.Equals(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_ABSOLUTE))
            {
                this.m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                this.m_refLevelBeltaraDisplay.Model.Value = System.Convert.ToDouble(e.NewValue);
                this.m_refLevelBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (propertyName.Equals(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_TYPE))
            {
                string destination = ((string)(e.NewValue));
                int index = FindItemInDropDown(this.m_edgeSourceUnitsDropDown, destination);
                this.m_edgeSourceUnitsDropDown.SelectedIndex = ((index > -1) ? index : 0);
                // The units dropdown is synced first; the displays are then given the settings and
                // stored value for the new type, and an unknown type leaves them as they were.
                if (destination.Equals(VTRConfigInterface_Fields.LEVEL_PERCENTAGE))
                {
                    PWR2App.Application.ChangeBeltaraDisplayUnits(this.m_refLevelBeltaraDisplay, 1.0, 99.0, 1.0, 1.0, ((VTRAlgorithm)(GetModel())).VTRRefLevel, "%");
                    PWR2App.Application.ChangeBeltaraDisplayUnits(this.m_hysBeltaraDisplay, 5.0, 50.0, 1.0, 1.0, ((VTRAlgorithm)(GetModel())).VTRHysterisis, "%");
                }
                else if (destination.Equals(VTRConfigInterface_Fields.LEVEL_ABSOLUTE))
                {
                    // The absolute case passes larger numbers than the current pane's absolute
                    // case (5990 and 3000 against 99 and 50) and labels values in volts.
                    PWR2App.Application.ChangeBeltaraDisplayUnits(this.m_refLevelBeltaraDisplay, -5990.0, 5990.0, 0.001, 0.001, ((VTRAlgorithm)(GetModel())).VTRRefLevelAbsolute, "V");
                    PWR2App.Application.ChangeBeltaraDisplayUnits(this.m_hysBeltaraDisplay, 0, 3000, 0.001, 0.001, ((VTRAlgorithm)(GetModel())).VTRHysterisisAbsolute, "V");
                }
            }
        }
    }
}
