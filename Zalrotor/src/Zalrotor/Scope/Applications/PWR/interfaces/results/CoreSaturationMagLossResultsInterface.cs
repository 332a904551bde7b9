using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results

{
    /// <summary>
    /// Interface to provide the necessay function for Core Saturation using Magnetic Loss
    /// </summary>
    public interface CoreSaturationMagLossResultsInterface
    {
        /// <summary>
        /// True power as a ResultRecord.
        /// </summary>
        ResultRecord PowerQualityTruePower { get; }
    }
}
