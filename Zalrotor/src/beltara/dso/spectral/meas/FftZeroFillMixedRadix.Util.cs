/*
 * Computes a mixed radix FFT for the lengths listed in initializeFftLengths, each of the form
 * 2^n·5^m. For a waveform, the zero-filled samples are first placed in the imaginary array. They
 * are then moved in digit-reversed order into the window's data array, which serves as the real
 * part, and transformed in place by radix 5 stages followed by radix 2 stages. Each stage uses
 * butterflies that read precomputed cosine and negative sine tables. The tables are built while
 * complexBasisFlag is set and again whenever the length changes, and every output is scaled by
 * 1/n.
 */
using System;

namespace beltara.dso.spectral.meas
{
	public class FftZeroFillMixedRadix:FftAlgorithm
	{
		virtual protected internal float[] BasisImag
		{
			get
			{
				return basisImag;
			}
			
			set
			{
				basisImag = value;
			}
			
		}
		virtual protected internal float[] BasisReal
		{
			get
			{
				return basisReal;
			}
			
			set
			{
				basisReal = value;
			}
			
		}
		
		/// <summary>
		/// Twiddle tables: entry k holds cos(k·twoPi/N) and −sin(k·twoPi/N), where N is the current
		/// FFT length, so a butterfly multiplies by the complex value at index k.
		/// </summary>
		protected internal float[] basisReal; //sine and cosine
		protected internal float[] basisImag;
		
		/// <summary>
		/// Starts true so that the first execute builds the tables; propertyChange sets it again on
		/// a computeBasis event.
		/// </summary>
		private bool complexBasisFlag = true;
		
		/// <summary>
		/// Assigned by each execute before the transform runs; getRealX returns this window's Data
		/// array as the real part.
		/// </summary>
		internal WindowSelector aWindow = null;
		
		public FftZeroFillMixedRadix(string aName, int maxFFTSize, int averageResolution, int minNumAvg, int maxNumAvg):base(aName, maxFFTSize, averageResolution, minNumAvg, maxNumAvg)
		{
			// Runs after the base constructor, so this class's length table replaces any list set
			// up there.
			initializeFftLengths();
		}
		
		/// <summary>
		/// Radix 2 butterfly in place: a gets x[a]+W^w·x[b] and b gets x[a]+W^(w+N/2)·x[b], where
		/// W^k is the table value at k. All four inputs are read before either position is written.
		/// </summary>
		internal virtual void  butterflyRadix2(int a, int b, int w)
		{
			int length = getFftLength();
			
			float Rba = getRealX()[a];
			float Iba = imagX[a];
			float Rbb = getRealX()[b];
			float Ibb = imagX[b];
			
			getRealX()[a] = Rba + Rbb * basisReal[w] - Ibb * basisImag[w];
			imagX[a] = Iba + Ibb * basisReal[w] + Rbb * basisImag[w];
			
			// Moves the twiddle index half a turn, wrapping at N; for example, N=8 and w=2 give 6.
			w = (w + length / 2) % length;
			
			getRealX()[b] = Rba + Rbb * basisReal[w] - Ibb * basisImag[w];
			imagX[b] = Iba + Ibb * basisReal[w] + Rbb * basisImag[w];
		}
		
