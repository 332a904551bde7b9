/*
 * Prepares gated waveform records for a transform and derives the span, output bin range and
 * resolution bandwidth used to show the result. The base constructor calls the overridden
 * initialize to set nSpan. The constructor then fills the window table, picks the Gaussian window
 * and computes the RBW from it, and computeRBW depends on that order. Each execute runs the window
 * selector and centres the samples inside the imaginary array with zero padding, scaling raw
 * samples and applying the window unless it is rectangular. scrambleTheData then moves the samples
 * into the real array in mixed-radix (5 and 2) digit-reversed order and clears the imaginary
 * array. The compute* helpers read SampleRate, FreqSpan, CenterFreq and the display column count
 * shared with the base class.
 */
using System;
using beltara.api.tds.waveform;

namespace beltara.dso.spectral.meas
{
	public abstract class FftAlgorithm:SpectralAnalyzerAlgorithm
	{
		private double aP;
		private Window spectralWindow;
		/// <summary>
		/// Candidate FFT lengths, scanned in order by computeFFTInputLength; they need at least one
		/// entry before setFftLength is called.
		/// </summary>
		private double[] validFftLengths;
		
		/// <summary>
		/// When set through setFftLength this is either a ValidFftLengths entry or maxFFTLength,
		/// whichever is smaller.
		/// </summary>
		private int fftLength;
		protected internal double freqSpan = 1.0;
		/// <summary>
		/// Span as a fraction of the Nyquist frequency, written by initialize; after construction
		/// it is 2.0, from the base defaults FreqSpan 1.0 and SampleRate 1.0.
		/// </summary>
		private double nSpan = 1.0;
		
		private double interpolationRatio = 1.0;
		private int maxFFTLength = 50000;
		private double windowBinWidth = 1.0;
		private int outputIndex = 0;
		private int outputLength = 10;
		/// <summary>
		/// Separate from the base class's private column count; because the getter and setter are
		/// overridden, every caller of getNumberOfDisplayColumns reads this copy.
		/// </summary>
		private double numberOfDisplayColumns = 500.0;
		/// <summary>
		/// Bin spacing in hertz, recomputed as SampleRate over the FFT length at the end of each
		/// execute.
		/// </summary>
		private double frequencyInterval = 1.0;
		
		// Window objects, keyed by window name.
		private System.Collections.Hashtable windowObjectsHashtable;
		
		/// <summary>
		/// Field initializers of this class (such as maxFFTLength 50000) run before the base
		/// constructor, so the initialize override it calls already sees them.
		/// </summary>
		public FftAlgorithm(System.String aName, int maxFFTSize, int averageResolution, int minNumAvg, int maxNumAvg):base(aName, maxFFTSize, averageResolution, minNumAvg, maxNumAvg)
		{
			windowObjectsInitialize();
			// Replaces the 50000 default; setFftLength clamps every chosen length to this value.
			MaxFFTLength = maxFFTSize;
			// Selecting a window here guarantees SpectralWindow is non-null when computeRBW runs
			// on the next line.
			windowSelector("Gaussian", 500);
			// With the base defaults SampleRate 1.0 and GateWidth 1.0, the initial RBW equals the
			// Gaussian window's RbwInBins.
			ResolutionBandwidth = computeRBW();
		}
		
		virtual protected internal double AP
		{
			get
			{
				return aP;
			}
			
			set
			{
				aP = value;
			}
		}
		
		virtual public double FrequencyInterval
		{
			get
			{
				return frequencyInterval;
			}
			
			set
			{
				frequencyInterval = value;
			}
		}
		
		
		virtual public double InterpolationRatio
		{
			get
			{
				return interpolationRatio;
			}
			
			set
			{
				interpolationRatio = value;
			}
		}
		
		virtual public int MaxFFTLength
		{
			get
			{
				return maxFFTLength;
			}
			
			set
			{
				maxFFTLength = value;
			}
		}
		
		virtual public int OutputIndex
		{
			get
			{
				return outputIndex;
			}
			
			set
			{
				outputIndex = value;
			}
		}
		
		virtual public int OutputLength
		{
			get
			{
				return outputLength;
			}
			
			set
			{
				outputLength = value;
			}
		}
		
		virtual public Window SpectralWindow
		{
			get
			{
				return spectralWindow;
			}
			
			set
			{
				spectralWindow = value;
			}
		}
		
