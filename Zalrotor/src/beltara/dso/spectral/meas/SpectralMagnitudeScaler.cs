/*
 * Converts a window of complex FFT bins, given as parallel real and imaginary float arrays, into
 * 16-bit samples written into a waveform's data array. execute picks the conversion from the
 * ValueUnits string: power in dB for "Log Mag", magnitude for "Lin Mag", or the raw real or
 * imaginary part. It then applies the interpolation gain, maps values to counts through MagScale
 * and MagOffset, and clamps the result to ±32767. HorzOffset, HorzScale and MagState are only
 * stored and read back.
 */
using System;
using beltara.api.tds.waveform;
using Zalrotor.Scope.Applications.PWR.util;

namespace beltara.dso.spectral.meas
{
	public class SpectralMagnitudeScaler
	{
        public virtual double HorzOffset
        {
        	get{
        		return horzOffset;
        	}
        	set{
        		horzOffset = value;
        	}
        }
        
        
        public virtual double HorzScale
        {
        	get{
        		return horzScale;
        	}
        	set{
        		horzScale = value;
        	}
        }
        
        
        public virtual double MagOffset
        {
        	get{
        		return magOffset;
        	}
        	set{
        		magOffset = value;
        	}
        }
        
        private double magScale = 1.0;
        
        private double magOffset = 0.0;

        public virtual double MagScale
        {
        	get{
        		return magScale;
        	}
        	set{
        		magScale = value;
        	}
        }
        
        private string magState = "On";
        
        public virtual string MagState
        {
        	get{
        		return magState;
        	}
        	set{
        		magState = value;
        	}
        }
        
        
        private string valueUnits = "dBm";
        
        public virtual string ValueUnits
        {
        	get{
        		return valueUnits;
        	}
        	set{
        		valueUnits = value;
        	}
        }
        
        private double dbRef = 1.0;
        
        private double horzOffset = 0.0;

        private double horzScale = 1.0;

        public SpectralMagnitudeScaler()
        {
        }

        public virtual void execute(int offset, int length, float[] real, float[] imag, ShortWaveform aWfm, double interpRatio, int maxFftLength)
        {
        	float[] Value = new float[length];
        	short[] aWfmData = aWfm.data;
        	
        	int scaled;
        	
        	// Counts per display unit are 6400 / MagScale, so MagScale 10 gives 640. The offset f
        	// is built from this unmodified scale, so the linear branches, which later multiply
        	// scale by interpRatio, do not multiply MagOffset by interpRatio.
        	float scale = (float) (6400d / MagScale); //note that this gets modified later
        	float f = (float) (MagOffset * scale);
        	double gainDb;
        	int i;
        	// Each branch needs an exact, case-sensitive match. The default "dBm" matches none of
        	// them, so execute then returns with aWfm's data untouched.
        	if (ValueUnits.Equals("Log Mag"))
        	{
        		Value = logMagnitude(real, imag, offset, length, maxFftLength);
        		// The interpolation ratio enters as a dB term, 20·log10(interpRatio): about 6.02
        		// dB for a ratio of 2, and 0 for a ratio of 1. Worked through: MagScale 10,
        		// MagOffset 0, ratio 1 and a bin at −20 dB give −20·640 = −12800 counts.
        		gainDb = (double) ((20.0 * System.Math.Log(interpRatio) / System.Math.Log(10)));
        		for (i = 0; i < length; i++)
        		{
        		    // logMagnitude marks zoom padding with −32768. Scaled by a positive scale,
        		    // that value lands far below range and is clamped to −32767 here.
        		    scaled = (int) (((double) Value[i] + gainDb) * scale + f);
        			if (scaled > 32767)
        			{
        				scaled = 32767;
        			}
        			if (scaled < - 32767)
        			{
        				scaled = - 32767;
        			}
        			aWfmData[i] = (short) scaled;
        		}
        	}
        	if (ValueUnits.Equals("Lin Mag"))
        	{
        		Value = linearMagnitude(real, imag, offset, length, maxFftLength);
        		// The linear branches apply the ratio as a plain factor on the counts instead of
        		// as dB.
        		scale = (float) (interpRatio * scale);
        		for (i = 0; i < length; i++)
        		{
        			scaled = (int) (Value[i] * scale + f);
        			if (scaled > 32767)
        			{
        				scaled = 32767;
        			}
        			if (scaled < - 32767)
        			{
        				scaled = - 32767;
        			}
        			aWfmData[i] = (short) scaled;
        		}
        	}
        	
        	if (ValueUnits.Equals("Real"))
        	{
        		// aWfmData must hold at least length entries. Bins beyond real.Length come back
        		// from the helpers as 0, so they are written as the offset f alone.
        		Value = realMagnitude(real, imag, offset, length);
        		scale = (float) (interpRatio * scale);
        		for (i = 0; i < length; i++)
        		{
        			scaled = (int) (Value[i] * scale + f);
        			if (scaled > 32767)
        			{
        				scaled = 32767;
        			}
        			if (scaled < - 32767)
        			{
        				scaled = - 32767;
        			}
        			aWfmData[i] = (short) scaled;
        		}
        	}
        	if (ValueUnits.Equals("Imag"))
        	{
        		Value = imagMagnitude(real, imag, offset, length);
        		
        		scale = (float) (interpRatio * scale);
        		for (i = 0; i < length; i++)
        		{
        			scaled = (int) (Value[i] * scale + f);
        			if (scaled > 32767)
        			{
        				scaled = 32767;
        			}
        			if (scaled < - 32767)
        			{
        				scaled = - 32767;
        			}
        			aWfmData[i] = (short) scaled;
        		}
        	}
        	return ;
        }
        
