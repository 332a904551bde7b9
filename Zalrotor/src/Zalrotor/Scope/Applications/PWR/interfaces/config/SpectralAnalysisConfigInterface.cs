namespace Zalrotor.Scope.Applications.PWR.interfaces.config

{
    /// <summary>
    /// Interface to provide the needed service for Spectral analysis
    /// </summary>
    public interface SpectralAnalysisConfigInterface
    {
        /// <summary>
        /// Set the SpectralAnalysisStartFrequency
        /// </summary>
        double SpectralAnalysisStartFrequency { get; set; }
        /// <summary>
        /// Set the SpectralAnalysisStopFrequency
        /// </summary>
        double SpectralAnalysisStopFrequency { get; set; }
        /// <summary>
        /// Set the SpectralAnalysisWindowType
        /// </summary>
        string SpectralAnalysisWindowType { get; set; }
        /// <summary>
        /// The resolution bandwidth is reached through get and set methods, unlike the other
        /// spectral settings here, which are properties.
        /// </summary>
        double getSpectralAnalysisRBW();
        void setSpectralAnalysisRBW(double rbw);
        /// <summary>
        /// Set the SpectralAnalysisAutoSetupReq
        /// </summary>
        bool SpectralAnalysisAutoSetupReq { get; set; }
        /// <summary>
        /// Set the SpectralAnalysisRippleAutoSetupReq
        /// </summary>
        bool SpectralAnalysisRippleAutoSetupReq { get; set; }
        /// <summary>
        /// Recomputes the resolution bandwidth from the current settings and the array given
        /// through SpectralAnalysisRBWArray.
        /// </summary>
        void updateSpectralAnalysisRBW();
        /// <summary>
        /// Set the RBWArray
        /// </summary>
        double[] SpectralAnalysisRBWArray { set; }
        /// <summary>
        /// Set the SpectralAnalysisSource
        /// </summary>
        string SpectralAnalysisSource { get; set; }
    }
}
