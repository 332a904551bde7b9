namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
    /// <summary>
    /// Interface to provide the results for Pulse width modulation
    /// </summary>
    public interface PulseWidthModulationResultsInterface
    {

        /// <summary>
        /// Polarity and results are given as display messages.
        /// </summary>
        string PulseWidthModulationPolarityMessage { get; }

        string PulseWidthModulationResultsMessage { get; }
    }
}