        public virtual double getDbRef()
        {
            return dbRef;
        }

        /// <summary>
        /// Copies imag[offset .. offset+length−1]. The end is cut at real.Length, not imag.Length,
        /// and result entries past that cut stay 0.
        /// </summary>
        private float[] imagMagnitude(float[] real, float[] imag, int offset, int length)
        {
        	int i = 0;
        	float[] output = new float[length];
        	int len = offset + length;
        	if (len > real.Length)
        	{
        		len = real.Length;
        	}
        	for (i = offset; i < len; i++)
        	{
        		output[i - offset] = imag[i];
        	}
        	return output;
        }

        /// <summary>
        /// Magnitude is sqrt(re² + im²), computed in double; a bin with re 3 and im 4 gives 5.
        /// </summary>
        private float[] linearMagnitude(float[] real, float[] imag, int offset, int length, int maxFftLength)
        {
        	int i = 0;
        	float[] output = new float[length];
        	double A, B;
            int len = offset + length;
            if (len > real.Length)
            {
            	len = real.Length;
            }
            for (i = offset; i < len; i++)
            {
                A = (double)real[i];
                B = (double)imag[i];
                output[i - offset] = (float) ( System.Math.Sqrt(A * A + B * B) );
            }
            return output;
        }

        
        /// <summary>
        /// Power in dB relative to dbRef: 10·log10(re² + im²) − 20·log10(√2·dbRef). With dbRef 1
        /// the subtracted term is about 3.01 dB, so a bin with re 1 and im 0 gives about −3.01. The
        /// result has length + offset entries, but execute reads only the first length.
        /// </summary>
        private float[] logMagnitude(float[] real, float[] imag, int offset, int length, int maxFftLength)
        {
        	int i = 0;
        	float[] output = new float[length + offset];
        	double A, B, C, totalLength;
            int padding;
            int halfLength;
            int index;
            int flag;

            double retVal1;
            double retVal2;
            double retVal3;
        	retVal1 = System.Math.Log(10.0);
        	retVal2 = System.Math.Sqrt(2);
            retVal3 = getDbRef();
        	double den3;
            den3 = (double) ((20 * System.Math.Log(retVal2 * retVal3) / retVal1));

            padding = 0;
            index = 0;
            halfLength = maxFftLength / 2;
            totalLength = length;
            flag = 0;

            // When more points are asked for than half the FFT length, only halfLength bins are
            // converted, and they are centred in the output. Example: length 1200 and maxFftLength
            // 2000 give halfLength 1000 and padding 100. The bins land in output[100..1099], and
            // entries 0..99 and 1100..1199 become −32768.
            if (halfLength < length)
            {
            	// If we are zoomed, we need to limit this.
            	padding = (int) ((totalLength - halfLength) / 2);
            	length = halfLength;
            	flag = 1;
            }

            // This loop does not stop at real.Length, so offset + length (after any zoom cut) must
            // not exceed the input arrays.
            for (i = offset; i < offset + length; i++)
            {
            	index = i - offset + padding;
                A = (double)real[i];
                B = (double)imag[i];
                C = A * A + B * B;

                // Zero power would make the log −∞, so those bins get a fixed −200 dB instead.
                if (0.0 == C)
                {
                	output[index] = (float) - 200;
                }
                else
                {
                	output[index] = (float) ( (double) ((10.0 * System.Math.Log(C) / (retVal1)) - den3) );
                }
            }

            if (flag == 1)
            {
                for (i = 0; i < padding; ++i)
                {
                    output[i] = (float) - 32768;
                }
                for (i = length + padding; i < totalLength; ++i)
                {
                    output[i] = (float) - 32768;
                }
            }
            return output;
        }

        private float[] realMagnitude(float[] real, float[] imag, int offset, int length)
        {
        	int i = 0;
        	float[] output = new float[length];
        	int len = offset + length;
        	if (len > real.Length)
        	{
        		len = real.Length;
        	}
        	for (i = offset; i < len; i++)
        	{
        		output[i - offset] = (float) real[i];
        	}
        	return output;
        }
        
        public virtual void setDbRef(double newValue)
        {
            dbRef = newValue;
            return ;
        }
        
        /// <summary>
        /// Only the exact lowercase "dbm" changes anything, resetting dbRef to 1.0; any other
        /// string leaves dbRef as it is.
        /// </summary>
        public virtual void setDbRef(System.String toWhat)
        {
            if (toWhat.Equals("dbm"))
            {
                dbRef = 1.0;
            }
            return ;
        }
    }
}
