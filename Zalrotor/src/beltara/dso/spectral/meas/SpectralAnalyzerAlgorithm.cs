using System;
using beltara.api.tds.waveform;

namespace beltara.dso.spectral.meas
{
	/// <summary> The new SpectralAnalyzerAlgorithm base class that all future instrument models can
	/// build upon to create their own spectral analyzer algorithm object.
	/// </summary>
	public abstract class SpectralAnalyzerAlgorithm
	{
		/// <summary>
		/// Gate width, position and RBW are only stored here; subclasses decide what they mean.
		/// </summary>
		private double gateWidth = 1.0;
		private double gatePosition = 0.0;
		private int gatePositionInSamples = 0;
		
		/// <summary>
		/// FftAlgorithm keeps its own field and overrides both accessors, so that value and this
		/// one are separate.
		/// </summary>
		private double numberOfDisplayColumns = 500.0;
		
		private double sampleRate = 1.0;
		private double centerFreq = 1.0;
		private double freqSpan = 1.0;
		private System.String errorMessage = "";
		private System.String valueUnits = "";
		private double resolutionBandwidth;
		
		private System.String name = "spectralAnalyzer1";
		private int numAverages = 1;
		private int maxNumAvg = 150;
		private int minNumAvg = 1;
		private int resolutionNumAvg = 1;
		
		protected internal double pi = 3.141592653589793;
		protected internal double twoPi = 6.283185307179586;
		
		protected internal float[] realX;
		protected internal float[] imagX;
		
		
		private System.String differentiateState = "Off";
		private System.String source = "Ch1";
		private double gateWidthInSamples = 500;
		/// <summary>
		/// The arguments are averageResolution, then minNumAvg, then maxNumAvg, and the
		/// averageResolution value goes into ResolutionNumAvg.
		/// </summary>
		public SpectralAnalyzerAlgorithm(System.String aName, int maxFFTSize, int averageResolution, int minNumAvg, int maxNumAvg)
		{
			// The imaginary buffer is allocated before initialize, since the FFT path fills it
			// with zero-padded input up to maxFFTSize.
			setImagX(new float[maxFFTSize]);
			initialize(aName, maxFFTSize);
			
			// These assignments go through the virtual setters after initialize has already run.
			MinNumAvg = minNumAvg;
			MaxNumAvg = maxNumAvg;
			ResolutionNumAvg = averageResolution;
		}
		
		/// <summary>
		/// Only the exact string "On" turns differentiation on; any other value leaves the data
		/// unchanged.
		/// </summary>
		public virtual void  differentiateSource(ShortWaveform aWfm)
		{
			
			// we need to differentiate the source before we do
			// the spectral transform if it is on
			if (DifferentiateState.Equals("On"))
			{
				// differentiate the source
				// we don't mind if the diff overflows, as 
				// long as it does so in a known way.
				// To do this, we accumulate the carry or overflow
				// and use it in the next pass.
				short[] wfm = aWfm.data;
				int diff; // diff of 2 points
				int over = 0; // accumlated overflow
				int j;
				// Replaces each sample with the difference to the next one, in place and moving
				// forward, so wfm[j + 1] is still the original when it is read.
				for (j = 0; j < wfm.Length - 1; j++)
				{
					// Overflow beyond ±32767 is carried into the next difference. Example: a
					// difference of 40000 stores 32767 and carries 7233.
					diff = over + wfm[j + 1] - wfm[j];
					if (diff > 32767)
					{
						over = diff - 32767;
						diff = 32767;
					}
					else if (diff < - 32767)
					{
						over = diff + 32767;
						diff = - 32767;
					}
					else
					{
						over = 0;
					}
					wfm[j] = (short) diff;
				}
				// The last sample has no next point, so it is set to 0; any carry still pending is
				// discarded. An empty array throws here.
				wfm[j] = 0;
			}
		}
		
		/// <summary> Computes the spectrum of a Waveform object.
		/// 
		/// 
		/// </summary>
		/// <param name="wfm">- the Waveform object
		/// 
		/// </param>
		public abstract void  execute(ShortWaveform wfm, WindowSelector w);
		
