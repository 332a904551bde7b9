/*
 * Measures one frequency in a waveform. It correlates the scaled samples with a cosine and a sine
 * at CenterFreq and stores the real and imaginary sums, the magnitude and the phase in fields that
 * the getters expose. Both execute overloads go to executeMeat, which returns the second waveform
 * unchanged, so callers read Real, Imag, Magnitude and Phase after the call.
 */
using System;
using beltara.api.tds.waveform;
using beltara.dso.meas.interfaces;

namespace beltara.dso.meas.utilities
{
	
	/// <summary>
	/// Decomposition Filter
	/// Apply a single Discrete Fourier Transform on a waveform
	/// </summary>
	public class FilterSingleDFT:Filter, FilterInterface
	{
		protected internal double K;
		protected internal double magnitude;
		protected internal double phase;
		protected internal double real;
		protected internal double imag;
		
		virtual public double Imag
		{
			get
			{
				return imag;
			}
		}
		virtual public double Magnitude
		{
			get
			{
				return magnitude;
			}
		}
		virtual public double Phase
		{
			get
			{
				return phase;
			}
		}
		virtual public double Real
		{
			get
			{
				return real;
			}
		}
		
		public FilterSingleDFT(string aName, string aType, double freq, string aSlope, string aTarget):base(aName, aType, freq, aSlope, aTarget)
		{
		}
		
		// overridden methods
		public override void computeCoefficients(double currentSampleRate, bool initialize)
		{
		}
		
		/// <summary>
		/// There is nothing to precompute here, since all the work happens on each call in
		/// executeMeat.
		/// </summary>
		protected internal override void computeFilter()
		{
		}
		
		public override string defaultSettingString()
		{
			return base.defaultSettingString();
		}
		
		public override ShortWaveform execute(ShortWaveform aWfm, ShortWaveform aWfm2)
		{
			return executeMeat(aWfm, aWfm2);
		}
		
		public override ShortWaveform execute(ShortWaveform aWfm, ShortWaveform aWfm2, System.String aFilterSourceType)
		{
			// The source type is stored in the inherited property before the computation runs.
			FilterSourceType = aFilterSourceType;
			return executeMeat(aWfm, aWfm2);
		}
		
		public virtual ShortWaveform executeMeat(ShortWaveform aWfm, ShortWaveform aWfm2)
		{
			// The sums are reset on every call, so results never carry over from an earlier
			// waveform.
			real = 0;
			imag = 0;
			
			int n;
			double ph, v;
			int len;
			double chVS = (double) (aWfm.VerticalScale);
			double chVP = (double) (aWfm.VerticalOffset);
			double x;
			
			len = (int) (aWfm.Length);                             // length of waveform
			// For example, CenterFreq 1000 and SampleRate 100000 give about 0.0628 radians per
			// sample, which is 100 samples per cycle.
			double twoPiFreq = twoPi * CenterFreq / SampleRate;    // 2*pi*center frequency / sample frequency
			for (n = 0; n < len; n++)
			{
				ph = twoPiFreq * n;                                  // phase, this is the cosine!
				// Each raw sample is converted to vertical units by multiplying by VerticalScale
				// and then subtracting VerticalOffset.
				x = (double) aWfm.data[n] * chVS - chVP;
				real += x * System.Math.Cos(ph);
				imag += x * System.Math.Sin(ph);
			}
			
			// For x = cos of the phase over whole cycles, real ends near 0.5, imag near 0 and
			// magnitude near 0.5. With len 0 both divisions are 0/0, so all four results become
			// NaN.
			real /= (double) len; // Normalize values, max value/2
			imag /= (double) len;
			magnitude = System.Math.Sqrt(real * real + imag * imag);
			// Atan2 of imag and real keeps the quadrant, so the result lies in -π..π.
			phase = System.Math.Atan2(imag, real);
			return aWfm2;
		}
		
		public override void initialize()
		{
			base.initialize();
			// Because this runs after base.initialize, every re-initialization leaves the filter
			// enabled.
			FilterEnable = true;
		}
		
		protected internal virtual void showWarningMessage(System.String someText)
		{
		}
	}
}