		virtual protected internal double[] ValidFftLengths
		{
			get
			{
				return validFftLengths;
			}
			
			set
			{
				validFftLengths = value;
			}
		}
		
		virtual public double WindowBinWidth
		{
			get
			{
				return windowBinWidth;
			}
			
			set
			{
				windowBinWidth = value;
			}
		}

		virtual protected internal System.Collections.Hashtable WindowObjectsHashtable
		{
			get
			{
				return windowObjectsHashtable;
			}
			
			set
			{
				windowObjectsHashtable = value;
			}
		}

		/// <summary>
		/// Turns the span into bins (2·span/sampleRate × nfft/2) and returns the frequency of bin
		/// P, or of bin P + nc when the bins past P reach nc. For example, span 1 MHz, rate 10 MHz,
		/// nfft 1000 and P 100 give 100 bins, and 100 − 100 = 0 &lt; 500 columns, so the result is
		/// 100 × 10 MHz / 1000 = 1 MHz. The numberOfDisplayColumns parameter shadows the field.
		/// </summary>
		public virtual double computeActualSpan(double span, double numberOfDisplayColumns, double fftLength, double sampleRate, double P)
		{
			double actualSpan = 1.0;
			double nc = numberOfDisplayColumns;
			double nfft = (double) fftLength;
			
			span = ((2.0 * span) / sampleRate);
			
			//if the span in bins past the output index falls within
			//the number of display columns, use the output index alone;
			//otherwise add the number of display columns.

			if ((span * (nfft / 2.0) - P) < nc)
			{
				actualSpan = (2.0 / nfft) * P;
			}
			else 
			{
				actualSpan = (2.0 / nfft) * (P + nc);
			}

			// (2/nfft)·bin·sampleRate/2 simplifies to bin × sampleRate / nfft, the bin's frequency
			// in hertz.
			return (actualSpan * sampleRate / 2.0);
		}
		
		/// <summary> Compute the length of the FFT input
		/// 
		/// </summary>
		public virtual int computeFFTInputLength(double interpRatio, double gateWidth)
		{
			// The target is interpRatio × gateWidth. The scan returns the first ValidFftLengths
			// entry that reaches the target or MaxFFTLength, or the last entry if none does; for
			// example, entries 1000, 2000, 5000 with ratio 1.2 and gate 1500 give target 1800 and
			// return 2000.
			double aNumber = interpRatio * gateWidth;
			double valid = (double) 0;
			double[] validLengths = ValidFftLengths;
			int mfl = MaxFFTLength;
			
			/* Initialize to -1 so that arrays length gets checked. Otherwise, you have an extra
			processing step that really doesn't need to be there.
			*/
			int i = - 1;
			// If every entry is too small, i stops at the last index and that entry is returned.
			while ((i < validLengths.Length - 1) && (valid < aNumber) && (valid < mfl))
			{
				i++;
				valid = validLengths[i];
			}
			
			// An empty ValidFftLengths leaves i at -1, so this index throws.
			return (int) validLengths[i];
		}
		
		/// <summary>
		/// nRequested is the number of samples across the requested span, and rounding it up to a
		/// multiple of nc keeps the ratio at 1 or above. For example, span 1 MHz, gate 1000 samples
		/// and rate 10 MHz give 100, which rounds to 500 for nc 500, so the ratio is 5; a zero span
		/// yields 0/0, which is NaN.
		/// </summary>
		public virtual double computeInterpolationRatio(double requestedSpan, double gateWidthInSamples, double sampleRate, double nc)
		{
			double nRequested = (requestedSpan * gateWidthInSamples) / sampleRate;
			double nInterpolated = Math.Ceiling(nRequested / nc) * nc;
			return nInterpolated / nRequested;
		}

