using System;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
	/// <summary>
	/// Interface the Ripple Measurement
	/// </summary>
	public interface RutMilResultsInterface : AbstractResultsInterface
	{
		/// <summary>
		///This method encapsulates calculating the resultant value.
		/// </summary>
		System.String RutMilLineFrequency
		{
			// Gets the line frequency as text for the results display.
			get;			
		}
	}

    /// <summary>
    /// Defines all the collections needed for the Ripple Results
    /// </summary>
    public struct WaveplusResultsInterface_Fields 
    {
        /// <summary>
        /// Waveplus Results Max Min PeakPeak Scalar 
        /// </summary>
        public static readonly string WAVEPLUS_RESULTS_MAXMIN_PEAKPEAK = "PeakPeak";

        /// <summary>
        /// Waveplus Results Average Scalar 
        /// </summary>
        public static readonly string WAVEPLUS_RESULTS_AVERAGE = "Average";

        /// <summary>
        /// Waveplus Results Frequency
        /// </summary>
        public static readonly string WAVEPLUS_RESULTS_FREQUENCY = "Frequency";

		/// <summary>
		/// Waveplus Results measReal value of DC
		/// </summary>
		public static readonly string WAVEPLUS_RESULTS_DC = "DC";
    }	
}
