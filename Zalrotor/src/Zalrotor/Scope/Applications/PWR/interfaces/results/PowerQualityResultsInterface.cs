/*
 * Exposes power-quality results as eight read-only ResultRecord properties: apparent and true
 * power, power factor, voltage and current RMS, voltage and current crest factor, and cycle
 * frequency.
 */
using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
    /// <summary>
    /// Interface to provide the necessary function for power quality measurement
    /// </summary>
    public interface PowerQualityResultsInterface
    {
        ResultRecord PowerQualityApparentPower { get; }

        ResultRecord PowerQualityCurrentCrestFactor { get; }

        ResultRecord PowerQualityCycleFrequency { get; }

        ResultRecord PowerQualityIRms { get; }

        ResultRecord PowerQualityPowerFactor { get; }

        ResultRecord PowerQualityTruePower { get; }

        ResultRecord PowerQualityVoltageCrestFactor { get; }

        ResultRecord PowerQualityVRms { get; }
    }
}
