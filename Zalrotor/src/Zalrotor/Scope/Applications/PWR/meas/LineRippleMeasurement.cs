/*
 * Declares LineRippleMeasurement, a type that holds no state and whose only member is a
 * parameterless constructor with an empty body.
 */
namespace Zalrotor.Scope.Applications.PWR.meas
{
    using System.Windows.Forms;
    using RIPPLE_CONSTANTS = Zalrotor.Scope.Applications.PWR.interfaces.results.RippleResultsInterface;
    using RIPPLE_CONFIG_CONSTANTS = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface;
    using Zalrotor.Scope.Applications.PWR.util;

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
