using System;

namespace beltara.dso.spectral.meas
{
	
	/// <summary> </summary>
	public class FftZeroFillMixedRadixTDS:FftZeroFillMixedRadix
	{
		/// <summary>
		/// Lengths offered for this TDS variant; the setter replaces the array reference, so
		/// callers share whatever array they pass in.
		/// </summary>
		virtual public int[] ValidOutputLengths
		{
			get
			{
				return validOutputLengths;
			}
			
			set
			{
				validOutputLengths = value;
			}
			
		}
		
		/// <summary> <seealso cref="FftConfigurable#getOutputLengths()"/>
		/// </summary>
		internal int[] validOutputLengths = new int[]{500, 1000, 2500, 5000, 15000, 50000};
		
		/// <summary> </summary>
		public FftZeroFillMixedRadixTDS(System.String aName, int maxFFTSize, int averageResolution, int minNumAvg, int maxNumAvg):base(aName, maxFFTSize, averageResolution, minNumAvg, maxNumAvg)
		{
		}
		
		/// <summary> Computes the FFT output index so that the selected frequency span is
		/// centered on the center frequency. The span is limited to the first half
		/// of the FFT.
		/// <p> This method is called when the freqspan, centerfreq or samplerate of
		/// the input signal changes.
		///
		/// </summary>
		override public void  computeOutputIndexAndLength()
		{
			System.Double fftLength = System.Convert.ToDouble(getFftLength());
			System.Double freqResolution = SampleRate / fftLength;
			System.Double xs = FreqSpan / freqResolution; // number of fft bins
			
			// Example: fftLength 1000, SampleRate 1e6, CenterFreq 1e5, FreqSpan 1e5 gives 100 bins
			// and a start of 100 - 50 = 50.
			System.Double startIdx = fftLength * (CenterFreq / SampleRate) - xs / 2;
			if (startIdx < 0 || startIdx > fftLength / 2)
			{
				startIdx = 0;
			}
			// The span is clipped so that the window ends at or before the half-length bin.
			if (xs + startIdx > fftLength / 2)
			{
				xs = fftLength / 2 - startIdx;
			}
			
			// The start is recomputed from the clipped span, so it need not be the zero chosen
			// above.
			startIdx = Math.Max(0, Math.Min(fftLength * (CenterFreq / SampleRate) - xs / 2, fftLength / 2 - xs));
			
			OutputIndex = (int) startIdx;
		}
	}
}
