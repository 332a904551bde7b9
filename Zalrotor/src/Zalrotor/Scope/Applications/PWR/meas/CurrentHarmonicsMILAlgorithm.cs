/*
 * Computes MIL current-harmonic results for two signal types, 3 (400 Hz) and 4 (60 Hz), which
 * setSignalType derives from the configured string. The constructor selects 400 Hz and builds the
 * DFT tables. scopeHorizSetup sizes the live acquisition and then calls setDftCoef, which rebuilds
 * the tables only when the type changed. execute validates both waveforms in calculatePQ, checks
 * the scale and record length for each scope model, and runs the harmonic routines on both
 * sources. harmonicResultsProvider then fills limits, margins and pass/fail, and
 * updateHarmonicResults points the exposed arrays at the unit and margin view chosen by the user.
 */
using System.Windows.Forms;
using Zalrotor.Scope.Applications.PWR.currentharmonics;
using beltara.api.tds.waveform;
using beltara.dso.meas;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.util;
using beltara.util;
using System;
using beltara.tds.proxies;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// Summary description for CurrentHarmonicsMILAlgorithm.
	/// </summary>
	public class CurrentHarmonicsMILAlgorithm : CurrentHarmonics, CurrentHarmonicsMILResultsInterface, CurrentHarmonicsResultsInterface
	{
		/// <summary>
		/// 
		///This method encapsulates calculating the resultant value.
		/// </summary>
		public virtual System.String CurrentHarmonicsMILLineFrequency
		{
			get
			{
				NumberToScientificFormatter irf = new NumberToScientificFormatter(5);
				return irf.stringForValue(measFrequency) + "Hz";
			}
		}

		/// <summary>
		/// Signal Type Name
		/// </summary>
		public override System.String Name
		{
			get
			{
				return Constants_Fields.MEAS_CURRENT_HARMONICS_MIL;
			}
			
		}

		/// <summary>
		/// Currently selected algorithm.
		/// </summary>
		public override PWRAlgorithm CurrentHarmonicsSelectedAlgo
		{
			get
			{
				// Looks up the algorithm registered under this class's Name rather than returning
				// this instance.
				return PWR2App.Application.Measurement.getAlgorithm(this.Name);
			}
		}

		/// <summary>
        /// Constructor
		/// </summary>
		///<param name="aParent">Parent Object</param> 
		public CurrentHarmonicsMILAlgorithm(AbstractMeasurement aParent):base(aParent)
		{
			// The type must be set before initDftCoef, because initDftCoef branches on it; with
			// type 0 it would return before allocating sinCoef and cosCoef.
			setSignalType(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_400HZ_FREQUENCY);
			initDftCoef();
		}

		/// <summary>
		/// Method to calculate power
		/// </summary>
		public override void calculatePQ()
		{
			int sourceLength;
			double hScale;
			double timePerDiv;
			double dSomething;
			double dLineFrequency = 50.0;
			double dMILDivision = 160.0;
			// checking the Horizontal Scales
			if (CurrentWfm.HorizontalScale != VoltageWfm.HorizontalScale)
			{
				throw new PWRException("E201");
			}
				// Checking the length of the Voltage and Current wfm's
			else if (CurrentWfm.Length != VoltageWfm.Length)
			{
				throw new PWRException("E202");
			}
			else if (getSignalType() == 3)
			{
				dLineFrequency = 400.0;
				dMILDivision = 100.0;
			}
			else if (getSignalType() == 4)
			{
				dLineFrequency = 60.0;
				dMILDivision = 100.0;
			}
			else
			{
				System.Console.Out.WriteLine("Unknown Error,Should not be here");
				throw new PWRException("E204");
			}

			sourceLength = VoltageWfm.Length;
			hScale = VoltageWfm.HorizontalScale;
			// One division per 1/(divisions × line frequency): at 400 Hz this is 1/(100·400) = 25
			// µs, and at 60 Hz it is 1/6000 ≈ 166.7 µs. A larger voltage horizontal scale is
			// rejected with E203.
			timePerDiv = 1.0 / (dMILDivision * dLineFrequency);
			if (hScale > timePerDiv)
			{
				throw new PWRException("E203");
			}

			// dSomething is line frequency × sample count × horizontal scale. A 200000-point
			// record counts only half its samples, matching the 200000 record length that
			// scopeHorizSetup sets on some models.
			if (sourceLength == 200000)
			{
				dSomething = dLineFrequency * (sourceLength / 2) * VoltageWfm.HorizontalScale;
			}
			else
			{
				dSomething = dLineFrequency * sourceLength * VoltageWfm.HorizontalScale;
			}

			// Fewer than one line cycle in the record cannot be measured and raises E204.
			if (dSomething < 1.0)
			{
				throw new PWRException("E204");
			}

			//Need to cut the Samples in the measurement and run calculations
			if (sourceLength == 200000)
			{
				// Trims the sample count to a whole number of cycles. For example, dSomething =
				// 2.5 with 100000 samples gives floor(2.5)/2.5 × 100000 = 80000.
				SamplesInMeas = (int) (System.Math.Round(System.Math.Floor(dSomething) / dSomething *
				                                         (sourceLength / 2)));
			}
			else
			{
				SamplesInMeas = (int) (System.Math.Round(System.Math.Floor(dSomething) / dSomething * sourceLength));
			}

			calculateResults(VoltageWfm, CurrentWfm);
		}


		/// <summary>
		/// Method to execute the applications
		/// </summary>
		public override void execute()
		{
			calculatePQ();
			// calculatePQ must run first, since it produces InputPowerAuto; a negative value
			// aborts with E403 before any harmonics are computed.
			if (InputPowerAuto < Constants_Fields.DOUBLE_ZERO)
			{
				throw new PWRException("E403");
			}

			StaticAllocatedShortWaveform sourceTwo = PWR2App.Application.WfmController.SourceTwoWfm;
			StaticAllocatedShortWaveform sourceOne = PWR2App.Application.WfmController.SourceOneWfm;
			double fHorizScale = 0.0;
			// Both signal types expect the same total scale, 0.04 on DPOTigerShark and 0.05
			// otherwise. Any other type returns silently and leaves the previous harmonic results
			// in place.
			switch (getSignalType())
			{
				case 4:
				{
					if(PWR2App.Application.ApplicationInpts.IsDPOTigerShark)
						fHorizScale = 0.04;
					else
						fHorizScale = 0.05;
					break;
				}

				case 3:
				{
					if(PWR2App.Application.ApplicationInpts.IsDPOTigerShark)
						fHorizScale = 0.04;
					else
						fHorizScale = 0.05;
					break;
				}

				default:
				{
					System.Console.Out.WriteLine("Should not be here");
					return ;
				}
			}

			// Each model branch requires an exact floating-point match fHorizScale = samples ×
			// source-two scale / 50. For example, 0.05 = 100000·h/50 holds only for h = 2.5e-5,
			// and TDS_6000 with 125000 samples needs h = 2e-5. Each branch then requires the
			// record to hold that many samples. This overwrites the SamplesInMeas value that
			// calculatePQ set.
			if(PWR2App.Application.ApplicationInpts.getSCOPEModel().Equals(ApplicationInputsInterface_Fields.TDS_6000) && !PWR2App.Application.ApplicationInpts.Grizzly)
			{
				SamplesInMeas = 125000;
				if (fHorizScale != 125000.0 * sourceTwo.HorizontalScale / 50.0)
				{
					throw new PWRException("E408");
				}

				if (SamplesInMeas > sourceTwo.Length)
				{
					throw new PWRException("E408");
				}
			}
			else if(PWR2App.Application.ApplicationInpts.IsDPOTigerShark)
			{
				if (fHorizScale != 100000.0 * sourceTwo.HorizontalScale / 50.0)
				{
					throw new PWRException("E407");
				}

				SamplesInMeas = 100000;
				if (SamplesInMeas > sourceTwo.Length)
				{
					throw new PWRException("E407");
				}
			}
			else if(PWR2App.Application.ApplicationInpts.getSCOPEModel().Equals(ApplicationInputsInterface_Fields.TDS_5000))
			{

				if (fHorizScale != 100000.0 * sourceTwo.HorizontalScale / 50.0)
				{
					throw new PWRException("E407");
				}

				SamplesInMeas = 100000;
				if (SamplesInMeas > sourceTwo.Length)
				{
					throw new PWRException("E407");
				}
			}
			else
			{
				if (fHorizScale != 100000.0 * sourceTwo.HorizontalScale / 50.0)
				{
					throw new PWRException("E406");
				}

				SamplesInMeas = 100000;
				if (SamplesInMeas > sourceTwo.Length)
				{
					throw new PWRException("E406");
				}
			}
			// Source one is the voltage and source two the current. Harmonics must be computed
			// before their THD, and both before harmonicResultsProvider reads harmonicArrayAmp.
			calculateVoltageHarmonics(sourceOne, Constants_Fields.MIL_TABLE_SIZE);
			voltageTotalHarmonicDistortion(sourceOne, Constants_Fields.MIL_TABLE_SIZE);
			calculateHarmonics(sourceTwo, Constants_Fields.MIL_TABLE_SIZE);
			totalHarmonicDistortion(Constants_Fields.MIL_TABLE_SIZE);
			harmonicResultsProvider();
		}

		/// <summary>
		/// Methond to calculate the limits of Curent Harmonics MIL
		/// </summary>
		public virtual void harmonicResultsProvider()
		{
			double dApparentPower = apparentPower / 1000.0;
			double dRmsVoltage = rmsVoltage;
			double dRmsCurrent = rmsCurrent;

			//current load is default
			bool useVoltageLoad = false;

			// The load flag passed to the limit table follows two rules. At 400 Hz it is set when
			// apparent power divided by 1000 exceeds 1.0; at 60 Hz it is set when RMS current
			// exceeds 2 A.
			if (3 == this.getSignalType())
			{
				if (dApparentPower > 1.0)
				{
					useVoltageLoad = true;
				}
			}
			else
			{
				if (dRmsCurrent > 2.0)
				{
					useVoltageLoad = true;
				}
			}

			//check the Limits given in MIL 461E
			CHMILStandardLimitsProvider milStndLmtPr = new CHMILStandardLimitsProvider();

			// Clears status, margins and percentages so that entries skipped below read as not
			// applicable or zero.
			for (int i = 0; i < Constants_Fields.MIL_TABLE_SIZE; i++)
			{
				CurrentHarmonicsPASSFAILStatusArray[i] = UIConstants_Fields.UI_NOT_APPLICABLE;
				marginArrayAmps[i] = Constants_Fields.DOUBLE_ZERO;
				marginArraydB[i] = Constants_Fields.DOUBLE_ZERO;
				percFundamentalArrayAmps[i] = Constants_Fields.DOUBLE_ZERO;
				percFundamentalArraydB[i] = Constants_Fields.DOUBLE_ZERO;
			}

			double[] tempLimitArray = new double[Constants_Fields.MIL_TABLE_SIZE];
			tempLimitArray = milStndLmtPr.getMILStandardLmitArray(useVoltageLoad);

			// The provider's array must hold at least MIL_TABLE_SIZE entries, or Array.Copy
			// throws.
			System.Array.Copy(tempLimitArray, 0, limitArrayAmps, 0, Constants_Fields.MIL_TABLE_SIZE);
			double first = harmonicArrayAmp[0];
			// Limits from index 1 upward are relative to the fundamental, so they are scaled by
			// its amplitude: 0.03 with a 5 A fundamental becomes 0.15 A. Index 0 keeps the table
			// value.
			for (int i = 1; i < Constants_Fields.MIL_TABLE_SIZE; i++)
			{
				limitArrayAmps[i] *= first;
			}

			for (int i = 0; i < Constants_Fields.MIL_TABLE_SIZE; i++)
			{
				// Only harmonics with a non-zero limit get a status. A negative margin fails,
				// while a zero or positive margin passes.
				if (System.Math.Abs(limitArrayAmps[i]) - Constants_Fields.DOUBLE_ZERO > Constants_Fields.DOUBLE_DELTA)
				{
					marginArrayAmps[i] = limitArrayAmps[i] - harmonicArrayAmp[i];
					//checking the margins for the Pass or Fail Status
					if (Constants_Fields.DOUBLE_ZERO > marginArrayAmps[i])
					{
						//Fail
						CurrentHarmonicsPASSFAILStatusArray[i] = CurrentHarmonicsResultsInterface_Fields.TEST_STATUS_FAIL;
					}
					else
					{
						//Pass
						CurrentHarmonicsPASSFAILStatusArray[i] = CurrentHarmonicsResultsInterface_Fields.TEST_STATUS_PASS;
					}
				}
				// A zero limit gives Log = −∞, which Max clamps to 0 dB. The dB margin is also
				// clamped at zero, so a failing harmonic shows 0 rather than a negative margin.
				limitArraydB[i] = System.Math.Max(Constants_Fields.DOUBLE_ZERO, (20.0 * System.Math.Log(limitArrayAmps[i])) * LN_2_LOG + 120.0);
				marginArraydB[i] = System.Math.Max(Constants_Fields.DOUBLE_ZERO, limitArraydB[i] - harmonicArraydB[i]);
				// Percent of fundamental is computed only when the fundamental exceeds
				// DOUBLE_DELTA; otherwise it keeps the zero set in the reset loop.
				if (harmonicArrayAmp[0] - Constants_Fields.DOUBLE_ZERO > Constants_Fields.DOUBLE_DELTA)
				{
					percFundamentalArrayAmps[i] = (harmonicArrayAmp[i] / harmonicArrayAmp[0]) * 100.0;
				}
				if (harmonicArraydB[0] - Constants_Fields.DOUBLE_ZERO > Constants_Fields.DOUBLE_DELTA)
				{
					percFundamentalArraydB[i] = (harmonicArraydB[i] / harmonicArraydB[0]) * 100.0;
				}
			}
			updateHarmonicResults();
		}

		/// <summary>
		/// Method to Initialize the Dft Co-efficients
		/// </summary>
		public override void initDftCoef()
		{
			// Every result array is sized MIL_TABLE_SIZE. The DFT accumulators start at 1e-9
			// instead of zero, and every status starts as not applicable.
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
			statusArray = new System.String[Constants_Fields.MIL_TABLE_SIZE];
			marginArray = new double[Constants_Fields.MIL_TABLE_SIZE];
			percFundamentalArray = new double[Constants_Fields.MIL_TABLE_SIZE];
			measReal = new double[Constants_Fields.MIL_TABLE_SIZE];
			measImag = new double[Constants_Fields.MIL_TABLE_SIZE];
			//Setting the values
			for (int i = 0; i < Constants_Fields.MIL_TABLE_SIZE; i++)
			{
				measReal[i] = 1e-009;
				measImag[i] = 1e-009;
				statusArray[i] = UIConstants_Fields.UI_NOT_APPLICABLE;
			}

			double dTwoPI;
			// The table length and angle step depend on the model and the type. The tables cover
			// i·step for i < dftN, which spans 3 full cycles (6π) in most cases, or 4 cycles (8π)
			// for TDS_6000 at 400 Hz, e.g. 8π/625 per point. An unknown type returns and leaves
			// the existing sin and cos tables unchanged.
			if (PWR2App.Application.ApplicationInpts.getSCOPEModel().Equals(ApplicationInputsInterface_Fields.TDS_6000) && !PWR2App.Application.ApplicationInpts.Grizzly)
			{
				switch (getSignalType())
				{
					case 4:
					{
						dftN = 3125;
						dTwoPI = 6 * System.Math.PI / dftN;
						break;
					}

					case 3:
					{
						dftN = 625;
						dTwoPI = (8 * System.Math.PI) / dftN;
						break;
					}

					default:
					{
						return ;
					}
				}
			}
			else if(PWR2App.Application.ApplicationInpts.IsDPOTigerShark)
			{
				switch (getSignalType())
				{
					case 4:
					{
						dftN = 2500;
						dTwoPI = 6 * System.Math.PI / dftN;
						break;
					}

					case 3:
					{
						dftN = 375;
						dTwoPI = 6 * System.Math.PI / dftN;
						break;
					}

					default:
					{
						return ;
					}
				}
			}
			else
			{
				switch (getSignalType())
				{
					case 4:
					{
						dftN = 2000;
						dTwoPI = 6 * System.Math.PI / dftN;
						break;
					}

					case 3:
					{
						dftN = 300;
						dTwoPI = 6 * System.Math.PI / dftN;
						break;
					}

					default:
					{
						return ;
					}
				}
			}

			//create the weighting and sum arrays
			sinCoef = new double[dftN];
			cosCoef = new double[dftN];
			for (int i = 0; i < dftN; i++)
			{
				sinCoef[i] = System.Math.Sin(i * dTwoPI);
				cosCoef[i] = System.Math.Cos(i * dTwoPI);
			}
		}

		/// <summary>
		/// Method to Setup Horizontal Control of the Scope
		/// </summary>
		public override void scopeHorizSetup()
		{
			// Obtain the horizontal system of the Scope
			HorizontalSystemProxy horizSys = HorizontalSystemProxy.GetHorizontalSystemProxy();
			// Record length and scale are set only for a live source: 200000/0.4 on DPOTigerShark,
			// 200000/0.5 on TDS_5000, 125000/0.2 on TDS_6000 without Grizzly, and 100000/0.2
			// otherwise. The DFT refresh runs in every case.
			if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
			{
				//set the scale and record length
				if (PWR2App.Application.ApplicationInpts.IsDPOTigerShark)
				{
					horizSys.RecordLength = 200000;
					horizSys.MainScale = 0.4;
				}
				else if(PWR2App.Application.ApplicationInpts.getSCOPEModel().Equals(ApplicationInputsInterface_Fields.TDS_5000))
				{
					horizSys.RecordLength = 200000;
					horizSys.MainScale = 0.5;
				}
				else if(PWR2App.Application.ApplicationInpts.getSCOPEModel().Equals(ApplicationInputsInterface_Fields.TDS_6000) && !PWR2App.Application.ApplicationInpts.Grizzly)
				{					
					horizSys.RecordLength = 125000;
					horizSys.MainScale = 0.2;
				}
				else
				{
					horizSys.RecordLength = 100000;
					horizSys.MainScale = 0.2;
				}
			}
            this.setDftCoef();
		}

		/// <summary>
		/// Method to get the Dft Co-effecients
		/// </summary>
		public override void setDftCoef()
		{
			// Re-reads the MIL signal type from Inputs, so a change made in the configuration
			// reaches the DFT tables here.
			string sSigType = Inputs.CurrentHarmonicsMILSignalType;
			setSignalType(sSigType);
			if (SignalTypeChanged)
			{
				initDftCoef();
			}
		}

		/// <summary>
		/// Method to set the Signal Type
		/// </summary>
		public override void setSignalType(string newSignalType)
		{
			signalType = newSignalType;
			int oldSignalTypeAsInt = signalTypeAsInt;
			int iTempSigType = 0;
			// A string matching neither frequency maps to 0. calculatePQ rejects type 0 with E204,
			// and execute and initDftCoef stop early on it.
			if (signalType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_60HZ_FREQUENCY))
			{
				iTempSigType = 4;
			}
			else if (signalType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_400HZ_FREQUENCY))
			{
				iTempSigType = 3;
			}
			signalTypeAsInt = iTempSigType;
			if (oldSignalTypeAsInt != iTempSigType)
			{
				SignalTypeChanged = true;
			}
		}

		/// <summary>
		/// Method to Update the Results.
		/// </summary>
		public override void updateHarmonicResults()
		{
			//Updating the results based on the units and margin type
			if (CurrentHarmonicsUnits.Equals(CurrentHarmonicsResultsInterface_Fields.UNITS_A))
			{
				// These assign array references, not copies, so later writes to the source arrays
				// show through. Units other than A and dBuA leave the previous selection in place.
				resultsArray = harmonicArrayAmp;
				tempLimitArray = limitArrayAmps;
				if (CurrentHarmonicsMarginType.Equals(CurrentHarmonicsResultsInterface_Fields.MARGIN_DIFFERENCE))
				{
					marginArray = marginArrayAmps;
				}
				else
				{
					marginArray = percFundamentalArrayAmps;
				}
			}
			else if (CurrentHarmonicsUnits.Equals(CurrentHarmonicsResultsInterface_Fields.UNITS_dBuA))
			{
				resultsArray = harmonicArraydB;
				tempLimitArray = limitArraydB;
				if (CurrentHarmonicsMarginType.Equals(CurrentHarmonicsResultsInterface_Fields.MARGIN_DIFFERENCE))
				{
					marginArray = marginArraydB;
				}
				else
				{
					marginArray = percFundamentalArraydB;
				}
			}
			else
			{
				System.Console.Out.WriteLine("Unknown Error");
			}
		}
	}
}
