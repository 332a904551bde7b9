namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
    /// <summary>
    /// Interface to provide the necessary function for clock period modulation
    /// </summary>
    public interface ClockPeriodModulationResultsInterface 
    {
        /// <summary>
        /// Result given as a display message.
        /// </summary>
        string ClockPeriodModulationResultsMessage { get; }

    }
}
