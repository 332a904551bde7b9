/*
 * String names of the window functions that can be chosen for spectral analysis, plus one key that
 * is not a window. They are static readonly fields, so the values are read at run time rather than
 * compiled into callers.
 */
namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
    
    public struct SpectralAnalysisConfigInterface_Fields
    {
        
        public static readonly string SPECTRAL_ANALYSIS_WINDOW_RECTANGULAR = "Rectangular";
        
        public static readonly string SPECTRAL_ANALYSIS_WINDOW_HAMMING = "Hamming";
        
        public static readonly string SPECTRAL_ANALYSIS_WINDOW_HANNING = "Hanning";
        
        public static readonly string SPECTRAL_ANALYSIS_WINDOW_BLACK_HARRIS = "Black-Harris";
        
        public static readonly string SPECTRAL_ANALYSIS_WINDOW_GAUSSIAN = "Gaussian";
        
        public static readonly string SPECTRAL_ANALYSIS_WINDOW_FLATTOP2 = "Flattop2";
        
        public static readonly string SPECTRAL_ANALYSIS_WINDOW_KAISERBESSEL = "Kaiser-Bessel";
        
        /// <summary>
        /// The field name and its stored value differ; callers must match the value "BeltaraExp".
        /// </summary>
        public static readonly string SPECTRAL_ANALYSIS_WINDOW_TEKEXP = "BeltaraExp";
        
        /// <summary>
        /// Unlike the fields above, this names an RBW update rather than a window, so it should not
        /// be offered as a window choice.
        /// </summary>
        public static readonly string UPDDATE_RBW = "UpdateRBW";
    }
}
