/*
 * Exposes dynamic RDS-on results: minimum, mean and maximum for both the averaged and the
 * instantaneous series, each as a ResultRecord, plus the math destinations of the two series and
 * controls to refresh or stop the measurement.
 */
using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results

{
    /// <summary>
    /// Interface to provide the results for dynamic resistance
    /// </summary>
    public interface DynamicResistanceResultsInterface
    {
        ResultRecord getDynamicResistanceMaxOfAvgRDSOn();

        ResultRecord getDynamicResistanceMaxOfInstRDSOn();

        ResultRecord getDynamicResistanceMeanOfAvgRDSOn();

        ResultRecord getDynamicResistanceMeanOfInstRDSOn();

        ResultRecord getDynamicResistanceMinOfAvgRDSOn();
        ResultRecord getDynamicResistanceMinOfInstRDSOn();

        /// <summary>
        /// These two destinations pair with the Avg and Inst getters above.
        /// </summary>
        string DynamicResistanceMathDestinationOfAvgRDSOn { get;}

        string DynamicResistanceMathDestinationOfInstRDSOn { get; }

        bool ResultsThroughCursor { get; }

        void updateDynamicResistanceResults();

        void switchOffMeas();
    }
}