		/// <summary>
		/// Sets the first displayed bin (OutputIndex) and the bin count (OutputLength) from
		/// CenterFreq and FreqSpan. For example, rate 10 MHz and Nfft 1000 give df 10 kHz; span 4
		/// MHz is 400 bins and centre 2.5 MHz is bin 250, so P is 50. The 400 bins round up to 500,
		/// then are cut to 450 so the range ends at bin 500.
		/// </summary>
		public virtual void  computeOutputIndexAndLength()
		{
			double nc = getNumberOfDisplayColumns();
			double Nfft = getFftLength();
			double df = SampleRate / Nfft;
			double nInSpan = FreqSpan / df;
			/* the number of points in the freq span;
			continuous variable; could have a fractional part */
			double P = Nfft * (CenterFreq / SampleRate) - nInSpan / 2.0;
			/* the output index; a continuous variable */
			if ((nInSpan % nc) < (nc / 2.0))
			{
				// Rounds to the nearest multiple of nc, so a span under half of nc bins rounds
				// down to a length of zero.
				nInSpan = Math.Floor(nInSpan / nc) * nc; /* the smaller output length */
			}
			else
			{
				nInSpan = Math.Ceiling(nInSpan / nc) * nc;
			}
			
			// A start bin below 0 or past Nyquist falls back to bin 0 rather than being clipped.
			if (P < 0.0 || P > Nfft / 2.0)
			{
				P = 0.0;
			}

			// Keeps the output range inside the first Nfft/2 bins.
			if ((nInSpan + P) > (Nfft / 2.0))
				nInSpan = (Nfft / 2) - P;

			// Both casts truncate toward zero, dropping the fractional parts of P and of the
			// length.
			OutputIndex = (int) P; /* set output index */
			OutputLength = (int) nInSpan; /* set output length */
		}
		
		/// <summary>
		/// RbwInBins × SampleRate / GateWidth; for example, the Pickerd window (2.4 bins) at 10 MHz
		/// with gate width 1000 gives 24 kHz. This throws if no window is selected.
		/// </summary>
		public virtual double computeRBW()
		{
			double rbw = SpectralWindow.RbwInBins * SampleRate / GateWidth;
			return rbw;
		}
		
		/// <summary>
		/// The selector runs before its Data is read, padding fills the imaginary array in place,
		/// and scrambleTheData then moves that array into the real one. The array
		/// setupZeroFillVector returns here is the imaginary array itself, already filled.
		/// </summary>
		public virtual void  execute(double[] data, WindowSelector w)
		{
			// zero fill the data into the appropriate hardware arrays
			w.execute();
			setupZeroFillVector(data, w);
			scrambleTheData();
			// For example, 10 MHz over 1000 points gives 10 kHz per bin.
			FrequencyInterval = SampleRate / getFftLength();
		}
		
		/// <summary>
		/// Same pipeline for raw 16-bit samples, each converted to sample × VerticalScale +
		/// VerticalOffset while padding. setImagX stores the array setupZeroFillVector returns,
		/// which is the imaginary array it wrote into.
		/// </summary>
		public override void  execute(ShortWaveform wfm, WindowSelector w)
		{
			// zero fill the data into the appropriate hardware arrays
			w.execute();
			
			// For use in The setupZeroFillVector(...) routine.
			float wfmScale = (float) wfm.VerticalScale;
			float wfmOffset = (float) wfm.VerticalOffset;
			
			setImagX((float[]) (setupZeroFillVector(wfm, w, wfmScale, wfmOffset)));
			scrambleTheData();
			FrequencyInterval = SampleRate / getFftLength();
		}
		
		
		public virtual int getFftLength()
		{
			return fftLength;
		}
		
		public virtual double getnSpan()
		{
			return nSpan;
		}
		
		override public double getNumberOfDisplayColumns()
		{
			return numberOfDisplayColumns;
		}
		
		/// <summary>
		/// Runs from the base constructor, before this class's constructor body. 2 × FreqSpan /
		/// SampleRate expresses the span relative to Nyquist; for example, 1 MHz at 10 MHz gives
		/// 0.2.
		/// </summary>
		override protected internal void  initialize(System.String aName, int maxFFTSize)
		{
			base.initialize(aName, maxFFTSize);
			setnSpan((2.0 * FreqSpan) / SampleRate);
		}
		
