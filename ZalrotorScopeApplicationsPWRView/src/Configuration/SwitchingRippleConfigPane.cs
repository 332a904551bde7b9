/*
 * Adapts the ripple pane for switching ripple: the ripple-frequency pad is hidden and the
 * switching-frequency display is shown. Default selections come from DefaultValues_Fields, and the
 * display is linked both ways with RippleConfigInterface. Values edited in the display are written
 * to the interface. Interface property changes come back through MeasConfig_PropertyChanged in the
 * messages part. The base constructor has already built the controls, so this constructor can use
 * the inherited pads and display.
 */
using System.Windows.Forms;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using beltara.dso.meas;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    public partial class SwitchingRippleConfigPane : AbstractRippleConfigPane
    {
        #region Constructors

        public SwitchingRippleConfigPane()
        {
            // This part's InitializeComponent only sets the name and size, leaving the inherited
            // controls in place.
            InitializeComponent();
            Initialize();
        }
        private void Initialize()
        {
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // This pane uses a typed switching frequency instead of the fixed 50Hz/60Hz/400Hz
            // choices.
            this.m_objRippleFreqButtonPad.Visible = false;
            this.m_objSwitchFreqBeltaraDisplay.Visible = true;

            // Defaults are matched against button text, so a default string that equals no
            // button's text leaves that pad unchanged.
            LocateControls(m_objCouplingButtonPad, DefaultValues_Fields.DEFAULT_RIPPLE_COUPLING, true);
            LocateControls(m_objBandWidthLimitButtonPad, DefaultValues_Fields.DEFAULT_RIPPLE_BANDWIDTH, true);
            LocateControls(m_objAcqModeButtonPad, DefaultValues_Fields.DEFAULT_RIPPLE_ACQUISATION_MODE, true);

            InitBeltaraDisplays();
            InitConnections();
        }
        #endregion
        #region Init Contorller Pad Methods

        /// <summary>
        /// Limits the display to 50 Hz through 1e6 Hz in 10 Hz steps. The handler is attached
        /// before Value is assigned, so any change event raised by that assignment reaches
        /// UpdateDisplayValueInModel.
        /// </summary>
        private void InitBeltaraDisplays()
        {
            this.m_objSwitchFreqBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
            this.m_objSwitchFreqBeltaraDisplay.Model.MaximumValue = 1e+06;
            this.m_objSwitchFreqBeltaraDisplay.Model.MinimumValue = 50d;
            this.m_objSwitchFreqBeltaraDisplay.Model.Resolution = 10d;
            this.m_objSwitchFreqBeltaraDisplay.Model.FineResolution = 10d;
            this.m_objSwitchFreqBeltaraDisplay.Model.Units = "Hz";
            this.m_objSwitchFreqBeltaraDisplay.Model.Value = DefaultValues_Fields.DEFAULT_RIPPLE_CUSTOM_FREQUENCY_VALUE;

            this.m_objSwitchFreqBeltaraDisplay.UICurrentNumericValue = DefaultValues_Fields.DEFAULT_RIPPLE_CUSTOM_FREQUENCY_VALUE;
            this.m_objSwitchFreqBeltaraDisplay.UICurrentStringValue = "" + DefaultValues_Fields.DEFAULT_RIPPLE_CUSTOM_FREQUENCY_VALUE;
            this.m_objSwitchFreqBeltaraDisplay.UIParamIndex = 0;
            this.m_objSwitchFreqBeltaraDisplay.Caption = "Switching Frequency";
            this.m_objSwitchFreqBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

        }

        /// <summary>
        /// Forwards a value only when the sender is this display's model. A null sender is ignored,
        /// and a sender of another type fails the cast.
        /// </summary>
        private void UpdateDisplayValueInModel(object sender, double p_Value)
        {
            if (sender != null)
            {
                PWRKnobControllerModel objKCModel = (PWRKnobControllerModel)sender;

                if (objKCModel == m_objSwitchFreqBeltaraDisplay.Model)
                    PWR2App.Application.DataController.RippleConfigInterface.setRippleCustomFrequencyValue(p_Value);
            }
        }

        /// <summary>
        /// Interface changes from any source, including this pane's own writes, come back through
        /// MeasConfig_PropertyChanged.
        /// </summary>
        private void InitConnections()
        {
            PWR2App.Application.DataController.RippleConfigInterface.PropertyChange += new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged);
        }
        #endregion
    }
}
