namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
	using System;
	using Zalrotor.Scope.Applications.PWR.util;
	using CONSTANTS = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants;

	/// <summary>
	/// This interface class will act as a wrapper between the low level 
	/// hardware interface and the GUI to access Spectral Analysis 
	/// Measurement results.
	/// </summary>
	public struct SpectralAnalysisResultsInterface_Fields
	{
		/// <summary>
		/// Scale names are compared and shown as plain strings, so changing the text changes what
		/// matches and what the user sees.
		/// </summary>
		public static readonly String SCALE_LOG = "dB";
		public static readonly String SCALE_LINEAR_RMS = "RMS";
		public static readonly String SCALE_LINEAR_PEAK = "Peak";
		public static readonly String SCALE_LOG_dBm = "dBm";
		public static readonly String SCALE_LOG_dBu = "dBu";
		/// <summary>
		/// Unit symbols for the two signal kinds a spectrum can be taken from.
		/// </summary>
		public static readonly String UNITS_VOLTS = "V";
		public static readonly String UNITS_AMPERES = "A";
	}
}
