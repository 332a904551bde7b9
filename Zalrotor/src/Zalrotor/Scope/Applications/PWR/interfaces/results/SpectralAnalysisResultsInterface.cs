/*
 * Exposes spectral-analysis results: amplitude and frequency arrays with their extremes, marker
 * arrays, a jagged peak array, peak-to-peak value, units, and resolution bandwidth.
 */
namespace Zalrotor.Scope.Applications.PWR.interfaces.results

{
    /// <summary>
    /// Interface to provide the results for Spectral analysis
    /// </summary>
    public interface SpectralAnalysisResultsInterface
    {

        double[] SpectralAnalysisAmplitudeArray { get; }

        double SpectralAnalysisAmplitudeMax { get; }

        double SpectralAnalysisAmplitudeMin { get; }


        /// <summary>
        /// This is the only member here with a setter.
        /// </summary>
        string SpectralAnalysisAmplitudeScale { get; set; }


        double[] SpectralAnalysisFrequencyArray { get; }

        double SpectralAnalysisFrequencyMax { get; }

        double SpectralAnalysisFrequencyMin { get; }


        double[] SpectralAnalysisMarkerAmplitudeArray { get; }


        double[] SpectralAnalysisMarkerFrequencyArray { get; }

        double[][] SpectralAnalysisPeakArray { get; }

        double SpectralAnalysisPk2Pk { get; }

        string SpectralAnalysisResultUnits { get; }


        /// <summary>
        /// Matches the signature on SpectralAnalysisConfigInterface, so a class implementing both
        /// interfaces can satisfy both with one method.
        /// </summary>
        double getSpectralAnalysisRBW();
    }
}
