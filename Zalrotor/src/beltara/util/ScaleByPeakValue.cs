using System;

using beltara.api.tds.waveform;

namespace beltara.util
{
	/// <summary> Scaling strategy that scales the data relative to the peak value
	/// found in the requested range.
	/// </summary>
	public class ScaleByPeakValue : VerticalScalingStrategy
	{
		/// <summary> Marker of this strategy's section in saved settings. </summary>
		protected internal override string HeadingName
		{
			get
			{
				return "Peak Value Scaling";
			}
			
		}
		public ScaleByPeakValue(DataProvider aProvider) : base(aProvider)
		{
		}
		public ScaleByPeakValue(DataProvider anObj, StaticAllocatedShortWaveform aWfm) : base(anObj, aWfm)
		{
		}
		/// <summary> Scale a range of values by the peak value and replace in ScaledWaveform.</summary>
		public override void  scaleValuesBetween(int startIndex, int stopIndex)
		{
			int index;
			double peakValue, scaleFactor;
			double[] sourceData = Provider.Data;
			ShortWaveform aWf = ScaledWaveform;
			
			peakValue = 1.0;
			// The stop index is exclusive here, unlike in the base class, and the peak never falls
			// below 1.0.
			for (index = startIndex; index < stopIndex; index++)
			{
				if (sourceData[index] > peakValue)
				{
					peakValue = sourceData[index];
				}
			}
			
			if (VerticalAxis.Equals("Log"))
			{
				double outputScaler = 20.0 / System.Math.Log(10.0);
				// Values are measured from this floor, so a value of 0.5 (-6.02 dB) maps to about
				// code 0.
				double floorValue = -6.021;
				scaleFactor = MaxHeight * 6400.0 / (outputScaler * System.Math.Log(peakValue) - floorValue);
				for (index = startIndex; index < stopIndex; index++)
				{
					if (sourceData[index] == 0.0)
					{
						// A zero value cannot take a logarithm and is drawn at code 0.
						aWf.data[index * 2] = 0;
					}
					else
					{
						aWf.data[index * 2] = (short) ((outputScaler * System.Math.Log(sourceData[index]) - floorValue) * scaleFactor + 0.5);
					}
				}
				aWf.VerticalScale = 1.0 / scaleFactor;
			}
			else
			{
				// The peak is scaled to the full height; a peak of 2 at height 4 gives 12800 per
				// unit.
				scaleFactor = MaxHeight * 6400.0 / peakValue;
				for (index = startIndex; index < stopIndex; index++)
				{
					aWf.data[index * 2] = (short) (sourceData[index] * scaleFactor + 0.5);
				}
				// Stored so that code times VerticalScale gives back the original value.
				aWf.VerticalScale = peakValue / MaxHeight / 6400.0;
			}
		}
	}
}
