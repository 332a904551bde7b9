using beltara.apps.dso.algo.wam.interfaces;

namespace beltara.apps.dso.algo.wam
{
	/// <summary>
	/// The slope an edge search looks for; the values are the WAM slope IDs, and CROSSING is both.
	/// </summary>
	public struct EdgeSlope
	{
		public const sbyte RISING = WAMConstants_Fields.RISE_SLOPE;
		public const sbyte FALLING = WAMConstants_Fields.FALL_SLOPE;
		public const sbyte CROSSING = WAMConstants_Fields.BOTH_SLOPE;
	}
}
