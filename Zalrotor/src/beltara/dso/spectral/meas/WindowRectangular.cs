/*
 * Fills the first aLength entries of data with 1.0, so samples pass unweighted, and returns that
 * same array.
 */
using System;

namespace beltara.dso.spectral.meas
{
	public class WindowRectangular : Window
	{
		public WindowRectangular(String type, int aLength) : base(type, aLength)
		{
 			RbwInBins = 0.89;
		}

		public override float[] execute(int aLength, float[] data)
		{
			for (int i = 0; i < aLength; i++)
			{
				data[i] = 1.00f;
			}
			return data;
		}
	}

}
