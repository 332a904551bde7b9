using System;

namespace beltara.dso.spectral.meas {
	
	/* DESCRIPTION
	* 
	* Class to create a Gaussian window
	**/
	
	public class WindowGaussian:Window {
        /// <summary> Alpha for the Gaussian windows</summary>
        private double alphaForGaussian = 3.75;

        /// <summary> Alpha for the Gaussian windows
        /// </summary>
        public virtual double AlphaForGaussian { get => alphaForGaussian; set { alphaForGaussian = value; } }

        /// <summary>
        /// Fixes alpha to 3.75 and overwrites any earlier value.
        /// </summary>
        public WindowGaussian(System.String type, int aLength):base(type, aLength)
		{
            AlphaForGaussian = 3.75;

            //The window is 2 bins wide from 3 db down
            RbwInBins = 2;
		}
		
		/// <summary> Computes Gaussian curve (to define window)</summary>
		public override float[] execute(int aLength, float[] data)
		{
			// The alpha argument is passed in but ignored, because gaussian reads the
			// AlphaForGaussian property itself.
			return gaussian(AlphaForGaussian, aLength, data);
		}
		
		//Window function. Replaces all values in 'aW' with the calculations
		private float[] gaussian(double alpha, int length, float[] aW)
		{
			// Fixed peak amplitude; every window value is this constant times a Gaussian factor.
			double W0 = 2.992604983;
			double alphaValue = AlphaForGaussian;
			
			int i;
			
			//The number of points
			int points = length;
			
			//Step size
			double S = 2 * alphaValue / points;
			
			//Number of steps from middle to end
			int middle = points / 2;
			
			// mod is 0 for an even length and 0.5 for an odd length.
			double mod = ((double) points) / 2 - points / 2;
			
			//The range is always symmetric. If Length is even, calculate only half of it
			if (mod == 0)
			{
				i = 1;
			}
			else
			{
				i = 0;
			}
			int window_Multiplier = points - 1;
			
			//Second Stage: Use precalculated S to calculate Gaussian
			double exponentFactor = - 0.5 * S * S;
			if (i == 1)
			{
				// Fills the indices from middle down to 0 with the Gaussian of the distance from
				// middle. For example, length 8 with middle 4 writes aW[4] through aW[0].
				for (int x = 0; x <= middle; x++)
				{
					//Assigned to an array for future use
					aW[middle - x] = (float) (W0 * System.Math.Exp(exponentFactor * x * x));
				}
				
				//this window is symmetric, so we can take advantage of that
				for (int x = 0; x < middle; x++)
				{
					// Mirrors the left half onto the right. For length 8 this writes aW[7..4] from
					// aW[0..3], which overwrites the peak that was at aW[4].
					aW[window_Multiplier - x] = aW[x];
				}
			}
			else
			{
				// This loop runs until x reaches middle, so it writes aW[middle] down to aW[0].
				for (int x = 0; x <= middle; x++)
				{
					aW[middle - x] = (float) (W0 * System.Math.Exp(exponentFactor * x * x));
				}
				
				//Symmetric widnows can take advantage of that
				for (int x = 0; x < middle; x++)
				{
					aW[window_Multiplier - x] = aW[x];
				}
			}
			
			return aW;
		}
	}
}
