using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results

{
    /// <summary>
    /// Interface to provide the results for Ripple line
    /// </summary>
    public interface RippleLineResultsInterface
    {
        /// <summary>
        /// Peak to peak ripple on the line.
        /// </summary>
        ResultRecord RippleLinePKTPKResultvalue { get; }

    }
}
