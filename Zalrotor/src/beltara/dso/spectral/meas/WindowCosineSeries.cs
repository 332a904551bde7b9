/*
 * Builds cosine-series window weights into a caller's float array from a named set of
 * coefficients. The constructor loads the table that maps names to coefficients before anything
 * else runs. execute passes WindowType to cosSeriesWindow, which sums the cosine terms for each
 * sample and then scales the result.
 */
using System;
using System.Collections;
namespace beltara.dso.spectral.meas
{
public class WindowCosineSeries:Window
{
	private System.Collections.Hashtable WinCoeffHashtable
	{
		get
		{
			return winCoeffHashtable;
		}
		
		set
		{
			winCoeffHashtable = value;
		}
		
	}
	private System.Collections.Hashtable winCoeffHashtable;
	
	public WindowCosineSeries(System.String type, int aLength):base(type, aLength)
	{
		initializeCosWindowsCoefficients();
		RbwInBins = 2.4; //This is the RBW, in bins.
	}
	
	/// <summary>
	/// aW must hold at least length elements. Every type, Flattop2 included, overwrites
	/// each element.
	/// </summary>
	public virtual float[] cosSeriesWindow(System.String type, int length, float[] aW)
	{
		// type must be a key in the table, with exact case; for any other name the Hashtable
		// indexer returns null and A.Length throws.
		double[] A = (double[]) WinCoeffHashtable[type];
		float WPD = 0;
		int M = length;
		double ML2 = M / 2.0;
		double A1 = pi2 / (double) M;
		
		int i, j;
		if (type.Equals("Flattop2"))
		{
			// Flattop2 pairs coefficient j with harmonic j-4, so its nine entries cover harmonics
			// -4..4, and the index i is used without centring.
			for (i = 0; i < M; i++)
			{
				aW[i] = 0;
				for (j = 0; j < (System.Int32) A.Length; j++)
				{
					aW[i] = (float) (aW[i] + 1.0f * A[j] * System.Math.Cos(A1 * (j - 4) * i));
				}
				WPD += (float) (aW[i] * aW[i]);
			}
		}
		else
		{
			// The window is centred at M/2, where every cosine is cos(0). The sum there equals the
			// coefficient total: for Hanning, 0.5+0.5=1.0, which the A[0] division below turns
			// into 2.0.
			for (i = 0; i < M; i++)
			{
				aW[i] = 0;
				for (j = 0; j < (System.Int32) A.Length; j++)
				{
					aW[i] += (float) (A[j] * System.Math.Cos(A1 * j * (i - ML2)));
				}
				WPD += (float) (aW[i] * aW[i]);
			}
		}
		
		if (type.Equals("Flattop2"))
		{
			for (i = 0; i < M; i++)
			{
				// Flattop2 uses a fixed divisor instead of A[0]; at i=0 every cosine is 1, so the
				// weight there is the coefficient sum, about -0.0023, divided by 0.21.
				aW[i] = (float) (aW[i] / 0.21f);
			}
		}
		else
		{
			for (i = 0; i < M; i++)
			{
				aW[i] = (float) (aW[i] / (float) A[0]);
			}
		}
		
		
		return aW;
	}
	
	public override float[] execute(int aLength, float[] data)
	{
		return cosSeriesWindow(WindowType, aLength, data);
	}
	
	public virtual void  initializeCosWindowsCoefficients()
	{
		
		// Names are matched exactly, and the synchronized wrapper serializes writes to the table.
		System.Collections.Hashtable aHashTable = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
		aHashTable["Hamming"] = new double[]{0.543478, 0.456522};
		aHashTable["Hanning"] = new double[]{0.50, 0.50};
		aHashTable["Blackman"] = new double[]{0.42000, 0.50000, 0.08000};
		aHashTable["Black-Harris"] = new double[]{0.35875, 0.48829, 0.14128, 0.01168};
		aHashTable["Flattop2"] = new double[]{0.003745, - 0.043084, 0.139512, - 0.206985, 0.2113348, - 0.206985, 0.139512, - 0.043084, 0.003745};
		aHashTable["Kaiser-Bessel"] = new double[]{0.40243, 0.49804, 0.09831, 0.00122};
		
		WinCoeffHashtable = aHashTable;
	}
}
}