		/// <summary>
		/// Splits the FFT length into factors of 5, then 2, using at most 15 factors, one per
		/// nested loop. It copies the imaginary array into the real array in digit-reversed order
		/// and zeroes each imaginary entry it reads; the real array must already exist and hold the
		/// full length.
		/// </summary>
		private void  scrambleTheData()
		{
			float[] realFrame = getRealX();
			float[] imagFrame = getImagX();
			int FFTLength = getFftLength();
			
			int nFactor = 15;
			int v1, v2, v3, v4, v5, v6, v7, v8, v9, v10, v11, v12, v13;
			int v14, v15;
			int result = 0;
			
			int[] loopsNum = new int[nFactor];
			int[] v1_15 = new int[nFactor];
			int seqNum = 0;
			
			int lenCounter;
			bool done = false;
			int tempLength = FFTLength;
			
			/* initialize all counts to 1 by default */
			for (lenCounter = 0; lenCounter < nFactor; lenCounter++)
			{
				// Unused slots keep count 1 and stride 0, so their loops run once and add nothing
				// to the index.
				loopsNum[lenCounter] = 1;
				v1_15[lenCounter] = 0;
			}
			
			/* find all integer factors of 5 */
			
			while (!done)
			{
				// Factors of 5 are taken first, so they get the innermost loops and the largest
				// strides.
				if ((tempLength % 5) != 0)
				{
					done = true;
				}
				else
				{
					tempLength = tempLength / 5;
					loopsNum[seqNum] = 5;
					v1_15[seqNum] = tempLength;
					seqNum = seqNum + 1;
				}
			}
			
			/* find all integer factors of 2 */
			
			while (!(tempLength == 1))
			{
				// Halves until 1; the length is expected to have no prime factors other than 2 and
				// 5.
				tempLength = tempLength / 2;
				loopsNum[seqNum] = 2;
				v1_15[seqNum] = tempLength;
				seqNum = seqNum + 1;
			}
			
			/* test v15 with each index v1 - v14 */
			
			for (v15 = 0; v15 < loopsNum[14]; v15++)
			{
				int int_v14_15 = v15 * v1_15[14];
				
				for (v14 = 0; v14 < loopsNum[13]; v14++)
				{
					int int_v13_14_15 = int_v14_15 + (v14 * v1_15[13]);
					
					for (v13 = 0; v13 < loopsNum[12]; v13++)
					{
						int int_v12_13_14_15 = int_v13_14_15 + (v13 * v1_15[12]);
						
						for (v12 = 0; v12 < loopsNum[11]; v12++)
						{
							int int_v11_12_13_14_15 = int_v12_13_14_15 + (v12 * v1_15[11]);
							
							for (v11 = 0; v11 < loopsNum[10]; v11++)
							{
								int int_v10_11_12_13_14_15 = int_v11_12_13_14_15 + (v11 * v1_15[10]);
								
								for (v10 = 0; v10 < loopsNum[9]; v10++)
								{
									int int_v9_10_11_12_13_14_15 = int_v10_11_12_13_14_15 + (v10 * v1_15[9]);
									
									for (v9 = 0; v9 < loopsNum[8]; v9++)
									{
										int int_v8_9_10_11_12_13_14_15 = int_v9_10_11_12_13_14_15 + (v9 * v1_15[8]);
										
										for (v8 = 0; v8 < loopsNum[7]; v8++)
										{
											int int_v7_8_9_10_11_12_13_14_15 = int_v8_9_10_11_12_13_14_15 + (v8 * v1_15[7]);
											
											for (v7 = 0; v7 < loopsNum[6]; v7++)
											{
												int int_v6_7_8_9_10_11_12_13_14_15 = int_v7_8_9_10_11_12_13_14_15 + (v7 * v1_15[6]);
												
												for (v6 = 0; v6 < loopsNum[5]; v6++)
												{
													int int_v5_6_7_8_9_10_11_12_13_14_15 = int_v6_7_8_9_10_11_12_13_14_15 + (v6 * v1_15[5]);
													
													for (v5 = 0; v5 < loopsNum[4]; v5++)
													{
														int int_v4_5_6_7_8_9_10_11_12_13_14_15 = int_v5_6_7_8_9_10_11_12_13_14_15 + (v5 * v1_15[4]);
														
														for (v4 = 0; v4 < loopsNum[3]; v4++)
														{
															int int_v3_4_5_6_7_8_9_10_11_12_13_14_15 = int_v4_5_6_7_8_9_10_11_12_13_14_15 + (v4 * v1_15[3]);
															
															for (v3 = 0; v3 < loopsNum[2]; v3++)
															{
																int int_v2_3_4_5_6_7_8_9_10_11_12_13_14_15 = int_v3_4_5_6_7_8_9_10_11_12_13_14_15 + (v3 * v1_15[2]);
																
																for (v2 = 0; v2 < loopsNum[1]; v2++)
																{
																	int int_v1_2_3_4_5_6_7_8_9_10_11_12_13_14_15 = int_v2_3_4_5_6_7_8_9_10_11_12_13_14_15 + (v2 * v1_15[1]);
																	
																	for (v1 = 0; v1 < loopsNum[0]; v1++)
																	{
																		// For length 20 the factors are 5, 2, 2 with strides
																		// 4, 2, 1, so source indices come out as 0, 4, 8,
																		// 12, 16, 2, 6, …, 1, 5, …, 19, and realFrame[1]
																		// receives imagFrame[4].
																		int sumAll = int_v1_2_3_4_5_6_7_8_9_10_11_12_13_14_15 + (v1 * v1_15[0]);
																		
																		// result counts up in natural order while sumAll
																		// walks the reversed order; for a length made only
																		// of 2s and 5s, each index is read exactly once.
																		realFrame[result] = imagFrame[sumAll];
																		imagFrame[sumAll] = 0.0f;
																		result = result + 1;
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// newValue is passed as the gate width, so the length is the first valid length covering
		/// InterpolationRatio × newValue, then clamped. For example, ratio 1 and 3000 with entries
		/// 1000, 2000, 5000 gives 5000, which becomes 4000 if maxFFTLength is 4000.
		/// </summary>
		public virtual void  setFftLength(int newValue)
		{
			int atLeast = computeFFTInputLength(InterpolationRatio, newValue);
			atLeast = atLeast > maxFFTLength?maxFFTLength:atLeast;
			fftLength = atLeast;
		}
		
		public virtual void  setnSpan(double newValue)
		{
			nSpan = newValue;
		}
		
		public override void  setNumberOfDisplayColumns(double newValue)
		{
			numberOfDisplayColumns = newValue;
		}
		
		/// <summary>
		/// Centres the record in an FFT-length frame: k = floor(len/2 − dataLength/2) zeros lead,
		/// and the last k entries are zeroed. For example, len 1000 and 601 samples put zeros at
		/// 0–198 and 801–999, with data at 199–799. A record longer than len makes k negative, and
		/// the fill index goes out of range.
		/// </summary>
		protected internal virtual float[] setupZeroFillVector(double[] wfm, WindowSelector aWindowSelector)
		{
			/* zero fill the data and put it in the imaginary array */
			float[] realImag = getImagX();
			
			double len = getFftLength();
			double dataLength = wfm.Length;
			
			float[] w = aWindowSelector.Data;

			int i = 0;
			
			int k = (int) System.Math.Floor(len / 2.0 - dataLength / 2.0);
			for (i = 0; i < k; i++)
			{
				realImag[i] = 0.0f;
			}
			
			int N = (int) (len - k);
			i = (int) len - 1;
			for (; i >= N; i--)
			{
				realImag[i] = 0.0f;
			}
			
			int j = 0;

			// Type is compared case-sensitively, and only "Rectangular" skips the multiply;
			// otherwise the window data must hold at least dataLength points.
			if (aWindowSelector.Type.Equals("Rectangular"))
			{
				realImag = zeroFillWithoutWindow(k, (int) dataLength, wfm, realImag, j);
			}
			else
			{
				realImag = zeroFillWithWindow(k, (int) dataLength, w, wfm, realImag, j);
			}
			
			return realImag;
		}
		
		/// <summary>
		/// Same centring for 16-bit samples, scaled to sample × wfmScale + wfmOffset as they are
		/// copied.
		/// </summary>
		protected internal virtual float[] setupZeroFillVector(ShortWaveform wfm, WindowSelector aWindowSelector, float wfmScale, float wfmOffset)
		{
			/* zero fill the data and put it in the imaginary array */
			short[] wfmData = wfm.data;
			
			float[] realImag = getImagX();
			
			double len = getFftLength();
			double dataLength = wfm.Length;
			
			float[] w = aWindowSelector.Data;
			
			int i = 0;
			
			int k = (int) System.Math.Floor(len / 2.0 - dataLength / 2.0);
			for (i = 0; i < k; i++)
			{
				realImag[i] = 0.0f;
			}
			
			int N = (int) (len - k);
			i = (int) len - 1;
			for (; i >= N; i--)
			{
				realImag[i] = 0.0f;
			}
			
			int j = 0;

			if (aWindowSelector.Type.Equals("Rectangular"))
			{
				realImag = zeroFillWithoutWindow(k, (int) dataLength, wfmData, realImag, j, wfmScale, wfmOffset);
			}
			else
			{
				realImag = zeroFillWithWindow(k, (int) dataLength, w, wfmData, realImag, j, wfmScale, wfmOffset);
			}
			
			return realImag;
		}

		protected internal abstract void  initializeFftLengths();

		protected internal virtual void  windowObjectsInitialize()
		{
			// Keys are matched by exact, case-sensitive string equality through a synchronized
			// Hashtable wrapper.
			WindowObjectsHashtable = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
			// This local shadows the maxFFTLength field, so every window is built with length 500.
			int maxFFTLength = 500;
			
			// The rectangular window is kept under both "Retangular" and "Rectangular".
			WindowObjectsHashtable[(System.Object) "Retangular"] = new WindowRectangular("Rectangular", maxFFTLength);
			WindowObjectsHashtable[(System.Object) "Rectangular"] = new WindowRectangular("Rectangular", maxFFTLength);
			WindowObjectsHashtable[(System.Object) "Hamming"] = new WindowCosineSeries("Hamming", maxFFTLength);
			WindowObjectsHashtable[(System.Object) "Hanning"] = new WindowCosineSeries("Hanning", maxFFTLength);
			WindowObjectsHashtable[(System.Object) "KaiserBessel"] = new WindowCosineSeries("KaiserBessel", maxFFTLength);
			WindowObjectsHashtable[(System.Object) "BlackHarris"] = new WindowCosineSeries("BlackHarris", maxFFTLength);
			WindowObjectsHashtable[(System.Object) "Flattop2"] = new WindowCosineSeries("Flattop2", maxFFTLength);
			WindowObjectsHashtable[(System.Object) "Gaussian"] = new WindowGaussian("Gausian", maxFFTLength);
			WindowObjectsHashtable[(System.Object) "Pickerd"] = new WindowPickerd("Pickerd", maxFFTLength);
		}
		
		public virtual void  windowSelector(System.String aWindow, int aLength)
		{
			// For an unknown name the Hashtable indexer gives null, so SpectralWindow becomes null
			// and a later computeRBW throws.
			Window window = (Window) WindowObjectsHashtable[(System.Object) aWindow];
			SpectralWindow = window;
		}
		
		protected internal virtual void  zeroFillInput(float[] realImag)
		{
			// Clears the first getFftLength entries, so realImag must be at least that long.
			int i;
			for (i = 0; i < getFftLength(); i++)
				realImag[i] = (float) 0;
		}
		
		/// <summary>
		/// Copies N samples from data[offset] onward into x[k]..x[k+N−1] and returns x itself;
		/// entries outside that range keep their values.
		/// </summary>
		public virtual float[] zeroFillWithoutWindow(int k, int N, double[] data, float[] x, int offset)
		{
			int i = 0, j = 0;
			double d_phi = pi / N;
			
			// zero fill real array - unwindowed
			for (i = k; i < k + N; i++)
			{
				x[i] = (float) data[offset + j];
				j++;
			}
			
			return x;
		}
		
		/// <summary>
		/// Same copy for raw shorts, applying sample × wfmScale + wfmOffset.
		/// </summary>
		public virtual float[] zeroFillWithoutWindow(int k, int N, short[] wfm, float[] x, int offset, float wfmScale, float wfmOffset)
		{
			int i = 0, j = 0;
			double d_phi = pi / N;
			
			// zero fill real array - unwindowed
			for (i = k; i < k + N; i++)
			{
				x[i] = (wfm[offset + j] * wfmScale) + wfmOffset;
				j++;
			}
			return x;
		}
		
		/// <summary>
		/// Sample j is multiplied by w[j], so the window is indexed from 0 whatever offset or k
		/// are.
		/// </summary>
		public virtual float[] zeroFillWithWindow(int k, int N, float[] w, double[] data, float[] x, int offset)
		{
			int i = 0, j = 0;
			
			// zero fill real array - windowed
			for (i = k; i < k + N; i++)
			{
				x[i] = (float) data[offset + j] * w[j];
				j++;
			}
			
			return x;
		}
		
		/// <summary>
		/// Scales first, then applies the window: (sample × scale + offset) × w[j].
		/// </summary>
		public virtual float[] zeroFillWithWindow(int k, int N, float[] w, short[] wfm, float[] x, int offset, float wfmScale, float wfmOffset)
		{
			int i = 0, j = 0;
			
			// zero fill real array - windowed
			for (i = k; i < k + N; i++)
			{
				x[i] = (wfm[offset + j] * wfmScale + wfmOffset) * w[j];
				j++;
			}
			return x;
		}
	}
}
