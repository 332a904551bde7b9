namespace beltara.apps.dso.algo.wam.util
{
	/// <summary>
	/// Summary description for PolynomialInterpolationFilter.
	/// </summary>
	public sealed class PolynomialInterpolationFilter : AbstractInterpolationFilter
	{
		/// <summary>
		/// the single polynomial interpolation filter. to be used throughout the Timing algo (and hence
		/// measurements).
		/// </summary>
		private static PolynomialInterpolationFilter polynomialInterpolationFilter = null;

		/// <summary>
		/// Creates a polynomial interpolation filter instance.   This constructor is made private so that only a
		/// single polynomial interpolation filter is used throughout the Timing algo (and hence measurements).
		/// </summary>
		private PolynomialInterpolationFilter()
		{
		}
		
		/// <summary>
		/// Gets the single polynomial interpolation filter to be used to ensure that only a single instance
		/// is used throughout the Timing algo (and hence measurements).
		/// </summary>
		/// <returns>the single polynomial interpolation filter instance</returns>
		public static PolynomialInterpolationFilter getPolynomialInterpolationFilter()
		{
			// This lazy creation is not locked, so two threads calling it at the same time could
			// each create an instance.
			if (null == polynomialInterpolationFilter)
			{
				polynomialInterpolationFilter = new PolynomialInterpolationFilter();
			}
			return polynomialInterpolationFilter;
		}

		/// <summary>
		/// Not Used.
		/// </summary>
		/// <returns>The interpolated index</returns>
		public override double interPolation()
		{
			// This always returns 0.0 and does no interpolation.
			return 0.0;
		}
			
	}
}
