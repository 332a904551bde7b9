/*
 * Exposes power-loss results as 18 read-only doubles in three groups of six, one group with no
 * prefix and the others for Ton and Toff; each group has an average, minimum and maximum plus
 * cumulative forms of all three. Results returns the values as strings.
 */
using System;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results

{
    /// <summary>
    /// Interface to provide the results for Power Energy Power Loss
    /// </summary>
    public interface PowerEnergyPowerLossResultsInterface
    {
        double AveragePowerLossValue { get;}
        double CumulativeAveragePowerLossValue { get; }
        double CumulativeMaxPowerLossValue { get; }
        double CumulativeMinPowerLossValue { get; }
        double MaxPowerLossValue { get; }
        double MinPowerLossValue { get; }
        /// <summary>
        /// The Toff group has the same six members as the unprefixed group.
        /// </summary>
        double ToffAveragePowerLossValue { get; }
        double ToffCumulativeAveragePowerLossValue { get; }
        double ToffCumulativeMaxPowerLossValue { get; }
        double ToffCumulativeMinPowerLossValue { get; }
        double ToffMaxPowerLossValue { get; }
        double ToffMinPowerLossValue { get; }
        /// <summary>
        /// The Ton group also has the same six members.
        /// </summary>
        double TonAveragePowerLossValue { get; }
        double TonCumulativeAveragePowerLossValue { get; }
        double TonCumulativeMaxPowerLossValue { get; }
        double TonCumulativeMinPowerLossValue { get; }
        double TonMaxPowerLossValue { get; }
        double TonMinPowerLossValue { get; }

        String[] Results { get;}
    }
}
