/*
 * Runs a spectral analysis measurement on one oscilloscope source and turns the imported waveform
 * into a displayed spectrum with markers and peaks. setupInit prepares the shared configuration,
 * the waveform import, the optional autoset with RBW validation and the optional DC block setup;
 * preExecute imports the record; execute transforms it and builds the spectrum; resultsReady hands
 * it to the plot model. computeRBW probes the scope by writing trial sample rates and record
 * lengths and reading back what it accepted, building a table of reachable resolution bandwidths
 * that validateRBWSet later applies. The spectrum, marker and peak arrays are fields, rewritten in
 * place whenever the amplitude scale changes. Settings are saved and recalled as a text block or
 * an XML section with the same keys, and can also be driven remotely through property-change
 * events.
 */
using System ;
using Zalrotor.Scope.Applications.PWR.interfaces ;
using Zalrotor.Scope.Applications.PWR.util ;
using beltara.dso.meas;
using beltara.dso.spectral.meas;
using static Zalrotor.Scope.Applications.PWR.SpectralPlot.PSPlotModel;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.wfm;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using beltara.tds.proxies;
using beltara.apps.dso.proxies;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.Util;
using System.IO;
using System.Xml;
using Zalrotor.Scope.UI.Constants;
using beltara.util;
using beltara.api.gpib;
using System.Threading;
using DefaultValues = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields;
using RGPIBPropertyNames = Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields;


namespace Zalrotor.Scope.Applications.PWR.meas
{
    /// <summary>
    /// Spectral analysis measurement algorithm.
    /// </summary>
    public class SpectralAnalysisAlgorithm : PWRAlgorithm, SpectralAnalysisConfigInterface , SpectralAnalysisResultsInterface, SaveRecallObject , ISaveRecall
    {
        #region Variables

        /// <summary>
        /// Record lengths above this many points make preExecute show an import-in-progress message
        /// and make resultsReady show a plotting message before plotting and dismiss it afterwards.
        /// </summary>
        private const int MIN_REC_LEN_FOR_NO_MESSAGE = 200000;
        /// <summary>
        /// Used by the sendRGPIBCommand overloads to forward each setting change to the scope's
        /// remote variables.
        /// </summary>
        AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;
        private double startFrequency = DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_START_FREQUENCY ;
        private double stopFrequency = DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_STOP_FREQUENCY;
        private double rbw = DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_RBW;
        private string windowType = DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_WINDOW_TYPE;
        private bool rippleAutosetup = DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_RIPPLE_AUTOSETUP_REQ;
        private bool spectralAutosetup = DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_AUTOSETUP_REQ;
        /// <summary>
        /// Starts as a single -1, the same marker that recall stores when no bandwidth table was
        /// saved; saveToStream writes the default RBW value instead of the array whenever the first
        /// entry is not positive.
        /// </summary>
        private double[] rbwArray = new double[] { -1 };
        /// <summary>
        /// Record lengths, sample rates and main scales found by computeRBW, each index-aligned
        /// with rbwArray after the sorts in that method; they stay null until computeRBW succeeds,
        /// and validateRBWSet reads them only while isRBWComputed is set.
        /// </summary>
        private double[] rlArray = null;
        private double[] srArray = null;
        private double[] timeBaseArray = null;
        private bool isWindowChanged = false;
        private bool isStartFrequencyChanges = false;
        private bool isStopFrequencyChanged = false;
        /// <summary>
        /// Code of the last computeRBW failure, reset to zero at the start of each call; both RBW
        /// update methods treat any non-zero value as a failed table build.
        /// </summary>
        private int error = Constants_Fields.INT_ZERO ;
        protected internal VerticalSystemProxy aVerticalProxy;
        private string mathDestination = Constants.MATH1;
        private bool isScopeSpectralAnalysisReq = false;
        /// <summary>
        /// Set when computeRBW finishes the table and cleared whenever the start frequency, stop
        /// frequency or window type changes, so validateRBWSet rebuilds the table instead of
        /// applying one made for other settings.
        /// </summary>
        private bool isRBWComputed = false;
        private double computedRecordLength = 0;
        private double computedSampleRate = 0;
        private double computedTimeBase = 0;
        protected internal MeasurementSystemProxy aMeasProxy;
        protected internal CursorSystemProxy anCursorProxy;
        private double amplitudeMax = 0;
        private double amplitudeMin = 0;
        private double frequencyMax = 0;
        private double frequencyMin = 0;
        /// <summary>
        /// Stored in place of a decibel value whenever a linear amplitude is zero or negative,
        /// since its logarithm is undefined.
        /// </summary>
        public static readonly double LOG_NEG_ZERO = Double.MaxValue;
        /// <summary>
        /// Holds 1/ln 10, so Math.Log(x) * LN_2_LOG equals log10(x); for x = 100 that gives 2, and
        /// 20 times it gives 40 dB.
        /// </summary>
        private double LN_2_LOG = 1.0 / Math.Log(10);
        private double SQRT_TWO = Math.Sqrt(2);
        /// <summary>
        /// Tolerance used only by setupInit when it checks that the start frequency lies below the
        /// stop frequency.
        /// </summary>
        private double DELTA_DOUBLE_COMPARISON = 0.001;
        /// <summary>
        /// Current display scale of amplitudeArray, markerArrayY and the peak amplitudes; it starts
        /// at linear peak, which is the form startStopRangeResults computes amplitudes in, so no
        /// conversion runs for that scale.
        /// </summary>
        private string amplitudeScale = SpectralAnalysisResultsInterface_Fields.SCALE_LINEAR_PEAK;
        /// <summary>
        /// Multiplier applied inside the logarithm in convertToLog; it is set just before each
        /// call, so one conversion routine serves dB, dBm and dBu from either peak or RMS values.
        /// </summary>
        private double refVfordB = 1;

        /// <summary>
        /// Spectrum built by startStopRangeResults: amplitudeArray and frequencyArray are parallel
        /// with one entry per FFT bin from startIndex to stopIndex, the marker arrays hold every
        /// local peak (frequency in X, amplitude in Y), and peakArray the strongest of them, at
        /// most ten rows of amplitude then frequency.
        /// </summary>
        private double[] amplitudeArray = null;
        private double[] frequencyArray = null;
        private double[][] peakArray = null;
        private double[] markerArrayX = null;
        private double[] markerArrayY = null;
        /// <summary>
        /// First and last FFT bin indexes of the requested span, derived in execute from the start
        /// and stop frequencies and the bin spacing finterval.
        /// </summary>
        private double startIndex = 0;
        private double stopIndex = 0;
        private beltara.dso.spectral.meas.FftZeroFillMixedRadix fftAlgo = null;
        /// <summary>
        /// Spacing in Hz between neighbouring FFT bins, the sample rate divided by the record
        /// length.
        /// </summary>
        private double finterval = 0;
        /// <summary>
        /// Extremes of the current span precomputed in every unit by startStopRangeResults, so a
        /// scale change can set amplitudeMin and amplitudeMax directly without scanning the
        /// converted arrays.
        /// </summary>
        private double amplitudeMaxLog = 0;
        private double amplitudeMinLog = 0;
        private double amplitudeMaxLinPeak = 0;
        private double amplitudeMinLinPeak = 0;
        private double amplitudeMaxLinRms = 0;
        private double amplitudeMinLinRms = 0;
        private double amplitudeMaxLogdBm = 0;
        private double amplitudeMinLogdBm = 0;
        private double amplitudeMaxLogdBu = 0;
        private double amplitudeMinLogdBu = 0;
        protected internal AcquisitionSystemProxy aAcqProxy;
        internal GpibDevice myDevice;
        /// <summary>
        /// Window name handed to the FFT window selector; it equals windowType except for the
        /// BeltaraExp window, which windowSelector maps to another name.
        /// </summary>
        private string selectedWindow = DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_WINDOW_TYPE;
        private beltara.dso.spectral.meas.WindowSelector aWindowSelector = null;
        private CommonInputsConfigInterface aCommonConfigInterface = null;
        private WaveformChunkingModuleInterface aWMFCMmodule = null;
        private CommonConfiguration aCommonConfigController = null;
        private string source = DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_SOURCE;
        /// <summary>
        /// Live for channel and math sources, reference for REF1 to REF4; decides whether the
        /// autoset, RBW validation, ripple setup and acquisition steps run.
        /// </summary>
        private string sourceType = Constants_Fields.SOURCE_TYPE_LIVE;
        private SpectralAnalysisDCBlockSetup aSADCBlockSetup = null;
        protected internal HorizontalSystemProxy aHorizProxy;
        /// <summary>
        /// Imported waveform length and half of it, both set at the start of execute.
        /// </summary>
        int len = 0;
        int singleSideLen = 0;
        /// <summary>
        /// Window-dependent factor set by setWindowBandWidthConstant; the bin spacing times this
        /// factor gives the RBW reported to the user.
        /// </summary>
        double bandWidthConstant = 1;
        private string filename = null;
        /// <summary>
        /// Record length of the scope, read and written through GPIB commands; every get sends a
        /// query and parses the reply with the invariant culture, so each read inside the probing
        /// loops costs a round trip to the instrument.
        /// </summary>
        double HorizontalResolution
        {
            get
            {
                string myReply = myDevice.getReplyForQuery("HORIZONTAL:RESOLUTION?");
                double resolution = Double.Parse(myReply, System.Globalization.CultureInfo.InvariantCulture);
                return resolution;
            }
            set
            {
                // The value is written only when it differs from the read-back one by more than 1
                // point, and a 500 ms wait follows so later reads see the new setting; a request
                // the scope rounds or refuses shows up only in the next read.
                double reso = HorizontalResolution;
                if (Math.Abs(value - reso) > 1)
                {
                    string cmd = "Horizontal:Resolution " + value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    myDevice.send(cmd);
                    delay(500);
                }
            }
        }
         
        /// <summary>
        /// Sample rate of the scope, handled like HorizontalResolution: queried on every get,
        /// written on set only when it differs by more than 1 sample per second, then followed by a
        /// 500 ms wait.
        /// </summary>
        double HorizontalSampleRate
        {
            get
            {
                string myReply = myDevice.getReplyForQuery("HORIZONTAL:MAIN:SAMPLERATE?");
                double sampleRate = Double.Parse(myReply, System.Globalization.CultureInfo.InvariantCulture);
                return sampleRate;
            }
            set
            {
                double smapRate = HorizontalSampleRate;
                if (Math.Abs(value - smapRate) > 1)
                {
                    string cmd = "Horizontal:Main:SampleRate " + value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    myDevice.send(cmd);
                    delay(500);
                }
            }
        }
        /// <summary>
        /// Number of rows in peakArray, the smaller of the peak count and 10; the conversion
        /// routines walk only these rows.
        /// </summary>
        private int peakArraySize = 0;

        #endregion

        /// <summary>
        /// Registration with the remote dispatcher and the start-up remote values come first, and
        /// initialize then caches the modules and proxies whether or not registration took place.
        /// </summary>
        public SpectralAnalysisAlgorithm(AbstractMeasurement aParent)
            : base(aParent)
        {
            // Remote variables are registered only when the "beltaraProgrammable" property is present.
            if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
            {
                beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
                intializeRGPIBCommands();

            }
            initialize();
        }

        /// <summary>
        /// Gets the name of the measurement.
        /// </summary>
        /// <returns>Name of the Measurement</returns>

        public override string Name
        {
            get
            {
                return Constants.SPECTRAL_ANALYSIS;
            }
        }

