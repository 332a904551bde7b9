/*
 * Turns a window of complex FFT bins into display counts for phase, group delay or the imaginary
 * part. For phase units, execute first negates every other bin and takes atan2 of each bin,
 * setting bins whose power is at or below PhaseSuppressThreshold to 0. It may then unwrap across
 * the spectrum and may differentiate into group delay. Finally phaseScaleTds maps the values to
 * counts clamped at ±32767. The phase path rewrites the caller's real and imag arrays in place, so
 * afterwards they no longer hold the spectrum.
 */
using System;

namespace beltara.dso.spectral.meas
{
	public class SpectralPhaseScaler
	{
        public virtual double DbRef
        {
        	get{
        		return dbRef;
        	}
        	set{
        		dbRef = value;
        	}
        	
        }
        
        
        public virtual double FrequencyInterval
        {
        	get{
        		return frequencyInterval;
        	}
        	set{
        		frequencyInterval = value;
        	}
        }
        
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
        
        public virtual double InterpRatio
        {
        	get{
        		return interpRatio;
        	}
        	set{
        		interpRatio = value;
        	}
        }
        
        public virtual double PhaseOffset
        {
        	get{
        		return phaseOffset;
        	}
        	set{
        		phaseOffset = value;
        	}
        }
        
        public virtual double PhaseScale
        {
        	get{
        		return phaseScale;
        	}
        	set{
        		phaseScale = value;
        	}
        }
        
        private string phaseState = "Off";
        
        public virtual string PhaseState
        {
        	get{
        		return phaseState;
        	}
        	set{
        		phaseState = value;
        	}
        }
        
        private string valueUnits = "Deg";
        
        /// <summary>
        /// The getter does not return the stored value. The setter takes a level t in dB (default
        /// −35), and the getter turns it into a linear power limit,
        /// 10^(t/10)·2·DbRef²/InterpRatio²; with −35, DbRef 1 and ratio 1 that is about 6.3e−4.
        /// This is the power at which SpectralMagnitudeScaler's log value plus its interpolation
        /// gain equals t.
        /// </summary>
        public virtual double PhaseSuppressThreshold
        {
        	get{
                
                double logArgument = System.Math.Log(10);

                double stuff = 2.0 * System.Math.Log(InterpRatio);

                double foo = 0.1 * phaseSuppressThreshold * logArgument + 2.0 * System.Math.Log(1.414213562373095 * DbRef) - stuff;

                return System.Math.Pow(2.718281828459045, foo);

        	}
        	set{
        		phaseSuppressThreshold = value;
        	}
        }
        
        
        private double phaseScale = 1.0, phaseOffset = 0, phaseSuppressThreshold = - 35;
        
        private string unwrapState = "Off";
        
        public virtual string UnwrapState
        {
        	get{
        		return unwrapState;
        	}
        	set{
        		unwrapState = value;
        	}
        }
        
        public virtual string ValueUnits
        {
        	get{
        		return valueUnits;
        	}
        	set{
        		valueUnits = value;
        	}
        }
        
        protected internal double pi = 3.141592653589793;
        protected internal double twoPi = 6.283185307179586;

        private double horzOffset = 0.0;

        private double horzScale = 1.0;

        private double dbRef = 1.0;

        private double frequencyInterval = 1.0;

        private double interpRatio = 1.0;
        
        public SpectralPhaseScaler()
        {
        }

        /// <summary>
        /// Overwrites real[j] with atan2(imag, real)·k, so k = 1 yields radians in (−π, π], and
        /// returns the same array. The end index is offset plus the length argument, clamped to
        /// real.Length. Bins whose power re² + im² is at or below the threshold get 0 instead of an
        /// angle.
        /// </summary>
        protected internal virtual float[] computePhase(float[] real, float[] imag, int offset, int length, double k)
        {
        	double A = 0.0;
        	double B = 0.0;
        	double C = 0.0;
        	double thresh = PhaseSuppressThreshold;
        	int len = offset + length;
        	if (len > real.Length)
        	{
        		len = real.Length;
        	}
        	for (int j = offset; j < len; j++)
        	{
        		A = real[j];
        		B = imag[j];
        		C = A * A + B * B;
        		if (C <= thresh)
        		{
        			real[j] = (float) 0;
        		}
        		else
        		{
        			real[j] = (float) ( (double) (System.Math.Atan2(B, A) * k) );
        		}
        	}
        	return real;
        }
        
