/*
 * Computes coefficients for a cascade of second-order IIR sections from the cutoff, SampleRate,
 * FilterOrder and the Lowpass/Highpass type, then filters a ShortWaveform in place with them.
 * computeFilter fills B with two feedback terms per section, stores the numerator gains shared by
 * all sections through setA0/setA1/setA2, and keeps each section's c and c3 in
 * FilterPoleLocations. IIRBiquadCononicalFilter reads these back through B and getA0..getA2, so
 * they must be computed before execute is called.
 */
using System;
using beltara.api.tds.waveform;
namespace beltara.dso.meas.utilities
{
public class FilterIIRButterworth:FilterIIRBesselThompson
{
	/// <summary>
	/// Holds c and c3 for each section, at even and odd indices, as written by computeFilter.
	/// </summary>
	public virtual double[] FilterPoleLocations
	{
		set
		{
			filterPoleLocations = value;
		}
		
		get
		{
			return filterPoleLocations;
		}
		
	}
	/// <summary>
	/// The numerator gains used by every section; the get and set overrides below read and write
	/// these fields, and computeFilter also uses A2 as scratch for the squared tangent before
	/// setting it to 1.
	/// </summary>
	private double A0 = 0;
	private double A1 = 0;
	private double A2 = 0;
	private double[] filterPoleLocations = new double[20];
	
	public FilterIIRButterworth(System.String aName, System.String aType, double freq, System.String aSlope, System.String aTarget):base(aName, aType, freq, aSlope, aTarget)
	{
	}
	
	protected internal override void  computeFilter()
	{
		double sampleInterval = SampleRate;
		double fo = CutoffFreq;
		double N = FilterOrder;
		System.String type = Type;

		// For Highpass the cutoff is reflected about half of SampleRate: with SampleRate 1000 and
		// cutoff 100, fo becomes 400. That lowpass design is then turned into a highpass by the
		// sign changes below.
		if (type.ToUpper().Equals("Highpass".ToUpper()))
		{
			//adding  fold over frequency
			fo = 0.5 * sampleInterval - fo;
		}
		// Twenty slots allow at most ten sections, which means a FilterOrder of at most 20.
		double[] coefficients = new double[20];
		double[] kc = new double[20];
		double c = 0;
		double d = 0;
		double a = 0;
		double b = 0;
		double wc = 0;
		double tangent = 0;
		double c2 = 0;
		double c3 = 0;
		double temp = fo / sampleInterval;
		double krace;
		double ft = 0;
		double w3db = 0;
		double k1 = 0;
		int y = 0;

		double[] a1 = {991.039, - 953.54, 337.068, - 53.618, 4.834, - 0.087};

		// ft is a fifth-degree polynomial in the normalized cutoff fo/SampleRate, built from the
		// a1 table; every section uses the tangent of pi*ft.
		ft = a1[0] * System.Math.Pow(temp, 5) + a1[1] * System.Math.Pow(temp, 4) + a1[2] * System.Math.Pow(temp, 3) + a1[3] * System.Math.Pow(temp, 2) + a1[4] * temp + a1[5];
		w3db = 3 * N / 2 - 1;
		k1 = N;
		// There is one pass per section, from N up to 3N/2-1: N=4 gives a=4 and a=5, two sections
		// that fill coefficients[0..3].
		for (a = k1; a <= w3db; a++)
		{
			b = 2 * a + 1;
			// This is the angle (2a+1)*pi/(2N) of the section's pole pair.
			b = b / (2 * N) * pi;
			wc = pi * ft;
			tangent = (System.Math.Tan(wc));
			A2 = tangent * tangent;
			d = 2 * (tangent);
			c2 = 1 - d * System.Math.Cos(b) + A2;
			c = (1 - A2) / c2;
			c3 = d * System.Math.Sin(b) / c2;
			// With t the tangent, the section's feedback terms are -2c and c²+c3², where
			// c=(1-t²)/(1-2t·cos b+t²) and c3=2t·sin b over the same divisor.
			coefficients[y] = - 2 * c;
			coefficients[y + 1] = c * c + c3 * c3;

			if (type.ToUpper().Equals("Highpass".ToUpper()))
			{
				coefficients[y] = -coefficients[y];
			}

			kc[y] = c;
			kc[y + 1] = c3;
			y = y + 2;
		}

		// Each section's numerator is 1 + A1·z^-1 + A2·z^-2 with A1=2 and A2=1, so its coefficient
		// sum is 4.
		A0 = 1;
		y = 0;
		A1 = 2;
		A2 = 1;
		krace = N / 2;
		double s = 0;
		for (a = 1; a <= krace; a++)
		{
			// Both branches give s=-2c, because Highpass already negated coefficients[y]; each
			// section multiplies A0 by 4/(1-2c+c²+c3²).
			s = coefficients[y] * - 1;
			if (type.ToUpper().Equals("Lowpass".ToUpper()))
			{
				s = coefficients[y];
			}
			A0 = A0 * (1 + A1 + A2) / (1 + s + coefficients[y + 1]);
			y = y + 2;
		}
		// The stored A0 is the reciprocal of that product, which scales the cascade to unity gain
		// at DC for Lowpass and at the Nyquist frequency for Highpass, where the numerator
		// 1-2z^-1+z^-2 also sums to 4.
		setA0(1 / (double)A0);
		setA2(1);
		setA1(- 2);
		if (type.ToUpper().Equals("Lowpass".ToUpper()))
		{
			setA1(2);
		}

		B = coefficients;
		FilterPoleLocations = kc;
	}
	