		/// <summary>
		/// Five-point DFT on x[a], x[a+inc], …, x[a+4·inc]. Output m is the sum over j of
		/// x_j·W^(j·(twid0+m·N/5)) and is written back to the m-th of the same positions. The
		/// inputs are copied into locals first, so writing in place does not disturb later outputs.
		/// </summary>
		internal virtual void  butterflyRadix5(int a, int inc, int twid0)
		{
			int length = getFftLength();
			float[] costable = BasisReal;
			float[] sintable = BasisImag;
			
			float Ra0 = getRealX()[a];
			float Ia0 = imagX[a];
			float Ra1 = getRealX()[a + inc];
			float Ia1 = imagX[a + inc];
			float Ra2 = getRealX()[a + inc * 2];
			float Ia2 = imagX[a + inc * 2];
			float Ra3 = getRealX()[a + inc * 3];
			float Ia3 = imagX[a + inc * 3];
			float Ra4 = getRealX()[a + inc * 4];
			float Ia4 = imagX[a + inc * 4];
			
			int twid = twid0;
			int twiddleIndex = 0;
			
			for (int m = 0; m < 5; m++)
			{
				float Tra = Ra0;
				float Tia = Ia0;
				
				// Steps by twid for each input, giving j·twid mod N for input j. For N=5 and
				// twid0=0, output m uses twid=m, so output 1 reads indices 1,2,3,4 and output 2
				// reads 2,4,1,3.
				twiddleIndex = (twiddleIndex + twid) % length;
				Tra = Tra + Ra1 * costable[twiddleIndex] - Ia1 * sintable[twiddleIndex];
				Tia = Tia + Ia1 * costable[twiddleIndex] + Ra1 * sintable[twiddleIndex];
				twiddleIndex = (twiddleIndex + twid) % length;
				Tra = Tra + Ra2 * costable[twiddleIndex] - Ia2 * sintable[twiddleIndex];
				Tia = Tia + Ia2 * costable[twiddleIndex] + Ra2 * sintable[twiddleIndex];
				twiddleIndex = (twiddleIndex + twid) % length;
				Tra = Tra + Ra3 * costable[twiddleIndex] - Ia3 * sintable[twiddleIndex];
				Tia = Tia + Ia3 * costable[twiddleIndex] + Ra3 * sintable[twiddleIndex];
				twiddleIndex = (twiddleIndex + twid) % length;
				Tra = Tra + Ra4 * costable[twiddleIndex] - Ia4 * sintable[twiddleIndex];
				Tia = Tia + Ia4 * costable[twiddleIndex] + Ra4 * sintable[twiddleIndex];
				
				getRealX()[a] = Tra;
				imagX[a] = Tia;
				
				a += inc;
				twid = (twid + length / 5) % length; //mod business.
				// Reset so that the next output accumulates from index 0 again.
				twiddleIndex = 0;
			}
		}
		
		public override void  execute(double[] data, WindowSelector w)
		{
			// The window is stored first because getRealX depends on it. The tables are then
			// rebuilt only if flagged, and the transform runs.
			aWindow = w;
			base.execute(data, w);
			if (getComplexBasisFlag())
			{
				initializeComplexBasis();
				setComplexBasisFlag(false);
			}
			//if the real tables haven't been computed you need to compute both
			//real and complext parts
			
			mixedRadixFft();
		}
		
		public override void  execute(beltara.api.tds.waveform.ShortWaveform wfm, WindowSelector w)
		{
			w.execute();
			
			//Apply window, and get it into the scrambled form required for the FFT
			float scale = (float) wfm.VerticalScale;
			float offset = (float) wfm.VerticalOffset;
			
			// The zero-filled samples go into the imaginary array first. scrambleTheData then
			// moves them into the real array in transform order, so aWindow has to be assigned
			// before that call.
			setImagX(setupZeroFillVector(wfm, w, scale, offset));
			aWindow = w;
			scrambleTheData();
			
			// Spacing between output bins; for example, a sample rate of 1000000 with length 1000
			// gives 1000.
			FrequencyInterval = SampleRate / getFftLength();
			if (getComplexBasisFlag())
			{
				initializeComplexBasis();
				setComplexBasisFlag(false);
			}
			//if the real tables haven't been computed you need to compute both
			//real and complext parts
			
			mixedRadixFft();
		}
		
		virtual protected internal bool getComplexBasisFlag()
		{
			return complexBasisFlag;
		}
		
		/// <summary>
		/// The real part lives in the window's data array, so the transform output ends up there.
		/// </summary>
		public override float[] getRealX()
		{
			return aWindow.Data;
		}
		
		/// <summary>
		/// Tables are sized for the largest transform; initializeComplexBasis fills only the first
		/// getFftLength entries.
		/// </summary>
		protected internal override void  initialize(string aName, int maxFFTSize)
		{
			base.initialize(aName, maxFFTSize);
			BasisImag = new float[maxFFTSize];
			BasisReal = new float[maxFFTSize];
		}
		
		/// <summary>
		/// Fills entries 0 to N−1 for the current length N in angle steps of twoPi/N, overwriting
		/// any values left from a previous length.
		/// </summary>
		internal virtual void  initializeComplexBasis()
		{
			float[] basisReal = BasisReal;
			float[] basisImag = BasisImag;
			
			double length = getFftLength();
			int k = 0;
			double aTheta = twoPi / length;
			for (k = 0; k < length; ++k)
			{
				basisReal[k] = (float) System.Math.Cos(k * aTheta);
				basisImag[k] = - (float) System.Math.Sin(k * aTheta);
			}
		}
		
		protected internal override void  initializeFftLengths()
		{
			double[] aDouble = new double[]{32, 40, 50, 64, 80, 100, 125, 128, 160, 200, 256, 320, 400, 500, 512, 625, 640, 800, 1000, 1250, 1280, 1600, 2000, 2500, 2560, 3125, 3200, 4000, 5000, 6250, 6400, 8000, 10000, 12500, 12800, 15625
				                 , 16000, 20000, 25000, 31250, 40000, 50000, 62500, 100000, 125000, 128000, 160000, 200000, 250000, 312500, 400000, 500000, 625000, 1000000, 1250000, 1280000, 1600000, 2000000, 2500000, 3125000, 4000000, 8000000, 16000000};
			ValidFftLengths = aDouble;
		}
		
