using beltara.api.tds.waveform;

namespace beltara.apps.dso.algo.wam.util
{
	/// <summary>Abstract interpolation filter class. Implements the interpolation filter pattern to better
	/// achieve the interpolation by following the standard pattern as used by Software Engg.
	/// 
	/// This class provides a way for the appropriate series of actions to be determined at run time based on
	/// the number of bits per pixel and the interpolation filter being used for getting the results.
	/// 
	/// </summary>
	public abstract class AbstractInterpolationFilter
	{
		/// <summary> This function is the primary function and will be overriden by the appropriate derived classes
		/// to use the appropriate interpolation filter as well as algorithm to be used for computation.
		/// 
		/// </summary>
		/// <returns> double -- interpolated time as desired by client
		/// 
		/// </returns>
		public abstract double interPolation();
	}
}