        public virtual float[] execute(float[] real, float[] imag, int offset, int length, double interpRatio)
        {
        	// For "Deg", "Degrees" and "Group Delay", k = 360/2π ≈ 57.3 turns radians into
        	// degrees; any other unit string keeps radians. InterpRatio is set first because the
        	// threshold read in computePhase depends on it. The "Imag" branch leaves the input
        	// arrays unchanged.
        	double k = 1.0;
        	float[] Value = new float[length];
        	InterpRatio = interpRatio;
        	if (ValueUnits.Equals("Imag"))
        	{
        		Value = imagMagnitude(real, imag, offset, length);
        	}
        	else
        	{
        		if (ValueUnits.Equals("Deg") || ValueUnits.Equals("Degrees") || ValueUnits.Equals("Group Delay"))
        		{
        			k = 360.0 / twoPi;
        		}
        		else
        		{
        			k = 1.0;
        		}
        		Value = phase(real, imag, offset, length, k);
        	}
        	// Both branches produce a fresh array of length entries, which phaseScaleTds scales in
        	// place and returns.
        	Value = phaseScaleTds(Value, length);
        	return Value;
        }
        
        /// <summary>
        /// There is no bound check here, so offset + length must not exceed imag.Length or indexing
        /// throws.
        /// </summary>
        private float[] imagMagnitude(float[] real, float[] imag, int offset, int length)
        {
        	int j = 0;
        	float[] output = new float[length];
        	for (j = offset; j < offset + length; j++)
        	{
        		output[j - offset] = imag[j];
        	}

        	return output;
        }

        /// <summary> 
        /// </summary>
        /// <param name="real">
        /// </param>
        /// <param name="imag">
        /// </param>
        /// <param name="offset">
        /// </param>
        /// <param name="length">
        /// </param>
        public virtual void  moveZeroPhaseRefTo50Percent(float[] real, float[] imag, int offset, int length)
        {
        	// The goal is to move the zero frequency point to the center (50%) of the FFT.
        	int stuff = offset / 2;
        	// stuff becomes offset mod 2, and an even offset is raised by one, so negation always
        	// falls on odd absolute indices: offset 4 starts at 5 and offset 3 stays 3. Negating
        	// every odd bin is the frequency-domain form of a circular shift by half the record,
        	// putting the phase reference at the record's midpoint. The end of the range is
        	// computed from the raised offset and clamped to real.Length.
        	stuff = offset - 2 * stuff;
        	if (stuff == 0)
        	{
        		offset++;
        	}
        	
        	int length_Renamed = offset + length;
        	if (length_Renamed > real.Length)
        	{
        		length_Renamed = real.Length;
        	}

        	for (int i = offset; i < length_Renamed; i += 2)
        	{
        		real[i] = (float) - real[i];
        		imag[i] = (float) - imag[i];
        	}
        }