		//2709 mixed radix fft
		//size will be a number of form 2^n * 5^m
		//scrambled input (real and imag)
		//natural order real only in output
		//This has been adapted from the books implementation of the
		//Stockham autosort, equal geometry, constant twiddle factor, mixed radix
		//alogrithm as described in Van Loan's book.
		//Use of regular data structures in this author's implementation make the
		//algorithms adaptation to Beltara's scrambled data interface simple,
		//straight forward and relatively compact.
		
		private void  mixedRadixFft()
		{
			// Radix 5 stages come first, each dividing the group count by 5, then radix 2 stages.
			// For N=40 this runs stage5(8), stage2(4), stage2(2) and stage2(1), in the same factor
			// order that scrambleTheData uses.
			int n = getFftLength();
			int ngroups = n;
			
			//handle 5's first
			while (ngroups % 5 == 0)
			{
				ngroups /= 5;
				stage5(ngroups);
			}
			
			//handle remaining radix 2's if any
			while (ngroups % 2 == 0)
			{
				ngroups /= 2;
				stage2(ngroups);
			}
			
			//Normalize the outputs
			float[] Real = getRealX();
			float[] Imag = getImagX();
			// Divides every output by n, so the result is the transform scaled by 1/N.
			float scaleFactor = 1.0f / n;
			
			for (ngroups = 0; ngroups < n; ngroups++)
			{
				Real[ngroups] *= scaleFactor;
				Imag[ngroups] *= scaleFactor;
			}
		}
		
		virtual public void  propertyChange(SupportClass.PropertyChangingEventArgs anEvt)
		{
			System.String propName = anEvt.PropertyName;
			bool confirm;
			System.String aValue;
			beltara.util.RemoteVariableDispatcher aDispatcher = beltara.util.RemoteVariableDispatcher.Dispatcher;

			// Any non-null reference string for computeBasis marks the tables for rebuilding at
			// the next execute.
			if (propName.Equals("computeBasis"))
			{
				aValue = aDispatcher.toRefString((System.String) (anEvt.NewValue));
				if (null != aValue)
				{
					setComplexBasisFlag(true);
				}
			}
		}
		