	/// <summary>
	/// Forwards to the three-argument overload, with x as the destination and the current
	/// FilterSourceType.
	/// </summary>
	public override beltara.api.tds.waveform.ShortWaveform execute(beltara.api.tds.waveform.ShortWaveform x, beltara.api.tds.waveform.ShortWaveform aDestination)
	{
		return execute(x, x, FilterSourceType);
	}
	public override beltara.api.tds.waveform.ShortWaveform execute(beltara.api.tds.waveform.ShortWaveform x, beltara.api.tds.waveform.ShortWaveform aDestinationWaveform, System.String aFilterSourceType)
	{
		int f;
		
		double n = FilterOrder;

		// Each pass runs the whole cascade inside IIRBiquadCononicalFilter, so the filter is
		// applied once.
		for (f = 0; f < n && f < 2; f = f + 2)
		{
			x = IIRBiquadCononicalFilter(x);
		}
		return x;
	}
	public override double getA0()
	{
		return A0;
	}
	
	public override double getA1()
	{
		return A1;
	}
	
	public override double getA2()
	{
		return A2;
	}

	/// <summary>
	/// This fixed two-section variant uses only B[0..3] and applies A0 at the first section's input
	/// instead of the output. It shifts the output 4 samples earlier, so the last 4 samples keep
	/// their input values.
	/// </summary>
	internal virtual ShortWaveform IIRBiquadCononical4Filter(ShortWaveform x)
	{
		double[] B = this.B;
		int x_start = 4;
		int loop, x_length;
		double In_n = 0, In_n_minus_one = 0, In_n_minus_two = 0, testVar = 0, Out_n_A_minus_one = 0, Out_n_A_minus_two = 0;
		double B1, B2, b3, B4;
		B1 = B[0];
		B2 = B[1];
		b3 = B[2];
		B4 = B[3];

		double A0 = this.getA0();
		double A1 = this.getA1();
		double A2 = this.getA2();
		x_length = x.Length;


		for (loop = x_start; loop < x_length; loop++)
		{
			In_n = A0 * x.data[loop] - B1 * In_n_minus_one - B2 * In_n_minus_two;
			testVar = In_n + A1 * In_n_minus_one + A2 * In_n_minus_two;
			In_n_minus_two = In_n_minus_one;
			In_n_minus_one = In_n;

			In_n = testVar - b3 * Out_n_A_minus_one - B4 * Out_n_A_minus_two;
			testVar = In_n + A1 * Out_n_A_minus_one + A2 * Out_n_A_minus_two;

			Out_n_A_minus_two = Out_n_A_minus_one;
			Out_n_A_minus_one = In_n;

			// Writing behind the read position means the in-place update never overwrites input
			// that is still to be read.
			x.data[loop - x_start] = ((short) testVar);

		}
		return x;
	}

	/// <summary>
	/// A direct-form II cascade of FilterOrder/2 sections, each with its two delay states in
	/// curSample.
	/// </summary>
	internal virtual ShortWaveform IIRBiquadCononicalFilter(ShortWaveform x)
	{
		double[] B = this.B;
		double[] curSample = new double[20];
		int filterOrder = (int)FilterOrder;
		int j, loop, x_length;
		double t, out_n;
		double A0 = getA0();
		double A1 = getA1();
		double A2 = getA2();
		x_length = x.Length;
		// The loop starts at filterOrder and writes to j-filterOrder, so the output moves
		// filterOrder samples earlier. The first filterOrder inputs never enter the filter, and
		// the last filterOrder samples keep their input values; for order 4 and length 100, inputs
		// 4..99 become outputs 0..95.
		for (j = filterOrder; j < x_length; j++)
		{
			out_n = x.data[j];
			for (loop = 0; loop < filterOrder; loop = loop + 2)
			{
				t = out_n - B[loop] * curSample[loop] - B[loop + 1] * curSample[loop + 1];
				out_n = t + A1 * curSample[loop] + A2 * curSample[loop + 1];
				curSample[loop + 1] = curSample[loop];
				curSample[loop] = t;
			}
			// A0 is applied once, to the cascade output, and the cast to short drops the fraction.
			x.data[j - filterOrder] = (short)(A0 * out_n);
		}
		return x;
	}
	

	public override void  setA0(double newValue)
	{
		A0 = newValue;
	}
	public override void  setA1(double newValue)
	{
		A1 = newValue;
	}
	public override void  setA2(double newValue)
	{
		A2 = newValue;
	}
}
}
