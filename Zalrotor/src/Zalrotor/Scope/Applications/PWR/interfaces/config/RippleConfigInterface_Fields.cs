namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	using System;
	using RIPPLE_RESULTS = Zalrotor.Scope.Applications.PWR.interfaces.results.RippleResultsInterface;
	using app = Zalrotor.Scope.Applications.PWR.PWR2App;
	using meas = Zalrotor.Scope.Applications.PWR.meas;

	/// <summary>
	/// This interface class will act as a wrapper between the low level 
	/// hardware interface and the GUI to configure the 
	/// Ripple Measurement configuration. 
	/// </summary>

	public struct RippleConfigInterface_Fields
	{
		// These are constants for the coupling.
		// They are bound to the hardware enums.
		public static readonly String RIPPLE_AC_COUPLING = "AC";
		/// <summary>
		/// The coupling strings are said to be bound to hardware enums, so the text must match
		/// those enums exactly.
		/// </summary>
		public static readonly String RIPPLE_DC_COUPLING = "DC";

		// These are constants for the bandwidth.
		// They are bound to the hardware enums.
		public static readonly System.String RIPPLE_BANDWIDTH_20MHZ = "20MHz";

		/// <summary>
		/// The bandwidth entries are not in numeric order, so code must not rely on their
		/// declaration order.
		/// </summary>
		public static readonly String RIPPLE_BANDWIDTH_150MHZ = "150MHz";
		public static readonly String RIPPLE_BANDWIDTH_250MHZ = "250MHz";
		public static readonly String RIPPLE_BANDWIDTH_100MHZ = "100MHz";
		public static readonly String RIPPLE_BANDWIDTH_FULL = "Full";

		// These are constants for the filter.
		// They are bound to the hardware enums.
		public static readonly String RIPPLE_FREQUENCY_TYPE_50HZ = "50MHz";
		/// <summary>
		/// The text of the 50 and 60 Hz filter constants reads "MHz" while the names say Hz;
		/// anything that matches on these strings must use the text as it stands.
		/// </summary>
		public static readonly String RIPPLE_FREQUENCY_TYPE_60HZ = "60MHz";
		public static readonly String RIPPLE_FREQUENCY_TYPE_CUSTOM =
			"RippleFrequencyTypeCustom";

		// These are constants for the acquisition mode.
		public static readonly String RIPPLE_ACQUISATION_MODE_PEAK_TO_PEAK = "Pk Detect";
		/// <summary>
		/// Acquisition mode strings are display labels with spaces, so compare them exactly and
		/// never as identifiers.
		/// </summary>
		public static readonly String RIPPLE_ACQUISATION_MODE_HIGH_RESOLUTION = "Hi Res";
		public static readonly String RIPPLE_ACQUISATION_MODE_SAMPLE = "Sample";

	}
}
