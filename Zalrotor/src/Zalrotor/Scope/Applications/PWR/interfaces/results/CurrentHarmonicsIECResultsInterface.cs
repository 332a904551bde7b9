using System.Windows.Forms;
using Zalrotor.Scope.Applications.PWR.meas;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results

{
    /// <summary>
    /// Interface to provide the needed service for IEC Current Harmonics
    /// </summary>
    public interface CurrentHarmonicsIECResultsInterface : CurrentHarmonicsResultsInterface
    {


        /// <summary>
        /// Returns the CurrentHarmonicsMaskPercentageInWin
        /// </summary>
        double CurrentHarmonicsMaskPercentageInWin { get; }


        /// <summary>
        /// Returns the True Power
        /// </summary>
        double CurrentHarmonicsTruePower { get;}


        /// <summary>
        /// Returns whether class D get detected
        /// </summary>
        bool CurrentHarmonicsClassDDeteced { get;}

        /// <summary>
        /// Returns the Test Results
        /// </summary>
        string CurrentHarmonicsIECTestResult { get;}
    }
}