		private void  scrambleTheData()
		{
			float[] REAL = getRealX();
			float[] IMAG = getImagX();
			int length = getFftLength();
			
			int nRuns = 17;
			int irun = 0, jrun = 0, krun = 0, lrun = 0, mrun = 0, nrun = 0, orun = 0, prun = 0;
			int qrun = 0, rrun = 0, srun = 0, trun = 0, urun = 0, vrun = 0, wrun = 0, xrun = 0;
			int yrun = 0;
			int outIndex = 0;
			//variables for number of scrambles
			int[] all = new int[nRuns];
			int[] nextg = new int[nRuns];
			int index0;
			int icnt;
			bool done;
			int nn, mm;
			
			for (index0 = 0; index0 < nRuns; index0++)
			{
				all[index0] = 1;
				nextg[index0] = 0;
			}
			
			// Factors the length: all[i] holds the radix of stage i, with 5s before 2s, and
			// nextg[i] holds the size left after that stage. For N=40 the radices are 5,2,2,2 with
			// nextg 8,4,2,1. Unused slots keep radix 1 and step 0, so their loops run once and add
			// nothing.
			mm = length;
			icnt = 0;
			done = false;
			
			while (!done)
			{
				if (mm % 5 != 0)
				{
					done = true;
				}
				else
				{
					mm = nn = mm / 5;
					all[icnt] = 5;
					nextg[icnt] = nn;
					icnt++;
				}
			}
			
			// Ends when mm reaches 1, which holds once only factors of 2 remain.
			while (!(mm == 1))
			{
				mm = nn = mm / 2;
				all[icnt] = 2;
				nextg[icnt] = nn;
				icnt++;
			}
			
			// The loops nest from the last factor out to the first, with the first factor varying
			// fastest. The output fills in order while the source index is the sum of each counter
			// times its nextg. For N=40, outputs 0–4 read sources 0,8,16,24,32 and outputs 5–9
			// read 4,12,20,28,36. There are 17 slots; 16000000 = 2^10·5^6 needs 16 of them.
			for (yrun = 0; yrun < all[16]; yrun++)
			{
				int at17 = yrun * nextg[16];
				for (xrun = 0; xrun < all[15]; xrun++)
				{
					int at16 = at17 + xrun * nextg[15];
					for (wrun = 0; wrun < all[14]; wrun++)
					{
						int at15 = at16 + wrun * nextg[14];
						for (vrun = 0; vrun < all[13]; vrun++)
						{
							int at14 = at15 + vrun * nextg[13];
							for (urun = 0; urun < all[12]; urun++)
							{
								int at13 = at14 + urun * nextg[12];
								for (trun = 0; trun < all[11]; trun++)
								{
									int at12 = at13 + trun * nextg[11];
									for (srun = 0; srun < all[10]; srun++)
									{
										int at11 = at12 + srun * nextg[10];
										for (rrun = 0; rrun < all[9]; rrun++)
										{
											int at10 = at11 + rrun * nextg[9];
											for (qrun = 0; qrun < all[8]; qrun++)
											{
												int at9 = at10 + qrun * nextg[8];
												for (prun = 0; prun < all[7]; prun++)
												{
													int at8 = at9 + prun * nextg[7];
													for (orun = 0; orun < all[6]; orun++)
													{
														int at7 = at8 + orun * nextg[6];
														for (nrun = 0; nrun < all[5]; nrun++)
														{
															int at6 = at7 + nrun * nextg[5];
															for (mrun = 0; mrun < all[4]; mrun++)
															{
																int at5 = at6 + mrun * nextg[4];
																for (lrun = 0; lrun < all[3]; lrun++)
																{
																	int at4 = at5 + lrun * nextg[3];
																	for (krun = 0; krun < all[2]; krun++)
																	{
																		int at3 = at4 + krun * nextg[2];
																		for (jrun = 0; jrun < all[1]; jrun++)
																		{
																			int at2 = at3 + jrun * nextg[1];
																			for (irun = 0; irun < all[0]; irun++)
																			{
																				int at1 = at2 + irun * nextg[0];
																				
																				// Moves each sample from the imaginary array into
																				// the real array and zeroes its source, leaving a
																				// purely real, scrambled input.
																				REAL[outIndex] = IMAG[at1];
																				IMAG[at1] = 0;
																				outIndex++;
																			} //irun
																		} //jrun
																	} //krun
																} //lrun
															} //mrun
														} //nrun
													} //orun
												} //prun
											} //qrun
										} //rrun
									} //srun
								} //trun
							} //urun
						} //vrun
					} //wrun
				} //xrun
			} //yrun
		}
		
		virtual public void  setComplexBasisFlag(bool newValue)
		{
			complexBasisFlag = newValue;
		}
		
		public override void  setFftLength(int newValue)
		{
			// Rebuilds the tables only when the length actually changes.
			if (newValue != getFftLength())
			{
				base.setFftLength(newValue);
				initializeComplexBasis();
			}
		}
		
		/// <summary>
		/// One radix 2 pass: the data splits into ngroups groups of width N/ngroups, and element k
		/// of each group pairs with element k+half, using twiddle k·twidth with twidth = N/2/half.
		/// For N=8 and ngroups=2, the width is 4, half is 2 and the twiddles are 0 and 2.
		/// </summary>
		internal virtual void  stage2(int ngroups)
		{
			int length = getFftLength();
			int gwidth = length / ngroups;
			int glength = gwidth / 2;
			int twidth = length / 2 / glength;
			int jj;
			int kk;
			
			int group0 = 0;
			for (jj = 0; jj < ngroups; jj++)
			{
				int twidIndex = 0;
				int i = group0;
				for (kk = 0; kk < glength; kk++)
				{
					butterflyRadix2(i, i + glength, twidIndex);
					i++;
					twidIndex += twidth;
				}
				group0 += gwidth;
			}
		}
		
		/// <summary>
		/// Radix 5 pass: each group of width N/ngroups splits into five parts of gLength.
		/// butterflyRadix5 combines elements that lie gLength apart, starting at twiddle
		/// k·N/5/gLength. For N=40 and ngroups=8, gLength is 1, so each group is a plain five-point
		/// DFT with twiddle 0.
		/// </summary>
		internal virtual void  stage5(int ngroups)
		{
			int length = getFftLength();
			
			int groupWidth = length / ngroups;
			int gLength = groupWidth / 5;
			int twidWidth = length / 5 / gLength;
			int jj;
			int kk;
			
			int group0 = 0;
			for (jj = 0; jj < ngroups; jj++)
			{
				int twidIndex = 0;
				int i = group0;
				for (kk = 0; kk < gLength; kk++)
				{
					butterflyRadix5(i, gLength, twidIndex);
					i++;
					twidIndex += twidWidth;
				}
				group0 += groupWidth;
			}
		}
	}
}
