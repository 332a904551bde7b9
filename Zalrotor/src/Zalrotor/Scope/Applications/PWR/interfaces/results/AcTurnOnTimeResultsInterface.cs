using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results

{
    /// <summary>
    /// Interface to provide the needed service for AC Turn On Time Measurement
    /// </summary>
    public interface AcTurnOnTimeResultsInterface 
    {
        /// <summary>
        /// The three turn-on time results are exposed only as display strings.
        /// </summary>
        string ACturnonResultMessage1AsString { get; }
        string ACturnonResultMessage2AsString { get; }
        string ACturnonResultMessage3AsString { get; }
    
    }
}
