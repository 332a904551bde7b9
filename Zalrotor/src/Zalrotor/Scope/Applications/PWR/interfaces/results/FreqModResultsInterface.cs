namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
    /// <summary>
    /// Interface to provide the necessary function for frequency modulation
    /// </summary>
    public interface FreqModResultsInterface 
    {
        /// <summary>
        /// Results given as a display message.
        /// </summary>
        string FrequencyModulationResultsMessage { get;}
    }
}
