namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
    /// <summary>
    /// Interface to provide the necessay function for Core Saturation
    /// </summary>
    public interface CoreSaturationResultsInterface 
    {

        string CoreResult { get; }

        string InductanceResult { get; }

        /// <summary>
        /// Numeric forms of the inductance and power loss, next to the string results.
        /// </summary>
        double IndcutanceInDouble { get; }

        double PowerLossInDouble { get; }

        string CycleResult { get; }
    }
}
