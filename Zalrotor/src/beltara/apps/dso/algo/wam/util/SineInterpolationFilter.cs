/*
 * Exposes one lazily created shared sine interpolation filter; the private constructor forces
 * callers through getSineInterpolationFilter, which builds it on the first call.
 */
using System.Runtime.CompilerServices;

namespace beltara.apps.dso.algo.wam.util
{
	public sealed class SineInterpolationFilter:AbstractInterpolationFilter
	{
		private static SineInterpolationFilter sineInterpolationFilter = null;
		
		private SineInterpolationFilter()
		{
		}
		
		public static SineInterpolationFilter getSineInterpolationFilter()
		{
			if (null == sineInterpolationFilter)
			{
				sineInterpolationFilter = new SineInterpolationFilter();
			}
			return sineInterpolationFilter;
		}
		
		public override double interPolation()
		{
			return 0.0;
		}
	}
}
