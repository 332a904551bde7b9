/*
 * Moves ripple settings between the pads and RippleConfigInterface. A click writes the clicked
 * button's text into the matching interface property. A property-change notification is mirrored
 * back onto the pad or display, after being moved onto the UI thread when needed.
 */
using System;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.UI.CommonControls;

using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    public partial class SwitchingRippleConfigPane : AbstractRippleConfigPane
    {
        /// <summary>
        /// p_objParent is the clicked radio button. Its text, such as "AC", is stored directly as
        /// the coupling value.
        /// </summary>
        protected override void m_objCouplingButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            string tmp = ((BeltaraRadioButton)p_objParent).ButtonText;
            PWR2App.Application.DataController.RippleConfigInterface.RippleCoupling = tmp;
        }

        protected override void m_objBandWidthLimitButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            string tmp = ((BeltaraRadioButton)p_objParent).ButtonText;
            PWR2App.Application.DataController.RippleConfigInterface.RippleBandWidthLimit = tmp;
        }

        protected override void m_objAcqModeButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            string tmp = ((BeltaraRadioButton)p_objParent).ButtonText;
            PWR2App.Application.DataController.RippleConfigInterface.RippleAcquisitionMode = tmp;
        }

        /// <summary>
        /// When called off the UI thread, it posts itself through BeginInvoke and returns at once.
        /// On the UI thread, the property name selects which control to update, and any other name
        /// is ignored.
        /// </summary>
        private void MeasConfig_PropertyChanged(object sender, PWRPropertyChangedEventArgs e)
        {
            if (!this.InvokeRequired)
            {
                string objPropName = e.PropertyName;

                if (objPropName.Equals(PropertyNameConstants.RIPPLE_COUPLING_TYPE))
                {
                    string objValue = (string)e.NewValue;

                    // A change caused by a click here comes back and checks the same button again.
                    LocateControls(m_objCouplingButtonPad, objValue, true);

                }
                else if (objPropName.Equals(PropertyNameConstants.RIPPLE_BANDWIDTH))
                {
                    string objValue = (string)e.NewValue;

                    LocateControls(m_objBandWidthLimitButtonPad, objValue, true);

                }
                else if (objPropName.Equals(PropertyNameConstants.RIPPLE_ACQUISATION_MODE))
                {
                    string objValue = (string)e.NewValue;

                    LocateControls(m_objAcqModeButtonPad, objValue, true);
                }
                else if (objPropName.Equals(PropertyNameConstants.RIPPLE_CUSTOM_FREQUENCY_VALUE))
                {
                    // KeypadMode follows InStressMode only while the value is assigned, then is
                    // reset to false.
                    this.m_objSwitchFreqBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    this.m_objSwitchFreqBeltaraDisplay.Model.Value = Convert.ToDouble(e.NewValue);
                    this.m_objSwitchFreqBeltaraDisplay.Model.KeypadMode = false;
                }
            }
            else
                this.BeginInvoke(new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged), new Object[] { sender, e });
        }
    }
}
