namespace Zalrotor.Scope.Applications.PWR.meas
{
    using System.Windows.Forms;
    using Zalrotor.Scope.Applications.PWR.meas.device;
    using RG = Zalrotor.Scope.Applications.PWR.interfaces.constants.ReportGConstants;
    using MATH_CONSTANTS = Zalrotor.Scope.Applications.PWR.interfaces.constants.MathConstants;
    using RIPPLE_CONSTANTS = Zalrotor.Scope.Applications.PWR.interfaces.results.RippleResultsInterface;
    using PERSONALITY_STRING = Zalrotor.Scope.Applications.PWR.PersonalityStrings;
    using RIPPLE_CONFIG_CONSTANTS = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface;
    using VScale_Util = Zalrotor.Scope.Applications.PWR.util.Vertical_ScaleUtil;
    using SunLogger = global::Utilities.Logger;
    using frontetcRippleChange = Zalrotor.Scope.Applications.PWR.util.FrontEndConfigUtil.RippleChange;
    using Zalrotor.Scope.Applications.PWR.util;

    /// <summary>
    /// Holds no state and does nothing yet; constructing it has no side effect, so it can be
    /// created freely.
    /// </summary>
    public class LineRippleMeasurement
    {
        /// <summary>
        /// Creates a new LineRippleMeasurement object
        /// </summary>
        public LineRippleMeasurement()
        {
        }
	}
}
