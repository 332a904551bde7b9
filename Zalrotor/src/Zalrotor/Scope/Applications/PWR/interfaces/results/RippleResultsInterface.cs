using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
    /// <summary>
    /// Interface to provide the results for Ripple
    /// </summary>
    public interface RippleResultsInterface
    {
        /// <summary>
        /// Peak to peak ripple, returned by a method rather than a property.
        /// </summary>
        ResultRecord getRipplePKTPKResultvalue();
    }
}
