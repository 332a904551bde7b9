/*
 * Base pane for ripple settings, holding the coupling, bandwidth-limit, acquisition-mode and
 * ripple-frequency pads plus a switching-frequency display inside one panel. The constructor
 * builds the controls, then sets paint styles. Each pad's click handler is virtual and empty, so a
 * subclass decides what a selection does. LocateControls lets subclasses check a pad's button by
 * its text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.UI.CommonControls;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    public partial class AbstractRippleConfigPane : NavigationBasePane
    {
        #region Constructors

        public AbstractRippleConfigPane()
        {
            InitializeComponent();
            Initialize();
        }
        /// <summary>
        /// Runs after InitializeComponent because it sets the panel created there.
        /// </summary>
        private void Initialize()
        {
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            this.m_objCouplingPanel.BackColor = System.Drawing.Color.Transparent;
        }

        #endregion
        #region Protected Virtual Methods

        protected virtual void m_objCouplingButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
        }

        protected virtual void m_objBandWidthLimitButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
        }

        protected virtual void m_objAcqModeButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
        }

        protected virtual void m_objRippleFreqButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
        }

        #endregion
        #region Protected Methods

        /// <summary>
        /// Only direct children that are BeltaraRadioButton are checked, and each one whose
        /// ButtonText equals p_id exactly gets Checked set to p_bool. For example, "DC" on the
        /// coupling pad checks the DC button. An id matching no button changes nothing.
        /// </summary>
        protected void LocateControls(BeltaraButtonPad p_controls, string p_id, bool p_bool)
        {
            foreach (Control ctl in p_controls.Controls)
            {
                if (ctl is BeltaraRadioButton)
                {
                    BeltaraRadioButton rButton = (BeltaraRadioButton)ctl;
                    if (rButton.ButtonText.Equals(p_id))
                        rButton.Checked = p_bool;
                }
            }
        }

        #endregion
    }
}