        /// <summary>
        /// Set by setupInit and cleared after the first execute and by finalize, so the RBW
        /// confirmation prompt in execute appears at most once per setup.
        /// </summary>
        private bool isFirstFreeRun = false;
        private bool isFirstRun = false;
        /// <summary>
        /// Builds the table of resolution bandwidths the scope can reach for the current start and
        /// stop frequencies. Trial sample rates and record lengths are written, the accepted values
        /// read back, and each distinct bandwidth (sample rate divided by record length) is stored
        /// with the settings that produced it. The bandwidths are then scaled by the window factor
        /// and the four arrays sorted together. Success sets isRBWComputed; any failure leaves
        /// error non-zero and is reported here rather than rethrown.
        /// </summary>
        private void computeRBW()
        {
            PWR2App.Application.CommonControl.commonAcquisition();
            // The instrument's maximum record length, capped at 4,000,000 points, is the upper
            // bound for every record length tried below.
            int recordLengthMin = PWR2App.Application.ApplicationInpts.getMaxRecordlength();
            if (recordLengthMin > 4000000)
            {
                recordLengthMin = 4000000;
            }
            try
            {
                error = Constants_Fields.INT_ZERO;

                    // Start must lie below stop by at least 1 Hz: a start of 100 and a stop of
                    // 100.5 fails with E504.
                    if (startFrequency > stopFrequency || Math.Abs(startFrequency - stopFrequency) < 1D)
                    {
                        error = 504;
                        throw new PWRException("E504");
                    }
                    else
                    {
                        // Scratch tables where slot i of the four arrays together describes one
                        // setting: bandwidth, record length, sample rate and main scale.
                        double[] fullResolSR = new double[2000];
                        double[] fullResolRL = new double[2000];
                        double[] fullResolbackupSR = new double[2000];
                        double[] fullResolbackupRL = new double[2000];
                        // The scope's current record length and main scale are kept so they can be
                        // written back once probing ends.
                        double fullResolution = HorizontalResolution;
                        double fullSampleRate = HorizontalSampleRate;
                        double fullTimeBase = aHorizProxy.MainScale;
                        double minimumTimeBase = 1;

                        // The record must span two periods of the start frequency: a start of 50
                        // Hz gives a minimum time base of 0.02 s, while any start below 5 Hz uses
                        // a fixed 1 s.
                        if (startFrequency < 5)
                        {
                            minimumTimeBase = 1.0;
                        }
                        else
                        {
                            minimumTimeBase = 1.0 / startFrequency;
                        }
                        // Sets the rate so the current record covers two minimum time bases: 10000
                        // points over 0.04 s asks for 250000 samples per second.
                        HorizontalSampleRate = HorizontalResolution / (minimumTimeBase * 2);

                        // The target is ten samples per period of the stop frequency, and
                        // maxResolution is the record needed to cover two minimum time bases at
                        // that rate: a 10 kHz stop gives 100000 samples per second and 100000 ×
                        // 0.04 = 4000 points.
                        double expectedSampleRate = 10 * stopFrequency;
                        double pulseDuration = minimumTimeBase * 2;
                        double maxResolution = expectedSampleRate * pulseDuration;

                        if (maxResolution < 1000)
                        {

                        }
                        // A required record longer than the capped maximum fails with E513.
                        if (maxResolution > recordLengthMin)
                        {
                            error = 513;
                            throw new PWRException("E513");
                        }

                        // The main scale is set to one eighth of the two-period span, 0.005 for
                        // the 50 Hz example.
                        aHorizProxy.MainScale = minimumTimeBase * 2 / 8;

                        bool flag = false;
                        // Record lengths 1000, 2000, 4000 and so on are tried until the read-back
                        // sample rate reaches the target, within 0.001; if none up to the cap
                        // does, E513 is raised.
                        for (int resol = 1000; resol <= recordLengthMin; resol = resol * 2)
                        {
                            HorizontalResolution = resol;
                            if (Math.Abs(HorizontalSampleRate - expectedSampleRate) < 0.001 || HorizontalSampleRate > expectedSampleRate)
                            {
                                flag = true;
                                break;
                            }
                        }

                        if (!flag)
                        {
                            error = 513;
                            throw new PWRException("E513");
                        }

                        // Slot 0 records the first reachable setting, for example 100000 samples
                        // per second over 4000 points gives a raw bandwidth of 25 Hz;
                        // firstResolution is the record length from which the later passes start.
                        double minimumSampleRate = HorizontalSampleRate;
                        double bandWidth = 0;
                        int index = 0;
                        fullResolbackupSR[index] = minimumSampleRate / HorizontalResolution;
                        fullResolbackupRL[index] = HorizontalResolution;
                        fullResolSR[index] = minimumSampleRate;
                        fullResolRL[index] = aHorizProxy.MainScale;
                        double firstResolution = (double)fullResolbackupRL[0];
                        index++;
                        int outerloopCounter = 0;
                        int innerloopCounter = 0;

                        // Each pass of this loop works at one sample rate and ends by moving to a
                        // higher one; passes continue while the rate read back from the scope
                        // stays between 0.75 and 10 times the target rate.
                        for (double expectedSompleRate = minimumSampleRate; expectedSompleRate > 0.75 * expectedSampleRate && expectedSompleRate < 10 * expectedSampleRate; expectedSompleRate = HorizontalSampleRate)
                        {
                            double actualResolution = HorizontalResolution;
                            // At a fixed sample rate the record length is raised step by step;
                            // each doubling halves the bandwidth when the rate holds, so 4000 then
                            // 8000 points give 25 Hz then 12.5 Hz.
                            while (actualResolution < recordLengthMin)
                            {
                                double oldResolution = HorizontalResolution;
                                double newResolution = oldResolution;
                                // Doubling is tried first, and quadrupling second when the scope
                                // kept the old record length; innerloopCounter counts those
                                // attempts.
                                for (; newResolution == oldResolution && innerloopCounter < 2; newResolution = HorizontalResolution)
                                {
                                    innerloopCounter++;
                                    double expectedResolution1 = (double)(oldResolution * System.Math.Pow(2, (double)innerloopCounter));
                                    aHorizProxy.RecordLength = (int)expectedResolution1;
                                }

                                // When both attempts left the record length unchanged, no longer
                                // record is available at this rate and growing stops.
                                if (innerloopCounter > 1)
                                {
                                    if (actualResolution == newResolution)
                                    {
                                        break;
                                    }
                                }

                                // Growing also stops while the acquisition's RepetState is on.
                                if (aAcqProxy.RepetState.Equals(Constants_Fields.ON))
                                {
                                    break;
                                }
                                actualResolution = newResolution;
                                innerloopCounter = 0;

                                double desiredSampleRate = HorizontalSampleRate;
                                // Raw bandwidth of this setting, before the window factor: 100000
                                // samples per second over 8000 points gives 12.5 Hz.
                                bandWidth = desiredSampleRate / actualResolution;

                                // Only settings at or above the first pass's sample rate are
                                // stored.
                                if (desiredSampleRate >= minimumSampleRate)
                                {
                                    int arrayIndex = index;
                                    bool isCurrentSampleRateExist = false;

                                    // A bandwidth already in the table, within DOUBLE_DELTA, is
                                    // not appended again; index grows only when a new bandwidth is
                                    // stored.
                                    for (int i = 0; i < arrayIndex; i++)
                                    {
                                        // Check if any of the existing entries already has this bandwidth.

                                        if (Math.Abs(fullResolbackupSR[i] - bandWidth) < Constants_Fields.DOUBLE_DELTA)
                                        {
                                            if (fullResolbackupRL[arrayIndex] - actualResolution > Constants_Fields.DOUBLE_DELTA)
                                            {
                                                fullResolbackupSR[arrayIndex] = bandWidth;
                                                fullResolbackupRL[arrayIndex] = actualResolution;
                                                fullResolSR[arrayIndex] = desiredSampleRate;
                                                fullResolRL[arrayIndex] = aHorizProxy.MainScale;
                                            }
                                            isCurrentSampleRateExist = true;
                                            break;
                                        }
                                    }

                                    if (!isCurrentSampleRateExist)
                                    {
                                        fullResolbackupSR[arrayIndex] = bandWidth;            // rbw
                                        fullResolbackupRL[arrayIndex] = actualResolution;     // hr
                                        fullResolSR[arrayIndex] = desiredSampleRate;     // hsr
                                        fullResolRL[arrayIndex] = aHorizProxy.MainScale;      //Ms

                                        index++;

                                    }
                                }
                            }
                            // The record length goes back to the pass's starting value before the
                            // sample rate is changed.
                            aHorizProxy.RecordLength = (int)firstResolution;

                            // check for Max sampling
                            double sampleRate = HorizontalSampleRate;
                            double actualSampleRate = sampleRate;
                            for (; actualSampleRate == sampleRate && outerloopCounter < 2; actualSampleRate = HorizontalSampleRate)
                            {
                                outerloopCounter++;
                                HorizontalSampleRate = sampleRate * System.Math.Pow(2, (double)(outerloopCounter));
                            }

                            // If both tries failed and the rate is within 5 of the pass's starting
                            // rate, the scope is already at its highest rate and the search ends.
                            if (outerloopCounter > 1)
                            {
                                if (System.Math.Abs(expectedSompleRate - actualSampleRate) < 5)
                                {
                                    break;
                                }
                            }
                            // The rate is restored, and the next pass's higher rate is reached by
                            // doubling the record length from firstResolution until the read-back
                            // rate exceeds the current one; that length becomes the next starting
                            // point, and if no length up to the cap raises the rate, the search
                            // ends.
                            HorizontalSampleRate = sampleRate;
                            outerloopCounter = 0;

                            flag = false;
                            for (int resol = (int)firstResolution; resol <= recordLengthMin; resol = resol * 2)
                            {
                                HorizontalResolution = resol;
                                if (HorizontalSampleRate > sampleRate)
                                {
                                    flag = true;
                                    firstResolution = (double)HorizontalResolution;
                                    break;
                                }
                            }

                            if (!flag)
                            {
                                break;
                            }
                        }

                        // Raw bandwidths are multiplied by the window factor: with a Hanning
                        // window 25 Hz becomes 1.44 × 25 = 36 Hz.
                        setWindowBandWidthConstant();

                        for (int i = 0; i < index; i++)
                        {
                            fullResolbackupSR[i] = bandWidthConstant * fullResolbackupSR[i];
                        }

                        // Only the filled slots are copied out, so all four arrays have the same
                        // length, equal to the number of distinct bandwidths found.
                        rbwArray = new double[index];
                        rlArray = new double[index];
                        srArray = new double[index];
                        timeBaseArray = new double[index];

                        Array.Copy(fullResolbackupSR, 0, rbwArray, 0, index);
                        Array.Copy(fullResolbackupRL, 0, rlArray, 0, index);
                        Array.Copy(fullResolSR, 0, srArray, 0, index);
                        Array.Copy(fullResolRL, 0, timeBaseArray, 0, index);

                        // Sorts the RBW array together with its record lengths so that entries
                        // stay paired. Further sorts order the sample rates and the main scales by
                        // the same key.
                        QSort rbwQ = new QSort();
                        rbwQ.qSort(rbwArray, rlArray, 0, rbwArray.Length - 1, 1);
                        // The key is cloned for this call because qSort reorders its key array,
                        // and the still unsorted key is needed to order the main scales in the
                        // next call.
                        rbwQ.qSort((double[])fullResolbackupSR.Clone(), srArray, 0, rbwArray.Length - 1, 1);
                        rbwQ.qSort(fullResolbackupSR, timeBaseArray, 0, rbwArray.Length - 1, 1);

                        // The main scale and record length saved at the start are written back, so
                        // probing leaves these scope settings as they were.
                        aHorizProxy.MainScale = fullTimeBase;
                        HorizontalResolution = fullResolution;
                        isRBWComputed = true;
                    }
            }
            catch (Exception exc)
            {
                isRBWComputed = false;
                // A failure without a code of its own, such as an unreadable reply, still leaves
                // a non-zero error, so the callers do not take the table as computed.
                if (error == Constants_Fields.INT_ZERO)
                {
                    error = 511;
                }
                // The code is reported as text and the method returns normally; callers learn of
                // the failure only through error and isRBWComputed.
                ErrorNotifier.Notifier.reportError(error + "");
                return;
            }
        }

