/*
 * Builds an asymmetric window from two base-2 logistic edges, one rising fast and one falling
 * slowly. Their product is raised to the 12th power and scaled so the value at position N/5 equals
 * alpha. The resolution bandwidth is set to 2.4 bins after the base constructor has stored the
 * type name.
 */
using System;
namespace beltara.dso.spectral.meas
{
	/// <summary>
	/// Non Symetric Window Pickerd
	/// </summary>
	public class WindowPickerd:Window
	{
		
		public WindowPickerd(System.String type, int aLength):base(type, aLength)
		{
			
			RbwInBins = 2.4;
		}
		
		
		override public float[] execute(int aLength, float[] data)
		{
			return beltaraNonSymetricWindow(aLength, data);
		}
		
		private float[] beltaraNonSymetricWindow(int length, float[] aW)
		{
			
			// compute normalization
			// span of window is alpha
			double alpha = 4.30461857905;
			double N = length;
			int row;
			
			double aa = (N - 1) / 5;
			double bb = (N - 1) / 3;
			
			double aslo = 0.03125 * N;
			double rslo = 0.5 * N;
			double ss = -12;
			
			
			double slo = Math.Pow(2, (-(N / 5 - aa + bb / 2)) / aslo);
			double ro = Math.Pow(2, (-(N / 5 - aa - bb / 2)) / rslo);
			double fSuma = 1 / (1 + slo) * (1 - 1 / (1 + ro));
			
			double fSum = alpha * Math.Pow(fSuma, ss);
			
			double aGausSlope = 0.0;
			double aWlinC = 0.0;
			// For N 500, the rising edge is centred near row 16.6 with scale N/32, and the falling
			// edge near row 183 with scale N/2.
			double b = -aa + bb / 2;
			double a = -aa - bb / 2;
			
			
			for (row = 0; row < length; row++)
			{
				aGausSlope = 1 / (1 + Math.Pow(2, (-(row + b)) / aslo));
				aWlinC = 1 - 1 / (1 + Math.Pow(2, (-(row + a)) / rslo));
				aW[row] = (float) (fSum * Math.Pow(aGausSlope * aWlinC, -ss));
			}
			
			
			return aW;
		}
	}
}
