/*
 * Measures current harmonics for the A14 test. execute checks the acquisition, then turns the
 * voltage and current waveforms into DFT magnitudes for 40 harmonic orders over a series of
 * windows. The current windows are averaged, and optionally smoothed, before being compared with a
 * limit table, and the results are exposed in amps or dB. The voltage and current passes share
 * harmonicCollection and harmonicArrayAmp, so the voltage pass has to finish before the current
 * pass overwrites them. Each calculation rebuilds sinCoef, cosCoef and dftN from samplingRateA14,
 * which execute sets first. updateHarmonicResults then points the exposed result arrays at the amp
 * or dB set that matches the chosen units and margin type.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using beltara.tds.proxies;
using Zalrotor.Scope.Applications.PWR.currentharmonics;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.util;
using beltara.api.tds.waveform;
using beltara.dso.meas;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// Uses harmonicArrayAmp, limitArrayAmps, sinCoef, dftN and other shared arrays that are not
	/// declared in this class, and adds the filtered and partial-harmonic results. One instance
	/// serves both results interfaces.
	/// </summary>
	public class CurrentHarmonicsIECA14Algorithm : CurrentHarmonics, interfaces.results.CurrentHarmonicsIECA14ResultsInterface, interfaces.results.CurrentHarmonicsResultsInterface
    {
        /// <summary>
        /// Holds one double[40] per analysis window, in window order. Each voltage or current
        /// calculation clears and refills it, so it holds whichever pass ran last.
        /// </summary>
        private System.Collections.ArrayList harmonicCollection = ArrayList.Synchronized(new ArrayList(10));
        /// <summary>
        /// Holds smoothed copies of the current windows, built only when the filter is enabled.
        /// Each entry is a separate array, so later steps cannot overwrite earlier entries.
        /// </summary>
        private System.Collections.ArrayList filteredHarmonics = ArrayList.Synchronized(new ArrayList(10));

        /// <summary>
        /// Per-order filtered results, filled by harmonicResultsProvider. updateHarmonicResults
        /// exposes the amp or dB variants.
        /// </summary>
        private double[] filteredHarmonicsAmps = new double[Constants_Fields.TABLE_SIZE];
        private double[] filteredHarmonicsdB = new double[Constants_Fields.TABLE_SIZE];
        private double[] filteredLimitAmps = new double[Constants_Fields.TABLE_SIZE];
        private double[] filteredLimitdB = new double[Constants_Fields.TABLE_SIZE];
        private double[] filteredMarginAmps = new double[Constants_Fields.TABLE_SIZE];
        private double[] filteredMargindB = new double[Constants_Fields.TABLE_SIZE];
        private double[] filteredPercFundamentalAmps = new double[Constants_Fields.TABLE_SIZE];
        private double[] filteredPercFundamentaldB = new double[Constants_Fields.TABLE_SIZE];

        /// <summary>
        /// These are the exposed filtered arrays. updateHarmonicResults makes them reference the
        /// amp or dB arrays instead of copying them.
        /// </summary>
        private double[] filteredLimitArray = new double[Constants_Fields.TABLE_SIZE];
        private double[] filteredMarginArray = new double[Constants_Fields.TABLE_SIZE];
        private double[] filteredHarmonicsArray = new double[Constants_Fields.TABLE_SIZE];

        /// <summary>
        /// Root-sum-square of the limits and of the averaged amplitudes over odd orders from 21
        /// upward, set at the end of harmonicResultsProvider.
        /// </summary>
        private double partialOddHCLimit = 0;
        private double partialOddHCMeasured = 0;

        /// <summary>
        /// Samples per second, taken as the ceiling of 1/HorizontalScale in execute. Every window
        /// length below is derived from it, so it must be set before any calculation runs.
        /// </summary>
        private double samplingRateA14 = 0;
        private double sampleInterval = 0;
        private int srA14 = 0;

        /// <summary>
        /// Starts as PASS on each harmonicResultsProvider run and turns FAIL on any per-order or
        /// partial failure. It is null before the first run.
        /// </summary>
        private string testResult = null;

        /// <summary>
        /// True while the sequencer is in its sequencing state. It gates the one-time popup in
        /// harmonicResultsProvider.
        /// </summary>
        private bool isSequencingState = false;

        public CurrentHarmonicsIECA14Algorithm(AbstractMeasurement aParent):base(aParent)
        {
            // Allocates the result arrays at construction, so the result properties can be read
            // before the first execute.
            initDftCoef();
        }
		
		/// <summary>
		/// Computes the current's DFT magnitude for orders 1 to 40 over 15 consecutive windows into
		/// harmonicCollection. When the filter is enabled it then smooths those windows into
		/// filteredHarmonics. Averaging is left to harmonicResultsProvider.
		/// </summary>
		protected internal virtual void  calculateHarmonicsA14(beltara.api.tds.waveform.StaticAllocatedShortWaveform leAmpsWfm, double tableSize)
        {
            int schNbSamples = SamplesInMeas;
            int schSamp, dftSamp;
            double schReal, schImag;
            double[] filteredWfm = new double[schNbSamples];
            double vertScale, vertOffset;
            int nCycles;
            int harmonicNo;
            int offsetStart = 0, offsetEnd = 0;
            // Number of windows. The E411 check below requires enough samples for all 15 windows.
            int NBCYCLES = 15;
            int i, schStart;
            double twoPi = 6.283185307179586; //Math.PI * 2;
            double dTemp1 = 0, dTemp2 = 0, dTemp3 = 0;

            double delta;
			offsetEnd = 0;
			offsetStart = 0;

            // Window size depends on the mains frequency. At 25000 samples/s, 60 Hz gives nCycles
            // 1250 and 50 Hz gives 500. Both give a 5000-sample window, which is 12 mains periods
            // at 60 Hz and 10 at 50 Hz.
            switch (getSignalType())
            {
                case Constants_Fields.SIGNAL_TYPE_AMD14_60HZ:
                    {
                        // 0.05 × rate is three 60 Hz periods, e.g. 1250 samples at 25000/s. With
                        // 6π per dftN samples, order 1 turns 2π every 1250/3 ≈ 416.7 samples,
                        // which is the 60 Hz period.
                        double noOfSamplesper5Cycles = 0.05 * samplingRateA14;
                        double samplesPer5Cycles = noOfSamplesper5Cycles;
                        nCycles = (int) noOfSamplesper5Cycles;
                        harmonicNo = 4;

                        offsetEnd = nCycles * harmonicNo;
                        offsetStart = offsetEnd;

                        dftN = nCycles;

                        // dftN samples span exactly 6π. Wrapping the coefficient index by dftN
                        // therefore shifts the angle by whole turns, which keeps the wrap below
                        // phase-continuous.
                        delta = (System.Math.PI * 6.0) / dftN;

                        break;
                    }

                case Constants_Fields.SIGNAL_TYPE_AMD14_50HZ:
                    {
                        // 0.02 × rate is one 50 Hz period, e.g. 500 samples at 25000/s, so order 1
                        // completes 2π over dftN samples.
                        double noOfSamplesper10Cycles = 0.02 * samplingRateA14;
                        double samplesPer10Cycles = noOfSamplesper10Cycles;
                        nCycles = (int) noOfSamplesper10Cycles;
                        // Ten periods per window. harmonicNo also divides the magnitude below,
                        // which cancels the window's length in periods.
                        harmonicNo = 10;

                        offsetEnd = nCycles * harmonicNo;
                        offsetStart = offsetEnd;

                        dftN = nCycles;

                        delta = twoPi/ (dftN);																					

                        break;
                    }

                default:
                    {
                        // Any other signal type returns here and leaves harmonicCollection and
                        // filteredHarmonics as the previous run left them.
                        System.Console.Out.WriteLine("Shouldnot be here");
                        return ;
                    }
            }

            // Requires 15 windows of samples, e.g. 15 × 5000 = 75000 ≤ 100000 at 25000/s. A
            // shorter record raises E411 before the coefficient tables are replaced.
            if (schNbSamples < NBCYCLES * offsetStart)
            {
                throw new PWRException("E411");
            }

            // Rebuilt on every call and replacing any table from initDftCoef, because dftN here
            // follows the measured sampling rate.
            sinCoef = new double[dftN];
            cosCoef = new double[dftN];

            for (i = 0; i < dftN; i++)
            {
                sinCoef[i] = System.Math.Sin(i * delta);
                cosCoef[i] = System.Math.Cos(i * delta);
            }
			
			schImag = 0;
            schReal = 0;
            dftSamp = 0;
            schStart = 0;

            vertScale = leAmpsWfm.VerticalScale;
            vertOffset = leAmpsWfm.VerticalOffset;					

            // Converts the raw samples to physical units once. The DFT loop then reads filteredWfm
            // instead of the short data.
            for (i = 0; i < SamplesInMeas; i++)
            {
                filteredWfm[i] = (leAmpsWfm.data[i] * vertScale) - vertOffset;
            }
						
			// Discards the voltage windows left by volCalculateHarmonics, since both passes share
			// this list.
			harmonicCollection.Clear();
			
			
			// Each window runs from schStart up to, but not including, offsetEnd. With 5000-sample
			// windows the first is [0, 5000) and the next starts one past the previous end, at
			// [5001, 10000).
			for (int j1=0; j1<NBCYCLES;j1++)
			{
				double[] harmonicArray = new double[40];

				for (i = 1; i <= 40; i++)
				{
					schImag = 0;
					schReal = 0;
					dftSamp = 0;
					schSamp = schStart;

					// Single-bin DFT. The coefficient index is (position in window × i) mod dftN;
					// it is built by stepping dftSamp by i and wrapping, instead of multiplying,
					// and restarts at 0 for each window.
					while (schSamp < offsetEnd)
					{							
						schReal += (cosCoef[dftSamp] * filteredWfm[schSamp]);
						schImag += ((-sinCoef[dftSamp]) * filteredWfm[schSamp]);
						dftSamp += i;

						if (dftSamp >= dftN)
							dftSamp -= dftN;

						schSamp++;
					}

						// When the probe table is enabled, entry i-1 supplies a per-order gain
						// that reuses vertScale, whose conversion job is already done. Otherwise
						// the gain is 1.
						if (Inputs.CurrentHarmonicsIProbeTableEnabled)
						{
							vertScale = Inputs.CurrentHarmonicsUpdatedIProbeTableAsDoubleArray[i-1];
						}
						else
						{
							vertScale = 1.0;
						}

					dTemp1 = vertScale * schReal / dftN;
					dTemp2 = vertScale * schImag / dftN;

					dTemp3 = dTemp1 * dTemp1 + dTemp2 * dTemp2;
					
					// Worked example for a sine of peak A at order 1, 50 Hz, 25000/s: the cosine
					// sum over 5000 samples is 2500A, dividing by 500 gives 5A, and
					// sqrt(2·25A²)/10 = 0.707A, the RMS value. At 60 Hz, 2500A/1250 = 2A and
					// sqrt(8A²)/4 gives the same RMS.
					harmonicArray[i - 1] = System.Math.Sqrt(2.0 * dTemp3) / harmonicNo;
				}
				
				// Moves to the next window, whose end lies one window length (offsetStart) further
				// on.
				schStart = offsetEnd + 1;
				offsetEnd = offsetEnd + offsetStart;
				
				harmonicCollection.Add(harmonicArray);				
			}	
			
			
			// filteredHarmonics is rebuilt only when the filter is enabled. Otherwise it keeps its
			// previous contents.
			if(Inputs.CurrentHarmonicsAmendment14FilterEnabled)
			{
			//filter procedure start
			
			filteredHarmonics.Clear();
			
			double[] filteredHarmArray = new double[Constants_Fields.TABLE_SIZE];
			double[] filteredHarmArrayTemp = new double[Constants_Fields.TABLE_SIZE];
			double[] filteredHarmArrayTemp2 = new double[Constants_Fields.TABLE_SIZE];
			
			// First-order smoothing, y = (7.012·y + x) / 8.012, starting from zero. A steady input
			// of 1 gives 0.125, then about 0.234, rising toward 1.
			double tempDiv = 8.012;
			double tempMul = 7.012;
			
			int arraySize = harmonicCollection.Count;
						
			// The loop starts at window 1, so the first window never enters the filter.
			// filteredHarmonics ends with Count − 1 entries, i.e. 14 for 15 windows.
			for( int harmCyle=1; harmCyle<arraySize; harmCyle++)
			{						
				filteredHarmArrayTemp2 = (double[])harmonicCollection[harmCyle];
							
				for( int j2=0; j2<40; j2++)
				{				
					// Only the 40 computed orders are smoothed. Any entries beyond them stay zero.
					filteredHarmArray[j2] = (filteredHarmArray[j2] * tempMul + filteredHarmArrayTemp2[j2])/tempDiv;
				}
				
				// A fresh array is copied at each step. Adding filteredHarmArray itself would make
				// every list entry the same object holding only the final values.
				filteredHarmArrayTemp = new double[Constants_Fields.TABLE_SIZE];
				System.Array.Copy(filteredHarmArray, 0, filteredHarmArrayTemp, 0, Constants_Fields.TABLE_SIZE);											
				filteredHarmonics.Add(filteredHarmArrayTemp);	
			}
			
			//filter procedure end
      }

        }

        /// <summary>
        /// Variant of the current calculation with 10 windows and no sample-count check. It reads
        /// sinCoef and cosCoef as initDftCoef left them, wraps the index at nCycles, applies a
        /// 5-window moving average, and then calls harmonicResultsProvider itself.
        /// </summary>
        protected internal virtual void  calculateHarmonicsA14old(StaticAllocatedShortWaveform leAmpsWfm)
        {
            int schNbSamples = SamplesInMeas;
            int schSamp, dftSamp;
            double schReal, schImag;
            double[] filteredWfm = new double[schNbSamples];
            double vertScale, vertOffset;
            int nCycles;
            int harmonicNo;
            int offsetStart = 0, offsetEnd = 0;
            int NBCYCLES = 10;
            int i,j, schStart;

            offsetEnd = 0;
			offsetStart = 0;

            switch (getSignalType())
            {
                case Constants_Fields.SIGNAL_TYPE_CURRENT_60HZ:
                    {
                        double noOfSamplesper5Cycles = 0.05 * samplingRateA14;
                        nCycles = (int) noOfSamplesper5Cycles;
                        harmonicNo = 4;

                        offsetEnd = nCycles * harmonicNo;
                        offsetStart = offsetEnd;
                        break;
                    }

                case Constants_Fields.SIGNAL_TYPE_CURRENT_50HZ:
                    {
                        double noOfSamplesper10Cycles = 0.02 * samplingRateA14;
                        nCycles = (int) noOfSamplesper10Cycles;
                        harmonicNo = 10;

                        offsetEnd = nCycles * harmonicNo;
                        offsetStart = offsetEnd;
                        break;
                    }

                case Constants_Fields.SIGNAL_TYPE_VOLTAGE_DC:
                default:
                    {
                        return ;
                    }
            }

            schImag = 0;
            schReal = 0;
            dftSamp = 0;
            schStart = 0;


            vertScale = leAmpsWfm.VerticalScale;
            vertOffset = leAmpsWfm.VerticalOffset;					

            for (i = 0; i < SamplesInMeas; i++)
            {
                filteredWfm[i] = (leAmpsWfm.data[i] * vertScale) - vertOffset;
            }
						
			harmonicCollection.Clear();
			
			// Windows advance exactly as in calculateHarmonicsA14: each starts one past the
			// previous end, and harmonicNo divides the magnitude.
			for (int j1=0; j1<NBCYCLES;j1++)
			{
				double[] harmonicArray = new double[40];

				for (i = 1; i <= 40; i++)
				{
					schImag = 0;
					schReal = 0;
					dftSamp = 0;
					schSamp = schStart;

					while (schSamp < offsetEnd)
					{							
						schReal += (cosCoef[dftSamp] * filteredWfm[schSamp]);
						schImag += ((-sinCoef[dftSamp]) * filteredWfm[schSamp]);
						dftSamp += i;

						if (dftSamp >= nCycles)
							dftSamp -= nCycles;

						schSamp++;
					}
						
						if (Inputs.CurrentHarmonicsIProbeTableEnabled)
						{
							vertScale = Inputs.CurrentHarmonicsUpdatedIProbeTableAsDoubleArray[i-1];
						}
						else
						{
							vertScale = 1.0;
						}

					double dTemp1 = vertScale * schReal / nCycles;
					double dTemp2 = vertScale * schImag / nCycles;

					double dTemp3 = dTemp1 * dTemp1 + dTemp2 * dTemp2;
					
					harmonicArray[i - 1] = System.Math.Sqrt(2.0 * dTemp3) / harmonicNo;
				}
				
				schStart = offsetEnd + 1;
				offsetEnd = offsetEnd + offsetStart;
				
				harmonicCollection.Add(harmonicArray);
			}	
			
			
			//filter procedure start
			// a) 5 cycle wide rectangular moving window
			int CollectionWindowSize = 5;
			// Every call rebuilds the moving-average output from scratch.
			filteredHarmonics.Clear();
			
			double[] filteredHarmArray = new double[Constants_Fields.TABLE_SIZE];
			
			double tempSumAdded = 0.0;
			double tempSumSubtracted = 0.0;
			
			// Running mean over the last 5 windows: each step adds the newest window and subtracts
			// the one 5 back, both divided by 5. For j < 5 the subtracted array is all zeros, so
			// early outputs are partial, e.g. j = 0 gives x0/5.
			for (j=0;j<harmonicCollection.Count; j++)
			{
				double[] filteredHarmArrayTemp2 = new double[Constants_Fields.TABLE_SIZE];
				double[] filteredHarmArray1 = new double[Constants_Fields.TABLE_SIZE];
				double[] filteredHarmArray2 = new double[Constants_Fields.TABLE_SIZE];
								
				//First CollectionWindowSize elements are incrementally added to fill the window
				filteredHarmArray1 = (double[])harmonicCollection[j];
													
				if(j > (CollectionWindowSize-1) )
				{
					//removes the oldest element from the window
					int j2 = j - CollectionWindowSize;							
					filteredHarmArray2 = (double[])harmonicCollection[j2];
				}
										
				for(i=0; i<40; i++)
				{
					filteredHarmArray[i] += ((filteredHarmArray1[i]-filteredHarmArray2[i])/CollectionWindowSize);							
				}
				
				// Snapshot copy, so each list entry keeps its own values while filteredHarmArray
				// keeps accumulating.
				System.Array.Copy(filteredHarmArray, 0, filteredHarmArrayTemp2, 0, Constants_Fields.TABLE_SIZE);											
				filteredHarmonics.Add(filteredHarmArrayTemp2);   
			
			}
			
			//filter procedure end

            harmonicResultsProvider();
        }

        /// <summary>
        /// Runs one measurement in a fixed order: power check, acquisition check, voltage harmonics
        /// and THD, current harmonics, limit evaluation, current THD, then result selection.
        /// </summary>
        public override void  execute()
        {
            calculatePQ();

            // An InputPowerAuto below DOUBLE_ZERO stops the measurement with E403 before any
            // waveform is read.
            if (InputPowerAuto < Constants_Fields.DOUBLE_ZERO)
            {
                throw new PWRException("E403");
            }

            beltara.api.tds.waveform.StaticAllocatedShortWaveform wfm2 = PWR2App.Application.WfmController.SourceTwoWfm;
            double ua;
            beltara.api.tds.waveform.StaticAllocatedShortWaveform wfm1 = PWR2App.Application.WfmController.SourceOneWfm;

            // Record length and sample interval come from source two only, but they also drive the
            // source-one voltage pass.
            int waveformLength = wfm2.Length;
            sampleInterval = wfm2.HorizontalScale;
            // For example, an interval of 4e-5 s gives 25000 samples/s, and a reciprocal that
            // lands just below an integer is rounded up to it.
            samplingRateA14 = System.Math.Ceiling((1/sampleInterval));

            // SamplesInMeas bounds the scaling loops and the E411 checks for both waveforms.
            SamplesInMeas = waveformLength;

            // Only these scope configurations are validated: 100000 samples at 25000/s (E409), or
            // 125000 samples at 31250/s (E410). At 31250/s the current windows need 15 × 6248 =
            // 93720 samples at 60 Hz and 15 × 6250 = 93750 at 50 Hz.
            if (PWR2App.Application.ApplicationInpts.getSCOPEModel().Equals(ApplicationInputsInterface_Fields.TDS_7000) || PWR2App.Application.ApplicationInpts.Grizzly)
            {
                if (SamplesInMeas != 100000)
                {
                    throw new PWRException("E409");
                }

                if (System.Math.Abs(samplingRateA14 - 25000) > Constants_Fields.DOUBLE_DELTA)
                {
                    throw new PWRException("E409");
                }
            }
            else if (PWR2App.Application.ApplicationInpts.getSCOPEModel().Equals(ApplicationInputsInterface_Fields.TDS_6000)	&& !PWR2App.Application.ApplicationInpts.Grizzly)
            {
                if (SamplesInMeas != 125000)
                {
                    throw new PWRException("E410");
                }

                if (System.Math.Abs(samplingRateA14 - 31250) > Constants_Fields.DOUBLE_DELTA)
                {
                    throw new PWRException("E410");
                }
            }
			//voltage calculation
			volCalculateHarmonics(wfm1, Constants_Fields.TABLE_SIZE);

			voltageTotalHarmonicDistortion(wfm1,Constants_Fields.TABLE_SIZE);
			
            //currrent calculation
			calculateHarmonicsA14(wfm2,Constants_Fields.TABLE_SIZE);
			harmonicResultsProvider();

			totalHarmonicDistortion(Constants_Fields.TABLE_SIZE);
					
			// Runs last, so the exposed arrays point at the freshly computed amp or dB sets.
			updateHarmonicResults();
        }
		
		/// <summary>
		/// Averages the current windows, derives the limits, and sets per-order PASS/FAIL, dB
		/// values, percent-of-fundamental values and the partial odd-order result. Tolerance flags
		/// raised along the way can show one popup while sequencing.
		/// </summary>
		public virtual void  harmonicResultsProvider()
        {
																			   
			CHLimitTableStructure selectTable = Inputs.CurrentHarmonicsAmendment14SelectedHarmonicTableStructure;
			CHStandardLimitsProvider stdLimitsProvider = new CHStandardLimitsProvider();
			
			//variable that stores selectTable eqqipment class
            string equipClass = selectTable.EquipClass;
            string limitTableStatus = selectTable.LimitTableStatus;
            bool showPopupMessage = false;
            bool isCalculatedPWRLessThan25W = false;
            bool isTruePWRWithInTolerance = true;
            double truePwr = InputPowerAuto;
            double userEnteredTruePwr = Inputs.CurrentHarmonicsAmendment14InputPower;
            double pf = PowerFactorAuto;
            double userEnteredPf = Inputs.CurrentHarmonicsAmendment14PowerFactor;

            // Resets status, margins and percentages, so orders skipped later keep N/A and zero
            // values.
            for (int arrayIndex = 0; arrayIndex < Constants_Fields.TABLE_SIZE; arrayIndex++)
            {
                CurrentHarmonicsPASSFAILStatusArray[arrayIndex] = UIConstants_Fields.UI_NOT_APPLICABLE;
                marginArrayAmps[arrayIndex] = Constants_Fields.DOUBLE_ZERO;
                marginArraydB[arrayIndex] = Constants_Fields.DOUBLE_ZERO;
                filteredMarginAmps[arrayIndex] = Constants_Fields.DOUBLE_ZERO;
                filteredMargindB[arrayIndex] = Constants_Fields.DOUBLE_ZERO;
                filteredPercFundamentalAmps[arrayIndex] = Constants_Fields.DOUBLE_ZERO;
                filteredPercFundamentaldB[arrayIndex] = Constants_Fields.DOUBLE_ZERO;
                percFundamentalArrayAmps[arrayIndex] = Constants_Fields.DOUBLE_ZERO;
                percFundamentalArraydB[arrayIndex] = Constants_Fields.DOUBLE_ZERO;
            }
			
			//Call limit values calculation function in case of Auto PWR Calculation enaled
            if (Inputs.isAutoPwrCal())
            {
                double truePowerAput = 0;
                double[] stdLimitAmpereArray = new double[Constants_Fields.TABLE_SIZE];
                double tempTruePower = 0;
                double tempPowerFactor = 0;


                if (equipClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C))
                {
                    
					// Strict ±10 % band. With a user value of 100 W, a measured 95 W uses 100 W,
					// while a measured 110 W or 85 W uses the measured value and flags the popup.
					if (truePwr < (1.1 * userEnteredTruePwr) && truePwr > (0.9 * userEnteredTruePwr))
                    {
                        tempTruePower = userEnteredTruePwr;
                    }
                    else
                    {
                        tempTruePower = truePwr;
                        showPopupMessage = true;
                        isTruePWRWithInTolerance = false;
                    }

					//populating the evaluated value to the limit
					InputPowerAuto = tempTruePower;

					// Below 25 W the table gets the power, and the power is what is passed to
					// getStandardLimitArray. From 25 W upward, isCalculatedPWRLessThan25W is set
					// and the chosen power factor is passed instead.
					if (tempTruePower < 25)
                    {
                        selectTable.InputPower = tempTruePower;
                        tempPowerFactor = tempTruePower;
                    }
                    else
                    {
                        isCalculatedPWRLessThan25W = true;

                        // E412 when the measured power is out of band, at least 25 W, while the
                        // user value is below 25 W; the measured value has put the test on the
                        // other side of the 25 W boundary.
                        if (isTruePWRWithInTolerance == false && userEnteredTruePwr < 25)
                        {
                            throw new PWRException("E412");
                        }

                        // Same ±10 % band for the power factor. A user value of 0.9 accepts 0.81 <
                        // pf < 0.99.
                        if (pf < (((10.0 * userEnteredPf) / 100.0) + userEnteredPf) && pf > (userEnteredPf - ((10.0 * userEnteredPf) / 100.0)))
                        {
                            tempPowerFactor = userEnteredPf;
                        }
                        else
                        {
                            tempPowerFactor = pf;
                            showPopupMessage = true;
                        }

                        selectTable.PowerFactor = tempPowerFactor;

                    }

                }
                else if (equipClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
                {
                    // For class D the measured power is held in tempPowerFactor, and that variable
                    // is what getStandardLimitArray receives.
                    tempPowerFactor = InputPowerAuto;
					userEnteredTruePwr = Inputs.CurrentHarmonicsAmendment14InputPower;

                    // Outside a strict ±10 % of the user's power, the measured value is used and a
                    // notice is flagged; within it, the user value is used.
                    if (tempPowerFactor >= (1.1 * userEnteredTruePwr) || tempPowerFactor <= (0.9 * userEnteredTruePwr))
                    {
                        selectTable.InputPower = tempPowerFactor;
                        showPopupMessage = true;
                    }
                    else
                    {
						selectTable.InputPower = userEnteredTruePwr;
						tempPowerFactor = userEnteredTruePwr;
                    }


                }
                // Only standard tables are rewritten. Classes C and D get limits derived from the
                // chosen value, classes A and B get fixed limits, and any other class leaves the
                // table unchanged.
                if (limitTableStatus.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_STANDARD))
                {
                    if (equipClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C) || equipClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
                    {
                        stdLimitAmpereArray = stdLimitsProvider.getStandardLimitArray(equipClass, tempPowerFactor, isCalculatedPWRLessThan25W);
                        Inputs.CurrentHarmonicsUpdateAmpereValuesInSelectedHarmonicTable(stdLimitAmpereArray);
                    }
                    else if (equipClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_B) || equipClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A))
                    {
                        stdLimitAmpereArray = stdLimitsProvider.getStandardLmitArray(equipClass);
                        Inputs.CurrentHarmonicsUpdateAmpereValuesInSelectedHarmonicTable(stdLimitAmpereArray);
                    }
                }
            }
            // The limits are copied, so the class C scaling below changes limitArrayAmps but not
            // the stored table.
            System.Array.Copy(Inputs.CurrentHarmonicsUpdatedHarmonicTableAsDoubleArray, 0, limitArrayAmps, 0, Constants_Fields.TABLE_SIZE);
			//Variable to store the limit*fundamental current value
            double fundamentalCurrent = Inputs.CurrentHarmonicsAmendment14FundamentalCurrent;
			
			int arrIndex;
			int arrSize;
			double[] tempArray;

            // Averages each order over the filtered list when the filter is on, otherwise over the
            // raw windows. With 15 windows the divisor is 15 unfiltered and 14 filtered.
            for (arrIndex = 0; arrIndex < Constants_Fields.TABLE_SIZE; arrIndex++)
            {
                //calulation Harmonics amplitude average
                harmonicArrayAmp[arrIndex] = 0;
                arrSize = 0;
                if (Inputs.CurrentHarmonicsAmendment14FilterEnabled)
                {
                    arrSize = filteredHarmonics.Count;
                }
                else
                {
                    arrSize = harmonicCollection.Count;
                }

                for (int arrIndex2 = 0; arrIndex2 < arrSize; arrIndex2++)
                {
                    if (Inputs.CurrentHarmonicsAmendment14FilterEnabled)
                    {
                        tempArray = (double[]) filteredHarmonics[arrIndex2];
                    }
                    else
                    {
                        tempArray = (double[]) harmonicCollection[arrIndex2];
                    }
                    harmonicArrayAmp[arrIndex] += tempArray[arrIndex];
                }
                // The divisor is the count of the list summed; the filtered list is one shorter
                // than the raw one.
                harmonicArrayAmp[arrIndex] /= arrSize;

            }

			//Calculation of the actual limit value for IEC class C		
			if ( equipClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C) )
			{
				double fundamentalCurrentMeasured = 0;
				// The user's fundamental current is used if the measured order-1 mean lies
				// strictly within ±10 % of it. Otherwise the measured mean is used and the popup
				// is flagged.
				if (isCalculatedPWRLessThan25W)
				{	if ( harmonicArrayAmp[0]     <   ((10.0 *fundamentalCurrent)/100.0) +fundamentalCurrent				 &&
														harmonicArrayAmp[0]     >    fundamentalCurrent-((10.0 *fundamentalCurrent)/100.0)) 
					{
						 fundamentalCurrentMeasured =fundamentalCurrent;
					}
					else
					{
						fundamentalCurrentMeasured =harmonicArrayAmp[0];
						showPopupMessage = true;
					}
					limitArrayAmps[1]*=fundamentalCurrentMeasured;
					for (int arrayIndex = 2; arrayIndex < Constants_Fields.TABLE_SIZE; arrayIndex+=2)
					{
						limitArrayAmps[arrayIndex]*=fundamentalCurrentMeasured;
					}			
				}
			}
			
			// Shown once per sequencing run. Clearing isSequencingState suppresses further popups
			// until the sequencer enters sequencing again.
			if(!PWR2App.Application.InStressMode && showPopupMessage != false && isSequencingState)
			{
				 SupportClass.OptionPaneSupport.ShowMessageDialog(null, "The actual values of True Power/Power Factor/Fundamental Current\nare considered for limit calculation.");
				isSequencingState = false;
			}
            double partialLimit = 0;
            double partialMeasured = 0;
            testResult = CurrentHarmonicsResultsInterface_Fields.TEST_STATUS_PASS;
			// The filtered amplitude of each order is the peak over all filtered windows, not
			// their mean.
			for (arrIndex=0; arrIndex<Constants_Fields.TABLE_SIZE; arrIndex++)
			{
				filteredHarmonicsAmps[arrIndex] = 0;
				
				for (int arrIndex2=0; arrIndex2<filteredHarmonics.Count; arrIndex2++)
				{
					tempArray = (double[])filteredHarmonics[arrIndex2];
					if (filteredHarmonicsAmps[arrIndex] < tempArray[arrIndex])
						filteredHarmonicsAmps[arrIndex] = tempArray[arrIndex];
				}				
			}	
			for (arrIndex = 0; arrIndex < Constants_Fields.TABLE_SIZE; arrIndex++)
            {	
                // Orders whose limit is within DOUBLE_DELTA of zero are not judged and stay N/A.
                if ((System.Math.Abs(limitArrayAmps[arrIndex]) - Constants_Fields.DOUBLE_ZERO) > Constants_Fields.DOUBLE_DELTA)
                {

					//filter procedure start
					filteredLimitAmps[arrIndex] = limitArrayAmps[arrIndex] * 1.5;
					filteredMarginAmps[arrIndex] = filteredLimitAmps[arrIndex] - filteredHarmonicsAmps[arrIndex];
					 
					//filter procedure end
					
					//filter implementation
					marginArrayAmps[arrIndex] = limitArrayAmps[arrIndex] - harmonicArrayAmp[arrIndex];
					
					// The filter setting decides which margin counts: the filtered margin (1.5 ×
					// limit minus peak) or the plain margin (limit minus mean).
					if (Inputs.CurrentHarmonicsAmendment14FilterEnabled)
                    {						
						if (Constants_Fields.DOUBLE_ZERO > filteredMarginAmps[arrIndex])
                        {
                            CurrentHarmonicsPASSFAILStatusArray[arrIndex] = CurrentHarmonicsResultsInterface_Fields.TEST_STATUS_FAIL;
                            testResult = CurrentHarmonicsResultsInterface_Fields.TEST_STATUS_FAIL;
                        }
                        else
						{
							CurrentHarmonicsPASSFAILStatusArray[arrIndex] = CurrentHarmonicsResultsInterface_Fields.TEST_STATUS_PASS;							
						}
                    }
					//no filter case
                    else	
					{
						if (Constants_Fields.DOUBLE_ZERO > marginArrayAmps[arrIndex])
                        {
                            CurrentHarmonicsPASSFAILStatusArray[arrIndex] = CurrentHarmonicsResultsInterface_Fields.TEST_STATUS_FAIL;
                            testResult = CurrentHarmonicsResultsInterface_Fields.TEST_STATUS_FAIL;
							
                        }
                        else
						{
							CurrentHarmonicsPASSFAILStatusArray[arrIndex] = CurrentHarmonicsResultsInterface_Fields.TEST_STATUS_PASS;							
						}
                        
                    }
					
                }
			}

            for (arrIndex = 0; arrIndex < Constants_Fields.TABLE_SIZE; arrIndex++)
            {
                // Converts each amp value to dB from its natural log using LN_2_LOG and a +120
                // offset, clamped at zero. A zero amplitude, whose log is negative infinity,
                // therefore becomes 0.
                limitArraydB[arrIndex] = System.Math.Max(Constants_Fields.DOUBLE_ZERO, (20 * System.Math.Log(limitArrayAmps[arrIndex]) * LN_2_LOG) + 120);
                filteredLimitdB[arrIndex] = System.Math.Max(Constants_Fields.DOUBLE_ZERO, (20 * System.Math.Log(filteredLimitAmps[arrIndex]) * LN_2_LOG) + 120);
				
                harmonicArraydB[arrIndex] = System.Math.Max(Constants_Fields.DOUBLE_ZERO, (20 * System.Math.Log(harmonicArrayAmp[arrIndex]) * LN_2_LOG) + 120);
				filteredHarmonicsdB[arrIndex] = System.Math.Max(Constants_Fields.DOUBLE_ZERO, (20 * System.Math.Log(filteredHarmonicsAmps[arrIndex]) * LN_2_LOG) + 120);
				
                // dB margins are floored at zero, so a failing order shows a 0 dB margin instead
                // of a negative one.
                marginArraydB[arrIndex] = System.Math.Max(Constants_Fields.DOUBLE_ZERO, limitArraydB[arrIndex] - harmonicArraydB[arrIndex]);
				filteredMargindB[arrIndex] = System.Math.Max(Constants_Fields.DOUBLE_ZERO, filteredLimitdB[arrIndex] - filteredHarmonicsdB[arrIndex]);

                // Percentages are computed only when order 1 exceeds DOUBLE_DELTA; otherwise the
                // zeros from the reset remain. For example, 0.2 A at order 3 with a 2 A
                // fundamental gives 10 %.
                if (harmonicArrayAmp[0] - Constants_Fields.DOUBLE_ZERO > Constants_Fields.DOUBLE_DELTA)
                {
                    percFundamentalArrayAmps[arrIndex] = (harmonicArrayAmp[arrIndex] / harmonicArrayAmp[0]) * 100.0;
                }

                if (harmonicArraydB[0] - Constants_Fields.DOUBLE_ZERO > Constants_Fields.DOUBLE_DELTA)
                {
                    percFundamentalArraydB[arrIndex] = (harmonicArraydB[arrIndex] / harmonicArraydB[0]) * 100.0;
                }
				
				if (filteredHarmonicsAmps[0] - Constants_Fields.DOUBLE_ZERO > Constants_Fields.DOUBLE_DELTA)
                {					
                    filteredPercFundamentalAmps[arrIndex] = (filteredHarmonicsAmps[arrIndex] / filteredHarmonicsAmps[0]) * 100.0;
                }
				
                if (filteredHarmonicsdB[0] - Constants_Fields.DOUBLE_ZERO > Constants_Fields.DOUBLE_DELTA)
                {					 
                    filteredPercFundamentaldB[arrIndex] = (filteredHarmonicsdB[arrIndex] / filteredHarmonicsdB[0]) * 100.0;
                }
				
            }


            // Indexes 20, 22, … are orders 21, 23, …. For example, measured values of 0.3 A and
            // 0.4 A give sqrt(0.09 + 0.16) = 0.5 A.
            for (int arrIndex3 = 20; arrIndex3 < Constants_Fields.TABLE_SIZE; arrIndex3 += 2)
            {
				partialMeasured += (harmonicArrayAmp[arrIndex3]*harmonicArrayAmp[arrIndex3]);
                partialLimit += (limitArrayAmps[arrIndex3]*limitArrayAmps[arrIndex3]);
				
            }
            partialOddHCLimit = System.Math.Sqrt(partialLimit);
            partialOddHCMeasured = System.Math.Sqrt(partialMeasured);
            // The partial check, like any per-harmonic failure above, sets the overall test
            // result to fail.
            if (partialOddHCMeasured > partialOddHCLimit)
            {
                testResult = CurrentHarmonicsResultsInterface_Fields.TEST_STATUS_FAIL;
            }
        }

        /// <summary>
        /// For live sources, sets the record length and timebase for the scope model. Either way it
        /// then refreshes the DFT coefficients.
        /// </summary>
        public override void  scopeHorizSetup()
        {
            HorizontalSystemProxy horizSysProxy = HorizontalSystemProxy.GetHorizontalSystemProxy();
            if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
            {
                if (PWR2App.Application.ApplicationInpts.getSCOPEModel().Equals(ApplicationInputsInterface_Fields.TDS_6000)	&& !PWR2App.Application.ApplicationInpts.Grizzly)
                {
                    horizSysProxy.RecordLength = 125000;
                    horizSysProxy.MainScale = 0.4;
                }
				else if (PWR2App.Application.ApplicationInpts.IsDPOTigerShark)
				{
					horizSysProxy.RecordLength = 200000;
					horizSysProxy.MainScale = 0.4;
				}
                else
                {
                    horizSysProxy.RecordLength = 200000;
                    int recordlength = horizSysProxy.RecordLength;
                    horizSysProxy.MainScale = 0.5;
                }
            }
            // Runs for every source type, but initDftCoef runs only when the signal type has
            // changed.
            setDftCoef();
        }

        //To update the results array based on units and margintyep
        public override void  updateHarmonicResults()
        {
            // Assigns references, not copies. The exposed arrays become the computed arrays, so
            // in-place recalculation shows through. When the margin type is not difference, the
            // percent-of-fundamental arrays stand in for the margin.
            if (CurrentHarmonicsUnits.Equals(CurrentHarmonicsResultsInterface_Fields.UNITS_A))
            {

                resultsArray = harmonicArrayAmp;
                tempLimitArray = limitArrayAmps;
                if (CurrentHarmonicsMarginType.Equals(CurrentHarmonicsResultsInterface_Fields.MARGIN_DIFFERENCE))
                {
                    marginArray = marginArrayAmps;
                    filteredMarginArray = filteredMarginAmps;
                }
                else
                {
                    marginArray = percFundamentalArrayAmps;
                    filteredMarginArray = filteredPercFundamentalAmps;
                }
                filteredLimitArray = filteredLimitAmps;
                filteredHarmonicsArray = filteredHarmonicsAmps;
            }
            else if (CurrentHarmonicsUnits.Equals(CurrentHarmonicsResultsInterface_Fields.UNITS_dBuA))
            {
                resultsArray = harmonicArraydB;
                tempLimitArray = limitArraydB;
                if (CurrentHarmonicsMarginType.Equals(CurrentHarmonicsResultsInterface_Fields.MARGIN_DIFFERENCE))
                {
                    marginArray = marginArraydB;
                    filteredMarginArray = filteredMargindB;
                }
                else
                {
                    marginArray = percFundamentalArraydB;
                    filteredMarginArray = filteredPercFundamentaldB;
                }
                filteredLimitArray = filteredLimitdB;
                filteredHarmonicsArray = filteredHarmonicsdB;
            }
            else
            {
                // Unknown units leave every exposed array as it was.
                System.Console.Out.WriteLine("Unknown Error");
            }

        }
		
		public virtual double[] CurrentHarmonicsA14FilLimitValuesAsArray
        {
            get { return filteredLimitArray; }
        }
		
		public virtual double[] CurrentHarmonicsA14FilMarginValuesAsArray
        {			
            get { return filteredMarginArray; }
        }

        public virtual double[] CurrentHarmonicsA14FilValuesAsArray
        {
            get { return filteredHarmonicsArray; }
        }
		
		/// <summary>
		/// Always null. The filtered percentages are reachable through
		/// CurrentHarmonicsA14FilMarginValuesAsArray when the margin type is not difference.
		/// </summary>
		public virtual double[] CurrentHarmonicsA14FilPercFundamentalArray
		{
			get {return null;}
		}
        public virtual double CurrentHarmonicsA14PartialHarmonicCurrent
        {
            get { return this.partialOddHCMeasured; }
        }
		
		public virtual double CurrentHarmonicsA14PartialHarmonicLimit
        {
            get { return this.partialOddHCLimit; }
        }
		
		/// <summary>
		/// Fixed at 0. The partial limit and measured values are exposed separately.
		/// </summary>
		public virtual double CurrentHarmonicsA14PartialHarmonicMargin
		{
			get {return 0;}
		}
				
		public virtual string CurrentHarmonicsA14PartialHarmonicResult
		{
			// Recomputed from the stored pair, using the same comparison that can fail testResult.
			get {return partialOddHCMeasured > partialOddHCLimit ? CurrentHarmonicsResultsInterface_Fields.TEST_STATUS_FAIL : CurrentHarmonicsResultsInterface_Fields.TEST_STATUS_PASS;}
		}
		
		/// <summary>
		/// Null until harmonicResultsProvider has run.
		/// </summary>
		public virtual string CurrentHarmonicsA14TestResult
        {
            get { return testResult; }
        }

        override public System.String Name
        {
            get
            {
                return Constants_Fields.MEAS_CURRENT_HARMONICS_IECA14;
            }
        }

		public virtual bool CurrentHarmonicsA14FilterEnabled
		{
			get{return Inputs.CurrentHarmonicsAmendment14FilterEnabled;}
		}
				
		public override PWRAlgorithm CurrentHarmonicsSelectedAlgo
		{
			// Looks up the registered algorithm under this class's Name.
			get{return PWR2App.Application.Measurement.getAlgorithm(Name);}
		}
		
		
		/// <summary>
		/// Maps the two A14 frequency strings to their signal-type constants, and any other string
		/// to 0. SignalTypeChanged is set here when the type changes but is never cleared here.
		/// </summary>
		public override void setSignalType(System.String newSignalType)
        {
            signalType = newSignalType;
            int oldSignalType = signalTypeAsInt;
            int newSignalTypeInt = 0;
            
            if (signalType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_AMD14_50HZ_FREQUENCY))
            {
                newSignalTypeInt = Constants_Fields.SIGNAL_TYPE_AMD14_50HZ;
            }
            else if (signalType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_AMD14_60HZ_FREQUENCY))
            {
                newSignalTypeInt = Constants_Fields.SIGNAL_TYPE_AMD14_60HZ;
            }
			signalTypeAsInt = newSignalTypeInt;
            if (oldSignalType != newSignalTypeInt)
            {
                SignalTypeChanged = true;
            }
        }
		
		public override void setDftCoef()
        {				
            // Reads the A14 signal-type setting on every call, so a changed setting triggers
            // initDftCoef.
            string signalType = Inputs.CurrentHarmonicsAmendment14SignalType;
            setSignalType(signalType);
            if (SignalTypeChanged)
            {
                initDftCoef();
            }
        }
		
		 /// <summary>
		 /// Reallocates every result array, which discards earlier results. Coefficient tables are
		 /// then built only for the 50 Hz and 60 Hz current types; any other type returns after
		 /// allocation and leaves sinCoef and cosCoef untouched.
		 /// </summary>
		 public override void initDftCoef()
        {			
            harmonicArraydB = new double[Constants_Fields.MIL_TABLE_SIZE];
            harmonicArrayAmp = new double[Constants_Fields.MIL_TABLE_SIZE];
            marginArraydB = new double[Constants_Fields.MIL_TABLE_SIZE];
            marginArrayAmps = new double[Constants_Fields.MIL_TABLE_SIZE];
            limitArrayAmps = new double[Constants_Fields.MIL_TABLE_SIZE];
            limitArraydB = new double[Constants_Fields.MIL_TABLE_SIZE];
            percFundamentalArrayAmps = new double[Constants_Fields.MIL_TABLE_SIZE];
            percFundamentalArraydB = new double[Constants_Fields.MIL_TABLE_SIZE];

            tempLimitArray = new double[Constants_Fields.MIL_TABLE_SIZE];
            resultsArray = new double[Constants_Fields.MIL_TABLE_SIZE];
            statusArray = new String[Constants_Fields.MIL_TABLE_SIZE];
            marginArray = new double[Constants_Fields.MIL_TABLE_SIZE];
            percFundamentalArray = new double[Constants_Fields.MIL_TABLE_SIZE];

            measReal = new double[Constants_Fields.MIL_TABLE_SIZE];
            measImag = new double[Constants_Fields.MIL_TABLE_SIZE];

            for (int i = 0; i < Constants_Fields.MIL_TABLE_SIZE; i++)
            {
                measReal[i] = ((double) 1 / (1000000000));// 1E-09;
                measImag[i] = ((double) 1 / (1000000000));//1E-09;
                statusArray[i] = UIConstants_Fields.UI_NOT_APPLICABLE;
            }
			
			double tempDouble;
			
			
			if (PWR2App.Application.ApplicationInpts.IsDPOTigerShark)
			{
				// Here dftN samples span 3 turns at 60 Hz or 5 turns at 50 Hz. For example, 2500
				// samples over 6π is one 60 Hz period every 2500/3 samples.
				switch (getSignalType())
				{
					case Constants_Fields.SIGNAL_TYPE_CURRENT_60HZ: 
						dftN = 2500;				
						tempDouble = (System.Math.PI * 6.0) / dftN;
						break;
					
					case Constants_Fields.SIGNAL_TYPE_CURRENT_50HZ: 
						dftN = 5000;				
						tempDouble = (System.Math.PI * 10.0) / dftN;
						break;
					case Constants_Fields.SIGNAL_TYPE_VOLTAGE_DC: 
						return ; 
					
					default: 
						return ; 
				}
			}
			else // grizzly and TDS7000
			{ 
			
				switch (getSignalType())
				{
					case Constants_Fields.SIGNAL_TYPE_CURRENT_60HZ: 
					dftN = 2000;				
					tempDouble = (System.Math.PI * 6.0) / dftN;
					break;
					
					case Constants_Fields.SIGNAL_TYPE_CURRENT_50HZ: 
					dftN = 1600;				
					tempDouble = (System.Math.PI * 10.0) / dftN;
					break;
				
					
					case Constants_Fields.SIGNAL_TYPE_VOLTAGE_DC: 
					return ; 
					
					default: 
					return ; 
				}
			}			
			sinCoef = new double[dftN];
            cosCoef = new double[dftN];			

            for (int i = 0; i < dftN; i++)
            {
                sinCoef[i] = System.Math.Sin(i * (tempDouble));
                cosCoef[i] = System.Math.Cos(i * (tempDouble));
            }
        }

        /// <summary>
        /// Tracks the sequencer state after the base class has handled the event. Other state
        /// values leave isSequencingState unchanged.
        /// </summary>
        public override void propertyChange(object event_sender, SupportClass.PropertyChangingEventArgs pce)
        {
            base.propertyChange(event_sender, pce);
			
            if (PropertyNameConstants.SEQ_STATE_PROPERTY.Equals(pce.PropertyName))
            {
                String pceValue = (String) pce.NewValue;
                if (pceValue.Equals(SequencerInterface_Fields.READY_STATE))
                {
                    isSequencingState = false;
                }
                else if (pceValue.Equals(SequencerInterface_Fields.SEQUENCING_STATE))
                {
                    isSequencingState = true;
                }
            }
        }

        //Voltage Harmonics calculation for current Harmonics  amd 14
        private void volCalculateHarmonics(StaticAllocatedShortWaveform leVolWfm, double tableSize)
        {

            // Same windowed DFT as the current pass, but on the source-one voltage, scaling each
            // sample inside the loop and with no probe gain. It ends by averaging the 15 windows
            // into harmonicArrayAmp, which the current pass shares.
            int schNbSamples = SamplesInMeas;
            int schSamp, dftSamp;
            double schReal, schImag;
			int nCycles;
            int harmonicNo;
            int NBCYCLES = 15;
			int offsetStart=0,offsetEnd=0;
			int schStart;
			double vertScale,tempDouble;
			double vertOffset;		
			double twoPi = 6.283185307179586;//  Math.PI*2;
			double dTemp1 = 0, dTemp2 = 0, dTemp3 = 0;
			offsetEnd = 0;
			offsetStart = 0;

			
			short[] volData = leVolWfm.getData();

            switch (getSignalType())
            {
                case Constants_Fields.SIGNAL_TYPE_AMD14_60HZ: 
					double noOfSamplesper5Cycles = 0.05 * samplingRateA14;
					double samplesPer5Cycles = noOfSamplesper5Cycles;
					nCycles = (int) noOfSamplesper5Cycles;
					harmonicNo = 4;				
					offsetEnd = nCycles * harmonicNo;
					offsetStart = offsetEnd;
					dftN = nCycles;
					tempDouble = (System.Math.PI * 6.0) / dftN;
					break;
					
				case Constants_Fields.SIGNAL_TYPE_AMD14_50HZ: 					
					double noOfSamplesper10Cycles = 0.02 * samplingRateA14;
					double samplesPer10Cycles = noOfSamplesper10Cycles;
					nCycles = (int) (noOfSamplesper10Cycles);
					// Two 50 Hz periods per window, e.g. 1000 samples at 25000/s, so 15 windows
					// need only 15000 samples. The 60 Hz window matches the current's 5000
					// samples.
					harmonicNo = 2;
					offsetEnd = nCycles * harmonicNo;
					offsetStart = offsetEnd;
					dftN = nCycles;
					tempDouble = twoPi /dftN ;
					break;
				
				default: 
					System.Console.Out.WriteLine("Shouldnot be here");				
					return ; 
            }

            
            if (schNbSamples < (NBCYCLES * offsetStart))
            {
                throw new PWRException("E411");
            }

            sinCoef = new double[dftN];
            cosCoef = new double[dftN];
			
            for (int i = 0; i < dftN; i++)
            {
                sinCoef[i] = System.Math.Sin(i * tempDouble);
                cosCoef[i] = System.Math.Cos(i * tempDouble);
            }			

			schImag = 0;
            schReal = 0;
            dftSamp = 0;
            schStart = 0;

            vertScale = leVolWfm.VerticalScale;
            vertOffset = leVolWfm.VerticalOffset;					
			
			harmonicCollection.Clear();
			
			for (int j1=0; j1<NBCYCLES;j1++)
			{
				double[] harmonicArray = new double[40];

				for (int i = 1; i <= 40; i++)
				{
					schImag = 0;
					schReal = 0;
					dftSamp = 0;
					schSamp = schStart;

					while (schSamp < offsetEnd)
					{							
						schReal += (cosCoef[dftSamp] * ((volData[schSamp] * vertScale) - vertOffset));
						schImag += ((-sinCoef[dftSamp]) * ((volData[schSamp] * vertScale) - vertOffset));
						dftSamp += i;

						if (dftSamp >= nCycles)
							dftSamp -= nCycles;

						schSamp++;
					}
						
					// No vertScale factor is applied here because the samples were scaled in the
					// loop. For two periods: 500A/500 = A, and sqrt(2A²)/2 = 0.707A RMS.
					dTemp1 = schReal / nCycles;
					dTemp2 = schImag / nCycles;
					
					dTemp3 = dTemp1 * dTemp1 + dTemp2 * dTemp2;

					harmonicArray[i-1] = System.Math.Sqrt(2.0 * dTemp3) / harmonicNo;
				}
				schStart = offsetEnd + 1;
				offsetEnd = offsetEnd + offsetStart;
				
				// harmonicCollection keeps these voltage windows until calculateHarmonicsA14
				// clears it.
				harmonicCollection.Add(harmonicArray);								
			}

			//harmonic result calcilation start
			for (int i=0; i<Constants_Fields.TABLE_SIZE; i++)
			{
					// Plain mean of each order over all 15 windows. The voltage path has no
					// filtering.
					harmonicArrayAmp[i] = 0;
					int arrIndex =0;

				arrIndex = harmonicCollection.Count;
					for (int j=0; j<arrIndex; j++)
					{
						double[] harmonicTempArray = (double[]) harmonicCollection[j];
						harmonicArrayAmp[i] += harmonicTempArray[i];
					}
					harmonicArrayAmp[i] /= arrIndex;
			}
			//harmonic result calcilation end

		}

    }
}
