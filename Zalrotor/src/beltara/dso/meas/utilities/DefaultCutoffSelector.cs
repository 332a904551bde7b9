using System;
namespace beltara.dso.meas.utilities
{
	/// <summary> Created specifically for the advanced digital filter implementation
	/// intended for use w/ the MATH FFT module
	/// 
	/// Provides default cutoff selections for the respective filter types.
	/// 
	/// </summary>
	public class DefaultCutoffSelector
	{
		
		
		
		public DefaultCutoffSelector()
		{
		}
		
		/// <summary> Gets the resolution of the allowed cutoff values for the
		/// respective filter instance
		/// 
		/// </summary>
		/// <param name="aFilter">The FFT filter </param>
		/// <returns> The minimum step value of increment
		/// </returns>
		public virtual double getCutoffResolutionFor(Filter aFilter)
		{
			// The step is one ten-thousandth of the allowed range. With SampleRate 1000: max 350,
			// min 50, so the step is 300 / 10000 = 0.03.
			return (getMaxCutoffValueFor(aFilter) - getMinCutoffValueFor(aFilter)) / 10000;
		}
		
		/// <summary> Selects the first default cutoff value for a given filter
		/// 
		/// </summary>
		/// <param name="aFilter">The FFT filter: lowpass, highpass, bandpass.
		/// Cutoff values are calculated as a percentage of its sample rate.
		/// </param>
		public virtual double getDefaultCutoffFor(Filter aFilter)
		{
			double defaultValue = 0.0;
			
			// The type is matched without regard to case. A null Type throws here.
			if (aFilter.Type.ToUpper().Equals("lowpass".ToUpper()))
			{
				// With SampleRate 1000, lowpass gives 150 and highpass gives 100. Any other type,
				// bandpass included, gives 250. All three lie between the 5% minimum and the 35%
				// maximum.
				defaultValue = .15 * aFilter.SampleRate;
			}
			else if (aFilter.Type.ToUpper().Equals("highpass".ToUpper()))
			{
				defaultValue = .10 * aFilter.SampleRate;
			}
			else
			{
				defaultValue = .25 * aFilter.SampleRate;
			}
			
			return defaultValue;
		}
		
		/// <summary> Gets the largest cutoff allowed for the respective filter instance
		/// 
		/// </summary>
		/// <param name="aFilter">The FFT filter </param>
		/// <returns> The maximum cutoff value allowed. 35% of the primary
		/// waveform's sample rate.
		/// </returns>
		public virtual double getMaxCutoffValueFor(Filter aFilter)
		{
			return .35 * aFilter.SampleRate;
		}
		
		/// <summary> Gets the minimum cutoff allowed for the respective filter instance
		/// 
		/// </summary>
		/// <param name="aFilter">The FFT filter </param>
		/// <returns> The minimum cutoff value allowed. 5% of the primary
		/// waveform's sample rate.
		/// </returns>
		public virtual double getMinCutoffValueFor(Filter aFilter)
		{
			return .05 * aFilter.SampleRate;
		}
	}
}
