/*
 * Binds a configuration pane for the current transient response measurement to the CTRAlgorithm
 * model held by the application's data controller. User edits flow out through the two dropdown
 * handlers and UpdateDisplayValueInModel, which write the model's properties. Model changes flow
 * back through DiDtConfigPane_PropertyChange, which selects dropdown items and sets the two
 * numeric displays. The level type string (percentage or absolute) is the shared switch: it picks
 * which model property a display edit goes to, and which stored value and unit each display shows.
 */
namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    using System;
    using Zalrotor.Scope.Applications.UI.CommonControls;
    using beltara.dso.meas;
    using Zalrotor.Scope.Applications.PWR.meas;
    using Zalrotor.Scope.Applications.PWR.interfaces.constants;
    using Zalrotor.Scope.Applications.PWR.interfaces.config;
    
    /// <summary>
    /// DiDtConfigPane Class
    /// </summary>
    public class DiDtConfigPane : AbstractDifferentialConfigPane
    {
        /// <summary>
        /// Created in InitializeComponent and released by Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        public DiDtConfigPane()
        {
            this.InitializeComponent();
        }
        
        protected override void Dispose(bool disposing)
        {
            // On the finalizer path (disposing false) the container is left alone and only the
            // base class runs.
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
        /// Subscribes to the model's PropertyChange so that model updates reach this pane; the cast
        /// requires GetModel to return a CTRAlgorithm.
        /// </summary>
        protected override void InitConnections()
        {
            ((Zalrotor.Scope.Applications.PWR.meas.CTRAlgorithm)(GetModel())).PropertyChange += new Zalrotor.Scope.Applications.PWR.PWRPropertyChangedEventHandler(this.DiDtConfigPane_PropertyChange);
        }
        
        /// <summary>
        /// Fetched anew on each call rather than cached, so every read and write goes to whatever
        /// object the data controller holds at that moment.
        /// </summary>
        protected override System.Object GetModel()
        {
            return PWR2App.Application.DataController.CTRConfigInterface;
        }
        
        /// <summary>
        /// Passes the selected item text straight to the model as the level type; the same string
        /// is later compared with LEVEL_PERCENTAGE and LEVEL_ABSOLUTE.
        /// </summary>
        protected override void m_edgeSourceUnitsDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            ((CTRAlgorithm)(GetModel())).setCTRlevelType(p_strValue);
        }
        
        protected override void m_mathDestinationDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            ((CTRAlgorithm)(GetModel())).CurrentTransientResponseMathDestination = p_strValue;
        }
        
        /// <summary>
        /// Dispatches on the changed property's name; any name not listed here is ignored.
        /// </summary>
        private void DiDtConfigPane_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            if (propertyName.Equals(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_MATH_DESTINATION))
            {
                string destination = ((string)(e.NewValue));
                int index = FindItemInDropDown(this.m_mathDestinationDropDown, destination);
                // An index of -1, meaning the value is not in the list, falls back to the first
                // item.
                this.m_mathDestinationDropDown.SelectedIndex = ((index > -1) ? index : 0);
            }
            else if (propertyName.Equals(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_HYSTERISIS))
            {
                // KeypadMode follows the application's stress-mode flag only while Value is
                // written, and is false again afterwards.
                this.m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                this.m_hysBeltaraDisplay.Model.Value = System.Convert.ToDouble(e.NewValue);
                this.m_hysBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (propertyName.Equals(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL))
            {
                this.m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                this.m_refLevelBeltaraDisplay.Model.Value = System.Convert.ToDouble(e.NewValue);
                this.m_refLevelBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (propertyName.Equals(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_HYSTERISIS_ABSOLUTE))
            {
                // Shares the hysteresis display with the percentage case, so the display shows
                // whichever of the two values changed last.
                this.m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                this.m_hysBeltaraDisplay.Model.Value = System.Convert.ToDouble(e.NewValue);
                this.m_hysBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (propertyName.Equals(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_ABSOLUTE))
            {
                this.m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                this.m_refLevelBeltaraDisplay.Model.Value = System.Convert.ToDouble(e.NewValue);
                this.m_refLevelBeltaraDisplay.Model.KeypadMode = false;
            }
            else if (propertyName.Equals(PropertyNameConstants.CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_TYPE))
            {
                string destination = ((string)(e.NewValue));
                int index = FindItemInDropDown(this.m_edgeSourceUnitsDropDown, destination);
                this.m_edgeSourceUnitsDropDown.SelectedIndex = ((index > -1) ? index : 0);
                // After the unit item is selected, both displays are reset with settings for the
                // new type; a type matching neither constant leaves them unchanged.
                if (destination.Equals(CTRConfigInterface_Fields.LEVEL_PERCENTAGE))
                {
                    // Percentage and absolute values are stored separately in the model, so
                    // switching type shows the value kept for that type; for example, a 50%
                    // reference level comes back when switching back from absolute.
                    PWR2App.Application.ChangeBeltaraDisplayUnits(this.m_refLevelBeltaraDisplay, 1.0, 99.0, 1.0, 1.0, ((CTRAlgorithm)(GetModel())).CTRRefLevel, "%");
                    PWR2App.Application.ChangeBeltaraDisplayUnits(this.m_hysBeltaraDisplay, 5.0, 50.0, 1.0, 1.0, ((CTRAlgorithm)(GetModel())).CTRHysterisis, "%");
                }
                else if (destination.Equals(CTRConfigInterface_Fields.LEVEL_ABSOLUTE))
                {
                    PWR2App.Application.ChangeBeltaraDisplayUnits(this.m_refLevelBeltaraDisplay, -99.0, 99.0, 0.001, 0.001, ((CTRAlgorithm)(GetModel())).CTRRefLevelAbsolute, "Amp");
                    PWR2App.Application.ChangeBeltaraDisplayUnits(this.m_hysBeltaraDisplay, 0.001, 50.0, 0.001, 0.001, ((CTRAlgorithm)(GetModel())).CTRHysterisisAbsolute, "Amp");
                }
            }
        }
        
        /// <summary>
        /// Routes an edited display value to the model: the sender is matched by reference against
        /// each display's model, and the current level type picks the percentage or absolute
        /// property.
        /// </summary>
        protected override void UpdateDisplayValueInModel(object sender, double p_Value)
        {
            if ((sender != null))
            {
                PWRKnobControllerModel model = ((PWRKnobControllerModel)(sender));
                // Read at write time, so a value is stored under whichever type is active now; a
                // type matching neither constant drops the value.
                string units = ((CTRAlgorithm)(GetModel())).getCTRlevelType();
                if (((object)model == (object)this.m_refLevelBeltaraDisplay.Model))
                {
                    // Example: 25 from the reference display with type LEVEL_PERCENTAGE sets
                    // CTRRefLevel to 25 and leaves CTRRefLevelAbsolute as it was.
                    if (CTRConfigInterface_Fields.LEVEL_PERCENTAGE.Equals(units))
                    {
                        ((CTRAlgorithm)(GetModel())).CTRRefLevel = p_Value;
                    }
                    else if (CTRConfigInterface_Fields.LEVEL_ABSOLUTE.Equals(units))
                    {
                        ((CTRAlgorithm)(GetModel())).CTRRefLevelAbsolute = p_Value;
                    }
                }
                else if (((object)model == (object)this.m_hysBeltaraDisplay.Model))
                {
                    if (CTRConfigInterface_Fields.LEVEL_PERCENTAGE.Equals(units))
                    {
                        ((CTRAlgorithm)(GetModel())).CTRHysterisis = p_Value;
                    }
                    else if (CTRConfigInterface_Fields.LEVEL_ABSOLUTE.Equals(units))
                    {
                        ((CTRAlgorithm)(GetModel())).CTRHysterisisAbsolute = p_Value;
                    }
                }
            }
        }
    }
}