        /// <summary>
        /// Rewrites amplitudes, marker amplitudes and peak amplitudes in place as 20·log10(value ×
        /// refVfordB), so the values must still be linear on entry. Example: a linear peak of 1
        /// with refVfordB = 1/√2 gives 20·log10(0.7071) ≈ -3.01. Afterwards amplitudeMin and
        /// amplitudeMax are taken from the extremes precomputed for the current log scale.
        /// </summary>
        private void convertToLog()
        {
            for (int iLoopCount = 0; iLoopCount < amplitudeArray.Length; iLoopCount++)
            {
                if (amplitudeArray[iLoopCount] <= 0)
                {
                    amplitudeArray[iLoopCount] = LOG_NEG_ZERO;
                }
                else
                {
                    amplitudeArray[iLoopCount] = 20.0 * (Math.Log(amplitudeArray[iLoopCount] * refVfordB) * LN_2_LOG);
                }
            }
            for (int i1 = 0; i1 < markerArrayY.Length; i1++)
            {
                if (markerArrayY[i1] <= 0)
                {
                    markerArrayY[i1] = LOG_NEG_ZERO;
                }
                else
                {
                    markerArrayY[i1] = 20.0 * (Math.Log(markerArrayY[i1] * refVfordB) * LN_2_LOG);
                }
            }
            // Only the first peakArraySize rows are peaks; column 0 holds the amplitude and is
            // converted, column 1 holds the frequency and is left as it is.
            for (int i1 = 0; i1 < peakArraySize; i1++)
            {
                if (peakArray[i1][0] <= 0)
                {
                    peakArray[i1][0] = LOG_NEG_ZERO;
                }
                else
                {
                    peakArray[i1][0] = 20.0 * (Math.Log(peakArray[i1][0] * refVfordB) * LN_2_LOG);
                }
            }
            // If the current scale is none of the three log scales, amplitudeMin and amplitudeMax
            // keep their previous values.
            if (amplitudeScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG))
            {
                amplitudeMin = amplitudeMinLog;
                amplitudeMax = amplitudeMaxLog;
                return;
            }
            else if (amplitudeScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBm))
            {
                amplitudeMin = amplitudeMinLogdBm;
                amplitudeMax = amplitudeMaxLogdBm;
                return;
            }
            else if (amplitudeScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBu))
            {
                amplitudeMin = amplitudeMinLogdBu;
                amplitudeMax = amplitudeMaxLogdBu;
                return;
            }
        }

        private void convertToLogdBm()
        {
            int error = 0;
            for (int iLoopCount = 0; iLoopCount < amplitudeArray.Length; iLoopCount++)
            {
                if (amplitudeArray[iLoopCount] <= 0)
                {
                    amplitudeArray[iLoopCount] = LOG_NEG_ZERO;
                    error++;
                }
                else
                {
                    amplitudeArray[iLoopCount] = 20.0 * (Math.Log(amplitudeArray[iLoopCount] * refVfordB) * LN_2_LOG) + 30;
                }
            }
            for (int iLoopCount = 0; iLoopCount < markerArrayY.Length; iLoopCount++)
            {
                if (markerArrayY[iLoopCount] <= 0)
                {
                    markerArrayY[iLoopCount] = LOG_NEG_ZERO;
                }
                else
                {
                    markerArrayY[iLoopCount] = 20.0 * (Math.Log(markerArrayY[iLoopCount] * refVfordB) * LN_2_LOG) + 30;
                }
            }
            for (int iLoopCount = 0; iLoopCount < peakArraySize; iLoopCount++)
            {
                if (peakArray[iLoopCount][1] <= 0)
                {
                    peakArray[iLoopCount][0] = LOG_NEG_ZERO;
                }
                else
                {
                    peakArray[iLoopCount][0] = 20.0 * (Math.Log(peakArray[iLoopCount][0] * refVfordB) * LN_2_LOG) + 30;
                }
            }
            amplitudeMin = amplitudeMinLog;
            amplitudeMax = amplitudeMaxLog;
        }

        /// <summary>
        /// Turns RMS values back into peak values by multiplying amplitudes, marker amplitudes and
        /// peak amplitudes by √2, so 0.7071 becomes 1.0, then takes the precomputed linear peak
        /// extremes.
        /// </summary>
        private void convertToPeak()
        {
            for (int iLoopCount = 0; iLoopCount < amplitudeArray.Length; iLoopCount++)
            {
                amplitudeArray[iLoopCount] = SQRT_TWO * amplitudeArray[iLoopCount];
            }
            for (int iLoopCount = 0; iLoopCount < markerArrayY.Length; iLoopCount++)
            {
                markerArrayY[iLoopCount] = SQRT_TWO * markerArrayY[iLoopCount];
            }
            for (int iLoopCount = 0; iLoopCount < peakArraySize; iLoopCount++)
            {
                peakArray[iLoopCount][0] = SQRT_TWO * peakArray[iLoopCount][0];
            }
            amplitudeMin = amplitudeMinLinPeak;
            amplitudeMax = amplitudeMaxLinPeak;
        }

        /// <summary>
        /// Turns peak values into RMS by dividing the same three sets by √2, so 1.0 becomes 0.7071,
        /// and takes the precomputed RMS extremes; the values must be linear peak values on entry.
        /// </summary>
        private void convertToRms()
        {
            for (int iLoopCount = 0; iLoopCount < amplitudeArray.Length; iLoopCount++)
            {
                amplitudeArray[iLoopCount] = amplitudeArray[iLoopCount] / SQRT_TWO;
            }
            for (int iLoopCount = 0; iLoopCount < markerArrayY.Length; iLoopCount++)
            {
                markerArrayY[iLoopCount] = markerArrayY[iLoopCount] / SQRT_TWO;
            }
            for (int iLoopCount = 0; iLoopCount < peakArraySize; iLoopCount++)
            {
                peakArray[iLoopCount][0] = peakArray[iLoopCount][0] / SQRT_TWO;
            }
            amplitudeMin = amplitudeMinLinRms;
            amplitudeMax = amplitudeMaxLinRms;
        }

        /// <summary>
        /// This method constructs and returns a string using the fields found in this class as
        /// a default setting for this class.
        /// </summary>
        /// <returns>A string containing the setting information of this algorithm.</returns>
        public virtual string defaultSettingString()
        {
            // Produces the same block layout as saveToStream, filled with defaults, so
            // recallFromReader can read either; the RBW array is written as the single default
            // value with size 1, which recall turns into the -1 no-table marker.
            System.Text.StringBuilder localStringBuilder = new System.Text.StringBuilder();
            localStringBuilder.Append("[SpectralAnalysisAlgorithm]").Append(Constants_Fields.CRLF);
            localStringBuilder.Append("Start Frequency=").Append(DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_START_FREQUENCY).Append(Constants_Fields.CRLF);
            localStringBuilder.Append("Stop Frequency=").Append(DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_STOP_FREQUENCY).Append(Constants_Fields.CRLF);
            localStringBuilder.Append("RBW Size=").Append(1).Append(Constants_Fields.CRLF);
            localStringBuilder.Append("RBW Array Values=").Append("(").Append(DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_RBW_ARRAY).Append(")").Append(Constants_Fields.CRLF);
            localStringBuilder.Append("RBW=").Append(DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_RBW_ARRAY).Append(Constants_Fields.CRLF);
            localStringBuilder.Append("Window Type=").Append(DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_WINDOW_TYPE).Append(Constants_Fields.CRLF);
            localStringBuilder.Append("Spectral Autosetup=").Append(DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_AUTOSETUP_REQ).Append(Constants_Fields.CRLF);
            localStringBuilder.Append("Ripple Auotsetup=").Append(DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_RIPPLE_AUTOSETUP_REQ).Append(Constants_Fields.CRLF);
            localStringBuilder.Append("Source=").Append(DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_SOURCE).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
            return localStringBuilder.ToString();
        }

        private void delay(int del)
        {
            try
            {
                // A TimeSpan tick is 100 ns, so 10000 ticks make 1 ms and del is in milliseconds;
                // a failure to sleep is logged to the error stream and the caller carries on.
                System.Threading.Thread.Sleep(new TimeSpan(10000L * del));
            }
            catch (System.Exception genEx)
            {
                SupportClass.WriteStackTrace(genEx, Console.Error);
            }
        }



        /// <summary>
        /// Main execution method for Spectral Analysis measurement.
        /// Performs validations and Executes spectralAnalyzer Algorithm.
        /// Inturn scale and extracts appropriate results to calculate Spectral Analysis results.
        /// </summary>

        public override void execute()
        {
            // The FFT length is the imported waveform length, and only the bins up to half of it
            // are used for the one-sided spectrum.
            len = PWR2App.Application.WfmController.SourceOneWfm.Length;
            singleSideLen = len / 2;
            // The rounded reciprocal of the module's reference sampling value is used as the
            // sample rate for these checks, while the FFT below receives the unrounded module
            // value directly.
            Double dSampleRate = Math.Round((1 / aWMFCMmodule.getRefSamplingRate(source)));

            // Bin spacing: 1,000,000 samples per second over a 100000-point record gives 10 Hz per
            // bin.
            finterval = dSampleRate / aWMFCMmodule.getRecordLength(source);
            double startPeriod = 1 / SpectralAnalysisStartFrequency;
            double timeInterval = len / dSampleRate;
            setWindowBandWidthConstant();

            SupportClass.TextNumberFormat local_TextNumberFormat = SupportClass.TextNumberFormat.getTextNumberInstance();
            local_TextNumberFormat.GroupingUsed = false;
            local_TextNumberFormat.setMaximumFractionDigits(5);
            // Resolution bandwidth is the window factor times the bin spacing; a Hanning window
            // with 10 Hz bins gives 14.4 Hz, formatted with at most five decimals and no grouping
            // for the prompts below.
            double theoreticalWindow = bandWidthConstant * finterval;
            string windowStringTrunc = local_TextNumberFormat.FormatDouble(theoreticalWindow);

            String msgEnding = "";
            string finterval_String = local_TextNumberFormat.FormatDouble(finterval);

            // These checks and the RBW assignment apply when automatic setup is off, the source is
            // a reference or no acquisition takes place; otherwise rbw is left as it was set
            // before the run.
            if (!SpectralAnalysisAutoSetupReq || sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF) || PWR2App.Application.Sequencer.isNoAcqState())
            {
                // A stop frequency above half the sample rate fails with E506, and a bin spacing
                // larger than the stop frequency fails with E505.
                if (stopFrequency > dSampleRate / 2)
                {
                    throw new PWRException("E506");
                }
                else if (finterval > stopFrequency)
                {
                    throw new PWRException("E505");
                }

                rbw = theoreticalWindow;
                if (!PWR2App.Application.InStressMode)
                {
                    // The prompt appears only on the first run after setupInit and never in stress
                    // mode; it asks about the start frequency instead when the bin spacing exceeds
                    // a non-zero start frequency.
                    if (isFirstFreeRun)
                    {
                        msgEnding = "RBW available for the signal is " + windowStringTrunc + "Hz, continue measurement?";
                        if (finterval > startFrequency && Math.Abs(startFrequency - 0) > Constants_Fields.DOUBLE_DELTA)
                        {
                            msgEnding = "Frequency resolution(" + finterval_String + "Hz) greater than Start Frequency, display plot from 0Hz?";
                        }
                        ErrorNotifier.Notifier.ShowSpecAnalysisConfirmerMessage(msgEnding);
                    }
                }
            }
            isFirstFreeRun = false;


            // Bin indexes bracket the requested span: 50 Hz to 10000 Hz with 10 Hz bins gives bins
            // 5 to 1000, and a span of 55 Hz to 9995 Hz rounds outward to the same bins.
            startIndex = Math.Floor(startFrequency / finterval);
            stopIndex = Math.Ceiling(stopFrequency / finterval);

            double endlimit = 0 / finterval;
            double temp = startIndex;
            if (startIndex != 0)
            {
                while (temp - startIndex < endlimit)
                {
                    startIndex--;
                }
            }
            
            temp =  stopIndex;
            if ( stopIndex != singleSideLen)
            {
                while ( stopIndex - temp < endlimit)
                {
                     stopIndex++;

                }

            }
            // Equal indexes fail with E507; with the start below the stop, passing this check
            // leaves at least two bins, which the neighbour comparisons in startStopRangeResults
            // rely on.
            if (startIndex == stopIndex)
            {
                throw new PWRException("E507");
            }

            // The window selector is resized to the waveform length and its buffer cleared before
            // its type is assigned.
            aWindowSelector.Length = len;
            float[] tempWindow = aWindowSelector.Data;
            for (int index = 0; index < len; index++)
            {
                tempWindow[index] = (float)0f;
            }

            aWindowSelector.Type = "";
            aWindowSelector.Type = selectedWindow;

            fftAlgo.setFftLength(len);
            fftAlgo.SampleRate = aWMFCMmodule.getRefSamplingRate(source);
            
            try
            {
                // Transforms the imported waveform with the chosen window; startStopRangeResults
                // reads the result back through getRealX and getImagX.
                fftAlgo.execute(PWR2App.Application.WfmController.SourceOneWfm, aWindowSelector);

            }
            catch (System.Exception)
            {
                // No results are built from a failed transform; the flag stops the run.
                PWR2App.Application.Sequencer.ExceptionThrown = true;
                return;
            }
            // The spectrum is built first and the peak-to-peak value read from the scope second;
            // resultsReady needs both.
            startStopRangeResults();
            findSignalpk2pk();
        }

        public override void finalize()
        {
            // Clearing the flag when the measurement ends means no confirmation prompt is pending
            // for a later execute until setupInit sets it again.
            isFirstFreeRun = false;
            isFirstRun = false;
        }

        private void findPeaks()
        {
            int j = 0;
            for (int i = 1; i <= singleSideLen - 1; i++)
            {
                if ((amplitudeArray[i] > amplitudeArray[i + 1]) && (amplitudeArray[i] > amplitudeArray[i - 1]))
                {
                    markerArrayX[j] = amplitudeArray[j];
                    markerArrayY[j] = frequencyArray[j];
                    j++;
                }
            }
        }

        private double signalPk2pk = 0;
        private string signalUnits = "V";
        private void findSignalpk2pk()
        {
            // Peak-to-peak comes from the scope's own immediate measurement on the source rather
            // than from the imported samples, and is read once per execute.
            aMeasProxy.ImmediateSource1 = source;
            aMeasProxy.ImmediateType = "PK2PK";
            signalPk2pk = aMeasProxy.ImmediateValue;
        }

        private void fullRangeResults()
        {
            amplitudeArray = new double[singleSideLen + 1];
            frequencyArray = new double[singleSideLen + 1];
            // Array of size 10 to compute Peaks.        
            peakArray = new double[10][];
            for (int i = 0; i < 10; i++)
            {
                peakArray[i] = new double[10];
            }
            // ArrayArray is of size len/2 for markers.
            markerArrayX = new double[singleSideLen + 1];
            markerArrayY = new double[singleSideLen + 1];
            finterval = Math.Floor(HorizontalSampleRate / HorizontalResolution);
            for (int i = 0; i <= singleSideLen; i++)
            {
                amplitudeArray[i] = 2.0 * Math.Sqrt((double)(fftAlgo.getRealX()[i] * fftAlgo.getRealX()[i] + fftAlgo.getImagX()[i] * fftAlgo.getImagX()[i]));
                if (i == 0)
                {
                    amplitudeArray[i] = amplitudeArray[i] / 2.0;
                }
                frequencyArray[i] = i;
            }
            //Sort in descending order.  
            QSort qs = new QSort();
            qs.qSort(amplitudeArray, frequencyArray, 0, amplitudeArray.Length - 1, 1);

            int above = 0; int below = 0; int k = 0;
            for (int i = 1; i <= singleSideLen - 1; i++)
            {
                for (int f = 0; f <= singleSideLen; f++)
                {
                    if (frequencyArray[f] == frequencyArray[i] + 1)
                    {
                        above = f;
                        break;
                    }
                }
                for (int f = 0; f <= singleSideLen; f++)
                {
                    if (frequencyArray[f] == frequencyArray[i] - 1)
                    {
                        below = f;
                        break;
                    }
                }
                if ((amplitudeArray[i] > amplitudeArray[above]) && (amplitudeArray[i] > amplitudeArray[below]))
                {
                    peakArray[k][1] = amplitudeArray[k];
                    peakArray[k][2] = frequencyArray[k];
                    k = k + 1;
                    if (k == 10)
                        break;
                }
            }
            // Convert the frequency array to Hz
            for (int i = 0; i <= singleSideLen; i++)
            {
                frequencyArray[i] = i * finterval;
            }
            frequencyMin = frequencyArray[0];
            frequencyMax = frequencyArray[singleSideLen];
            amplitudeMaxLinPeak = amplitudeArray[0];
            amplitudeMinLinPeak = amplitudeArray[singleSideLen];
            amplitudeMaxLinRms = amplitudeMaxLinPeak / SQRT_TWO;
            amplitudeMinLinRms = amplitudeMaxLinPeak / SQRT_TWO;
            amplitudeMax = amplitudeArray[0];
            amplitudeMin = amplitudeArray[singleSideLen];
            // For changing the scales
            updateResults1(amplitudeScale);
        }

        /// <summary>
        /// Gets the spectral analysis rbw.
        /// </summary>
        /// <returns> double - RBW result value. </returns>
        public virtual double getSpectralAnalysisRBW()
        {
            return rbw;
        }

        private void handleException(System.Exception exception)
        {
            // Writes the stack trace to standard output; callers continue after it.
            SupportClass.WriteStackTrace(exception, Console.Out);
        }

        /// <summary>
        /// This method is used to set all the necessary data memebers to original Value
        /// </summary>
        public virtual void initialize()
        {
            // Called from the constructor; caches the application modules, the FFT and window
            // objects from FftHandler and the scope proxies, and setupInit fetches the waveform
            // module and configuration controller again before each setup.
            aWMFCMmodule = PWR2App.Application.WfmChunkModule;
            aCommonConfigInterface = PWR2App.Application.DataController.CommonInputsConfigInterface;
            aCommonConfigController = PWR2App.Application.CommonConfigController;

            aWindowSelector = FftHandler.getFftHandler().WindowSelector;
            fftAlgo = FftHandler.getFftHandler().FftZeroFillMixedRadix;

            aVerticalProxy = VerticalSystemProxy.GetVerticalSystemProxy();
            aMeasProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
            anCursorProxy = CursorSystemProxy.GetCursorSystemProxy();
            aAcqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
            myDevice = ScopeProxyRegistry.Registry.getGpibDevice();
            aHorizProxy = HorizontalSystemProxy.GetHorizontalSystemProxy();
        }

        private void performScopeSpectralAnalysisSetup()
        {
            aVerticalProxy.setSelectedStateForWaveform(source, Constants_Fields.ON);
            aVerticalProxy.setSelectedStateForWaveform(mathDestination, Constants_Fields.OFF);
            aVerticalProxy.setDefinitionForMath(mathDestination, Constants_Fields.EMPTY_STRING);
            aVerticalProxy.setDefinitionForMath(mathDestination, "SpectralMag(" + source + ")");
            aVerticalProxy.setSelectedStateForWaveform(mathDestination, Constants_Fields.ON);
        }

        private void performSpectralAutoSetup()
        {
        }

        private void performSpectralAutoSetup1()
        {
            //CommonControl settings in case of Spectral Analysis allows selection of any source.
            // this may lead to sampling being changed, here we ensure sampling of live source
            // In the case of ref selection user is conciuos of what he is doing(ideal for ref source)
            double minimumTimeBase = 0;
            if (startFrequency == 0)
            {
                minimumTimeBase = 1.0;
            }
            else
            {
                minimumTimeBase = 1.0 / startFrequency;
            }
            double actualSamplingPeriod = HorizontalResolution / HorizontalSampleRate;
            if (actualSamplingPeriod < 2 * minimumTimeBase)
            {
                HorizontalSampleRate = HorizontalResolution / (minimumTimeBase * 2);
            }

            int expectedSampleRate = 10; //1,2,4 can't do good spectral analysis so 10
            double expectedSampleRate1 = expectedSampleRate * SpectralAnalysisStopFrequency;
            double actualSamplingPeriod1 = HorizontalResolution / HorizontalSampleRate;
            double resolValue = (expectedSampleRate1 * actualSamplingPeriod1);
            if (resolValue < 1000) { /*Run At Max Sample Rate*/}

            if (resolValue > 4000000) HorizontalResolution = resolValue;
            HorizontalSampleRate = expectedSampleRate1;

            double ChannelSampleRate = HorizontalSampleRate;
            double ChannelRecordLength = HorizontalResolution;
            if ((Math.Abs(expectedSampleRate1 - ChannelSampleRate) > Constants_Fields.DOUBLE_DELTA))
            {
                if ((ChannelSampleRate < 4 * SpectralAnalysisStartFrequency) && (ChannelSampleRate > 2 * stopFrequency))
                {
                }
                else if ((ChannelSampleRate < 2 * stopFrequency))
                {
                    throw new PWRException("E506");
                }
            }


            double tempSampleRate = HorizontalResolution / ChannelSampleRate;
            if (tempSampleRate < 2 * minimumTimeBase)
            {
                throw new PWRException("E508");
            }

            double rbwRecordLength = ChannelSampleRate / rbw * bandWidthConstant;
            double bandWidth = rbwRecordLength * ChannelSampleRate;
            if (bandWidth < minimumTimeBase * 2)
            {

                double expectedRecordLength = HorizontalResolution;
                double reqdSampleRate = rbw * expectedRecordLength;
                if (reqdSampleRate < 2 * startFrequency)
                {
                }
                else
                {
                    HorizontalSampleRate = reqdSampleRate;
                    double expectedSamplingPeriod = (double)HorizontalResolution / (double)HorizontalSampleRate;
                    if (expectedSamplingPeriod < 2 * minimumTimeBase)
                    {
                        HorizontalResolution = expectedRecordLength;
                        HorizontalSampleRate = ChannelSampleRate;
                    }
                }

            }
            else
            {
                HorizontalResolution = rbwRecordLength;
                HorizontalSampleRate = ChannelSampleRate;
                double expectedSamplingPeriod = (double)HorizontalResolution / (double)HorizontalSampleRate;
                if (expectedSamplingPeriod < 2 * minimumTimeBase)
                {
                    HorizontalResolution = ChannelRecordLength;
                    HorizontalSampleRate = ChannelSampleRate;
                }
                else if (HorizontalSampleRate < ChannelSampleRate)
                {
                    HorizontalResolution = ChannelRecordLength;
                    HorizontalSampleRate = ChannelSampleRate;
                }
            }

            setWindowBandWidthConstant();

            double requiredRbw = HorizontalSampleRate / HorizontalResolution * bandWidthConstant;

            if (rbw > stopFrequency)
            {
                throw new PWRException("E505");
            }

            setSpectralAnalysisRBW(requiredRbw);

        }

        /// <summary>
        /// Checks the record length of the source and processes
        /// the source waveform for the given span.
        /// </summary>
        /// <param name="currentItem"> Object. </param>
        public override void preExecute(System.Object currentItem)
        {
            PWR2App theApplication = PWR2App.Application;
            WfmController aWfmController = theApplication.WfmController;
            checkSource(sourceType, source);
            // Record length limits: above 4,000,000 points fails with E105, or with E104 when the
            // instrument's own maximum is below 4,000,000; otherwise anything above the
            // instrument's maximum fails with E104. For example 5,000,000 points with a 10,000,000
            // maximum gives E105, and 300000 points within the maximum only shows the import
            // message.
            double recordLength = aWMFCMmodule.getRecordLength(source);
            double recordLengthMin = PWR2App.Application.ApplicationInpts.getMaxRecordlength();
            if (recordLength > 4000000)
            {
                if (recordLengthMin < 4000000)
                {
                    throw new PWRException("E104");
                }
                throw new PWRException("E105");
            }
            else if (recordLength > recordLengthMin)
            {
                throw new PWRException("E104");
            }
            else if (recordLength > MIN_REC_LEN_FOR_NO_MESSAGE)
            {
                ((PWRMeasurement)Parent).fireInformationMessage(PropertyNameConstants.INFORMATION_MESSAGE, "Waveform import is in progress.");
            }
            try
            {
                // The source is selected before the span is processed; an ErrorException during
                // import is turned into E102.
                aWfmController.SourceOne = source;
                aWfmController.processSourceOneWaveform((WaveformSpan)currentItem);
            }
            catch (ErrorException exc)
            {
                throw new PWRException("E102");
            }
        }

        /// <summary>
        /// Handles remote property changes for the spectral analysis settings.
        /// </summary>
        /// <param name="event_sender"></param>
        /// <param name="anEvt"></param>
        /// <returns> void </returns>
        public override void propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
        {

            // Handles settings that arrive remotely. The mode and source flags are worked out
            // before the event is inspected; a rejected value is answered by firing the property
            // again with the current or an empty value, and any exception, such as an unparsable
            // number, is printed and swallowed so it never reaches the caller.
            string[] winTypes = { "Rectangular", "Hamming", "Hanning", "Black-Harris", "Gaussian", "Flattop2", "Kaiser-Bessel", "BeltaraExp" };
            // The channel count decides which sources are accepted: on a 4-channel model CH, MATH
            // and REF 1 to 4, on a 2-channel model only numbers 1 and 2; any other count accepts
            // none.
            int ch = PWR2App.Application.ApplicationInpts.getNOOFChannel();
            bool isVoltage = false;
            bool isMath = false;
            bool isNoAcq = false;
            bool isStop = false;
            bool isSingle = false;


            // Reference sources, single-without-acquisition mode, math sources and the free-run or
            // single modes gate the autosetup, DC block and RBW update requests below.
            if (sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
                isVoltage = true;

            if (source.Equals(Constants.MATH1) || source.Equals(Constants.MATH2) ||
                source.Equals(Constants.MATH3) || source.Equals(Constants.MATH4))
                isMath = true;

            if (PWR2App.Application.Sequencer.getSequencingMode().Equals(Constants_Fields.SEQ_MODE_STRING_SINGLE_NO_ACQ))
                isNoAcq = true;

            if (PWR2App.Application.Sequencer.getSequencingMode().Equals(Constants_Fields.SEQ_MODE_STRING_FREE_RUN))
                isStop = true;

            if (PWR2App.Application.Sequencer.getSequencingMode().Equals(Constants_Fields.SEQ_MODE_STRING_SINGLE))
                isSingle = true;

            try
            {

                if (null == anEvt)
                    return;
                String propertyName = anEvt.PropertyName;
                if (propertyName.Equals(RGPIBPropertyNames.RGPIB_SA_SOURCE))
                {

                    string newSource = (string)anEvt.NewValue;
                    if (null != newSource)
                    {
                        if (ch == 4 && (newSource.Equals(Constants.MATH1) ||
                            newSource.Equals(Constants.MATH2) || newSource.Equals(Constants.MATH3) || newSource.Equals(Constants.MATH4)
                            || newSource.Equals(Constants.CH1) || newSource.Equals(Constants.CH2) || newSource.Equals(Constants.CH3) || newSource.Equals(Constants.CH4) ||
                            newSource.Equals(Constants.REF1) || newSource.Equals(Constants.REF2) || newSource.Equals(Constants.REF3) || newSource.Equals(Constants.REF4)))
                        {
                            SpectralAnalysisSource = newSource;

                        }
                        else if (ch == 2 && (newSource.Equals(Constants.MATH1) ||
                            newSource.Equals(Constants.MATH2) || newSource.Equals(Constants.CH1) || newSource.Equals(Constants.CH2) ||
                            newSource.Equals(Constants.REF1) || newSource.Equals(Constants.REF2)))
                        {
                            SpectralAnalysisSource = newSource;
                        }
                        else
                        {
                            // An unsupported source is answered with the current source, so the
                            // remote side shows the value actually in use.
                            firePropertyChange(RGPIBPropertyNames.RGPIB_SA_SOURCE, null, SpectralAnalysisSource);
                        }
                    }

                }


                else if (propertyName.Equals(RGPIBPropertyNames.RGPIB_SA_START_FREQUENCY))
                {

                    string newStart = (string)anEvt.NewValue;
                    if (null != newStart)
                    {

                        // Remote frequencies are parsed with the current culture, unlike the
                        // invariant-culture parsing of scope replies; a parse failure is caught
                        // below and leaves the frequency unchanged.
                        SpectralAnalysisStartFrequency = Double.Parse(newStart);

                    }

                }
                else if (propertyName.Equals(RGPIBPropertyNames.RGPIB_SA_STOP_FREQUENCY))
                {

                    string newStop = (string)anEvt.NewValue;
                    if (null != newStop)
                    {

                        SpectralAnalysisStopFrequency = Double.Parse(newStop);

                    }

                }
                else if (propertyName.Equals(RGPIBPropertyNames.RGPIB_SA_WINDOW_TYPE))
                {

                    string newWin = (string)anEvt.NewValue;
                    if (null != newWin)
                    {
                        // The reset is sent only when the name matches none of the listed windows.
                        bool isKnownWindow = false;
                        // Each name is compared exactly, case included; a known name updates the
                        // window type, and any other name fires an empty reset.
                        for (int e = 0; e < winTypes.Length; e++)
                        {
                            if (newWin.Equals(winTypes[e]))
                            {
                                SpectralAnalysisWindowType = newWin;
                                isKnownWindow = true;
                            }
                        }
                        if (!isKnownWindow)
                        {
                            firePropertyChange(RGPIBPropertyNames.RGPIB_SA_WINDOW_TYPE, null, "");
                        }


                    }

                }
                else if (propertyName.Equals(RGPIBPropertyNames.RGPIB_SA_AUTOSETUP_REQ))
                {

                    string isEnabled = (string)anEvt.NewValue;
                    // Autosetup can change only for live sources outside
                    // single-without-acquisition mode; exactly "true" or "false" sets it, and any
                    // other text or a blocked request echoes the current value back.
                    if (!(isVoltage || isNoAcq))
                    {
                        if (null != isEnabled)
                        {
                            if (isEnabled.Equals("true"))
                            {
                                SpectralAnalysisAutoSetupReq = true;
                            }
                            else if (isEnabled.Equals("false"))
                            {
                                SpectralAnalysisAutoSetupReq = false;
                            }
                            else
                            {
                                firePropertyChange(RGPIBPropertyNames.RGPIB_SA_AUTOSETUP_REQ, null, SpectralAnalysisAutoSetupReq);
                            }
                        }
                    }
                    else
                    {
                        firePropertyChange(RGPIBPropertyNames.RGPIB_SA_AUTOSETUP_REQ, null, SpectralAnalysisAutoSetupReq);
                    }

                }
                else if (propertyName.Equals(RGPIBPropertyNames.RGPIB_SA_DC_BLOCK_REQ))
                {

                    string isEnabled = (string)anEvt.NewValue;

                    // The DC block request additionally needs a non-math source and free-run or
                    // single mode; when blocked, "false" is echoed back.
                    if (!(isVoltage || isNoAcq || isMath || !(isStop || isSingle)))
                    {
                        if (null != isEnabled)
                        {
                            if (isEnabled.Equals("true"))
                            {
                                SpectralAnalysisRippleAutoSetupReq = true;
                            }
                            else if (isEnabled.Equals("false"))
                            {
                                SpectralAnalysisRippleAutoSetupReq = false;
                            }
                            else
                            {
                                firePropertyChange(RGPIBPropertyNames.RGPIB_SA_DC_BLOCK_REQ, null, SpectralAnalysisRippleAutoSetupReq);
                            }
                        }
                    }
                    else
                    {
                        firePropertyChange(RGPIBPropertyNames.RGPIB_SA_DC_BLOCK_REQ, null, "false");
                    }

                }
                else if (propertyName.Equals(RGPIBPropertyNames.RGPIB_SA_RESULT_NAME))
                {
                    string newFilename = (string)anEvt.NewValue;
                    if (null != newFilename)
                    {
                        filename = Constants_Fields.RGPIB_FILE_PATH + newFilename;
                    }

                }
                else if (propertyName.Equals(RGPIBPropertyNames.RGPIB_SA_RESULT_SAVE))
                {

                    string isEnabled = (string)anEvt.NewValue;
                    if (null != isEnabled)
                    {
                        if (isEnabled.Equals("Save"))
                        {
                            firePropertyChange(RGPIBPropertyNames.RGPIB_SA_RESULT_SAVE, null, "");
                        }
                        else
                        {
                            firePropertyChange(RGPIBPropertyNames.RGPIB_SA_RESULT_SAVE, null, "");
                        }
                    }

                }
                else if (propertyName.Equals(RGPIBPropertyNames.RGPIB_SA_RBW_UPDATE))
                {

                    string isEnabled = (string)anEvt.NewValue;

                    if (!(isVoltage || isNoAcq))
                    {
                        if (null != isEnabled)
                        {
                            // "update" rebuilds the RBW table, whose failures computeRBW reports
                            // itself; in every case an empty value is fired afterwards to reset
                            // the remote command.
                            if (isEnabled.Equals("update"))
                            {
                                updateSpectralAnalysisRBW();
                                firePropertyChange(RGPIBPropertyNames.RGPIB_SA_RBW_UPDATE, null, "");
                            }
                            else
                            {
                                firePropertyChange(RGPIBPropertyNames.RGPIB_SA_RBW_UPDATE, null, "");
                            }
                        }
                    }
                    else
                    {
                        firePropertyChange(RGPIBPropertyNames.RGPIB_SA_RBW_UPDATE, null, "");
                    }
                }
            }
            catch (System.Exception genEx)
            {
                SupportClass.WriteStackTrace(genEx, Console.Out);
            }
        }

        public override void pwrExecute()
        {
            // nothing done.
        }

        /// <summary>
        /// Callback method for loading algorithm parameters in SpectrlaAnalysisAlgorithm.
        /// </summary>
        /// <param name="aReader"> A StreamReader object </param>
        public virtual void recallFromReader(System.IO.StreamReader aReader)
        {
            string line;
            double data;
            int index = 0;
            Pwr2SaveRecallDispatcher dispat =PWR2App.Application.SaveRecallDispatcher;
            try
            {
                // A read failure is treated as an empty line, which then fails the header test so
                // nothing more is read.
                line = aReader.ReadLine() ?? "";
            }
            catch (System.IO.IOException ee)
            {
                line = "";
            }
            // Values follow in the order saveToStream and defaultSettingString write them: start,
            // stop, RBW size, RBW array, RBW, window, autosetup, ripple autosetup, source.
            index = line.IndexOf("[SpectralAnalysisAlgorithm]");
            if (- 1 != index)
            {
                data = (double)beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
                SpectralAnalysisStartFrequency = data;
                data = (double)beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
                SpectralAnalysisStopFrequency = data;
                // The RBW array text is parsed only for a size above 1, taking the part between
                // the parentheses and splitting on commas: size 3 with "(12.5, 25, 36)" gives
                // 12.5, 25 and 36, and double.Parse accepts the leading spaces. A size of 1, or
                // the recall named "Default", stores the -1 marker instead.
                int bSize = int.Parse(beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader));
                double[] aTArr = new double[bSize];
                string rbwStr = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader( aReader);
              if (!PWR2App.Application.SaveRecallDispatcher.RecallName.Equals("Default"))
              {
                  if (bSize > 0)
                  {
                      if (bSize > 1)
                      {
                          rbwStr = rbwStr.Substring(rbwStr.IndexOf("(") + 1, rbwStr.IndexOf(")") - (rbwStr.IndexOf("(") + 1));
                          SupportClass.Tokenizer aRBWTok = new SupportClass.Tokenizer(rbwStr, ",");
                          int localCounter = 0;
                          while (aRBWTok.HasMoreTokens())
                          {
                              aTArr[localCounter] = double.Parse(aRBWTok.NextToken());
                              localCounter++;
                          }
                      }
                      else
                      {
                          aTArr[0] = - 1;
                      }
                  }
              }
              else
              {
                  aTArr[0] = -1;
              }
                // The array is replaced before the RBW is set through setSpectralAnalysisRBW,
                // which raises a change event only when the value differs.
                SpectralAnalysisRBWArray = aTArr;
                data = (double)beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
                setSpectralAnalysisRBW(data);
                rbwStr = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader( aReader);
                // "invalid" in the window or source position falls back to the default window or
                // source.
                if (rbwStr.Equals("invalid"))
                {
                    rbwStr = DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_WINDOW_TYPE;
                }
                SpectralAnalysisWindowType = rbwStr;

                rbwStr = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader( aReader);
                // Compared ignoring case, because StringBuilder writes booleans as "True" or
                // "False".
                if (rbwStr.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    SpectralAnalysisAutoSetupReq = true;
                }
                else
                {
                    SpectralAnalysisAutoSetupReq = false;
                }

                rbwStr = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader( aReader);
                if (rbwStr.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    SpectralAnalysisRippleAutoSetupReq = true;
                }
                else
                {
                    SpectralAnalysisRippleAutoSetupReq = false;
                }

                rbwStr = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader( aReader);
                if (rbwStr.Equals("invalid"))
                {
                    rbwStr = DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_SOURCE;
                }
                SpectralAnalysisSource = rbwStr;
                try
                {
                    // Consumes the blank line that ends the block, so the next reader starts at
                    // the following section.
                    aReader.ReadLine();
                }
                catch (System.IO.IOException ee)
                {
                    SupportClass.WriteStackTrace(ee, Console.Error);
                }
                catch (System.Exception exc)
                {
                    handleException(exc);
                }
            }
        }

        /// <summary>
        /// Callback method to notify user when results are ready. Informs
        /// PWRMeasurement class that results are ready.
        /// PWRMeasurement informs all the objects that have registered for PWREvent.RESULT_READY
        /// </summary>
        public override void resultsReady()
        {
            // Units come from the imported waveform, with "V" used when it carries none.
            signalUnits = PWR2App.Application.WfmController.SourceOneWfm.VerticalUnits;
            if (signalUnits.Equals(""))
            {
                signalUnits = "V";
            }
            // Listeners hear about new results and the marker is reset before the plot model
            // recomputes; for records above 200000 points a plotting message brackets the plot and
            // is dismissed afterwards.
            firePropertyChange(PropertyNameConstants.SPECTRAL_ANALYSIS_RESULTS, null, null);
            PSModel.resetMarker();


            double recordLength = aWMFCMmodule.getRecordLength(source);
            if (recordLength > MIN_REC_LEN_FOR_NO_MESSAGE)
            {
                ((PWRMeasurement)Parent).fireInformationMessage(PropertyNameConstants.INFORMATION_MESSAGE, "Plotting is in progress.");
            }

            PSModel.execute();

            if (recordLength > MIN_REC_LEN_FOR_NO_MESSAGE)
            {
                ((PWRMeasurement)Parent).fireInformationMessage(PropertyNameConstants.INFORMATION_MESSAGE_DISPOSE, null);
            }
            PWRPropertyChangedEventArgs eventArgs =
                new PWRPropertyChangedEventArgs(
                        PropertyNameConstants.SPECTRAL_ANALYSIS_RESULTS);
            OnPropertyChange(eventArgs);
        }

        #region Methods for save/recall facility
        /// <summary>
        /// This method updates the XML document with the setting information as attribute-value pairs
        /// under the "SpectralAnalysisAlgorithm" XML document section.
        /// </summary>
        /// <param name="srXmlDocument">The XML document to be updated with settings.</param>
        public void SetProperties(XmlDocument srXmlDocument)
        {
            // Writes the XML section with the keys LoadProperties reads; each RBW table entry goes
            // under its index as key ("0", "1", ...), after the count and a ":" placeholder under
            // "RBW Array Values".
            XmlElement rootElement = SaveRecallXmlUtility.CreateSection(srXmlDocument,
                                                                     "SpectralAnalysisAlgorithm");
            if (null != rootElement)
            {
                int cnt = rbwArray.Length;
                bool success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "Start Frequency", SpectralAnalysisStartFrequency.ToString());
                success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "Stop Frequency", SpectralAnalysisStopFrequency.ToString());
                success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "RBW Size", cnt.ToString());
                success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "RBW Array Values", ":");
                if (cnt > 0)
                {
                    for (int i = 0; i < cnt; i++)
                    {
                        success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                            rootElement, i.ToString(), rbwArray[i].ToString());
                    }
                }
                success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "RBW", getSpectralAnalysisRBW().ToString());
                success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "Window Type", SpectralAnalysisWindowType.ToString());
                success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "Spectral Autosetup", SpectralAnalysisAutoSetupReq.ToString());
                success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "Ripple Auotsetup", SpectralAnalysisRippleAutoSetupReq.ToString());
                success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "Source", SpectralAnalysisSource.ToString());
            }
        }

        /// <summary>
        /// This method updates the XML document with default setting information as attribute-value pairs
        /// under the "SpectralAnalysisAlgorithm" XML document section.
        /// </summary>
        /// <param name="srXmlDocument">The XML document to be updated with default settings.</param>
        public void SetDefaultProperties(XmlDocument srXmlDocument)
        {
            XmlElement rootElement = SaveRecallXmlUtility.CreateSection(srXmlDocument,
                                                                     "SpectralAnalysisAlgorithm");
            if (null != rootElement)
            {
                bool success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "Start Frequency", DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_START_FREQUENCY.ToString());
                success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "Stop Frequency", DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_STOP_FREQUENCY.ToString());
                // Defaults declare one RBW entry, stored under key "1"; LoadProperties reads
                // entries only when the count is above 1, so this entry is not read back and -1 is
                // used instead.
                success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "RBW Size", "1");
                  success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "RBW Array Values", ":");

                    double rbwVal = DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_RBW_ARRAY;

                      success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                            rootElement, "1", rbwVal.ToString());


                success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "RBW", DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_RBW_ARRAY.ToString());
                success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "Window Type", DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_WINDOW_TYPE.ToString());
                success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "Spectral Autosetup", DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_AUTOSETUP_REQ.ToString());
                success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "Ripple Auotsetup", DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_RIPPLE_AUTOSETUP_REQ.ToString());
                success = SaveRecallXmlUtility.SetValue(srXmlDocument,
                    rootElement, "Source", DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_SOURCE.ToString());
            }
        }

        /// <summary>
        /// This method loads algorithm setting information from an XML document under the
        /// SpectralAnalysisAlgorithm section.
        /// </summary>
        /// <param name="srXmlDocument"> An Xml document that contains saved setting information of
        /// the Spectral Analysis Algorithm measurement.</param>
        public void LoadProperties(XmlDocument srXmlDocument)
        {
            XmlElement section = SaveRecallXmlUtility.GetSection(srXmlDocument, "SpectralAnalysisAlgorithm");

            // A missing section leaves every setting unchanged.
            if (null != section)
            {
                string val = SaveRecallXmlUtility.GetValue(section, "Start Frequency");
                SpectralAnalysisStartFrequency = double.Parse(val);
                val = SaveRecallXmlUtility.GetValue(section, "Stop Frequency");
                SpectralAnalysisStopFrequency = double.Parse(val);
                val = SaveRecallXmlUtility.GetValue(section, "RBW Size");
                int rbwCnt = int.Parse(val);
                double[] rbwArr = new double[rbwCnt];
                val = SaveRecallXmlUtility.GetValue(section, "RBW Array Values");

                // Table entries are read by index only when more than one was saved and the recall
                // file is not "Default"; otherwise the -1 marker is stored.
                if (!Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallDispatcher.Instance.Filename.Equals("Default"))
                {
                    if (rbwCnt > 0)
                    {
                        if (rbwCnt > 1)
                        {
                            for (int i = 0; i < rbwCnt; i++)
                            {
                                val = SaveRecallXmlUtility.GetValue(section, i.ToString());
                                rbwArr[i] = double.Parse(val);
                            }
                        }
                        else
                        {
                            rbwArr[0] = -1;
                        }
                    }
                }
                else
                {
                    rbwArr[0] = -1;
                }
                SpectralAnalysisRBWArray = rbwArr;
                // The RBW update event fires after the table is replaced and before the selected
                // RBW is set, so listeners see the new table first.
                PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(SpectralAnalysisConfigInterface_Fields.UPDDATE_RBW, null, null);
                OnPropertyChange(eventArgs);
                val = SaveRecallXmlUtility.GetValue(section, "RBW");
                setSpectralAnalysisRBW(double.Parse(val));
                val = SaveRecallXmlUtility.GetValue(section, "Window Type");
                SpectralAnalysisWindowType = val;
                val = SaveRecallXmlUtility.GetValue(section, "Spectral Autosetup");
                // bool.Parse accepts "True" or "False" in any case; any other text throws out of
                // this method and leaves the later settings unread.
                if (bool.Parse(val))
                {
                    SpectralAnalysisAutoSetupReq = true;
                }
                else
                {
                    SpectralAnalysisAutoSetupReq = false;
                }
                val = SaveRecallXmlUtility.GetValue(section, "Ripple Auotsetup");
                if (bool.Parse(val))
                {
                    SpectralAnalysisRippleAutoSetupReq = true;
                }
                else
                {
                    SpectralAnalysisRippleAutoSetupReq = false;
                }
                val = SaveRecallXmlUtility.GetValue(section, "Source");
                SpectralAnalysisSource = val;
            }

        }

        /// <summary>
        /// Callback method to save the algorithm parameters to a file.
        /// </summary>
        /// <param name="aStream">Handle to the output file.</param>
        public virtual void saveToStream(System.IO.BinaryWriter aStream)
        {
            // Same layout as defaultSettingString, filled with current values. RBW entries are
            // written comma separated inside parentheses only when the first is positive: {12.5,
            // 25} gives "(12.5, 25)", while the {-1} marker gives the default value inside the
            // parentheses with the size still 1.
            System.Text.StringBuilder localStringBuilder = new System.Text.StringBuilder();
            int cnt = rbwArray.Length;
            localStringBuilder.Append("[SpectralAnalysisAlgorithm]").Append(Constants_Fields.CRLF);
            localStringBuilder.Append("Start Frequency=").Append(SpectralAnalysisStartFrequency).Append(Constants_Fields.CRLF);
            localStringBuilder.Append("Stop Frequency=").Append(SpectralAnalysisStopFrequency).Append(Constants_Fields.CRLF);
            localStringBuilder.Append("RBW Size=").Append(cnt).Append(Constants_Fields.CRLF);
            localStringBuilder.Append("RBW Array Values=").Append("(");
            if (cnt > 0)
            {
                if (rbwArray[0] > 0)
                {
                    for (int i = 0; i < cnt; i++)
                    {
                        if (i != cnt - 1)
                        {
                            localStringBuilder.Append(rbwArray[i]).Append(", ");
                        }
                        else
                        {
                            localStringBuilder.Append(rbwArray[i]);
                        }
                    }
                }
                else
                {
                    localStringBuilder.Append(DefaultValues.DEFAULT_SPECTRAL_ANALYSIS_RBW_ARRAY);
                }
            }
            localStringBuilder.Append(")").Append(Constants_Fields.CRLF);
            localStringBuilder.Append("RBW=").Append((double)getSpectralAnalysisRBW()).Append(Constants_Fields.CRLF);
            localStringBuilder.Append("Window Type=").Append(SpectralAnalysisWindowType).Append(Constants_Fields.CRLF);
            localStringBuilder.Append("Spectral Autosetup=").Append(SpectralAnalysisAutoSetupReq).Append(Constants_Fields.CRLF);
            localStringBuilder.Append("Ripple Auotsetup=").Append(SpectralAnalysisRippleAutoSetupReq).Append(Constants_Fields.CRLF);
            localStringBuilder.Append("Source=").Append(SpectralAnalysisSource).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
            try
            {
                aStream.Write(localStringBuilder.ToString());
            }
            catch (System.IO.IOException esIO)
            {
                Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
            }
            catch (System.Exception exc)
            {
                Console.Out.WriteLine(GetType().FullName + ".propertyChange:");
                handleException(exc);
            }
        }
        #endregion

        public virtual void setSpectralAnalysisRBW(double newRbw)
        {
            // A change event carrying the old and new values is raised only when the value
            // actually differs.
            double oldRBW = rbw;
            if (oldRBW != newRbw)
            {
                rbw = newRbw;

                PWRPropertyChangedEventArgs eventArgs =
                    new PWRPropertyChangedEventArgs(
                        PropertyNameConstants.SPECTRAL_ANALYSIS_RBW,
                        oldRBW, rbw);
                OnPropertyChange(eventArgs);
            }
        }

        public override void setupInit()
        {
            base.setupInit();
            // Assigning through the property also sets sourceType and notifies local and remote
            // listeners, so the source follows the common voltage source on every setup.
            SpectralAnalysisSource = PWR2App.Application.DataController.CommonInputsConfigInterface.voltageSource;
            isFirstFreeRun = true;

            // Start must lie below stop by more than 0.001 here; computeRBW later asks for at
            // least 1 Hz, so 100 and 100.5 pass here but fail there.
            if (startFrequency > stopFrequency || Math.Abs(startFrequency - stopFrequency) < DELTA_DOUBLE_COMPARISON)
            {
                throw new PWRException("E504");
            }

            aWMFCMmodule = PWR2App.Application.WfmChunkModule;
            aCommonConfigController = PWR2App.Application.CommonConfigController;
            // sourceType is derived again from the source name; any other name keeps the previous
            // type.
            if (source.Equals(Constants.CH1) || source.Equals(Constants.CH2) || source.Equals(Constants.CH3) ||
                source.Equals(Constants.CH4) || source.Equals(Constants.MATH1) || source.Equals(Constants.MATH2) ||
                source.Equals(Constants.MATH3) || source.Equals(Constants.MATH4))
            {
                sourceType = Constants_Fields.SOURCE_TYPE_LIVE;
            }
            else if (source.Equals(Constants.REF1) || source.Equals(Constants.REF2) || source.Equals(Constants.REF3) ||
                     source.Equals(Constants.REF4))
            {
                sourceType = Constants_Fields.SOURCE_TYPE_REF;
            }
            else
            {
                Console.Out.WriteLine("Shouldnt be here");
            }

            /* Spectral Analysis Measurement shares common CommonConfigController with all the
             * other measurements. Spectral analysis never uses gating, so the scope gating
             * is turned off before the setup is performed.
             */
            aCommonConfigController.scopeGatingOff();
            aCommonConfigController.setSourceCommonConfigReq(false);
            aCommonConfigController.setSourceType(sourceType);
            aCommonConfigController.VoltageSource = source;
            // Units-change notification is suppressed only for the duration of performSetup.
            aCommonConfigController.VoltSourceUnitsChangeNotReq = true;
            aCommonConfigController.performSetup();
            aCommonConfigController.VoltSourceUnitsChangeNotReq = false;

            // The whole record is imported: chunking and cursor gating are turned off and import
            // on before the chunking operation runs for the source.
            aWMFCMmodule.ChunkingRequired = false;
            aWMFCMmodule.setImportRequired(true);
            aWMFCMmodule.CursorGatingRequired = false;
            aWMFCMmodule.performChunkingOperation(source);

            // The DC block setup algorithm is fetched from the measurement by its id and receives
            // the current source before either branch below uses it.
            aSADCBlockSetup = (SpectralAnalysisDCBlockSetup)
                                        PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_SPECTRAL_ANALYSIS_DC_BLOCK);
            aSADCBlockSetup.ChannelSource = source;

            // Autoset and RBW validation run only for live sources with acquisition; the
            // acquisition mode is saved before autoset and written back after it, and checkforbusy
            // is called after each step.
            if (SpectralAnalysisAutoSetupReq && !sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF) && !PWR2App.Application.Sequencer.isNoAcqState())
            {
                string saStackSetting = aAcqProxy.AcquisitionMode;
                aSADCBlockSetup.autoset();
                aSADCBlockSetup.checkforbusy();
                aAcqProxy.AcquisitionMode = saStackSetting;
                aSADCBlockSetup.checkforbusy();
                validateRBWSet();
                aSADCBlockSetup.checkforbusy();
            }

            // The DC block setup keeps the channel's current coupling and runs without its own
            // autoset, then adjusts the import over a span of 0 to 100.
            if (SpectralAnalysisRippleAutoSetupReq && !sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF) && !PWR2App.Application.Sequencer.isNoAcqState())
            {
                string local_Coupling = aVerticalProxy.getCouplingForChannel(source);

                aSADCBlockSetup.ChannelSource = source;
                aSADCBlockSetup.Coupling = local_Coupling;
                aSADCBlockSetup.AutoSetReq = false;
                aSADCBlockSetup.setupInit();
                WaveformSpan temp = new WaveformSpan(0, 100);
                aSADCBlockSetup.importadjust(temp);
            }

            //  Window Selector Update

            windowSelector();

        }

        /// <summary>
        /// Maps each window type to the factor that turns bin spacing or raw bandwidth into the
        /// reported RBW, for example Rectangular 0.88 and Flattop2 3.8; an unknown name leaves the
        /// previous factor and only prints a message.
        /// </summary>
        private void setWindowBandWidthConstant()
        {
            if (windowType.Equals(SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_RECTANGULAR))
            {
                bandWidthConstant = 0.88;
            }
            else if (windowType.Equals(SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_HAMMING))
            {
                bandWidthConstant = 1.3;
            }
            else if (windowType.Equals(SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_HANNING))
            {
                bandWidthConstant = 1.44;
            }
            else if (windowType.Equals(SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_BLACK_HARRIS))
            {
                bandWidthConstant = 1.92;
            }
            else if (windowType.Equals(SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_GAUSSIAN))
            {
                bandWidthConstant = 2;
            }
            else if (windowType.Equals(SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_FLATTOP2))
            {
                bandWidthConstant = 3.8;
            }
            else if (windowType.Equals(SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_KAISERBESSEL))
            {
                bandWidthConstant = 1.72;
            }
            else if (windowType.Equals(SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_TEKEXP))
            {
                bandWidthConstant = 2.4;
            }
            else { Console.Out.WriteLine("Should not be here"); }

        }

        /// <summary>
        /// Builds the displayed spectrum for bins startIndex to stopIndex from the FFT output,
        /// finds its local peaks, fills the marker and peak arrays, precomputes the amplitude
        /// extremes in every unit and finally converts all arrays to the current scale.
        /// </summary>
        private void startStopRangeResults()
        {
            System.Collections.ArrayList local_ArrayList1 = new System.Collections.ArrayList(10);
            System.Collections.ArrayList local_ArrayList2 = new System.Collections.ArrayList(10);
            double endlimit = stopIndex - startIndex;
            int endint = (int)endlimit;
            amplitudeArray = new double[endint + 1];
            frequencyArray = new double[endint + 1];
            double start = startIndex;
            int temp = (int)start;
            bool firstFlag = false;
            for (int i = 0; i <= endint; i++)
            {
                // Each bin's amplitude is twice the magnitude of its complex FFT value, except DC
                // (bin 0), which is not doubled; frequency is bin × finterval, so bin 5 with 10 Hz
                // spacing is 50 Hz.
                amplitudeArray[i] = 2.0 * Math.Sqrt((double)(fftAlgo.getRealX()[temp] * fftAlgo.getRealX()[temp] + fftAlgo.getImagX()[temp] * fftAlgo.getImagX()[temp]));
                if (temp == 0)
                {
                    amplitudeArray[i] = amplitudeArray[i] / 2.0;
                }
                // Minimum and maximum start from the first bin and are widened as later bins come
                // in.
                if (i == 0)
                {
                    amplitudeMin = amplitudeArray[i];
                    amplitudeMax = amplitudeArray[i];
                }
                frequencyArray[i] = temp * finterval;
                if (amplitudeArray[i] > amplitudeMax)
                {
                    amplitudeMax = amplitudeArray[i];
                }
                if (amplitudeArray[i] < amplitudeMin)
                {
                    amplitudeMin = amplitudeArray[i];
                }
                temp++;
            }

            double amplitudeDistance = amplitudeMax - amplitudeMin;
            double minRange = amplitudeDistance / 10.0;
            double minRange1 = minRange / 10.0;

            // The first bin counts as a peak only if it exceeds its right neighbour and the start
            // is 0, the bin lies above the start or within rbw of it; the last bin likewise needs
            // to exceed its left neighbour and lie at or below the stop frequency or within rbw of
            // it.
            if ((startFrequency == 0) || (frequencyArray[0] > startFrequency || Math.Abs(frequencyArray[0] - startFrequency) < rbw))
            {
                if (amplitudeArray[0] > amplitudeArray[1])
                {
                    local_ArrayList2.Add((double)amplitudeArray[0]);
                    local_ArrayList1.Add((double)frequencyArray[0]);
                }
            }
            for (int count = 1; count <= endint - 1; count++)
            {
                // Interior bins are peaks when strictly above both neighbours, so a flat top of
                // two equal bins yields no peak.
                if ((amplitudeArray[count] > amplitudeArray[count + 1]) && (amplitudeArray[count] > amplitudeArray[count - 1]))
                {
                    local_ArrayList2.Add((double)amplitudeArray[count]);
                    local_ArrayList1.Add((double)frequencyArray[count]);
                }
            }
            if (frequencyArray[endint] <= stopFrequency || Math.Abs(frequencyArray[endint] - stopFrequency) < rbw)
            {
                if (amplitudeArray[endint] > amplitudeArray[endint - 1])
                {
                    local_ArrayList2.Add((double)amplitudeArray[endint]);
                    local_ArrayList1.Add((double)frequencyArray[endint]);
                }
            }
            markerArrayX = new double[local_ArrayList1.Count];
            markerArrayY = new double[local_ArrayList2.Count];
            // At most ten peak rows, each holding amplitude then frequency.
            if (local_ArrayList1.Count < 10)
            {
                peakArray = new double[local_ArrayList1.Count][];
                for (int b = 0; b < local_ArrayList1.Count; b++)
                {
                    peakArray[b] = new double[2];
                }
                peakArraySize = local_ArrayList1.Count;

            }
            else
            {
                peakArray = new double[10][];
                for (int b = 0; b < 10; b++)
                {
                    peakArray[b] = new double[2];
                }
                peakArraySize = 10;
            }

            for (int i = 0; i < local_ArrayList1.Count; i++)
            {
                markerArrayX[i] = (double)local_ArrayList1[i];
                markerArrayY[i] = (double)local_ArrayList2[i];
            }
            local_ArrayList1.Clear();
            local_ArrayList2.Clear();
            //Sort in descending order.  
            QSort qs = new QSort();
            // Markers are sorted by amplitude with their frequencies moved alongside, so the first
            // peakArraySize markers become the peak rows.
            qs.qSort(markerArrayY, markerArrayX, 0, markerArrayY.Length - 1, 1);

            for (int i = 0; i < peakArraySize; i++)
            {
                peakArray[i][0] = markerArrayY[i];
                peakArray[i][1] = markerArrayX[i];
            }

            frequencyMin = frequencyArray[0];
            frequencyMax = frequencyArray[endint];
            amplitudeMaxLinPeak = amplitudeMax;
            amplitudeMinLinPeak = amplitudeMin;
            // Extremes in every unit: RMS is peak/√2 and dB is 20·log10(RMS), so a peak maximum of
            // 1 gives 0.7071 RMS and -3.01 dB; dividing 0.7071 by 0.2236 before the logarithm
            // gives about 10.0 for the dBm extreme.
            amplitudeMaxLinRms = amplitudeMax / SQRT_TWO;
            amplitudeMinLinRms = amplitudeMin / SQRT_TWO;
            amplitudeMaxLog = 20.0 * (Math.Log(amplitudeMaxLinRms) * LN_2_LOG);
            amplitudeMinLog = 20.0 * (Math.Log(amplitudeMinLinRms) * LN_2_LOG);

            amplitudeMaxLogdBm = 20.0 * (Math.Log(amplitudeMaxLinRms / 0.2236) * LN_2_LOG);
            amplitudeMinLogdBm = 20.0 * (Math.Log(amplitudeMinLinRms / 0.2236) * LN_2_LOG);

            amplitudeMaxLogdBu = 20.0 * (Math.Log(amplitudeMaxLinRms / 1E-6) * LN_2_LOG);
            amplitudeMinLogdBu = 20.0 * (Math.Log(amplitudeMinLinRms / 1E-6) * LN_2_LOG);
            // Amplitudes are linear peak values at this point, so no conversion runs for the
            // linear peak scale; for the log scales refVfordB includes 1/√2, so the logarithm is
            // taken of RMS values.
            if (amplitudeScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LINEAR_RMS))
            {
                convertToRms();
            }
            else if (amplitudeScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG))
            {
                refVfordB = 1 / SQRT_TWO;
                convertToLog();
            }
            else if (amplitudeScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBm))
            {
                refVfordB = 1 / (SQRT_TWO * 0.2236);
                convertToLog();
            }
            else if (amplitudeScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBu))
            {
                refVfordB = 1 / (SQRT_TWO * 1E-6);
                convertToLog();
            }
        }

        public override System.Collections.ArrayList submitPropertyNames()
        {
            // The nine remote property names returned here are the ones propertyChange acts on.
            System.Collections.ArrayList allProperties = new System.Collections.ArrayList(10);

            allProperties.Add(RGPIBPropertyNames.RGPIB_SA_SOURCE);

            allProperties.Add(RGPIBPropertyNames.RGPIB_SA_START_FREQUENCY);

            allProperties.Add(RGPIBPropertyNames.RGPIB_SA_STOP_FREQUENCY);

            allProperties.Add(RGPIBPropertyNames.RGPIB_SA_WINDOW_TYPE);

            allProperties.Add(RGPIBPropertyNames.RGPIB_SA_AUTOSETUP_REQ);

            allProperties.Add(RGPIBPropertyNames.RGPIB_SA_DC_BLOCK_REQ);

            allProperties.Add(RGPIBPropertyNames.RGPIB_SA_RBW_UPDATE);

            allProperties.Add(RGPIBPropertyNames.RGPIB_SA_RESULT_NAME);

            allProperties.Add(RGPIBPropertyNames.RGPIB_SA_RESULT_SAVE);

            return allProperties;
        }

        /// <summary>
        /// Turns off math waveform that left with previously with
        /// another measurement
        /// used in 2 and 4 channel models only
        /// </summary>
        private void switchOffMath()
        {
            int noOfMathWfms = PWR2App.Application.ApplicationInpts.NOOFmathChannel;
            string onResult = "1";
            switch (noOfMathWfms)
            {
                case 2:
                    break;
                case 4:
                    if (onResult.Equals(aVerticalProxy.getSelectedStateForWaveform(Constants.MATH4)) && !source.Equals(Constants.MATH4))
                    {
                        aVerticalProxy.setSelectedStateForWaveform(Constants.MATH4, Constants_Fields.OFF);
                    }
                    if (onResult.Equals(aVerticalProxy.getSelectedStateForWaveform(Constants.MATH3)) && !source.Equals(Constants.MATH3))
                    {
                        aVerticalProxy.setSelectedStateForWaveform(Constants.MATH3, Constants_Fields.OFF);
                    }
                    break;
                default:
                    return;
            }
            if (onResult.Equals(aVerticalProxy.getSelectedStateForWaveform(Constants.MATH2)) && !source.Equals(Constants.MATH2))
            {
                aVerticalProxy.setSelectedStateForWaveform(Constants.MATH2, Constants_Fields.OFF);
            }
            if (onResult.Equals(aVerticalProxy.getSelectedStateForWaveform(Constants.MATH1)) && !source.Equals(Constants.MATH1))
            {
                aVerticalProxy.setSelectedStateForWaveform(Constants.MATH1, Constants_Fields.OFF);
            }

        }

        /// <summary>Thread.Sleep method with exception handling
        /// </summary>
        /// <param name="delay"> The length of time to block.
        /// </param>
        private void timedelay(int delay)
        {
            try
            {
                // Milliseconds, as in delay; an interrupt ends the wait early and is ignored.
                System.Threading.Thread.Sleep(new TimeSpan(10000L * delay));
            }
            catch (System.Threading.ThreadInterruptedException ee)
            {
            }
        }

        public override void triggerSetup()
        {

            MeasurementSystemProxy local_MeasurementSystemProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
            PWR2App.Application.CommonControl.commonAcquisition();

            // For live sources two acquisition cycles are run, each stopping acquisition, setting
            // a single-sequence stop condition, running, sending force-trigger commands and
            // waiting; between them the scope's MAXIMUM immediate measurement on the source is
            // read. A failure while waiting for the scope to become idle becomes E110.
            if (sourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
            {

                aAcqProxy.AcquisitionState = "STOP";

                delay(100);

                aAcqProxy.StopCondition = "SEQUENCE";
                delay(1000);
                aAcqProxy.AcquisitionState = "RUN";
                timedelay(1000);

                myDevice.send("TRIGGER FORCE");

                string me = "TRIGGER FORCE";
                string you = "TRIGger FORCe";
                myDevice.send(me);
                myDevice.send(you);
                myDevice.send("TRIGger FORCe");

                timedelay(3000);
                local_MeasurementSystemProxy.ImmediateSource1 = SpectralAnalysisSource;
                local_MeasurementSystemProxy.ImmediateType = "MAXIMUM";
                double d1 = local_MeasurementSystemProxy.ImmediateValue;

                aAcqProxy.AcquisitionState = "STOP";

                delay(100);
                aAcqProxy.StopCondition = "SEQUENCE";
                delay(1000);
                aAcqProxy.AcquisitionState = "RUN";
                timedelay(1000);

                myDevice.send("TRIGGER FORCE");

                me = "TRIGGER FORCE";
                you = "TRIGger FORCe";
                myDevice.send(me);
                myDevice.send(you);
                myDevice.send("TRIGger FORCe");


                timedelay(500);
                try
                {
                    PWR2App.Application.CommonControl.waitOnbusy();

                }
                catch (System.Exception genEx)
                {
                    throw new PWRException("E110");
                }
            }
            if (!(sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF)))
            {

                // For any non-reference source the single-acquisition check runs when PWRAlgorithm
                // reports the box as not shown, and the box is then marked shown through the
                // sequencer message interface.
                if (!PWR2App.Application.PWRAlgorithm.isBoxShown())
                {
                    PWR2App.Application.CommonControl.singleAcquisitionCheck();
                    PWR2App.Application.MMToSequencerMessageInterface.setBoxShown(true);
                }
            }
        }

        /// <summary>
        /// Converts the arrays from oldScale to the current amplitudeScale. Linear values can be
        /// rescaled in place, but decibel values are not converted back; a log old scale rebuilds
        /// everything from the FFT output through startStopRangeResults, which then applies the
        /// current scale.
        /// </summary>
        private void updateResults1(string oldScale)
        {
            // Changing from log to linear.
            if (oldScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG)
               || oldScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBm)
               || oldScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBu))
            {
                startStopRangeResults();
            }
            else if (oldScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LINEAR_RMS))
            {
                // Starting from RMS values, no √2 correction is needed for dB, dBm or dBu.
                if (amplitudeScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG))
                {
                    refVfordB = 1;
                    convertToLog();
                }
                else if (amplitudeScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LINEAR_PEAK))
                {
                    convertToPeak();
                }
                else if (amplitudeScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBm))
                {
                    // An RMS value of 0.7071 with refVfordB = 1/0.2236 gives 20·log10(3.162) ≈
                    // 10.0.
                    refVfordB = 1 / (.2236);
                    convertToLog();
                }
                else if (amplitudeScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBu))
                {
                    refVfordB = (1 / 1E-6);
                    convertToLog();
                }
            }
            else
            {
                // Otherwise the values are linear peak values, so the log conversions fold in 1/√2
                // to reach RMS first, matching the factors startStopRangeResults uses.
                if (amplitudeScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG))
                {
                    refVfordB = 1 / SQRT_TWO;
                    convertToLog();
                }
                else if (amplitudeScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LINEAR_RMS))
                {
                    convertToRms();
                }
                else if (amplitudeScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBm))
                {
                    refVfordB = 1 / (SQRT_TWO * .2236);
                    convertToLog();
                }
                else if (amplitudeScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBu))
                {
                    refVfordB = 1 / (SQRT_TWO * 1E-6);
                    convertToLog();
                }
            }

        } // of method updateResults1

        public virtual void updateSpectralAnalysisRBW()
        {
            // Rebuilds the RBW table; on success listeners get the UPDDATE_RBW event to refresh
            // the choices, while on failure computeRBW has already reported the error code.
            computeRBW();
            if (error == Constants_Fields.INT_ZERO)
            {
                isRBWComputed = true;
                PWRPropertyChangedEventArgs eventArgs =
                    new PWRPropertyChangedEventArgs(
                            SpectralAnalysisConfigInterface_Fields.UPDDATE_RBW, null, null);
                OnPropertyChange(eventArgs);
            }
        }

        private void updateSpectralAnalysisRBW(string msg)
        {
            // Used when the selected RBW cannot be applied: rebuilds the table and throws E000 if
            // that fails, shows the given question unless in stress mode, then applies the
            // settings of the first table entry.
            computeRBW();
            if (error == Constants_Fields.INT_ZERO)
            {
                isRBWComputed = true;
                PWRPropertyChangedEventArgs eventArgs =
                    new PWRPropertyChangedEventArgs(
                            SpectralAnalysisConfigInterface_Fields.UPDDATE_RBW, null, null);
                OnPropertyChange(eventArgs);
            }
            else
            {
                throw new PWRException("E000");
            }

            if (!PWR2App.Application.InStressMode)
            {
                ErrorNotifier.Notifier.ShowSpecAnalysisConfirmerMessage(msg);
            }

            // Main scale, then record length, then sample rate are written in this order, each
            // through the setters that wait after a change.
            aHorizProxy.MainScale = timeBaseArray[0];
            HorizontalResolution = rlArray[0];
            HorizontalSampleRate = srArray[0];
        }

        private void HandleConfirmer(ErrorDialogResult p_eResult, ErrorDialogType p_eDialogType, String p_strErrorName)
        {
            // If the user cancels, the measurement is aborted by flagging an exception to the sequencer.
            if (p_eResult == ErrorDialogResult.Cancel)
            {
                PWR2App.Application.Sequencer.ExceptionThrown = true;
            }
        }

        /// <summary>
        /// Applies the table entry whose bandwidth matches the current rbw within DOUBLE_DELTA:
        /// main scale, then record length, each followed by 100 ms. If the read-back record length
        /// differs by more than 5 points or the main scale by more than DOUBLE_DELTA, if no entry
        /// matches, or if the table is stale, the table is rebuilt and its first entry applied
        /// after a confirmation message.
        /// </summary>
        private void validateRBWSet()
        {
            bool flag = false;
            if (isRBWComputed)
            {
                for (int i = 0; i < rbwArray.Length; i++)
                {
                    if (Math.Abs(rbw - rbwArray[i]) < Constants_Fields.DOUBLE_DELTA)
                    {
                        computedRecordLength = rlArray[i];
                        computedSampleRate = srArray[i];
                        computedTimeBase = timeBaseArray[i];
                        flag = true;
                        break;
                    }
                }
                if (flag)
                {
                    aHorizProxy.MainScale = computedTimeBase;
                    delay(100);
                    HorizontalResolution = computedRecordLength;
                    delay(100);
                    if (Math.Abs(HorizontalResolution - computedRecordLength) > 5 ||
                        Math.Abs(aHorizProxy.MainScale - computedTimeBase) > Constants_Fields.DOUBLE_DELTA)
                    {
                        updateSpectralAnalysisRBW("Unable to set selected RBW.\nScope settings may have changed , continue measurement for maximum available RBW?");
                    }
                }
                else
                {
                    updateSpectralAnalysisRBW("Unable to set selected RBW.\nScope settings may have changed , continue measurement for maximum available RBW?");
                }
            }
            else
            {
                string cnt = "RBW not updated ,set maximum available RBW and continue measurement?";
                updateSpectralAnalysisRBW(cnt);
            }
        }


        /// <summary>
        /// The BeltaraExp window is passed to the window selector under the name "Pickerd". All other
        /// names are passed unchanged.
        /// </summary>
        private void windowSelector()
        {

            selectedWindow = SpectralAnalysisWindowType;
            if (SpectralAnalysisWindowType.Equals(SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_TEKEXP))
            {
                selectedWindow = "Pickerd";
            }
        }

        public void intializeRGPIBCommands()
        {
            // Start-up values sent to the remote side as fixed strings; each call does nothing
            // unless PWR2App.EnableRGPIB is set.
            sendRGPIBCommand(RGPIBPropertyNames.RGPIB_SA_SOURCE, (string)null, "Ch1");
            sendRGPIBCommand(RGPIBPropertyNames.RGPIB_SA_START_FREQUENCY, (string)null, "50");
            sendRGPIBCommand(RGPIBPropertyNames.RGPIB_SA_STOP_FREQUENCY, (string)null, "10000");
            sendRGPIBCommand(RGPIBPropertyNames.RGPIB_SA_WINDOW_TYPE, (string)null, "Rectangular");
            sendRGPIBCommand(RGPIBPropertyNames.RGPIB_SA_AUTOSETUP_REQ, (string)null, "true");
            sendRGPIBCommand(RGPIBPropertyNames.RGPIB_SA_DC_BLOCK_REQ, (string)null, "false");

        }

        protected void sendRGPIBCommand(string VariableName, string OldValue, string NewValue)
        {
            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
            }
        }

        protected void sendRGPIBCommand(string VariableName, double OldValue, double NewValue)
        {
            if (PWR2App.EnableRGPIB)
            {
                // Doubles are turned to text with the current culture before dispatch.
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
            }
        }

        protected void sendRGPIBCommand(string VariableName, bool OldValue, bool NewValue)
        {
            // Booleans are sent as lowercase "true" or "false", the same strings propertyChange
            // accepts for the autosetup and DC block requests.
            string Oldval = OldValue ? "true" : "false";
            string Newval = NewValue ? "true" : "false";
            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, Oldval, Newval);
            }
        }

        #region Spectral Analysis Results Interface implementation
		/// <summary>Gets the amplitude array.
		/// </summary>
		public virtual double[] SpectralAnalysisAmplitudeArray
		{				
			get
			{
				return amplitudeArray;
			}			
		}
		/// <summary>Gets the maximum amplitude.
		/// </summary>
		/// <returns>double - maximum amplitude.
		/// </returns>
		/// <seealso cref="SpectralAnalysisAmplitudeMin">
		/// </seealso>
		public virtual double SpectralAnalysisAmplitudeMax
		{				
			get
			{
				return amplitudeMax;
			}			
		}
		/// <summary>Gets the minimum amplitude.
		/// </summary>
		/// <returns>double - minimum amplitude.
		/// </returns>
		/// <seealso cref="SpectralAnalysisAmplitudeMax">
		/// </seealso>
		public virtual double SpectralAnalysisAmplitudeMin
		{				
			get
			{
				return amplitudeMin;
			}			
		}
		/// <summary>Gets the current amplitude scale setting for spectral analysis results value.
		/// </summary>
		/// <returns>String - 
		/// scale type of spectral analysis results.
		/// </returns>
		public virtual string SpectralAnalysisAmplitudeScale
		{
			get
			{
				return amplitudeScale;
			}
			set
			{
				// A change converts the arrays from the old scale at once through updateResults1,
				// before listeners are told; assigning the same scale does nothing.
				string old = amplitudeScale;
				amplitudeScale = value;;
					
				if(!old.Equals(amplitudeScale))
				{
					updateResults1(old);
					firePropertyChange(PropertyNameConstants.SPECTRAL_ANALYSIS_RESULTS_SCALE, old, value);						
				}
			}
			
		}
		/// <summary>Gets the frequency array.
		/// </summary>
		/// <returns>double - the array containig the frequency values.
		/// </returns>
		/// <seealso cref="SpectralAnalysisFrequencyMin">
		/// </seealso>
		/// <seealso cref="SpectralAnalysisFrequencyMax">
		/// </seealso>
		public virtual double[] SpectralAnalysisFrequencyArray
		{				
			get
			{
				return frequencyArray;
			}			
		}
		/// <summary>Gets the maximum frequency.
		/// </summary>
		/// <returns>double - maximum frequency.
		/// </returns>
		/// <seealso cref="SpectralAnalysisFrequencyMin">
		/// </seealso>
		public virtual double SpectralAnalysisFrequencyMax
		{				
			get
			{
				return frequencyMax;
			}			
		}
		/// <summary>Gets minimum frequency.
		/// </summary>
		/// <returns>double - minimum frequency.
		/// </returns>
		/// <seealso cref="SpectralAnalysisFrequencyMax">
		/// </seealso>
		public virtual double SpectralAnalysisFrequencyMin
		{				
			get
			{
				return frequencyMin;
			}			
		}
		/// <summary>Gets the marker amplitude array.
		/// </summary>
		/// <returns>double - the array containing cursor locations on the y axis.
		/// </returns>		
		public virtual double[] SpectralAnalysisMarkerAmplitudeArray
		{				
			get
			{
				return markerArrayY;
			}			
		}
		/// <summary>Gets the marker frequency array
		/// </summary>
		/// <returns>double - the array containing cursor locations on the x axis.
		/// </returns>		
		public virtual double[] SpectralAnalysisMarkerFrequencyArray
		{				
			get
			{
				return markerArrayX;
			}			
		}
		/// <summary>Gets the peak array ,the peak array contains 10 Max Level Peaks.
		/// </summary>
		/// <returns>bidimentional array - The first index of the array having values for
		/// amplitudes of x number(0 to 9) of highest peaks
		/// The second index of the peak array contain 0 index location corresponds to amplitudes
		/// the 1st index corresponds to frequency like  peakArray[0][0], peakArray[0][1]]
		/// contain amplitude & frequency for the nearest peak.
		/// The index 1st[0..9] should be highest in level to lowest in level.
		/// </returns>
		public virtual double[][] SpectralAnalysisPeakArray
		{				
			get
			{
				return peakArray;
			}			
		}

        public virtual double SpectralAnalysisPk2Pk
        {
            get
            {
                return signalPk2pk;
            }
        }

		/// <summary>Gets the units for spectral analysis results.
		/// </summary>
		/// <returns>string - units for spectral analysis results.
		/// </returns>				
		public virtual string SpectralAnalysisResultUnits
		{				
			get
			{
				// Volts or amperes in any letter case are normalised to the constants' spelling;
				// other units pass through unchanged.
				if (signalUnits.ToUpper().Equals(SpectralAnalysisResultsInterface_Fields.UNITS_VOLTS.ToUpper()))
				{
					signalUnits = SpectralAnalysisResultsInterface_Fields.UNITS_VOLTS;
				}
				else if (signalUnits.ToUpper().Equals(SpectralAnalysisResultsInterface_Fields.UNITS_AMPERES.ToUpper()))
				{
					signalUnits = SpectralAnalysisResultsInterface_Fields.UNITS_AMPERES;
				}
				return signalUnits;
			}			
		}
		/// <summary>Gets the rbw array.
		/// </summary>
		/// <returns>double - the array containing possible RBW for the particular
		/// waveform for in the frequency range selected.
		/// </returns>		
		public virtual double[] SpectralAnalysisRBWArray
		{				
			get
			{
				return rbwArray;
			}			
			set
			{
				rbwArray = value;
			}			
		}
		/// <summary>Gets the rbw value as corrected by Scope.
		/// </summary>
		/// <returns>double - rbw value used by Scope executing Spectral Analysis measurement
		/// </returns>		
		public virtual double SpectralAnalysisResultRBW
		{				
			get
			{
				return rbw;
			}            			
		}
		/// <summary>Gets the source on which the Spectral Analysis measurement is
		/// being calculated. 
		/// </summary>
		/// <returns>string - eg: "Channel1"
		/// </returns>
		public virtual string SpectralAnalysisSource
		{				
			get
			{
				return source;
			}
			set
			{
				// Channel and math sources mark the source live, REF1 to REF4 mark it reference,
				// and any other name keeps the previous sourceType. Events go to local listeners,
				// remote listeners and the scope dispatcher on every assignment, even when the
				// value is unchanged.
				string old = source;
				source = value;
				if(value.Equals(Constants.CH1) ||
					value.Equals(Constants.CH2) ||
					value.Equals(Constants.CH3) ||
					value.Equals(Constants.CH4) ||
					value.Equals(Constants.MATH1) ||
					value.Equals(Constants.MATH2) ||
					value.Equals(Constants.MATH3) ||
					value.Equals(Constants.MATH4))
				{
					sourceType = Constants_Fields.SOURCE_TYPE_LIVE;
				}
				else if(value.Equals(Constants.REF1) ||
					value.Equals(Constants.REF2) ||
					value.Equals(Constants.REF3) ||
					value.Equals(Constants.REF4))
				{
					sourceType = Constants_Fields.SOURCE_TYPE_REF;
				}
				
				firePropertyChange(PropertyNameConstants.SPECTRAL_ANALYSIS_SOURCE, old, value);
				firePropertyChange(RGPIBPropertyNames.RGPIB_SA_SOURCE, old, value);
				sendRGPIBCommand(RGPIBPropertyNames.RGPIB_SA_SOURCE, old, value);
								
			}			
		}
		/// <summary>Gets the start frequency of the frequency range over which the Spectral Analysis
		/// measurement is being calculated.
		/// </summary>
		/// <returns>double - eg: 10000000
		/// </returns>
		public virtual double SpectralAnalysisStartFrequency
		{
			get
			{
				return startFrequency;
			}			
			set
			{
				// Exact equality returns without events; a change larger than DOUBLE_DELTA also
				// invalidates the RBW table, so the next validateRBWSet rebuilds it.
				double old = startFrequency;
				if(old == value)
				{
					return;
				}				
				startFrequency = value;
				if(Math.Abs(old - startFrequency) > Constants_Fields.DOUBLE_DELTA)
				{
					isRBWComputed = false;
					isStartFrequencyChanges = true;
				}				
				PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(PropertyNameConstants.SPECTRAL_ANALYSIS_START_FREQUENCY, old, value);
				OnPropertyChange(eventArgs);
				sendRGPIBCommand(RGPIBPropertyNames.RGPIB_SA_START_FREQUENCY, old, value);
				
				
				
			}			
		}
		/// <summary>Gets the stop frequency of the frequency range over which the Spectral Analysis
		/// measurement is being calculated.  
		/// </summary>
		/// <returns>double - eg: 10000000
		/// </returns>
		public virtual double SpectralAnalysisStopFrequency
		{
			get
			{
				return stopFrequency;
			}			
			set
			{
				// Same rules as the start frequency: no events for an equal value, and a change
				// beyond DOUBLE_DELTA invalidates the RBW table.
				double old = stopFrequency;
				if(old == value)
				{
					return;
				}				
				stopFrequency = value;
				if(Math.Abs(old - stopFrequency) > Constants_Fields.DOUBLE_DELTA)
				{
					isRBWComputed = false;
					isStopFrequencyChanged = true;
				}				
				PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(PropertyNameConstants.SPECTRAL_ANALYSIS_STOP_FREQUENCY, old, value);
				OnPropertyChange(eventArgs);
				sendRGPIBCommand(RGPIBPropertyNames.RGPIB_SA_STOP_FREQUENCY, old, value);
				
			}			
		}
		 /// <summary>Gets the type of window used for calculating spectral analysis.  
		/// </summary>
		/// <returns>string - window type.
		/// </returns>
		public virtual string SpectralAnalysisWindowType
		{
			get
			{
				return windowType;
			}			
			set
			{
				// Any new window name invalidates the RBW table, because the table's bandwidths
				// include the window factor.
				string old = windowType;
				if(old.Equals(value))
				{
					return;
				}				
				windowType = value;
				if(!old.Equals(windowType))
				{
					isRBWComputed = false;
					isWindowChanged = true;					
				}				
				PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(PropertyNameConstants.SPECTRAL_ANALYSIS_WINDOW_TYPE, old, value);
				OnPropertyChange(eventArgs);
				sendRGPIBCommand(RGPIBPropertyNames.RGPIB_SA_WINDOW_TYPE, old, value);
				
			}			
		}
		
		public override bool CommonConfigCurrentSourceReq
		{
			get
			{
				return false;
			}			
		}
		
		public override bool FreeRun
		{
			get
			{
				// True only when the common configuration's source type is live.
				if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
				{
					return true;
				}
				else
				{
					return false;
				}
			}			
		}
		

		public override bool SingleNoAcq
		{
			get
			{
				return true;
			}			
		}
		/// <summary>Gets the status of the autosetup(a command on Scope,it will reset scope's some
		/// of acquisition controls to acheive desired waevform)for Spectral Analysis.  
		/// The autosetup request is used to achieve Spectral Analysis
		/// measurement calculations.
		/// </summary>
		/// <returns>boolean - true if Scope user wants to advise autosetup is desired
		/// false otherwise.
		/// </returns>
		public virtual bool SpectralAnalysisAutoSetupReq
		{
			get
			{
				return spectralAutosetup;
			}
			set
			{
				// An unchanged value returns early; a change raises a local event and is sent to
				// the scope dispatcher.
				bool old = spectralAutosetup;
				if(old == value)
				{
					return;
				}
				spectralAutosetup = value;
				PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(PropertyNameConstants.SPECTRAL_ANALYSIS_AUTOSETUP_REQ, old, value);
				OnPropertyChange(eventArgs);
				sendRGPIBCommand(RGPIBPropertyNames.RGPIB_SA_AUTOSETUP_REQ, old, value);
				
			}			
		}
		/// <summary>Gets the status of the autosetup(a command to Scope, it will reset Scope
		/// values to acheive desired waevform)for Ripple/DC Block of signal. 
		/// The autosetup request is used to achieve Spectral Analysis
		/// measurement calculations.
		/// </summary>
		/// <returns>boolean - true if Scope user wants to advise autosetup is desired
		/// false otherwise.
		/// </returns>
		public virtual bool SpectralAnalysisRippleAutoSetupReq
		{
			get
			{
				return rippleAutosetup;
			}
			set
			{
				// The ripple setting is sent remotely under the DC block property name, the same
				// name propertyChange reads it from.
				bool old = rippleAutosetup;
				if(old == value)
				{
					return;
				}
				rippleAutosetup = value;
				PWRPropertyChangedEventArgs eventArgs = new PWRPropertyChangedEventArgs(PropertyNameConstants.SPECTRAL_ANALYSIS_RIPPLE_AUTOSETUP_REQ, old, value);
				OnPropertyChange(eventArgs);
				sendRGPIBCommand(RGPIBPropertyNames.RGPIB_SA_DC_BLOCK_REQ, old, value);
				
			}			
		}		

        public override bool PlotAvailable
        {
            get
            {
                return true;
            }
        }
		#endregion
    }
}
