using Zalrotor.Scope.Applications.PWR.meas;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results

{
    /// <summary>
    /// Interface to provide the needed service for Current Harmonics Results for MIL
    /// </summary>
    public interface CurrentHarmonicsMILResultsInterface : CurrentHarmonicsResultsInterface
    {

        /// <summary>
        /// Returns the CurrentHarmonicsMILLineFrequency
        /// </summary>
        string CurrentHarmonicsMILLineFrequency { get; }
    }
}
