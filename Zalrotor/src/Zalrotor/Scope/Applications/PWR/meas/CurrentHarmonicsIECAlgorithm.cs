/*
 * Runs an IEC current-harmonics compliance check on a two-channel capture, with source one as
 * voltage and source two as current. execute validates input power, horizontal scale and record
 * length, computes voltage and current harmonics and their distortion, runs a waveshape mask test
 * on the current, and then grades each current harmonic against a limit table. performMask writes
 * the mask arrays and the power and mask flags, which maskTest reads back through properties.
 * harmonicResultsProvider builds the limit, margin and percent-of-fundamental arrays and the
 * overall verdict, and updateHarmonicResults selects which of those arrays are exposed.
 */
using System;
using beltara.api.tds.waveform;
using beltara.dso;
using beltara.dso.meas;
using Zalrotor.Scope.Applications.PWR.currentharmonics;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR.meas
{
    /// <summary>
    /// Adds IEC limit handling and a Class D waveshape check to the base harmonics measurement, and
    /// exposes the results through both results interfaces.
    /// </summary>
    public class CurrentHarmonicsIECAlgorithm : CurrentHarmonics,CurrentHarmonicsIECResultsInterface,CurrentHarmonicsResultsInterface
    {
        public CurrentHarmonicsIECAlgorithm(AbstractMeasurement aParent)
            : base(aParent)
        {

        }

        /// <summary>
        /// Overall verdict, set by harmonicResultsProvider; it stays null until that method has run
        /// once.
        /// </summary>
        private string _testResult = null;

        private double[] inputCurrentArray = null;
        private double[] maskValuesArray = null;
        private double[] angleArray = null;

        private bool _classDDetected = false;
        private bool _powerWithinRange = false;
        private bool _wfmWithinMask = false;

        /// <summary>
        /// Share of mask-window samples at or below the mask, in percent (0 to 100), as computed by
        /// performMask.
        /// </summary>
        private double _percentageIn = 0;

        public override void execute()
        {
            // Power and power factor must be computed first, because the power check below,
            // maskTest and the auto-scaled limits all read InputPowerAuto or PowerFactorAuto.
            calculatePQ();

            if (InputPowerAuto < Constants_Fields.DOUBLE_ZERO)
            {
                throw new PWRException("E403");
            }


            StaticAllocatedShortWaveform current = PWR2App.Application.WfmController.SourceTwoWfm;
            StaticAllocatedShortWaveform voltage = PWR2App.Application.WfmController.SourceOneWfm;
            double recordwidth;

            // Signal types 1 and 2 both require the same record width; any other type returns with
            // no harmonics, mask or results computed.
            switch (getSignalType())
            {
                case 2:
                    recordwidth = 0.001;
                    break;

                case 1:
                    recordwidth = 0.001;
                    break;

                default:
                    return;
            }
            // compare on the basis of width not horizontal scale
            if (recordwidth != 50d * current.HorizontalScale)
            {
                throw new PWRException("E401");
            }
            // The mask and harmonic steps read 5000 samples, so a shorter record is rejected with
            // E402 before any array indexing.
            SamplesInMeas = 5000;
            if (SamplesInMeas > current.Length)
            {
                throw new PWRException("E402");
            }

            // Calculate harmonics for voltage in case user wants to see the harmonic 
            // table in Voltage.
            calculateVoltageHarmonics(voltage,Constants_Fields.TABLE_SIZE);
            voltageTotalHarmonicDistortion(voltage, Constants_Fields.TABLE_SIZE);

            // Calculate fft using Goertzel  for current as requried.
            calculateHarmonics(current,Constants_Fields.TABLE_SIZE);
            // Current harmonics must exist before the mask test and limit grading, because
            // harmonicResultsProvider reads harmonicArrayAmp.
            totalHarmonicDistortion(Constants_Fields.TABLE_SIZE);

            maskTest();

            harmonicResultsProvider();
        }

        #region Internal Methods

        /// <summary>
        /// Rebuilds every result array from scratch on each run, so values from a previous
        /// acquisition never survive.
        /// </summary>
        public virtual void harmonicResultsProvider()
        {
            string lclEquipmentClass = Inputs.CurrentHarmonicsSelectedHarmonicTableStructure.EquipClass;
            string lclTableType = Inputs.CurrentHarmonicsSelectedHarmonicTableStructure.LimitTableStatus;

            CHStandardLimitsProvider limitsProvider = new CHStandardLimitsProvider();

            // The verdict starts as PASS and is switched to FAIL by any harmonic that exceeds a
            // non-zero limit.
            _testResult = CurrentHarmonicsResultsInterface_Fields.TEST_STATUS_PASS;

            for (int index = 0; index < Constants_Fields.TABLE_SIZE; index++)
            {
                // Entries whose limit is zero keep this not-applicable status, because the grading
                // loop skips them.
                CurrentHarmonicsPASSFAILStatusArray[index] = UIConstants_Fields.UI_NOT_APPLICABLE;

                marginArrayAmps[index] = Constants_Fields.DOUBLE_ZERO;
                marginArraydB[index] = Constants_Fields.DOUBLE_ZERO;

                percFundamentalArrayAmps[index] = Constants_Fields.DOUBLE_ZERO;
                percFundamentalArraydB[index] = Constants_Fields.DOUBLE_ZERO;
            }

            // With automatic power calibration, class C limits scale with the measured power
            // factor and class D limits with the measured input power. The chosen value is also
            // stored in the selected table structure.
            if (Inputs.isAutoPwrCal())
            {
                double scalingFactor = 0;
                double[] values = new double[Constants_Fields.TABLE_SIZE];

                // Get input power or power factor. Selected equipment class decides which input to use.
                if (lclEquipmentClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C))
                {
                    scalingFactor = this.PowerFactorAuto;
                    Inputs.CurrentHarmonicsSelectedHarmonicTableStructure.PowerFactor = scalingFactor;
                }
                else if (lclEquipmentClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
                {
                    scalingFactor = this.InputPowerAuto;
                    Inputs.CurrentHarmonicsSelectedHarmonicTableStructure.InputPower = scalingFactor;
                }

                // Standard limits are regenerated only for standard tables of class C or D. Other
                // tables keep their stored ampere values.
                if (lclTableType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_STANDARD) &&
                (lclEquipmentClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C) ||
                 lclEquipmentClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D)))
                {

                    values = limitsProvider.getStandardLimitArray(lclEquipmentClass, scalingFactor);

                    Inputs.CurrentHarmonicsUpdateAmpereValuesInSelectedHarmonicTable(values);
                }
            }

            // Works on a copy of the table, so the class C scaling below does not change the
            // stored table.
            Array.Copy(Inputs.CurrentHarmonicsUpdatedHarmonicTableAsDoubleArray, 0, limitArrayAmps, 0, Constants_Fields.TABLE_SIZE);

            // For class C, entry 1 and every even index (2, 4, ...) are multiplied by the measured
            // fundamental harmonicArrayAmp[0]. Index 0 and odd indices from 3 upward stay as
            // stored. Example: a stored 0.3 with a 2 A fundamental becomes a 0.6 A limit.
            if (lclEquipmentClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C))
            {
                double fundHarm = harmonicArrayAmp[0];

                limitArrayAmps[1] *= fundHarm;
                
                for (int i = 2; i < Constants_Fields.TABLE_SIZE; i += 2)
                {
                    limitArrayAmps[i] *= fundHarm;
                }
            }
               

            for (int loopIndex = 0; loopIndex < Constants_Fields.TABLE_SIZE; loopIndex++)
            {
                // Only limits whose magnitude exceeds DOUBLE_DELTA are graded. A negative margin
                // (measured above limit) fails that harmonic and the whole test.
                if (Math.Abs(limitArrayAmps[loopIndex]) - Constants_Fields.DOUBLE_ZERO > Constants_Fields.DOUBLE_DELTA)
                {

                    //For all structures it is difference in amps
                    marginArrayAmps[loopIndex] = limitArrayAmps[loopIndex] - harmonicArrayAmp[loopIndex];

                    if (Constants_Fields.DOUBLE_ZERO > marginArrayAmps[loopIndex])
                    {
                        CurrentHarmonicsPASSFAILStatusArray[loopIndex] = CurrentHarmonicsResultsInterface_Fields.TEST_STATUS_FAIL;
                        _testResult = CurrentHarmonicsResultsInterface_Fields.TEST_STATUS_FAIL;
                    }
                    else
                    {
                        CurrentHarmonicsPASSFAILStatusArray[loopIndex] = CurrentHarmonicsResultsInterface_Fields.TEST_STATUS_PASS;
                    }
                }
                // The limit in dB is 20 times the natural log scaled by LN_2_LOG, plus 120.
                // Math.Max keeps both the limit and the dB margin at zero or above, so the dB
                // margin never shows a negative value.
                limitArraydB[loopIndex] = Math.Max(Constants_Fields.DOUBLE_ZERO, 20 * Math.Log(limitArrayAmps[loopIndex]) * LN_2_LOG + 120);
                marginArraydB[loopIndex] = Math.Max(Constants_Fields.DOUBLE_ZERO, limitArraydB[loopIndex] - harmonicArraydB[loopIndex]);

                // Percent of fundamental is computed only when the fundamental is above
                // DOUBLE_DELTA, which avoids division by zero. Otherwise the reset value 0
                // remains.
                if (harmonicArrayAmp[0] - Constants_Fields.DOUBLE_ZERO > Constants_Fields.DOUBLE_DELTA)
                {
                    percFundamentalArrayAmps[loopIndex] = harmonicArrayAmp[loopIndex] / harmonicArrayAmp[0] * 100;
                }

                if (harmonicArraydB[0] - Constants_Fields.DOUBLE_ZERO > Constants_Fields.DOUBLE_DELTA)
                {
                    percFundamentalArraydB[loopIndex] = harmonicArraydB[loopIndex] / harmonicArraydB[0] * 100;
                }
            } // end of for loop

            updateHarmonicResults();
        }

        /// <summary>
        /// The mask runs for a standard class A table or for class D with any table type. Prompts
        /// appear only on the first free run outside stress mode.
        /// </summary>
        public virtual void maskTest()
        {
            string lclEquipmentClass = Inputs.CurrentHarmonicsSelectedHarmonicTableStructure.EquipClass;
            string lclTableType = Inputs.CurrentHarmonicsSelectedHarmonicTableStructure.LimitTableStatus;
            string _message = "";
            bool showMask = false;

            if ((lclTableType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_STANDARD) &&
                lclEquipmentClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A)) ||
                lclEquipmentClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
            {
                performMask(CurrentWfm);
                 
                if (!PWR2App.Application.InStressMode)
                {
                    if (isFirstFreeRun)
                    {
                        if (lclEquipmentClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A))
                        {
                            // A class A setup whose current fits the mask with power in range
                            // triggers a prompt offering class D limits.
                            if (InputWfmWithinMask && InputPowerWithinRange)
                            {
                                if (!PWR2App.Application.InStressMode)
                                {
                                    ErrorNotifier.Notifier.ShowCHLimitAtoDConfirmerMessage();
                                }

                            }
                        }
                        else if (lclEquipmentClass.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D))
                        {

                            // For class D, the message names whichever checks failed, waveshape,
                            // power or both, and then asks about switching to class A limits.
                            if (!InputWfmWithinMask && !InputPowerWithinRange)
                            {
                                _message = "Current Waveform does not have Class D waveshape.\nMeasured Power does not lie between 75W and 600W.";
                                showMask = true;
                            }
                            else if (!InputWfmWithinMask)
                            {
                                _message = "Current Waveform does not have Class D waveshape.";
                                showMask = true;
                            }
                            else if (!InputPowerWithinRange)
                            {
                                _message = "Measured Power does not lie between 75W and 600W";
                                showMask = true;
                            }

                            if (!PWR2App.Application.InStressMode && showMask)
                            {
                                ErrorNotifier.Notifier.ShowCHLimitDtoAConfirmerMessage(_message + "\nSet limits to Class A?");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sample indices in the captured waveform where the mask rises to full height and where it
        /// drops back. Each performMask call resets them.
        /// </summary>
        private int s60degpt = 0, o120degpt = 0;

        //perform the mask on the acquired input data
        public virtual void performMask(StaticAllocatedShortWaveform lewfm)
        {
            double[] inputArray = new double[SamplesInMeas];
            int[] basepts = new int[SamplesInMeas];
            int basept = 0;
            int period = 0, d60, d120;
            int newpt = 0;
            int count = 0;

            // Reset points
            s60degpt = 0;
            o120degpt = 0;

            double verscale = lewfm.VerticalScale;
            double veroffset = lewfm.VerticalOffset;

            // Samples per mains cycle: 1000 for the 50 Hz setting, 833 otherwise.
            if (Inputs.CurrentHarmonicsSignalType.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_50HZ_FREQUENCY))
            {
                period = 1000;
            }
            else
            {
                period = 833;
            }

            // Integer division happens before rounding, so d60 is half a period and d120 a
            // quarter. Example: 1000 gives 500 and 250, and 833 gives 416 and 208.
            d60 = (int)Math.Round((double)(period / 2));
            d120 = (int)Math.Round((double)(period / 4));

            for (int i = 0; i < SamplesInMeas; i++)
            {
                // Samples are converted to physical units with the waveform's scale and offset,
                // and the indices are kept so they can travel with the values through the sort.
                inputArray[i] = (double)lewfm.data[i] * verscale - veroffset;
                basepts[i] = i;
            }

            QSort qs = new QSort();
            // The sort reorders the values and carries each original sample index along in
            // basepts.
            qs.qSort(inputArray, basepts, 0, SamplesInMeas - 1);

            //find the second positive peak
            for (count = 0; count < SamplesInMeas; count++)
            {
                if (basepts[count] + d60 < SamplesInMeas && basepts[count] - d60 > 0)
                {
                    basept = basepts[count];
                    break;
                }
            }

            // Integer math: with d60 = 500 this gives 83, and with d60 = 416 it gives 69, sample
            // offsets on each side of the chosen point.
            int deltaX = 30 * d60 / 180;

            newpt = basepts[count];
            s60degpt = (int)Math.Round((double)(basepts[count] - deltaX));
            o120degpt = (int)Math.Round((double)(basepts[count] + deltaX));

            int arraySize = d60;

            maskValuesArray = new double[arraySize];
            inputCurrentArray = new double[arraySize];
            angleArray = new double[arraySize];

            for (int i = 0; i < arraySize; i++)
            {
                maskValuesArray[i] = Constants_Fields.DOUBLE_ZERO;
                inputCurrentArray[i] = Constants_Fields.DOUBLE_ZERO;
                angleArray[i] = Constants_Fields.DOUBLE_ZERO;
            }

            int arrayCount = 0;

            // The mask is 35% of the reference value at the chosen point. All values are
            // normalized by that reference, so the mask runs 0.35, then 1.0, then 0.35.
            double maskValue = inputArray[count] * 0.35;
            maskValuesArray[0] = maskValue / inputArray[count];  // to normalize it
            double localMaskValue = maskValue / inputArray[count];

            // The window spans 2 * d120 samples, which is 500 at 50 Hz and 416 otherwise, exactly
            // filling the arrays sized d60.
            for (int i = basepts[count] - d120; i < basepts[count] + d120; i++)
            {
                inputCurrentArray[arrayCount] = ((double)lewfm.data[i] * verscale) - veroffset;
                inputCurrentArray[arrayCount] = inputCurrentArray[arrayCount] / inputArray[count];  // Normalize it w.r.t peak for percent match

                // The mask value is stored before the step checks, so each level change takes
                // effect from the sample after s60degpt or o120degpt.
                maskValuesArray[arrayCount] = localMaskValue;

                if (i == s60degpt)
                {
                    localMaskValue = inputArray[count] / inputArray[count];
                }

                if (i == o120degpt)
                {
                    localMaskValue = maskValue / inputArray[count];
                }

                arrayCount++;
            }

            int arrayComparision = 0;

            for (int i = 0; i < arrayCount; i++)
            {
                // Integer division before storing: for arrayCount 500, i = 3 gives 540 / 500 = 1,
                // so angles advance in whole-degree steps from 0 toward 180.
                angleArray[i] = i * 180 / arrayCount;

                if (inputCurrentArray[i] > maskValuesArray[i])
                {
                    arrayComparision++;
                }
            }

            // Example: with 500 window samples of which 20 exceed the mask, the result is 96%,
            // which clears the 94.5% threshold.
            _percentageIn = ((double)(arrayCount - arrayComparision) / (double)arrayCount) * 100;

            // The power limits are strict, so exactly 75 W or 600 W counts as out of range. Class
            // D is detected only when power is in range and the waveshape passes.
            if (InputPowerAuto > 75 && InputPowerAuto < 600)
            {
                _powerWithinRange = true;

                if (_percentageIn - 94.5 > Constants_Fields.DOUBLE_DELTA)
                {
                    _classDDetected = true;
                    _wfmWithinMask = true;
                }
                else
                {
                    _classDDetected = false;
                    _wfmWithinMask = false;
                }
            }
            else
            {
                if (_percentageIn - 94.5 > Constants_Fields.DOUBLE_DELTA)
                {
                    _wfmWithinMask = true;
                }
                else
                {
                    _wfmWithinMask = false;
                }

                _powerWithinRange = false;
                _classDDetected = false;
            }

            // Hook called after the mask arrays are filled; it is empty here, so subclasses can
            // override it to redraw the plot.
            updateMaskXYPlotData();
        }

        /// <summary>
        /// These arrays are null until performMask has run at least once.
        /// </summary>
        public double[] AngleArray
        {
            get { return angleArray; }
        }
        public double[] InputCurrentArray
        {
            get { return inputCurrentArray; }
        }
        public double[] MaskValuesArray
        {
            get { return maskValuesArray; }
        }
        public int Point60Degree
        {
            get { return s60degpt; }
        }
        public int Point120Degree
        {
            get { return o120degpt; }
        }
        #endregion Internal Methods

        #region Public Methods - for Flex GUI
        public virtual string CurrentHarmonicsIECTestResult
        {
            get { return _testResult; }
        }

        public virtual double CurrentHarmonicsMaskPercentageInWin
        {
            get { return _percentageIn; }
        }

        #endregion

        #region User Interface Integration

        public override string Name
        {
            get { return Constants_Fields.MEAS_CURRENT_HARMONICS_IEC; }
        }

        #endregion

        #region CurrentHarmonicsIECResultsClass implementation

        public virtual bool CurrentHarmonicsClassDDeteced
        {
            get
            {
                return _classDDetected;
            }
        }

        public virtual bool InputPowerWithinRange
        {
            get
            {
                return _powerWithinRange;
            }
        }

        public virtual bool InputWfmWithinMask
        {
            get
            {
                return _wfmWithinMask;
            }
        }

        public override PWRAlgorithm CurrentHarmonicsSelectedAlgo
        {
            get
            {
                return PWR2App.Application.Measurement.getAlgorithm(this.Name);
            }
        }
        #endregion CurrentHarmonicsIECResultsClass implementation

        #region Internal Event Handling

        /// <summary>
        /// For a live source, sets a 5000-point record and a 0.01 main scale before the DFT
        /// coefficients are set. For other sources only the coefficients are set.
        /// </summary>
        public override void scopeHorizSetup()
        {
            if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(
                Constants_Fields.SOURCE_TYPE_LIVE))
            {
                this.ch_horizProxy.RecordLength = 5000;
                this.ch_horizProxy.MainScale = 0.01;
            }

            this.setDftCoef();
        }

        public virtual void updateMaskXYPlotData()
        {
        }
        #endregion Internal Event Handling

        #region CurrentHarmonicsResultsInterface Implementation

        /// <summary>
        /// Chooses the exposed result, limit and margin arrays by unit, in amps or dBuA. The margin
        /// is either a difference or a percent of the fundamental. An unknown unit leaves the
        /// previous selections unchanged and only writes to the console.
        /// </summary>
        public override void updateHarmonicResults()
        {
            if (CurrentHarmonicsUnits.Equals(CurrentHarmonicsResultsInterface_Fields.UNITS_A))
            {
                resultsArray = harmonicArrayAmp;
                tempLimitArray = limitArrayAmps;

                if (this.CurrentHarmonicsMarginType.Equals(CurrentHarmonicsResultsInterface_Fields.MARGIN_DIFFERENCE))
                {
                    marginArray = this.marginArrayAmps;
                }
                else
                {
                    marginArray = this.percFundamentalArrayAmps;
                }
            }
            else if (CurrentHarmonicsUnits.Equals(CurrentHarmonicsResultsInterface_Fields.UNITS_dBuA))
            {
                resultsArray = harmonicArraydB;
                tempLimitArray = limitArraydB;

                if (this.CurrentHarmonicsMarginType.Equals(CurrentHarmonicsResultsInterface_Fields.MARGIN_DIFFERENCE))
                {
                    marginArray = this.marginArraydB;
                }
                else
                {
                    marginArray = this.percFundamentalArraydB;
                }
            }
            else
            {
                System.Console.Out.WriteLine("Unknown Error");
            }
        }
        #endregion CurrentHarmonicsResultsInterface Implementation
    }
}
