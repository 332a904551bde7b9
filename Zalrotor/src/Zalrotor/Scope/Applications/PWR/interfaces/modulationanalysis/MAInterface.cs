using System.Collections;
using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR.interfaces.modulationanalysis

{
    /// <summary>
    /// Interface to provide the necessary services for modulation analysis results 
    /// </summary>
    public interface MAInterface : beltara.util.ResultProvider
    {
        /// <summary>
        /// Return the ResultsPosition
        /// </summary>
        ArrayList ResultsPosition { get; }

        /// <summary>
        /// Return the Statistics
        /// </summary>
        Statistics Statistics { get; }

        /// <summary>
        /// Clears the accumulated profile. ResultsPosition and Statistics are the results read
        /// back.
        /// </summary>
        void resetProfile();

    }
}
