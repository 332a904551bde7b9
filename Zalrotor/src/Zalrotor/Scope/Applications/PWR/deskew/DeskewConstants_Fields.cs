/*
 * Holds the limits, defaults and slope codes used by the deskew settings.
 */
namespace Zalrotor.Scope.Applications.PWR.deskew
{
	public struct DeskewConstants_Fields
	{
		//------------[ Values for Text-box validation ]-----------
		public static readonly string DESKEW_ID = "deskew";
		/// <summary>
		/// Slope codes: 1 for rise, 2 for fall.
		/// </summary>
		public static readonly sbyte RISE_SLOPE = (sbyte) (1);
		public static readonly sbyte FALL_SLOPE = (sbyte) (2);
		/// <summary>
		/// Edge count range is 1 to 50, with a default of 1.
		/// </summary>
		public static readonly int DESKEW_MINIMUM_EDGE_COUNT = 1;
		public static readonly int DESKEW_MAXIMUM_EDGE_COUNT = 50;
		public static readonly int DESKEW_DEFAULT_EDGE_COUNT = 1;
		public static readonly double DESKEW_RESOLUTION = 1.0;
		/// <summary>
		/// Reference level range is 0 to 100, with the default of 50 in the middle.
		/// </summary>
		public static readonly double DESKEW_MINIMUM_REF_LEVEL = 0.0;
		public static readonly double DESKEW_MAXIMUM_REF_LEVEL = 100.0;
		public static readonly double DESKEW_DEFAULT_REF_LEVEL = 50.0;
		/// <summary>
		/// Hysteresis range is 0 to 25, with a default of 5.
		/// </summary>
		public static readonly double DESKEW_MINIMUM_HYSTERESIS_LEVEL = 0.0;
		public static readonly double DESKEW_MAXIMUM_HYSTERESIS_LEVEL = 25.0;
		public static readonly double DESKEW_DEFAULT_HYSTERESIS_LEVEL = 5.0;
		
		//--------------[ Static deskew constants ]--------------
		public static readonly double ONE_SIDE_RANGE_FOR_5000 = 75.0E-9;
		/// <summary>
		/// Each one-side range is half its total: 75e-9 × 2 = 150e-9.
		/// </summary>
		public static readonly double ONE_SIDE_RANGE_FOR_7000 = 75.0E-9;
		public static readonly double TOTAL_SIDE_RANGE_5000 = 150.0E-9;
		public static readonly double TOTAL_SIDE_RANGE_7000 = 150.0E-9;
	}
}