        private float[] phase(float[] real, float[] imag, int offset, int length, double k)
        {
        	int j = 0;
        	float[] output = new float[length];
        	
        	// Unwrapping runs from bin 0 up to offset + length, so the 2π·k corrections that reach
        	// the window include every jump before it. The sign flips there start at bin 1, the
        	// first odd bin.
        	if (UnwrapState.Equals("On") || ValueUnits.Equals("Group Delay"))
        	{
        		// Special case. We must move the zero frequency point so that it
        		// is never exactly zero. This is because we add a little bit
        		// to the imag value in phaseUnwrap.
        		moveZeroPhaseRefTo50Percent(real, imag, 1, offset + length);
        		real = computePhase(real, imag, 0, offset + length, k);
        		phaseUnwrap(real, offset + length, k);
        	}
        	else
        	{
        		moveZeroPhaseRefTo50Percent(real, imag, offset, length);
        		real = computePhase(real, imag, offset, offset + length, k);
        	}
        

        	double retVal1;
        	retVal1 = FrequencyInterval;
        	
        	// Group delay is the difference of adjacent phase values divided by FrequencyInterval;
        	// phases 10 and 12 with an interval of 1000 give 0.002. The last entry has no next bin
        	// and copies its neighbour, so length must be at least 2 or output[−1] is read.
        	if (ValueUnits.Equals("Group Delay"))
        	{
        		for (j = 0; j < length - 1; j++)
        		{
        			output[j] = (float) ((real[j + offset + 1] - real[j + offset]) / retVal1);
        		}
        		output[j] = output[j - 1];
        	}
        	else
        	{
        		// Output entries whose source index is beyond real.Length stay 0.
        		int len = offset + length;
        		if (len > real.Length)
        		{
        			len = real.Length;
        		}
        		for (j = offset; j < len; j++)
        		{
        			output[j - offset] = real[j];
        		}
        	}
        	return output;
        }

        /// <summary> 
        /// </summary>
        /// <param name="phase">
        /// </param>
        /// <param name="length">
        /// </param>
        protected internal virtual float[] phaseScaleTds(float[] phase, int length)
        {
        	// Counts per unit are 6400 / PhaseScale; PhaseScale 90 gives about 71.1 counts per
        	// degree, so 45 becomes 3200. The cast to int truncates toward zero before the ±32767
        	// clamp. The array is scaled in place, and length must not exceed phase.Length.
        	double temp = 0;
        	
        	// 128 level per major division, times 5 divisions gives 640. Times 10( for range) gives 6400
        	double gain = 6400.0 / PhaseScale;
        	double offset1 = PhaseOffset * gain;
        	for (int i = 0; i < length; i++)
        	{
        		temp = (int) (phase[i] * gain + offset1);
        		if (temp > + 32767)
        		{
        			temp = + 32767;
        		}
        		if (temp < - 32767)
        		{
        			temp = - 32767;
        		}
        		phase[i] = (float) temp;
        	}
        	
        	return phase;
        }
        
        /// <summary> 
        /// </summary>
        /// <param name="phase">
        /// </param>
        /// <param name="length">
        /// </param>
        private float[] phaseUnwrap(float[] phase, int length, double k)
        {
        	// nn2 is the running correction added to every later bin, and nn1 carries the
        	// corrected value of the next bin. delta compares raw neighbours, because phase[jy] is
        	// overwritten only after it is read. A drop of more than π·k adds 2π·k, and a rise of
        	// more than π·k subtracts it. In degrees, 170 followed by −170 gives delta 340 > 180,
        	// so nn2 becomes 360 and the second bin is written as 190.
        	double nn1 = phase[0];
        	double nn2 = 0.0;
        	double delta = 0;
        	int end = length - 1;
        	int jy = 0;
        	double twoPiKilos = twoPi * k;
        	double piKilos = pi * k;
        	for (jy = 0; jy < length - 1; jy++)
        	{
        		if (end == 0)
        		{
        			delta = 0.0;
        		}
        		else
        		{
        			delta = (double) (phase[jy] - phase[jy + 1]);
        		}
        		
        		if (delta > piKilos)
        		{
        			nn2 += twoPiKilos;
        		}
        		else if (delta < - piKilos)
        		{
        			nn2 -= twoPiKilos;
        		}
        		phase[jy] = (float) nn1;
        		nn1 = (double) (nn2 + phase[jy + 1]);
        	}
        	// The loop stops one short, so the last corrected value is stored here; with length 1
        	// only phase[0] is written back.
        	phase[jy] = (float) nn1;
        	return phase;
        }
    }
}
