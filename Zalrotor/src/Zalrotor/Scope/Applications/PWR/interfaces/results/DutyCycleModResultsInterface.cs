namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
    /// <summary>
    /// Interface to provide the necessary function for duty cycle modulation
    /// </summary>
    public interface DutyCycleModResultsInterface 
    {
        /// <summary>
        /// Polarity and results are given as display messages.
        /// </summary>
        string DutyCycleModulationPolarityMessage { get; }

        string DutyCycleModulationResultsMessage { get; }

    }
}