		/// <summary>
		/// The properties below only store and return values; none of them check range or
		/// consistency.
		/// </summary>
		virtual public double CenterFreq
		{
			get
			{
				return centerFreq;
			}
			
			set
			{
				centerFreq = value;
			}
		}
		virtual public System.String DifferentiateState
		{
			get
			{
				return differentiateState;
			}
			
			set
			{
				differentiateState = value;
			}
		}
		virtual public System.String ErrorMessage
		{
			get
			{
				return errorMessage;
			}
			
			set
			{
				errorMessage = value;
			}
		}
		virtual public double FreqSpan
		{
			get
			{
				return freqSpan;
			}
			
			set
			{
				freqSpan = value;
			}
		}
		virtual public double GatePosition
		{
			get
			{
				return gatePosition;
			}
			
			set
			{
				gatePosition = value;
			}
		}
		virtual public int GatePositionInSamples
		{
			get
			{
				return gatePositionInSamples;
			}
			
			set
			{
				gatePositionInSamples = value;
			}
		}
		virtual public double GateWidth
		{
			get
			{
				return gateWidth;
			}
			
			set
			{
				gateWidth = value;
			}
		}
		virtual public double GateWidthInSamples
		{
			get
			{
				return gateWidthInSamples;
			}
			
			set
			{
				gateWidthInSamples = value;
			}
		}
		/// <summary> Gets the maximum number of averages for the spectrum.</summary>
		virtual public int MaxNumAvg
		{
			get
			{
				return maxNumAvg;
			}
			
			set
			{
				maxNumAvg = value;
			}
		}
		/// <summary> Gets the minimum number of averages for the spectrum.</summary>
		virtual public int MinNumAvg
		{
			get
			{
				return minNumAvg;
			}
			
			set
			{
				minNumAvg = value;
			}
		}
		virtual public System.String Name
		{
			get
			{
				return name;
			}
			
			set
			{
				name = value;
			}
		}
		virtual public int NumAverages
		{
			get
			{
				return numAverages;
			}
			
			set
			{
				numAverages = value;
			}
		}
		virtual public double ResolutionBandwidth
		{
			get
			{
				return resolutionBandwidth;
			}
			
			set
			{
				resolutionBandwidth = value;
			}
		}
		virtual public int ResolutionNumAvg
		{
			get
			{
				return resolutionNumAvg;
			}
			
			set
			{
				resolutionNumAvg = value;
			}
		}
		virtual public double SampleRate
		{
			get
			{
				return sampleRate;
			}
			
			set
			{
				sampleRate = value;
			}
		}

		virtual public System.String Source
		{
			get
			{
				return source;
			}
			
			set
			{
				source = value;
			}
		}

		virtual public System.String ValueUnits
		{
			get
			{
				return valueUnits;
			}
			
			set
			{
				valueUnits = value;
			}
		}
		
		/// <summary>
		/// The event args are created and then dropped, so no listener is ever notified.
		/// </summary>
		virtual public void  firePropertyChange(System.String propertyName, System.Object oldValue, System.Object newValue)
		{
			SupportClass.PropertyChangingEventArgs evt = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
		}
		
		/// <summary> Get the array of imaginary spectral quantities.
		/// </summary>
		public virtual float[] getImagX()
		{
			return imagX;
		}

		/// <summary>Get the number of display columns. </summary>
		/// <returns> the number of display columns.
		/// </returns>
		public virtual double getNumberOfDisplayColumns()
		{
			return numberOfDisplayColumns;
		}
		/// <summary> Get the array of realspectral quantities.
		/// 
		/// </summary>
		public virtual float[] getRealX()
		{
			return realX;
		}
		
		/// <summary> Initialize with specified name, and size.
		/// 
		/// </summary>
		protected internal virtual void  initialize(System.String aName, int aSize)
		{
			// Sets only the name; aSize is ignored here.
			Name = aName;
		}
		
		/// <summary> Set the array of imaginary spectral quantities.
		/// 
		/// </summary>
		protected internal virtual void  setImagX(float[] newValue)
		{
			imagX = newValue;
		}
		
		/// <summary> Set the number of display columns. 
		/// 
		/// </summary>
		/// <param name=" newValue">the number of display columns.
		/// 
		/// </param>
		public virtual void  setNumberOfDisplayColumns(double newValue)
		{
			numberOfDisplayColumns = newValue;
		}

		/// <summary> Set the array of realspectral quantities.
		/// 
		/// </summary>
		protected internal virtual void  setRealX(float[] newValue)
		{
			realX = newValue;
		}
	}
}
