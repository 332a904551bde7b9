using System;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	/// <summary>
	/// Summary description for RippleLineConfigInterface.
	/// </summary>
	public struct RippleLineConfigInterface_Fields
	{
		/// <summary>
		/// Line coupling AC 
		/// </summary>
		public static readonly string RIPPLE_LINE_AC_COUPLING = "AC";
			
		/// <summary>
		/// line Coupling DC
		/// </summary>
		public static readonly String RIPPLE_LINE_DC_COUPLING= "DC"; 

		/// <summary>
		/// Line bandiwdth 20 MHZ
		/// </summary>
		public static readonly String RIPPLE_LINE_BANDWIDTH_20MHZ ="20MHz"; 

		/// <summary>
		/// Line bandwidth 150 MHZ
		/// </summary>
		public static readonly String RIPPLE_LINE_BANDWIDTH_150MHZ ="150MHz";
        
		/// <summary>
		/// line bandwidth 250 MHZ
		/// </summary>
		public static readonly String RIPPLE_LINE_BANDWIDTH_250MHZ ="250MHz";

		/// <summary>
		/// Line bandwidth 100 MHZ
		/// </summary>
		public static readonly String RIPPLE_LINE_BANDWIDTH_100MHZ ="100MHz";

		/// <summary>
		/// Line bandwidth full
		/// </summary>
		public static readonly String RIPPLE_LINE_BANDWIDTH_FULL ="Full";

		/// <summary>
		/// Line Acq Mode Peak to peak
		/// </summary>
		public static readonly String RIPPLE_LINE_ACQUISATION_MODE_PEAK_TO_PEAK = "Pk Detect"; 

		/// <summary>
		/// Line Acq mode High Resolution
		/// </summary>
		public static readonly String RIPPLE_LINE_ACQUISATION_MODE_HIGH_RESOLUTION = "Hi Res";
        
		/// <summary>
		/// Line Acq mode sample
		/// </summary>
		public static readonly String RIPPLE_LINE_ACQUISATION_MODE_SAMPLE = "Sample";

		/// <summary>
		///Line Frequency 50 HZ
		/// </summary>
		public static readonly String RIPPLE_LINE_FREQUENCY_50HZ = "50Hz";

		/// <summary>
		///Line Frequency 60 HZ
		/// </summary>
		public static readonly String RIPPLE_LINE_FREQUENCY_60HZ= "60Hz";

		/// <summary>
		/// Line Frequency 400 HZ
		/// </summary>
		public static readonly String RIPPLE_LINE_FREQUENCY_400HZ= "400Hz";


	}
}
